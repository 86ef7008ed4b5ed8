/*
 * Keeps an object under the player: it follows the player's x position, shifts its z when the
 * player's collider is above it, and grows as the player rises.
 */
using System;
using UnityEngine;

[Serializable]
public class SombraDoJogador : MonoBehaviour
{
	public Transform jogador;
	private Vector3 escalaInicial;
	private CapsuleCollider jogadorCollider;

	public virtual void Start()
	{
		escalaInicial = transform.localScale;
		jogadorCollider = (CapsuleCollider)jogador.gameObject.GetComponent(typeof(CapsuleCollider));
	}

	public virtual void Update()
	{
		float diffY;
		float alturaDoJogador;
		Vector3 pos;
		pos = transform.position;
		pos.x = jogador.position.x;
		transform.position = pos;
		diffY = jogadorCollider.bounds.min.y - transform.position.y;
		if (diffY > 0)
		{
			pos = transform.position;
			// With the collider's bottom 1.5 units above this object, z becomes -1.5; at or below
			// it, z goes back to 0.
			pos.z = -diffY;
			transform.position = pos;
		}
		else
		{
			pos = transform.position;
			pos.z = 0;
			transform.position = pos;
		}
		alturaDoJogador = jogador.position.y - transform.position.y;
		// Grows by half the height gap on x and y, so a player 2 units up adds 1 to each, and the
		// z scale stays 1.
		transform.localScale = new Vector3(escalaInicial.x + alturaDoJogador / 2, escalaInicial.y + alturaDoJogador / 2, 1);
	}
}
