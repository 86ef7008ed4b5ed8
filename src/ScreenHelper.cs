/*
 * Keeps this object across scene loads and, once per second, copies the current screen width and
 * height into private fields.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

[System.Serializable]
public class ScreenHelper : MonoBehaviour {

	private int larguraTela;
	private int alturaTela;

	public virtual void Awake (){
		DontDestroyOnLoad(gameObject);
	}
	public  virtual void Start (){
		larguraTela=Screen.width;
		alturaTela=Screen.height;
		StartCoroutine(VerificarTela());
	}
	private IEnumerator VerificarTela () {			//Verifica se a tela mudou de tamanho
		// Never exits on its own; it runs while the object stays active.
		while(true){
				larguraTela=Screen.width;
				alturaTela=Screen.height;
			yield return new WaitForSeconds(1);
		}
	}
}
