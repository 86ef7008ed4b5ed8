/*
 * Enables a group of child obstacles together and switches the whole group off once every child
 * has been deactivated.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

[System.Serializable]
public class ObstaculoCombinado : MonoBehaviour {

	public  GameObject[] obstaculos;
	
	public virtual void OnEnable (){								//A funcao eh chama quando o prefab eh ativado
		foreach(GameObject go in obstaculos){
			go.SetActive(true);
		}
		StartCoroutine(VerificarFilhos());
	}
	public virtual IEnumerator VerificarFilhos(){
		// Polls once per frame; with three children all inactive the count reaches 3 and the group
		// disables itself, which also ends this coroutine.
		while(gameObject.activeInHierarchy){
			int qtdDesativada=0;
			for(int i=0;i<obstaculos.Length;i++){
				if(!obstaculos[i].activeInHierarchy){
					qtdDesativada++;
				}
			}
			if(qtdDesativada == obstaculos.Length){
				gameObject.SetActive(false);
			}
			yield return null;
		}
	}
}
