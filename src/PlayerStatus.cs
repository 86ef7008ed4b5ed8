using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// O estado do jogador numa partida (componente no jogador): distância, moedas, esmeraldas e
/// latifas, o ímã, a batida nos obstáculos, a morte e o reviver, a troca do controlador (a pé ou
/// no transporte) e, no fim, os placares e recordes passados ao PlayerInfo.
/// </summary>
[Serializable]
public class PlayerStatus : MonoBehaviour {

	private GameManager gameManager;
	private PlayerInfo playerInfo;
	private PlayerController playerController;

	private bool iniciado;
	private bool morrendo;
	private bool revivendo;
	private bool reviveu;
	private bool fimDeJogo;
	private bool temIma;

	private float xInicial;
	private float distancia;
	private int distanciaSemReviver;

	private int saldoMoedas;			// Saldos guardados no PlayerInfo
	private int saldoEsmeraldas;
	private int moedas;					// Coletados nesta partida
	private int esmeraldas;
	private int latifas;
	private int custoParaSalvar = 1;	// Esmeraldas para reviver; dobra a cada vez

	public virtual void Awake (){
		playerInfo = PlayerInfo.GetPlayerInfo();
		CarregarDados();
	}

	public virtual void SetGameManager (GameManager gm){
		gameManager = gm;
	}

	// A partida começa: o jogador corre com o controlador do transporte montado e a distância passa a contar
	public virtual void Iniciar (){
		SetPlayerController(playerInfo.GetTransportePadrao().GetClasseControlador(), true);
		gameObject.AddComponent(typeof(PlayerHUD));
		xInicial = transform.position.x;
		iniciado = true;
	}

	public virtual void Update (){
		if (iniciado && !morrendo) distancia = transform.position.x - xInicial;
	}

	public virtual float GetDistanciaPercorrida (){ return distancia; }
	public virtual int GetDistanciaPercorridaEmInt (){ return (int) distancia; }

	// Saldos com o que foi coletado nesta partida
	public virtual int GetMoedas (){ return saldoMoedas + moedas; }
	public virtual int GetEsmeraldas (){ return saldoEsmeraldas + esmeraldas; }
	public virtual int GetLatifas (){ return latifas; }

	public virtual void AddMoeda (){ moedas++; }
	public virtual void AddEsmeralda (){ esmeraldas++; }
	public virtual void AddLatifa (){ latifas++; }

	public virtual bool TemIma (){ return temIma; }
	public virtual void SetTemIma (bool vl){ temIma = vl; }

	public virtual bool Morrendo (){ return morrendo; }
	public virtual bool Revivendo (){ return revivendo; }

	// Recarrega os saldos do PlayerInfo (depois de uma compra ou prêmio)
	public virtual void CarregarDados (){
		saldoMoedas = playerInfo.GetMoedas();
		saldoEsmeraldas = playerInfo.GetEsmeraldas();
	}

	// Troca o componente controlador: o antigo sai (levando o meshTransporte) e o novo roda seu Awake e Start
	public virtual void SetPlayerController (Type tipo, bool controlavel){
		if (playerController){
			playerController.enabled = false;
			Destroy(playerController);
		}
		playerController = (PlayerController) gameObject.AddComponent(tipo);
		playerController.SetControlavel(controlavel);
	}

	public virtual PlayerController GetPlayerController (){ return playerController; }

	public virtual int GetCustoParaSalvar (){ return custoParaSalvar; }

	public virtual void OnCollisionEnter (Collision c){
		if (!iniciado || morrendo || revivendo) return;
		// O obstáculo tem a tag, ou o pai dela quando é parte de um obstáculo combinado
		GameObject o = c.gameObject;
		GameObject grupo = (o.transform.parent && o.transform.parent.tag == "Obstaculo") ? o.transform.parent.gameObject : o;
		if (grupo.tag != "Obstaculo") return;
		// Um obstáculo combinado só bate uma vez, mas cada parte tocada se desfaz (senão segura o jogador)
		bool jaBateu = Obstaculo.GetUltimoObstaculoColidido() == grupo;
		Obstaculo obstaculo = (Obstaculo) o.GetComponent(typeof(Obstaculo));
		if (!obstaculo) obstaculo = (Obstaculo) grupo.GetComponent(typeof(Obstaculo));
		if (obstaculo) obstaculo.Colidiu();
		if (jaBateu) return;

		if (playerController.GetResistencia() > 0)
			playerController.PerdeResistencia();
		else if (playerController.GetType() != typeof(MussoumanoController)){
			// Sem resistência o transporte se perde e a partida segue a pé
			playerController.Morrer();
			FalasMussoumano.GetInstance().Falar(TipoDeFalaMussoumano.BATER);
			SetPlayerController(typeof(MussoumanoController), true);
		}
		else Morrer();
	}

