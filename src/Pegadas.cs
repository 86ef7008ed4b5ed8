/*
 * Defines a component whose only method, Teste, has an empty body.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Pegadas : MonoBehaviour {

	public  virtual void Teste (){
	}
}
