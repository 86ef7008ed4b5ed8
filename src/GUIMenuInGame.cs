using UnityEngine;

/// <summary>
/// Desenha a pausa: o botão de pausar durante a corrida e, em pausa, a caixa com retomar, loja e
/// desistir.
/// </summary>
[System.Serializable]
public class GUIMenuInGame : MenuInGame
{
	GUISkin guiSkin;
	Textos textos;
	
	public virtual void Start(){
		guiSkin = Resources.Load("Skins/Interface") as GUISkin;
		textos = Textos.GetInstance();
	}
	
	public virtual void OnGUI(){
		// Com a loja aberta nada é desenhado aqui
		if(MenuLoja.LojaAberta()) return;
		GUI.matrix = GUIRects.GetInstance().matrix;
		if(guiSkin) GUI.skin = guiSkin;
		
		if(Pausado()){
			GUI.BeginGroup(new Rect(390, 190, 500, 500));
				GUI.Box(new Rect(0, 0, 500, 500), string.Empty, "boxBgTransparente");
				GUI.Label(new Rect(0, 20, 500, 80), textos.GetTexto(TextosEnum.JOGO_EM_PAUSA), "textoGrandeCentro");
				if(GUI.Button(new Rect(90, 120, 320, 100), textos.GetTexto(TextosEnum.RETOMAR), "botao"))
					Retomar();
				if(GUI.Button(new Rect(90, 240, 320, 100), textos.GetTexto(TextosEnum.LOJA), "botao"))
					AbrirLoja();
				if(GUI.Button(new Rect(90, 360, 320, 100), textos.GetTexto(TextosEnum.DESISTIR), "botao"))
					Desistir();
			GUI.EndGroup();
		}
		// Só se pausa com a corrida andando: nem no menu, nem morrendo, nem no fim de jogo
		else if(GameManager.GetGameManager().IniciouJogo() && !playerStatus.Morrendo()){
			if(GUI.Button(new Rect(1110, 12, 158, 79), textos.GetTexto(TextosEnum.PAUSAR), "botao"))
				Pausar();
		}
	}
}
