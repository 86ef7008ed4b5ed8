/*
 * Draws the camelo blindado customization screen on every frame over state kept by the
 * MenuCustomizarCamelo base. It shows the player's balances, the camel's level and experience, one
 * button per part type, and the part being viewed with its equip, buy or level-required state.
 * While pulandoNivel is set, only the level-skip dialog is drawn, and it either pays in emeralds
 * or opens the shop. OnEnable runs the base setup first, then fetches the skin and the text table.
 */
using UnityEngine;

//tela do menu de customizacao do camelo blindado (o botao de voltar eh o da tela do MenuTransportes)
[System.Serializable]
public class GUIMenuCustomizarCamelo : MenuCustomizarCamelo {

	GUISkin guiSkin;
	Textos textos;
	
	//icones dos tipos de parte, na ordem de TipoDeParteCamelo
	static readonly string[] icones = {"espada", "escudo", "especial"};
	
	public override void OnEnable(){
		base.OnEnable();
		guiSkin = Resources.Load("Skins/Interface") as GUISkin;
		textos = Textos.GetInstance();
	}
	
	public virtual void OnGUI(){
		// Returns early while the shop overlay is open, so none of these buttons are drawn or
		// clickable underneath it.
		if(MenuLoja.LojaAberta()) return;
		
		GUI.matrix = GUIRects.GetInstance().matrix;
		if(guiSkin) GUI.skin = guiSkin;
		
		PlayerHUD.HUDSemBotaoLoja(playerInfo.GetMoedas(), playerInfo.GetEsmeraldas());
		
		int nivel = cameloBlindado.GetNivel();
		bool nivelMaximo = nivel >= ExperienciaCamelo.NivelMaximo();
		
		// While the skip dialog is open it is the only thing drawn, because of the return at the
		// end of this block.
		if(pulandoNivel){
			int custo = GetCustoPularNivel();
			GUI.BeginGroup(new Rect(280, 160, 720, 400));
				GUI.Box(new Rect(0, 0, 720, 400), string.Empty, "boxBgTransparente");
				GUI.Label(new Rect(20, 20, 680, 100), textos.GetTexto(TextosEnum.FR008), "textoMedioGrandeCentro");
				// Shows the level that would be reached. At nivel 3 it reads the NIVEL text
				// followed by 4.
				GUI.Label(new Rect(20, 120, 300, 50), textos.GetTexto(TextosEnum.NIVEL) + " " + (nivel + 1), "textoMedioGrandeDireita");
				GUI.Label(new Rect(400, 120, 50, 50), string.Empty, "esmeralda");
				GUI.Label(new Rect(460, 120, 200, 50), custo.ToString(), "textoMedioGrandeEsquerda");
				// Sem esmeraldas suficientes, o botao abre a loja
				if(playerInfo.GetEsmeraldas() >= custo){
					// The check is >=, so exactly the cost is enough. For example, 10 esmeraldas
					// against a cost of 10 shows the skip button, which calls PularNivel.
					if(GUI.Button(new Rect(80, 260, 260, 100), textos.GetTexto(TextosEnum.PULAR), "botao")) PularNivel();
				}
				else if(GUI.Button(new Rect(80, 260, 260, 100), textos.GetTexto(TextosEnum.ADQUIRIR_ESMERALDAS), "botao"))
					MenuPrincipal.GetInstance().AbrirLoja();
				if(GUI.Button(new Rect(380, 260, 260, 100), textos.GetTexto(TextosEnum.CANCELAR), "botao")) FecharTelaPularNivel();
			GUI.EndGroup();
			return;
		}
		
		// Nivel e experiencia
		GUI.BeginGroup(new Rect(840, 20, 420, 230));
			GUI.Box(new Rect(0, 0, 420, 230), string.Empty, "boxBgTransparente");
			GUI.Label(new Rect(20, 10, 380, 50), textos.GetTexto(TextosEnum.CAMELO_BLINDADO), "textoMedioGrandeCentro");
			GUI.Label(new Rect(20, 70, 380, 40), textos.GetTexto(TextosEnum.NIVEL) + " " + nivel, "textoNormalEsquerda");
			// The target shown is the experience needed for the next level. At the top level only
			// the current experience appears, so ExperienciaCamelo is never asked about a level
			// past its maximum.
			GUI.Label(new Rect(20, 110, 380, 40), textos.GetTexto(TextosEnum.EXPERIENCIA) + " " + cameloBlindado.GetExperiencia()
				+ (nivelMaximo ? string.Empty : " / " + ExperienciaCamelo.GetExperienciaNecessaria(nivel + 1)), "textoNormalEsquerda");
			if(!nivelMaximo && GUI.Button(new Rect(20, 160, 380, 56), textos.GetTexto(TextosEnum.PULAR_NIVEL), "botao"))
				AbrirTelaPularNivel();
		GUI.EndGroup();
		
		// Tipos de parte
		for(int i = 0; i < icones.Length; i++){
			// The control name is the enum member's name, and the loop index is cast to
			// TipoDeParteCamelo. So icones must hold one style per enum member, in enum order.
			// Rows are 110 units apart, starting at y 140.
			GUI.SetNextControlName(((TipoDeParteCamelo)i).ToString());
			if(GUI.Button(new Rect(20, 140 + 110 * i, 109, 94), string.Empty, "botao"))
				TrocarTipo((TipoDeParteCamelo)i);
			GUI.Label(new Rect(40, 152 + 110 * i, 70, 70), string.Empty, icones[i]);
		}
		
		// Parte visualizada: anterior/proxima, nome e preco, comprar ou equipar
		GUI.BeginGroup(new Rect(240, 480, 800, 220));
			GUI.Box(new Rect(0, 0, 800, 220), string.Empty, "boxBgTransparente");
			GUI.SetNextControlName("parteAnterior");
			if(GUI.Button(new Rect(10, 60, 100, 100), "<", "botao")) ParteAnterior();
			GUI.SetNextControlName("proximaParte");
			if(GUI.Button(new Rect(690, 60, 100, 100), ">", "botao")) ProximaParte();
			GUI.Label(new Rect(120, 10, 560, 50), parteVisualizada.nome, "textoMedioGrandeCentro");
			
			Rect rctAcao = new Rect(250, 110, 300, 90);
			// The branches are checked in order: equipped shows a label, bought shows an equip
			// button, and a part above the camel's level shows its required level. Only after
			// those come the price and either the buy button or, without enough coins, the FR009
			// text.
			if(Equipada())
				GUI.Label(rctAcao, textos.GetTexto(TextosEnum.EQUIPADO), "textoMedioGrandeCentro");
			else if(Comprada()){
				if(GUI.Button(rctAcao, textos.GetTexto(TextosEnum.EQUIPAR), "botao")) EquiparParte();
			}
			else if(!NivelSuficiente())
				GUI.Label(rctAcao, textos.GetTexto(TextosEnum.REQUER_NIVEL) + " " + parteVisualizada.nivelNecessario, "textoMedioGrandeCentro");
			else{
				GUI.Label(new Rect(120, 60, 560, 40), parteVisualizada.preco.ToString(), "textoNormalCentro");
				// The check is >=, so coins equal to the price are enough to buy.
				if(playerInfo.GetMoedas() >= parteVisualizada.preco){
					if(GUI.Button(rctAcao, textos.GetTexto(TextosEnum.COMPRAR), "btComprar")) ComprarParte();
				}
				else GUI.Label(rctAcao, textos.GetTexto(TextosEnum.FR009), "textoNormalCentro");
			}
		GUI.EndGroup();
	}
}
