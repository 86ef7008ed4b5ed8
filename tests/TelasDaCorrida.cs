using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Os textos e dados (issue 5) e as telas da corrida: pausa, loja da corrida e tela de pontos (issue 7).</summary>
public class TelasDaCorrida
{
	static void Clicar(string t){ Assert.True(Host.ClickControl(t)); Host.Frames(2); }

	// Pausa e desiste: a corrida acaba e a tela de pontos mostra a interface
	static void Desistir(){ Clicar("Pause"); Clicar("Give up"); Host.Seconds(1.5f); Assert.True(Host.Drew("Game over")); }

	static PlayerInfo Info(){ return PlayerInfo.GetPlayerInfo(); }

	[Fact]
	public void TrocarOIdiomaMudaAsPalavrasDaTela()
	{
		Mundo.Novo();
		Host.Seconds(3);
		Assert.True(Host.Drew("Touch to play"));
		Textos.TrocarIdioma(Idioma.PORTUGUESE);
		Host.Frame();
		Assert.False(Host.Drew("Touch to play"));
		Clicar("Toque para jogar");
		Host.Seconds(8);
		Clicar("Pausar");
		Assert.True(Host.Drew("Jogo em pausa") && Host.Drew("Retomar") && Host.Drew("Desistir"));
		Textos.TrocarIdioma(Idioma.ENGLISH);
		Host.Frame();
		Assert.True(Host.Drew("Game paused") && Host.Drew("Resume"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ConquistasCarregamComTextosETiposQueOJogoTesta()
	{
		Mundo.Novo();
		SistemaConquistas s = new GameObject("Conquistas").AddComponent<SistemaConquistas>();
		Host.Frame();
		Conquista[] cs = s.GetConquistas();
		Assert.Equal(Enum.GetNames(typeof(EnumTextosConquistas)).Take((int)EnumTextosConquistas.CONTAGEM), cs.Select(c => c.codigo));
		foreach (Conquista c in cs){
			string nome = s.GetTextosConquistas().GetNome(c.codigo);
			Textos.TrocarIdioma(Idioma.PORTUGUESE);
			Assert.NotEqual(nome, s.GetTextosConquistas().GetNome(c.codigo));
			Assert.NotEmpty(s.GetTextosConquistas().GetDescricao(c.codigo));
			Textos.TrocarIdioma(Idioma.ENGLISH);
			Assert.NotEmpty(nome);
			Assert.NotEmpty(c.GetCodigoSocial());
			Assert.True(c.premio > 0);
		}
		// Com todos os números da carreira e da partida no alto, só as de latifas seguidas (que contam resgates
		// de verdade) ficam de fora: um tipo que o ChecarSeConquistou não testa nunca seria ganho
		PlayerInfo p = Info();
		p.latifas = p.moedasColetadas = p.esmeraldasColetadas = p.distancia = p.distanciaSemReviver = 10000000;
		p.AddMoedas(10000000); p.AddEsmeraldas(10000000); p.SetPontosTotais(10000000); p.SetDistanciaTotal(10000000);
		Conquista[] ganhas = s.ChecarSeConquistou();
		Assert.All(cs.Except(ganhas), c => Assert.Equal("latifas_seguidas", c.tipo));
		Assert.Equal(10, cs.Select(c => c.tipo).Distinct().Count());
		Assert.Null(s.ChecarSeConquistou());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TransportesCarregamEmOrdemDePrecoComControladores()
	{
		Mundo.Novo();
		Host.Seconds(3);
		Host.Click(750, 690);		// A seta que abre a barra do menu
		Host.Seconds(1);
		Clicar("Rides");
		var precos = new System.Collections.Generic.List<int>();
		var nomes = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 9; i++){
			precos.Add(int.Parse(Host.Drawn.Single(d => d.Style == "textoMedioGrandeDireita").Text));
			nomes.Add(Host.Drawn.Single(d => d.Style == "textoMedioGrandeCentro").Text);
			Clicar(">");
		}
		Assert.Equal("Flying Carpet", nomes[0]);
		Assert.Equal(9, nomes.Distinct().Count());
		Assert.Equal(precos.OrderBy(x => x), precos);
		Textos.TrocarIdioma(Idioma.PORTUGUESE);		// O nome do último, o camelo blindado, no outro idioma
		Host.Frame();
		Assert.True(Host.Drew("Camelo Blindado"));
		var ts = (Transporte[])typeof(MenuTransportes).GetField("transportes", BindingFlags.NonPublic | BindingFlags.Instance)
			.GetValue(UnityEngine.Object.FindObjectOfType(typeof(MenuTransportes)));
		Assert.All(ts, t => Assert.True(typeof(PlayerController).IsAssignableFrom(t.GetClasseControlador())));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PausarParaACorridaERetomarAFazSeguir()
	{
		Mundo.Novo();
		Host.Seconds(3);
		Assert.False(Host.Drew("Pause"));		// No menu não há pausa
		Mundo.Jogar();
		Clicar("Pause");
		Assert.True(Host.Drew("Game paused") && Host.Drew("Records"));
		float d = Mundo.Jogador().GetDistanciaPercorrida();
		Host.Seconds(2);
		Assert.Equal(d, Mundo.Jogador().GetDistanciaPercorrida());
		Clicar("Resume");
		Assert.False(MenuInGame.Pausado());
		Host.Seconds(1);
		Assert.True(Mundo.Jogador().GetDistanciaPercorrida() > d + 5);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DesistirMostraOsPlacaresDaCorridaComOsNovosRecordes()
	{
		Mundo.Novo();
		Info().SetMaxDistancia(100000);		// Um recorde de distância de antes
		Mundo.Jogar();
		Host.Seconds(3);
		Desistir();
		Assert.Equal(1, Time.timeScale);
		Assert.False(MenuInGame.Pausado() || Host.Drew("Pause"));
		Placar[] p = Placar.GetPlacarFinal();
		Assert.True(p[(int)NomePlacar.PONTOS].Highscore() && !p[(int)NomePlacar.DISTANCIA].Highscore());
		Assert.True(Host.Drew(p[0].GetValor().ToString()) && Host.Drew(p[1].GetValor() + " m"));
		// Um "novo recorde" na linha de cada placar que bateu o seu
		var linhas = Host.Drawn.Where(g => g.Text == "New record!").Select(g => (int)(g.Rect.y - 130) / 80);
		Assert.Equal(Enumerable.Range(0, 5).Where(i => p[i].Highscore()), linhas);
		Assert.Equal(p[0].GetValor(), Info().GetMaxPontos());
		Assert.Equal(p[(int)NomePlacar.MOEDAS].GetValor(), Info().GetMoedas());		// O que coletou fica
		Assert.False(Host.Drew("Next") || Host.Drew("Back"));		// Nada mais a mostrar
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LojaAbreDoHUDDaCorridaEFecharVoltaAPausa()
	{
		Mundo.Novo();
		Mundo.Jogar();
		GUIDraw bt = Host.Drawn.Last(g => g.Style == "botaoLoja");
		Host.Click(bt.Rect.x + 5, bt.Rect.y + 5);
		Host.Frames(2);
		Assert.True(MenuLoja.LojaAberta() && MenuInGame.Pausado() && Host.Drew("Shop"));
		Assert.False(Host.Drew("Pause"));
		Assert.NotNull(GameObject.Find("Loja(Clone)"));		// A loja do menu sumiu com ele
		Clicar("Back");
		Assert.False(MenuLoja.LojaAberta());
		Clicar("Shop");		// Agora da caixa da pausa
		Assert.True(MenuLoja.LojaAberta());
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(MenuLoja)));
		Clicar("Back");
		float d = Mundo.Jogador().GetDistanciaPercorrida();
		Clicar("Resume");
		Host.Seconds(1);
		Assert.True(Mundo.Jogador().GetDistanciaPercorrida() > d + 5);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ComprarEsmeraldasAoMorrerParaAContagemEDeixaReviver()
	{
		Mundo.Novo(RuntimePlatform.Android, TipoAndroid.GOOGLE_PLAY);
		Clicar("X");		// O convite para entrar no Google Play Games
		Clicar("OK");
		Mundo.Jogar();
		for (int i = 0; i < 60 && !Mundo.Jogador().Morrendo(); i++) Host.Seconds(0.5f);
		Host.Seconds(1);
		Clicar("Get emeralds");
		Host.Seconds(5);		// Com a loja aberta o tempo para reviver não corre
		Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(TelaDePontos)));
		Host.BillingPaid = true;
		Clicar("esmeraldas_10");
		Assert.Equal(10, Info().GetEsmeraldas());
		Clicar("Back");
		Clicar("Resume");
		Clicar("Revive");
		Host.Seconds(2);
		Assert.False(Mundo.Jogador().Morrendo());
		Assert.Equal(9, Mundo.Jogador().GetEsmeraldas());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ConquistasGanhasPagamOPremioUmaVezSo()
	{
		Mundo.Novo();
		string arquivo = Path.Combine(Path.GetTempPath(), "prefs-telas-" + Guid.NewGuid());
		Host.PrefsFile = arquivo;
		Info().SetPontosTotais(9990);		// Perto dos 10.000 pontos da conquista C028
		Mundo.Jogar();
		Desistir();
		Assert.Equal(Placar.GetPlacarFinal()[(int)NomePlacar.MOEDAS].GetValor() + 100, Info().GetMoedas());
		Clicar("Next");
		Assert.True(Host.Drew("Achievements unlocked") && Host.Drew("Scorer") && Host.Drew("+100"));
		// Outra partida na mesma sessão
		int moedas = Info().GetMoedas();
		Clicar("Play again");
		Host.Seconds(8);
		Desistir();
		Assert.False(Host.Drew("Next"));
		Assert.Equal(moedas + Placar.GetPlacarFinal()[(int)NomePlacar.MOEDAS].GetValor(), Info().GetMoedas());
		// O jogo aberto de novo, com o que foi salvo
		moedas = Info().GetMoedas();
		Mundo.ZerarEstaticos();
		Host.Reset();
		Host.PrefsFile = arquivo;
		Host.LoadLevel(Cena.Registrar());
		Host.Frame();
		Mundo.Jogar();
		Desistir();
		Assert.False(Host.Drew("Next"));
		Assert.Equal(moedas + Placar.GetPlacarFinal()[(int)NomePlacar.MOEDAS].GetValor(), Info().GetMoedas());
		File.Delete(arquivo);
		Assert.Empty(Host.Errors);
	}

	// Corre no camelo blindado sem pular até a corrida acabar: ele bate, se perde, e o Mussoumano bate a pé
	static void CorrerAteOFim(){
		for (int i = 0; i < 120 && !Host.Drew("Game over"); i++) Host.Seconds(0.5f);
		Assert.True(Host.Drew("Game over"));
	}

	[Fact]
	public void AvancarEVoltarPassamPelasTelasQueTemOQueMostrar()
	{
		Mundo.Novo();
		Transporte camelo = new Transporte { codigo = "T09" };
		camelo.SetClasseControlador("CameloBlindadoController");
		Info().AddTransporteAdquirido("T09");
		Info().SetTransportePadrao(camelo);
		CameloBlindado.GetCameloBlindado().AddExperiencia(2390);		// Quase no nível 2
		Info().SetPontosTotais(9990);
		Mundo.Jogar();
		CorrerAteOFim();
		Clicar("Next");
		Assert.True(Host.Drew("Achievements unlocked"));
		Clicar("Next");
		Assert.True(Host.Drew("Armoured camel") && Host.Drew("Level 1"));
		Host.Seconds(3);
		Assert.True(Host.Drew("Level 2") && Host.Drew("Level up!"));
		Assert.False(Host.Drew("Next"));
		Clicar("Back");
		Assert.True(Host.Drew("Achievements unlocked"));
		Clicar("Back");
		Assert.True(Host.Drew("Game over"));
		Assert.False(Host.Drew("Back"));
		// Sem conquista nova a tela delas fica de fora
		Clicar("Play again");
		CorrerAteOFim();
		Clicar("Next");
		Assert.True(Host.Drew("Armoured camel"));
		Clicar("Back");
		Assert.True(Host.Drew("Game over"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void IrAoMenuMostraOTituloEJogarDeNovoPulaOMenu()
	{
		Mundo.Novo();
		Mundo.Jogar();
		Desistir();
		GameManager antes = GameManager.GetGameManager();
		Clicar("Go to menu");
		Host.Seconds(3);
		Assert.NotSame(antes, GameManager.GetGameManager());
		Assert.True(Host.Drew("Touch to play"));
		Assert.False(GameManager.GetGameManager().IniciouJogo());
		Mundo.Jogar();
		Desistir();
		antes = GameManager.GetGameManager();
		Clicar("Play again");
		Assert.NotSame(antes, GameManager.GetGameManager());
		Host.Seconds(3);
		Assert.False(Host.Drew("Touch to play"));
		Assert.True(GameManager.GetGameManager().IniciouJogo());		// Sem tocar em nada
		Host.Seconds(3);
		Assert.False(GameManager.TentouDeNovo());
		Assert.True(Host.Drew("Pause"));
		Assert.Empty(Host.Errors);
	}
}
