/*
 * Moves the gate to height 7 when any collider enters the trigger and back to 4 on exit, keeping x
 * and z.
 */
using System;
using UnityEngine;

[Serializable]
public class PortaoTeste : MonoBehaviour
{
	public Transform portao;

	public PortaoTeste()
	{
	}

	public virtual void OnTriggerEnter(Collider c)
	{
		Vector3 position = portao.position;
		position.y = 7;
		portao.position = position;
	}

	public virtual void OnTriggerExit(Collider c)
	{
		Vector3 position = portao.position;
		position.y = 4;
		portao.position = position;
	}

	public virtual void Main()
	{
	}
}
