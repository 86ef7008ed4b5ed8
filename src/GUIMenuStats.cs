/*
 * Draws the stats screen on every frame from the playerInfo of the MenuStats base. Best score and
 * distance go on the left, and career totals for score, distance, coins and emeralds go on the
 * right. A leaderboard button appears only on Google Play builds, and there is a back button.
 */
using UnityEngine;

/// <summary>
/// A tela de status: os recordes e os totais guardados no PlayerInfo, e os placares do Google Play.
/// </summary>
[System.Serializable]
public class GUIMenuStats : MenuStats
{
	GUISkin guiSkin;
	
	public virtual void Start(){
		guiSkin = Resources.Load("Skins/Interface") as GUISkin;
	}
	
	/// <summary>
	/// Draws one row: a name label 300 wide, then the value right-aligned in the next 240 units. A
	/// row starting at x 80 therefore ends at 620.
	/// </summary>
	void Linha(int x, int y, string nome, string valor){
		GUI.Label(new Rect(x, y, 300, 60), nome, "textoMedioGrandeEsquerda");
		GUI.Label(new Rect(x + 300, y, 240, 60), valor, "textoMedioGrandeDireita");
	}
	
	public virtual void OnGUI(){
		Textos textos = Textos.GetInstance();
		GUI.matrix = GUIRects.GetInstance().matrix;
		if(guiSkin) GUI.skin = guiSkin;
		
		GUI.Box(new Rect(-110, -200, 1500, 1200), string.Empty, "boxBgTransparente");
		GUI.Label(new Rect(0, 20, 1280, 80), textos.GetTexto(TextosEnum.STATUS), "textoGrandeCentro");
		
		GUI.Label(new Rect(80, 120, 540, 60), textos.GetTexto(TextosEnum.RECORDES), "textoMedioGrandeCentro");
		Linha(80, 200, textos.GetTexto(TextosEnum.PONTUACAO), playerInfo.GetMaxPontos().ToString());
		// The distance gets a metre suffix appended, so 1500 is shown as "1500 m".
		Linha(80, 270, textos.GetTexto(TextosEnum.DISTANCIA), playerInfo.GetMaxDistancia() + " m");
		
		GUI.Label(new Rect(660, 120, 540, 60), textos.GetTexto(TextosEnum.HISTORICO), "textoMedioGrandeCentro");
		Linha(660, 200, textos.GetTexto(TextosEnum.PONTUACAO), playerInfo.GetPontosTotais().ToString());
		Linha(660, 270, textos.GetTexto(TextosEnum.DISTANCIA), playerInfo.GetDistanciaTotal() + " m");
		Linha(660, 340, textos.GetTexto(TextosEnum.MOEDAS), playerInfo.GetMoedasTotais().ToString());
		Linha(660, 410, textos.GetTexto(TextosEnum.ESMERALDAS), playerInfo.GetEsmeraldasTotais().ToString());
		
		if(GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY){
			GUI.SetNextControlName("btPlacares");
			if(GUI.Button(new Rect(760, 590, 320, 100), textos.GetTexto(TextosEnum.RECORDES), "btGoogle")) AbrirSocial();
		}
		
		if(GUI.Button(new Rect(30, 610, 200, 90), textos.GetTexto(TextosEnum.VOLTAR), "botao")) Fechar();
	}
}
