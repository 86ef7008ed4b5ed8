/*
 * Draws the in-game heads-up display with Unity's immediate-mode GUI and runs the revive countdown
 * while the player is dying. Awake reads PlayerStatus from the same GameObject and adds a
 * GUIMenuInGame component, which OnDestroy removes. Start loads the skins, the shared GUIRects
 * scaling and the texts, so OnGUI relies on both having run. Update advances contandoTempo while
 * the dying body has nearly stopped, and OnGUI fills the revive bar from that same counter. The
 * static HUD methods draw the counter strip and report shop-button clicks back to their caller.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class PlayerHUD : MonoBehaviour
{
	/// <summary>
	/// Every count, best value and dying state shown here is read from this component.
	/// </summary>
	private PlayerStatus playerStatus;
	private GUIMenuInGame guiMenuInGame;
	private GUIRects guiRects;
	private GUISkin guiSkin;
	private GUISkin ouyaSkin;	// Skin para a OUYA
	/// <summary>
	/// Once contandoTempo reaches this value, Update gives up the save and OnGUI's revive bar is
	/// full.
	/// </summary>
	private float tempoParaSalvar = 2f;	// Tempo para tocar no botão de reviver (segundos)
	/// <summary>
	/// Reset to 0 whenever the shop opens while dying or a save starts, so the countdown starts
	/// over.
	/// </summary>
	private float contandoTempo;	// Tempo contado para tocar no botão de reviver
	private bool revivendo;	// Revivendo true or false
	/// <summary>
	/// EfeitoReviver lowers this from 1 to 0 and then sets it back to 1.
	/// </summary>
	private float alfaRevivendo = 1f;	// Alfa da tela em efeito revivendo
	private Textos textos;
	
	[NonSerialized]
	static Texture2D botaoLojaGamepad;
	/// <summary>
	/// Loads the gamepad shop icon lazily; it is loaded only on OUYA, and elsewhere it stays null,
	/// so the gamepad button is drawn without a texture. The field is static, so every caller
	/// shares one loaded texture.
	/// </summary>
	static Texture2D GetBotaoLojaGamepad() {
		if( botaoLojaGamepad == null ) {
			if (GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)
	 			botaoLojaGamepad = Resources.Load ("GUI/Ouya/OUYA_Y") as Texture2D;
		}
		return botaoLojaGamepad;
	}
	
	/// <summary>
	/// Draws coins and emeralds beside an inactive shop icon, so this version cannot open the shop
	/// and returns nothing.
	/// </summary>
	public static void HUDSemBotaoLoja(int _moedas, int _esmeraldas) {
		// Field, coleta e powerups
		GUI.BeginGroup(new Rect(12, 12, 392, 79));
			// The background starts at x 60 and is 588 wide, so it would end at 648, but the
			// 392-wide group clips it at 392.
			GUI.Label(new Rect(60, 0, 588, 79), "", "hud");
			GUI.Label(new Rect (134, 24, 112, 40), _moedas.ToString(), "textoNormalEsquerda");
			GUI.Label(new Rect (314, 24, 112, 40), _esmeraldas.ToString(), "textoNormalEsquerda");
			GUI.Label(new Rect (0, 0, 79, 79), "", "botaoLojaInativo");
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Draws the same strip as HUDSemBotaoLoja with a clickable shop button, and returns true only
	/// in the GUI pass where that button was clicked.
	/// </summary>
	public static bool HUDCompacto(int _moedas, int _esmeraldas) {
		bool _retorno = false;
		GUI.BeginGroup(new Rect(12, 12, 392, 120));
			GUI.Label(new Rect(60, 0, 588, 79), "", "hud");
			GUI.Label(new Rect (134, 24, 112, 40), _moedas.ToString(), "textoNormalEsquerda");
			GUI.Label(new Rect (314, 24, 112, 40), _esmeraldas.ToString(), "textoNormalEsquerda");
			if(GUI.Button(new Rect(0, 0, 79, 79), "", "botaoLoja"))
				_retorno = true;
			// Botao Gamepad
			if(GameInfo.UtilizandoGamepad())
				GUI.Button(new Rect(15, 15, 48, 48), GetBotaoLojaGamepad(), GUIStyle.none);
		GUI.EndGroup();
		return _retorno;
	}
	
	/// <summary>
	/// Draws the full strip used by OnGUI, which adds latifas and distance in metres. The 667-wide
	/// group holds the whole background, since 60 + 588 = 648. It returns true on a shop-button
	/// click, as HUDCompacto does.
	/// </summary>
	public static bool HUDCompleto(int _moedas, int _esmeraldas, int _latifas, int _distancia) {
		bool _retorno = false;
		// Field, coleta e powerups
		GUI.BeginGroup(new Rect(12, 12, 667, 79));
			GUI.Box(new Rect(60, 0, 588, 79), "", "hud");
			GUI.Label(new Rect (134, 24, 112, 40), _moedas.ToString(), "textoNormalEsquerda");
			GUI.Label(new Rect (312, 24, 112, 40), _esmeraldas.ToString(), "textoNormalEsquerda");
			if(GUI.Button(new Rect(0, 0, 79, 79), "", "botaoLoja"))
				_retorno = true;
			// Botao Gamepad
			if(GameInfo.UtilizandoGamepad())
				GUI.Button(new Rect(15, 15, 48, 48), GetBotaoLojaGamepad(), GUIStyle.none);
			GUI.Label(new Rect (450, 24, 40, 40), _latifas.ToString(), "textoNormalEsquerda");
			GUI.Label(new Rect (484, 24, 130, 40), _distancia + " m", "textoNormalDireita");
		GUI.EndGroup();
		return _retorno;
	}
	
	void Awake () {
		playerStatus = (PlayerStatus) GetComponent (typeof(PlayerStatus));
		// OnDestroy destroys this component, so it lives exactly as long as the HUD.
		guiMenuInGame = (GUIMenuInGame) gameObject.AddComponent (typeof(GUIMenuInGame));
	}
	
	void Start () {
		// OnGUI applies this skin only if the load succeeded, and otherwise keeps the current
		// skin.
		guiSkin = Resources.Load ("Skins/Interface") as GUISkin;
		guiRects = GUIRects.GetInstance();
		contandoTempo = 0;
		if (GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)
			ouyaSkin = Resources.Load ("Skins/Ouya") as GUISkin;
		textos = Textos.GetInstance();
	}
	
	void Update () {
		// Button Y: o que faz o botao da loja no HUD (morrendo, a contagem tambem recomeca)
		if(GameInfo.UtilizandoGamepad() && Input.GetButtonDown ("Fire2") && !MenuLoja.LojaAberta()) {
			guiMenuInGame.AbrirLoja();
			if(playerStatus.Morrendo())
				contandoTempo = 0;
		}
		// Tela de vida
		if (playerStatus.Morrendo()) {	// Vivo = false
			// The countdown runs only once the dying body moves slower than 1 unit per second.
			if (rigidbody.velocity.magnitude < 1) {
				// The check comes before the increment. With 0.5 s frames the counter reads 0,
				// 0.5, 1, 1.5 and then 2.0, and NaoSalvar is called on that fifth frame and on
				// every later frame while the player is still dying.
				if (contandoTempo >= tempoParaSalvar)
					playerStatus.NaoSalvar();
				contandoTempo += Time.deltaTime;
				// Gamepad controles
				if(GameInfo.UtilizandoGamepad()) {
					// Button A
					if(playerStatus.GetEsmeraldas() >= playerStatus.GetCustoParaSalvar() && Input.GetButtonDown ("Fire1")) {
						contandoTempo = 0;
						SalvarJogador();
					}
				}
			}
		}
		else
			if(playerStatus.GetDistanciaPercorridaEmInt()%700 == 0 && playerStatus.Morrendo() == false) FalasMussoumano.Rimar();
	}
	
	void OnGUI () {
		// The matrix is set first, so every fixed rect below is scaled by the shared GUIRects
		// matrix.
		GUI.matrix = guiRects.matrix;
		if(guiSkin) GUI.skin = guiSkin;
		// While the shop is open, no HUD element is drawn.
		if(MenuLoja.LojaAberta())
			return;
		if(revivendo) {
			// The white overlay is drawn with alfaRevivendo as its alpha, and alpha is then put
			// back to 1 so later controls stay opaque.
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alfaRevivendo);
			GUI.Box (guiRects.telaBranca, "", "4x4branco");
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
		}
		if(MenuInGame.Pausado()) {
			GUI.BeginGroup(new Rect(117, 72, 544, 101));
				GUI.Box(new Rect(0, 0, 544, 101), "", "boxMelhores");
				GUI.Label (new Rect(30, 20, 76, 32), playerStatus.GetMelhores("m").ToString(), "textoNormalEsquerda");
				GUI.Label (new Rect(210, 20, 76, 32), playerStatus.GetMelhores("e").ToString(), "textoNormalEsquerda");
				GUI.Label (new Rect(344, 20, 30, 32), playerStatus.GetMelhores("l").ToString(), "textoNormalEsquerda");
				GUI.Label (new Rect(410, 20, 100, 32), playerStatus.GetMelhores("d") + " m ", "textoNormalDireita");
				GUI.Label (new Rect(188, 68, 166, 32), textos.GetTexto(TextosEnum.RECORDES), "textoNormalCentro");
			GUI.EndGroup();
		}
		
		// Field, coleta e powerups
		if(HUDCompleto(playerStatus.GetMoedas(), playerStatus.GetEsmeraldas(), playerStatus.GetLatifas(), playerStatus.GetDistanciaPercorridaEmInt())) {
			guiMenuInGame.AbrirLoja();
			if(playerStatus.Morrendo())
				contandoTempo = 0;
		}
		
		// Icons
		int _larguraResistencia, _larguraAtaque;
		
		// This is an exact type match, so a subclass of these controllers falls into neither
		// branch and no bars are drawn.
		if(playerStatus.GetPlayerController().GetType() == typeof(CameloBlindadoController)) {
			CameloBlindadoController _player = playerStatus.GetPlayerController() as CameloBlindadoController;
			// The box width is 18 plus 24 per point, so a maximum of 5 gives 138.
			_larguraResistencia = 18 + 24 * _player.GetMaxResistencia();
			GUI.BeginGroup(guiRects.grResistencia);
				GUI.Label(new Rect(27, 16, _larguraResistencia, 42), "", "boxBgTransparente");
				// The 24-per-point group clips a 360-wide bar image. When the bar is full, the
				// image is shifted left so that its right end shows: with 5 points, x = -360 + 120
				// = -240.
				GUI.BeginGroup(new Rect(41, 20, 24 *  _player.GetResistencia(), 34));
					if(_player.GetResistencia() < _player.GetMaxResistencia())
						GUI.Label(new Rect(0, 0, 360, 34), "", "barraResistencia");
					else
						GUI.Label(new Rect(-360 + 24 * _player.GetResistencia(), 0, 360, 34), "", "barraResistencia");
				GUI.EndGroup();
				GUI.Label(new Rect(0, 0, 55, 67), "", "escudo");
				if(ArmaduraRegenerativa.GetInstance() && ArmaduraRegenerativa.GetInstance().GetTempoPorcentagem() > 0) {
					// The grey shield covers the top (1 - percentage) of the 67 px icon, so at
					// 0.25 the top 50.25 px are grey.
					GUI.BeginGroup(new Rect(0, 0, 55, 67 * (1 - ArmaduraRegenerativa.GetInstance().GetTempoPorcentagem())));
					GUI.Label(new Rect(0, 0, 55, 67), "", "escudoPB");
					GUI.EndGroup();
				}
			GUI.EndGroup();
			if(_player.GetArma().GetMaxTiros() > 0) {
				// This writes into the shared GUIRects object and places the attack box 50 px
				// right of the resistance box, for example 138 + 50 = 188.
				guiRects.grAtaque.x = _larguraResistencia + 50;
				GUI.BeginGroup(guiRects.grAtaque);
					_larguraAtaque = 10 + 24 * _player.GetArma().GetMaxTiros();
					GUI.Label(new Rect(32, 16, _larguraAtaque, 42), "",  "boxBgTransparente");
					if(_player.GetArma().GetNumTiros() > 0) {
						GUI.BeginGroup(new Rect(38, 20, 24 * _player.GetArma().GetNumTiros(), 34));
							if(_player.GetArma().GetNumTiros() < _player.GetArma().GetMaxTiros())
								GUI.Label(new Rect(0, 0, 360, 34), "", "barraDeAtaque");
							else
								GUI.Label(new Rect(-360 + 24 * _player.GetArma().GetNumTiros(), 0, 360, 34), "", "barraDeAtaque");
						GUI.EndGroup();
					}
					else {
						// With no shots left, the bar width scales with the remaining reload time.
						// With a maximum of 3 shots the width is 82, so half the time remaining
						// gives 41.
						GUI.BeginGroup(new Rect(38, 20, _larguraAtaque * _player.GetArma().GetTempoRestanteParaCarregar()/_player.GetArma().GetTempoParaCarregar(), 34));
							GUI.Label(new Rect(-2, 0, _larguraAtaque-8, 34), "", "barra");
						GUI.EndGroup();
					}
					GUI.Label(new Rect(0, 0, 70, 70), "", "espada");
				GUI.EndGroup();
			}
		}
		else if(playerStatus.GetPlayerController().GetType() == typeof(CameloZumbiController) || playerStatus.GetPlayerController().GetType() == typeof(NaveMamilosController)) {
			// Both values start at 0, so a type matched by neither inner branch draws an 18-wide
			// empty box.
			int _maxResistencia = 0, _resistencia = 0;
			if(playerStatus.GetPlayerController().GetType() == typeof(CameloZumbiController)) {
				CameloZumbiController _player = playerStatus.GetPlayerController() as CameloZumbiController;
				_maxResistencia = _player.GetMaxResistencia();
				_resistencia = _player.GetResistencia();
			}
			if(playerStatus.GetPlayerController().GetType() == typeof(NaveMamilosController)) {
				NaveMamilosController _player = playerStatus.GetPlayerController() as NaveMamilosController;
				_maxResistencia = _player.GetMaxResistencia();
				_resistencia = _player.GetResistencia();
			}
			_larguraResistencia = 18 + 24 * _maxResistencia;
			GUI.BeginGroup(guiRects.grResistencia);
				GUI.Label(new Rect(27, 16, _larguraResistencia, 42), "",  "boxBgTransparente");
				GUI.BeginGroup(new Rect(41, 20, 24 * _resistencia, 34));
					if(_resistencia < _maxResistencia)
						GUI.Label(new Rect(0, 0, 360, 34), "", "barraResistencia");
					else
						GUI.Label(new Rect(-360 + 24 * _resistencia, 0, 360, 34), "", "barraResistencia");
				GUI.EndGroup();
				GUI.Label(new Rect(0, 0, 55, 67), "", "escudo");
			GUI.EndGroup();
			// Only the ship has an attack bar in this branch, and it reads shots from the
			// controller itself rather than from a weapon.
			if(playerStatus.GetPlayerController().GetType() == typeof(NaveMamilosController)) {
				NaveMamilosController _player = playerStatus.GetPlayerController() as NaveMamilosController;
				if(_player.GetMaxTiros() > 0) {
					guiRects.grAtaque.x = _larguraResistencia + 50;
					GUI.BeginGroup(guiRects.grAtaque);
						_larguraAtaque = 10 + 24 * _player.GetMaxTiros();
						GUI.Label(new Rect(32, 16, _larguraAtaque, 42), "",  "boxBgTransparente");
						if(_player.GetNumTiros() > 0) {
							GUI.BeginGroup(new Rect(38, 20, 24 *  _player.GetNumTiros(), 34));
								if(_player.GetNumTiros() < _player.GetMaxTiros())
									GUI.Label(new Rect(0, 0, 360, 34), "", "barraDeAtaque");
								else
									GUI.Label(new Rect(-360 + 24 * _player.GetNumTiros(), 0, 360, 34), "", "barraDeAtaque");
							GUI.EndGroup();
						}
						else {
							GUI.BeginGroup(new Rect(38, 20, _larguraAtaque * _player.GetTempoRestanteParaCarregar()/_player.GetTempoParaCarregar(), 34));
								GUI.Label(new Rect(-2, 0, _larguraAtaque-8, 34), "", "barra");
							GUI.EndGroup();
						}
						GUI.Label(new Rect(0, 0, 70, 70), "", "espada");
					GUI.EndGroup();
				}
			}
		}
		
		// Tempo para salvar
		if(playerStatus.Morrendo() && rigidbody.velocity.magnitude < 1 && !MenuInGame.Pausado()) {
			GUI.BeginGroup(guiRects.grSalvarJogador);
				GUI.Label(new Rect(0, 0, 430, 300), "", "boxBgTransparente");
				GUI.Label(new Rect (130, 30, 98, 75), "", "esmeralda");
				GUI.Label(new Rect (232, 50, 110, 62), "x " + playerStatus.GetCustoParaSalvar(), "textoMedioGrandeEsquerda");
				GUI.Label(new Rect(23, 120, 382, 48), "", "boxBgTransparente");
				// The fill width is 374 times the elapsed fraction, so at 1 s of 2 the fill is 187
				// px.
				GUI.BeginGroup(new Rect(27, 124, 374 * (contandoTempo/tempoParaSalvar), 40));
					GUI.Label(new Rect(0, 0, 374, 40), "", "barra");
				GUI.EndGroup();
				if(GameInfo.UtilizandoGamepad()) {
					if(playerStatus.GetEsmeraldas() >= playerStatus.GetCustoParaSalvar()) {
						GUI.Label(new Rect (0, 180, 430, 30), textos.GetTexto(TextosEnum.PRESSIONE), "textoNormalCentro");
						// The skin is switched to ouyaSkin only to draw the button glyph, and then
						// switched back.
						GUI.skin = ouyaSkin;
						GUI.Label(new Rect(196, 210, 40, 40), "", "btU");
						if(guiSkin) GUI.skin = guiSkin;
						GUI.Label(new Rect (0, 260, 430, 30), textos.GetTexto(TextosEnum.FR005), "textoNormalCentro");
					}
					else {
						GUI.Label(new Rect (0, 180, 430, 30), textos.GetTexto(TextosEnum.PRESSIONE), "textoNormalCentro");
						GUI.skin = ouyaSkin;
						GUI.Label(new Rect(196, 210, 40, 40), "", "btY");
						if(guiSkin) GUI.skin = guiSkin;
						GUI.Label(new Rect (0, 260, 430, 30), textos.GetTexto(TextosEnum.FR013), "textoNormalCentro");
					}
				}
				else
					if(playerStatus.GetEsmeraldas() >= playerStatus.GetCustoParaSalvar()) {
						// Naming the control lets it be focused by name.
						GUI.SetNextControlName("btSalvar");
						// This mouse or touch path starts the coroutine directly instead of
						// calling SalvarJogador, but it also resets the counter.
						if(GUI.Button(new Rect(89, 190, 257, 94), textos.GetTexto(TextosEnum.REVIVER), "botao")) {
							contandoTempo = 0;
							StartCoroutine (playerStatus.SalvarJogador() );
						}
					}
					else {
						GUI.SetNextControlName("btComprar");
						if(GUI.Button(new Rect(64, 190, 300, 100), textos.GetTexto(TextosEnum.ADQUIRIR_ESMERALDAS), "botao")) {
							contandoTempo = 0;
							guiMenuInGame.AbrirLoja();
						}
					}
			GUI.EndGroup();
		}
	}
	
	// Efeitos ---------------------------------------------------------------
	public IEnumerator EfeitoReviver () {
		revivendo = true;
		while(alfaRevivendo > 0) {
			alfaRevivendo -= 1 * Time.deltaTime;
			yield return null;
		}
		revivendo = false;
		alfaRevivendo = 1;
	}
	
	// Salvar Jogador --------------------------------------------------------
	public virtual void SalvarJogador() {
		StartCoroutine (playerStatus.SalvarJogador() );
		contandoTempo = 0;
	}
	
	// Get ------------------------------------------------------------------
	public PlayerStatus GetPlayerStatus() { return playerStatus; }
	
	// On Destroy -----------------------------------------------------------
	void OnDestroy () {
		// Removes the GUIMenuInGame component that Awake added.
		Destroy(guiMenuInGame);
	}
}
