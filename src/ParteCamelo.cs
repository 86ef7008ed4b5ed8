using UnityEngine;

//parte do camelo blindado (arma, armadura ou especial): componente dos prefabs em Resources/PartesCamelo
[System.Serializable]
public class ParteCamelo : MonoBehaviour {

	public string cod; //codigo da parte (ver CodigosPartes)
	public string nome; //nome mostrado no menu de customizacao
	public int preco; //preco em moedas
	public int nivelNecessario = 1; //nivel do camelo necessario para comprar a parte
	
	//tipo da parte, pela sua classe
	public virtual TipoDeParteCamelo GetTipo(){
		if(this is ArmaCamelo) return TipoDeParteCamelo.ARMA;
		if(this is ArmaduraCamelo) return TipoDeParteCamelo.ARMADURA;
		return TipoDeParteCamelo.ESPECIAL;
	}
}
