using UnityEngine;

/// <summary>
/// As opcoes: cada troca vale na hora (Opcoes) e fica salva pelo PlayerInfo ao voltar.
/// </summary>
[System.Serializable] public class MenuOptions: SubMenuPrincipal
{
	public virtual void TrocarVibrar(){
		Utilidades.SomDeClique();
		Opcoes.GetOpcoes().SetVibrar(!Opcoes.GetOpcoes().GetVibrar());
	}
	
	public virtual void TrocarAudio(){
		Utilidades.SomDeClique();
		Opcoes.GetOpcoes().SetAudio(!Opcoes.GetOpcoes().GetAudio());
	}
	
	public virtual void TrocarDicas(){
		Utilidades.SomDeClique();
		Opcoes.GetOpcoes().SetDicas(!Opcoes.GetOpcoes().GetDicas());
	}
	
	public virtual void TrocarModoEconomico(){
		Utilidades.SomDeClique();
		Opcoes.GetOpcoes().SetModoEconomico(!Opcoes.GetOpcoes().GetModoEconomico());
	}
	
	public virtual void TrocarIdioma(){
		Utilidades.SomDeClique();
		Opcoes.GetOpcoes().SetIdioma(Opcoes.GetOpcoes().GetIdioma() == Idioma.ENGLISH ? Idioma.PORTUGUESE : Idioma.ENGLISH);
		Textos.TrocarIdioma(Opcoes.GetOpcoes().GetIdioma());
	}
	
	// Entra ou sai do Google Play Games; a opcao social lembra a escolha.
	public virtual void TrocarGoogle(){
		Utilidades.SomDeClique();
		if(GoogleGames.Logado()){
			Opcoes.GetOpcoes().SetSocial(false);
			GoogleGames.SignOut();
		}else{
			Opcoes.GetOpcoes().SetSocial(true);
			GoogleGames.SignIn();
		}
	}
	
	public override void Fechar(){
		playerInfo.Salvar(false);
		base.Fechar();
	}
}
