/*
 * Looks up achievement names and descriptions in two flat tables. The Portuguese table is used
 * when Textos reports that language, and the English one otherwise. The code is parsed as an
 * EnumTextosConquistas member, and that member's value gives the pair: the name at twice the
 * value, the description right after it. GUIMenuConquistas calls GetNome and GetDescricao for each
 * visible row, so every code it passes must be a member name.
 */
using UnityEngine;
using System;

/// <summary>
/// Nome e descrição de cada conquista nos dois idiomas, pelo código do XML (C001 a C034, os nomes
/// de EnumTextosConquistas). As tabelas têm o par nome, descrição na ordem do enum.
/// </summary>
[Serializable]
public class TextosConquistas : MonoBehaviour {
	
	/// <summary>
	/// Holds thirty-four name and description pairs, 68 strings in all. The comma after the last
	/// pair is allowed by C# and adds no entry.
	/// </summary>
	static readonly string[] ingles = {
		"First Steps", "Run more than 500 m in one run.",
		"Warming Up", "Run more than 1,000 m in one run.",
		"Marathoner", "Run more than 2,000 m in one run.",
		"Night Runner", "Run more than 3,000 m in one run.",
		"Unstoppable", "Run more than 5,000 m in one run.",
		"Pocket Change", "Collect more than 100 coins in one run.",
		"Coin Collector", "Collect more than 250 coins in one run.",
		"Full Pockets", "Collect more than 500 coins in one run.",
		"Golden Run", "Collect more than 1,000 coins in one run.",
		"Rescuer", "Free a latifa in one run.",
		"Desert Hero", "Free 3 latifas in one run.",
		"Liberator", "Free 5 latifas in one run.",
		"Shiny!", "Collect an emerald in one run.",
		"Gem Hunter", "Collect 3 emeralds in one run.",
		"Emerald Mine", "Collect 5 emeralds in one run.",
		"No Second Chances", "Run 1,500 m without reviving.",
		"Flawless", "Run 3,000 m without reviving.",
		"Immortal", "Run 4,000 m without reviving.",
		"Double Rescue", "Free 2 latifas in a row.",
		"Triple Rescue", "Free 3 latifas in a row.",
		"Nobody Left Behind", "Free 5 latifas in a row.",
		"Savings", "Collect more than 1,000 coins in all.",
		"Treasurer", "Collect more than 10,000 coins in all.",
		"Tycoon", "Collect more than 50,000 coins in all.",
		"Wanderer", "Run more than 10,000 m in all.",
		"Desert Crosser", "Run more than 50,000 m in all.",
		"Around the World", "Run more than 100,000 m in all.",
		"Scorer", "Score more than 10,000 points in all.",
		"Point Master", "Score more than 100,000 points in all.",
		"Legend", "Score more than 1,000,000 points in all.",
		"Gem Pouch", "Collect more than 10 emeralds in all.",
		"Jeweller", "Collect more than 50 emeralds in all.",
		"Emerald Baron", "Collect more than 100 emeralds in all.",
		"Emerald King", "Collect more than 250 emeralds in all.",
	};
	
	/// <summary>
	/// Must keep the same 34 pairs in the same order as the English table, because both are read
	/// with a single index.
	/// </summary>
	static readonly string[] portugues = {
		"Primeiros passos", "Corra mais de 500 m em uma partida.",
		"Aquecendo", "Corra mais de 1.000 m em uma partida.",
		"Maratonista", "Corra mais de 2.000 m em uma partida.",
		"Corredor da noite", "Corra mais de 3.000 m em uma partida.",
		"Imparável", "Corra mais de 5.000 m em uma partida.",
		"Trocados", "Colete mais de 100 moedas em uma partida.",
		"Colecionador", "Colete mais de 250 moedas em uma partida.",
		"Bolsos cheios", "Colete mais de 500 moedas em uma partida.",
		"Corrida de ouro", "Colete mais de 1.000 moedas em uma partida.",
		"Salvador", "Liberte uma latifa em uma partida.",
		"Herói do deserto", "Liberte 3 latifas em uma partida.",
		"Libertador", "Liberte 5 latifas em uma partida.",
		"Brilhante!", "Colete uma esmeralda em uma partida.",
		"Caçador de gemas", "Colete 3 esmeraldas em uma partida.",
		"Mina de esmeraldas", "Colete 5 esmeraldas em uma partida.",
		"Sem segunda chance", "Corra 1.500 m sem reviver.",
		"Impecável", "Corra 3.000 m sem reviver.",
		"Imortal", "Corra 4.000 m sem reviver.",
		"Resgate duplo", "Liberte 2 latifas seguidas.",
		"Resgate triplo", "Liberte 3 latifas seguidas.",
		"Ninguém fica para trás", "Liberte 5 latifas seguidas.",
		"Poupança", "Colete mais de 1.000 moedas no total.",
		"Tesoureiro", "Colete mais de 10.000 moedas no total.",
		"Magnata", "Colete mais de 50.000 moedas no total.",
		"Andarilho", "Corra mais de 10.000 m no total.",
		"Travessia do deserto", "Corra mais de 50.000 m no total.",
		"Volta ao mundo", "Corra mais de 100.000 m no total.",
		"Pontuador", "Faça mais de 10.000 pontos no total.",
		"Mestre dos pontos", "Faça mais de 100.000 pontos no total.",
		"Lenda", "Faça mais de 1.000.000 de pontos no total.",
		"Bolsinha de gemas", "Colete mais de 10 esmeraldas no total.",
		"Joalheiro", "Colete mais de 50 esmeraldas no total.",
		"Barão das esmeraldas", "Colete mais de 100 esmeraldas no total.",
		"Rei das esmeraldas", "Colete mais de 250 esmeraldas no total.",
	};
	
	//índice do par na tabela do idioma em uso
	int Indice(string codigo){
		// Enum.Parse matches the member name exactly, case included, and also accepts a numeric
		// string as the value. A member with value 2 gives 4, so the name is at 4 and the
		// description at 5. Text that names no member throws ArgumentException. A value of 34 or
		// more falls past the table's end.
		return 2 * (int)Enum.Parse(typeof(EnumTextosConquistas), codigo);
	}
	
	public virtual string GetNome(string codigo){
		// Any language other than PORTUGUESE falls back to the English table.
		return (Textos.GetIdioma() == Idioma.PORTUGUESE ? portugues : ingles)[Indice(codigo)];
	}
	
	public virtual string GetDescricao(string codigo){
		// The description sits right after the name, at the odd index.
		return (Textos.GetIdioma() == Idioma.PORTUGUESE ? portugues : ingles)[Indice(codigo) + 1];
	}
}
