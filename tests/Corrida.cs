using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A corrida: a partida anda, o pulo, os itens e o ímã, os transportes, a morte e o
/// reviver, e o progresso guardado. Para pôr o jogador numa situação, os testes põem itens e
/// obstáculos dos pools do GameManager à frente dele, como o GameManager faz.
/// </summary>
public class Corrida
{
	static GameManager Gm(){ return GameManager.GetGameManager(); }

	// Ativa um objeto do pool a dx à frente do jogador, na altura y (como o SpawnItem e o GerarObstaculos)
	static GameObject Por(GameObject g, float dx, float y){
		g.SetActive(true);
		g.transform.position = new Vector3(Mundo.Jogador().transform.position.x + dx, y, 0);
		return g;
	}

	// Um obstáculo parado do pool, pelo nome
	static GameObject Obstaculo(string nome){
		GameManager gm = Gm();
		return gm.obstaculosBaixos.Concat(gm.obstaculosMedios).Concat(gm.obstaculosAltos).First(o => !o.activeSelf && o.name.StartsWith(nome));
	}

	[Fact]
	public void CorridaAnda(){
		Mundo.Novo();
		GameManager gm = Gm();
		Host.Seconds(3);
		Assert.True(Host.ClickControl("Touch to play"));
		Host.Seconds(3);
		// A introdução: o controle voa da mão, e a corrida ainda não começou
		Assert.NotNull(GameObject.Find("Controle de video game").GetComponent<Rigidbody>());
		Assert.False(gm.IniciouJogo());
		Host.Seconds(6);
		Assert.True(gm.IniciouJogo());
		Assert.Null(GameObject.Find("Casa do Mussoumano"));
		PlayerStatus p = Mundo.Jogador();
		Rigidbody rb = p.rigidbody;
		float d = p.GetDistanciaPercorrida();
		Host.Seconds(1);
		Assert.InRange(p.GetDistanciaPercorrida() - d, 9, 11);
		Assert.True(Host.Drew(p.GetDistanciaPercorridaEmInt() + " m"));

		// Acelera a cada intervalo
		gm.intervaloEntreAumentoDeVelocidade = 0.5f;
		Host.Seconds(1);
		Assert.True(rb.velocity.x >= 11);

		// Rápido e alto, acima dos obstáculos: blocos, obstáculos (os altos) e moedas continuam à frente,
		// e o que fica para trás volta aos pools
		gm.intervaloEntreAumentoDeVelocidade = 1000;
		gm.velocidadeJogador = 50;
		rb.useGravity = false;
		p.transform.position = new Vector3(p.transform.position.x, 11, 0);
		float x0 = p.transform.position.x;
		Host.Seconds(9);
		float x = p.transform.position.x;
		Assert.True(x > x0 + 400);
		Assert.Equal(3, gm.blocosInstanciados.length);
		Assert.Contains(gm.blocosInstanciados.ToBuiltin(typeof(GameObject)) as GameObject[], b => b.transform.position.x > x);
		GameObject[] obstaculos = GameObject.FindGameObjectsWithTag("Obstaculo").Where(o => o.transform.position.x > x).ToArray();
		Assert.NotEmpty(obstaculos);
		Assert.All(obstaculos, o => Assert.True(o.name.StartsWith("Torre") || o.name.StartsWith("Minarete"), o.name));
		Assert.Contains(GameObject.FindGameObjectsWithTag("Moeda"), m => m.transform.position.x > x);
		// A sombra segue o jogador e cresce com a altura
		Transform sombra = GameObject.Find("Sombra do Jogador").transform;
		Assert.Equal(x, sombra.position.x, 1);
		Assert.True(sombra.localScale.x > 5);

		// Anoitece depois de 2800 m
		Assert.False(gm.lua.gameObject.activeSelf);
		p.transform.position = p.transform.position + new Vector3(2800, 0, 0);
		Host.Frames(2);
		Assert.True(gm.lua.gameObject.activeSelf && gm.bgNoite.activeSelf);
		Host.Seconds(4.5f);
		Assert.Null(GameObject.Find("Fundo Dia"));
		Assert.Equal(gm.corDaNoite.b, RenderSettings.ambientLight.b, 1);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PuloSeguradoSobeMais(){
		Mundo.Novo();
		Mundo.Jogar();
		Transform t = Mundo.Jogador().transform;
		float chao = t.position.y;
		float toque = 0, segurado = 0;
		Host.Press("Space");
		for (int i = 0; i < 75; i++){ Host.Frame(); toque = Math.Max(toque, t.position.y - chao); }
		Host.Hold("Space");
		for (int i = 0; i < 150; i++){ Host.Frame(); segurado = Math.Max(segurado, t.position.y - chao); }
		Host.Release("Space");
		Assert.True(toque > 0.3f);
		Assert.True(segurado > toque + 3);
		// Pelo toque: no sétimo de cima da tela não pula, mais abaixo pula
		Host.Seconds(3);
		Host.Touch(new Vector2(640, 700), TouchPhase.Began);
		Host.Frames(10);
		Assert.InRange(t.position.y - chao, -0.1f, 0.1f);
		Host.Touch(new Vector2(640, 100), TouchPhase.Began);
		Host.Frames(10);
		Assert.True(t.position.y - chao > 0.3f);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ItensEIma(){
		Mundo.Novo();
		Mundo.Jogar();
		GameManager gm = Gm();
		PlayerStatus p = Mundo.Jogador();
		Host.Seconds(1);		// depois da latifa que o GameManager põe no terceiro bloco (ela é uma só)
		float x = p.transform.position.x;

		// Moeda, esmeralda e latifa no caminho
		gm.SpawnLatifa(new Vector3(x - 24, 0, 0));		// 1 a 10 à frente
		gm.ColocarMoeda(new Vector3(x + 3, 1, 0));
		Por(gm.esmeralda, 5, 1);
		Host.Seconds(1);
		Assert.Equal(1, p.GetMoedas());
		Assert.Equal(1, p.GetEsmeraldas());
		Assert.Equal(1, p.GetLatifas());
		Assert.Equal(1, Latifa.GetLatifasSeguidas());
		Host.Seconds(3);
		Assert.False(gm.latifa.activeSelf);		// Solta, ela sai correndo e some
		// Uma latifa que ficou para trás não conta e zera a sequência
		gm.SpawnLatifa(new Vector3(p.transform.position.x - 45, 0, 0));
		Host.Seconds(1);
		Assert.False(gm.latifa.activeSelf);
		Assert.Equal(1, p.GetLatifas());
		Assert.Equal(0, Latifa.GetLatifasSeguidas());

		// O ímã puxa uma moeda fora do caminho, por 12 s
		gm.DestruirObstaculos();
		gm.SpawnItem(Vector3.zero, gm.ima, 1, true);
		Por(GameObject.Find("Ima(Clone)"), 3, 1);
		Host.Seconds(0.5f);
		Assert.True(p.TemIma());
		gm.ColocarMoeda(new Vector3(p.transform.position.x + 8, 5, 0));
		Host.Seconds(1);
		Assert.Equal(2, p.GetMoedas());
		Assert.Contains(Host.Drawn, g => g.Style == "ima");
		Host.Seconds(11);
		Assert.False(p.TemIma());
		Assert.Null(GameObject.Find("ima"));

		// O presente de Natal dá o seu prêmio (moedas ou esmeraldas) e mostra quanto
		PlayerInfo info = PlayerInfo.GetPlayerInfo();
		int antes = p.GetMoedas() + p.GetEsmeraldas();
		Por(gm.itemDeTemporada, 3, 1);
		Host.Seconds(0.5f);
		Assert.True(info.GetMoedas() + info.GetEsmeraldas() > 0);
		Assert.Equal(antes + info.GetMoedas() + info.GetEsmeraldas(), p.GetMoedas() + p.GetEsmeraldas());
		Assert.StartsWith("+", ((PresenteDeNatal)gm.itemDeTemporada.GetComponent(typeof(PresenteDeNatal))).helper.texto3d.text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Transportes(){
		// O transporte montado começa a corrida
		Mundo.Novo();
		Transporte tapete = new Transporte();
		tapete.SetClasseControlador("TapeteVoadorController");
		PlayerInfo.GetPlayerInfo().SetTransportePadrao(tapete);
		Mundo.Jogar();
		GameManager gm = Gm();
		PlayerStatus p = Mundo.Jogador();
		Assert.IsType<TapeteVoadorController>(p.GetPlayerController());
		Assert.NotNull(GameObject.Find("TapeteVoador(Clone)"));

		// O porco sorteia outro
		PlayerController antes = p.GetPlayerController();
		Por(gm.item, 3, p.transform.position.y);
		Host.Seconds(0.5f);
		Assert.NotSame(antes, p.GetPlayerController());
		Assert.IsNotType<MussoumanoController>(p.GetPlayerController());

		// Cada um obedece ao toque: sobe, ou (a nuvem e a nave, que flutuam) desce
		foreach (Type tipo in new[]{ typeof(TapeteVoadorController), typeof(SkateVoadorController), typeof(CameloController), typeof(KibeTunadoController),
			typeof(EsfihaController), typeof(CameloZumbiController), typeof(NuvemController), typeof(NaveMamilosController) }){
			gm.DestruirObstaculos();
			p.transform.position = new Vector3(p.transform.position.x, 1.1f, 0);		// caindo logo acima do chão: o novo fica sobre ele
			p.rigidbody.velocity = new Vector3(p.rigidbody.velocity.x, -9, 0);
			p.SetPlayerController(tipo, true);
			Host.Seconds(2.5f);
			float y = p.transform.position.y;
			Assert.True(y > 1, tipo.Name + " " + y);
			Host.Hold("Space");
			Host.Seconds(0.4f);
			if (tipo == typeof(KibeTunadoController)) Assert.InRange(p.transform.rotation.eulerAngles.z, 5, 75);		// inclina subindo
			Host.Release("Space");
			bool sobe = tipo != typeof(NuvemController) && tipo != typeof(NaveMamilosController);
			Assert.True(sobe ? p.transform.position.y > y + 0.5f : p.transform.position.y < y - 0.3f, tipo.Name + " " + y + " " + p.transform.position.y);
			Assert.IsType(tipo, p.GetPlayerController());
		}

		// A nave atira no obstáculo à frente, e o tiro o destrói
		NaveMamilosController nave = (NaveMamilosController)p.GetPlayerController();
		p.transform.position = new Vector3(p.transform.position.x, 1.6f, 0);
		GameObject barril = Por(Obstaculo("Barril"), 6, 0);
		Host.Seconds(0.3f);
		Assert.False(barril.activeSelf);
		Assert.NotNull(GameObject.Find("Barril destruido(Clone)"));
		Assert.Equal(4, nave.GetNumTiros());

		// A resistência do camelo zumbi aguenta a batida (o obstáculo combinado conta uma vez)
		p.SetPlayerController(typeof(CameloZumbiController), true);
		Host.Seconds(2.5f);
		Por(Obstaculo("Pedras"), 3, 0);
		Host.Seconds(1);
		Assert.IsType<CameloZumbiController>(p.GetPlayerController());
		Assert.Equal(3, p.GetPlayerController().GetResistencia());

		// Sem resistência o transporte se perde, e a corrida segue a pé
		p.SetPlayerController(typeof(TapeteVoadorController), true);
		Host.Seconds(1);
		Por(Obstaculo("Torre"), 3, 0);
		Host.Seconds(1);
		Assert.IsType<MussoumanoController>(p.GetPlayerController());
		Assert.False(p.Morrendo());
		float d = p.GetDistanciaPercorrida();
		Host.Seconds(0.5f);
		Assert.True(p.GetDistanciaPercorrida() > d + 3);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MorreReviveEAcaba(){
		Mundo.Novo();
		PlayerInfo info = PlayerInfo.GetPlayerInfo();
		info.AddEsmeraldas(3);
		info.SetMaxPontos(100000);
		Mundo.Jogador().CarregarDados();		// como a loja faz depois da compra
		Mundo.Jogar();
		GameManager gm = Gm();
		PlayerStatus p = Mundo.Jogador();
		p.AddMoeda(); p.AddMoeda(); p.AddLatifa();		// como os itens fazem
		// Põe um caixote logo à frente e corre até bater nele
		void Bater(){
			Por(Obstaculo("Caixote"), 3, 0);
			for (int i = 0; i < 50 && !p.Morrendo(); i++) Host.Frame();
			Assert.True(p.Morrendo());
		}

		// A pé, o obstáculo mata; reviver custa uma esmeralda, com o flash branco
		Bater();
		Host.Seconds(1);
		Assert.True(Host.ClickControl("btSalvar"));
		Host.Frames(2);
		Assert.Contains(Host.Drawn, g => g.Style == "4x4branco");
		Assert.Equal(2, p.GetEsmeraldas());
		Assert.Equal(2, p.GetCustoParaSalvar());		// dobra a cada vez
		Host.Seconds(1.5f);
		Assert.False(p.Morrendo());
		Assert.True(p.rigidbody.velocity.x > 5);

		// Sem reviver em 2 s, a partida acaba; longe (depois de 2048 m, sem esperar o chão de lá) também se morre
		p.rigidbody.useGravity = false;
		p.transform.position += new Vector3(2100, 0, 0);
		Bater();
		Host.Seconds(1.8f);
		Assert.Null(gm.GetComponent(typeof(GUITelaDePontos)));
		Host.Seconds(0.4f);
		Assert.NotNull(gm.GetComponent(typeof(GUITelaDePontos)));

		// Pontos: um por metro, um por moeda, dez por latifa; só o recorde batido muda
		Placar[] placar = Placar.GetPlacarFinal();
		int d = p.GetDistanciaPercorridaEmInt();
		Assert.Equal(d, placar[(int)NomePlacar.DISTANCIA].GetValor());
		Assert.Equal(d + 2 + 10, placar[(int)NomePlacar.PONTOS].GetValor());
		Assert.False(placar[(int)NomePlacar.PONTOS].Highscore());
		Assert.Equal(100000, info.GetMaxPontos());
		Assert.Equal(d, info.GetMaxDistancia());
		Assert.Equal(d + 12, info.GetPontosTotais());
		Assert.Equal(d, info.GetDistanciaTotal());
		Assert.Equal(2, PlayerPrefs.GetInt("melhorMoedas"));
		Assert.Equal(d.ToString(), PlayerPrefs.GetString("maxDistancia"));
		// A tela mostra os placares, e "novo recorde" nas linhas dos que bateram o seu: distância, moedas e latifas
		Host.Seconds(1.5f);
		Assert.True(Host.Drew((d + 12).ToString()) && Host.Drew(d + " m"));
		Assert.Equal(new[]{ 1, 2, 4 }, Host.Drawn.Where(g => g.Text == "New record!").Select(g => (int)(g.Rect.y - 130) / 80));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ProgressoFica(){
		string arquivo = Path.Combine(Path.GetTempPath(), "corrida-" + Guid.NewGuid() + ".prefs");
		Mundo.Novo();
		Host.PrefsFile = arquivo;
		PlayerInfo info = PlayerInfo.GetPlayerInfo();
		info.AddMoedas(250);
		info.AddEsmeraldas(7);
		info.SetMaxDistancia(900);
		info.removeuAds = true;
		info.AddVisualAdquirido("C001");
		info.SetVisualAtivo("C001", TipoDeParteMussoumano.COBERTURA);
		Transporte t = new Transporte();
		t.codigo = "T001";
		t.SetClasseControlador("CameloController");
		info.AddTransporteAdquirido("T001");
		info.SetTransportePadrao(t);
		CameloBlindado cb = CameloBlindado.GetCameloBlindado();
		cb.SubirNivel(); cb.SubirNivel(); cb.AddExperiencia(5000);		// Nível 3 com menos que os 8100 dele
		Opcoes.GetOpcoes().SetIdioma(Idioma.PORTUGUESE);
		info.Salvar(false);

		// O jogo abre de novo sobre o mesmo arquivo
		Mundo.Novo();
		Host.PrefsFile = arquivo;
		Mundo.ZerarEstaticos();
		Host.LoadLevel(Cena.Fase);
		Host.Frame();
		info = PlayerInfo.GetPlayerInfo();
		Assert.Equal(250, info.GetMoedas());
		Assert.Equal(7, info.GetEsmeraldas());
		Assert.Equal(900, info.GetMaxDistancia());
		Assert.True(info.removeuAds && info.TemVisual("C001") && info.TemTransporte("T001"));
		Assert.Equal("C001", info.GetVisualAtivo(TipoDeParteMussoumano.COBERTURA));
		Assert.Equal(typeof(CameloController), info.GetTransportePadrao().GetClasseControlador());
		Assert.Equal(Idioma.PORTUGUESE, Opcoes.GetOpcoes().GetIdioma());
		Assert.Equal(3, CameloBlindado.GetCameloBlindado().GetNivel());
		Assert.Equal(8100, CameloBlindado.GetCameloBlindado().GetExperiencia());		// Sobe ao mínimo do nível
		File.Delete(arquivo);
		Assert.Empty(Host.Errors);
	}

	// A regra do pool de moedas: é um anel, e a moeda mais antiga vai para o lugar novo
	[Fact]
	public void PoolDeMoedasEmAnel(){
		Mundo.Novo();
		GameManager gm = Gm();
		int n = gm.maxColunasDeMoedas * gm.maxLinhasDeMoedas * gm.maxPacotesDeMoedas * 5;
		for (int i = 0; i <= n; i++) gm.ColocarMoeda(new Vector3(1000 + i, 1, 0));
		GameObject[] moedas = GameObject.FindGameObjectsWithTag("Moeda");
		Assert.Equal(n, moedas.Length);
		Assert.DoesNotContain(moedas, m => m.transform.position.x == 1000);
		Assert.Contains(moedas, m => m.transform.position.x == 1000 + n);
		Assert.Empty(Host.Errors);
	}
}
