using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Um mundo novo para cada teste, como se o jogo abrisse de novo: zera os estáticos do jogo (o
/// processo dos testes é um só), reinicia o host e monta a fase com o mesmo construtor do exemplo.
/// </summary>
public static class Mundo
{
	public static void Novo(RuntimePlatform plataforma = RuntimePlatform.LinuxPlayer, TipoAndroid loja = TipoAndroid.GOOGLE_PLAY)
	{
		ZerarEstaticos();
		Host.Reset();
		Host.Platform = plataforma;
		GameInfo.tipoAndroid = loja;
		UnityEngine.Random.seed = 1;
		Host.LoadLevel(Cena.Registrar());
		Host.Frame();
	}

	// Os valores iniciais dos estáticos do jogo, guardados na primeira vez
	static List<(FieldInfo, object)> iniciais;

	/// <summary>Põe os campos estáticos das classes do jogo de volta como eram quando o processo começou.</summary>
	public static void ZerarEstaticos()
	{
		if (iniciais == null)
		{
			iniciais = new List<(FieldInfo, object)>();
			foreach (Type t in typeof(GameManager).Assembly.GetTypes())
			{
				if (t.IsGenericTypeDefinition) continue;
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) iniciais.Add((f, f.GetValue(null)));
			}
		}
		foreach ((FieldInfo f, object v) in iniciais)
			f.SetValue(null, v is Array a ? a.Clone() : v);
	}

	/// <summary>Toca na tela para jogar e espera a introdução acabar: a corrida está andando.</summary>
	public static void Jogar()
	{
		Host.Seconds(3);
		Assert.True(Host.ClickControl("Touch to play"));
		Host.Seconds(8);
		Assert.True(GameManager.GetGameManager().IniciouJogo());
	}

	/// <summary>O camelo blindado comprado e montado, como a vitrine dos transportes deixa.</summary>
	public static void MontarCameloBlindado()
	{
		Transporte camelo = new Transporte { codigo = "T09" };
		camelo.SetClasseControlador("CameloBlindadoController");
		PlayerInfo.GetPlayerInfo().AddTransporteAdquirido("T09");
		PlayerInfo.GetPlayerInfo().SetTransportePadrao(camelo);
	}

	public static PlayerStatus Jogador()
	{
		return (PlayerStatus)UnityEngine.Object.FindObjectOfType(typeof(PlayerStatus));
	}
}
