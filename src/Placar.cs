/*
 * Holds a score value and a flag marking it as a high score, plus a static slot for the array of
 * final scores that callers share.
 */
using UnityEngine;

[System.Serializable]
public class Placar {

	private int valor;
	private bool highscore;
	
	public Placar(int _v, bool _h){
		valor = _v;
		highscore = _h;
	}
	
	public virtual int GetValor(){ return valor;	}
	
	public virtual bool Highscore(){ return highscore; }
	
	private static Placar[] placarFinal;
	public static void SetPlacarFinal(Placar[] _p){ placarFinal = _p; }
	public static Placar[] GetPlacarFinal(){ return placarFinal; }

}
