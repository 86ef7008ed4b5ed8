using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// As telas do menu principal: cada uma aberta da tela de título pelos toques no que ela
/// desenha, fazendo o seu trabalho e fechando com Voltar.
/// </summary>
public class Menus
{
	static PlayerInfo Info(){ return PlayerInfo.GetPlayerInfo(); }

	// Toca no controle com esse texto ou nome e deixa a tela redesenhar
	static void Tocar(string controle){
		Assert.True(Host.ClickControl(controle), controle);
		Host.Frames(2);
	}

	// Toca no botão sem texto nem nome desse estilo (a aba do menu, a loja do HUD)
	static void TocarEstilo(string estilo){
		GUIDraw d = Host.Drawn.Last(g => g.Kind == "Button" && g.Style == estilo && g.Text == "" && g.Name == null);
		Host.Click(d.Rect.x + d.Rect.width / 2, d.Rect.y + d.Rect.height / 2);
		Host.Frames(2);
	}

	// No Google Play o convite para entrar vem antes do título: X e OK o dispensam
	static void Titulo(bool googlePlay = false){
		if (googlePlay) Mundo.Novo(RuntimePlatform.Android, TipoAndroid.GOOGLE_PLAY); else Mundo.Novo();
		Host.Seconds(2.5f);
		if (!googlePlay) return;
		Tocar("X");
		Tocar("OK");
	}

	// Abre a barra do menu (se fechada) e toca num dos seus botões
	static void Abrir(string botao){
		if (Host.Drawn.Find(g => g.Name == "btStats").Rect.y > 700){
			TocarEstilo("botao");
			Host.Seconds(0.5f);
		}
		Tocar(botao);
	}

