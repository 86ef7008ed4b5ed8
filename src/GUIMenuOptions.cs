using UnityEngine;

/// <summary>
/// A tela das opcoes: uma linha por opcao, com o botao que a troca (nome de controle "bt" + opcao).
/// </summary>
[System.Serializable]
public class GUIMenuOptions : MenuOptions
{
	GUISkin guiSkin;
	
	public virtual void Start(){
		guiSkin = Resources.Load("Skins/Interface") as GUISkin;
	}
	
	// Desenha uma linha: o nome da opcao e o botao com o seu estado; true quando tocado.
	bool Linha(int y, string nome, string controle, string valor){
		GUI.Label(new Rect(200, y, 500, 80), nome, "textoMedioGrandeEsquerda");
		GUI.SetNextControlName(controle);
		return GUI.Button(new Rect(760, y, 320, 80), valor, "botao");
	}
	
	string Estado(bool vl){
		return Textos.GetInstance().GetTexto(vl ? TextosEnum.LIGADO : TextosEnum.DESLIGADO);
	}
	
	public virtual void OnGUI(){
		Textos textos = Textos.GetInstance();
		Opcoes opcoes = Opcoes.GetOpcoes();
		GUI.matrix = GUIRects.GetInstance().matrix;
		if(guiSkin) GUI.skin = guiSkin;
		
		GUI.Box(new Rect(-110, -200, 1500, 1200), string.Empty, "boxBgTransparente");
		GUI.Label(new Rect(0, 20, 1280, 80), textos.GetTexto(TextosEnum.CONFIGURACOES), "textoGrandeCentro");
		
		if(Linha(110, textos.GetTexto(TextosEnum.VIBRAR), "btVibrar", Estado(opcoes.GetVibrar()))) TrocarVibrar();
		if(Linha(200, textos.GetTexto(TextosEnum.AUDIO), "btAudio", Estado(opcoes.GetAudio()))) TrocarAudio();
		if(Linha(290, textos.GetTexto(TextosEnum.DICAS), "btDicas", Estado(opcoes.GetDicas()))) TrocarDicas();
		if(Linha(380, textos.GetTexto(TextosEnum.MODO_ECONOMICO), "btModoEconomico", Estado(opcoes.GetModoEconomico()))) TrocarModoEconomico();
		if(Linha(470, textos.GetTexto(TextosEnum.IDIOMA), "btIdioma", opcoes.GetIdioma() == Idioma.ENGLISH ? "English" : "Português")) TrocarIdioma();
		
		if(GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY)
			if(GUI.Button(new Rect(760, 590, 320, 100), textos.GetTexto(GoogleGames.Logado() ? TextosEnum.SAIR_GOOGLE : TextosEnum.ENTRAR_GOOGLE), "btGoogle"))
				TrocarGoogle();
		
		if(GUI.Button(new Rect(30, 610, 200, 90), textos.GetTexto(TextosEnum.VOLTAR), "botao")) Fechar();
	}
}
