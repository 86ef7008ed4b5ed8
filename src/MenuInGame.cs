using UnityEngine;

/// <summary>
/// A pausa durante a corrida (componente que o PlayerHUD põe no jogador): pausar, retomar,
/// desistir (a corrida acaba como quando o tempo de reviver se esgota) e abrir a loja. O
/// GUIMenuInGame desenha.
/// </summary>
[System.Serializable]
public class MenuInGame : MonoBehaviour
{
	[System.NonSerialized]
	private static bool pausado;
	
	protected PlayerStatus playerStatus;
	protected MenuLoja loja;
	
	public static bool Pausado(){ return pausado; }
	
	public virtual void Awake(){
		playerStatus = (PlayerStatus) GetComponent(typeof(PlayerStatus));
	}
	
	//timeScale 0 para a física, o deltaTime e as esperas, e com eles a contagem para reviver
	public virtual void Pausar(){
		Utilidades.SomDeClique();
		pausado = true;
		Time.timeScale = 0;
	}
	
	public virtual void Retomar(){
		Utilidades.SomDeClique();
		pausado = false;
		Time.timeScale = 1;
	}
	
	// No controle, Back retoma, como o botão Retomar (com a loja aberta, Back fecha só ela)
	public virtual void Update(){
		if(pausado && GameInfo.UtilizandoGamepad() && !MenuLoja.LojaAberta() && Input.GetButtonDown("Back")) Retomar();
	}
	
	public virtual void Desistir(){
		// O NaoSalvar tira o PlayerHUD, e com ele este menu
		Retomar();
		playerStatus.NaoSalvar();
	}
	
	/// <summary>
	/// A loja do menu some com ele quando a corrida começa, então a da corrida vem do prefab
	/// "Loja" em Resources. O jogo fica em pausa enquanto ela está aberta e volta na tela de pausa
	/// quando ela fecha.
	/// </summary>
	public virtual void AbrirLoja(){
		if(!loja) loja = (MenuLoja) FindObjectOfType(typeof(MenuLoja));
		if(!loja) loja = (MenuLoja) ((GameObject) Instantiate(Resources.Load("Loja"))).GetComponent(typeof(MenuLoja));
		if(!pausado) Pausar();
		loja.SetTipo(0);
		loja.enabled = true;
	}
}
