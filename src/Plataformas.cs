/*
 * Makes a platform fall one second after a Player-tagged body first hits it; ativou lets this
 * happen only once.
 */
using System;
using UnityEngine;

[Serializable]
public class Plataformas : MonoBehaviour
{
	private bool ativou;

	public Plataformas()
	{
	}

	public virtual void OnCollisionEnter(Collision c)
	{
		if (c.gameObject.tag == "Player")
		{
			StartCoroutine(Ativar());
		}
	}

	public virtual System.Collections.IEnumerator Ativar()
	{
		if (ativou)
		{
			yield break;
		}
		ativou = true;
		yield return new WaitForSeconds(1);
		rigidbody.useGravity = true;
		rigidbody.isKinematic = false;
	}

	public virtual void Main()
	{
	}
}
