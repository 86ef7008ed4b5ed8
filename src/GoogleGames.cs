using System;
using UnityEngine;

[System.Serializable]
public class GoogleGames : MonoBehaviour {

	/// <summary>
	/// Created lazily and only on Android; elsewhere it stays null, and every wrapper below
	/// dereferences it, so call them only on Android.
	/// </summary>
	private static UnityEngine.AndroidJavaClass classeGames;								//Guarda a referencia a classe Java
	private static String[] placaresParaSincronizar;
	private static int indicePlacares=0;
	private static EstadoSincronizacao estado;												//Guarda o estado em que a sincronizacao se encontra
	private static bool setupOk=false;														//Caso o plugin tenha sido instanciado
	private static bool logado=false;														//Caso o jogador esteja logado no google play
	private static bool signIniciadoPorUsuario=false;										//Caso o sig tenha sido iniciado pelo usiario
	
	/// <summary>
	/// Set true by SignIn and never reset here.
	/// </summary>
	public static bool SignIniciadoPorUsuario(){											//Retorna se o sign foi iniciado pelo usuario ou se eh automatico
		return signIniciadoPorUsuario;	
	}
	
	public static bool Trabalhando (){														//Retorna se o GameCenter esta trabalhando ou nao (util para saber se eh caso de mostrar a pagina de conquistas ou esperar o carregamento das conquistas)
		return (estado==EstadoSincronizacao.NAO_SINCRONIZADO ||  estado==EstadoSincronizacao.SINCRONIZADO) ? false : true;
	}
	
	/// <summary>
	/// On login, CONECTANDO falls back to NAO_SINCRONIZADO so the next Sincronizar starts from
	/// LoadGame; any other sync state is kept.
	/// </summary>
	public static void SetLogado (bool vl){											//Seta que o jogador esta logado
		logado=vl;
		if(!logado)																			//Caso nao esteja logado marca o estado para nao sincronizado
			estado=EstadoSincronizacao.NAO_SINCRONIZADO;																//Marca o estado da Sincronizacao como nao sincronizado
		else{																				//Caso esteja logado:
			if(estado==EstadoSincronizacao.CONECTANDO)																	//Se o estado for CONECTANDO marco o estado como NAO_SINCRONIZADO, assim reiniciamos a sincronizacao e aguardando a tela principal para sincronizar
				estado=EstadoSincronizacao.NAO_SINCRONIZADO;															//Marca o estado da Sincronizacao como nao sincronizado

		}
	}
		
	public static bool Logado (){															//Funcao que retorna se esta logado ou nao
		return logado;	
	}
	public static void ErroNaSincronizacao	(){												//Seta o estado da Sincronizacao como erro (o jogador deve clicar em sincronizar novamente para poder sincronizar)
		estado=EstadoSincronizacao.NAO_SINCRONIZADO;
	}
	private static UnityEngine.AndroidJavaClass ClasseAndroid ()	{				//Retorna uma referencia para a classe nativa (plugin do google play games)
		if(classeGames==null){																//Instancia a variavel que guarda a classe java do plugin caso nao tenha sido instanciada no passado
			if(Application.platform==RuntimePlatform.Android)								//Caso esteja em um Android guarda a referencia da classe do plugin na variavel para ser retornada
				classeGames=new UnityEngine.AndroidJavaClass("com.RenraniaInteractive.UnityGooglePlayGamesPlugin.GamesServicesHelper");	//Guarda a referencia da classe
		}
		return classeGames;																	//Retorna a classe	
	}
	/// <summary>
	/// Off Android it returns before setupOk is set, so later calls try again.
	/// </summary>
	public static void Setup(bool logarAutomaticamente){						//Inicializa o plugin
		if(!setupOk){																		//Caso o plugin nao tenha sido inicializado anteriormente
			if(Application.platform==RuntimePlatform.Android)								//Caso esteja em um Android inicializar o plugin passando os dados necessarios
				ClasseAndroid().CallStatic("Setup",logarAutomaticamente);					//Setup do plugin GOogle GAmes
			else																			//Caso nao esteja em um dispositivo suportado retorna sem tentar instanciar o plugin
				return;
			setupOk=true;																	//Marca que o plugin foi inicializado
		}
	}
	public static void Start (){														//Executa o plugin
		ClasseAndroid().CallStatic("Start");										//Inicia o plugin
	}
	/// <summary>
	/// If setup has not run, setup with auto sign-in replaces the sign-in screen and the state is
	/// not changed. Off Android nothing further happens.
	/// </summary>
	public static void SignIn (){														//Loga um usuario no plugin/redesocial
		signIniciadoPorUsuario=true;														//Marca que o jogador iniciou o signIn
		if(!setupOk)																		//Caso o plugin ainda nao tenha sido criado cria o plugin
			Setup(true);																	//Cria o plugin e automaticamente tenta logar o usuario
		else{																				//Caso o plugin ja tenha sido iniciado, aciona a tela do google para o usuario logar
			ClasseAndroid().CallStatic("beginUserInitiatedSignIn");						//Inicia a tela de login na tela do usuario no jogo
			estado=EstadoSincronizacao.CONECTANDO;															//Marca o estado da Sincronizacao como Conectando
		}
	}
	/// <summary>
	/// Does nothing until Setup has succeeded.
	/// </summary>
	public static void SignOut (){														//Desloga o usuario do plugin
		if(setupOk){																		//Caso o plugin esteja inicializado
			logado=false;																	//Altera a variavel logado para false
			estado=EstadoSincronizacao.NAO_SINCRONIZADO;																//Marca o estado de Sincronizacao como nao sincronizado
			ClasseAndroid().CallStatic("signOut");										//Efetua o logout em si
		}
	}
	
