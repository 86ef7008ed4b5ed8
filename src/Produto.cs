/*
 * A store product with its display data and a separate product code for each store.
 */
using UnityEngine;

[System.Serializable]
public class Produto {
	public string nome;
	public int quantidade;
	public string preco;
	public TipoProduto tipo;
	public string codigo;
	public string codigoGoogleIAB;
	public string codigoAppStore;
	public string codigoOuya;
	public string codigoWindowsStore;
	public string codigoWindowsStoreApps;
	public string testeCodigo;
	public bool consumoImediato;
	public string descricao;
	
	public Produto(){  preco = string.Empty;  }
	
	public virtual string GetQuantidadeString(){ return quantidade.ToString("0,0"); }
	
	/// <summary>
	/// Starts from the generic code and switches to the Google IAB code on Google Play or the Ouya
	/// code on Ouya. Every other build keeps codigo.
	/// </summary>
	public virtual string GetCodigoDeLoja(){
		string _codigoDeLoja = codigo;
		if(GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY){ _codigoDeLoja = codigoGoogleIAB; }
		else if(GameInfo.GetTipoAndroid() == TipoAndroid.OUYA){ _codigoDeLoja = codigoOuya; }
		return _codigoDeLoja;
	}
}
