using UnityEngine;
using System;

/// <summary>
/// Hover board: holding input lifts it up to a ceiling of 11, and extra forces slow its fall and
/// keep it above 1.5.
/// </summary>
[Serializable]
public class SkateVoadorController : PlayerController {

	public override void Start(){
		// Dados do collider do mussoumano
		CapsuleCollider collider = (CapsuleCollider)GetComponent(typeof(CapsuleCollider));
		collider.center = new Vector3(0.0f, -0.22f, 0.0f);
		collider.radius = 0.3f;
		collider.height = 1.72f;
		
		GameObject transportePrefab = Resources.Load("Transportes/SkateVoador") as GameObject;
		meshTransporte = (GameObject) Instantiate(transportePrefab, transform.position, Quaternion.identity);
		meshTransporte.transform.parent = this.transform; 
		Vector3 posicaoMesh = meshTransporte.transform.position;
		posicaoMesh.y -= 1f; 
		meshTransporte.transform.position = posicaoMesh;

		// Gira o skate pra ele ficar deitado de lado
		Quaternion q = meshTransporte.transform.rotation;
		Vector3 euler = q.eulerAngles;
		euler.y = 90;			// Seta o angulo no eixo Y para 90
		q.eulerAngles = euler;

		meshTransporte.transform.rotation = q;

		// Como a rotação foi localizada na frente, as luzinhas devem ser desligadas do Update
		meshTransporte.animation.Stop();
		
		// base.Start() comes after the mesh exists, so it can find the board's SonsPontuais.
		base.Start();
	}
	
	public override void  Animar(){
		meshPersonagem.animation.CrossFade("no_tapete");
	}

	
	public override void  FixedUpdate (){
		// Se apertar pro skate voador, ele sobe
		if (controlavel && GetInput()) Voar();
		// Gravidade
		if (!(GetComponent<Rigidbody>().velocity.y >= 0)) GetComponent<Rigidbody>().AddForce(Vector3.up * 15);
		// Se não estiver até 1m do chão, o skate fica flutuando no lugar
		if (!(this.transform.position.y >= 1.5f)) GetComponent<Rigidbody>().AddForce(Vector3.up * 60);
	}

	public override void  Update (){
		meshPersonagem.animation["no_tapete"].speed = (( GetComponent<Rigidbody>().velocity.x / 10 ) + 0.5f);
	}
	
	private void Voar (){
		// Só dá a força se não estiver viajando alto demais
		if (!(this.transform.position.y >= 11)) GetComponent<Rigidbody>().AddForce(Vector3.up * 90);
	}
	
}
