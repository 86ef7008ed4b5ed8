using System;
using UnityEngine;

[System.Serializable]
public class GameCenterHelper : MonoBehaviour {

	private static bool setupOk=false;											//Caso todos os componentes tenham sido instaciados
	private static bool logado=false;											//Retorna se o jogador esta logado na Game Center
	private static UnityEngine.SocialPlatforms.ILeaderboard placar;				//Placar sendo obtido
	private static EstadoSincronizacao estado;									//Salva o estado atual da sincronizacao 
	
	/// <summary>
	/// True only in CONECTANDO or a SINCRONIZANDO_* state.
	/// </summary>
	public static bool Trabalhando (){											//Retorna se o GameCenter esta trabalhando ou nao (util para saber se eh caso de mostrar a pagina de conquistas ou esperar o carregamento das conquistas)
		return estado==EstadoSincronizacao.NAO_SINCRONIZADO || estado==EstadoSincronizacao.SINCRONIZADO ? false : true;
	}
		
	public static bool Logado (){												//Retorna se o jogador esta logado ou nao
		return logado;	
	}
	/// <summary>
	/// Runs once. setupOk is set even if sign-in later fails, so a second call does not retry. The
	/// state must be CONECTANDO before Authenticate so the callback goes on to Sincronizar.
	/// </summary>
	public static void Setup (){												//Inicializar o plugin
		if(!setupOk){															//Caso o setup ainda nao tenha sido realizado
			estado=EstadoSincronizacao.CONECTANDO;								//Seta o estado do GameCenter para conectando (importante para o funcionamento da iniciazacao do plugin pela Tela Principal)
			Social.localUser.Authenticate(ProcessAuthentication);							//Authentica o jogador, caso ele nao esteja logado sera solicitado o email e senha. Apos este passo eh chamada a funcao ProcessAuthentication que aciona a Sincronizacao
			setupOk=true;														//Caso o unico componente a ser instanciado seja este seta que o componente foi instanciado					
		}
	}
	/// <summary>
	/// A success callback starts a sync only from NAO_SINCRONIZADO or CONECTANDO, so one arriving
	/// mid-sync does not restart it.
	/// </summary>
	private static void ProcessAuthentication (bool success)  {		//Funcao chamada apos tentar logar na Game Center (automatico ou instanciado pelo jogador)
		if(success){															//Caso tenha conseguido logar-se
			Opcoes.GetOpcoes().SetSocial(true);									//Seta que a rede social foi ativada
			logado=true;														//Seta que o jogador esta logado
			if(estado==EstadoSincronizacao.NAO_SINCRONIZADO || estado==EstadoSincronizacao.CONECTANDO){							//Se o estado do GameSocial for NAO_SINCRONIZADO ou CONECTANDO
				Sincronizar();													//Sincroniza o GameCenter
			}
		}else{																	//Caso nao tenha conseguido logar-se seta social para desativado e prossegue sincronizando
			Opcoes.GetOpcoes().SetSocial(false);								//Seta que a rede social esta desativada
			logado=false;														//Seta que o jogador nao esta logado no GameCenter  
			estado=EstadoSincronizacao.NAO_SINCRONIZADO;									//Seta que o GameSocial ainda nao esta sincronizado
		}			
	}
	
	/// <summary>
	/// placar is assigned only by CarregarPlacares, so call this only after that has run.
	/// </summary>
	public static string GetPlacarId() {								//Retorna o ID do placar sendo sincronizado no momento
		return placar.id;	
	}
							
	/// <summary>
	/// The chain starts only when a MenuPrincipal instance exists; otherwise the state is left as
	/// it was.
	/// </summary>
	private static void Sincronizar (){										//Funcao de sincronizacao que verifica em que momento a sincronizacao esta ocorrendo e executa o proximo passo da sincronizao
		if(MenuPrincipal.GetInstance())											//Se a Tela do Menu Principal tiver sido Criada e instanciada (se o jogador decidir manualmente sincronizar e ele poderar sincronizar )
			CarregarConquistas();												//Caso a Tela Principal tenha sido criada comece sincronizando pelas conquistas
	}
	
