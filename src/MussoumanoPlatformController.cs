/*
 * Drives a side-view character through its Rigidbody and legacy Animation component. FixedUpdate
 * turns the body to face +x or -x from the horizontal axis and sets only the x velocity, zeroing
 * it when a short ray finds something ahead. Update picks running, idle and falling clips from a
 * ground ray and the vertical speed, and reads keys for jump, double jump, attack and carry.
 * segundoPulo links Pular to SegundoPulo so that one air jump follows each ground jump, atacando
 * keeps Atacar from overlapping itself, and objetoCarregado ties Carregar to Soltar.
 */
using System;
using UnityEngine;

[Serializable]
public class MussoumanoPlatformController : MonoBehaviour
{
	/// <summary>
	/// Multiplied by the axis value (-1 to 1) to give the x velocity; the constructor default of 5
	/// is replaced by any value saved on the component.
	/// </summary>
	public float velocidade;

	/// <summary>
	/// Only its height is read, to set the length of the ground ray.
	/// </summary>
	public CapsuleCollider pCollider;

	public Transform maoDoMussoumano;

	/// <summary>
	/// Filters only the attack sphere; the other rays test every default layer.
	/// </summary>
	public LayerMask layerMask;

	private bool segundoPulo;

	/// <summary>
	/// True for the 0.25 seconds an attack lasts, so key presses during that time do nothing.
	/// </summary>
	private bool atacando;

	private Transform objetoCarregado;

	public MussoumanoPlatformController()
	{
		velocidade = 5;
	}

	public virtual void Start()
	{
		animation["correndo"].speed = 0.3f;
		animation["pulando_mortal"].speed = 2;
	}

	public virtual void FixedUpdate()
	{
		float direcao = GetInputs().x;
		if (direcao != 0)
		{
			// A positive axis value sets the y rotation to 90 (facing +x) and a negative one sets
			// it to -90, so local forward always points along the walking direction.
			if (!(direcao > 0))
			{
				if (direcao < 0)
				{
					Quaternion rotation = transform.rotation;
					Vector3 eulerAngles = rotation.eulerAngles;
					eulerAngles.y = -90;
					rotation.eulerAngles = eulerAngles;
					transform.rotation = rotation;
				}
			}
			else
			{
				Quaternion rotation = transform.rotation;
				Vector3 eulerAngles = rotation.eulerAngles;
				eulerAngles.y = 90;
				rotation.eulerAngles = eulerAngles;
				transform.rotation = rotation;
			}
			// A blocked direction still turns the body but leaves it standing.
			if (!PodeAndarNaDirecao(direcao))
			{
				direcao = 0;
			}
		}
		// The y component is kept so that gravity and jump forces work, while x is overwritten on
		// every physics step, so releasing the axis stops the body at once.
		Vector3 velocity = rigidbody.velocity;
		velocity.x = direcao * velocidade;
		rigidbody.velocity = velocity;
	}

	private Vector2 GetInputs()
	{
		return new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
	}

	public virtual void Update()
	{
		if (NoChao())
		{
			if (rigidbody.velocity.magnitude > 0.1f)
			{
				if (!animation.IsPlaying("correndo"))
				{
					animation.CrossFade("correndo");
				}
			}
			else
			{
				// Idle replaces only the running clip, so a jump clip that is still playing is not
				// cut off.
				if (animation.IsPlaying("correndo"))
				{
					animation.CrossFade("jogando_em_pe");
				}
			}
			if (Input.GetKeyDown(KeyCode.Space))
			{
				Pular();
			}
		}
		else
		{
			// Falling faster than 1 unit per second shows the falling clip, unless the flip is
			// still playing.
			if (!(rigidbody.velocity.y >= -1))
			{
				if (!animation.IsPlaying("pulando_mortal"))
				{
					animation.CrossFade("caindo");
				}
			}
			else
			{
				if (animation.IsPlaying("jogando_em_pe"))
				{
					animation.CrossFade("jogando_em_pe");
				}
			}
			if (Input.GetKeyDown(KeyCode.Space) && segundoPulo)
			{
				SegundoPulo();
			}
		}
		if (Input.GetKeyDown(KeyCode.LeftControl))
		{
			StartCoroutine(Atacar());
		}
		if (Input.GetKeyDown(KeyCode.E))
		{
			Carregar();
		}
		if (Input.GetKeyUp(KeyCode.E))
		{
			Soltar();
		}
	}

