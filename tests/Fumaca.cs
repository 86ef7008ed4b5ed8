using UnityEngine;
using Xunit;

public class Fumaca
{
	[Fact]
	public void CorridaAnda()
	{
		Mundo.Novo();
		Mundo.Jogar();
		float d = Mundo.Jogador().GetDistanciaPercorrida();
		Host.Seconds(2);
		Assert.True(Mundo.Jogador().GetDistanciaPercorrida() > d + 5);
	}
}
