using UnityEngine;

/// <summary>
/// Informações da build: para qual loja ela é feita.
/// </summary>
[System.Serializable]
public class GameInfo {

	//loja desta build, usada quando roda em Android (o host a define)
	public static TipoAndroid tipoAndroid = TipoAndroid.GOOGLE_PLAY;
	
	public static TipoAndroid GetTipoAndroid(){
		if(Application.platform == RuntimePlatform.Android) return tipoAndroid;
		return TipoAndroid.NAO_ANDROID;
	}
	
	//na OUYA o jogo é controlado por gamepad
	public static bool UtilizandoGamepad(){ return GetTipoAndroid() == TipoAndroid.OUYA; }
}