	public virtual System.Collections.IEnumerator Atacar()
	{
		if (atacando)
		{
			yield break;
		}
		atacando = true;
		animation.Play("na_nuvem");
		// Only the first collider found is pushed, with a force of 700 along the facing direction.
		Collider[] hitColliders = Physics.OverlapSphere(maoDoMussoumano.position, 0.6f, layerMask);
		if (hitColliders.Length > 0)
		{
			if (hitColliders[0].gameObject.rigidbody)
			{
				Debug.Log("bateu");
				hitColliders[0].gameObject.rigidbody.AddForce(transform.TransformDirection(Vector3.forward) * 700);
			}
		}
		else
		{
			Debug.Log("nao bateu");
		}
		yield return new WaitForSeconds(0.25f);
		animation.CrossFade("jogando_em_pe");
		atacando = false;
	}

	/// <summary>
	/// Grabs what lies within 0.7 units ahead and has a rigidbody; a wall stays. Its collider is
	/// disabled and it is made kinematic and parented, so it moves with the hero. It is then lifted
	/// 0.3 units.
	/// </summary>
	public virtual void Carregar()
	{
		RaycastHit raycastHit;
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out raycastHit, 0.7f) && raycastHit.collider.gameObject.rigidbody)
		{
			objetoCarregado = raycastHit.collider.gameObject.transform;
			// A disabled collider is missed by the hero's own rays, so the carried object cannot
			// block walking or count as ground.
			objetoCarregado.collider.enabled = false;
			objetoCarregado.gameObject.rigidbody.useGravity = false;
			objetoCarregado.gameObject.rigidbody.isKinematic = true;
			objetoCarregado.parent = transform;
			Vector3 position = objetoCarregado.position;
			position.y += 0.3f;
			objetoCarregado.position = position;
		}
	}

	public virtual void Soltar()
	{
		// If nothing is held, nothing happens; otherwise every change made by Carregar is undone,
		// and the object keeps its current world position.
		if (objetoCarregado)
		{
			objetoCarregado.collider.enabled = true;
			objetoCarregado.gameObject.rigidbody.useGravity = true;
			objetoCarregado.gameObject.rigidbody.isKinematic = false;
			objetoCarregado.parent = null;
			objetoCarregado = null;
		}
	}

	public virtual void Pular()
	{
		rigidbody.AddForce(Vector3.up * 1000);
		animation.CrossFade("pulando");
		segundoPulo = true;
	}

	public virtual void SegundoPulo()
	{
		// An air jump is allowed only while rising slower than 7; when refused, the flag stays
		// set, so a later press in the air can still succeed.
		if (!(rigidbody.velocity.y >= 7))
		{
			rigidbody.AddForce(Vector3.up * 800);
			animation.Play("pulando_mortal");
			segundoPulo = false;
		}
	}

	public virtual bool NoChao()
	{
		RaycastHit raycastHit;
		// The ray is the height divided by 1.7; with a height of 2 it is about 1.18, just past
		// half the height, so it reaches a little below the capsule when the transform sits at its
		// centre.
		return Physics.Raycast(transform.position, Vector3.down, out raycastHit, pCollider.height / 1.7f);
	}

	public virtual bool PodeAndarNaDirecao(float x)
	{
		// FixedUpdate calls this only with a nonzero x, so a direction is always chosen.
		Vector3 direcao = Vector3.zero;
		if (!(x <= 0))
		{
			direcao = Vector3.right;
		}
		else
		{
			if (!(x >= 0))
			{
				direcao = Vector3.left;
			}
		}
		RaycastHit raycastHit;
		return !Physics.Raycast(transform.position, direcao, out raycastHit, 0.7f);
	}

	public virtual void Main()
	{
	}
}
