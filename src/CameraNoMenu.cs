/*
 * Makes the camera drift gently while idle, changes its field of view over time, and can reset it.
 * Awake saves the starting pose and field of view, and Finalizar restores them before removing the
 * component, which also ends any zoom coroutine running on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class CameraNoMenu : MonoBehaviour
{
	public float wiggleRate = 5.0f;
	public float wiggleMagnitude = 0.0005f;
	private Vector3 posicaoInicial;
	private Quaternion rotacaoInicial;
	private float fovInicial;
	private bool finalizou;
	private int dir = 1;
	private bool zoom = true;

	public virtual void Awake()
	{
		posicaoInicial = transform.position;
		rotacaoInicial = transform.rotation;
		fovInicial = camera.fieldOfView;
	}

	public virtual void Update()
	{
		if (!finalizou)
		{
			// Each axis uses its own frequency (1, 0.75 and 0.6 times the rate), so the three
			// motions stay out of step; Translate moves along the camera's own axes.
			transform.Translate(Vector3.up * Mathf.Sin(wiggleRate * Time.time) * wiggleMagnitude);
			transform.Translate(Vector3.forward * Mathf.Sin(wiggleRate * 0.75f * Time.time) * wiggleMagnitude);
			transform.Translate(Vector3.right * Mathf.Sin(wiggleRate * 0.6f * Time.time) * wiggleMagnitude);
		}
	}

	public virtual IEnumerator ZoomIn()
	{
		while (camera.fieldOfView > 30)
		{
			// Narrows by 20 degrees per second, so going from 60 to 30 takes about 1.5 seconds;
			// the last frame can overshoot slightly below 30.
			camera.fieldOfView = camera.fieldOfView - Time.deltaTime * 20;
			yield return null;
		}
		Quaternion q = camera.transform.rotation;
		Vector3 eul = q.eulerAngles;
		eul.x = 5;
		q.eulerAngles = eul;
		camera.transform.rotation = q;
	}

	public virtual IEnumerator ZoomOut()
	{
		while (camera.fieldOfView < 40)
		{
			camera.fieldOfView = camera.fieldOfView + Time.deltaTime * 20;
			yield return null;
		}
	}

	public virtual void Finalizar()
	{
		// The flag is set first because Destroy only takes effect at the end of the frame, and it
		// blocks any wiggle in that time.
		finalizou = true;
		transform.position = posicaoInicial;
		transform.rotation = rotacaoInicial;
		camera.fieldOfView = fovInicial;
		UnityEngine.Object.Destroy(this);
	}
}