	/// <summary>
	/// When not logged in the score is dropped; nothing is queued for later.
	/// </summary>
	public static void AtualizarPlacar (string id,int pontos){			//Atualiza o placarID com os pontos 
		if(logado)																//Se estiver logado
			Social.ReportScore( pontos, id, AtualizarPlacarCallback);				//Reporta o Placar para o GameCenter executando o callback assim que a atualizacao for concluida
	}
	private static void AtualizarPlacarCallback	(	bool res 	) 											//Tratamento da funcalback da atualizacao do placar
	{
																	//Nao eh necessario fazer nenhum tratamento
	}
	public static void DesbloquearConquista ( string id ){								//Desbloqueia uma conquista no GameCenter passando seu codigo
		// A progress of 100 reports the achievement as fully unlocked.
		if(logado)																//Se estiver logado
			Social.ReportProgress( id, 100.0f, DesbloquearConquistaRetorno );				//Reporta o Progresso de uma conquistas para o GameCenter, executa o callback assim que a atualizacao for concluida
	}
	private static void DesbloquearConquistaRetorno	(	bool res 	) {		//Tratamento do callback da atualizacao de uma conquista
																			//Nao eh necessario fazer nenhum tratamento
	}	
	public static void MostrarPlacares (){									//Mostra a tela de placares da game center
		if(logado)																//Se estiver logado
			Social.ShowLeaderboardUI();											//Mostra a tela de placares do GameCenter
	}
	
	public static void MostrarConquistas (){								//Mostra a tela de Conquistas do GameCenter
		if(logado)																//Se estiver logado
			Social.ShowAchievementsUI();										//Mostra a tela de conquistas do GameCenter
	}
	
	public static void CarregarConquistas (){								//Carrega as conquistas do jogador na RedeSocial
		estado=EstadoSincronizacao.SINCRONIZANDO_CONQUISTAS;									//Seta o estado da sincronizacao
		Social.LoadAchievements(CarregarConquistasCallback);						//Carrega as conquistas do jogador e aciona a funcao ao termino, a funcao verifica se a conquista foi desbloqueada ou nao para mostrar na Tela Principal
	}
	
