using UnityEngine;
/// <summary>
/// Results screen shown after a run. It pays achievement rewards, applies armored camel experience,
/// and steps through the score, achievements and camel screens.
/// </summary>
public class TelaDePontos : MonoBehaviour
{
	protected TelasFimDeJogo telaAtiva;

	CameloBlindado cameloBlindado;
	protected bool temProgressoCamelo;
	bool animandoProgresso;
	bool animouProgresso;
	int distanciaCorridaPeloCameloBlindado;

	protected float experienciaCamelo;
	protected int nvCamelo;
	protected Placar[] placar;

	protected SistemaConquistas sistemaConquistas;
	protected Conquista[] conquistas;
	protected TextosConquistas textosConquistas;
	protected int recompensa;

	protected int iTelas;//Esse iTelas controla o instantiate da parte de cima das telas (logo e camelo blindado)

	protected PlayerInfo playerInfo;


	AudioClip audioProgressoDoCamelo;
	AudioClip audioCameloLevelUp;

	AudioSource trilhaSonora;

	protected bool mostrarInterface;

	public virtual void Awake()
	{

		sistemaConquistas = gameObject.AddComponent(typeof(SistemaConquistas)) as SistemaConquistas;
		textosConquistas = sistemaConquistas.GetTextosConquistas();

		cameloBlindado = CameloBlindado.GetCameloBlindado();
		placar = Placar.GetPlacarFinal();
		telaAtiva = TelasFimDeJogo.PLACARES;

		trilhaSonora = GameManager.GetGameManager().musica;
	}

	public virtual System.Collections.IEnumerator Start()
	{
		// A null result means no achievements. The reward is summed and paid once here, before the
		// save below.
		conquistas = sistemaConquistas.ChecarSeConquistou();

		if(conquistas != null)//Se houver alguma conquista, somar o valor para pagamento
		{
			for(int i = 0, t = conquistas.Length; i < t; i++)
				recompensa += conquistas[i].premio;

			iTelas++;

			PlayerInfo.GetPlayerInfo().AddMoedas(recompensa);
		}

		if(cameloBlindado.GetDistanciaCorrida() > 0)//Se percorreu com o camelo blindado, atualizar a experiência
		{
			// At the maximum level the distance is only cleared, so it cannot pile up for later
			// runs.
			if(cameloBlindado.GetNivel() < ExperienciaCamelo.NivelMaximo())//Se o camelo não estiver no nivel máximo
			{
				// Level and experience are copied before AddExperiencia, so the animation replays
				// from the old values rather than the new ones.
				nvCamelo = cameloBlindado.GetNivel();
				experienciaCamelo = cameloBlindado.GetExperiencia();
				// The distance is read and reset in one call, so the same run cannot be counted
				// twice.
				distanciaCorridaPeloCameloBlindado = cameloBlindado.GetDistanciaCorridaEZerar();

				cameloBlindado.AddExperiencia(distanciaCorridaPeloCameloBlindado);

				temProgressoCamelo = true;

				iTelas++;

				// The loop waits one frame per level gained and stops at the maximum level, even
				// if experience is left over.
				while(cameloBlindado.GetExperiencia() > ExperienciaCamelo.GetExperienciaNecessaria(cameloBlindado.GetNivel() + 1))
				{
					cameloBlindado.SubirNivel();

					if(cameloBlindado.GetNivel() >= ExperienciaCamelo.NivelMaximo())//Se atingir o nível máximo, parar a iteração
						break;

					yield return null;				
				}
			}
			else//Se estiver em nível máximo, zerar a distancia percorrida
			{
				cameloBlindado.ZerarDistanciaCorrida();
			}
		}


		audioProgressoDoCamelo = Resources.Load("Audio/Interface/camelo_ganhando_xp") as AudioClip;
		audioCameloLevelUp = Resources.Load("Audio/Interface/camelo_level_up") as AudioClip;

		// Saving happens only after rewards and levels have been applied.
		PlayerInfo.GetPlayerInfo().Salvar(true);

		//Trilha sonora
		if(trilhaSonora)
		{
			trilhaSonora.Stop();
			trilhaSonora.clip = Resources.Load("Audio/Interface/trilha_tela_de_pontos") as AudioClip;
			trilhaSonora.volume = 1.0f;
			trilhaSonora.pitch = 0.9f;
			trilhaSonora.loop = false;
			trilhaSonora.Play();
		}


		//Mostrar interface...botões que avançam e voltam a tela
		yield return new WaitForSeconds(1.0f);
		mostrarInterface = true;
	}

