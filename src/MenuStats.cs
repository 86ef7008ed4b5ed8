/*
 * Shows platform leaderboards, only on Google Play Android builds.
 */
using UnityEngine;

[System.Serializable] public class MenuStats: SubMenuPrincipal
{
	
	protected virtual void AbrirSocial()
	{
		if(GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY) GoogleGames.MostrarLeaderboards();
	}
		
}
