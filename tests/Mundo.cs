using System;
using System.Reflection;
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

	/// <summary>Zera os campos estáticos das classes do jogo e roda de novo os seus inicializadores.</summary>
	public static void ZerarEstaticos()
	{
		foreach (Type t in typeof(GameManager).Assembly.GetTypes())
		{
			if (t.IsGenericTypeDefinition) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer != null) t.TypeInitializer.Invoke(null, null);
		}
	}

	/// <summary>Toca na tela para jogar e espera a introdução acabar: a corrida está andando.</summary>
	public static void Jogar()
	{
		Host.Seconds(3);
		Assert.True(Host.ClickControl("Touch to play"));
		Host.Seconds(8);
		Assert.True(GameManager.GetGameManager().IniciouJogo());
	}

	public static PlayerStatus Jogador()
	{
		return (PlayerStatus)UnityEngine.Object.FindObjectOfType(typeof(PlayerStatus));
	}
}
