using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Os serviços (Google Play Games, Game Center, anúncios, analytics, idioma), o gamepad da OUYA,
/// a fase de teste das plataformas e o cenário. As respostas dos plugins chegam como o plugin as
/// manda: GameObject.Find(nome).SendMessage(metodo, msg).
/// </summary>
public class Servicos
{
	static string T(TextosEnum t){ return Textos.GetInstance().GetTexto(t); }

	// Quantas chamadas ao plugin com este método (e, se dados, estes argumentos)
	static int Chamadas(string metodo, params object[] args){
		return Host.AndroidCalls.Count(c => c.Method == metodo && (args.Length == 0 || c.Args.SequenceEqual(args)));
	}

	static void Plugin(string objeto, string metodo, string msg){
		GameObject.Find(objeto).SendMessage(metodo, msg);
		Host.Frame();
	}

	static string Placar(PlacaresSociais p){ return SocialHelper.GetCodigoPlacar(p); }

	// Aperta um botão ou tecla e espera dois frames
	static void Apertar(string botao){
		Host.Press(botao);
		Host.Frames(2);
	}

	// Clica num controle desenhado e espera a tela seguinte
	static void Clicar(string controle){
		Assert.True(Host.ClickControl(controle));
		Host.Frames(2);
	}

	// O convite do Google Play Games: X e depois OK
	static void FecharConvite(){
		Host.Seconds(1);
		Clicar("X");
		Clicar("OK");
	}

	// ---- 19: Google Play Games --------------------------------------------------------------

	[Fact]
	public void GooglePlayGamesEntraESincroniza()
	{
		Mundo.Novo(RuntimePlatform.Android, TipoAndroid.GOOGLE_PLAY);
		Assert.Equal(1, Chamadas("Setup", false));		// O plugin começa na abertura, sem entrar sozinho
		Plugin("MenuPrincipal", "CompletouSetupGoogleGames", "ok");
		Assert.Equal(0, Chamadas("Start"));
		Host.Seconds(1);
		Clicar(T(TextosEnum.ENTRAR_GOOGLE));		// O convite da tela inicial
		Assert.Equal(1, Chamadas("beginUserInitiatedSignIn"));
		Assert.True(Opcoes.GetOpcoes().GetSocial());
		Plugin("MenuPrincipal", "LogouNoGoogleGames", "ok");
		Assert.Equal(1, Chamadas("CarregarJogo"));
		Assert.True(Host.Drew(T(TextosEnum.FR024) + "..."));		// Carregando dados

		// O save da nuvem: recordes locais e a conquista C001
		Plugin("MenuPrincipal", "CarregouSaveGame", "moedas=777\nmaxPontos=500\nmaxDistancia=100\npontosTotais=9000\ndistanciaTotal=50\nconquistas=C001\n");
		Assert.Equal(777, Mundo.Jogador().GetMoedas());
		Assert.Equal(1, Chamadas("GetLeaderboard", Placar(PlacaresSociais.MELHOR_PONTUACAO)));

		// Cada placar: o maior valor fica dos dois lados
		Plugin("MenuPrincipal", "RecebeuLeaderboard", "300");
		Assert.Equal(1, Chamadas("GetLeaderboard", Placar(PlacaresSociais.MELHOR_DISTANCIA)));
		Plugin("MenuPrincipal", "RecebeuLeaderboard", "800");
		Plugin("MenuPrincipal", "RecebeuLeaderboard", "9000");
		Plugin("MenuPrincipal", "RecebeuLeaderboard", "20");
		PlayerInfo info = PlayerInfo.GetPlayerInfo();
		Assert.Equal(new[]{ 500, 800, 9000, 50 }, new[]{ info.GetMaxPontos(), info.GetMaxDistancia(), info.GetPontosTotais(), info.GetDistanciaTotal() });
		Assert.Equal(1, Chamadas("AtualizarLeaderboard", Placar(PlacaresSociais.MELHOR_PONTUACAO), 500));
		Assert.Equal(1, Chamadas("AtualizarLeaderboard", Placar(PlacaresSociais.DISTANCIA_TOTAL), 50));
		Assert.Equal(2, Chamadas("AtualizarLeaderboard"));
		Assert.Equal(1, Chamadas("GetAchievements"));

		// As conquistas: a da nuvem entra aqui, a daqui sobe
		Plugin("MenuPrincipal", "RecebeuAchievements", "gps_c002");
		Assert.Contains("C002", info.conquistas);
		Assert.Equal(1, Chamadas("DesbloquearAchievement", "gps_c001"));
		Assert.Equal(1, Chamadas("DesbloquearAchievement"));
		Assert.False(SocialHelper.Trabalhando());
		Assert.True(SocialHelper.Logado());
		Assert.True(Host.Drew(T(TextosEnum.FR002)));		// De volta à tela inicial
		// Logado, o que se salva sobe também à nuvem
		Clicar("Rate");
		Assert.Contains("jogoAvaliado=1\n", (string)Host.AndroidCalls.Last(c => c.Method == "SalvarJogo").Args[0]);

		// Na abertura seguinte quem entrou entra de novo sem tocar em nada
		Mundo.ZerarEstaticos();
		Host.LoadLevel(Cena.Fase);
		Host.Frame();
		Assert.Equal(1, Chamadas("Setup", true));
		Plugin("MenuPrincipal", "CompletouSetupGoogleGames", "ok");
		Assert.Equal(1, Chamadas("Start"));
		Assert.Empty(Host.Errors);
	}

