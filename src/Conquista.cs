/*
 * Data for one achievement: its display fields, prize, and earned and hidden flags. The social
 * code is stored in the Google Play field, which GetCodigoSocial returns.
 */
using UnityEngine;

[System.Serializable]
public class Conquista {
	
	public string codigo;
	
	public string nome;
	public string descricao;

	public string tipo;
	public int valor;

	public Texture2D img;
	public int premio;
	public bool conquistada;
	public bool escondida;
	
	private string codigoGooglePlay;
	private string codigoGameCenter;
	
	public virtual void SetCodigoSocial(string cs){ codigoGooglePlay = cs; }
	
	public virtual string GetCodigoSocial(){ 
		return codigoGooglePlay;
	}
}
