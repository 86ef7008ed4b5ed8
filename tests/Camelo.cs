using System;
using UnityEngine;
using Xunit;

/// <summary>O camelo blindado: as partes na corrida, a arma, a armadura regenerativa, a customização e a experiência.</summary>
public class Camelo
{
	// Monta o camelo blindado (como o botão Montar deixa o PlayerInfo), equipa as partes e começa a corrida
	static CameloBlindadoController Montar(params string[] partes){
		Transporte t = new Transporte();
		t.codigo = "T09";
		t.SetClasseControlador("CameloBlindadoController");
		PlayerInfo.GetPlayerInfo().SetTransportePadrao(t);
		foreach (string p in partes)
			CameloBlindado.GetCameloBlindado().SetParteCamelo((ParteCamelo)((GameObject)Resources.Load("PartesCamelo/" + p)).GetComponent(typeof(ParteCamelo)));
		Mundo.Jogar();
		return Mundo.Jogador().GetPlayerController() as CameloBlindadoController;
	}

	static void Clicar(string controle){
		Assert.True(Host.ClickControl(controle));
		Host.Frames(2);
	}

	static void Esperar(Func<bool> ate, float segundos){
		for (float s = 0; s < segundos && !ate(); s += Host.Step) Host.Frame();
		Assert.True(ate());
	}

	// Do menu: Montaria, vai até o camelo (o mais caro), compra, monta e abre a customização
	static void AbrirCustomizar(int moedas, int esmeraldas){
		Mundo.Novo();
		PlayerInfo pi = PlayerInfo.GetPlayerInfo();
		pi.AddMoedas(moedas);
		pi.AddEsmeraldas(esmeraldas);
		Host.Seconds(3);
		Host.Click(754, 697);		// a seta abre a barra do menu
		Host.Seconds(1);
		Assert.True(Host.ClickControl("btTransportes"));
		Host.Seconds(1);
		for (int i = 0; i < 8; i++) Clicar(">");
		Assert.True(Host.Drew("Armoured Camel"));
		Clicar("Buy");
		Clicar("Mount");
		Clicar("Customize");
	}

	[Fact]
	public void CorreComAResistenciaDaArmaduraEquipada()
	{
		Mundo.Novo();
		CameloBlindadoController c = Montar("ARC001");
		Assert.Equal(3, c.GetResistencia());
		Assert.Equal(3, c.GetMaxResistencia());
		Assert.Equal("AC000", c.GetArma().cod);		// sem arma: nada tira o caixote da frente
		// A armadura segura a batida: perde um ponto e segue no camelo
		Esperar(() => c.GetResistencia() < 3, 12);
		Host.Seconds(0.5f);
		Assert.Equal(2, c.GetResistencia());
		Assert.Same(c, Mundo.Jogador().GetPlayerController());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ArmaAtiraNoObstaculoAFrenteERecarrega()
	{
		Mundo.Novo();
		CameloBlindadoController c = Montar("AC001");		// com a armadura de couro: uma batida só
		ArmaCamelo arma = c.GetArma();
		Minigun giro = arma.GetComponent<Minigun>();
		Assert.Equal(10, arma.GetNumTiros());
		// O primeiro obstáculo posto (um caixote baixo) leva o tiro e não chega a bater
		Esperar(() => arma.GetNumTiros() < 10, 12);
		Host.Seconds(2);
		Assert.Equal(1, c.GetResistencia());
		Assert.Same(c, Mundo.Jogador().GetPlayerController());
		// Com tiros a minigun gira, e o som segue o giro
		Assert.True(giro.canos.animation.IsPlaying("minigun"));
		Assert.Equal(0.3f, arma.audio.volume, 1);
		// Um alvo duro à frente gasta os tiros (sem outros obstáculos no caminho); então a arma recarrega
		GameObject alvo = new GameObject("Alvo");
		alvo.AddComponent<BoxCollider>();
		Obstaculo o = alvo.AddComponent<Obstaculo>();
		o.resistencia = 50;
		Host.Frame();
		alvo.SetActive(true);		// o obstáculo se esconde no primeiro Start
		for (int i = 0; i < 300 && arma.GetNumTiros() > 0; i++){
			alvo.transform.position = arma.transform.position + Vector3.right * 4;
			GameManager.GetGameManager().DestruirObstaculos();
			Host.Frame();
		}
		Assert.Equal(41, o.resistencia);
		UnityEngine.Object.Destroy(alvo);
		Assert.True(arma.GetTempoRestanteParaCarregar() > 0);
		// Sem tiros a minigun para de girar em 4 s, e a fumaça com ela
		for (int i = 0; i < 32; i++){
			GameManager.GetGameManager().DestruirObstaculos();
			Host.Seconds(0.5f);
			if (i == 9) Assert.False(giro.fumaca.emit || giro.canos.animation.IsPlaying("minigun"));
		}
		Assert.Equal(10, arma.GetNumTiros());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ArmaduraRegenerativaRecuperaUmPonto()
	{
		Mundo.Novo();
		CameloBlindadoController c = Montar("AC001", "ARC001", "EC001");
		c.PerdeResistencia();		// o que a batida faz
		Host.Seconds(9);
		Assert.Equal(2, c.GetResistencia());
		Host.Seconds(1.5f);
		Assert.Equal(3, c.GetResistencia());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void CustomizarCompraEquipaEPulaNivel()
	{
		AbrirCustomizar(23000, 12);
		CameloBlindado cb = CameloBlindado.GetCameloBlindado();
		CustomizacoesCamelo vitrine = (CustomizacoesCamelo)UnityEngine.Object.FindObjectOfType(typeof(CustomizacoesCamelo));
		Clicar("proximaParte");
		Assert.True(Host.Drew("Minigun"));
		Clicar("Buy");
		Assert.Equal(1000, PlayerInfo.GetPlayerInfo().GetMoedas());
		Assert.Equal("AC000", cb.GetParteCod(TipoDeParteCamelo.ARMA));
		Clicar("Equip");
		Assert.Equal("AC001", cb.GetParteCod(TipoDeParteCamelo.ARMA));
		// Pular nível: 10 esmeraldas do nível 1 ao 2, a experiência sobe ao mínimo dele
		Clicar("Skip level");
		Clicar("Skip");
		Assert.Equal(2, cb.GetNivel());
		Assert.Equal(2400, cb.GetExperiencia());
		Assert.Equal(2, PlayerInfo.GetPlayerInfo().GetEsmeraldas());
		// Ao voltar, a vitrine mostra as partes equipadas: a minigun fica
		Clicar("Back");
		Assert.Equal("AC001", vitrine.GetArma().cod);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SemNivelOuSaldoNaoCompra()
	{
		AbrirCustomizar(21500, 9);		// sobram 1500 moedas
		Clicar("proximaParte");
		Assert.True(Host.Drew("You do not have enough coins."));
		Assert.False(Host.ClickControl("Buy"));
		Clicar("ARMADURA");
		Clicar("proximaParte");
		Assert.True(Host.Drew("Requires level 2"));
		Assert.False(Host.ClickControl("Buy"));
		Clicar("Skip level");
		Assert.False(Host.ClickControl("Skip"));
		Assert.True(Host.Drew("Get emeralds"));
		Assert.Equal(1, CameloBlindado.GetCameloBlindado().GetNivel());
		Assert.Equal(1500, PlayerInfo.GetPlayerInfo().GetMoedas());
		Assert.Equal("ARC000", CameloBlindado.GetCameloBlindado().GetPartesCompradas(TipoDeParteCamelo.ARMADURA));
		Assert.Empty(Host.Errors);
	}
}
