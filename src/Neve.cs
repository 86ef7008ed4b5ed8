/*
 * Switches a particle emitter between its configured snowfall and a heavy blizzard setting, based
 * on static flags shared by every instance. Awake saves the emitter's configured values and clears
 * the blizzard flag, and Start then applies one set or the other every five seconds. A call to
 * SetNevascaAtiva therefore shows within at most five seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Neve : MonoBehaviour
{
	/// <summary>
	/// Static, so one call affects every instance, and each newly awakened instance resets it to
	/// false.
	/// </summary>
	[NonSerialized]
	private static bool nevascaAtiva;
	[NonSerialized]
	private static bool encerrouNevasca;
	private float minSize;
	private float maxSize;
	private float minEnergy;
	private float maxEnergy;
	private float minEmission;
	private float maxEmission;
	private Vector3 worldVelocity;
	public ParticleEmitter pe;

	public static void SetNevascaAtiva(bool vl)
	{
		nevascaAtiva = vl;
	}

	public static bool NevascaAtiva()
	{
		return nevascaAtiva;
	}

	public static void EncerrarNevasca()
	{
		// Nothing in this class clears this flag again.
		encerrouNevasca = true;
	}

	public static bool EncerrouNevasca()
	{
		return encerrouNevasca;
	}

	public virtual void Awake()
	{
		minSize = pe.minSize;
		maxSize = pe.maxSize;
		minEnergy = pe.minEnergy;
		maxEnergy = pe.maxEnergy;
		minEmission = pe.minEmission;
		maxEmission = pe.maxEmission;
		worldVelocity = pe.worldVelocity;
		if (nevascaAtiva)
		{
			nevascaAtiva = false;
		}
	}

	public virtual IEnumerator Start()
	{
		for (; ; )
		{
			if (nevascaAtiva)
			{
				pe.minSize = 0.5f;
				pe.maxSize = 0.5f;
				pe.minEnergy = 1;
				pe.maxEnergy = 1;
				pe.minEmission = 500;
				pe.maxEmission = 500;
				pe.worldVelocity = new Vector3(-6, -2, 0);
			}
			else
			{
				pe.minSize = minSize;
				pe.maxSize = maxSize;
				pe.minEnergy = minEnergy;
				pe.maxEnergy = maxEnergy;
				pe.minEmission = minEmission;
				pe.maxEmission = maxEmission;
				pe.worldVelocity = worldVelocity;
			}
			yield return new WaitForSeconds(5);
		}
	}
}