	// ---- 20: Game Center --------------------------------------------------------------------

	[Fact]
	public void GameCenterEntraESincroniza()
	{
		Mundo.Novo();
		// A conta já tem uma conquista e dois placares no Game Center
		Social.ReportProgress("gps_c003", 100, r => {});
		Social.ReportScore(300, Placar(PlacaresSociais.MELHOR_PONTUACAO), r => {});
		Social.ReportScore(800, Placar(PlacaresSociais.MELHOR_DISTANCIA), r => {});
		PlayerInfo.GetPlayerInfo().SetMaxPontos(500);
		PlayerInfo.GetPlayerInfo().SetDistanciaTotal(113);		// Num placar ainda vazio na conta
		PlayerInfo.GetPlayerInfo().SetPontosTotais(9990);
		PlayerInfo.GetPlayerInfo().conquistas += "C001";		// Ganha só aqui
		Host.Platform = RuntimePlatform.IPhonePlayer;
		Host.LoadLevel(Cena.Fase);
		Host.Frame();

		Assert.True(GameCenterHelper.Logado());
		Assert.True(Opcoes.GetOpcoes().GetSocial());
		Assert.False(GameCenterHelper.Trabalhando());
		PlayerInfo info = PlayerInfo.GetPlayerInfo();
		Assert.Contains("C003", info.conquistas);
		Assert.Equal(800, info.GetMaxDistancia());
		Assert.Equal(500, Host.GameCenterScores[Placar(PlacaresSociais.MELHOR_PONTUACAO)]);		// O recorde daqui subiu
		Assert.Equal(113, Host.GameCenterScores[Placar(PlacaresSociais.DISTANCIA_TOTAL)]);		// Também no placar vazio
		Assert.DoesNotContain(Host.AndroidCalls, c => c.Class.Contains("GamesServices"));

		// As conquistas daqui sobem: a da sincronização e a ganha numa corrida (Scorer, 10.000 pontos)
		Mundo.Jogar();
		Clicar("Pause");
		Clicar("Give up");
		Host.Seconds(1.5f);
		string[] naConta = null;
		Social.LoadAchievements(a => naConta = a.Select(c => c.id).ToArray());
		Assert.Equal(new[]{ "gps_c003", "gps_c001", "gps_c028" }, naConta);
		Assert.Empty(Host.Errors);
	}

	// ---- 21: anúncios -----------------------------------------------------------------------

