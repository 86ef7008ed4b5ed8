using UnityEngine;
using System;

/// <summary>
/// Tapete voador: cada toque dá um impulso para cima até o teto de 11, e sem toque ele desce
/// planando, sem passar abaixo de 1.5.
/// </summary>
[Serializable]
public class TapeteVoadorController : PlayerController {

	public override void Start(){
		// Dados do collider do mussoumano
		CapsuleCollider collider = (CapsuleCollider)GetComponent(typeof(CapsuleCollider));
		collider.center = new Vector3(0.0f, -0.22f, 0.0f);
		collider.radius = 0.3f;
		collider.height = 1.72f;

		GameObject transportePrefab = Resources.Load("Transportes/TapeteVoador") as GameObject;
		meshTransporte = (GameObject) Instantiate(transportePrefab, transform.position, Quaternion.identity);
		meshTransporte.transform.parent = this.transform; 
		Vector3 posicaoMesh = meshTransporte.transform.position;
		posicaoMesh.y -= 1f; 
		meshTransporte.transform.position = posicaoMesh;

		base.Start();
	}

	public override void  Animar(){
		meshPersonagem.animation.CrossFade("no_tapete");
	}

	protected override void Pular (){
		// Só dá o impulso abaixo do teto; a velocidade de queda é zerada antes, para o toque sempre subir
		if (this.transform.position.y >= 11) return;
		Vector3 v = GetComponent<Rigidbody>().velocity;
		if (v.y < 0) GetComponent<Rigidbody>().velocity = new Vector3(v.x, 0, v.z);
		GetComponent<Rigidbody>().AddForce(Vector3.up * 300);
	}

	public override void  FixedUpdate (){
		// Freia a queda, menos que a gravidade, para o tapete descer planando
		if (!(GetComponent<Rigidbody>().velocity.y >= 0)) GetComponent<Rigidbody>().AddForce(Vector3.up * 6);
		// Perto do chão a descida para e o tapete fica flutuando
		if (!(this.transform.position.y >= 1.5f) && GetComponent<Rigidbody>().velocity.y < 0) GetComponent<Rigidbody>().AddForce(Vector3.up * 60);
	}

	public override void  Update (){
		base.Update();
		meshPersonagem.animation["no_tapete"].speed = (( GetComponent<Rigidbody>().velocity.x / 10 ) + 0.5f);
	}

}
