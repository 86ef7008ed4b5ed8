using UnityEngine;
using System;

/// <summary>
/// Textos da interface em inglês e português. Cada tabela segue a ordem de TextosEnum, então o
/// valor do enum é o índice do texto.
/// </summary>
[Serializable]
public class Textos {
	
	[NonSerialized]
	private static Textos instancia;
	[NonSerialized]
	private static Idioma idioma;
	
	static readonly string[] ingles = {
		"Loading",	// CARREGANDO
		"Settings",
		"Off",
		"On",
		"Vibrate",
		"Audio",
		"Tips",
		"Economy mode",
		"Language",
		"Coming soon",
		"Stats",	// STATUS
		"Rides",
		"Achievements",
		"More games",
		"Coins",
		"Emeralds",
		"Distance",
		"Score",
		"History",
		"Records",
		"Yes",	// SIM
		"No",
		"Do you really want to quit?",	// FR001: pergunta ao sair
		"Quitting",
		"Touch to play",	// FR002: dica da tela inicial
		"Back",
		"Exit",
		"Open shop",
		"Open menu",
		"Close menu",
		"Select",	// SELECIONAR
		"Press",
		"to play",
		"Cancel",
		"Unknown",
		"Keep playing to discover this achievement.",	// FR003: conquista escondida
		"Credits",
		"Programming",
		"Art and animation",
		"Game design, music and sound",
		"Thank you for playing!",	// FR004: créditos
		"to spend emeralds and revive",	// FR005: reviver com o controle
		"Revive",
		"Get emeralds",
		"Game paused",
		"Resume",
		"Give up",
		"Pause",
		"Give up this run? What you collected is kept.",	// FR006
		"Game over",
		"New record!",	// NOVO_RECORDE
		"Achievements unlocked",
		"Reward",
		"Armoured camel",
		"Level",
		"Your armoured camel gained experience!",	// FR007: tela do camelo no fim de jogo
		"Confirm",
		"Mounted",
		"Mount",
		"Buy",
		"Customize",	// CUSTOMIZAR
		"Skip level",
		"Skip to the next level with emeralds?",	// FR008
		"Skip",
		"Equipped",
		"Equip",
		"Experience",
		"You do not have enough coins.",	// FR009
		"Unavailable",
		"Purchase complete. Thank you!",	// FR010
		"The purchase was not completed.",	// FR011
		"The store is not available right now.",	// FR012
		"Connecting",
		"Working",
		"to get more emeralds",	// FR013: sem esmeraldas para reviver, com o controle
		"to close",
		"Go to menu",
		"Play again",
		"Next",
		"Level up!",	// FR014
		"Shop",	// LOJA
		"Rate",
		"Remove ads",
		"Looks",
		"Wear",
		"Wearing",
		"Tweet about the game to get this item for free!",	// FR015
		"Restore purchases",
		"Purchases restored.",	// FR016
		"No purchases to restore.",	// FR017
		"Free",	// GRATIS
		"Tweet",
		"Sign in",
		"Sign out",
		"Sign in and play online!",	// FR018 a FR023: convite para entrar
		"Save your progress in the cloud",
		"Compete on the leaderboards",
		"Unlock achievements online",
		"When you sign in you can:",
		"You can sign in later in the settings.",
		"Loading data",	// FR024
		"Sign in to see the leaderboards and achievements.",	// FR025
		"Unlock feature",
		"Unlock every look at once!",	// FR026
		"Remove all ads from the game for good!",	// FR027
		"Buy emeralds to revive and skip levels.",	// FR028
		"Buy coins for new looks and rides.",	// FR029
		"Ads",
		"Ads removed. Thank you!",	// FR030
		"Requires level",
	};
	
