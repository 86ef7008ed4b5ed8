/*
 * Plain camel ride. Start spawns the camel mesh under the player and sizes the capsule, Update
 * reads input and paces animations and footsteps, and FixedUpdate applies the jump forces that
 * Pular and SegundoPulo request through the pular flag. Subclasses change the prefab by setting
 * camelo in their own Awake.
 */
using System;
using UnityEngine;
using System.Collections;
public class CameloController : PlayerController
{
	bool pular;
	bool doubleJump;

	Vector3 baseOffset;
	/// <summary>
	/// Prefab that Start instantiates; derived controllers overwrite it in Awake.
	/// </summary>
	protected GameObject camelo;

	AudioClip[] pegadas;
	bool podePisar;

	protected Transform cameloRagdoll;

	public override void Awake()
	{
		camelo = Resources.Load("Transportes/Camelo") as GameObject;
	}
	public override void Start()
	{
		CapsuleCollider collider = GetComponent(typeof(CapsuleCollider)) as CapsuleCollider;

		collider.center = new Vector3(0.16f, -1.2f, 0.0f);
		collider.radius = 0.6f;
		collider.height = 2.6f;

		meshTransporte = Instantiate(camelo, transform.position, Quaternion.identity) as GameObject;
		meshTransporte.transform.parent = transform;

		// Moves the mesh 0.4 along x and 1.5 down relative to the player.
		meshTransporte.transform.position = new Vector3(meshTransporte.transform.position.x + 0.4f, meshTransporte.transform.position.y - 1.5f, meshTransporte.transform.position.z);
		Vector3 rot = meshTransporte.transform.rotation.eulerAngles;
		rot.y = 90;
		meshTransporte.transform.rotation = Quaternion.Euler(rot);

		rigidbody.AddForce(Vector3.up*600);

		baseOffset = new Vector3(0,-1.6f, 0);

		//Pegadas...
		pegadas = new AudioClip[4];
		pegadas[0] = Resources.Load("Audio/Pegadas/DIRT 1") as AudioClip;
		pegadas[1] = Resources.Load("Audio/Pegadas/DIRT 2") as AudioClip;
		pegadas[2] = Resources.Load("Audio/Pegadas/DIRT 3") as AudioClip;
		pegadas[3] = Resources.Load("Audio/Pegadas/DIRT 4") as AudioClip;
		
		podePisar = true;

		cameloRagdoll = meshTransporte.transform.FindChild("Ragdoll");

		base.Start();
	}

	public override void Update()
	{
		if(controlavel && GetInputDown())
			Pular();

		// Playback speed follows horizontal speed: both run at 1.5 at 10 units per second and at
		// 0.5 at rest.
		meshTransporte.animation["correndo"].speed = rigidbody.velocity.x/10 + 0.5f;
		meshPersonagem.animation["no_camelo"].speed = rigidbody.velocity.x/10 + 0.5f;

		if(meshTransporte.animation.IsPlaying("correndo") && podePisar)
			StartCoroutine(Pisar());
	}

	public override void FixedUpdate()
	{
		// The flag carries the request from Update into the physics step, so each jump force is
		// added once, in FixedUpdate.
		if(pular)
		{
			if(doubleJump)
			{
				// The air jump is weaker while still rising and stronger when falling: 800 above
				// 2, 1100 down to -5, and 1500 below that.
				if(rigidbody.velocity.y > 2)
					rigidbody.AddForce(Vector3.up*800);
				else if(rigidbody.velocity.y > -5)
					rigidbody.AddForce(Vector3.up*1100);
				else
					rigidbody.AddForce(Vector3.up*1500);
			
				doubleJump = false;
			}
			else
			{
				rigidbody.AddForce(Vector3.up*950);
				doubleJump = true;
			}

			pular = false;
		}
	}

	public override void Animar()
	{
		meshPersonagem.animation.Play("no_camelo");
		meshTransporte.animation.Play("correndo");
	}

	void SegundoPulo()
	{
		if(rigidbody.velocity.y < 7)
		{
			meshTransporte.animation.Play("segundo_pulo");
			meshPersonagem.animation.Play("no_camelo_segundo_pulo");
			pular = true;
		}
	}
	protected override void Pular()
	{
		if(NoChao(transform.position + baseOffset))
		{
			meshTransporte.animation.CrossFade("pulando");
			meshPersonagem.animation.CrossFade("no_camelo_pulando");
			pular = true;
		}
		else if(doubleJump)
			SegundoPulo();
	}

	public override void OnCollisionEnter(Collision c)
	{
		if(controlavel && meshPersonagem != null)
		{
			// A landing counts only when the first contact's normal points up, the run animation
			// is not already playing and the ground probe hits. A landing resets the air jump and
			// restarts the run.
			if(c.contacts[0].normal.y > 0 && !meshTransporte.animation.IsPlaying("correndo") && NoChao(transform.position + baseOffset))
			{
				AudioSource.PlayClipAtPoint(pegadas[UnityEngine.Random.Range(0, pegadas.Length)], Vector3.zero, 0.3f);
				doubleJump = false;
				Animar();
			}
		}
	}

	public override void Morrer()
	{
		if(cameloRagdoll){
			cameloRagdoll.parent = null;
			cameloRagdoll.gameObject.SetActive(true);
			// Launches the detached ragdoll with an impulse of 500 on each axis and removes it
			// after three seconds.
			cameloRagdoll.Find("Dummy001/coluna_0").rigidbody.AddForce(new Vector3(1,1,1)*500, ForceMode.Impulse);
			Destroy(cameloRagdoll.gameObject, 3.0f);
		}
	}

	public override System.Collections.IEnumerator Pisar()
	{
		podePisar = false;

		for(int i = 0; i < 3; i++)//Toca o som de uma pisada... 3 vezes. Devido ao AnimationCurve do embaralha que eleva a velocidade da animação no meio da mesma
		{
			if(NoChao(transform.position + baseOffset))
				AudioSource.PlayClipAtPoint(pegadas[UnityEngine.Random.Range(0, pegadas.Length)], Vector3.zero, 0.12f);

			// Gaps shrink with speed: at 10 units per second steps come 0.05 seconds apart and the
			// closing wait is 0.3 seconds. At zero or backward speed nothing waits, and podePisar
			// comes back in the same frame.
			if(rigidbody.velocity.x > 0)
				yield return new WaitForSeconds(0.5f/rigidbody.velocity.x);//Espera 0.5/(velocidade em x) segundos até a próxima vez que entrar no FOR
		}

		if(rigidbody.velocity.x > 0)
			yield return new WaitForSeconds(3/rigidbody.velocity.x);//Se passou no 3, esperar esse tempo a mais, para não dar pisadas canceladas na animação de pulo

		podePisar = true;
	}
}
