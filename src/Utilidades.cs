/*
 * Plays interface sounds by loading the clip from Resources on every call and playing it with
 * AudioSource.PlayClipAtPoint at the world origin. It also turns bools into the 0 or 1 ints that
 * PlayerInfo stores.
 */
using UnityEngine;

/// <summary>
/// Sons da interface (clips em Resources "Audio/Interface/...") e conversões.
/// </summary>
[System.Serializable]
public class Utilidades {

	public static void SomDeClique(){ Tocar("Audio/Interface/clique"); }
	public static void SomDeAlternarBotoes(){ Tocar("Audio/Interface/alternar_botoes"); }
	public static void SomDeEquipar(){ Tocar("Audio/Interface/equipar"); }
	public static void SomDeComprar(){ Tocar("Audio/Interface/comprar"); }
	public static void SomDeAbrirFecharMenu(){ Tocar("Audio/Interface/abrir_fechar_menu"); }
	
	private static void Tocar(string caminho){
		AudioSource.PlayClipAtPoint(Resources.Load(caminho) as AudioClip, Vector3.zero);
	}
	
	public static int BooleanToInt(bool vl){ return vl ? 1 : 0; }
}
