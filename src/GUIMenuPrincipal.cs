/*
 * Draws and drives the game's main menu with Unity's immediate-mode GUI, and reads keyboard and
 * gamepad input for it. OnGUI picks one screen per frame in a fixed order: a fade overlay once
 * play has started, nothing while a sub-menu or the shop is open, a loading label, the social
 * sign-in prompt, the exit confirmation, or the main screen with its sliding button bar. Update
 * reads the same flags and turns button presses into the actions the GUI buttons trigger. The
 * coroutines MostrarMenu and EsconderMenu move yMenu between 100 and 0, which slides the bar, and
 * they set menuVisivel only when the slide has finished. On each frame the main screen rebuilds
 * the list of focusable control names and passes it to GUIGamepad. FecharSubMenu uses that list
 * again when a sub-menu closes.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable()]
public class GUIMenuPrincipal : MenuPrincipal
{
	GUIRects guiRects;
	GUISkin guiSkin;
	GUISkin ouyaSkin;
	/// <summary>
	/// Gamepad selection index, saved on every Update that gets past the early returns, so it still
	/// holds the pre-sub-menu value when FecharSubMenu restores it.
	/// </summary>
	int gpOpcaoAnterior;
	Array arrayBotoesMenu;
	
	/// <summary>
	/// Gamepad order for the exit prompt, installed from Update, because the exit branch of OnGUI
	/// never passes its own list to GUIGamepad.
	/// </summary>
	Array arrayBotoesMsgSair = new Array(new System.Object[]{"sairBtNao", "sairBtSim"});
	
	/// <summary>
	/// Alpha of the black cover that fades the menu in, going from 1 down to 0 or just below.
	/// </summary>
	float guiAlfa = 1;
	
	/// <summary>
	/// Vertical offset of the button bar: 100 when hidden, 0 when fully shown.
	/// </summary>
	int yMenu;
	bool menuVisivel = false;
	Texture2D seta;
		
	public Texture2D setaCima;
	public Texture2D setaBaixo;
	public Texture2D btOpcoes;
	public Texture2D btCreditos;
	
	Textos textos;

	public override void Start()
	{
		base.Start();
		
		AnalyticsHelper.SendScreenView(analyticsTag);
		
		guiSkin = Resources.Load("Skins/Interface") as GUISkin;
		
		if (GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)
		{
			ouyaSkin = Resources.Load("Skins/Ouya") as GUISkin;
			GUIGamepad.ZerarIndice();
		}
		
		guiRects = GUIRects.GetInstance();
		
		yMenu = 100;

		seta = setaCima;
		
		textos = Textos.GetInstance();
		
		// The fade starts after a one-second hold.
		StartCoroutine(FadeOut(1));
	}
	
	public override IEnumerator FadeOut(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		// Each frame removes deltaTime, so the fade lasts about one second whatever the frame
		// rate; at 60 fps that is about 0.0167 per frame over about 60 frames.
		while(guiAlfa > 0)
		{
			guiAlfa -= (1 * Time.deltaTime);
			
			yield return null;
		}
	}

	public override void OnGUI()
	{
		// Once play has started, the only thing drawn here is the fade cover after a retry. Every
		// other element is skipped.
		if (gameManager.IniciouJogo()) // Se foi iniciado o jogo
		{
			if (GameManager.TentouDeNovo()) // Se for apertado para tentar de novo
			{
				GUI.matrix = guiRects.matrix;
				
				if (guiSkin) GUI.skin = guiSkin;
				
				if (guiAlfa > 0)
				{
					Color cor = GUI.color;
					cor.a = guiAlfa;
					GUI.color = cor;
					
					// The box runs past every edge of the scaled screen so it covers the whole
					// view. Alpha is set back to 1 afterwards so later controls are not faded.
					GUI.Box(new Rect(-110, -200, 1500, 1200), string.Empty, "preto");
					
					cor = GUI.color;
					cor.a = 1;
					GUI.color = cor;
				}
			}
			
			// Não fazer GUI
			return;
		}
		
		GUI.matrix = guiRects.matrix;
		
		if (subMenuAberto) return;
		
		if (MenuLoja.LojaAberta()) return;

		// OuyaGUI runs before the main skin is set because it sets its own skins. Focusing an
		// empty name while the bar is hidden leaves no button highlighted.
		if (GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)
		{
			OuyaGUI();
			
			if (menuVisivel)
				GUI.FocusControl(GUIGamepad.GetBotaoAtivo());
			else
				GUI.FocusControl(string.Empty);
		}
		
		if (guiSkin) GUI.skin = guiSkin;

		if (SocialHelper.Trabalhando())
			GUI.Label(guiRects.lbCarregandoDados, textos.GetTexto(TextosEnum.FR024) + "...", "textoMedioGrandeCentro");
		else if (msgSocial)
		{
			// The sign-in prompt has two stages: an invitation with a Google button and an X,
			// then, after X, a notice that OK clears both flags.
			GUI.BeginGroup(guiRects.grStats);
			
			GUI.Box(guiRects.bgBoxMenus, string.Empty, "boxBgTransparente");
			
			GUI.Label(new Rect(0, 150, 1280, 100), textos.GetTexto(TextosEnum.FR018), "textoGrandeCentro");
			
			GUI.Label(new Rect(271, 260, 738, 4), string.Empty, "4x4branco");
			
			if (!saindoMsgSocial)
			{
				GUI.Label(new Rect(0, 320, 1280, 46), textos.GetTexto(TextosEnum.FR022), "textoMedioGrandeCentro");
				
				GUI.Label(new Rect(0, 400, 1280, 46), textos.GetTexto(TextosEnum.FR019), "textoMedioGrandeCentro");
				GUI.Label(new Rect(0, 480, 1280, 46), textos.GetTexto(TextosEnum.FR020), "textoMedioGrandeCentro");
				GUI.Label(new Rect(0, 560, 1280, 46), textos.GetTexto(TextosEnum.FR021), "textoMedioGrandeCentro");
				
				if (GUI.Button(new Rect(610, 624, 130, 64), textos.GetTexto(TextosEnum.ENTRAR_GOOGLE), "btGoogle"))
				{
					msgSocial = false;

					AnalyticsHelper.SendEvent(analyticsTag, "Google Games", "Clique", "Sign in");
					Opcoes.GetOpcoes().SetSocial(true);
					GoogleGames.SignIn();
				}
				
				if (GUI.Button(new Rect(1070, 32, 80, 80), "X", "botao"))
					saindoMsgSocial = true;
			}
			else
			{
				GUI.Label(new Rect(158, 400, 962, 46), textos.GetTexto(TextosEnum.FR023), "textoMedioGrandeCentro");

				if (GUI.Button(new Rect(540, 530, 200, 120), "OK", "botao"))
				{
					saindoMsgSocial = false;
					msgSocial = false;
				}
			}
			
			GUI.EndGroup();
		}
		else
		{
			if (PlayerHUD.HUDCompacto(playerStatus.GetMoedas(), playerStatus.GetEsmeraldas()))
				AbrirLoja();
			
			// The list is rebuilt on every frame, in drawing order, so it only names buttons drawn
			// on this frame.
			arrayBotoesMenu = new Array();
			
			// Msg sair
			if (msgDeSair)
			{
				if (GameInfo.UtilizandoGamepad())
					GUI.FocusControl(GUIGamepad.GetBotaoAtivo());
				
				GUI.Box(guiRects.bgBoxMsgSair, string.Empty);
				
				GUI.BeginGroup(guiRects.grBoxMsgSair);
				
				GUI.Box(new Rect(280, 216, 724, 372), string.Empty, "boxBgTransparente");
				
				if (saindo)
					GUI.Label(new Rect(280, 360, 724, 70), textos.GetTexto(TextosEnum.SAINDO) + "...", "textoMedioGrandeCentro");
				else
				{
					GUI.Label(new Rect(392, 290, 500, 70), textos.GetTexto(TextosEnum.FR001), "textoMedioGrandeCentro");
					
					// Sim
					arrayBotoesMenu.Push("sairBtSim");
					GUI.SetNextControlName("sairBtSim");
					if (GUI.Button(new Rect(382, 410, 180, 120), textos.GetTexto(TextosEnum.SIM), "botao"))
						StartCoroutine(SairDoJogoImediatamente());
					
					// Nao
					arrayBotoesMenu.Push("sairBtNao");
					GUI.SetNextControlName("sairBtNao");
					if (GUI.Button(new Rect(718, 410, 180, 120), textos.GetTexto(TextosEnum.NAO), "botao"))
						NaoSairDoJogo();
				}
				
				GUI.EndGroup();
			}
			else
			{
				GUI.Label(guiRects.lbLogo, string.Empty, "logo"); // Logo

				// The full play area is an invisible button: a tap closes the bar if it is open,
				// otherwise it starts the game.
				if (GUI.Button(guiRects.btJogar, string.Empty, GUIStyle.none))
					if (menuVisivel)
						StartCoroutine(EsconderMenu());
					else
						IniciarJogo();
				
				if (!menuVisivel && !GameInfo.UtilizandoGamepad())
				{
					Color cor = GUI.color;
					// PingPong swings alpha between 0 and 1 each second, which makes the hint
					// blink.
					cor.a = Mathf.PingPong(Time.time, 1);
					GUI.color = cor;

					GUI.Label(guiRects.lbToqueNoMussoumano, textos.GetTexto(TextosEnum.FR002), "textoGrandeCentro");
					
					cor = GUI.color;
					cor.a = 1;
					GUI.color = cor;
				}
				
				// The more-games button appears only on iPhone, Windows Phone 8 and the Google
				// Play build of Android.
				if (Application.platform == RuntimePlatform.IPhonePlayer
				    || Application.platform == RuntimePlatform.WP8Player
				    || GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY)
				{
					arrayBotoesMenu.Push("btMaisJogos");
					GUI.SetNextControlName("btMaisJogos");
					if (GUI.Button(guiRects.btMaisJogos, textos.GetTexto(TextosEnum.MAIS_JOGOS), "botao"))
						MaisJogos();
				}

				GUI.BeginGroup(guiRects.grMenuPrincipal);
				
				// The inner group is shifted down by yMenu inside the outer group, so at 100 part
				// of the bar falls outside the outer group and is clipped; at 0 the bar shows in
				// full.
				Rect rctGroup = new Rect(0, 0, guiRects.grMenuPrincipal.width, guiRects.grMenuPrincipal.height);
				rctGroup.y = yMenu;
				GUI.BeginGroup(rctGroup);
				
				GUI.Box(new Rect(0, 70, 1500, 100), string.Empty, "boxBgTransparente");
				
				if (GameInfo.GetTipoAndroid() != TipoAndroid.OUYA)
				{
					// Mostrar/Esconder Menu
					GUI.BeginGroup(new Rect(700, 0, 109, 70));
					{
						if (!menuVisivel)
						{
							if (GUI.Button(new Rect(0, 0, 109, 94), string.Empty, "botao"))
								StartCoroutine(MostrarMenu());
						}
						else
						{
							// While the bar is sliding, the toggle is drawn as a label, so it
							// cannot be pressed again until yMenu reaches 0.
							if (yMenu == 0) // Menu totalmente aberto
							{
								if (GUI.Button(new Rect(0, 0, 109, 94), string.Empty, "botao"))
									StartCoroutine(EsconderMenu());
							}
							else
								GUI.Label(new Rect(0, 0, 109, 94), string.Empty, "botao");
						}
					}
					
					// seta switches between the up and down textures when a slide ends.
					GUI.Label(new Rect(29, 21, 50, 40), seta);
					
					GUI.EndGroup();
				}

				if (GameInfo.GetTipoAndroid() != TipoAndroid.OUYA)
				{
					if (!PlayerInfo.GetPlayerInfo().jogoAvaliado)
						if (GUI.Button(guiRects.btAvaliarJogo, textos.GetTexto(TextosEnum.AVALIAR), "botao"))
							StartCoroutine(AvaliarJogo());
					
					if (!PlayerInfo.GetPlayerInfo().removeuAds)
						if (GUI.Button(guiRects.btRemoverAnuncios, textos.GetTexto(TextosEnum.REMOVER_ADS), "botao"))
							RemoverAnuncios();
				}

				arrayBotoesMenu.Push("btStats");
				GUI.SetNextControlName("btStats");
				if (GUI.Button(guiRects.btStats, textos.GetTexto(TextosEnum.STATUS), "botao"))
					AbrirSubMenu("MenuStats");
				
				arrayBotoesMenu.Push("btVisual");
				GUI.SetNextControlName("btVisual");
				if (GUI.Button(guiRects.btVisual, textos.GetTexto(TextosEnum.VISUAL), "botao"))
					AbrirSubMenu("MenuVisual");
				
				arrayBotoesMenu.Push("btTransportes");
				GUI.SetNextControlName("btTransportes");
				if (GUI.Button(guiRects.btTransportes, textos.GetTexto(TextosEnum.MONTARIA), "botao"))
					AbrirSubMenu("MenuTransportes");
				
				arrayBotoesMenu.Push("btConquistas");
				GUI.SetNextControlName("btConquistas");
				if (GUI.Button(guiRects.btConquistas, textos.GetTexto(TextosEnum.CONQUISTAS), "botao"))
					AbrirSubMenu("MenuConquistas");
				
				GUI.BeginGroup(guiRects.btOpcoes);
				arrayBotoesMenu.Push("btOptions");
				GUI.SetNextControlName("btOptions");
				if (GUI.Button(new Rect(0, 0, 109, 94), string.Empty, "botao"))
					AbrirSubMenu("MenuOptions");
				GUI.Label(new Rect(27, 16, 54, 54), btOpcoes);
				GUI.EndGroup();
				
				GUI.BeginGroup(guiRects.btCreditos);
				arrayBotoesMenu.Push("btCreditos");
				GUI.SetNextControlName("btCreditos");
				if (GUI.Button(new Rect(0, 0, 109, 94), string.Empty, "botao"))
					AbrirSubMenu("MenuCreditos");
				GUI.Label(new Rect(40, 24, 24, 36), btCreditos);
				GUI.EndGroup();
				
				// While the bar is hidden, an unstyled button covers the same strip as the
				// backdrop box.
				if (!menuVisivel) GUI.Button(new Rect(0, 70, 1500, 100), string.Empty, GUIStyle.none);
				
				GUI.EndGroup(); // Grupo Menu Aberto
				
				GUI.EndGroup();
				
				// With the bar hidden, the gamepad list holds one empty name, which matches the
				// empty focus set in OnGUI.
				if (!menuVisivel) arrayBotoesMenu = new Array(string.Empty);
				GUIGamepad.SetArrayBotoesDisponiveis(arrayBotoesMenu);
				
				if (guiAlfa > 0)
				{
					Color cor = GUI.color;
					cor.a = guiAlfa;
					GUI.color = cor;
					
					GUI.Box(new Rect(-110, -200, 1500, 1200), string.Empty, "preto");
					
					cor = GUI.color;
					cor.a = 1;
					GUI.color = cor;
				}
			}
		}
	}
	
	public override void Update()
	{
		// These early returns mirror the OnGUI branches, so no input is handled while another
		// screen owns the display.
		if (gameManager.IniciouJogo()) return; // Se foi iniciado o jogo
		if (subMenuAberto) return;
		if (loja.enabled == true) return;
		
		if (msgSocial)
			return;
		if (SocialHelper.Trabalhando()) return;

		if (GameInfo.UtilizandoGamepad())
		{
			gpOpcaoAnterior = GUIGamepad.GetIndice();
			
			if (Input.GetButtonDown("Jump")) StartCoroutine(AcionarBotao(GUIGamepad.GetBotaoAtivo()));
			
			// Starts the game when both bumpers are held, whichever one went down first: one must
			// go down on this frame while the other is already held.
			if (!menuVisivel &&
			    (Input.GetButtonDown("L Bumper") && Input.GetButton("R Bumper") ||
			     Input.GetButton("L Bumper") && Input.GetButtonDown("R Bumper"))) IniciarJogo();
			
			if (Input.GetButtonDown("Fire1") && !menuVisivel) StartCoroutine(MostrarMenu());
			
			if (Input.GetButtonDown("Fire2")) AbrirLoja();
			
			if (Input.GetButtonDown("Horizontal") ||
			    Input.GetButtonDown("Vertical"))
				if (menuVisivel || msgDeSair)
					Utilidades.SomDeAlternarBotoes();
			
			GUIGamepad.GetInputs();
		}

		// Back closes an open bar. With the bar closed, a gamepad toggles the exit prompt, Android
		// quits at once, and any other platform toggles the prompt.
		if (Input.GetButtonDown("Back"))
			if (!menuVisivel)
			{
				if (GameInfo.UtilizandoGamepad())
					if (msgDeSair == true)
						NaoSairDoJogo();
					else
					{
						SairDoJogo();
						GUIGamepad.SetArrayBotoesDisponiveis(arrayBotoesMsgSair);
					}
				else if (Application.platform == RuntimePlatform.Android)
					StartCoroutine(SairDoJogoImediatamente());
				else if (msgDeSair == true)
					NaoSairDoJogo();
				else
					SairDoJogo();
			}
			else
				StartCoroutine(EsconderMenu());
	}
	
	public override IEnumerator AcionarBotao(string _bt)
	{
		// The action waits one frame, so it runs after the current Update has finished.
		yield return null;

		// The cases match the control names pushed in OnGUI; a name with no case, such as the
		// empty name, does nothing.
		switch (_bt)
		{
		case "sairBtSim":
			StartCoroutine(SairDoJogoImediatamente());
			break;
		case "sairBtNao":
			NaoSairDoJogo();
			break;
		case "btStats" :
			AbrirSubMenu("MenuStats");
			break;
		case "btTransportes":
			AbrirSubMenu("MenuTransportes");
			break;
		case "btOptions":
			AbrirSubMenu("MenuOptions");
			break;
		case "btCreditos":
			AbrirSubMenu("MenuCreditos");
			break;
		case "btConquistas":
			AbrirSubMenu("MenuConquistas");
			break;
		case "btMaisJogos":
			MaisJogos();
			break;
		case "btVisual":
			AbrirSubMenu("MenuVisual");
			break;
		}
	}
	
	public override IEnumerator MostrarMenu()
	{
		Utilidades.SomDeAbrirFecharMenu();
		
		while(yMenu > 0)
		{
			yield return null;
			// At 500 units per second the 100-unit slide takes about 0.2 s. At 60 fps the first
			// step gives (int)(100 - 8.33) = 91. The loop stops at zero or below, and the line
			// after it clamps to exactly 0.
			yMenu = (int)(yMenu - (500 * Time.deltaTime));
		}
		
		seta = setaBaixo;
		yMenu = 0;
		menuVisivel = true;
	}
	
	public override IEnumerator EsconderMenu()
	{
		Utilidades.SomDeAbrirFecharMenu();
		
		while(yMenu < 100)
		{
			yield return null;
			// The slide back is the same as in MostrarMenu in reverse, and the line after the loop
			// clamps yMenu to exactly 100.
			yMenu = (int)(yMenu + (500 * Time.deltaTime));
		}
		
		seta = setaCima;
		yMenu = 100;
		menuVisivel = false;
	}
	
	public override void OuyaGUI()
	{
		// Skin Geral
		GUI.skin = guiSkin;
		
		// The group opened here is closed in the next block under the same condition, so both
		// checks must stay the same or BeginGroup and EndGroup will not pair.
		if (!menuVisivel)
		{
			Color cor = GUI.color;
			cor.a = Mathf.PingPong(Time.time, 1.5f);
			GUI.color = cor;
			
			GUI.BeginGroup(guiRects.grPressioneParaJogar);
			
			GUI.Label(new Rect(0, 5, 340, 50), textos.GetTexto(TextosEnum.PRESSIONE), "textoMedioGrandeDireita");
			GUI.Label(new Rect(664, 5, 352, 50), textos.GetTexto(TextosEnum.PARA_JOGAR), "textoMedioGrandeEsquerda");
			GUI.Label(new Rect(490, 18, 25, 25), string.Empty, "mais");
		}
		
		// Skin Ouya
		GUI.skin = ouyaSkin;

		if (!menuVisivel)
		{
			GUI.Label(new Rect(372, 0, 91, 58), string.Empty, "btL1");
			GUI.Label(new Rect(541, 0, 92, 58), string.Empty, "btR1");
			
			GUI.EndGroup();
			
			Color cor = GUI.color;
			cor.a = 1;
			GUI.color = cor;
		}
		
		// The button legend's y adds yMenu, so the legend moves with the sliding bar.
		if (msgDeSair)
			GUIOuya.GetBotoes(guiRects.xLegendaGamepad, (int)(guiRects.grMenuPrincipal.y + yMenu + 6),
				BotoesOUYA.O, textos.GetTexto(TextosEnum.SELECIONAR),
				BotoesOUYA.A, textos.GetTexto(TextosEnum.CANCELAR));
		else if (menuVisivel)
			GUIOuya.GetBotoes(guiRects.xLegendaGamepad, (int)(guiRects.grMenuPrincipal.y + yMenu + 6),
				BotoesOUYA.A, textos.GetTexto(TextosEnum.FECHAR_MENU));
		else
			GUIOuya.GetBotoes(guiRects.xLegendaGamepad, (int)(guiRects.grMenuPrincipal.y + yMenu + 6),
				BotoesOUYA.U, textos.GetTexto(TextosEnum.ABRIR_MENU),
				BotoesOUYA.A, textos.GetTexto(TextosEnum.SAIR));
	}
	
	public override void FecharSubMenu()
	{
		base.FecharSubMenu();
		// Restores the button list and selection from before the sub-menu opened, so gamepad focus
		// comes back to the same button.
		GUIGamepad.SetArrayBotoesDisponiveis(arrayBotoesMenu);
		GUIGamepad.SetIndice(gpOpcaoAnterior);
	}
}
