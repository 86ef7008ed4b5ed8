using UnityEngine;

[System.Serializable]
public class AndroidAnuncios : MonoBehaviour {
	
	private static bool setupOK = false;
	private static bool setupChartboostOk = false;
	
	private const int totalDeRedes = 2;
	
	private static string nomeGameObject;
	
	private const string AndroidUnitId = "YOUR_ADMOB_AD_UNIT_ID";

	private static AndroidJavaClass classeAdmob;
	/// <summary>
	/// Starts at totalDeRedes, so the first request goes to Chartboost. Zerar moves it to
	/// totalDeRedes - 1, which selects the Java plugin network.
	/// </summary>
	private static int indiceRedes = totalDeRedes;
	
	//Banner já estava OK?
	public static bool SetupOK(){
		return (setupOK || setupChartboostOk);
	}
	
	//Pegando o código Java 
	private static AndroidJavaClass ClasseAndroid(){
		if(classeAdmob == null){
			classeAdmob = new AndroidJavaClass("com.RenraniaInteractive.UnityGooglePlayGamesPlugin.AdmobInterstitialHelper");
		}
		return classeAdmob;
	}
	
	//Recebe o nome do GameObject que receberá as mensagens dos anúncios (não faz nada no Ouya)
	public static void Setup(string _nomeGameObject){
		if(GameInfo.GetTipoAndroid() != TipoAndroid.OUYA){ //só chama quando não é Ouya
			// The name is kept so that ad messages can be sent back to this object by name.
			nomeGameObject = _nomeGameObject;
			SetupComReserva();
		}
	}
	
	//Faz o Setup da rede principal
	private static void SetupComReserva(){
		if(!setupOK){
			ClasseAndroid().CallStatic("Setup", nomeGameObject, AndroidUnitId, true);
			setupOK = true;
		}
		
		if(!setupChartboostOk){
			//rede secundária OK (não precisa de Setup)
			setupChartboostOk = true;
		}
	}
	
	//manda criar o banner
	public static void CriarBanner(){
		if(GameInfo.GetTipoAndroid() != TipoAndroid.OUYA){ //só chama quando não é Ouya
			// Only two index values do anything: totalDeRedes selects Chartboost at location
			// "loading", and totalDeRedes - 1 selects the Java plugin.
			if(indiceRedes == totalDeRedes){
				if(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.locationFromName("loading"))){ //tem banner carregado
					// Find needs Setup to have stored the name and the object to still exist.
					// SendMessage reaches Anuncios.TemBanner on that object.
					GameObject.Find(nomeGameObject).SendMessage("TemBanner", "ok"); //avisa que o reserva está pronto
				}else{ //não tem banner carregado
					ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.locationFromName("loading")); //manda carregar o reserva
				}
			}else if(indiceRedes == (totalDeRedes - 1)){
				ClasseAndroid().CallStatic("CarregarBanner"); //manda criar o banner da rede reserva
			}
		}
	}
	
	//manda mostrar o banner
	public static void MostrarBanner(){
		if(GameInfo.GetTipoAndroid() != TipoAndroid.OUYA){ //só chama quando não é Ouya
			if(indiceRedes == totalDeRedes){
				ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.locationFromName("loading")); //mostra o banner como intersticial
			}else if(indiceRedes == (totalDeRedes - 1)){
				ClasseAndroid().CallStatic("MostrarBanner"); //mostra o banner
			}
		}
	}
	
	public static bool TemOutraRede(){
		// True only while the Java plugin is selected. The index is only ever totalDeRedes or
		// totalDeRedes - 1.
		return (indiceRedes < totalDeRedes);
	}
	
	public static void Zerar(){
		// Sends the rotation back to the Java plugin after Chartboost.
		indiceRedes = totalDeRedes - 1;
	}
	
	public static void ProximaRede(){
		if(indiceRedes < totalDeRedes){
			indiceRedes++;
		}
	}
}
