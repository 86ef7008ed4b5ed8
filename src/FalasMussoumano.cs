using UnityEngine;
using System;

/// <summary>
/// As falas do Mussoumano: um sorteio entre as falas de cada tipo (preenchidas na cena), tocadas
/// numa fonte de áudio própria, uma de cada vez.
/// </summary>
[Serializable]
public class FalasMussoumano : MonoBehaviour {

	public AudioClip[] pular;
	public AudioClip[] bater;
	public AudioClip[] morrer;
	public AudioClip[] reviver;
	public AudioClip[] rimar;
	public AudioClip[] rimarCamelo;
	public AudioClip[] rimarCameloBlindado;
	public AudioClip[] rimarTapete;
	public AudioClip[] rimarKibeTunado;
	public AudioClip[] rimarSkateVoador;
	public AudioClip[] rimarNaveMamilos;
	public AudioClip[] rimarLatifas;
	public AudioClip[] rimarEsmeraldas;

	private AudioSource fonte;
	private int distanciaDaUltimaRima;		// Para rimar uma vez só em cada distância

	[NonSerialized]
	private static FalasMussoumano instancia;
	public static FalasMussoumano GetInstance(){
		return instancia;
	}

	public virtual void Awake (){
		instancia = this;
		fonte = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
	}

	// Fala uma frase do tipo, se nenhuma estiver tocando
	public virtual void Falar (TipoDeFalaMussoumano tipo){
		AudioClip[] falas = GetFalas(tipo);
		if (fonte.isPlaying || falas == null || falas.Length == 0) return;
		fonte.clip = falas[UnityEngine.Random.Range(0, falas.Length)];
		fonte.Play();
	}

	// Interrompe o que estiver tocando e toca o som dado
	public virtual void FalarImediatamenteSomEspecifico (AudioClip som){
		if (som == null) return;
		fonte.Stop();
		fonte.clip = som;
		fonte.Play();
	}

	// A rima do controlador atual; o PlayerHUD chama a cada frame em que a distância é múltipla de 700
	public static void Rimar (){
		PlayerStatus playerStatus = (PlayerStatus) instancia.GetComponent(typeof(PlayerStatus));
		int distancia = playerStatus.GetDistanciaPercorridaEmInt();
		if (distancia == instancia.distanciaDaUltimaRima) return;
		instancia.distanciaDaUltimaRima = distancia;

		PlayerController c = playerStatus.GetPlayerController();
		TipoDeFalaMussoumano tipo = TipoDeFalaMussoumano.RIMAR;
		if (c is CameloBlindadoController) tipo = TipoDeFalaMussoumano.RIMAR_CAMELO_BLINDADO;
		else if (c is CameloController) tipo = TipoDeFalaMussoumano.RIMAR_CAMELO;
		else if (c is TapeteVoadorController) tipo = TipoDeFalaMussoumano.RIMAR_TAPETE;
		else if (c is KibeTunadoController) tipo = TipoDeFalaMussoumano.RIMAR_KIBE_TUNADO;
		else if (c is SkateVoadorController) tipo = TipoDeFalaMussoumano.RIMAR_SKATE_VOADOR;
		else if (c is NaveMamilosController) tipo = TipoDeFalaMussoumano.RIMAR_NAVE_MAMILOS;
		instancia.Falar(tipo);
	}

	private AudioClip[] GetFalas (TipoDeFalaMussoumano tipo){
		switch (tipo){
			case TipoDeFalaMussoumano.PULAR: return pular;
			case TipoDeFalaMussoumano.BATER: return bater;
			case TipoDeFalaMussoumano.MORRER: return morrer;
			case TipoDeFalaMussoumano.REVIVER: return reviver;
			case TipoDeFalaMussoumano.RIMAR: return rimar;
			case TipoDeFalaMussoumano.RIMAR_CAMELO: return rimarCamelo;
			case TipoDeFalaMussoumano.RIMAR_CAMELO_BLINDADO: return rimarCameloBlindado;
			case TipoDeFalaMussoumano.RIMAR_TAPETE: return rimarTapete;
			case TipoDeFalaMussoumano.RIMAR_KIBE_TUNADO: return rimarKibeTunado;
			case TipoDeFalaMussoumano.RIMAR_SKATE_VOADOR: return rimarSkateVoador;
			case TipoDeFalaMussoumano.RIMAR_NAVE_MAMILOS: return rimarNaveMamilos;
			case TipoDeFalaMussoumano.RIMAR_LATIFAS: return rimarLatifas;
			case TipoDeFalaMussoumano.RIMAR_ESMERALDAS: return rimarEsmeraldas;
		}
		return null;
	}
}
