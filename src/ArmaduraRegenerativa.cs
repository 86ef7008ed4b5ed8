using UnityEngine;

//poder que recupera a resistencia do camelo blindado com o tempo (componente junto da parte no prefab)
[System.Serializable]
public class ArmaduraRegenerativa : MonoBehaviour {

	public float tempoParaRegenerar = 10; //segundos para recuperar um ponto de resistencia
	
	private float tempo;
	
	private static ArmaduraRegenerativa instance;
	public static ArmaduraRegenerativa GetInstance(){ return instance; }
	
	public virtual void Awake(){
		instance = this;
	}
	
	public virtual void Update(){
		CameloBlindadoController camelo = CameloBlindadoController.GetInstance();
		//so conta na corrida, enquanto falta resistencia
		if(camelo && camelo.GetResistencia() < camelo.GetMaxResistencia()){
			tempo += Time.deltaTime;
			if(tempo >= tempoParaRegenerar){
				tempo = 0;
				camelo.AddResistencia();
			}
		}
		else tempo = 0;
	}
	
	//parte do tempo de regeneracao ja passada (0 quando nao esta regenerando)
	public virtual float GetTempoPorcentagem(){ return tempo / tempoParaRegenerar; }
}
