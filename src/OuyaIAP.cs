/*
 * Forwards in-app purchase requests to static methods of a native Java class, whose handle is
 * created on first use and cached.
 */
using System;
using UnityEngine;

[Serializable]
public class OuyaIAP : MonoBehaviour
{
	[NonSerialized]
	private static string nomeGameObject;
	[NonSerialized]
	private static AndroidJavaClass classeAndroid;

	private static AndroidJavaClass GetClasseAndroid()
	{
		if (classeAndroid == null)
		{
			classeAndroid = new AndroidJavaClass("com.SolsaRex.UnityOuyaPlugin.UnityNativeActivityOverride");
		}
		return classeAndroid;
	}

	public static void Iniciar(string nomeGO)
	{
		// Consumir finds this GameObject by the stored name, so Iniciar must run before Consumir.
		nomeGameObject = nomeGO;
		GetClasseAndroid().CallStatic("IniciarIAP", nomeGO);
	}

	public static void GetProdutosDisponiveis(string codigos)
	{
		GetClasseAndroid().CallStatic("GetProdutosDisponiveis", codigos);
	}

	public static void Comprar(string codigo)
	{
		GetClasseAndroid().CallStatic("ComprarProduto", codigo);
	}

	public static void Consumir()
	{
		// Sends the reply straight to the named GameObject, without calling into Java.
		GameObject.Find(nomeGameObject).SendMessage("Consumiu", "ok");
	}

	public static void GetProdutosComprados()
	{
		GetClasseAndroid().CallStatic("resgatarCompras");
	}
}
