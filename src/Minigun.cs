/*
 * Spins a weapon's barrels while the linked weapon has shots and slows them when the count reaches
 * zero. Update watches the shot count, starts the spin-up or spin-down coroutine, and ties the
 * sound to the animation speed, so at full speed 1 the volume is 0.3 and the pitch 1.5.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Minigun : MonoBehaviour
{
	public Transform canos;
	public ArmaCamelo armaCamelo;
	public ParticleEmitter fumaca;
	private bool parando;

	public virtual void Start()
	{
		armaCamelo = (ArmaCamelo)gameObject.GetComponent(typeof(ArmaCamelo));
	}

	public virtual void Update()
	{
		if (armaCamelo.EstaAtiva())
		{
			// A spin-up starts only when the animation isn't playing, so firing again during a
			// spin-down does not restart it.
			if ((armaCamelo.GetNumTiros() > 0) && !canos.animation.IsPlaying("minigun"))
			{
				StartCoroutine(Girar());
			}
			else if ((armaCamelo.GetNumTiros() == 0) && !parando && canos.animation.IsPlaying("minigun"))
			{
				StartCoroutine(PararDeGirar());
			}
			if (audio.isPlaying)
			{
				audio.volume = canos.animation["minigun"].speed * 0.3f;
				audio.pitch = canos.animation["minigun"].speed * 1.5f;
			}
		}
	}

	public virtual IEnumerator Girar()
	{
		audio.Play();
		audio.volume = 0;
		canos.animation["minigun"].speed = 0.1f;
		canos.animation.Play("minigun");
		while (canos.animation["minigun"].speed < 1)
		{
			canos.animation["minigun"].speed = canos.animation["minigun"].speed + 1 * Time.deltaTime;
			yield return null;
		}
	}

	public virtual IEnumerator PararDeGirar()
	{
		// The flag stops Update from starting a second spin-down while this one runs; at 0.25 per
		// second, stopping from full speed takes about four seconds, with smoke the whole time.
		parando = true;
		fumaca.emit = true;
		while (canos.animation["minigun"].speed > 0)
		{
			canos.animation["minigun"].speed = canos.animation["minigun"].speed - 0.25f * Time.deltaTime;
			yield return null;
		}
		fumaca.emit = false;
		audio.volume = 0;
		canos.animation.Stop();
		audio.Stop();
		parando = false;
	}
}
