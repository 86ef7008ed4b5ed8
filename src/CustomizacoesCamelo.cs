using UnityEngine;

//coloca no camelo blindado as partes equipadas (componente do prefab Transportes/CameloBlindado)
[System.Serializable]
public class CustomizacoesCamelo : MonoBehaviour {

	//filhos do camelo onde ficam as partes, na ordem de TipoDeParteCamelo
	private static string[] pontos = {"Arma", "Armadura", "Especial"};
	private ParteCamelo[] partes; //copias das partes colocadas
	
	public virtual void Awake(){
		//no Awake, pois o CameloBlindadoController pede a arma e a resistencia logo ao instanciar o camelo
		partes = new ParteCamelo[pontos.Length];
		ColocarPartes();
	}
	
	//coloca as partes equipadas no CameloBlindado
	public virtual void ColocarPartes(){
		CameloBlindado cb = CameloBlindado.GetCameloBlindado();
		for(int i = 0; i < pontos.Length; i++)
			ColocarParte((ParteCamelo)cb.GetPartePrefab((TipoDeParteCamelo)i).GetComponent(typeof(ParteCamelo)));
	}
	
	//troca a parte do mesmo tipo por uma copia do prefab informado
	public virtual void ColocarParte(ParteCamelo _prefab){
		int i = (int)_prefab.GetTipo();
		if(partes[i]) Destroy(partes[i].gameObject);
		Transform ponto = transform.FindChild(pontos[i]);
		partes[i] = (ParteCamelo)Instantiate(_prefab, ponto.position, ponto.rotation);
		partes[i].transform.parent = ponto;
	}
	
	public virtual int GetResistencia(){ return ((ArmaduraCamelo)partes[(int)TipoDeParteCamelo.ARMADURA]).resistencia; }
	public virtual ArmaCamelo GetArma(){ return (ArmaCamelo)partes[(int)TipoDeParteCamelo.ARMA]; }
}
