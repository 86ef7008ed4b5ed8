using UnityEngine;

/// <summary>
/// A tela do visual: coberturas ou roupas, anterior/proxima, comprar com moedas, vestir, ganhar um
/// item de graca tweetando (uma vez so) e voltar.
/// </summary>
[System.Serializable]
public class GUICustomizarMussoumano : CustomizarMussoumano
{
	GUISkin guiSkin;
	
	//icones dos tipos de parte (COBERTURA e ROUPA)
	static string[] icones = {"cobertura", "roupa"};
	
	public virtual void Start(){
		guiSkin = Resources.Load("Skins/Interface") as GUISkin;
	}
	
	public virtual void OnGUI(){
		if(MenuLoja.LojaAberta()) return;
		Textos textos = Textos.GetInstance();
		GUI.matrix = GUIRects.GetInstance().matrix;
		if(guiSkin) GUI.skin = guiSkin;
		
		PlayerHUD.HUDSemBotaoLoja(playerInfo.GetMoedas(), playerInfo.GetEsmeraldas());
		GUI.Label(new Rect(0, 20, 1280, 80), textos.GetTexto(TextosEnum.VISUAL), "textoGrandeCentro");
		
		for(int i = 0; i < icones.Length; i++){
			TipoDeParteMussoumano tipo = TipoDeParteMussoumano.COBERTURA + i;
			GUI.SetNextControlName(tipo.ToString());
			if(GUI.Button(new Rect(20, 140 + 110 * i, 109, 94), string.Empty, "botao")) TrocarSelecaoDeParte(tipo);
			GUI.Label(new Rect(40, 152 + 110 * i, 70, 70), string.Empty, icones[i]);
		}
		
		if(GUI.Button(new Rect(140, 300, 100, 120), "<", "botao")) ParteAnterior();
		if(GUI.Button(new Rect(1160, 300, 100, 120), ">", "botao")) ProximaParte();
		
		VisualDoMussoumano p = parteVisualizada;
		bool comprado = playerInfo.TemVisual(p.codigo);
		GUI.BeginGroup(new Rect(240, 480, 800, 220));
			GUI.Box(new Rect(0, 0, 800, 220), string.Empty, "boxBgTransparente");
			GUI.Label(new Rect(20, 10, 760, 50), p.nome, "textoMedioGrandeCentro");
			Rect rctAcao = new Rect(250, 110, 300, 90);
			if(comprado && playerInfo.GetVisualAtivo(p.tipo) == p.codigo)
				GUI.Label(rctAcao, textos.GetTexto(TextosEnum.VESTINDO), "textoMedioGrandeCentro");
			else if(comprado){
				if(GUI.Button(rctAcao, textos.GetTexto(TextosEnum.VESTIR), "botao")) UsarParte(p);
			}
			else{
				GUI.Label(new Rect(20, 110, 220, 90), p.preco.ToString(), "textoMedioGrandeDireita");
				if(playerInfo.GetMoedas() >= p.preco){
					if(GUI.Button(rctAcao, textos.GetTexto(TextosEnum.COMPRAR), "btComprar")) ComprarParte(p);
				}
				else GUI.Label(rctAcao, textos.GetTexto(TextosEnum.FR009), "textoNormalCentro");
				// O primeiro item sai de graca tweetando
				if(!playerInfo.pegouItemGratis){
					GUI.Label(new Rect(20, 60, 760, 40), textos.GetTexto(TextosEnum.FR015), "textoNormalCentro");
					if(tweetandoVisual) GUI.Label(new Rect(570, 110, 210, 90), "...", "textoMedioGrandeCentro");
					else if(GUI.Button(new Rect(570, 110, 210, 90), textos.GetTexto(TextosEnum.TWEETAR), "botao")) StartCoroutine(TweetarVisual(p));
				}
			}
		GUI.EndGroup();
		
		// Sem o item, a loja desbloqueia todos de uma vez
		if(!comprado && GUI.Button(new Rect(1050, 610, 210, 90), textos.GetTexto(TextosEnum.DESBLOQUEAR_RECURSO), "botao"))
			menuPrincipal.DesbloquearVisual();
		
		if(GUI.Button(new Rect(30, 610, 200, 90), textos.GetTexto(TextosEnum.VOLTAR), "botao")) Fechar();
	}
	
	// A câmera do menu se aproxima da cabeça enquanto a tela está aberta
	public override void OnEnable(){
		base.OnEnable();
		menuPrincipal.scriptCamera.StopAllCoroutines();
		menuPrincipal.scriptCamera.StartCoroutine(menuPrincipal.scriptCamera.ZoomIn());
	}
	
	// Ao voltar, a câmera se afasta e o Mussoumano veste de novo o que estava vestindo
	public override void Fechar(){
		menuPrincipal.scriptCamera.StopAllCoroutines();
		menuPrincipal.scriptCamera.StartCoroutine(menuPrincipal.scriptCamera.ZoomOut());
		EncontrarIndice(playerInfo.GetVisualAtivo(TipoDeParteMussoumano.COBERTURA), coberturas);
		EncontrarIndice(playerInfo.GetVisualAtivo(TipoDeParteMussoumano.ROUPA), roupas);
		base.Fechar();
	}
}
