using UnityEngine;
using System;

/// <summary>
/// Nome e descrição de cada transporte nos dois idiomas, pelo código do XML (T01 a T09, os nomes
/// de EnumTextosTransportes). As tabelas têm o par nome, descrição na ordem do enum.
/// </summary>
[Serializable]
public class TextosTransportes : MonoBehaviour {
	
	static readonly string[] ingles = {
		"Flying Carpet", "A magic ride over the desert sand.",
		"Camel", "Runs and jumps, and can jump once more in the air.",
		"Cloud", "Floats on its own. Hold to sink lower.",
		"Rocket Kibe", "Hold to blast off and climb into the sky.",
		"Esfiha", "Hold to climb. Let go to come back down.",
		"Hover Board", "Hold to rise. It never touches the ground.",
		"Zombie Camel", "A tough camel that takes several hits before it falls.",
		"Mamilos Ship", "Tough, and it shoots the obstacles ahead.",
		"Armoured Camel", "Armour and weapons that you choose. It levels up as it runs.",
	};
	
	static readonly string[] portugues = {
		"Tapete Voador", "Um passeio mágico sobre a areia do deserto.",
		"Camelo", "Corre e pula, e pode pular mais uma vez no ar.",
		"Nuvem", "Flutua sozinha. Segure para descer.",
		"Kibe Tunado", "Segure para decolar e subir aos céus.",
		"Esfiha", "Segure para subir. Solte para descer.",
		"Skate Voador", "Segure para subir. Ele nunca toca o chão.",
		"Camelo Zumbi", "Um camelo resistente que aguenta vários golpes antes de cair.",
		"Nave Mamilos", "Resistente, e atira nos obstáculos à frente.",
		"Camelo Blindado", "Armadura e armas à sua escolha. Sobe de nível enquanto corre.",
	};
	
	//índice do par na tabela do idioma em uso
	int Indice(string codigo){
		return 2 * (int)Enum.Parse(typeof(EnumTextosTransportes), codigo);
	}
	
	public virtual string GetNome(string codigo){
		return (Textos.GetIdioma() == Idioma.PORTUGUESE ? portugues : ingles)[Indice(codigo)];
	}
	
	public virtual string GetDescricao(string codigo){
		return (Textos.GetIdioma() == Idioma.PORTUGUESE ? portugues : ingles)[Indice(codigo) + 1];
	}
}
