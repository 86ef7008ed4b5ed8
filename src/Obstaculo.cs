using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

[System.Serializable]
public class Obstaculo : MonoBehaviour {

	/// <summary>
	/// Shared by every obstacle: holds the last one hit, or its parent when the parent is tagged
	/// "Obstaculo", so a grouped obstacle counts as one.
	/// </summary>
	[System.NonSerialized]
	private static GameObject ultimoObstaculoColidido;
	public GameObject prefabDestruido;
	public int resistencia=1;
	public GameObject particulas;
	public Vector3 offsetParticulas=default(Vector3);	
	
	public GameObject sombra;
	
	private int resistenciaMaxima;
	private GameObject prefabInstanciado;
	private bool inicializado=false;						//Variavel para verificar se objeto ja foi inicializado
	private string nomeDaAnimacao;
	
	private static void SetUltimoObstaculoColidido(GameObject o){
		ultimoObstaculoColidido=o;
	}
	public static GameObject GetUltimoObstaculoColidido(){
		return ultimoObstaculoColidido;
	}
	
	/// <summary>
	/// On first activation OnEnable runs before Start while inicializado is still false, so it
	/// skips the reset; Start then records the defaults and hides the object. Every later
	/// SetActive(true) runs the full reset.
	/// </summary>
	public virtual void Start (){
		if(!inicializado){											//Se objeto ainda nao foi inicializado faz a inicializacao
			inicializado=true;
			gameObject.SetActive(false);							//O obstaculo inicia desativado
			if(animation)											//Se o obstaculo tem animacoes guardas em que ele deve estar ao resetar
				nomeDaAnimacao=animation.clip.name;
			
			// Keeps the inspector value so OnEnable can restore it after AddDano has lowered it.
			resistenciaMaxima=resistencia; 							
		}
	}
	public virtual void OnEnable (){								
		if(inicializado){											//Se o objeto ja foi inicializado
			if(rigidbody){											//Se o prefab tem um rigidbody
				// Destruir turned these colliders off, so a reused obstacle must turn them all
				// back on.
				Component[] colliders=gameObject.GetComponentsInChildren(typeof(Collider));	//Ativa todos os Colliders que o componente possua (incluindo dos filhos)
				foreach(Collider o in colliders){					//Itera todos os Colliders
					o.enabled=true;									//Ativa o collider
					o.isTrigger=false;								//Desativa o caracter de trigger do collider, assim o colldier deixa de ser um trigger (somente se torna um trigger quando o objeto colide)
				}
			}else{
				gameObject.collider.enabled=true;					//Habilita o colldier
				gameObject.collider.isTrigger=false;				//Desativa o carater de trigger do collider
			}
			// Samples the clip at time 0 with full weight, then disables it, so the pose
			// returns to the first frame without the clip playing.
			if(animation){										//Se o objeto tem animacao reseta esta animacao	
				animation[nomeDaAnimacao].enabled=true;
				animation[nomeDaAnimacao].time=0;				
				animation[nomeDaAnimacao].weight=1;
				animation.Sample();
				animation[nomeDaAnimacao].enabled=false;			//Desativa a animacao de lixo que fica enviada pela Unity. 
			}
			// Clears the shared record only when it points at this object or its parent, so
			// reusing another obstacle leaves it alone.
			if(GetUltimoObstaculoColidido()==gameObject || (transform.parent!=null && GetUltimoObstaculoColidido()==transform.parent.gameObject)){				//Se o obstaculo colidido desde a ultima vez que o player trocou de linha for este obstaculo
																						//Reseta o ultimo objeto colidido, para que os obstaculos possam continuar sendo criados
				SetUltimoObstaculoColidido(null);						
			}
			if(sombra)											//Se o obstaculo possui sombra mostra a sombra
				sombra.SetActive(true);								
			
			resistencia=resistenciaMaxima;							//Reinicia a resistencia do obstaculo 
		}
	}
	/// <summary>
	/// Each call removes one point. With resistencia 3, the third call starts Destruir.
	/// </summary>
	public virtual void AddDano(){								//Adiciona dano (obstaculo explode)
		resistencia--;											//Subtrai 1 da resistencia
		if(resistencia<=0){										//Se a resistencia for menor que zero
			StartCoroutine(Destruir());							//Destroi o obstaculo (faz a animacaoo, chama as particulas caso haja ..)
		}
	}
	/// <summary>
	/// Destroys at once, whatever resistencia is left.
	/// </summary>
	public virtual void Colidiu(){								//Funcao que eh chamada quando o objeto colide
		if(transform.parent != null){							//Se o objeto tem um pai, pega o pai do objeto e ve se ele tem a tag obstaculo
			if(transform.parent.tag == "Obstaculo")	{
				SetUltimoObstaculoColidido(transform.parent.gameObject);	//Salva o pai do objeto (caso obstaculo seja combinado este sera seu pai, caso contrario, nao).
			}else{
				SetUltimoObstaculoColidido(gameObject);					//Caso o pai do objeto nao tem a tag obstaculo seta o obstaculo colidido como o proprio objeto
			}

		}else{												//Caso o pai do objeto seja null
			SetUltimoObstaculoColidido(gameObject);					//Salva o objeto como ultimo obstaculo colidido
		}
		StartCoroutine(Destruir());							//Destroi o objeto (faz a animacaoo, chama as particulas caso haja ..)
	}
	/// <summary>
	/// Colliders go off first so nothing can hit the object again while the animation or debris
	/// plays.
	/// </summary>
	public virtual IEnumerator Destruir(){						//Eh utilizado quando o objeto eh destruido ou quando o objeto colide
		if(rigidbody){											//Se o objeto possui um rigidbody
			Component[] colliders=gameObject.GetComponentsInChildren(typeof(Collider));	//Pega todos os Colliders que o componente possua (incluindo dos filhos)
			foreach(Collider o in colliders){					//Iterda todos os Colliders
				o.enabled=false;								//Desativa o collider
			}
		}else{													//Caso o objeto naoo possua rigidbody
			gameObject.collider.enabled=false;					//Desativa o collider do objeto
		}
		if(particulas)											//Se o objeto colidir na primeira vez e possuir particulas instancia as particulas na possicao atual do objeto
			Instantiate(particulas,transform.position+offsetParticulas,Quaternion.identity);
		
		if(sombra)												//Desativa a shomba
			sombra.SetActive(false);
		
		if(animation){											//Se o objeto possuir animacao ele a executa e calcula o timepo que a animacao iria durar
			animation.Play();
			if(audio)
				audio.Play();
			// Waits for the whole clip before hiding; the null check covers an object destroyed
			// during the wait.
			yield return new WaitForSeconds(animation.clip.length);
			if(gameObject!=null)								//Desativa o obstaculo
				Desativar();
		}else if(prefabDestruido){							//Se o objeto nao possui animacao, se possui um prefab que eh criacdo quando ele eh destruido, instancia o objeto
			// Only one debris instance is kept per obstacle; the old one is removed before a new
			// one is spawned.
			if(prefabInstanciado){
				Destroy(prefabInstanciado);
				prefabInstanciado=null;
			}
			prefabInstanciado=(GameObject)Instantiate(prefabDestruido,transform.position,transform.rotation);
			if(audio)											//Caso o objeto possua audio ele eh tocado (som de destruicao do obstaculo, nao eh som de particulas caso tenha particulas..)
				AudioSource.PlayClipAtPoint(audio.clip,transform.position);
			Desativar();										//Desativa o objeto
		}
	}
	/// <summary>
	/// Only hides the object so it can be reused; OnEnable puts it back in its start state.
	/// </summary>
	public virtual void Desativar(){							//Eh chamada para desativar o objeto
		gameObject.SetActive(false);							//Desativa o componente
	}
}
