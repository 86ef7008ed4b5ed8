using System;
using UnityEngine;

[System.Serializable]
public class GoogleIAB : MonoBehaviour {

	private static UnityEngine.AndroidJavaClass classeAndroid;
	private static String chave="YOUR_GOOGLE_PLAY_LICENSE_KEY";
	                        
	/// <summary>
	/// The first call creates the class and passes chave to the native Setup exactly once; every
	/// method goes through here, so Setup always runs before Bind, Comprar and the rest. Changing
	/// chave after that has no effect.
	/// </summary>
	private static UnityEngine.AndroidJavaClass GetClasseAndroid() {
		if(Equals(classeAndroid,null)){		//Instancia a variavel que guarda a classe java do plugin caso nao tenha sido instanciada no passado
			classeAndroid=new UnityEngine.AndroidJavaClass("com.RenraniaInteractive.UnityGooglePlayGamesPlugin.IABHelper");	//Guarda a referencia da classe
			classeAndroid.CallStatic("Setup",chave);
		}
		return classeAndroid;			//Retorna a referencia da classe nativa	
	}
	public static void Bind ( string nomeGO ){				//Faz o bind da cena
		GetClasseAndroid().CallStatic( "Bind", nomeGO );	//Efetua o processo na classe nativa
	}
	public static void Unbind ( ){								//Faz o unbind da cena
		GetClasseAndroid().CallStatic( "Unbind" );			//Efetua o processo na classe nativa
	}
	public static void Comprar ( string sku ) {				//Compra um produto 
		GetClasseAndroid().CallStatic( "Comprar", sku );	//Efetua o processo na classe nativa
	}
	/// <summary>
	/// Identified by the purchase code, not by the sku.
	/// </summary>
	public static void Consumir	( string codigoDaCompra ){	//Consumi um produto do jogador
		GetClasseAndroid().CallStatic( "Consumir", codigoDaCompra );	//Efetua o processo na classe nativa
	}
	public static void GetProdutosComprados	(	){				//Obtem todos os proDUTOS QUE O USUARIO COMPROU
		GetClasseAndroid().CallStatic( "GetProdutosComprados" );	//Efetua o processo na classe nativa
	}
	/// <summary>
	/// The skus go to the native side unchanged, as one string.
	/// </summary>
	public static void GetProdutosDisponiveis	( string skusStrings ){		//Obtem produtos disponiveis
		GetClasseAndroid().CallStatic( "GetProdutosDisponiveis", skusStrings );	//Efetua o processo na classe nativa
	}
}