	public static void MostrarAchievements (){											//Mostra a tela de conquistas do google play
		ClasseAndroid().CallStatic("MostrarAchievements");							//Efetua o processo na classe Java do plugin
	}
	public static void MostrarLeaderboards (){											//Mostra os placares do google play 
		ClasseAndroid().CallStatic("MostrarLeaderboards");							//Efetua o processo na classe Java do plugin
	}
	
	public static void MostrarLeaderboard	(	string id	){							//Mostrar o placar dado do google play passando o id do placar
		ClasseAndroid().CallStatic("MostrarLeaderboard",id);						//Efetua o processo na classe Java do plugin
	}
	public static void AtualizarLeaderboard	(	string id , int vl 	){				//Atualiza o placar passando o id do placar e a pontuicao
		ClasseAndroid().CallStatic("AtualizarLeaderboard",id,vl);					//Efetua o processo na classe Java do plugin
	}
	public static void DesbloquearConquista(	string id 	){						//Desbloqueia a conquista informando o id da conquista
		ClasseAndroid().CallStatic("DesbloquearAchievement",id);					//Efetua o processo na classe Java do plugin
	}
	public static void GetPlacar			(	string idPlacar	){					//Carrega o placar passando o id do placar
		ClasseAndroid().CallStatic("GetLeaderboard",idPlacar);						//Efetua o processo na classe Java do plugin
	}
	public static void GetConquistas		(	){										//Carrega as conquistas
		ClasseAndroid().CallStatic("GetAchievements");								//Efetua o processo na classe Java do plugin
	}
	public static void SaveGame				(	string save	){						//Salva o jogo na nuvem do google play
		ClasseAndroid().CallStatic("SalvarJogo",save);								//Efetua o processo na classe Java do plugin
	}
	public static void LoadGame ()	{												//Carrega o jogo na nuvem do google play
		ClasseAndroid().CallStatic("CarregarJogo");									//Efetua o processo na classe Java do plugin
	}
	
