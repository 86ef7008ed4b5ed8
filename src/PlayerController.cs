using UnityEngine;
using System;

/// <summary>
/// Base controller: shared touch and keyboard input, the ground test and mesh lookup; vehicles
/// override Pular, Animar and Morrer.
/// </summary>
[Serializable]
public class PlayerController : MonoBehaviour {
	
	protected bool controlavel;
	private GameManager gameManager;
	protected float tempoMaxDoTouch;				// Tempo máximo que o jogador pode ficar segurando o dedo na tela
	protected float tempoDoTouch;					// Tempo quem o jogador ficou segurando a tela

	protected GameObject prefab;
	protected GameObject meshPersonagem;
	protected GameObject meshTransporte;
	protected FalasMussoumano falasMussoumano;
	
	public PlayerController (){
		tempoMaxDoTouch = 1.0f; // Tempo máximo de input de 1 segundo
	}
	
	public virtual bool GetInputDown(){
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);

			// Se o touch foi na parte de cima da tela, não pula
			return touch.position.y < Screen.height - Screen.height/7 && touch.phase == TouchPhase.Began;
		}
		else return Input.GetButtonDown("Jump") || Input.GetKeyDown(KeyCode.Space);
	}
	
	public virtual bool GetInput(){
		// Faz o input injustificadamente meia boca pra funcionar por touch também
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);
			// A touch only counts as held after its first frame, because the Began phase is not
			// included here.
			if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) return true;
		}
		return Input.GetButton("Jump") || Input.GetKey(KeyCode.Space);
	}
	
	public virtual bool GetInputUp(){
		// Se está tocando na tela e sai do toque, então é o input
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) return true;
		else
		// Caso não esteja tocando na tela, então ignora e busca nos inputs tradicionais
			return Input.GetButtonUp("Jump") || Input.GetKeyUp(KeyCode.Space);
	}
	
	public virtual void  Start(){
		// The player must have a child named "mussoumano", or this throws.
		meshPersonagem = gameObject.transform.FindChild("mussoumano").gameObject;

 		// Subclasses set meshTransporte before calling base.Start(); on foot it is null and no
 		// vehicle sound plays.
 		if (meshTransporte) {
			SonsPontuais sonsPontuais = (SonsPontuais) meshTransporte.GetComponent(typeof(SonsPontuais));
			if (sonsPontuais) {
				FalasMussoumano.GetInstance().FalarImediatamenteSomEspecifico(sonsPontuais.SorteiaSom());
				}
			}
		Animar();

	}

	public virtual void Animar () {
	}
	
	public virtual bool Controlavel (){
		return controlavel;		
	}

	public virtual void SetControlavel (bool vl){
		controlavel = vl;
	}
	
	public virtual void  Update (){
		// Evento do input
		if (controlavel && GetInputDown()) Pular();
	} 

	public virtual bool NoChao(Vector3 basePos) {
		// Any collider within 1.5 units straight below basePos counts as ground.
		return Physics.Raycast(basePos, Vector3.down, 1.5f) != false;
	}
	
	protected virtual void Pular (){
	}

	public virtual void Morrer (){
	}

	public virtual void Reviver (){
	}

	// Sobrescritos pelos transportes: a pé não há resistência nem arma
	public virtual void Awake (){}
	public virtual void FixedUpdate (){}
	public virtual System.Collections.IEnumerator Pisar (){ yield break; }
	public virtual void OnCollisionEnter (Collision c){}
	public virtual void PararDeSubir (){}
	public virtual int GetResistencia (){ return 0; }
	public virtual int GetMaxResistencia (){ return 0; }
	public virtual void PerdeResistencia (){}
	public virtual void AddResistencia (){}
	public virtual ArmaCamelo GetArma (){ return null; }


	// Destrói o meshTransporte, para o caso do desconstrutor da classe não fazer isso
	public virtual void OnDestroy (){
		if (meshTransporte) Destroy(meshTransporte);
	}

	public virtual void Main (){
	}

}