	[Fact]
	public void AnunciosPedemMostramAlternamESomemQuandoRemovidos()
	{
		Mundo.Novo(RuntimePlatform.Android, TipoAndroid.GOOGLE_PLAY);
		Assert.Equal(1, Chamadas("Setup", "Anuncios", "YOUR_ADMOB_AD_UNIT_ID", true));
		Assert.Equal(0, Chamadas("CarregarBanner"));		// O primeiro pedido vai à rede reserva
		Assert.False(Anuncios.MostrarBanner());

		Plugin("Anuncios", "DeuErro", "ok");		// Falhou: a outra rede
		Assert.Equal(1, Chamadas("CarregarBanner"));
		Plugin("Anuncios", "TemBanner", "ok");
		Assert.True(Anuncios.MostrarBanner());
		Assert.Equal(1, Chamadas("MostrarBanner"));
		Plugin("Anuncios", "ClicouNoBanner", "ok");
		Host.Seconds(0.6f);
		Assert.False(Anuncios.TemBannerDisponivel());

		Plugin("Anuncios", "DeuErro", "ok");		// Falhou de novo: volta à reserva
		Assert.Equal(1, Chamadas("CarregarBanner"));
		Plugin("Anuncios", "DeuErro", "ok");
		Assert.Equal(2, Chamadas("CarregarBanner"));

		// A loja respondeu que a remoção foi comprada: nada mais se pede nem se mostra
		Plugin("Loja", "CompraEfetuada", "remover_anuncios");
		Plugin("Anuncios", "DeuErro", "ok");
		Plugin("Anuncios", "DeuErro", "ok");
		Plugin("Anuncios", "TemBanner", "ok");
		Assert.False(Anuncios.MostrarBanner());
		Assert.Equal(2, Chamadas("CarregarBanner"));
		Assert.Equal(1, Chamadas("MostrarBanner"));
		Assert.Empty(Host.Errors);
	}

	// ---- 22: analytics ----------------------------------------------------------------------

	[Fact]
	public void AnalyticsRecebeTelasEEventos()
	{
		Mundo.Novo(RuntimePlatform.Android, TipoAndroid.GOOGLE_PLAY);
		Assert.Equal(1, Chamadas("Setup", "YOUR_ANALYTICS_TRACKING_ID"));
		Assert.Equal(1, Chamadas("SendScreenView", "Menu Principal"));
		FecharConvite();
		Clicar("btMaisJogos");
		Assert.Equal(1, Chamadas("SendEvent", "Menu Principal", "Botões", "Clique", "Mais Jogos"));
		Assert.Single(Host.OpenedUrls);
		Assert.Empty(Host.Errors);
	}

	// ---- 23: idioma do aparelho -------------------------------------------------------------

	[Fact]
	public void IdiomaDoAparelhoPortugues()
	{
		Mundo.Novo();
		Assert.Equal(1, Chamadas("GetIdioma", "IdiomaHelper"));
		Host.Seconds(3);
		Assert.True(Host.Drew("Touch to play"));
		Plugin("IdiomaHelper", "AlterarIdioma", "pt");
		Assert.Equal(Idioma.PORTUGUESE, Opcoes.GetOpcoes().GetIdioma());
		Assert.False(Host.Drew("Touch to play"));
		Assert.True(Host.Drew(T(TextosEnum.FR002)));
		Assert.Null(GameObject.Find("IdiomaHelper"));
		Assert.Empty(Host.Errors);
	}

	// ---- 24: OUYA e gamepad -----------------------------------------------------------------