	public virtual void ProximaTela()
	{
		if(telaAtiva == TelasFimDeJogo.PLACARES)
		{
			// Screens are visited in a fixed order: scores, then achievements, then camel. A
			// screen with nothing to show is skipped, and at the last screen nothing happens.
			if(conquistas != null)
				telaAtiva = TelasFimDeJogo.CONQUISTAS;
			else if(temProgressoCamelo)
				telaAtiva = TelasFimDeJogo.CAMELO_BLINDADO;
			else
				return;
		}
		else if(telaAtiva == TelasFimDeJogo.CONQUISTAS)
		{
			if(temProgressoCamelo)
				telaAtiva = TelasFimDeJogo.CAMELO_BLINDADO;
			else
				return;
		}
		else
			return;

		Utilidades.SomDeClique();


		// The progress animation runs only the first time the camel screen is reached.
		if(temProgressoCamelo && telaAtiva == TelasFimDeJogo.CAMELO_BLINDADO && !animouProgresso)
			StartCoroutine(AnimarProgressoDoCamelo());


		if(iTelas > 0)
			iTelas--;//Como o instantiate é realizado no final de cada tela, o iTelas precisa ser decrementado para que o instantiate do novo canvas aconteça na hora correta
	}

	public virtual void TelaAnterior()
	{
		if(telaAtiva == TelasFimDeJogo.CAMELO_BLINDADO)
		{
			if(conquistas != null)
				telaAtiva = TelasFimDeJogo.CONQUISTAS;
			else
				telaAtiva = TelasFimDeJogo.PLACARES;
		}
		else if(telaAtiva == TelasFimDeJogo.CONQUISTAS)
			telaAtiva = TelasFimDeJogo.PLACARES;
		else
			return;

		Utilidades.SomDeClique();
	}


	public virtual System.Collections.IEnumerator AnimarProgressoDoCamelo()
	{
		animandoProgresso = true;
		yield return new WaitForSeconds(0.5f);

		if(audioProgressoDoCamelo)
			AudioSource.PlayClipAtPoint(audioProgressoDoCamelo, Vector3.zero);


		float progresso = distanciaCorridaPeloCameloBlindado, experienciaInicial = experienciaCamelo;
		// Drains in two seconds: 300 distance gives 150 units per second, while experienciaCamelo
		// rises by the same amount and ends at exactly what was ridden.
		float deltaProgresso = progresso/2;

		while(progresso > 0)
		{
			if(nvCamelo < ExperienciaCamelo.NivelMaximo())
			{
				progresso = Mathf.Max(progresso - deltaProgresso*Time.deltaTime, 0);
				experienciaCamelo = experienciaInicial + distanciaCorridaPeloCameloBlindado - progresso;

				if(experienciaCamelo >= ExperienciaCamelo.GetExperienciaNecessaria(nvCamelo + 1))
				{
					nvCamelo++;

					if(audioCameloLevelUp)
						AudioSource.PlayClipAtPoint(audioCameloLevelUp, Vector3.zero);
				}		
			}
			else
			{//Se atingir o nivel maximo, break na iteração
				break;
			}

			yield return null;
		}

		animandoProgresso = false;
		animouProgresso = true;
	}
	protected virtual bool AnimandoProgressoDoCamelo() { return animandoProgresso; }

	public virtual void TentarDeNovo()
	{
		Utilidades.SomDeClique();
		GameManager.SetTentarDeNovo(true);
		Application.LoadLevel("Anuncios");//Carrega a cena inicial
	}

	public virtual void VoltarAoMenu()
	{
		Utilidades.SomDeClique();
		Application.LoadLevel("Anuncios");//Carrega a cena inicial
	}
}
