using UnityEngine;
using System.Collections;

/// <summary>
/// A outra parte do MenuPrincipal: a loja da cena e os passos da tela, vazios aqui; o
/// GUIMenuPrincipal desenha e faz o trabalho.
/// </summary>
public partial class MenuPrincipal
{
	public MenuLoja loja; // A cena liga
	
	public virtual void OnGUI(){ }
	public virtual void Update(){ }
	public virtual void OuyaGUI(){ }
	public virtual IEnumerator AcionarBotao(string _bt){ yield break; }
	public virtual IEnumerator MostrarMenu(){ yield break; }
	public virtual IEnumerator EsconderMenu(){ yield break; }
	public virtual IEnumerator FadeOut(float delay){ yield break; }
}
