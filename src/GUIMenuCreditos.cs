/*
 * Draws the credits screen on every frame: a translucent background, the title, four localized
 * credit lines, the game version from MenuPrincipal in the lower right, and a back button that
 * calls the base's Fechar.
 */
using UnityEngine;

/// <summary>
/// A tela dos creditos: quem fez o jogo, a versao, voltar.
/// </summary>
[System.Serializable]
public class GUIMenuCreditos : MenuCreditos
{
	GUISkin guiSkin;
	
	public virtual void Start(){
		guiSkin = Resources.Load("Skins/Interface") as GUISkin;
	}
	
	public virtual void OnGUI(){
		Textos textos = Textos.GetInstance();
		GUI.matrix = GUIRects.GetInstance().matrix;
		// The null check keeps the current GUI skin when Resources.Load in Start found no GUISkin
		// at that path.
		if(guiSkin) GUI.skin = guiSkin;
		
		GUI.Box(new Rect(-110, -200, 1500, 1200), string.Empty, "boxBgTransparente");
		GUI.Label(new Rect(0, 20, 1280, 80), textos.GetTexto(TextosEnum.CREDITOS), "textoGrandeCentro");
		GUI.Label(new Rect(140, 130, 1000, 80), textos.GetTexto(TextosEnum.FUNCAO_TORNERIO), "textoMedioGrandeCentro");
		GUI.Label(new Rect(140, 230, 1000, 80), textos.GetTexto(TextosEnum.FUNCAO_ZALNOTRO), "textoMedioGrandeCentro");
		GUI.Label(new Rect(140, 330, 1000, 80), textos.GetTexto(TextosEnum.FUNCOES_NORNEREL), "textoMedioGrandeCentro");
		GUI.Label(new Rect(140, 450, 1000, 80), textos.GetTexto(TextosEnum.FR004), "textoMedioGrandeCentro");
		GUI.Label(new Rect(880, 630, 360, 50), MenuPrincipal.GetVersaoDoJogo(), "textoNormalDireita");
		
		if(GUI.Button(new Rect(30, 610, 200, 90), textos.GetTexto(TextosEnum.VOLTAR), "botao")) Fechar();
	}
}
