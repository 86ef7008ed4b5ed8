using UnityEngine;

/// <summary>
/// Retângulos da interface, no layout de referência 1280 x 720; matrix leva esse layout à tela.
/// </summary>
[System.Serializable]
public class GUIRects {

	private static GUIRects guiRects;
	
	//menu principal (tela inteira)
	public Rect lbLogo = new Rect(390, 30, 500, 250);
	public Rect btJogar = new Rect(400, 110, 480, 430); //área do Mussoumano que inicia o jogo
	public Rect lbToqueNoMussoumano = new Rect(0, 480, 1280, 60);
	public Rect btMaisJogos = new Rect(1040, 20, 220, 80);
	public Rect lbCarregandoDados = new Rect(0, 330, 1280, 60);
	public Rect grStats = new Rect(0, 0, 1280, 720);
	public Rect bgBoxMenus = new Rect(110, 20, 1060, 680);
	public Rect bgBoxMsgSair = new Rect(0, 0, 1280, 720);
	public Rect grBoxMsgSair = new Rect(0, 0, 1280, 720);
	public Rect grPressioneParaJogar = new Rect(132, 480, 1016, 60);
	public int xLegendaGamepad = 1070; //legenda da OUYA: termina em x + 190
	
	//barra do menu: 70 de aba (acima) e 100 de barra; o grupo desliza yMenu para baixo
	public Rect grMenuPrincipal = new Rect(0, 550, 1280, 170);
	public Rect btAvaliarJogo = new Rect(20, 6, 220, 64);
	public Rect btRemoverAnuncios = new Rect(250, 6, 260, 64);
	public Rect btStats = new Rect(20, 73, 230, 94);
	public Rect btVisual = new Rect(270, 73, 230, 94);
	public Rect btTransportes = new Rect(520, 73, 230, 94);
	public Rect btConquistas = new Rect(770, 73, 230, 94);
	public Rect btOpcoes = new Rect(1020, 73, 109, 94);
	public Rect btCreditos = new Rect(1149, 73, 109, 94);
	
	//HUD da partida
	public Rect telaBranca = new Rect(0, 0, 1280, 720);
	public Rect grResistencia = new Rect(12, 100, 400, 70);
	public Rect grAtaque = new Rect(0, 100, 420, 70); //x segue a largura da barra de resistência
	public Rect grIma = new Rect(12, 170, 240, 80);
	public Rect grSalvarJogador = new Rect(425, 210, 430, 300);
	
	public static GUIRects GetInstance(){
		if(guiRects == null) guiRects = new GUIRects();
		return guiRects;
	}
	
	//proporção da tela (largura / altura)
	public static float GetRatio(){ return (float)Screen.width / Screen.height; }
	
	//escala o layout 1280 x 720 para a tela
	public Matrix4x4 matrix {
		get { return Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280f, Screen.height / 720f, 1)); }
	}
}