	/// <summary>
	/// Each call performs one step, so the caller must call again after each native reply.
	/// NAO_SINCRONIZADO requests the cloud save, SINCRONIZANDO_SAVE starts the boards, each call in
	/// SINCRONIZANDO_PLACARES requests the current board, and SINCRONIZANDO_CONQUISTAS ends in
	/// SINCRONIZADO. CONECTANDO has no case, so it does nothing.
	/// </summary>
	public static void Sincronizar(){										//Sincroniza o GameSocial
		if(estado==EstadoSincronizacao.SINCRONIZADO)													//Caso o estado da Sincronizacao seja sincronizado retorna sem fazer nada
			return;
		else																		//Caso o estado da Sincronizacao seja qqr valor exceto sincronizado segue o fluxo normal
			switch(estado){															//Caso o estado da Sincronizacao seja o valor de NAO_SINCRONIZADO
				case EstadoSincronizacao.NAO_SINCRONIZADO:
					indicePlacares=0;														//Os placares recomecam do primeiro
					LoadGame();
					estado=EstadoSincronizacao.SINCRONIZANDO_SAVE;									//O estado da Sincronizacao eh alterada para SINCRONIZANDO SAVE e eh requisitado o que esta salvo na nuvem do google play
					break;
				case EstadoSincronizacao.SINCRONIZANDO_SAVE:														//Caso o estado da Sincronizacao seja ?SINCRONIZANDO SAVE?
					estado=EstadoSincronizacao.SINCRONIZANDO_PLACARES;								//O estado da Sincronizacao eh alterada para SINCRONIZANDO PLACARES e eh chamada a funcao que comeca a sincronizacao dos placares
					SincronizarPlacares();															//Funcao que comeca a sincronizacao dos placares
					break;
				case EstadoSincronizacao.SINCRONIZANDO_PLACARES:													//Caso o estado da Sincronizacao esteja em SINCRONIZANDO PLACARES
					SincronizarPlacares();															//Chama a funcao que controla a sincronizacao dos placares
					break;
				case EstadoSincronizacao.SINCRONIZANDO_CONQUISTAS:													//Caso o estado da Sincronizacao esteja em SINCRONIZANDO CONQUISTAS
					estado=EstadoSincronizacao.SINCRONIZADO;															//Marca que a sincronizacao terminou
					break;
			}
	}

	/// <summary>
	/// This is the only place indicePlacares advances; a sync that starts from the cloud save sets
	/// it back to 0. Index 0 returns the MELHOR_PONTUACAO id and leaves the index at 1.
	/// Call it only after the array exists and while the index is below 4.
	/// </summary>
	public static string ProcessarPlacar	(	){										//Retorna o proximo placar a ser sincronizado
		string placar=placaresParaSincronizar[indicePlacares];				//Guarda o placar a ser sincronizado no momento
		indicePlacares++;															//Incrementa o indice do placar que esta sendo sincronizado
		return placar;																//Retorna o placar
	}
	
	
	
	/// <summary>
	/// Never advances the index itself, so two calls with no ProcessarPlacar in between request the
	/// same board again.
	/// </summary>
	private static void SincronizarPlacares	(){						//Funcao que controla a sincronizacao dos placares
		// Built once, in the same board order GameCenterHelper follows.
		if(Equals(placaresParaSincronizar,null)){								//Caso ainda nao tenha sido sera instanciado o array que guarda todos os placares que precisam estar coesos
			placaresParaSincronizar=new String[4];
			placaresParaSincronizar[0]=SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_PONTUACAO);								//MELHOR_PONTUACAO
			placaresParaSincronizar[1]=SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_DISTANCIA);								//MELHOR_DISTANCIA
			placaresParaSincronizar[2]=SocialHelper.GetCodigoPlacar(PlacaresSociais.PONTUACAO_TOTAL);								//PONTUACAO_TOTAL
			placaresParaSincronizar[3]=SocialHelper.GetCodigoPlacar(PlacaresSociais.DISTANCIA_TOTAL);								//DISTANCIA_TOTAL
		}
		if(estado==EstadoSincronizacao.SINCRONIZANDO_PLACARES){					//Caso o estado da Sincronizacao seja o de SINCRONIZANDO_PLACARES controla a Sincronizacao dos placares
			if(indicePlacares<placaresParaSincronizar.Length){					//Caso o indice de placares na sincronizacao nao tenha alcancado sua posicao determinada (tamanho do vetor)
				GetPlacar(placaresParaSincronizar[indicePlacares]);				//Requisita placar de acordo com o indice de placares
			}														
			else{																//Caso todos os placares do vetor ja tenham sido sincronizados
				estado=EstadoSincronizacao.SINCRONIZANDO_CONQUISTAS;								//O estado da sincronizacao eh alterado para SINCRONIZANDO_CONQUISTAS
				SincronizarConquistas();										//Chama a funcao que sincroniza as conquistas
			}
		}
	}
	
	private static void SincronizarConquistas	(	){							//Funcao que inicia a sincronizacao das conquistas
		GetConquistas();															//Chama a funcao que carrega as conquistas na linguagem nativa o retorno eh controlado por outro metodo (OnAchievements)
	}
}
