/*
 * Runs an endless runner's scene: an intro cutscene, then the player's forced forward speed, the
 * camera, recycled level blocks, and pooled obstacles, coins and pickups. Iniciar starts
 * GerarMapa, which moves map blocks ahead of the player, and IniciarFaseDois, which plays the
 * intro and then chains into IniciarFaseTres, AumentarVelocidade and DelayDaCamera. Each new block
 * starts GerarObstaculos, which then calls GerarMoedas and the SpawnItem/SpawnLatifa helpers.
 * These reuse objects Start created hidden, so Start must run before Iniciar. The static
 * tentarDeNovo flag persists across scene reloads and makes a retry skip the intro.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so GetGameManager returns null for any caller that runs before this component
    /// has woken.
    /// </summary>
    [System.NonSerialized]
    private static GameManager gm;

    /// <summary>
    /// Static handle to the scene's music source, assigned from musica in Awake so other code can
    /// reach it without a GameManager reference.
    /// </summary>
    [System.NonSerialized]
    public static AudioSource trilhaSonora;
    
    public GameObject casaDoMussoumano;		//Cenário fase 1
    public Camera cam;
    public GameObject[] pedacosDeMapa;		//Cenário fase 2 e 3
    private int indiceMapas = 0;		//índice do mapa atual na array pedacosDeMapa
    private int distanciaProximoMapa;
    public Transform destruidor;
    public Transform teto;

    public GameObject[] obstaculosAltos;
    public GameObject[] obstaculosMedios;
    public GameObject[] obstaculosBaixos;

    /// <summary>
    /// These three limits, times 5, size the coin pool in Awake: with the defaults, 15 * 3 * 3 * 5
    /// = 675 coins.
    /// </summary>
    public int maxColunasDeMoedas = 15;
    public int maxLinhasDeMoedas = 3;
    public int maxPacotesDeMoedas = 3;
    public GameObject moeda;
    public GameObject[] moedasEmForma;
    private int indiceMoedas = 0;
    /// <summary>
    /// Ring buffer of pre-created coins; indiceMoedas points at the next slot ColocarMoeda will
    /// reuse.
    /// </summary>
    private GameObject[] moedas;
    private int maxNumeroDeMoedas;

    public GameObject esmeralda;
    public GameObject latifa;
    public GameObject item;
    public GameObject ima;
    public GameObject itemDeTemporada;

    public AudioSource musica;
    public AudioClip musicaInGame;
    public AudioClip mussoumanoSocorro;
    public AudioClip gritoDoMussoumano;
    /// <summary>
    /// iniciouJogo becomes true once the intro turn ends; afastouCamera becomes true three seconds
    /// after gameplay starts, when Update takes over camera following from FixedUpdate.
    /// </summary>
    private bool iniciouJogo = false;
    private bool acabouJogo = false;
    private bool afastouCamera = false;
    public Vector3 cameraOffset;
    private GameObject pedacoAnterior;
    private Vector3 posicaoProximoPedaco = new Vector3(-70, 0, 0);	//posição que o próximo bloco será instanciado
    private PlayerStatus playerStatus;

    public GameObject jogador;
    public float velocidadeJogador = 10;				//velocidade padrão do jogador
    public float intervaloEntreAumentoDeVelocidade = 35;		//intervalo entre aumentos de velocidade
    public float incrementaVelocidade = 0.5f;			//velocidade que o player aumenta
    public float blocosOffset = 10;
    public int destruidorOffset = 50;
    /// <summary>
    /// While true, FixedUpdate stops forcing the player's x velocity and AumentarVelocidade stops
    /// counting time toward the next speed increase.
    /// </summary>
    private bool suspenderAceleracao = true;
    /// <summary>
    /// Counts blocks placed so far, including the two initial ones; GerarObstaculos uses it to
    /// place a latifa on every third block.
    /// </summary>
    private int nBlocosCenario;
    /// <summary>
    /// Static, so it survives a scene reload; when true, Start skips the menu music and
    /// IniciarFaseDois skips the cutscene.
    /// </summary>
    [System.NonSerialized]
    private static bool tentarDeNovo = false;
    public Animation animacoesMussoumano;
    public GameObject controleVideoGame;
    public GameObject almofada;

    /// <summary>
    /// Holds the live map blocks in placement order; GerarMapa grows it to three and then recycles
    /// the oldest from its front.
    /// </summary>
    public Array blocosInstanciados;

    /// <summary>
    /// Set by Anoitecer on its first frame; after that, Update stops checking distance and only
    /// raises the moon.
    /// </summary>
    bool noite = false;
    public Color corDaNoite;
    public Color corDaLua;
    public Light sol;
    public GameObject bgNoite;
    public Material materialNoiteVertexLit;
    public GameObject bgDia;
    public Transform lua;

    public static GameManager GetGameManager()
    {
        return gm;
    }

    public static bool TentouDeNovo()
    {
        return tentarDeNovo;
    }

    /// <summary>
    /// Reads the retry flag and clears it in one call, so only the first caller after a retry sees
    /// true.
    /// </summary>
    public static bool GetAndResetTentarDeNovo()
    {
        bool temp = tentarDeNovo;
        tentarDeNovo = false;
        return temp;
    }

    public static void SetTentarDeNovo(bool vl)
    {
        tentarDeNovo = vl;
    }

    /// <summary>
    /// Runs before Start and registers this instance as the static gm.
    /// </summary>
    public void Awake()
    {
        Resources.UnloadUnusedAssets();
        gm = this;
        suspenderAceleracao = true;
        playerStatus = (PlayerStatus)jogador.GetComponent(typeof(PlayerStatus));
        playerStatus.SetGameManager(this);

        // Adjusts the camera by the ratio that GUIRects.GetRatio returns: at 1.33 the camera moves
        // back 3 and up 0.5 and the ceiling rises 1; at 1.5 it moves back 2, up 0.25 and right 1;
        // above 1.55 the inspector values stay unchanged.
        if (GUIRects.GetRatio() <= 1.4f)
        {
            cameraOffset.z -= 3;
            cameraOffset.y += 0.5f;
            teto.position = new Vector3(teto.position.x, teto.position.y + 1, teto.position.z);
        }
        else if(GUIRects.GetRatio() <= 1.55f)
        {
            cameraOffset.z -= 2;
            cameraOffset.y += 0.25f;
            cameraOffset.x += 1;
        }

        distanciaProximoMapa = 3000;

        trilhaSonora = musica;

        noite = false;

        indiceMoedas = 0;

        maxNumeroDeMoedas = maxColunasDeMoedas * maxLinhasDeMoedas * maxPacotesDeMoedas * 5;
    }

    /// <summary>
    /// Replaces each pickup prefab field with a single hidden scene instance, so later code moves
    /// and toggles these copies instead of the prefabs.
    /// </summary>
    public void Start()
    {
        esmeralda = (GameObject)Instantiate(esmeralda, new Vector3(0, -100, 0), Quaternion.identity);
        esmeralda.SetActive(false);

        item = (GameObject)Instantiate(item, new Vector3(0, -100, 0), Quaternion.identity);
        item.SetActive(false);

        latifa = (GameObject)Instantiate(latifa, new Vector3(0, -300, 0), Quaternion.identity);
        latifa.SetActive(false);

        itemDeTemporada = (GameObject)Instantiate(itemDeTemporada, new Vector3(0, -100, 0), Quaternion.identity);
        itemDeTemporada.SetActive(false);

        GameObject grupoMoedasEmForma = new GameObject("Grupo Moedas");
        for (int i = 0; i < moedasEmForma.Length; i++)
        {
            moedasEmForma[i] = (GameObject)Instantiate(moedasEmForma[i], Vector3.zero, Quaternion.identity);
            moedasEmForma[i].transform.parent = grupoMoedasEmForma.transform;
            moedasEmForma[i].SetActive(false);
        }

        // Creates every pooled coin up front, hidden below the level, and parents them with the
        // coin shapes under one group object.
        moedas = new GameObject[maxNumeroDeMoedas];
        for (int i = 0; i < maxNumeroDeMoedas; i++)
        {
            moedas[i] = (GameObject)Instantiate(moeda, new Vector3(0, -100, 0), Quaternion.identity);
            moedas[i].transform.parent = grupoMoedasEmForma.transform;
            moedas[i].SetActive(false);
        }

        GameObject grupoObstaculos = new GameObject("Grupo Obstaculo");

        // Each obstacle prefab is instantiated twice: copy one goes at index i and copy two at i +
        // n, so n prefabs become a 2n-element array of scene instances that replaces the prefab
        // array.
        Array instancias = new Array();
        GameObject obstaculo = null;
        for (int i = 0; i < obstaculosAltos.Length; i++)
        {
            obstaculo = (GameObject)Instantiate(obstaculosAltos[i], new Vector3(0, -200, 0), Quaternion.identity);
            obstaculo.transform.parent = grupoObstaculos.transform;
            instancias[i] = obstaculo;

            obstaculo = (GameObject)Instantiate(obstaculosAltos[i], new Vector3(0, -200, 0), Quaternion.identity);
            obstaculo.transform.parent = grupoObstaculos.transform;
            instancias[i+obstaculosAltos.Length] = obstaculo;
        }
        obstaculosAltos = instancias.ToBuiltin(typeof(GameObject)) as GameObject[];

        instancias = new Array();
        for (int i = 0; i < obstaculosMedios.Length; i++)
        {
            obstaculo = (GameObject)Instantiate(obstaculosMedios[i], new Vector3(0, -200, 0), Quaternion.identity);
            obstaculo.transform.parent = grupoObstaculos.transform;
            instancias[i] = obstaculo;

            obstaculo = (GameObject)Instantiate(obstaculosMedios[i], new Vector3(0, -200, 0), Quaternion.identity);
            obstaculo.transform.parent = grupoObstaculos.transform;
            instancias[i + obstaculosMedios.Length] = obstaculo;
        }
        obstaculosMedios = instancias.ToBuiltin(typeof(GameObject)) as GameObject[];

        instancias = new Array();
        for (int i = 0; i < obstaculosBaixos.Length; i++)
        {
            obstaculo = (GameObject)Instantiate(obstaculosBaixos[i], new Vector3(0, -200, 0), Quaternion.identity);
            obstaculo.transform.parent = grupoObstaculos.transform;
            instancias[i] = obstaculo;

            obstaculo = (GameObject)Instantiate(obstaculosBaixos[i], new Vector3(0, -200, 0), Quaternion.identity);
            obstaculo.transform.parent = grupoObstaculos.transform;
            instancias[i + obstaculosBaixos.Length] = obstaculo;
        }
        obstaculosBaixos = instancias.ToBuiltin(typeof(GameObject)) as GameObject[];

        if (!TentouDeNovo())
            musica.Play();
    }

    /// <summary>
    /// Starts map generation and the intro at the same time; it relies on Start having already
    /// built the pools.
    /// </summary>
    public void Iniciar()
    {
        blocosInstanciados = new Array();
        bgDia.SetActive(true);
        StartCoroutine(GerarMapa());
        StartCoroutine(IniciarFaseDois());
    }

    /// <summary>
    /// The first branch is the full cutscene, whose waits add up to about 4 s plus three-quarters
    /// of the "levantando" clip. A retry instead puts the camera directly at z -22, where
    /// AfastarCamera would stop, and at height 5.15.
    /// </summary>
    public IEnumerator IniciarFaseDois()
    {
        if (!TentouDeNovo())
        {
            yield return new WaitForSeconds(0.5f);
            musica.Stop();
            AudioSource.PlayClipAtPoint(mussoumanoSocorro, Vector3.zero);
            yield return new WaitForSeconds(1.5f);
            animacoesMussoumano.CrossFade("levantando");
            yield return new WaitForSeconds(animacoesMussoumano["levantando"].length / 4);
            controleVideoGame.transform.parent = null;
            controleVideoGame.AddComponent(typeof(BoxCollider));
            controleVideoGame.AddComponent(typeof(Rigidbody));
            controleVideoGame.GetComponent<Rigidbody>().AddForce(new Vector3(-0.45f, 0.8f, 0) * 290);
            yield return new WaitForSeconds(animacoesMussoumano["levantando"].length / 2);
            animacoesMussoumano.CrossFade("desesperado");
            AudioSource.PlayClipAtPoint(gritoDoMussoumano, Vector3.zero);
            StartCoroutine(AfastarCamera());

            yield return new WaitForSeconds(2);
            animacoesMussoumano.CrossFade("virando");
            almofada.AddComponent(typeof(Rigidbody));
            almofada.GetComponent<Rigidbody>().AddForce(new Vector3(-0.5f, 0.75f, 0.5f) * 400);
            almofada.GetComponent<Rigidbody>().AddTorque(Vector3.right * 100);
        }
        else
        {
            musica.Stop();
            yield return new WaitForSeconds(0.5f);
            cam.transform.position = new Vector3(cam.transform.position.x, cam.transform.position.y, -22);
            cam.transform.position = new Vector3(cam.transform.position.x, 5.15f, cam.transform.position.z);
        }

        // Turns the player's yaw down to 0 at 270 degrees per second; a yaw of 180 takes about
        // 0.67 s.
        float angulo = jogador.transform.rotation.eulerAngles.y;
        while (angulo > 0)
        {
            angulo -= 270 * Time.deltaTime;
            Quaternion rotacao = jogador.transform.rotation;
            Vector3 euler = rotacao.eulerAngles;
            euler.y = angulo;
            rotacao.eulerAngles = euler;
            jogador.transform.rotation = rotacao;

            yield return null;
        }

        // The last loop step usually overshoots below zero, so the yaw is set to exactly 0
        // afterward.
        Quaternion rotacaoFinal = jogador.transform.rotation;
        Vector3 eulerFinal = rotacaoFinal.eulerAngles;
        eulerFinal.y = 0;
        rotacaoFinal.eulerAngles = eulerFinal;
        jogador.transform.rotation = rotacaoFinal;

        // Only now does FixedUpdate begin forcing speed and following the player; the controller
        // object is destroyed on both branches.
        iniciouJogo = true;
        suspenderAceleracao = false;
        Destroy(controleVideoGame);

        StartCoroutine(IniciarFaseTres());
    }

	/// <summary>
	/// Starts the player's status and the faster, quieter in-game music, then destroys the house
	/// scenery after 3 s, which gives the player time to leave it.
	/// </summary>
	public IEnumerator IniciarFaseTres()
	{
        playerStatus.Iniciar();
        musica.pitch = 1.25f;
        musica.volume = 0.5f;
        musica.clip = musicaInGame;
        musica.Play();

		StartCoroutine(AumentarVelocidade());
		StartCoroutine(DelayDaCamera());
        yield return new WaitForSeconds(3);
		Destroy(casaDoMussoumano);
    }

	/// <summary>
	/// Moves the camera back 22 units and up 4.8 units per second until z reaches -22, then clears
	/// its pitch so it looks straight ahead.
	/// </summary>
	public IEnumerator AfastarCamera()
	{
		while (cam.transform.position.z > -22)
		{
			cam.transform.position = new Vector3(cam.transform.position.x, cam.transform.position.y, cam.transform.position.z - (22 * Time.deltaTime));
            cam.transform.position = new Vector3(cam.transform.position.x, cam.transform.position.y + (4.8f * Time.deltaTime), cam.transform.position.z);
			
			yield return null;
		}
        Quaternion rotacao = cam.transform.rotation;
        Vector3 euler = rotacao.eulerAngles;
        euler.x = 0;
        rotacao.eulerAngles = euler;
        cam.transform.rotation = rotacao;
    }

	/// <summary>
	/// After 3 s, captures the camera's current x distance from the player as the offset. Update
	/// then keeps exactly that distance, so the switch from lerped to locked following causes no
	/// jump.
	/// </summary>
	public IEnumerator DelayDaCamera()
	{
        yield return new WaitForSeconds(3);
        cameraOffset.x = cam.transform.position.x - jogador.transform.position.x;
		afastouCamera = true;
        tentarDeNovo = false;
    }

    public bool IniciouJogo()
	{
		return iniciouJogo;
	}

	/// <summary>
	/// Once afastouCamera is set, the destroyer trails the player by destruidorOffset (50 units by
	/// default) and the camera x is locked to the player plus the offset.
	/// </summary>
	public void Update()
	{
		//destruidor atras do player
		if (afastouCamera)
		{
            destruidor.position = new Vector3(jogador.transform.position.x - destruidorOffset, destruidor.position.y, destruidor.position.z);
            cam.transform.position = new Vector3(jogador.transform.position.x + cameraOffset.x, cam.transform.position.y, cam.transform.position.z);
		}

        if (!noite)
        {
            // StartCoroutine runs Anoitecer up to its first yield right away, and Anoitecer sets
            // noite first, so night begins only once.
            if (playerStatus.GetDistanciaPercorrida() > 2800)
                StartCoroutine(Anoitecer());
        }
        else
        {
            // The moon climbs 0.2 units per second and is destroyed at y 90; Unity's null check on
            // the destroyed object then skips this block.
            if (lua)
            {
                if (lua.transform.position.y < 90)
                    lua.transform.position = new Vector3(lua.transform.position.x, lua.transform.position.y + (0.2f * Time.deltaTime), lua.transform.position.z);
                else
                    Destroy(lua.gameObject);
            }
        }

        // The ceiling follows the player's x every frame, so it stays above the player however far
        // they run.
        teto.transform.position = new Vector3(jogador.transform.position.x, teto.transform.position.y, teto.transform.position.z);
	}

    /// <summary>
    /// Overwrites only the x velocity on each physics step, keeping y and z, so jumps and gravity
    /// still act while the forward speed stays fixed.
    /// </summary>
    public void FixedUpdate()
    {
        if (!suspenderAceleracao)
            jogador.GetComponent<Rigidbody>().velocity = new Vector3(velocidadeJogador, jogador.GetComponent<Rigidbody>().velocity.y, jogador.GetComponent<Rigidbody>().velocity.z);

		if (iniciouJogo && !afastouCamera)
		{
			Vector3 posicaoPlayer = jogador.transform.position;
			Vector3 cameraPosicaoAlvo = new Vector3(posicaoPlayer.x + cameraOffset.x, cameraOffset.y, cameraOffset.z);

			// Past x 3 the camera lerps toward the target by fixedDeltaTime of the remaining gap
			// each step (2% at 0.02 s). Before that point, its x is pinned one unit ahead of the
			// player.
			if (jogador.transform.position.x > 3)
				cam.transform.position = Vector3.Lerp(cam.transform.position, cameraPosicaoAlvo, Time.fixedDeltaTime);
			else
				cam.transform.position = new Vector3(jogador.transform.position.x + 1, cam.transform.position.y, cam.transform.position.z);
		}
	}

	public void SuspenderAceleracao()
	{
		suspenderAceleracao = true;
	}

	public void RetomarAceleracao()
	{
		suspenderAceleracao = false;
	}

	/// <summary>
	/// Stops forcing speed and adds the score-screen component to this object.
	/// </summary>
	public void FimDeJogo()
	{
		suspenderAceleracao = true;
        gameObject.AddComponent(typeof(GUITelaDePontos));
	}

	//aumenta progressivamente a velocidade do jogador, com base no intervalo e incremento de tempo determinado por public variables
	//intervaloEntreAumentoDeVelocidade, velocidadeJogador e incrementaVelocidade
	public IEnumerator AumentarVelocidade()
	{
		// The counter is checked before it is increased, so with the defaults (35 s, +0.5) the
		// speed goes from 10 to 10.5 on the first unsuspended frame after 35 s.
		for (float contador = 0; ; )
		{
			if (!suspenderAceleracao)
			{
				if (contador >= intervaloEntreAumentoDeVelocidade)
				{
					velocidadeJogador += incrementaVelocidade;
					contador = 0;
				}
				contador += Time.deltaTime;
			}
			yield return null;
		}
	}

	/// <summary>
	/// FindGameObjectsWithTag returns only active objects, so this hides every obstacle currently
	/// placed. Once inactive, they become available to GerarObstaculos again.
	/// </summary>
	public void DestruirObstaculos()
	{
		GameObject[] obstaculosNaFase = GameObject.FindGameObjectsWithTag("Obstaculo");
		foreach (GameObject obstaculo in obstaculosNaFase)
			obstaculo.SetActive(false);
	}

	/// <summary>
	/// Considers only obstacles more than one unit ahead of the player in x and hides the one
	/// closest to the player by full 3D distance; if none qualify, nothing happens.
	/// </summary>
	public void DestruirObstaculoAFrente()
	{
		GameObject[] obstaculosNaFase = GameObject.FindGameObjectsWithTag("Obstaculo");
		GameObject obstaculoMaisProximo = null;

		foreach (GameObject obstaculo in obstaculosNaFase)
		{
			if (obstaculo.transform.position.x > playerStatus.gameObject.transform.position.x + 1)
			{
				if (obstaculoMaisProximo == null)
					obstaculoMaisProximo = obstaculo;
				else if (Vector3.Distance(obstaculo.transform.position, playerStatus.gameObject.transform.position) < Vector3.Distance(obstaculoMaisProximo.transform.position, playerStatus.gameObject.transform.position))
					obstaculoMaisProximo = obstaculo;
			}
		}

		if (obstaculoMaisProximo)
			obstaculoMaisProximo.SetActive(false);
	}

    //instancia o proximo bloco de fase com base na posição do player
    public IEnumerator GerarMapa()
    {
        // The first extra block is placed as soon as the player moves right of their starting x.
        float xFuturoDoPlayer = jogador.transform.position.x;

        Cenario cenario = null;
        // The first block always comes from index 0, with its objects hidden. Blocks are placed
        // blocosOffset apart from x -70, so with the default of 10 the next ones go at -60, then
        // -50.
        pedacoAnterior = (GameObject)Instantiate(pedacosDeMapa[0], posicaoProximoPedaco, Quaternion.identity);
        cenario = (Cenario)pedacoAnterior.GetComponent(typeof(Cenario));
        if (cenario)
            cenario.OcultarObjetos();
        blocosInstanciados.Push(pedacoAnterior);
        nBlocosCenario++;
        posicaoProximoPedaco.x += blocosOffset;

        pedacoAnterior = (GameObject)Instantiate(pedacosDeMapa[indiceMapas], posicaoProximoPedaco, Quaternion.identity);
        blocosInstanciados.Push(pedacoAnterior);
        nBlocosCenario++;
        posicaoProximoPedaco.x += blocosOffset;

        while (true)
        {
            if (jogador.transform.position.x > xFuturoDoPlayer)
            {
                // Up to three blocks are created; after that, the oldest block is taken from the
                // front of the list and moved to the next slot, so the level is endless with only
                // three blocks.
                if (blocosInstanciados.length < 3)
                {
                    pedacoAnterior = (GameObject)Instantiate(pedacosDeMapa[indiceMapas], posicaoProximoPedaco, Quaternion.identity);
                    blocosInstanciados.Push(pedacoAnterior);
                }
                else
                {
                    pedacoAnterior = (GameObject)blocosInstanciados.Shift();
                    pedacoAnterior.transform.position = new Vector3(posicaoProximoPedaco.x, pedacoAnterior.transform.position.y, pedacoAnterior.transform.position.z);
                    blocosInstanciados.Push(pedacoAnterior);
                }

                cenario = (Cenario)pedacoAnterior.GetComponent(typeof(Cenario));
                if (cenario)
                    cenario.VariarObjetos();

                nBlocosCenario++;

                // Obstacles are generated for the slot just filled, before posicaoProximoPedaco
                // advances.
                StartCoroutine(GerarObstaculos(posicaoProximoPedaco));

                posicaoProximoPedaco.x += blocosOffset;
                // The next block is placed once the player passes 25 units before the block just
                // placed.
                xFuturoDoPlayer = pedacoAnterior.transform.position.x - 25;
            }
            yield return null;
        }
    }


    /// <summary>
    /// Places three obstacles 35 units apart, starting 25 units before the block's x and one second
    /// apart. Each obstacle comes from the low, medium or high pool according to the player's
    /// current height (below 4, above 8, otherwise medium).
    /// </summary>
    public IEnumerator GerarObstaculos(Vector3 posicaoDoCenario)
    {
        float posicaoObstaculo = posicaoDoCenario.x - 25;
        float posicaoObstaculoY = 0;
        for(int i = 0; i < 3; i++)
        {
            GameObject esteObstaculo = null;
            if (jogador.transform.position.y < 4)
                esteObstaculo = obstaculosBaixos[Random.Range(0, obstaculosBaixos.Length)];
            else if (jogador.transform.position.y > 8)
                esteObstaculo = obstaculosAltos[Random.Range(0, obstaculosAltos.Length)];
            else
                esteObstaculo = obstaculosMedios[Random.Range(0, obstaculosMedios.Length)];
            

            // An active obstacle is already in the level, so another random pick is made on each
            // frame until an inactive one turns up.
            while (esteObstaculo.activeInHierarchy)
            {
                if (jogador.transform.position.y < 4)
                    esteObstaculo = obstaculosBaixos[Random.Range(0, obstaculosBaixos.Length)];
                else if (jogador.transform.position.y > 8)
                    esteObstaculo = obstaculosAltos[Random.Range(0, obstaculosAltos.Length)];
                else
                    esteObstaculo = obstaculosMedios[Random.Range(0, obstaculosMedios.Length)];
                yield return null;
            }

            posicaoObstaculoY = 0;

            esteObstaculo.transform.position = new Vector3(posicaoObstaculo, posicaoObstaculoY, 0);
            esteObstaculo.SetActive(true);

            posicaoObstaculo += 35;

            yield return new WaitForSeconds(1);
        }
        GerarMoedas(posicaoDoCenario);

        // nBlocosCenario is read here, after about three seconds of waits, so it is the count at
        // that moment and not at the call.
        if ((nBlocosCenario % 3 == 0) && (playerStatus.GetLatifas() < 37))
            SpawnLatifa(posicaoDoCenario);
        
        // Only one of pig item, magnet, emerald or Christmas gift is placed per block; a true
        // result skips the later tries.
        bool colocouItem = false;
        // The items are tried in order, each only if the previous ones placed nothing: the item
        // with 1 in 5 odds past 300 distance, then the magnet with 1 in 10 odds past 500 when none
        // exists, then the emerald with 1 in 14 odds past 500.
        PlayerController controle = (PlayerController)jogador.GetComponent(typeof(PlayerController));
        if (controle)
        {
            if(controle.GetType() == typeof(MussoumanoController) && !item.activeInHierarchy)
            {
               if (playerStatus.GetDistanciaPercorrida() > 300)
                    colocouItem = SpawnItem(posicaoDoCenario, item, 5, false);
            }
        }

        if (!colocouItem)
        {
            AtrairMoedas imaNaCena = (AtrairMoedas)FindObjectOfType(typeof(AtrairMoedas));
            if (imaNaCena == null && playerStatus.GetDistanciaPercorrida() > 500)
                colocouItem = SpawnItem(posicaoDoCenario, ima, 10, true);
        }

        if (!colocouItem && !esmeralda.activeInHierarchy)
        {
            if (playerStatus.GetDistanciaPercorrida() > 500)
                colocouItem = SpawnItem(posicaoDoCenario, esmeralda, 14, false);
        }

        // O item de temporada (o presente de Natal) entra quando nenhum outro foi colocado.
        if (!colocouItem && !itemDeTemporada.activeInHierarchy && playerStatus.GetDistanciaPercorrida() > 500)
            SpawnItem(posicaoDoCenario, itemDeTemporada, 14, false);
    }

    //instancia moedas em fila a partir da posição do cenário
    public void GerarMoedas(Vector3 posicaoDoCenario)
    {
        // Each of the maxPacotesDeMoedas packs starts 35 units after the last, with the first at
        // the block's x minus 20.
        float posX = posicaoDoCenario.x - 20;

        for (int i = 0; i < maxPacotesDeMoedas; i++) {
            int colunas = Random.Range(10, maxColunasDeMoedas + 1);
            int linhas = Random.Range(1, maxLinhasDeMoedas + 1);

            PlayerController controle = (PlayerController)jogador.GetComponent(typeof(PlayerController));
            // Range with int bounds excludes the top value, so the base row is 0 to 4 for
            // MussoumanoController and 0 to 8 otherwise, after the minus 0.5 is truncated. Rows at
            // y 0 or y 11 and above are skipped below.
            int playerY = controle.GetType() == typeof(MussoumanoController) ? (int)(Random.Range(1, 6) - 0.5f) : (int)(Random.Range(1, 10) - 0.5f);

            // Out of six, one draw places no coins. Otherwise, 10 of 11 draws place a grid of 10
            // to maxColunasDeMoedas columns and 1 to maxLinhasDeMoedas rows, and 1 of 11 copies a
            // shape.
            int tipoPacote = Random.Range(0, 6);
            if (tipoPacote < 5) {
                tipoPacote = Random.Range(0, 11);
                if (tipoPacote < 10)
                {
                    for (int q = 0; q < colunas; q++)
                    {
                        for (int j = 0; j < linhas; j++)
                        {
                            Vector3 posicao = new Vector3(posX + (1 * q) + 5, playerY + (1 * j), 0);
                            if (posicao.y <= 0 || posicao.y >= 11) continue;
                            ColocarMoeda(posicao);
                        }
                    }
                }
                else
                {
                    // The shape is only a template: it is activated and moved, its children's
                    // positions are read to place pooled coins, and then it is hidden again.
                    GameObject forma = moedasEmForma[Random.Range(0, moedasEmForma.Length)];
                    forma.transform.position = new Vector3(posX + 8, 5, 0);
                    forma.SetActive(true);
                    foreach (Transform child in forma.transform)
                    {
                        ColocarMoeda(child.position);
                    }
                    forma.SetActive(false);
                }
            }
            posX += 35;
        }
    }

    #region moedas

    //move a moeda do pool de moedas para o lado do jogador
    public void ColocarMoeda(Vector3 pos)
    {
        // When more coins are placed than the pool holds, the oldest ones are moved away from
        // wherever they were.
        moedas[indiceMoedas].SetActive(true);
        moedas[indiceMoedas].transform.position = pos;

        //move para frente o índice do pool de moedas
        indiceMoedas++;

        //retorna para o inicio do pool de moedas
        if (indiceMoedas > (maxNumeroDeMoedas - 1))
            indiceMoedas = 0;
    }

    /// <summary>
    /// Random.Range(0, chance) with ints gives 1 in chance odds, so 5 means 20%. When the draw
    /// fails, nothing moves and false is returned.
    /// </summary>
    public bool SpawnItem(Vector3 pos, GameObject _item, int chance, bool instanciar)
    {
        int sorteio = UnityEngine.Random.Range(0, chance);
        pos.x += 25;
        pos.y = UnityEngine.Random.Range(1.5f, 6f);

        if (sorteio == 0)
        {
            // When instanciar is true a new copy is created (used for the magnet); otherwise the
            // single pooled instance is moved and shown.
            if (instanciar)
                Instantiate(_item, pos, Quaternion.identity);
            else
            {
                _item.SetActive(true);
                _item.transform.position = pos;
            }

            // Hides coins within one unit of the item so that they don't overlap it.
            Collider[] proximos = Physics.OverlapSphere(pos, 1f);
            for (int i = 0; i < proximos.Length; ++i)
                if (proximos[i].gameObject.tag == "Moeda")
                    proximos[i].gameObject.SetActive(false);

            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Places the single latifa 25 to 34 units ahead at height 1.1, shifted 1.5 units deeper in z.
    /// </summary>
    public void SpawnLatifa(Vector3 pos)
    {
        Vector3 p = pos;
        p.x += UnityEngine.Random.Range(25, 35);
        p.y = 1.1f;
        p.z += 1.5f;

        latifa.SetActive(true);
        latifa.transform.position = p;

        // The sphere is moved back by the same 1.5 in z so that it clears coins in the coin plane,
        // within a radius of 2.
        Collider[] proximos = Physics.OverlapSphere(p + new Vector3(0, 0, -1.5f), 2f);
        for (int i = 0; i < proximos.Length; ++i)
            if (proximos[i].gameObject.tag == "Moeda")
                proximos[i].gameObject.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Blends from the colors captured at its start to the night colors over 4 seconds, since t
    /// grows by deltaTime / 4.
    /// </summary>
    public IEnumerator Anoitecer()
    {
        lua.gameObject.SetActive(true);
        noite = true;
        float t = 0;
        Color corDoDia = RenderSettings.ambientLight;
        Color corDoSol = sol.color;

        bgNoite.SetActive(true);

        while (t < 1)
        {
            RenderSettings.ambientLight = Color.Lerp(corDoDia, corDaNoite, t);
            sol.color = Color.Lerp(corDoSol, corDaLua, t);

            // Renderer.material returns this renderer's own copy, so the alpha fade does not
            // change the shared asset.
            Color cor = bgNoite.renderer.material.color;
            cor.a = t;
            bgNoite.renderer.material.color = cor;

            t += Time.deltaTime / 4;

            yield return null;
        }

        // After the fade, the day background is removed and the night background switches to the
        // vertex-lit material.
        Destroy(bgDia);
        bgNoite.renderer.sharedMaterial = materialNoiteVertexLit;
    }
}
