using UnityEngine;
using System.Collections;

//arma do camelo blindado: depois de ativada atira nos obstaculos a frente e recarrega (como a NaveMamilos)
[System.Serializable]
public class ArmaCamelo : ParteCamelo {

	public int maxTiros = 5; //0 = sem arma
	public float intervaloEntreTiros = 0.3f;
	public int tempoParaCarregar = 15;
	public float alcance = 14; //distancia a frente em que acha os obstaculos
	
	private int tiros;
	private bool ativa;
	private bool podeAtirar;
	private float tempoRestanteParaCarregar;
	
	//so a arma do camelo da corrida eh ativada (a da vitrine fica parada)
	public virtual void Ativar(){
		ativa = true;
		podeAtirar = true;
		tiros = maxTiros;
	}
	
	public virtual bool EstaAtiva(){ return ativa; }
	
	public virtual void Update(){
		if(ativa && tiros > 0 && podeAtirar){
			RaycastHit hit;
			if(Physics.Raycast(transform.position, Vector3.right, out hit, alcance)){
				//o obstaculo pode ser o proprio objeto atingido ou o seu pai
				GameObject g = hit.collider.gameObject;
				Obstaculo obstaculo = (Obstaculo)g.GetComponent(typeof(Obstaculo));
				if(!obstaculo && g.transform.parent) obstaculo = (Obstaculo)g.transform.parent.gameObject.GetComponent(typeof(Obstaculo));
				if(obstaculo) StartCoroutine(Atirar(obstaculo));
			}
		}
	}
	
	public virtual IEnumerator Atirar(Obstaculo alvo){
		podeAtirar = false;
		alvo.AddDano();
		tiros--;
		//recarrega quando acabam os tiros
		if(tiros <= 0) StartCoroutine(Recarregar());
		yield return new WaitForSeconds(intervaloEntreTiros);
		podeAtirar = true;
	}
	
	public virtual IEnumerator Recarregar(){
		tempoRestanteParaCarregar = tempoParaCarregar;
		while(tempoRestanteParaCarregar > 0){
			tempoRestanteParaCarregar -= Time.deltaTime;
			yield return null;
		}
		tempoRestanteParaCarregar = 0;
		tiros = maxTiros;
	}
	
	public virtual int GetNumTiros(){ return tiros; }
	public virtual int GetMaxTiros(){ return maxTiros; }
	public virtual float GetTempoRestanteParaCarregar(){ return tempoRestanteParaCarregar; }
	public virtual int GetTempoParaCarregar(){ return tempoParaCarregar; }
}
