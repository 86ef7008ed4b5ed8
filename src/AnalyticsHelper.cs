/*
 * Sends screen views and events to an Android analytics class through Unity's AndroidJavaClass,
 * but only after Setup has succeeded on an Android Google Play build. On any other platform or
 * store, every send call quietly does nothing.
 */
using UnityEngine;

[System.Serializable]
public class AnalyticsHelper : MonoBehaviour {
	
	private const string idAndroid = "YOUR_ANALYTICS_TRACKING_ID";

	private static AndroidJavaClass classeAnalytics;
	/// <summary>
	/// Set once and never cleared, so repeated Setup calls make only one native Setup call.
	/// </summary>
	private static bool setupOk;
	
	private static AndroidJavaClass ClasseAndroid(){
		if(classeAnalytics == null){
			classeAnalytics = new AndroidJavaClass("com.RenraniaInteractive.UnityGooglePlayGamesPlugin.AnalyticsHelper");
		}
		return classeAnalytics;
	}
	
	public static void Setup(){
		if(setupOk){ return; }
		if(Application.platform == RuntimePlatform.Android){
			if(GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY){
				ClasseAndroid().CallStatic("Setup", idAndroid);
				setupOk = true;
			}
		}
	}
	
	public static void SendScreenView(string nomeDaTela){
		if(setupOk){
			ClasseAndroid().CallStatic("SendScreenView", nomeDaTela);
		}
	}
	
	public static void SendEvent(string nomeDaTela, string categoria, string acao, string nome){
		if(setupOk){
			ClasseAndroid().CallStatic("SendEvent", nomeDaTela, categoria, acao, nome);
		}
	}
}