	[Fact]
	public void MenuDoTitulo(){
		Mundo.Novo();
		Assert.Contains(Host.Drawn, g => g.Style == "preto");			// Começa no preto e clareia
		Host.Seconds(2.5f);
		Assert.DoesNotContain(Host.Drawn, g => g.Style == "preto");
		Assert.True(Host.Drew("Touch to play"));
		Assert.Equal(723, Host.Drawn.Find(g => g.Name == "btStats").Rect.y);		// A barra fechada

		// A aba abre a barra; com ela aberta, tocar no Mussoumano fecha a barra em vez de jogar
		TocarEstilo("botao");
		Host.Seconds(0.5f);
		Assert.Equal(623, Host.Drawn.Find(g => g.Name == "btStats").Rect.y);
		Assert.False(Host.Drew("Touch to play"));
		TocarEstilo("none");
		Host.Seconds(0.5f);
		Assert.False(GameManager.GetGameManager().IniciouJogo());
		Assert.True(Host.Drew("Touch to play"));

		// O HUD de moedas e esmeraldas abre a loja
		TocarEstilo("botaoLoja");
		Assert.True(MenuLoja.LojaAberta());
		Assert.True(Host.Drew("Shop"));
		Tocar("Back");
		Assert.False(MenuLoja.LojaAberta());

		// Avaliar: fica salvo antes de abrir a loja do aparelho, e o botão some
		Tocar("Rate");
		Assert.Contains("market://details?id=com.examplestudio.MussoumanoGame", Host.OpenedUrls);
		Assert.Equal("1", PlayerPrefs.GetString("jogoAvaliado"));
		Assert.False(Host.Drew("Rate"));
		Assert.False(Host.Drew("More games"));
		Assert.Empty(Host.Errors);

		// No Google Play: o convite para entrar vem antes (o X troca pelo até logo, o OK fecha), e há Mais jogos
		Mundo.Novo(RuntimePlatform.Android, TipoAndroid.GOOGLE_PLAY);
		Host.Seconds(2.5f);
		Assert.True(Host.Drew("Sign in and play online!"));
		Assert.False(Host.Drew("Touch to play"));
		Tocar("X");
		Assert.True(Host.Drew("You can sign in later in the settings."));
		Tocar("OK");
		Tocar("More games");
		Assert.Contains("market://search?q=pub:Example Studio", Host.OpenedUrls);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Loja(){
		Titulo(true);
		TocarEstilo("botaoLoja");
		foreach (string p in new[]{ "esmeraldas_10", "esmeraldas_50", "moedas_5000", "remover_anuncios", "desbloquear_visual" })
			Assert.True(Host.Drew(p), p);
		Assert.True(Host.Drew("10 Emeralds"));
		Assert.True(Host.Drew("US$ 2.99"));

		// A loja do aparelho responde "não pago": nada é dado, e a tela diz
		Tocar("moedas_5000");
		Assert.Contains(Host.AndroidCalls, c => c.Method == "Comprar" && (string)c.Args[0] == "moedas_5000");
		Assert.True(Host.Drew("The purchase was not completed."));
		Assert.Equal(0, Info().GetMoedas());
		Tocar("OK");

		// Paga (só o teste diz): o produto chega, salvo e no HUD
		Host.BillingPaid = true;
		Tocar("esmeraldas_10");
		Assert.True(Host.Drew("Purchase complete. Thank you!"));
		Assert.Equal(10, Info().GetEsmeraldas());
		Assert.Equal("10", PlayerPrefs.GetString("esmeraldas"));
		Tocar("OK");

		// Resgatar: a loja manda de volta o que foi comprado
		Tocar("Restore purchases");
		Assert.Contains(Host.AndroidCalls, c => c.Method == "GetProdutosComprados");
		GameObject.Find("Loja").SendMessage("CompraEfetuada", "remover_anuncios");
		Host.Frame();
		Assert.True(Host.Drew("Ads removed. Thank you!"));
		Assert.True(Info().removeuAds);
		Tocar("OK");
		Tocar("Back");
		Assert.Equal("10", Host.Drawn.Find(g => g.Rect.x == 326).Text);		// O HUD do título
		Assert.False(Host.Drew("Remove ads"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LojaDeUmSoProduto(){
		// Remover anúncios, pelo botão do título: a loja só lista esse produto, e volta a listar todos
		Titulo(true);
		Tocar("Remove ads");
		Assert.True(Host.Drew("remover_anuncios"));
		Assert.False(Host.Drew("esmeraldas_10"));
		Tocar("Back");
		TocarEstilo("botaoLoja");
		Assert.True(Host.Drew("esmeraldas_10"));
		Tocar("Back");

		// Desbloquear o visual, pela tela do visual sem o item: todas as coberturas e roupas
		Host.BillingPaid = true;
		Abrir("Looks");
		Tocar(">");
		Tocar("Unlock feature");
		Assert.True(Host.Drew("desbloquear_visual"));
		Assert.False(Host.Drew("remover_anuncios"));
		Tocar("desbloquear_visual");
		Assert.True(Info().TemVisual("C002") && Info().TemVisual("R002"));
		Tocar("OK");
		Tocar("Back");
		Assert.True(Host.Drew("Wear"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LojaSemLojaDoAparelho(){
		// Fora do Android não há loja: comprar avisa, e não há resgatar
		Titulo();
		TocarEstilo("botaoLoja");
		Assert.False(Host.Drew("Restore purchases"));
		Tocar("moedas_5000");
		Assert.True(Host.Drew("The store is not available right now."));
		Tocar("OK");
		// Uma resposta com um código que a loja não vende não dá nada
		GameObject.Find("Loja").SendMessage("CompraEfetuada", "outro_produto");
		Host.Frame();
		Assert.True(Host.Drew("moedas_5000"));
		Assert.Equal(0, Info().GetMoedas() + Info().GetEsmeraldas());
		Assert.DoesNotContain(Host.AndroidCalls, c => c.Method == "Comprar");
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Status(){
		Titulo(true);
		Info().SetMaxPontos(1234); Info().SetMaxDistancia(567); Info().SetPontosTotais(8901); Info().SetDistanciaTotal(2345);
		Info().AddMoedas(321); Info().AddEsmeraldas(7);
		Abrir("Stats");
		foreach (string v in new[]{ "1234", "567 m", "8901", "2345 m", "321", "7" }) Assert.True(Host.Drew(v), v);
		Tocar("btPlacares");
		Assert.Contains(Host.AndroidCalls, c => c.Method == "MostrarLeaderboards");
		Tocar("Back");
		Assert.True(Host.Drew("btStats"));
		Assert.False(MenuPrincipal.GetInstance().TemSubMenuAberto());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Visual(){
		Titulo();
		Info().AddMoedas(600);
		Info().SetVisualAtivo("R999", TipoDeParteMussoumano.ROUPA);		// Uma roupa salva que não há: a prévia é a primeira roupa
		Abrir("Looks");
		Assert.True(Host.Drew("Turbante") && Host.Drew("Wearing"));
		Tocar("<");									// Dá a volta: do primeiro para o último
		Assert.True(Host.Drew("Coroa"));
		Assert.True(Host.Drew("You do not have enough coins."));
		Assert.False(Host.Drew("Buy"));
		Tocar(">"); Tocar(">");
		Assert.True(Host.Drew("Chapeu de cowboy"));
		Tocar("Buy");
		Assert.Equal(100, Info().GetMoedas());
		Tocar("Wear");
		Assert.True(Host.Drew("Wearing"));
		Assert.Equal("C001", PlayerPrefs.GetString("visualAtivo1"));

		// As roupas; a de graça tweetando, uma vez só e sem moedas
		Tocar("ROUPA");
		Assert.True(Host.Drew("Tunica"));
		Tocar(">");
		Assert.True(Host.Drew("Terno") && Host.Drew("You do not have enough coins."));
		Tocar("Tweet");
		Assert.StartsWith("https://twitter.com/intent/tweet?text=", Host.OpenedUrls.Last());
		Host.Seconds(1.1f);
		Assert.True(Info().TemVisual("R001"));
		Assert.Equal(100, Info().GetMoedas());
		Assert.True(Host.Drew("Wear"));
		Assert.False(Host.Drew("Tweet"));
		Tocar(">");
		Assert.False(Host.Drew("Tweet"));

		// Voltar: o Mussoumano veste de novo a túnica
		Tocar("Back");
		Assert.Equal("Tunica", ((SkinnedMeshRenderer)GameObject.Find("mussoumano").GetComponent(typeof(SkinnedMeshRenderer))).sharedMaterial.name);
		Assert.True(Host.Drew("btVisual"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Transportes(){
		Titulo();
		Info().AddMoedas(1200);
		Abrir("Rides");
		Camera vitrine = (Camera)GameObject.Find("Camera dos Transportes").GetComponent(typeof(Camera));
		Assert.True(vitrine.enabled);
		Tocar("<");									// No primeiro, fica nele
		Assert.True(Host.Drew("Flying Carpet"));
		Tocar("Buy");
		Assert.Equal(700, Info().GetMoedas());
		Tocar("Mount");
		Assert.True(Host.Drew("Mounted"));
		Assert.Equal("T01", PlayerPrefs.GetString("transportePadrao"));
		Assert.Equal("TapeteVoadorController", PlayerPrefs.GetString("controladorPadrao"));
		Tocar(">");
		Assert.True(Host.Drew("Camel") && Host.Drew("You do not have enough coins."));
		Assert.False(Host.Drew("Buy"));
		Tocar("Back");
		Assert.False(vitrine.enabled);
		Assert.False(Host.Drew("Camel"));

		// De volta à vitrine, ela mostra o montado
		Abrir("Rides");
		Assert.True(Host.Drew("Flying Carpet") && Host.Drew("Mounted"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Conquistas(){
		Titulo();
		Info().conquistas = "C001C005";
		Abrir("Achievements");
		// Ganhas com a marca; a escondida ganha mostra o nome
		Assert.Equal(2, Host.Drawn.Count(g => g.Text == "Achievements unlocked"));
		Assert.False(Host.Drew("Unknown"));
		Assert.True(Host.Drew("First Steps"));
		Tocar(">"); Tocar(">"); Tocar(">");
		Assert.True(Host.Drew("Unknown") && Host.Drew("Keep playing to discover this achievement."));
		Assert.True(Host.Drew("<"));
		Tocar("Back");
		Assert.True(Host.Drew("btConquistas"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Opcoes(){
		Titulo(true);
		Abrir("btOptions");
		Tocar("btVibrar"); Tocar("btAudio"); Tocar("btDicas"); Tocar("btModoEconomico");
		Assert.Equal(3, Host.Drawn.Count(g => g.Text == "Off"));
		Assert.Equal(1, Host.Drawn.Count(g => g.Text == "On"));
		Assert.True(AudioListener.pause);
		Assert.Equal(30, Application.targetFrameRate);
		Tocar("btIdioma");
		Assert.True(Host.Drew("Configurações") && Host.Drew("Voltar") && Host.Drew("Português"));

		// Google: entrar, o plugin responde, sair
		Tocar("Entrar");
		Assert.Contains(Host.AndroidCalls, c => c.Method == "Setup");
		GameObject.Find("MenuPrincipal").SendMessage("LogouNoGoogleGames", "");
		Host.Frame();
		Tocar("Sair");
		Assert.Contains(Host.AndroidCalls, c => c.Method == "signOut");
		Assert.True(Host.Drew("Entrar"));
		Tocar("Voltar");
		Assert.True(Host.Drew("Status"));

		// Ao abrir de novo o jogo, as opções voltam como ficaram
		Mundo.ZerarEstaticos();
		Host.LoadLevel(Cena.Fase);
		Host.Seconds(2.5f);
		Abrir("btOptions");
		Assert.True(Host.Drew("Configurações"));
		Assert.Equal(3, Host.Drawn.Count(g => g.Text == "Desligado"));
		Assert.Equal(1, Host.Drawn.Count(g => g.Text == "Ligado"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Creditos(){
		Titulo();
		Abrir("btCreditos");
		Assert.True(Host.Drew("Credits") && Host.Drew("Thank you for playing!") && Host.Drew("1.0"));
		Tocar("Back");
		Assert.True(Host.Drew("btCreditos"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Sair(){
		Titulo();
		Host.Press("Back"); Host.Frames(2);
		Assert.True(Host.Drew("Do you really want to quit?"));
		Tocar("No");
		Assert.True(Host.Drew("Touch to play"));
		Host.Press("Back"); Host.Frames(2);
		Host.Press("Back"); Host.Frames(2);		// Back de novo fecha a pergunta
		Assert.False(Host.Drew("Do you really want to quit?"));
		Host.Press("Back"); Host.Frames(2);
		Tocar("Yes");
		Assert.True(Host.Drew("Quitting..."));
		Host.Frames(2);
		Assert.True(Host.Quit);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void VoltarNoTitulo(){
		// Numa tela aberta, Back não mexe no título: a barra segue aberta
		Titulo();
		Abrir("btCreditos");
		Host.Press("Back"); Host.Seconds(0.5f);
		Tocar("Back");
		Assert.Equal(623, Host.Drawn.Find(g => g.Name == "btStats").Rect.y);
		// Com a barra aberta, Back fecha a barra, sem perguntar
		Host.Press("Back"); Host.Seconds(0.5f);
		Assert.False(Host.Drew("Do you really want to quit?"));
		Assert.Equal(723, Host.Drawn.Find(g => g.Name == "btStats").Rect.y);
		Assert.False(Host.Quit);

		// No Android, pelo toque, Back sai de uma vez
		Titulo(true);
		Host.Press("Back"); Host.Frames(4);
		Assert.True(Host.Quit);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void JogarFechaOsMenus(){
		// Depois das telas usadas, tocar para jogar leva embora o menu, as telas, a loja e a vitrine
		Titulo();
		foreach (string tela in new[]{ "Rides", "Looks", "btOptions", "Achievements" }){ Abrir(tela); Tocar("Back"); }
		TocarEstilo("botao");
		Host.Seconds(0.5f);
		Tocar("Touch to play");
		Host.Seconds(1);
		Assert.False(MenuPrincipal.GetInstance());
		Assert.Null(GameObject.Find("Loja"));
		Assert.Null(GameObject.Find("Grupo dos Transportes"));
		Assert.Null(Object.FindObjectOfType(typeof(SubMenuPrincipal)));
		Assert.Null(Object.FindObjectOfType(typeof(CameraNoMenu)));
		Assert.False(Host.Drew("Back") || Host.Drew("Touch to play"));
		Assert.Empty(Host.Errors);
	}
}