	[Fact]
	public void OuyaNavegaPeloControleECompra()
	{
		Mundo.Novo(RuntimePlatform.Android, TipoAndroid.OUYA);
		Assert.Equal(1, Chamadas("IniciarIAP", "Loja"));
		Assert.Null(GameObject.Find("Anuncios"));		// Sem anúncios na OUYA
		Host.Seconds(1);
		// A legenda com o menu fechado: abrir e sair
		Assert.True(Host.Drew(T(TextosEnum.ABRIR_MENU)) && Host.Drew(T(TextosEnum.SAIR)));
		Assert.Contains(Host.Drawn, d => d.Style == "btU");

		// A loja pelo botão e a compra pela OUYA
		Apertar("Fire2");
		Assert.True(MenuLoja.LojaAberta());
		Clicar("esmeraldas_10");
		Assert.Equal(1, Chamadas("ComprarProduto", "esmeraldas_10"));
		Apertar("Back");		// Back fecha a loja, e só ela
		Assert.False(MenuLoja.LojaAberta());
		Assert.True(Host.Drew(T(TextosEnum.ABRIR_MENU)));

		// O menu pelo controle: abre, anda (e dá a volta) e aciona
		Host.Press("Fire1");
		Host.Seconds(0.5f);
		Assert.True(Host.Drew(T(TextosEnum.FECHAR_MENU)));
		Assert.Equal("btStats", GUIGamepad.GetBotaoAtivo());
		Apertar("Horizontal");
		Assert.Equal("btVisual", GUIGamepad.GetBotaoAtivo());
		Apertar("-Horizontal");
		Apertar("-Horizontal");
		Assert.Equal("btCreditos", GUIGamepad.GetBotaoAtivo());
		Host.Press("Jump");
		Host.Frames(3);
		Assert.True(MenuPrincipal.GetInstance().TemSubMenuAberto());
		Assert.NotNull(GameObject.Find("MenuPrincipal").GetComponent(typeof(GUIMenuCreditos)));

		// Back fecha a tela, e a navegação segue do botão que a abriu
		Apertar("Back");
		Assert.False(MenuPrincipal.GetInstance().TemSubMenuAberto());
		Assert.True(Host.Drew(T(TextosEnum.FECHAR_MENU)));
		Assert.Equal("btCreditos", GUIGamepad.GetBotaoAtivo());
		// Na montaria, customizando o camelo blindado, Back só termina a customização
		Mundo.MontarCameloBlindado();
		for (int i = 0; i < 3; i++) Apertar("-Horizontal");
		Host.Press("Jump");
		Host.Seconds(1);
		Clicar(T(TextosEnum.CUSTOMIZAR));
		Apertar("Back");
		Assert.True(Host.Drew(T(TextosEnum.CUSTOMIZAR)));
		Apertar("Back");
		Assert.False(MenuPrincipal.GetInstance().TemSubMenuAberto());
		Assert.Equal("btTransportes", GUIGamepad.GetBotaoAtivo());
		Assert.Empty(Host.Errors);
	}

	// ---- 25: a fase de teste das plataformas ------------------------------------------------

	[Fact]
	public void FaseDasPlataformas()
	{
		Mundo.Novo();
		Host.LoadLevel(CenaPlataformas.Registrar());
		Host.Seconds(0.5f);
		Transform m = GameObject.Find("Mussoumano").transform, caixa = GameObject.Find("Caixa").transform;
		Transform plataforma = GameObject.Find("Plataforma").transform, portao = GameObject.Find("Portao").transform;
		Rigidbody rb = m.GetComponent<Rigidbody>();

		// Anda para a esquerda até a caixa, que barra o caminho
		Host.Hold("-Horizontal");
		Host.Seconds(0.5f);
		Host.Release("-Horizontal");
		Host.Frames(2);
		Assert.InRange(m.position.x, -2f, -1.5f);
		Assert.Equal(270, m.rotation.eulerAngles.y, 1);

		// Carrega a caixa (E segurado), solta e bate nela
		Host.Hold("E");
		Host.Frames(2);
		Assert.Equal(m, caixa.parent);
		Assert.True(caixa.position.y > 0.7f);
		Host.Release("E");
		Host.Seconds(0.5f);
		Assert.Null(caixa.parent);
		Assert.Equal(0.5f, caixa.position.y, 1);
		Host.Press("LeftControl");
		Host.Seconds(0.5f);
		Assert.True(caixa.position.x < -4);

		// Pula andando do começo; o segundo pulo subindo ainda rápido é recusado
		Host.Hold("Horizontal");
		Host.Press("Space");
		Host.Frames(3);
		float subindo = rb.velocity.y;
		Apertar("Space");
		Assert.True(rb.velocity.y < subindo);
		// Cai na plataforma, que cai 1 s depois de pisada
		Host.Seconds(4.2f);
		Assert.InRange(m.position.x, 14f, 22f);
		Assert.Equal(4, m.position.y, 0);
		Host.Seconds(1.5f);
		Assert.True(plataforma.position.y < 2.5f);

		// O portão sobe enquanto o Mussoumano passa pelo sensor e desce depois
		while (m.position.x < 32) Host.Frame();
		Assert.Equal(7, portao.position.y);
		while (m.position.x < 36) Host.Frame();
		Assert.Equal(4, portao.position.y);

		// A parede no fim do chão barra o caminho e não se carrega
		Host.Seconds(1.5f);
		Assert.InRange(m.position.x, 40.5f, 41.2f);
		Apertar("E");
		Transform parede = GameObject.Find("Parede").transform;
		Assert.True(parede.parent == null && parede.collider.enabled);

		// Pulo duplo: no ar, já descendo do impulso, pula de novo
		Host.Release("Horizontal");
		Host.Press("Space");
		Host.Seconds(1.5f);
		float vy = rb.velocity.y;
		Apertar("Space");
		Assert.True(rb.velocity.y > vy + 10);
		Assert.Empty(Host.Errors);
	}

