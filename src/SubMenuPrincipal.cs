using UnityEngine;

[System.Serializable] public class SubMenuPrincipal: MonoBehaviour
{
	protected MenuPrincipal menuPrincipal;
	
	protected PlayerInfo playerInfo;
	protected PlayerStatus playerStatus;
	
    public virtual void Awake()
    {
        // Prefers the MenuPrincipal on the same GameObject, otherwise any one in the scene.
        menuPrincipal = (MenuPrincipal)GetComponent(typeof(MenuPrincipal));
		if(!menuPrincipal) menuPrincipal = (MenuPrincipal) FindObjectOfType(typeof(MenuPrincipal));
		playerInfo = PlayerInfo.GetPlayerInfo();
		playerStatus = playerInfo.GetPlayerStatus();
	}

    public virtual void OnEnable()
    {
		// Fills in references that were still null after Awake.
		if(playerInfo == null) playerInfo = PlayerInfo.GetPlayerInfo();
		if(playerStatus == null) playerStatus = playerInfo.GetPlayerStatus();		
	}
	
    public virtual void Fechar()
    {
		this.enabled = false;
		menuPrincipal.FecharSubMenu();
	}

    // No controle, Back faz o que faz o botao Voltar (com a loja aberta, so ela fecha); depois dos
    // Update, para que o menu principal nao leia o mesmo Back
    public virtual void LateUpdate()
    {
		if(GameInfo.UtilizandoGamepad() && !MenuLoja.LojaAberta() && Input.GetButtonDown("Back")) Fechar();
	}

}