	// A pé o jogador morre e abre o tempo para reviver (contado pelo PlayerHUD)
	private void Morrer (){
		morrendo = true;
		if (!reviveu) distanciaSemReviver = GetDistanciaPercorridaEmInt();
		playerController.SetControlavel(false);
		playerController.Morrer();
		gameManager.SuspenderAceleracao();
		FalasMussoumano.GetInstance().Falar(TipoDeFalaMussoumano.MORRER);
	}

	// Paga as esmeraldas, revive com o flash branco, tira o obstáculo da frente e volta a correr
	public virtual IEnumerator SalvarJogador (){
		playerInfo.AddEsmeraldas(-custoParaSalvar);
		CarregarDados();
		custoParaSalvar *= 2;
		morrendo = false;
		revivendo = true;
		reviveu = true;
		playerController.Reviver();
		FalasMussoumano.GetInstance().Falar(TipoDeFalaMussoumano.REVIVER);
		StartCoroutine(((PlayerHUD) GetComponent(typeof(PlayerHUD))).EfeitoReviver());
		gameManager.DestruirObstaculoAFrente();
		yield return new WaitForSeconds(1);
		revivendo = false;
		playerController.SetControlavel(true);
		gameManager.RetomarAceleracao();
	}

	// O tempo para reviver acabou (ou o jogador desistiu): fim de jogo, uma vez só
	public virtual void NaoSalvar (){
		if (fimDeJogo) return;
		fimDeJogo = true;
		morrendo = true;
		playerController.SetControlavel(false);
		if (!reviveu) distanciaSemReviver = GetDistanciaPercorridaEmInt();
		Destroy(GetComponent(typeof(PlayerHUD)));

		int d = GetDistanciaPercorridaEmInt();
		// Pontuação: um ponto por metro, mais um por moeda e dez por latifa salva
		int pontos = d + moedas + latifas * 10;

		Placar[] placar = new Placar[5];
		placar[(int)NomePlacar.PONTOS] = new Placar(pontos, pontos > playerInfo.GetMaxPontos());
		placar[(int)NomePlacar.DISTANCIA] = new Placar(d, d > GetMelhores("d"));
		placar[(int)NomePlacar.MOEDAS] = new Placar(moedas, moedas > GetMelhores("m"));
		placar[(int)NomePlacar.ESMERALDAS] = new Placar(esmeraldas, esmeraldas > GetMelhores("e"));
		placar[(int)NomePlacar.LATIFAS] = new Placar(latifas, latifas > GetMelhores("l"));
		Placar.SetPlacarFinal(placar);

		// Recordes (os de moedas, esmeraldas e latifas ficam no PlayerPrefs)
		if (placar[(int)NomePlacar.PONTOS].Highscore()) playerInfo.SetMaxPontos(pontos);
		if (placar[(int)NomePlacar.DISTANCIA].Highscore()) playerInfo.SetMaxDistancia(d);
		if (placar[(int)NomePlacar.MOEDAS].Highscore()) PlayerPrefs.SetInt("melhorMoedas", moedas);
		if (placar[(int)NomePlacar.ESMERALDAS].Highscore()) PlayerPrefs.SetInt("melhorEsmeraldas", esmeraldas);
		if (placar[(int)NomePlacar.LATIFAS].Highscore()) PlayerPrefs.SetInt("melhorLatifas", latifas);

		// Totais, saldos e a última partida (para as conquistas)
		playerInfo.SetPontosTotais(playerInfo.GetPontosTotais() + pontos);
		playerInfo.SetDistanciaTotal(playerInfo.GetDistanciaTotal() + d);
		playerInfo.AddMoedas(moedas);
		playerInfo.AddEsmeraldas(esmeraldas);
		playerInfo.moedasColetadas = moedas;
		playerInfo.esmeraldasColetadas = esmeraldas;
		playerInfo.latifas = latifas;
		playerInfo.distancia = d;
		playerInfo.distanciaSemReviver = distanciaSemReviver;
		moedas = 0;
		esmeraldas = 0;
		CarregarDados();

		gameManager.FimDeJogo();
	}

	// Os recordes: "m" moedas, "e" esmeraldas, "l" latifas, "d" distância
	public virtual int GetMelhores (string tipo){
		if (tipo == "m") return PlayerPrefs.GetInt("melhorMoedas");
		if (tipo == "e") return PlayerPrefs.GetInt("melhorEsmeraldas");
		if (tipo == "l") return PlayerPrefs.GetInt("melhorLatifas");
		return playerInfo.GetMaxDistancia();
	}
}
