using UnityEngine;
using System.Collections;

[System.Serializable]
public class Anuncios : MonoBehaviour {
	
	private static Anuncios anunciosHelper;
	
	/// <summary>
	/// Set by TemBanner or a Chartboost cache callback. Cleared on an error, or half a second after
	/// a close or click.
	/// </summary>
	private static bool temBanner;
	private static bool removeuAds;
	
	private static bool bannerReserva;
	
	//Chamado pelo objeto quando ele é removido do jogo
	//remove o anúncio caso ele tenha sido comprado
	public static void SetRemoveuAds(bool vl){ removeuAds = vl;	}
	
	//se existe um anúncio carregado para ser mostrado
	public static bool TemBannerDisponivel(){ return temBanner;	}
	
	//verifica se já existe uma instância do Anuncios Helper na cena
	public static bool TemHelper(){ return (anunciosHelper != null); }
	
	//chama quando o objeto é instanciado
	public virtual void Awake(){
		// The most recently awakened instance replaces any earlier one as the static helper.
		anunciosHelper = this;
	}
	
	//chama depois que o objeto for iniciado
	public virtual void Start(){
		
		if(GameInfo.GetTipoAndroid() != TipoAndroid.OUYA){ //só chama quando não é Ouya
			DontDestroyOnLoad (gameObject); //não destrói quando os scenes são trocados
		}else{ //é ouya
			Destroy(gameObject); //destrói o objeto, não precisa de Anúncios
			return;
		}
		
		// removeuAds must already be true before Start to skip network setup. Setting it later
		// only blocks requesting and showing.
		if(removeuAds){ return; } //não iniciar o Setup se o usuario já removeu os anúncios
		
		
		if(GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY){
			//inicia o objeto de anúncios no Android
			AndroidAnuncios.Setup(gameObject.name);
		}
	}
	
	//solicitar para um anúncio ser carregado
	public static void SolicitarBanner(){
		if(removeuAds){ return; } //não solicitar caso o usuario já remova os anúncios
		
		bannerReserva = false;
		
		if(GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY){
			//pede para o Android criar um banner
			AndroidAnuncios.CriarBanner();
		}
	}
	
	//Pedir para mostrar o anúncio
	public static bool MostrarBanner(){
		if(removeuAds){ return false; } //não mostra caso o usuario já remova os anúncios
		
		if(TemBannerDisponivel()){
			if(GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY){
				AndroidAnuncios.MostrarBanner();
			}
			// Returns true whenever a banner is cached, even on builds where no network shows it.
			return true;
		}else{
			return false;
		}
	}
	
	//Pedir para ocultar o anúncio
	public static void OcultarBanner(){ }
	
	//Tentar carrega anúncio de outra rede social
	public virtual void TentarOutraRede(){
		// Alternates networks: from the Java plugin to Chartboost, and from Chartboost back to the
		// plugin. A new request follows either way.
		if(AndroidAnuncios.TemOutraRede()){
			AndroidAnuncios.ProximaRede();
		}else{
			AndroidAnuncios.Zerar();
		}
		SolicitarBanner();
	}
	
	/***
	 * MENSAGENS RECEBIDAS
	 */
	
	//A rede de anúncios encontrou um anúncio para ser mostrado
	public virtual void TemBanner(string msg){ temBanner = true;	}
	
	public virtual IEnumerator FechouBanner(string msg){
		// temBanner stays true for 0.5 s after a close or click before it clears.
		yield return new WaitForSeconds(0.5f);
		temBanner = false;
	}
	
	public virtual void ClicouNoBanner(string msg){		
		StartCoroutine(FechouBanner("ok"));
	}
	
	//rede de anúncios não achou anúncio para mostrar
	public virtual void DeuErro(string msg){ 
		temBanner = false;
		// Every failure switches network and requests again at once. Failures keep alternating
		// between the two networks for as long as they happen.
		TentarOutraRede();
	}
	
	//anuncio sem preenchimento, ativa o banner de reserva
	public virtual void AtivarBannerReserva(string msg){
		bannerReserva = true;
	}
	//banner de reserva com preenchimento, desativa o banner de reserva
	public virtual void DesativarBannerReserva(string msg){
		bannerReserva = false;
	}
	
	public static bool TemBannerReserva(){ return bannerReserva; }
	
	public virtual void OnEnable(){
		// Added here and removed in OnDisable, so a disabled or destroyed instance gets no
		// Chartboost callbacks. Both lists must stay matched.
		ChartboostSDK.Chartboost.didDismissInterstitial += didDismissInterstitial;
		ChartboostSDK.Chartboost.didCloseInterstitial += didCloseInterstitial;
		ChartboostSDK.Chartboost.didClickInterstitial += didClickInterstitial;
		ChartboostSDK.Chartboost.didCacheInterstitial += didCacheInterstitial;
		ChartboostSDK.Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
	}
	
	public virtual void OnDisable(){
		ChartboostSDK.Chartboost.didDismissInterstitial -= didDismissInterstitial;
		ChartboostSDK.Chartboost.didCloseInterstitial -= didCloseInterstitial;
		ChartboostSDK.Chartboost.didClickInterstitial -= didClickInterstitial;
		ChartboostSDK.Chartboost.didCacheInterstitial -= didCacheInterstitial;
		ChartboostSDK.Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;	
	}
	
	//CHARTBOOST
	
	//parou de ver o banner, e fechou
	public virtual void didDismissInterstitial(ChartboostSDK.CBLocation locale){
		StartCoroutine(FechouBanner("ok"));
	}
	public virtual void didCloseInterstitial(ChartboostSDK.CBLocation locale){
	}
	//clicou no banner
	public virtual void didClickInterstitial(ChartboostSDK.CBLocation locale){
	}
	//A rede de anúncios encontrou um anúncio para ser mostrado
	public virtual void didCacheInterstitial(ChartboostSDK.CBLocation locale){
		// Chartboost caching goes through the same handler as the plugin's TemBanner message.
		TemBanner("ok");
	}
	//erro ao carregar o banner
	public virtual void didFailToLoadInterstitial(ChartboostSDK.CBLocation locale, ChartboostSDK.CBImpressionError error){
		// Chartboost load failures go through the same handler as the plugin's DeuErro message, so
		// they also switch networks.
		DeuErro("ok");
	}
}
