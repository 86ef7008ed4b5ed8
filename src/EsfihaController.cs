/*
 * Flying ride: a press on the ground sets subir, then FixedUpdate pushes the player up while
 * Update tilts it back toward 60 degrees. Releasing the input, reaching upward speed 20 or dying
 * ends the climb and lets the tilt ease back to level.
 */
using UnityEngine;
public class EsfihaController : PlayerController
{
	bool subir;
	Vector3 baseOffset;

	public override void Awake()
	{
	    prefab = Resources.Load("Transportes/Esfiha") as GameObject;
	}

	public override void Start()
	{
		CapsuleCollider collider = GetComponent(typeof(CapsuleCollider)) as CapsuleCollider;

		collider.center = new Vector3(0.23f, -0.37f, 0);
		collider.radius = 0.4f;
		collider.height = 2.3f;

		meshTransporte = Instantiate(prefab, transform.position, Quaternion.identity) as GameObject;
		meshTransporte.transform.parent = transform;

		meshTransporte.transform.position = new Vector3(meshTransporte.transform.position.x, meshTransporte.transform.position.y - 0.7f, meshTransporte.transform.position.z);
		rigidbody.AddForce(Vector3.up*400);

		baseOffset = new Vector3(0, -1, 0);

		base.Start();
	}

	public override void Animar()
	{ meshPersonagem.animation.Play("na_nuvem"); }

	protected override void Pular()
	{
		// Only a press on the ground starts a climb; once a climb ends, the next one needs the
		// ground again.
		if(NoChao(transform.position + baseOffset))
		{
			tempoDoTouch = 0;
			subir = true;
		}
	}

	public override void Morrer()
	{
		subir = false;

		Vector3 rot = transform.rotation.eulerAngles;
		rot.z = 0;
		transform.rotation = Quaternion.Euler(rot);
	}

	public override void PararDeSubir()
	{ subir = false; }

	public override void Update()
	{
		if(controlavel)
		{
			if(GetInputDown())
				Pular();

			if(subir)
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, 0, 60)), Time.deltaTime*4);//Inclina para trás...
		}
		// Checked outside controlavel, so a release still stops the climb when control is off.
		if(GetInputUp() && subir)
			PararDeSubir();

		if(!subir && transform.rotation.eulerAngles.z > 0)//Se nao pressionar, reseta a rotation
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, 0, 0)), Time.deltaTime*3.5f);
	}

	public override void FixedUpdate()
	{
		if(controlavel && subir)//Se esta voando, aplica força para cima...
		{
			// Adds 120 per physics step until upward speed reaches 20, then ends the climb.
			if(rigidbody.velocity.y < 20)					
				rigidbody.AddForce(Vector3.up*(120));
			else
				PararDeSubir();
		}
	}
}