	// ---- 26: cenário ------------------------------------------------------------------------

	[Fact]
	public void Cenario()
	{
		Mundo.Novo();
		// A luz da TV pisca e a câmera do menu balança; a nevasca, que qualquer script liga, vem em até 5 s
		Light luz = GameObject.Find("Luz da TV").GetComponent<Light>();
		ParticleEmitter neve = GameObject.Find("Neve").GetComponent<ParticleEmitter>();
		Transform cam = GameObject.Find("Main Camera").transform;
		Vector3 antes = cam.position;
		float normal = neve.minEmission;
		var intensidades = new System.Collections.Generic.HashSet<float>();
		Neve.SetNevascaAtiva(true);
		for (int i = 0; i < 255; i++){ Host.Frame(); intensidades.Add(luz.intensity); }
		Assert.True(intensidades.Count >= 40);
		Assert.NotEqual(antes, cam.position);
		Assert.Equal(500, neve.minEmission);
		Neve.SetNevascaAtiva(false);
		Host.Seconds(5);
		Assert.Equal(normal, neve.minEmission);

		// A tela do visual aproxima a câmera da cabeça, e Voltar a afasta, mesmo no meio do caminho
		Camera camera = cam.GetComponent<Camera>();
		Host.Click(754, 697);		// a seta abre a barra do menu
		Host.Seconds(1);
		Clicar("Looks");
		Host.Seconds(0.2f);
		Clicar("Back");		// antes de a câmera chegar
		Host.Seconds(1);
		Assert.True(camera.fieldOfView >= 40);
		Clicar("Looks");
		Host.Seconds(1);
		Assert.True(camera.fieldOfView <= 30);
		Assert.Equal(5, cam.rotation.eulerAngles.x, 1);
		Assert.Empty(Host.Errors);
	}

	// ---- regras em que os serviços se apoiam ------------------------------------------------

