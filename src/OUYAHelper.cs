/*
 * Opens a web address through a static method of a native Java class, whose handle is created on
 * first use and cached.
 */
using System;
using UnityEngine;

[Serializable]
public class OUYAHelper : MonoBehaviour
{
	[NonSerialized]
	private static AndroidJavaClass classeAndroid;

	public static AndroidJavaClass GetClasseAndroid()
	{
		if (classeAndroid == null)
		{
			classeAndroid = new AndroidJavaClass("com.SolsaRex.UnityOuyaPlugin.UnityNativeActivityOverride");
		}
		return classeAndroid;
	}

	public static void AbrirURL(string endereco)
	{
		GetClasseAndroid().CallStatic("AbrirURL", endereco);
	}
}
