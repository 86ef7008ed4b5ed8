using UnityEngine;
using System;

/// <summary>
/// Rocket vehicle: while the input is held it lifts the player and tilts it toward 75 degrees on Z,
/// and it eases back to upright once released.
/// </summary>
[Serializable]
public class KibeTunadoController : PlayerController {

	private bool subir;
	private Vector3 baseOffset;
	private TrailRenderer fogo1;
	private TrailRenderer fogo2;
	private GameObject explosao;

	// Atribui o prefab no awake para dar tempo do FalasMussoumano se incializar antes e poder tocar a primeira frase
	public override void  Awake (){
		prefab = Resources.Load("Transportes/KibeTunado") as GameObject;	
	}
	
	public override void  Start (){
		CapsuleCollider collider = (CapsuleCollider)GetComponent(typeof(CapsuleCollider));
		collider.center = new Vector3(-0.13f, -0.47f, 0.0f);
		collider.radius = 0.4f;
		collider.height = 1.85f;
		
		// The transport mesh has to exist before base.Start(), which looks for a SonsPontuais on
		// meshTransporte to play its first line.
		meshTransporte = (GameObject) Instantiate(prefab, transform.position, Quaternion.identity);
		meshTransporte.transform.parent = this.transform; 
		
		// Hack pra corrigir o centro do mesh (que deveria ser 0,0,0)
		Vector3 posicaoMesh = meshTransporte.transform.position;
		posicaoMesh.x += 0.02f; 
		posicaoMesh.y -= 0.78f; 
		meshTransporte.transform.position = posicaoMesh;
		
		// O kibe já começa levitando
		GetComponent<Rigidbody>().AddForce(Vector3.up * 400);

		baseOffset = new Vector3(0.0f, -1.6f, 0.0f);

		fogo1 = (TrailRenderer) meshTransporte.transform.FindChild("fogo1").GetComponent(typeof(TrailRenderer));
		fogo2 = (TrailRenderer) meshTransporte.transform.FindChild("fogo2").GetComponent(typeof(TrailRenderer));

		explosao = meshTransporte.transform.FindChild("Explosao").gameObject;
		
		base.Start();
	}

	public virtual void LiberarFogo(){
		fogo1.enabled = true;
		fogo2.enabled = true;
		meshTransporte.audio.volume = 1.0f;
		meshTransporte.audio.pitch = 0.75f;
	}

	public virtual void DesligarFogo(){
		fogo1.enabled = false;
		fogo2.enabled = false;
		meshTransporte.audio.volume = 0.5f;
		meshTransporte.audio.pitch = 0.9f;
	}

	public override void Animar(){
		meshPersonagem.animation.Play("no_kibe_tunado");
	}

	protected override void Pular (){
		// Só pula se estiver no chão
		if (NoChao(transform.position)){
			// A jump only starts from the ground, but the lift then continues in the air until the
			// input is released or the speed cap is hit.
			tempoDoTouch = 0;
			subir = true;
			LiberarFogo();
		}
	}

	public override void Morrer (){
		subir = false;

		// Faz a mágica de trazer o mussoumano de lado
		// fator de rotação, ex pra virar pra esquerda, faz de 90 a 180 (e -90 e -180)
		Quaternion q = transform.rotation;
		Vector3 euler = q.eulerAngles;
		euler.z = 0;			// Seta o angulo no eixo Z para 0
		q.eulerAngles = euler;
		transform.rotation = q;

		// Detached so the explosion outlives meshTransporte, which OnDestroy destroys along with
		// its children.
		explosao.transform.parent = null;
		AudioSource.PlayClipAtPoint(explosao.audio.clip, Vector3.zero, 0.75f);
		explosao.particleEmitter.Emit();

	}
	
	public override void PararDeSubir (){
		subir = false;
		DesligarFogo();
	}
	
	public override void Update (){

		if (controlavel){
			if(GetInputDown()) Pular();
			// Faz o Kibe ir levantando o mussoumano de lado
			if (subir){
				Quaternion q = new Quaternion();
				Vector3 euler = q.eulerAngles;
				euler.z = 75;			// Seta o angulo no eixo Z para 75
				q.eulerAngles = euler;
				// Lerp by deltaTime * 4 covers about 6.7% of the remaining angle per frame at 60
				// fps, so the tilt eases in rather than snapping.
				transform.rotation = Quaternion.Lerp(this.transform.rotation, q, Time.deltaTime * 4); 
			}
		}
		
		// Se não estiver pressionado, então o Mussoumano começa a girar para voltar a sua posição original
		if (GetInputUp() && subir) PararDeSubir();
		// eulerAngles.z is in [0, 360), so any tilt left after release passes this test and is
		// eased back toward zero.
		if (!subir && transform.rotation.eulerAngles.z > 0 ){
			Quaternion q = new Quaternion();
			Vector3 euler = q.eulerAngles;
			euler.z = 0;			// Seta o angulo no eixo Z para 0
			q.eulerAngles = euler;

			transform.rotation = Quaternion.Lerp(this.transform.rotation, q, Time.deltaTime * 3.5f); 
		}
	}
	
	public override void  FixedUpdate (){
		if (controlavel && subir){
			// Só dá a força se não estiver viajando alto demais
			if (!(GetComponent<Rigidbody>().velocity.y >= 20)){
				GetComponent<Rigidbody>().AddForce(Vector3.up * 120);
			}
			else PararDeSubir();
		}
	}
	
}
