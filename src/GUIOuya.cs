/*
 * Draws an immediate-mode GUI bar with up to four controller button hints, each made of an icon
 * styled by its button and a text label. The four GetBotoes overloads fill unused slots with
 * NENHUM and an empty text, then hand everything to Botoes. Because they draw with GUI calls, they
 * must run inside OnGUI.
 */
using UnityEngine;

[System.Serializable]
public class GUIOuya : MonoBehaviour {
	
	public static void GetBotoes(int posX, int posY, BotoesOUYA bt, string t){
		Botoes (posX, posY, bt, t, BotoesOUYA.NENHUM, string.Empty, BotoesOUYA.NENHUM, string.Empty, BotoesOUYA.NENHUM, string.Empty);
	}
	
	public static void GetBotoes(int posX, int posY, BotoesOUYA bt, string tUm, BotoesOUYA bt2, string tDois){
		Botoes (posX, posY, bt, tUm, bt2, tDois, BotoesOUYA.NENHUM, string.Empty, BotoesOUYA.NENHUM, string.Empty);
	}
	
	public static void GetBotoes(int posX, int posY, BotoesOUYA bt, string tUm, BotoesOUYA bt2, string tDois, BotoesOUYA bt3, string tTres){
		Botoes (posX, posY, bt, tUm, bt2, tDois, bt3, tTres, BotoesOUYA.NENHUM, string.Empty);
	}
	
	public static void GetBotoes(int posX, int posY, BotoesOUYA bt, string tUm, BotoesOUYA bt2, string tDois, BotoesOUYA bt3, string tTres, BotoesOUYA bt4, string tQuatro){
		Botoes (posX, posY, bt, tUm, bt2, tDois, bt3, tTres, bt4, tQuatro);
	}
	
	private static void Botoes(int posX, int posY, BotoesOUYA um, string tUm, BotoesOUYA dois, string tDois, BotoesOUYA tres, string tTres, BotoesOUYA quatro, string tQuatro){
		int totalWidth = 190;
		int btY = posY + 8;
		int tY = posY + 14;

		// Each extra slot widens the box by 190 and moves it 190 to the left. With one slot the
		// box spans posX to posX+190; with four it spans posX-570 to posX+190. The right edge
		// therefore stays fixed while the bar grows leftward.
		if(dois != BotoesOUYA.NENHUM){ 
			totalWidth += 190;
			posX -= 190;
		}
		if(tres != BotoesOUYA.NENHUM){ 
			totalWidth += 190;
			posX -= 190;
		}
		if(quatro != BotoesOUYA.NENHUM){ 
			totalWidth += 190;
			posX -= 190;
		}
		
		GUI.Box(new Rect(posX, posY, totalWidth, 52), string.Empty);
		
		if(um != BotoesOUYA.NENHUM){
			// Each slot is a 190 px cell at offsets 0, 190, 380 and 570 from the shifted posX. The
			// icon sits 10 px into its cell and the text 52 px in.
			GUI.Label(new Rect(posX + 10, btY, 36, 36), string.Empty, GetBotaoString(um));
			GUI.Label(new Rect(posX + 52, tY, 124, 30), tUm, "texto");		
		}
		
		if(dois != BotoesOUYA.NENHUM){
			GUI.Label(new Rect(posX + 200, btY, 36, 36), string.Empty, GetBotaoString(dois));
			GUI.Label(new Rect(posX + 242, tY, 124, 30), tDois, "texto");
		}
		
		if(tres != BotoesOUYA.NENHUM){
			GUI.Label(new Rect(posX + 390, btY, 36, 36), string.Empty, GetBotaoString(tres));
			GUI.Label(new Rect(posX + 432, tY, 124, 30), tTres, "texto");
		}
		
		if(quatro != BotoesOUYA.NENHUM){
			GUI.Label(new Rect(posX + 580, btY, 36, 36), string.Empty, GetBotaoString(quatro));
			GUI.Label(new Rect(posX + 622, tY, 124, 30), tQuatro, "texto");
		}
	}
	
	private static string GetBotaoString(BotoesOUYA bt){
		string r = string.Empty;
		// Any value not listed here, NENHUM included, gives an empty style name.
		switch(bt){
		case BotoesOUYA.O: r = "btO"; break;
		case BotoesOUYA.U: r = "btU"; break;
		case BotoesOUYA.Y: r = "btY"; break;
		case BotoesOUYA.A: r = "btA"; break;
		}
		
		return r;
	}
}
