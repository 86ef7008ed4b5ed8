using UnityEngine;
using System;

/// <summary>
/// Cloud vehicle: it floats on a constant upward push, and holding input sinks it down to a floor
/// of 1.5.
/// </summary>
[Serializable]
public class NuvemController : PlayerController {

	private GameObject brilho;

	public override void Start(){
		// Dados do collider do mussoumano
		CapsuleCollider collider = (CapsuleCollider)GetComponent(typeof(CapsuleCollider));
		collider.center = new Vector3(0.12f, -0.42f, 0.0f);
		collider.radius = 0.4f;
		collider.height = 2.33f;
		
		GameObject transportePrefab = Resources.Load("Transportes/Nuvem") as GameObject;
		meshTransporte = (GameObject) Instantiate(transportePrefab, transform.position, Quaternion.identity);
		meshTransporte.transform.parent = this.transform; 
		Vector3 posicaoMesh = meshTransporte.transform.position;
		posicaoMesh.y -= 1f; 
		meshTransporte.transform.position = posicaoMesh;
		// Brilho is looked up by name across the whole scene, not under the cloud mesh.
		brilho = GameObject.Find("Brilho").gameObject;
		
		base.Start();
	}
	
	public override void  Animar(){
		meshPersonagem.animation.CrossFade("na_nuvem");
	}


	public override void  Update (){
		// At 10 units/s forward the animation plays at 1.5x; when stopped it plays at 0.5x.
		meshPersonagem.animation["na_nuvem"].speed = (( GetComponent<Rigidbody>().velocity.x / 10 ) + 0.5f);
		// Volume rises with height: 0.5 at y = 6, and full from y = 12 up, since AudioSource
		// clamps it to 1.
		meshTransporte.audio.volume = transform.position.y / 12f;
	}

	
	public override void  FixedUpdate (){
		// Gravidade da Nuvem
		GetComponent<Rigidbody>().AddForce(Vector3.up * 90);
		if (controlavel && GetInput()) Descer();
	}

	public override void Morrer (){
		if (brilho) {
			brilho.transform.parent = null;
			AudioSource.PlayClipAtPoint(brilho.audio.clip, brilho.transform.position, 1);
			brilho.particleEmitter.Emit();
		}
	}
	
	private void Descer (){
		// Só faz a gravidade se não tiver chegado na parte de baixo do cenário (se ficar controlada a movimentação irá impedir que ele chegue lá em baixo)
		if (!(this.transform.position.y <= 1.5f)) GetComponent<Rigidbody>().AddForce(Vector3.down * 90);
	}

}
