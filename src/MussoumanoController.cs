using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Hero on foot: a held jump keeps pushing up, and footstep sounds come faster as the run speeds
/// up.
/// </summary>
[Serializable]
public class MussoumanoController : PlayerController {
	
	private bool subir;
	private PlayerStatus playerStatus;
	private AudioClip[] pegadas;
	private AudioSource audioPegadas;
	private bool podePisar;
    private bool morreu;
		
	public override void SetControlavel (bool vl){
		base.SetControlavel(vl);
		// Caso o mussoumano estivesse morto, marca ele como vivo e volta a permitir as pegadas
		if (morreu){
			podePisar = true;
			morreu = false;
		}

	}

	
	public override void  Start (){

		// Dados do collider do mussoumano
		CapsuleCollider collider = (CapsuleCollider)GetComponent(typeof(CapsuleCollider));
		collider.center = new Vector3(0.16f, -0.18f, 0.0f);
		collider.radius = 0.26f;
		collider.height = 1.65f;

		playerStatus = (PlayerStatus) GetComponent(typeof(PlayerStatus));
		falasMussoumano = (FalasMussoumano) GetComponent(typeof(FalasMussoumano));

		pegadas = new AudioClip[4];
		pegadas[0] = Resources.Load("Audio/Pegadas/DIRT 1") as AudioClip;
		pegadas[1] = Resources.Load("Audio/Pegadas/DIRT 2") as AudioClip;
		pegadas[2] = Resources.Load("Audio/Pegadas/DIRT 3") as AudioClip;
		pegadas[3] = Resources.Load("Audio/Pegadas/DIRT 4") as AudioClip;
		podePisar = true;
		// Estabelece o audioSource para a mesh que vai tocar as pegadas, se a mesh estiver na cena
        Transform meshMussoumano = transform.Find("mussoumano");
        if ( meshMussoumano ) audioPegadas = meshMussoumano.gameObject.audio;

		base.Start();
		
	}
	
	protected override void Pular (){
		// Só pula se estiver no chão e sem velocidade vertical
		if (NoChao(transform.position)){
			// The int cast truncates, so any vertical speed between -1 and 1 counts as standing
			// still.
			if ((int)GetComponent<Rigidbody>().velocity.y == 0){
				subir = true; 
				AnimacaoPulo();
				falasMussoumano.Falar(TipoDeFalaMussoumano.PULAR);
			}
		}
	}

	
	public override void  Update (){
		// Evento do input
		if (controlavel && GetInputDown()) Pular();
		if (GetInputUp() && subir) {
			// Só faz a animação normal querendo não estiver subindo muito ou que o tempo do toque estourou
			if (!(GetComponent<Rigidbody>().velocity.y >= 8)) meshPersonagem.animation.CrossFade("pulando", 0.15f);
			subir = false;
		}

		// Se morreu não faz mais nada
		if (morreu) return;
		
		// Troca a animação do mussoumano para correndo ou pulando caso esteja subindo ou descendo
		if (subir != true){
			if (!meshPersonagem.animation.IsPlaying("correndo") && !meshPersonagem.animation.IsPlaying("correndo_com_ima")) Animar();	
		}
		else{
            if( meshPersonagem.animation.IsPlaying("pulando") == false &&
                meshPersonagem.animation.IsPlaying("pulando_mortal") == false ) {
                meshPersonagem.animation.CrossFade("caindo");
            }
		}
		
		// Se o mussoumano estiver no chão e puder tocar a pegada, então toca!
		if (meshPersonagem.animation.IsPlaying("correndo") || meshPersonagem.animation.IsPlaying("correndo_com_ima")){
			if (podePisar) StartCoroutine(Pisar());
			
			// Playback speed follows horizontal speed: at 20 units/s the run plays at 0.5x.
			meshPersonagem.animation["correndo_com_ima"].speed = (( GetComponent<Rigidbody>().velocity.x / 40 ));
			meshPersonagem.animation["correndo"].speed = (( GetComponent<Rigidbody>().velocity.x / 40 ));
		}
	}
    
	// Cria a variação de tempo das pegadas do Mussoumano
	public override IEnumerator Pisar(){
		// Cleared first, so Update won't start another footstep coroutine while this one waits.
		podePisar = false;

		// Toca a pegada
		audioPegadas.Stop();
		audioPegadas.clip = pegadas[UnityEngine.Random.Range(0, pegadas.Length)];
		audioPegadas.volume = 0.15f;
		audioPegadas.Play();

		if (GetComponent<Rigidbody>().velocity.x > 0){
            // Não volta a tocar as pegadas caso esteja morto
            if (morreu) yield break;
			// The gap between steps is 3.5 / speed: at 7 units/s one step every 0.5 s. With no
			// forward speed, podePisar resets at once.
			yield return new WaitForSeconds (3.5f / GetComponent<Rigidbody>().velocity.x);
		}
        podePisar = true;
	}
	
	public override void  FixedUpdate (){
		if (controlavel && subir){
			// Só dá a força se não estiver viajando alto demais
			if (!(GetComponent<Rigidbody>().velocity.y >= 17)){
				GetComponent<Rigidbody>().AddForce(Vector3.up * 175);
			}
			else subir = false;
			

		}
	}
	
	public override void Animar () {
		if (NoChao(transform.position)){
			if (playerStatus.TemIma())
                meshPersonagem.animation.CrossFade("correndo_com_ima");
			else 
                meshPersonagem.animation.CrossFade("correndo");
		}
	}
	
	public override void  OnCollisionEnter (Collision c){
		if (controlavel && meshPersonagem != null){
			if (!meshPersonagem.animation.IsPlaying("correndo") && !meshPersonagem.animation.IsPlaying("correndo_com_ima")){
				// Landing from a fall restarts the run and plays a louder step (0.3) than normal
				// running (0.15).
				if (NoChao(transform.position)){
					// Toca a animação de correr e toca o audio
					Animar();
					if (pegadas != null){
						audioPegadas.Stop();
						audioPegadas.clip = pegadas[UnityEngine.Random.Range(0, pegadas.Length)];
						audioPegadas.volume = 0.3f;
						audioPegadas.Play();
					}
				}

			}
		}
		
	}

	public override void Reviver (){
		if (meshPersonagem) meshPersonagem.animation.CrossFade("revivendo");
	}

	public override void Morrer (){
		subir = false;
		// morreu stops animations and footsteps in Update until SetControlavel revives the hero.
		morreu = true;
		if( meshPersonagem) meshPersonagem.animation.CrossFade("morto");
	}

	public virtual void AnimacaoPulo(){
		// Range with ints excludes the upper bound, so this picks 0 or 1: a 50/50 pick between the
		// two jump animations.
		int sorte = UnityEngine.Random.Range(0, 2);
		if (sorte == 1) meshPersonagem.animation.CrossFade("pulando", 0.15f);
		else meshPersonagem.animation.CrossFade("pulando_mortal", 0.15f);

	}
}
