using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>As telas da corrida: pausa, loja da corrida e tela de pontos.</summary>
public class TelasDaCorrida
{
	static void Clicar(string t){ Assert.True(Host.ClickControl(t)); Host.Frames(2); }

	// Pausa e desiste: a corrida acaba e a tela de pontos mostra a interface
	static void Desistir(){ Clicar("Pause"); Clicar("Give up"); Host.Seconds(1.5f); Assert.True(Host.Drew("Game over")); }

	static PlayerInfo Info(){ return PlayerInfo.GetPlayerInfo(); }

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
	public void ComprarEsmeraldasAoMorrerParaAContagem()
	{
		Mundo.Novo();
		Mundo.Jogar();
		for (int i = 0; i < 60 && !Mundo.Jogador().Morrendo(); i++) Host.Seconds(0.5f);
		Host.Seconds(1);
		Clicar("Get emeralds");
		Host.Seconds(5);		// Com a loja aberta o tempo para reviver não corre
		Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(TelaDePontos)));
		Assert.Empty(Host.Errors);
	}

	// A regra de cada tipo de conquista: com os números da partida e da carreira acima de todos os
	// valores, só as de latifas seguidas (que contam resgates de verdade) ficam de fora
	[Fact]
	public void CadaTipoDeConquistaSeGanhaPeloSeuNumero()
	{
		Mundo.Novo();
		Info().SetPontosTotais(1000000);
		Mundo.Jogar();
		PlayerStatus p = Mundo.Jogador();
		for (int i = 0; i < 60000; i++){ p.AddMoeda(); if (i < 300) p.AddEsmeralda(); if (i < 10) p.AddLatifa(); }		// como os itens fazem
		p.rigidbody.useGravity = false;
		p.transform.position += new Vector3(110000, 0, 0);
		Host.Frame();
		Desistir();
		Conquista[] cs = ((SistemaConquistas)GameManager.GetGameManager().GetComponent(typeof(SistemaConquistas))).GetConquistas();
		Assert.All(cs, c => Assert.Equal(c.tipo != "latifas_seguidas", Info().conquistas.Contains(c.codigo)));
		// A tela delas mostra cada uma (o prêmio, "+N") dentro dos 1280 x 720
		Clicar("Next");
		Assert.Equal(cs.Count(c => c.tipo != "latifas_seguidas"), Host.Drawn.Count(g => g.Text.StartsWith("+")));
		Assert.All(Host.Drawn.Where(g => g.Style != "boxBgTransparente"), g => Assert.True(g.Rect.x >= 0 && g.Rect.x + g.Rect.width <= 1280 && g.Rect.y >= 0 && g.Rect.y + g.Rect.height <= 720, g.Text));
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
		Mundo.MontarCameloBlindado();
		CameloBlindado cb = CameloBlindado.GetCameloBlindado();
		cb.AddExperiencia(2390);		// Quase no nível 2
		Info().SetPontosTotais(9990);
		Mundo.Jogar();
		CorrerAteOFim();
		Assert.True(cb.GetExperiencia() - 2390 < Info().distancia);		// Só o trecho montado no camelo conta
		Clicar("Next");
		Assert.True(Host.Drew("Achievements unlocked"));
		Clicar("Next");
		Assert.True(Host.Drew("Armoured camel") && Host.Drew("Level 1"));
		Host.Seconds(3);
		Assert.True(Host.Drew("Level 2") && Host.Drew("Level up!"));
		Assert.True(Host.Drew("Experience: " + cb.GetExperiencia() + " / " + ExperienciaCamelo.GetExperienciaNecessaria(3)));		// Tudo o que foi salvo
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