	[Fact]
	public void GoogleGamesFalhasVoltamAoComecoDaSincronizacao()
	{
		Mundo.Novo(RuntimePlatform.Android, TipoAndroid.GOOGLE_PLAY);
		Host.Seconds(1);
		Clicar(T(TextosEnum.ENTRAR_GOOGLE));
		Plugin("MenuPrincipal", "LogouNoGoogleGames", "ok");
		Plugin("MenuPrincipal", "ErroAoCarregarSaveGame", "erro");		// Falhou: para de trabalhar
		Assert.False(SocialHelper.Trabalhando());

		// Entrar de novo (as opções chamam o mesmo SignIn): conectando, e o login pode falhar
		GoogleGames.SignIn();
		Assert.Equal(2, Chamadas("beginUserInitiatedSignIn"));
		Assert.True(SocialHelper.Trabalhando());
		Host.Frame();
		Assert.True(Host.Drew(T(TextosEnum.FR024) + "..."));
		Plugin("MenuPrincipal", "FalhouAoLogarNoGoogleGames", "erro");
		Assert.False(SocialHelper.Logado());
		Assert.False(SocialHelper.Trabalhando());

		// Logou: recomeça pelo save; um save com '@' não é lido, mas a sincronização segue
		GoogleGames.SignIn();
		Plugin("MenuPrincipal", "LogouNoGoogleGames", "ok");
		Assert.Equal(2, Chamadas("CarregarJogo"));
		Plugin("MenuPrincipal", "CarregouSaveGame", "moedas=999\nemail=a@b\n");
		Assert.NotEqual(999, Mundo.Jogador().GetMoedas());
		Assert.Equal(1, Chamadas("GetLeaderboard"));
		Plugin("MenuPrincipal", "RecebeuLeaderboard", "0");
		Plugin("MenuPrincipal", "NaoRecebeuLeaderboard", "erro");		// Falhou no segundo placar
		Assert.False(SocialHelper.Trabalhando());

		// Entrar de novo recomeça os placares do primeiro
		GoogleGames.SignIn();
		Plugin("MenuPrincipal", "LogouNoGoogleGames", "ok");
		Plugin("MenuPrincipal", "CarregouSaveGame", "");
		Assert.Equal(2, Chamadas("GetLeaderboard", Placar(PlacaresSociais.MELHOR_PONTUACAO)));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void OuyaSaiPeloControle()
	{
		Mundo.Novo(RuntimePlatform.Android, TipoAndroid.OUYA);
		Host.Seconds(1);
		// Os dois bumpers, um segurado e o outro apertado depois, começam a corrida
		Host.Hold("L Bumper");
		Host.Frame();
		Host.Press("R Bumper");
		Host.Seconds(8);
		Host.Release("L Bumper");
		// Numa corrida, Y abre a loja; Back volta à pausa e dela à corrida
		Apertar("Fire2");
		Assert.True(MenuLoja.LojaAberta());
		Apertar("Back");
		Assert.True(MenuInGame.Pausado() && !MenuLoja.LojaAberta());
		Apertar("Back");
		Assert.False(MenuInGame.Pausado());
		// Morrendo sem esmeraldas, Y também; e do fim de jogo Back vai ao título
		for (int i = 0; i < 60 && !Mundo.Jogador().Morrendo(); i++) Host.Seconds(0.5f);
		Apertar("Fire2");
		Assert.True(MenuLoja.LojaAberta());
		Apertar("Back");
		Host.Press("Back");
		Host.Seconds(4);
		Assert.True(Host.Drew(T(TextosEnum.FIM_DE_JOGO)));
		Host.Press("Back");
		Host.Seconds(2);
		Assert.True(Host.Drew(T(TextosEnum.ABRIR_MENU)));

		Apertar("Back");
		Assert.Equal("sairBtNao", GUIGamepad.GetBotaoAtivo());
		Assert.True(Host.Drew(T(TextosEnum.SELECIONAR)) && Host.Drew(T(TextosEnum.CANCELAR)));
		Apertar("Back");		// Back de novo fecha o aviso
		Assert.False(Host.Drew(T(TextosEnum.SIM)));
		Apertar("Back");
		Apertar("Horizontal");
		Assert.Equal("sairBtSim", GUIGamepad.GetBotaoAtivo());
		Host.Press("Jump");
		Host.Frames(5);
		Assert.True(Host.Quit);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ForaDoGooglePlayNadaSeEnviaEOIdiomaSoMudaComPt()
	{
		Mundo.Novo();
		Host.Seconds(1);
		Assert.False(Host.Drew(T(TextosEnum.ENTRAR_GOOGLE)));		// Sem convite
		Clicar("Touch to play");
		Assert.DoesNotContain(Host.AndroidCalls, c => c.Method != "GetIdioma");		// Nem analytics nem anúncios
		Plugin("IdiomaHelper", "AlterarIdioma", "en");
		Assert.Equal(Idioma.ENGLISH, Opcoes.GetOpcoes().GetIdioma());
		Assert.Null(GameObject.Find("IdiomaHelper"));
		Assert.Empty(Host.Errors);
	}
}
