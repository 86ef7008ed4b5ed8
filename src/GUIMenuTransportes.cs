/*
 * Draws the mount showcase on every frame over the MenuTransportes base state. The arrows move the
 * base's transporteVisualizado, and the name and description come from textosTransportes. The
 * action slot shows one of three things: a label if the transport is the default one, a Montar
 * button if it is owned, or its price with a buy button. Ownership and coins are read from
 * playerInfo on every frame, so a purchase shows up on the next draw.
 */
using UnityEngine;

/// <summary>
/// A tela da vitrine dos transportes: anterior/proximo, nome, preco, comprar, montar, customizar o
/// camelo blindado e voltar. Customizando, a tela do camelo desenha o resto e aqui fica so o voltar.
/// </summary>
[System.Serializable]
public class GUIMenuTransportes : MenuTransportes
{
	GUISkin guiSkin;
	
	public virtual void Start(){
		guiSkin = Resources.Load("Skins/Interface") as GUISkin;
	}
	
	public virtual void OnGUI(){
		// Nothing is drawn while the base is still loading transports, or while the shop is open.
		if(carregandoTransportes || MenuLoja.LojaAberta()) return;
		Textos textos = Textos.GetInstance();
		GUI.matrix = GUIRects.GetInstance().matrix;
		if(guiSkin) GUI.skin = guiSkin;
		
		if(customizando){
			if(GUI.Button(new Rect(30, 610, 200, 90), textos.GetTexto(TextosEnum.VOLTAR), "botao")) TerminarCustomizacao();
			return;
		}
		
		PlayerHUD.HUDSemBotaoLoja(playerInfo.GetMoedas(), playerInfo.GetEsmeraldas());
		GUI.Label(new Rect(0, 20, 1280, 80), textos.GetTexto(TextosEnum.MONTARIA), "textoGrandeCentro");
		
		if(GUI.Button(new Rect(20, 300, 100, 120), "<", "botao")) TransporteAnterior();
		if(GUI.Button(new Rect(1160, 300, 100, 120), ">", "botao")) ProximoTransporte();
		
		Transporte t = transporteVisualizado;
		bool comprado = playerInfo.TemTransporte(t.codigo);
		GUI.BeginGroup(new Rect(240, 480, 800, 220));
			GUI.Box(new Rect(0, 0, 800, 220), string.Empty, "boxBgTransparente");
			GUI.Label(new Rect(20, 10, 760, 50), textosTransportes.GetNome(t.codigo), "textoMedioGrandeCentro");
			GUI.Label(new Rect(20, 60, 760, 40), textosTransportes.GetDescricao(t.codigo), "textoNormalCentro");
			Rect rctAcao = new Rect(250, 110, 300, 90);
			// The default-transport check runs before the ownership check, so the transport the
			// player is riding always shows the mounted label.
			if(playerInfo.GetTransportePadrao().codigo == t.codigo)
				GUI.Label(rctAcao, textos.GetTexto(TextosEnum.MONTADO), "textoMedioGrandeCentro");
			else if(comprado){
				if(GUI.Button(rctAcao, textos.GetTexto(TextosEnum.MONTAR), "botao")) EscolherTransporte(t);
			}
			else{
				GUI.Label(new Rect(20, 110, 220, 90), t.preco.ToString(), "textoMedioGrandeDireita");
				if(playerInfo.GetMoedas() >= t.preco){
					if(GUI.Button(rctAcao, textos.GetTexto(TextosEnum.COMPRAR), "btComprar")) ComprarTransporte(t);
				}
				else GUI.Label(rctAcao, textos.GetTexto(TextosEnum.FR009), "textoNormalCentro");
			}
		GUI.EndGroup();
		
		// Customizar is offered only for a customizable transport the player already owns, and it
		// passes that transport's instanciaLoja to the base.
		if(t.customizavel && comprado && GUI.Button(new Rect(1050, 610, 210, 90), textos.GetTexto(TextosEnum.CUSTOMIZAR), "botao"))
			Customizar(t.instanciaLoja);
		
		if(GUI.Button(new Rect(30, 610, 200, 90), textos.GetTexto(TextosEnum.VOLTAR), "botao")) Fechar();
	}
}
