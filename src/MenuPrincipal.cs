/*
 * Drives the main menu. On startup it publishes the version values and its own instance through
 * static getters, finds the game manager and menu components in the scene, sets up analytics,
 * platform social services and banner ads, and starts play at once when GameManager reports a
 * retry. Buttons open one submenu at a time, tracked by subMenuAberto, open the store, raise a
 * quit confirmation flag or open store pages. The remaining public methods receive social service
 * callbacks as strings and move a leaderboard, achievement and save-game sync forward, with each
 * finished step requesting the next. IniciarJogo removes every submenu and then this component.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable] public partial class MenuPrincipal: MonoBehaviour
{
	public string versaoDoJogo;
	public int numeroDaVersao;
	
	/// <summary>
	/// SairDoJogo sets msgDeSair and NaoSairDoJogo clears it. saindo is set just before quitting,
	/// and msgSocial is set only on the first run of a Google Play build.
	/// </summary>
	protected bool msgDeSair;
	protected bool saindo;
	protected bool msgSocial;
	protected bool saindoMsgSocial;
	
	protected GameManager gameManager;
	
	/// <summary>
	/// True from AbrirSubMenu until FecharSubMenu, and read through TemSubMenuAberto.
	/// </summary>
	protected bool subMenuAberto;
	
	private MenuTransportes menuTransportes;
    private MenuOptions menuOptions;
	private MenuStats menuStats;
	private MenuCreditos menuCreditos;
	private MenuConquistas menuConquistas;
	private CustomizarMussoumano menuVisual;
	
	public CameraNoMenu scriptCamera;
	
	protected PlayerStatus playerStatus;
	
	protected string analyticsTag;
	
	public MenuPrincipal(){
		// Category passed to every AnalyticsHelper.SendEvent call in this class.
		analyticsTag = "Menu Principal";
 	}
	
	/// <summary>
	/// Static copies of the inspector fields, filled in Awake so other code can read them without a
	/// reference. Before any Awake runs they are null and 0.
	/// </summary>
	[NonSerialized] static string vJogo;
    public static string GetVersaoDoJogo()
    {
		return vJogo;
	}
    [NonSerialized]
	static int nVersao;
	public static int GetNumeroVersao()
	{
		return nVersao;
	}
	
	/// <summary>
	/// Holds the last MenuPrincipal whose Awake ran, or null before that.
	/// </summary>
	[NonSerialized]
	private static MenuPrincipal instancia;
	public static MenuPrincipal GetInstance(){
		return instancia;
	}
	
    public virtual void Awake()
    {
		vJogo = versaoDoJogo;
		nVersao = numeroDaVersao;
		gameManager = (GameManager) FindObjectOfType(typeof(GameManager));		
		playerStatus = (PlayerStatus) FindObjectOfType(typeof(PlayerStatus));		
		// These two menus are only found here, never created. AbrirSubMenu can only enable them if
		// they already exist in the scene.
		menuTransportes = (MenuTransportes) FindObjectOfType(typeof(MenuTransportes));		
		menuVisual = (CustomizarMussoumano) FindObjectOfType(typeof(CustomizarMussoumano));		
		instancia = this;
	}
	
	
    public virtual void Start()
    {

		AnalyticsHelper.Setup();
		// Game Center is set up only on iPhone. Google Games is set up only when the Android build
		// type is Google Play, and it receives the social option.
		if(Application.platform == RuntimePlatform.IPhonePlayer) GameCenterHelper.Setup();
		if(GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY) GoogleGames.Setup(Opcoes.GetOpcoes().GetSocial());
		
		if(Anuncios.TemHelper()){
			Anuncios.SolicitarBanner();
		}
		
		// On a retry the menu is skipped and play starts straight away.
		if(GameManager.TentouDeNovo()){
			IniciarJogo();
		}
		
		//Vai trocar soh quando o usuario sair e entrar no jogo, o que eh aceitavel.
		if(GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY && !PlayerPrefs.HasKey("msgSocial")){
			msgSocial = true;
			PlayerPrefs.SetInt("msgSocial", 1);
		}
		
	}
	
    public virtual void IniciarJogo()
    {
		// The camera is finished before the game starts. Then every submenu is removed so none
		// stays on the object during play.
		scriptCamera.Finalizar();
		gameManager.Iniciar();
		if(menuTransportes) Destroy(menuTransportes);
        if (menuOptions) Destroy(menuOptions);
		if(menuCreditos) Destroy(menuCreditos);
		if(menuStats) Destroy(menuStats);
		if(menuConquistas) Destroy(menuConquistas);
		if(menuVisual) Destroy(menuVisual);
		// On the retry path, which Start takes, the component is removed 2 seconds later rather
		// than at the end of the frame.
		if(GameManager.TentouDeNovo())
			Destroy(this, 2);
		else
			Destroy(this);	
	}
    public virtual void SairDoJogo()
    {
		msgDeSair = true;
					
	}
    public virtual void NaoSairDoJogo()
    {
		msgDeSair = false;
					
	}
    /// <summary>
    /// Must be run with StartCoroutine. It sets saindo, waits two frames so anything reading saindo
    /// sees it, and then quits.
    /// </summary>
    public virtual IEnumerator SairDoJogoImediatamente()
    {
		saindo = true;
		yield return null;
		yield return null;
		Application.Quit();
	}
	
    public virtual void AbrirLoja()
    {
		if(loja) loja.enabled = true;
	}
	
	/// <summary>
	/// RemoverAnuncios passes 1 and DesbloquearVisual passes 2.
	/// </summary>
	public virtual void AbrirLojaEspecifica(int tipoLoja){
		loja.SetTipo(tipoLoja);
		AbrirLoja();
	}
	
    /// <summary>
    /// An unknown menu name still plays the click and sets subMenuAberto, but it opens nothing.
    /// </summary>
    public virtual void AbrirSubMenu(string menu)
    {
		subMenuAberto = true;
		Utilidades.SomDeClique();
		
		switch(menu)
		{
			case "MenuTransportes":
				if(menuTransportes) menuTransportes.enabled = true;
			break;
			
            case "MenuOptions":
                // Options, Stats, Creditos and Conquistas are added to this GameObject the first
                // time they are requested, and only re-enabled after that.
                if (menuOptions) menuOptions.enabled = true; else menuOptions = (GUIMenuOptions)gameObject.AddComponent (typeof(GUIMenuOptions));
			break;
			
            case "MenuStats":
                if (menuStats) menuStats.enabled = true; else menuStats = (GUIMenuStats)gameObject.AddComponent (typeof(GUIMenuStats));
			break;
			
			case "MenuCreditos":
                if (menuCreditos) menuCreditos.enabled = true; else menuCreditos = (GUIMenuCreditos)gameObject.AddComponent (typeof(GUIMenuCreditos));
			break;
			
			case "MenuConquistas":
                if (menuConquistas) menuConquistas.enabled = true; else menuConquistas = (GUIMenuConquistas)gameObject.AddComponent (typeof(GUIMenuConquistas));
			break;
			
			case "MenuVisual":
				if(menuVisual) menuVisual.enabled = true;
			break;
		}
					
	}
	
    public virtual void OnDestroy()
    {
		// The store's whole GameObject goes away together with this menu.
		if(loja) Destroy(loja.gameObject);
	}
	
    public virtual bool TemSubMenuAberto()
    {
        return subMenuAberto;
    }
	
    public virtual void FecharSubMenu()
    {
		Utilidades.SomDeClique();
		subMenuAberto = false;
	}
	
    public virtual void MaisJogos()
    {
			string link = "http://www.studio.example/";
			link = "market://search?q=pub:Example Studio";
			if(link != string.Empty)
				Application.OpenURL(link);
			
			// The click is logged whether or not the page was opened.
			AnalyticsHelper.SendEvent(analyticsTag, "Botões", "Clique", "Mais Jogos");			
	}
	
	public virtual IEnumerator AvaliarJogo(){
		
			PlayerInfo.GetPlayerInfo().jogoAvaliado = true;
			// The rated flag is saved before the store page opens, and the page opens one frame
			// later.
			PlayerInfo.GetPlayerInfo().Salvar(true);//Importante salvar isso para fora, independente do usuario estar logado.
			string link = "http://www.studio.example/";
			link = "market://details?id=com.examplestudio.MussoumanoGame";
			if(link != string.Empty){
				yield return null;
				Application.OpenURL(link);
			}
				
			AnalyticsHelper.SendEvent(analyticsTag, "Botões", "Clique", "Avaliar Jogo");
	}
	
	public virtual void RemoverAnuncios()
	{
		AbrirLojaEspecifica(1);
	}
	
	public virtual void DesbloquearVisual()
	{
		AbrirLojaEspecifica(2);
	}
	
	//Google Games
    public virtual void LogouNoGoogleGames(string msg)
    {
        // A successful login marks the player as logged in and starts the sync chain.
        GoogleGames.SetLogado(true);
		GoogleGames.Sincronizar();
	}
	
	
    public virtual void FalhouAoLogarNoGoogleGames(string msg)
    {
        GoogleGames.SetLogado(false);
	}
	
    public virtual void CompletouSetupGoogleGames(string msg)
    {
		// If the social option is on, Google Games starts. Otherwise it signs in only if the user
		// started the sign-in.
		if(Opcoes.GetOpcoes().GetSocial())
			GoogleGames.Start();
		else if(GoogleGames.SignIniciadoPorUsuario())
			GoogleGames.SignIn();
	}
	
    public virtual void RecebeuLeaderboard(string msg)
    {
        // msg must be an integer string, or int.Parse throws before anything is updated.
        int score = int.Parse(msg);
		string placar = null;
		
		// No iPhone a resposta vem do Game Center, que carrega um placar por vez
		bool gameCenter = Application.platform == RuntimePlatform.IPhonePlayer;
		// The board id comes from whichever provider answered: Game Center's current board on
		// iPhone, Google Games otherwise.
		placar = gameCenter ? GameCenterHelper.GetPlacarId() : GoogleGames.ProcessarPlacar();
		
		// A remote value equal to or above the local one is adopted locally, and a lower one is
		// replaced by uploading the local value. For example, with local best 120, a remote 80
		// uploads 120, while a remote 150 becomes the new local best.
		if(placar == SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_PONTUACAO)){
			if(PlayerInfo.GetPlayerInfo().GetMaxPontos() <= score)
				PlayerInfo.GetPlayerInfo().SetMaxPontos(score);
			else
				AtualizarPlacar(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_PONTUACAO), PlayerInfo.GetPlayerInfo().GetMaxPontos());
		} else if(placar == SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_DISTANCIA)){
			if(PlayerInfo.GetPlayerInfo().GetMaxDistancia() <= score)
				PlayerInfo.GetPlayerInfo().SetMaxDistancia(score);
			else
				AtualizarPlacar(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_DISTANCIA), PlayerInfo.GetPlayerInfo().GetMaxDistancia());				
		} else if(placar == SocialHelper.GetCodigoPlacar(PlacaresSociais.PONTUACAO_TOTAL)){
			if(PlayerInfo.GetPlayerInfo().GetPontosTotais() <= score)
				PlayerInfo.GetPlayerInfo().SetPontosTotais(score);
			else
				AtualizarPlacar(SocialHelper.GetCodigoPlacar(PlacaresSociais.PONTUACAO_TOTAL), PlayerInfo.GetPlayerInfo().GetPontosTotais());
		} else if(placar == SocialHelper.GetCodigoPlacar(PlacaresSociais.DISTANCIA_TOTAL)){
			if(PlayerInfo.GetPlayerInfo().GetDistanciaTotal() <= score)
				PlayerInfo.GetPlayerInfo().SetDistanciaTotal(score);
			else
				AtualizarPlacar(SocialHelper.GetCodigoPlacar(PlacaresSociais.DISTANCIA_TOTAL), PlayerInfo.GetPlayerInfo().GetDistanciaTotal());
		}
		
		
		
		// Each success handler calls Sincronizar again (on iPhone, the next Game Center board); a
		// Google Play failure calls ErroNaSincronizacao, while on iPhone an empty board counts as 0.
		if(gameCenter) GameCenterHelper.SincronizarProximoPlacar(); else GoogleGames.Sincronizar();
	}
	
	//sobe o placar pelo servico da plataforma
	public virtual void AtualizarPlacar(string id, int vl)
	{
		// Scores go to Game Center on iPhone and to Google Games on every other platform.
		if(Application.platform == RuntimePlatform.IPhonePlayer) GameCenterHelper.AtualizarPlacar(id, vl);
		else GoogleGames.AtualizarLeaderboard(id, vl);
	}
	
    public virtual void NaoRecebeuLeaderboard(string msg)
    {
        // No Game Center o placar ainda vazio conta como 0: o valor local maior sobe e segue para o proximo
        if(Application.platform == RuntimePlatform.IPhonePlayer) RecebeuLeaderboard("0");
        else GoogleGames.ErroNaSincronizacao();
	}
	
    public virtual void RecebeuAchievements(string msg)
    {
		// The raw achievements payload is handed over unparsed. On iPhone no further sync is
		// requested from here.
		SistemaConquistas.SincronizarConquistas(msg);
		// No iPhone o Game Center segue sozinho para os placares
		if(Application.platform != RuntimePlatform.IPhonePlayer) GoogleGames.Sincronizar();
	}
	
    public virtual void NaoRecebeuAchievements(string msg)
    {
        // Any failed step ends the Google Play sync through ErroNaSincronizacao.
        GoogleGames.ErroNaSincronizacao();
	}
	
    public virtual void CarregouSaveGame(string msg)
    {
        // A payload is loaded only if it is non-empty and contains no "@". The sync continues to
        // the next step either way.
        if(!msg.Contains("@") && msg != string.Empty) PlayerInfo.GetPlayerInfo().CarregarDadosExternos(msg);
		GoogleGames.Sincronizar();
	}
	
    public virtual void ErroAoCarregarSaveGame(string msg)
    {
        GoogleGames.ErroNaSincronizacao();
	}
}
