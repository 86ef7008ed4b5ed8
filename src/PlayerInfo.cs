/*
 * One lazily created instance is shared by every screen through GetPlayerInfo, and its first use
 * loads all progress and options. Salvar writes each field through Gravar, which both stores it in
 * PlayerPrefs and appends it to the cloud text, so the keys in Salvar and in CarregarProgresso
 * must match. CarregarDadosExternos turns a cloud save into a dictionary that Ler reads instead of
 * PlayerPrefs for a single load. The default transport and the camelo blindado are rebuilt from
 * their stored codes on every load.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Dados do jogador que sobrevivem entre as partidas: saldos, recordes, compras, visuais,
/// transportes, camelo blindado e opções. Carregado do PlayerPrefs no primeiro uso.
/// Cada valor fica no PlayerPrefs como texto, numa chave própria (números e bools 0/1 em texto).
/// O save da nuvem é o mesmo progresso em linhas "chave=valor" separadas por '\n' (as opções
/// ficam só no aparelho); CarregarDadosExternos lê esse texto de volta.
/// </summary>
[System.Serializable]
public class PlayerInfo {

	/// <summary>
	/// The single shared instance. It is created and loaded on the first GetPlayerInfo call and is
	/// never reset here.
	/// </summary>
	private static PlayerInfo playerInfo;
	
	private PlayerStatus playerStatus;
	
	//saldos
	private int moedas;
	private int esmeraldas;
	
	//recordes e totais
	private int maxPontos;
	private int maxDistancia;
	private int pontosTotais;
	private int distanciaTotal;
	private int moedasTotais;
	private int esmeraldasTotais;
	
	//ultima partida (PlayerStatus preenche no fim da partida)
	public int moedasColetadas;
	public int esmeraldasColetadas;
	public int latifas;
	public int distancia;
	public int distanciaSemReviver;
	
	public string conquistas = string.Empty; //códigos das conquistas, um atrás do outro
	public bool jogoAvaliado;
	public bool removeuAds;
	
	//visuais e transportes comprados: ";cod1;cod2;"
	private string visuaisAdquiridos = ";";
	private string transportesAdquiridos = ";";
	private string[] visuaisAtivos = new string[System.Enum.GetValues(typeof(TipoDeParteMussoumano)).Length];
	public bool pegouItemGratis; //já ganhou o visual grátis tweetando
	
	private Transporte transportePadrao;
	
	private string dadosNuvem; //texto montado pelo Salvar para a nuvem
	private Dictionary<string, string> dadosExternos; //lidos no lugar do PlayerPrefs ao carregar da nuvem
	
	public static PlayerInfo GetPlayerInfo(){
		if(playerInfo == null){
			playerInfo = new PlayerInfo();
			playerInfo.Carregar();
		}
		return playerInfo;
	}
	
	//o PlayerStatus do jogador na cena
	public virtual PlayerStatus GetPlayerStatus(){
		// Unity's overloaded truth test treats a destroyed PlayerStatus as missing, so after a
		// scene change the next call searches the scene again.
		if(!playerStatus) playerStatus = Object.FindObjectOfType(typeof(PlayerStatus)) as PlayerStatus;
		return playerStatus;
	}
	
	//saldos: o que entra conta também nos totais da carreira
	public virtual void AddMoedas(int q){ moedas += q; moedasTotais += q; }
	/// <summary>
	/// Spending goes through here and leaves moedasTotais unchanged. A negative amount passed to
	/// AddMoedas would lower the total as well, unlike AddEsmeraldas.
	/// </summary>
	public virtual void RemoveMoedas(int q){ moedas -= q; }
	public virtual void AddEsmeraldas(int q){
		esmeraldas += q;
		if(q > 0) esmeraldasTotais += q; //pagar com AddEsmeraldas(-q) não diminui o total
	}
	public virtual int GetMoedas(){ return moedas; }
	public virtual int GetEsmeraldas(){ return esmeraldas; }
	
	public virtual int GetMaxPontos(){ return maxPontos; }
	public virtual void SetMaxPontos(int vl){ maxPontos = vl; }
	public virtual int GetMaxDistancia(){ return maxDistancia; }
	public virtual void SetMaxDistancia(int vl){ maxDistancia = vl; }
	public virtual int GetPontosTotais(){ return pontosTotais; }
	public virtual void SetPontosTotais(int vl){ pontosTotais = vl; }
	public virtual int GetDistanciaTotal(){ return distanciaTotal; }
	public virtual void SetDistanciaTotal(int vl){ distanciaTotal = vl; }
	public virtual int GetMoedasTotais(){ return moedasTotais; }
	public virtual int GetEsmeraldasTotais(){ return esmeraldasTotais; }
	
	public virtual int GetMoedasColetadas(){ return moedasColetadas; }
	public virtual int GetEsmeraldasColetadas(){ return esmeraldasColetadas; }
	
	//visuais
	public virtual void AddVisualAdquirido(string codigo){ visuaisAdquiridos += codigo + ";"; }
	/// <summary>
	/// Both lists start and end with ';', and the code is wrapped in ';' before searching, so a
	/// code cannot match part of a longer one. With ";C000;R000;", TemVisual("C00") is false.
	/// </summary>
	public virtual bool TemVisual(string codigo){ return visuaisAdquiridos.Contains(";" + codigo + ";"); }
	/// <summary>
	/// Indexed by the enum member's int value. A part with nothing stored reads as an empty code.
	/// </summary>
	public virtual string GetVisualAtivo(TipoDeParteMussoumano tipo){ return visuaisAtivos[(int)tipo]; }
	public virtual void SetVisualAtivo(string codigo, TipoDeParteMussoumano tipo){ visuaisAtivos[(int)tipo] = codigo; }
	public virtual void PegouGratis(){ pegouItemGratis = true; }
	
	//transportes: codigo vazio é a pé
	public virtual void AddTransporteAdquirido(string codigo){ transportesAdquiridos += codigo + ";"; }
	public virtual bool TemTransporte(string codigo){ return transportesAdquiridos.Contains(";" + codigo + ";"); }
	public virtual Transporte GetTransportePadrao(){ return transportePadrao; }
	public virtual void SetTransportePadrao(Transporte t){ transportePadrao = t; }
	
	public virtual void Salvar(bool nuvem){
		// The cloud text is rebuilt from empty on every save, with lines in the same order as the
		// Gravar calls.
		dadosNuvem = string.Empty;
		Gravar("moedas", moedas);
		Gravar("esmeraldas", esmeraldas);
		Gravar("maxPontos", maxPontos);
		Gravar("maxDistancia", maxDistancia);
		Gravar("pontosTotais", pontosTotais);
		Gravar("distanciaTotal", distanciaTotal);
		Gravar("moedasTotais", moedasTotais);
		Gravar("esmeraldasTotais", esmeraldasTotais);
		Gravar("conquistas", conquistas);
		Gravar("jogoAvaliado", Utilidades.BooleanToInt(jogoAvaliado));
		Gravar("removeuAds", Utilidades.BooleanToInt(removeuAds));
		Gravar("visuaisAdquiridos", visuaisAdquiridos);
		// The keys are visualAtivo followed by the enum index, for example visualAtivo0, which is
		// what CarregarProgresso reads back.
		for(int i = 0; i < visuaisAtivos.Length; i++) Gravar("visualAtivo" + i, visuaisAtivos[i]);
		Gravar("pegouItemGratis", Utilidades.BooleanToInt(pegouItemGratis));
		Gravar("transportesAdquiridos", transportesAdquiridos);
		// CarregarProgresso always builds a transportePadrao. The controller is stored by class
		// name so that the load can restore it through SetClasseControlador.
		Gravar("transportePadrao", transportePadrao.codigo);
		Gravar("controladorPadrao", transportePadrao.GetClasseControlador().Name);
		
		//camelo blindado
		CameloBlindado cb = CameloBlindado.GetCameloBlindado();
		Gravar("cbNivel", cb.GetNivel());
		Gravar("cbExperiencia", cb.GetExperiencia());
		Gravar("cbArmas", cb.GetPartesCompradas(TipoDeParteCamelo.ARMA));
		Gravar("cbArmaduras", cb.GetPartesCompradas(TipoDeParteCamelo.ARMADURA));
		Gravar("cbEspeciais", cb.GetPartesCompradas(TipoDeParteCamelo.ESPECIAL));
		Gravar("cbArma", cb.GetParteCod(TipoDeParteCamelo.ARMA));
		Gravar("cbArmadura", cb.GetParteCod(TipoDeParteCamelo.ARMADURA));
		Gravar("cbEspecial", cb.GetParteCod(TipoDeParteCamelo.ESPECIAL));
		
		//opções: só no aparelho
		Opcoes o = Opcoes.GetOpcoes();
		// The options are six ';'-joined fields, in the order Carregar reads them back, with the
		// language stored as its enum number. They go straight to PlayerPrefs and never enter the
		// cloud text.
		PlayerPrefs.SetString("opcoes", o.GetVibrarEmInt() + ";" + o.GetAudioEmInt() + ";" + (int)o.GetIdioma() + ";"
			+ o.GetDicasEmInt() + ";" + o.GetModoEconomicoEmInt() + ";" + o.GetSocialEmInt());
		// PlayerPrefs.Save writes the keys to disk now instead of waiting for the application to
		// quit.
		PlayerPrefs.Save();
		
		// The upload happens only when asked for and only while signed in to GoogleGames. The
		// local save above happens either way.
		if(nuvem && GoogleGames.Logado()) GoogleGames.SaveGame(dadosNuvem);
	}
	
	//lê o texto do save da nuvem (o que o Salvar mandou) e fica com ele
	public virtual void CarregarDadosExternos(string dados){
		// Lines with no '=', or with '=' first, are skipped. A later duplicate key overwrites an
		// earlier one. The value keeps everything after the first '=', so "conquistas=a=b" stores
		// "a=b".
		dadosExternos = new Dictionary<string, string>();
		foreach(string linha in dados.Split('\n')){
			int i = linha.IndexOf('=');
			if(i > 0) dadosExternos[linha.Substring(0, i)] = linha.Substring(i + 1);
		}
		// The order matters. The dictionary is filled before CarregarProgresso so that Ler reads
		// from it, and it is cleared right after so later loads use PlayerPrefs again.
		// Salvar(false) then writes the loaded values locally without sending them back to the
		// cloud.
		CarregarProgresso();
		dadosExternos = null;
		Salvar(false);
		if(GetPlayerStatus()) GetPlayerStatus().CarregarDados();
	}
	
	private void Carregar(){
		CarregarProgresso();
		string[] o = PlayerPrefs.GetString("opcoes", string.Empty).Split(';');
		// Options are applied only when all six fields are present. With no stored row, Split
		// gives a single empty field, so whatever Opcoes already holds is kept.
		if(o.Length == 6) Opcoes.SetOpcoes(new Opcoes(o[0] == "1", o[1] == "1", (Idioma)int.Parse(o[2]), o[3] == "1", o[4] == "1", o[5] == "1"));
	}
	
	private void CarregarProgresso(){
		moedas = LerInt("moedas");
		esmeraldas = LerInt("esmeraldas");
		maxPontos = LerInt("maxPontos");
		maxDistancia = LerInt("maxDistancia");
		pontosTotais = LerInt("pontosTotais");
		distanciaTotal = LerInt("distanciaTotal");
		moedasTotais = LerInt("moedasTotais");
		esmeraldasTotais = LerInt("esmeraldasTotais");
		conquistas = Ler("conquistas", string.Empty);
		jogoAvaliado = LerInt("jogoAvaliado") == 1;
		removeuAds = LerInt("removeuAds") == 1;
		Anuncios.SetRemoveuAds(removeuAds);
		visuaisAdquiridos = Ler("visuaisAdquiridos", ";C000;R000;");
		//a cobertura e a roupa iniciais (C000 e R000) já vêm com o jogo
		for(int i = 0; i < visuaisAtivos.Length; i++) visuaisAtivos[i] = Ler("visualAtivo" + i, string.Empty);
		// The loop above leaves missing keys empty. These two lines reread cobertura and roupa
		// with the starting codes as their fallback.
		visuaisAtivos[(int)TipoDeParteMussoumano.COBERTURA] = Ler("visualAtivo" + (int)TipoDeParteMussoumano.COBERTURA, "C000");
		visuaisAtivos[(int)TipoDeParteMussoumano.ROUPA] = Ler("visualAtivo" + (int)TipoDeParteMussoumano.ROUPA, "R000");
		pegouItemGratis = LerInt("pegouItemGratis") == 1;
		transportesAdquiridos = Ler("transportesAdquiridos", ";");
		// A new Transporte is built on every load, and the controller class falls back to
		// MussoumanoController when none is stored.
		transportePadrao = new Transporte();
		transportePadrao.codigo = Ler("transportePadrao", string.Empty);
		transportePadrao.SetClasseControlador(Ler("controladorPadrao", "MussoumanoController"));
		
		// A missing or zero cbNivel means no stored camel, and CameloBlindado.GetPadrao is called
		// instead. Otherwise the camel is rebuilt from its bought parts, equipped parts, level and
		// experience.
		if(LerInt("cbNivel") > 0)
			CameloBlindado.SetCameloBlindado(new CameloBlindado(Ler("cbArmaduras", string.Empty), Ler("cbArmas", string.Empty), Ler("cbEspeciais", string.Empty),
				Ler("cbArmadura", string.Empty), Ler("cbArma", string.Empty), Ler("cbEspecial", string.Empty), LerInt("cbNivel"), LerInt("cbExperiencia")));
		else
			CameloBlindado.GetPadrao();
	}
	
	//grava no PlayerPrefs e acrescenta a linha do save da nuvem
	private void Gravar(string chave, object vl){
		// Every value is stored as text, ints included, which is why LerInt parses it back. A null
		// vl makes ToString throw.
		PlayerPrefs.SetString(chave, vl.ToString());
		// Each line is key=value followed by a newline, the format that CarregarDadosExternos
		// splits.
		dadosNuvem += chave + "=" + vl + "\n";
	}
	
	private string Ler(string chave, string padrao){
		// While a cloud save is being loaded, a key it lacks gives the default, not the
		// PlayerPrefs value.
		if(dadosExternos != null) return dadosExternos.ContainsKey(chave) ? dadosExternos[chave] : padrao;
		return PlayerPrefs.GetString(chave, padrao);
	}
	
	/// <summary>
	/// A missing key reads as "0", giving 0. A stored value that is not an integer makes int.Parse
	/// throw and stops the load.
	/// </summary>
	private int LerInt(string chave){ return int.Parse(Ler(chave, "0")); }
}
