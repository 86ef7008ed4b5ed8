using UnityEngine;

[System.Serializable]
public class IdiomaHelper : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
		//cria o Android java class
		// Created on every platform. The reply is expected on AlterarIdioma of this object, found
		// by its name.
		AndroidJavaClass javaClass = new AndroidJavaClass("com.RenraniaInteractive.UnityLanguagePlugin.Idioma");
		//chama o método presente no Android java class
		javaClass.CallStatic("GetIdioma", this.gameObject.name);
	}
	
	//recebe a linguagem da classe Android
	public virtual void AlterarIdioma(string idioma){
		// Only "pt" changes the language, and any other reply keeps the current one. The helper is
		// destroyed either way.
		if(idioma == "pt"){ //português!
			Opcoes.GetOpcoes().SetIdioma(Idioma.PORTUGUESE); //opção de idioma para Portuguese
			Textos.TrocarIdioma(Opcoes.GetOpcoes().GetIdioma());//aplica as mudanças no idioma!
		}
		Destroy(this.gameObject); //destrói o objeto
	}
}