	private static void CarregarConquistasCallback				(		
		UnityEngine.SocialPlatforms.IAchievement[] achievements
	){																			
		// Every returned id is appended with no separator, for example "a1" and "b2" give "a1b2".
		// A null or empty result goes to NaoRecebeuAchievements("ok").
		string ids=String.Empty;											//Variavel para guardar as conquistas que foram desbloqueadas
		if(!Equals(achievements,null) && achievements.Length>0){
			foreach(UnityEngine.SocialPlatforms.IAchievement a in achievements)
				ids=ids+a.id;													//Guarda as conquistas que foram desbloqueadas no GameCenter
		}
		
		MenuPrincipal telaPrincipal;										//Guarda uma referencia para o objeto TelaPricipal na cena	
		telaPrincipal=MenuPrincipal.GetInstance();								//Pega a instancia da TelaPrincipal caso ela esteja criada na cena
		if(telaPrincipal){														//Se a TelaPrincipal esta criada na cena
			if(ids!=String.Empty)												//Se mostrou alguma conquista como desbloqueada
				telaPrincipal.RecebeuAchievements(ids);
			else																//Caso nao tenha desbloqueado conquistas ainda no GameCenter
				telaPrincipal.NaoRecebeuAchievements("ok");
		}else{																	//Caso a TelaPrincipal nao esteja criada na cena temos que aguardar para ela ser criada ou selecionada para mostrar as conquistas no GameCenter, marcando assim que houve erro na sincronizacao para tenta-la novamente caso o jogador clique em sincronizar manualmente
			ErroNaSincronizacao();												//Marca que ocorreu erro na sincronizacao 
		}
		
		// Runs in every case, after any error mark, so the state moves on to
		// SINCRONIZANDO_PLACARES.
		CarregarPlacares(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_PONTUACAO));
	}
	
	public static void CarregarPlacares (string placarId){				//Carrega os placares
		estado=EstadoSincronizacao.SINCRONIZANDO_PLACARES; 						//Seta o estado da sincronizacao
		// A new leaderboard is made on each call. The static field holds only the latest, which
		// GetPlacarId and SincronizarProximoPlacar read.
		placar=Social.CreateLeaderboard();										//Cria a variavel para guardar o placar que eh consultado no GameCenter
		placar.id=placarId;														//Seta o id do placar
		placar.LoadScores(ResultadoPlacares);									//Carrega os placares, a funcao que trata o callback pega o placar consultado e mostra na tela principal caso ela esteja criada na cena, caso nao esteja marca o Erro na Sincronizacao e aguarda o jogador clicar em sincronizar manualmente ou chamar a tela principal quando necessario								
	}
	
	private static void ResultadoPlacares ( bool resultado ){			//Tratamento do retorno da consulta ao placar
		MenuPrincipal telaPrincipal;										//Guarda a instancia da TelaPrincipal na cena
		telaPrincipal=MenuPrincipal.GetInstance();								//Carrega a TelaPrincipal na cena
		if(telaPrincipal){														//Se a TelaPrincipal estiver criada na cena
			if(resultado){														//Se a consulta retornou com sucesso, mostra a pontuacao na Tela Principal
				UnityEngine.SocialPlatforms.IScore s=placar.localUserScore;
				telaPrincipal.RecebeuLeaderboard(s.value.ToString());
			}else{																//Caso a consulta tenha retornado vazia, provavelmente nao existe placar ainda (nunca houve um envio de pontuacao) a Tela Principal o conta como 0 e prossegue
				telaPrincipal.NaoRecebeuLeaderboard("ok");
			}
		}else{																	//Caso a TelaPrincipal nao esteja instanciada, marca o Erro na sincronizacao e aguarda
			ErroNaSincronizacao();												//Marca o Erro na Sincronizacao														
		}
	}
	
	/// <summary>
	/// Advances only when called; ResultadoPlacares does not call it. The order is
	/// MELHOR_PONTUACAO, MELHOR_DISTANCIA, PONTUACAO_TOTAL, DISTANCIA_TOTAL. After the last one, or
	/// any other id, the state becomes SINCRONIZADO.
	/// </summary>
	public static void SincronizarProximoPlacar (){							//Chama o proximo placar a ser sincronizado
		if(placar.id.Equals(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_PONTUACAO)))												//Se o ultimo placar sincronizado foi MELHOR_PONTUACAO ira carregar o proximo placar que esta sendo sincronizado
			CarregarPlacares(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_DISTANCIA));
		else if(placar.id.Equals(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_DISTANCIA)))										//Se o ultimo placar sincronizado foi MELHOR_DISTANCIA carrega o placar PONTUACAO_TOTAL
			CarregarPlacares(SocialHelper.GetCodigoPlacar(PlacaresSociais.PONTUACAO_TOTAL));																
		else if(placar.id.Equals(SocialHelper.GetCodigoPlacar(PlacaresSociais.PONTUACAO_TOTAL)))
			CarregarPlacares(SocialHelper.GetCodigoPlacar(PlacaresSociais.DISTANCIA_TOTAL));
		else
			estado=EstadoSincronizacao.SINCRONIZADO;															//Marca o estado da sincronizacao como sincronizado
	}
	
	public static void ErroNaSincronizacao (){								//Retorna que existe um erro na sincronizacao
		estado=EstadoSincronizacao.NAO_SINCRONIZADO;											//Seta o estado como nao sincronizado
	}
}
