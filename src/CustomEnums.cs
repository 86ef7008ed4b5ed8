/*
 * Declares the serializable enums used as codes and kinds throughout the game. No member has an
 * explicit value, so each member's integer is its position counting from 0. The CONTAGEM member
 * that ends several enums therefore equals the number of members declared before it. Inserting,
 * removing or reordering a member shifts every later value and changes what a stored integer maps
 * to, and the number inside a code name does not by itself give its value.
 */
using System;

[Serializable]
public enum BotoesOUYA
{
	O,
	U,
	Y,
	A,
	L1,
	L2,
	R1,
	R2,
	/// <summary>
	/// Value 8, placed after the eight other members.
	/// </summary>
	NENHUM,
}

[Serializable]
public enum CodigoDicas
{
	/// <summary>
	/// Declared in order, so DI000 through DI013 hold 0 through 13, and there is no count member.
	/// </summary>
	DI000,
	DI001,
	DI002,
	DI003,
	DI004,
	DI005,
	DI006,
	DI007,
	DI008,
	DI009,
	DI010,
	DI011,
	DI012,
	DI013,
}

[Serializable]
public enum CodigosAcessorios
{
	C000,
	C001,
	C002,
	C003,
	C004,
	C005,
	C006,
	C007,
	/// <summary>
	/// Holds 8, not 9, because C008 is declared further down.
	/// </summary>
	C009,
	C010,
	C011,
	C012,
	C013,
	C014,
	C015,
	C016,
	C017,
	C018,
	C019,
	C020,
	R000,
	R001,
	R002,
	R003,
	R004,
	R005,
	R006,
	R007,
	R008,
	R009,
	R010,
	R011,
	R012,
	R013,
	R014,
	R015,
	R016,
	R017,
	R018,
	R019,
	C027,
	/// <summary>
	/// Declared here, so its value is 41 and not 8.
	/// </summary>
	C008,
	C028,
	C025,
	C026,
	C029,
	C022,
	R020,
	R023,
	R022,
	R029,
	R026,
	R021,
	R025,
	C031,
	R030,
	R031,
	C033,
	C034,
	R027,
	R024,
	R028,
	R032,
	R033,
	R034,
	C023,
	C021,
	C032,
	C030,
	C024,
	/// <summary>
	/// Value 70, the number of members above it.
	/// </summary>
	CONTAGEM,
}

[Serializable]
public enum CodigosPartes
{
	EC000,
	EC001,
	EC002,
	EC003,
	EC004,
	AC000,
	AC001,
	AC002,
	AC003,
	AC004,
	ARC000,
	ARC001,
	ARC002,
	ARC003,
	ARC004,
	ARC005,
	ARC006,
	ARC007,
	ARC008,
	ARC009,
	/// <summary>
	/// Value 20: five EC, five AC and ten ARC members.
	/// </summary>
	CONTAGEM,
}

[Serializable]
public enum EnumTextosConquistas
{
	/// <summary>
	/// Holds 0, so each member's integer is one less than the number in its name.
	/// </summary>
	C001,
	C002,
	C003,
	C004,
	C005,
	C006,
	C007,
	C008,
	C009,
	C010,
	C011,
	C012,
	C013,
	C014,
	C015,
	C016,
	C017,
	C018,
	C019,
	C020,
	C021,
	C022,
	C023,
	C024,
	C025,
	C026,
	C027,
	C028,
	C029,
	C030,
	C031,
	C032,
	C033,
	C034,
	/// <summary>
	/// Value 34.
	/// </summary>
	CONTAGEM,
}

[Serializable]
public enum EnumTextosTransportes
{
	/// <summary>
	/// Holds 0, and CONTAGEM below is 9.
	/// </summary>
	T01,
	T02,
	T03,
	T04,
	T05,
	T06,
	T07,
	T08,
	T09,
	CONTAGEM,
}

[Serializable]
public enum EstadoSincronizacao
{
	/// <summary>
	/// Value 0, so it is the default of any field of this type.
	/// </summary>
	NAO_SINCRONIZADO,
	SINCRONIZANDO_PLACARES,
	SINCRONIZANDO_CONQUISTAS,
	SINCRONIZANDO_SAVE,
	SINCRONIZADO,
	CONECTANDO,
}

[Serializable]
public enum Idioma
{
	ENGLISH,
	PORTUGUESE,
}

[Serializable]
public enum NomePlacar
{
	PONTOS,
	DISTANCIA,
	MOEDAS,
	ESMERALDAS,
	LATIFAS,
}

[Serializable]
public enum PlacaresSociais
{
	MELHOR_PONTUACAO,
	MELHOR_DISTANCIA,
	PONTUACAO_TOTAL,
	DISTANCIA_TOTAL,
}

