/*
 * Maps leaderboard enum values to their ID strings and passes login-state queries on to
 * GoogleGames.
 */
using UnityEngine;

[System.Serializable]
public class SocialHelper : MonoBehaviour {
	
	static private string[] placares;
	
	public static string GetCodigoPlacar(PlacaresSociais tipo){
		// The table is built on first use. Because tipo's integer value indexes it, only values 0
		// to 3 are valid.
		if(placares == null){
			placares = new string[4];
			placares[0] = "YOUR_LEADERBOARD_ID_0";
			placares[1] = "YOUR_LEADERBOARD_ID_1";
			placares[2] = "YOUR_LEADERBOARD_ID_2";
			placares[3] = "YOUR_LEADERBOARD_ID_3";
		}
		return placares[(int)tipo];
	}
	
	//se o login está trabalhando
	public static bool Trabalhando(){
		return GoogleGames.Trabalhando();
	}
	//se logou
	public static bool Logado(){
		return GoogleGames.Logado();
	}
}
