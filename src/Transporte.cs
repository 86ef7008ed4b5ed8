using UnityEngine;

/// <summary>
/// Um transporte da loja, lido de XML/transportes.xml. Um codigo vazio é o jogador a pé.
/// </summary>
[System.Serializable]
public class Transporte {

	public string codigo = string.Empty;
	public int preco;
	public bool customizavel;
	public string prefab; //caminho em Resources ("Transportes/...")
	public int yLoja; //rotação y na vitrine
	public float yPosLoja; //altura na vitrine
	public string labelAnalytics;
	public GameObject instanciaLoja; //cópia mostrada na vitrine
	
	private string classeControlador; //nome da classe do PlayerController do transporte
	
	public virtual void SetClasseControlador(string nome){ classeControlador = nome; }
	
	//a classe do controlador, procurada pelo nome neste assembly
	public virtual System.Type GetClasseControlador(){ return typeof(Transporte).Assembly.GetType(classeControlador); }
}
