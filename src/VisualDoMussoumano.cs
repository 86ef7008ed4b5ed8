using UnityEngine;

/// <summary>
/// Uma cobertura ou roupa do Mussoumano (componente nos prefabs que o CustomizarMussoumano lista).
/// A cobertura fica na cabeca com posicao e rotacao locais; a roupa so empresta o seu material.
/// </summary>
[System.Serializable]
public class VisualDoMussoumano : MonoBehaviour
{
	public string codigo; // Um nome de CodigosAcessorios
	public string nome;
	public string nomeTwitter;
	public TipoDeParteMussoumano tipo;
	public int preco;
	
	public Vector3 posicao;
	public Vector3 rotacao;
}
