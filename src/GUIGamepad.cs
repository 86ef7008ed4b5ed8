using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GUIGamepad : MonoBehaviour {
	
	static private int indiceArrayBotoes;
	static private string btAtivo;
	static private string[] arrayBotoesDisponiveis;
	
	public static void SetArrayBotoesDisponiveis(Array a){
		// The index resets when the new list is shorter. An empty list resets it too, but keeps
		// the previous buttons and active button.
		if(indiceArrayBotoes > (a.length - 1)){ ZerarIndice(); } //caso o indice seja maior que o tamanho do Array (a), zera o indice
		
		if(a.length > 0){ //caso o array não esteja vazio
			// Copied into a built-in string array, so later changes to the Array passed in have no
			// effect.
			arrayBotoesDisponiveis = (string[])a.ToBuiltin(typeof(string));
			btAtivo = arrayBotoesDisponiveis[indiceArrayBotoes]; //define o botão ativo
		}
	}
	
	public static void ZerarIndice(){ indiceArrayBotoes = 0; }
	public static int GetIndice(){ return indiceArrayBotoes; }
	/// <summary>
	/// The value is stored as given. SetArrayBotoesDisponiveis resets it to 0 if it lies past the
	/// end of the new list.
	/// </summary>
	public static void SetIndice(int vl){ indiceArrayBotoes = vl; }
	
	/// <summary>
	/// Needs SetArrayBotoesDisponiveis first. Wraps at both ends: forward from the last button goes
	/// to 0, and back from 0 goes to the last. Zero keeps the index but refreshes btAtivo.
	/// </summary>
	public static void AlternarBotaoAtivo(int sentido){
		if(sentido > 0){ //sentido positivo
			indiceArrayBotoes++;
			if(indiceArrayBotoes > (arrayBotoesDisponiveis.Length - 1)){
				indiceArrayBotoes = 0;
			}
		}else if(sentido < 0){ //sentido negativo
			indiceArrayBotoes--;
			if(indiceArrayBotoes < 0){
				indiceArrayBotoes = arrayBotoesDisponiveis.Length - 1;
			}
		}
		
		btAtivo = arrayBotoesDisponiveis[indiceArrayBotoes]; //define o botão ativo
	}
	
	public static string GetBotaoAtivo(){
		return btAtivo;
	}
	
	//CONTROLE BASEADO EM DPAD
	public static void GetVerticalInput(){
		//Se a entrada vertical for usada
		if (Input.GetButtonDown ("Vertical")) {
			//se a entrada vertical > 0
			if (Input.GetAxis ("Vertical") > 0) {
				//alternar para o botão anterior na lista
				AlternarBotaoAtivo(-1);
			}
			//se a entrada vertical < 0
			if (Input.GetAxis ("Vertical") < 0) {
				//alternar para o proximo botão na lista
				AlternarBotaoAtivo (1);
			}
		}
	}
	
	//CONTROLE BASEADO NO ANALOG
	public static void GetInputs(){
		//Se a entrada horizontal for usada
		if (Input.GetButtonDown ("Horizontal")) {
			//se a entrada horizontal > 0
			if (Input.GetAxis ("Horizontal") > 0) {
				//alternar para o proximo botão na lista
				AlternarBotaoAtivo(1);
			}
			//se a entrada horizontal < 0
			if (Input.GetAxis ("Horizontal") < 0) {
				//alternar para o botão anterior na lista
				AlternarBotaoAtivo (-1);
			}
		}
		
		//Se a entrada vertical for usada
		if (Input.GetButtonDown ("Vertical")) {
			//se a entrada vertical > 0
			if (Input.GetAxis ("Vertical") > 0) {
				//alternar para o botão anterior na lista
				AlternarBotaoAtivo(-1);
			}
			//se a entrada vertical < 0
			if (Input.GetAxis ("Vertical") < 0) {
				//alternar para o proximo botão na lista
				AlternarBotaoAtivo (1);
			}
		}
	}
}
