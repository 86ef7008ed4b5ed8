/*
 * Draws the achievements screen with the immediate-mode GUI on every frame, five rows per page,
 * reading the conquistas array and the textosConquistas lookup that come from the MenuConquistas
 * base. The current page lives in pagina between frames and changes only through the arrow
 * buttons. The Google Play button and the back button hand off to the base's AbrirSocial and
 * Fechar.
 */
using UnityEngine;

/// <summary>
/// A tela das conquistas, em paginas: imagem, nome, descricao e premio; a escondida fica sem nome
/// ate ser ganha.
/// </summary>
[System.Serializable]
public class GUIMenuConquistas : MenuConquistas
{
	const int porPagina = 5;
	int pagina;
	GUISkin guiSkin;
	
	public virtual void Start(){
		guiSkin = Resources.Load("Skins/Interface") as GUISkin;
	}
	
	public virtual void OnGUI(){
		Textos textos = Textos.GetInstance();
		GUI.matrix = GUIRects.GetInstance().matrix;
		if(guiSkin) GUI.skin = guiSkin;
		
		GUI.Box(new Rect(-110, -200, 1500, 1200), string.Empty, "boxBgTransparente");
		GUI.Label(new Rect(0, 20, 1280, 80), textos.GetTexto(TextosEnum.CONQUISTAS), "textoGrandeCentro");
		
		// Index of the last page, by integer division. With 12 achievements this is (12-1)/5 = 2,
		// so the pages are 0 to 2. With none it is -1/5, which truncates to 0.
		int ultimaPagina = (conquistas.Length - 1) / porPagina;
		// Starts at the page's first index and stops at whichever comes first, the page end or the
		// array end. Each row sits 94 units lower than the last, starting at y 110, so the fifth
		// row is at 486.
		for(int i = pagina * porPagina, y = 110; i < conquistas.Length && i < (pagina + 1) * porPagina; i++, y += 94){
			Conquista c = conquistas[i];
			bool oculta = c.escondida && !c.conquistada;
			if(c.img) GUI.Label(new Rect(140, y, 84, 84), c.img);
			GUI.Label(new Rect(240, y, 700, 44), oculta ? textos.GetTexto(TextosEnum.DESCONHECIDO) : textosConquistas.GetNome(c.codigo), "textoMedioGrandeEsquerda");
			GUI.Label(new Rect(240, y + 44, 700, 40), oculta ? textos.GetTexto(TextosEnum.FR003) : textosConquistas.GetDescricao(c.codigo), "textoNormalEsquerda");
			GUI.Label(new Rect(940, y, 200, 44), textos.GetTexto(TextosEnum.RECOMPENSA) + ": " + c.premio, "textoNormalDireita");
			if(c.conquistada) GUI.Label(new Rect(940, y + 44, 200, 40), textos.GetTexto(TextosEnum.CONQUISTAS_ALCANCADAS), "textoNormalDireita");
		}
		
		// Each arrow is drawn only when there is a page in that direction, so pagina stays between
		// 0 and ultimaPagina.
		if(pagina > 0 && GUI.Button(new Rect(20, 300, 100, 120), "<", "botao")){ Utilidades.SomDeAlternarBotoes(); pagina--; }
		if(pagina < ultimaPagina && GUI.Button(new Rect(1160, 300, 100, 120), ">", "botao")){ Utilidades.SomDeAlternarBotoes(); pagina++; }
		
		if(GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY){
			GUI.SetNextControlName("btConquistasGoogle");
			if(GUI.Button(new Rect(760, 590, 320, 100), textos.GetTexto(TextosEnum.CONQUISTAS), "btGoogle")) AbrirSocial();
		}
		
		if(GUI.Button(new Rect(30, 610, 200, 90), textos.GetTexto(TextosEnum.VOLTAR), "botao")) Fechar();
	}
}
