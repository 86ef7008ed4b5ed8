using UnityEngine;

/// <summary>
/// A lista das conquistas: todas as do SistemaConquistas, ganhas ou nao, com os seus textos.
/// O SistemaConquistas fica ligado so enquanto a lista esta aberta (liga e desliga os textos).
/// </summary>
[System.Serializable] public class MenuConquistas: SubMenuPrincipal
{
	protected SistemaConquistas sistemaConquistas;
	protected Conquista[] conquistas;
	protected TextosConquistas textosConquistas;
	
	public override void OnEnable(){
		base.OnEnable();
		if(sistemaConquistas) sistemaConquistas.enabled = true;
		else sistemaConquistas = (SistemaConquistas) gameObject.AddComponent(typeof(SistemaConquistas));
		textosConquistas = sistemaConquistas.GetTextosConquistas();
		conquistas = sistemaConquistas.GetConquistas();
	}
	
	public virtual void OnDisable(){
		if(sistemaConquistas) sistemaConquistas.enabled = false;
	}
	
	// As conquistas do Google Play, so no Google Play
	protected virtual void AbrirSocial(){
		if(GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY) GoogleGames.MostrarAchievements();
	}
}