[Serializable]
public enum TelasFimDeJogo
{
	PLACARES,
	CONQUISTAS,
	CAMELO_BLINDADO,
}

[Serializable]
public enum TextosEnum
{
	CARREGANDO,
	CONFIGURACOES,
	DESLIGADO,
	LIGADO,
	VIBRAR,
	AUDIO,
	DICAS,
	MODO_ECONOMICO,
	IDIOMA,
	EM_BREVE,
	STATUS,
	MONTARIA,
	CONQUISTAS,
	MAIS_JOGOS,
	MOEDAS,
	ESMERALDAS,
	DISTANCIA,
	PONTUACAO,
	HISTORICO,
	RECORDES,
	SIM,
	NAO,
	/// <summary>
	/// FR codes are mixed in with other members, so FR001 holds 22.
	/// </summary>
	FR001,
	SAINDO,
	FR002,
	VOLTAR,
	SAIR,
	ABRIR_LOJA,
	ABRIR_MENU,
	FECHAR_MENU,
	SELECIONAR,
	PRESSIONE,
	PARA_JOGAR,
	CANCELAR,
	DESCONHECIDO,
	FR003,
	CREDITOS,
	FUNCAO_TORNERIO,
	FUNCAO_ZALNOTRO,
	FUNCOES_NORNEREL,
	FR004,
	FR005,
	REVIVER,
	ADQUIRIR_ESMERALDAS,
	JOGO_EM_PAUSA,
	RETOMAR,
	DESISTIR,
	PAUSAR,
	FR006,
	FIM_DE_JOGO,
	NOVO_RECORDE,
	CONQUISTAS_ALCANCADAS,
	RECOMPENSA,
	CAMELO_BLINDADO,
	NIVEL,
	FR007,
	CONFIRMAR,
	MONTADO,
	MONTAR,
	COMPRAR,
	CUSTOMIZAR,
	PULAR_NIVEL,
	FR008,
	PULAR,
	EQUIPADO,
	EQUIPAR,
	EXPERIENCIA,
	FR009,
	INDISPONIVEL,
	FR010,
	FR011,
	FR012,
	CONECTANDO,
	TRABALHANDO,
	FR013,
	PARA_FECHAR,
	IR_AO_MENU,
	JOGAR_DE_NOVO,
	AVANCAR,
	FR014,
	LOJA,
	AVALIAR,
	REMOVER_ADS,
	VISUAL,
	VESTIR,
	VESTINDO,
	FR015,
	RESGATAR_COMPRAS,
	FR016,
	FR017,
	GRATIS,
	TWEETAR,
	ENTRAR_GOOGLE,
	SAIR_GOOGLE,
	FR018,
	FR019,
	FR020,
	FR021,
	FR022,
	FR023,
	FR024,
	FR025,
	DESBLOQUEAR_RECURSO,
	FR026,
	FR027,
	FR028,
	FR029,
	ANUNCIOS,
	FR030,
	REQUER_NIVEL,
	/// <summary>
	/// Value 110, the number of members above it.
	/// </summary>
	CONTAGEM,
}

[Serializable]
public enum TipoAndroid
{
	GOOGLE_PLAY,
	SAMSUNG_APPS,
	OUYA,
	NAO_ANDROID,
}

[Serializable]
public enum TipoDeFalaMussoumano
{
	PASSAR_PERTO_OBSTACULO,
	MORRER,
	MORRENDO,
	RIMAR,
	RIMAR_CAMELO,
	PULAR,
	PEGANDO_MOEDAS,
	BATER,
	REVIVER,
	RIMAR_TAPETE,
	RIMAR_LATIFAS,
	RIMAR_ESMERALDAS,
	RIMAR_KIBE_TUNADO,
	RIMAR_CAMELO_BLINDADO,
	RIMAR_SKATE_VOADOR,
	RIMAR_NAVE_MAMILOS,
}

[Serializable]
public enum TipoDeParteCamelo
{
	ARMA,
	ARMADURA,
	ESPECIAL,
}

[Serializable]
public enum TipoDeParteMussoumano
{
	/// <summary>
	/// Value 0, so it is the default of a field of this type.
	/// </summary>
	NENHUMA,
	COBERTURA,
	ROUPA,
	OCULOS,
	SAPATOS,
}

[Serializable]
public enum TipoItem
{
	/// <summary>
	/// Value 0, so a field that is never assigned reads as this member.
	/// </summary>
	INDEFINIDO,
	MOEDA,
	ESMERALDA,
	LATIFA,
	TRANSPORTE,
	IMA,
}

[Serializable]
public enum TipoProduto
{
	ESMERALDAS,
	MOEDAS,
	ADS,
	DESBLOQUEAR_VISUAL,
}

[Serializable]
public enum TocarSomAoCriar
{
	NORMAL,
	AT_POINT,
	NAO_TOCAR,
}
