using UnityEngine;
using System;

/// <summary>
/// Bloco do mapa: os objetos de decoração que o GameManager esconde no primeiro bloco e sorteia
/// a cada vez que o bloco é colocado à frente.
/// </summary>
[Serializable]
public class Cenario : MonoBehaviour {

	public GameObject[] objetos;		// Objetos do bloco que variam (preenchidos na cena)

	public virtual void OcultarObjetos (){
		foreach (GameObject o in objetos) o.SetActive(false);
	}

	public virtual void VariarObjetos (){
		// Cada objeto aparece uma vez em duas
		foreach (GameObject o in objetos) o.SetActive(UnityEngine.Random.Range(0, 2) == 1);
	}
}
