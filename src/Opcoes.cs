/*
 * Holds the player's settings in one shared instance. GetOpcoes creates it on first use with
 * vibration, audio and tips on, English as the language, and economy mode and social off. The
 * audio and economy setters apply their effect to the engine at once. The constructor routes those
 * two values through the setters, so creating an Opcoes changes the global volume and frame rate.
 */
using UnityEngine;

[System.Serializable]
public class Opcoes {
	
	private static Opcoes opcoes;
	
	private bool vibrar;
	private bool audio;
	private Idioma idioma; //enum com os diversos idiomas disponíveis
	private bool dicas;
	private bool modoEconomico;
	private bool social;
	
	public Opcoes(bool _vibrar, bool _audio, Idioma _idioma, bool _dicas, bool _modoEconomico, bool _social){
		// Vibration is assigned directly instead of through SetVibrar, so creating options does
		// not make the device vibrate.
		vibrar = _vibrar;
		SetAudio(_audio);
		SetIdioma(_idioma);
		SetDicas(_dicas);
		SetModoEconomico(_modoEconomico);
		SetSocial(_social);
	}
	
	public static Opcoes GetOpcoes(){
		if(opcoes == null){ //opcoes ainda não foi iniciado:
			//inglês por padrão
			opcoes = new Opcoes(true, true, Idioma.ENGLISH, true, false, false);
			return opcoes;
		}
		return opcoes;
	}
	
	//definir as opções
	public static void SetOpcoes(Opcoes o){ opcoes = o; }
	
	
	public virtual void SetModoEconomico(bool vl){
		this.modoEconomico = vl;
		
		// The frame-rate cap is applied only on Android, iPhone and Windows Phone 8 players;
		// elsewhere only the flag is stored.
		if(Application.platform == RuntimePlatform.Android || 
		   Application.platform == RuntimePlatform.IPhonePlayer || 
		   Application.platform == RuntimePlatform.WP8Player){
			if(modoEconomico){
				Application.targetFrameRate = 30;
			}else{
				Application.targetFrameRate = 60;
			}
		}
	}
	public virtual void SetVibrar(bool vl){
		this.vibrar = vl;
		if(vibrar){
			Handheld.Vibrate();
		}
	}
	public virtual void SetAudio(bool vl){
		this.audio = vl;
		// Volume comes from the flag through Utilidades.BooleanToInt, and the listener is paused
		// whenever audio is off.
		AudioListener.volume = Utilidades.BooleanToInt(vl);
		if(!vl){ AudioListener.pause = true; }
		else{ AudioListener.pause = false; }
	}
	public virtual void SetIdioma(Idioma vl){ this.idioma = vl; }
	public virtual void SetDicas(bool vl){ this.dicas = vl; }
	public virtual void SetSocial(bool vl){ this.social = vl; }
	public virtual int GetAudioEmInt(){ return (audio)? 1 : 0; }
	public virtual bool GetAudio(){ return this.audio; }
	public virtual int GetDicasEmInt(){ return (dicas)? 1 : 0; }
	public virtual bool GetDicas(){ return this.dicas; }
	public virtual int GetVibrarEmInt(){ return (vibrar)? 1 : 0; }
	public virtual bool GetVibrar(){ return this.vibrar; }
	public virtual int GetModoEconomicoEmInt(){ return (modoEconomico)? 1 : 0; }
	public virtual bool GetModoEconomico(){ return this.modoEconomico; }
	public virtual Idioma GetIdioma(){ return this.idioma; }
	public virtual int GetSocialEmInt(){ return (social)? 1 : 0; }
	public virtual bool GetSocial(){ return this.social; }
}