	static readonly string[] portugues = {
		"Carregando",
		"Configurações",
		"Desligado",
		"Ligado",
		"Vibrar",
		"Áudio",
		"Dicas",
		"Modo econômico",
		"Idioma",
		"Em breve",
		"Status",
		"Montarias",
		"Conquistas",
		"Mais jogos",
		"Moedas",
		"Esmeraldas",
		"Distância",
		"Pontuação",
		"Histórico",
		"Recordes",
		"Sim",
		"Não",
		"Deseja mesmo sair do jogo?",
		"Saindo",
		"Toque para jogar",
		"Voltar",
		"Sair",
		"Abrir loja",
		"Abrir menu",
		"Fechar menu",
		"Selecionar",
		"Pressione",
		"para jogar",
		"Cancelar",
		"Desconhecido",
		"Continue jogando para descobrir esta conquista.",
		"Créditos",
		"Programação",
		"Arte e animação",
		"Game design, música e som",
		"Obrigado por jogar!",
		"para gastar esmeraldas e reviver",
		"Reviver",
		"Obter esmeraldas",
		"Jogo em pausa",
		"Retomar",
		"Desistir",
		"Pausar",
		"Desistir desta partida? O que você coletou fica com você.",
		"Fim de jogo",
		"Novo recorde!",
		"Conquistas alcançadas",
		"Recompensa",
		"Camelo blindado",
		"Nível",
		"Seu camelo blindado ganhou experiência!",
		"Confirmar",
		"Montado",
		"Montar",
		"Comprar",
		"Customizar",
		"Pular nível",
		"Pular para o próximo nível com esmeraldas?",
		"Pular",
		"Equipado",
		"Equipar",
		"Experiência",
		"Você não tem moedas suficientes.",
		"Indisponível",
		"Compra concluída. Obrigado!",
		"A compra não foi concluída.",
		"A loja não está disponível no momento.",
		"Conectando",
		"Trabalhando",
		"para obter mais esmeraldas",
		"para fechar",
		"Ir ao menu",
		"Jogar de novo",
		"Avançar",
		"Subiu de nível!",
		"Loja",
		"Avaliar",
		"Remover anúncios",
		"Visual",
		"Vestir",
		"Vestindo",
		"Tweete sobre o jogo para ganhar este item de graça!",
		"Resgatar compras",
		"Compras resgatadas.",
		"Nenhuma compra para resgatar.",
		"Grátis",
		"Tweetar",
		"Entrar",
		"Sair",
		"Entre e jogue online!",
		"Salvar seu progresso na nuvem",
		"Disputar os placares",
		"Desbloquear conquistas online",
		"Entrando você pode:",
		"Você pode entrar depois nas configurações.",
		"Carregando dados",
		"Entre para ver os placares e as conquistas.",
		"Desbloquear recurso",
		"Desbloqueie todos os visuais de uma vez!",
		"Remova todos os anúncios do jogo para sempre!",
		"Compre esmeraldas para reviver e pular níveis.",
		"Compre moedas para novos visuais e montarias.",
		"Anúncios",
		"Anúncios removidos. Obrigado!",
		"Requer nível",
	};
	
	public static Textos GetInstance(){
		// Na primeira vez vale o idioma das opções (salvas ou o padrão)
		if(instancia == null){
			instancia = new Textos();
			idioma = Opcoes.GetOpcoes().GetIdioma();
		}
		return instancia;
	}
	
	//troca o idioma de todos os textos (também os das conquistas e dos transportes)
	public static void TrocarIdioma(Idioma i){
		GetInstance();
		idioma = i;
	}
	
	public static Idioma GetIdioma(){
		GetInstance();
		return idioma;
	}
	
	public virtual string GetTexto(TextosEnum t){
		return (idioma == Idioma.PORTUGUESE ? portugues : ingles)[(int)t];
	}
	
	/// <summary>
	/// Texto do tweet que dá um visual de graça, já escapado para ir na URL.
	/// </summary>
	public virtual string GetTextoTwitterAcessorios(string nomeTwitter, TipoDeParteMussoumano tipo){
		string texto;
		if(idioma == Idioma.PORTUGUESE)
			texto = "Acabei de ganhar " + (tipo == TipoDeParteMussoumano.COBERTURA ? "a cobertura " : "a roupa ") + nomeTwitter + " de graça! Venha correr comigo.";
		else
			texto = "I just got the " + nomeTwitter + (tipo == TipoDeParteMussoumano.COBERTURA ? " hat" : " outfit") + " for free! Come and run with me.";
		return Uri.EscapeDataString(texto);
	}
}
