using UnityEngine;

/// <summary>
/// Desenha a tela de pontos (o GameManager a põe no fim de jogo): os placares com os novos
/// recordes, as conquistas alcançadas com a recompensa e o progresso do camelo blindado; avançar,
/// voltar, jogar de novo e ir ao menu. Nada aparece antes de mostrarInterface.
/// </summary>
[System.Serializable]
public class GUITelaDePontos : TelaDePontos
{
	GUISkin guiSkin;
	Textos textos;
	int nvAntes = -1; // nível do camelo quando a tela dele apareceu
	
	public override System.Collections.IEnumerator Start(){
		guiSkin = Resources.Load("Skins/Interface") as GUISkin;
		textos = Textos.GetInstance();
		Anuncios.MostrarBanner(); // o banner pedido no menu aparece no fim de jogo
		return base.Start();
	}
	
	// No controle, Back vai ao menu, como o botão Ir ao menu
	public virtual void Update(){
		if(mostrarInterface && GameInfo.UtilizandoGamepad() && Input.GetButtonDown("Back")) VoltarAoMenu();
	}
	
	public virtual void OnGUI(){
		if(!mostrarInterface) return;
		GUI.matrix = GUIRects.GetInstance().matrix;
		if(guiSkin) GUI.skin = guiSkin;
		
		GUI.Box(new Rect(-110, -200, 1500, 1200), string.Empty, "boxBgTransparente");
		
		if(telaAtiva == TelasFimDeJogo.PLACARES){
			GUI.Label(new Rect(0, 20, 1280, 80), textos.GetTexto(TextosEnum.FIM_DE_JOGO), "textoGrandeCentro");
			// Uma linha por placar, na ordem de NomePlacar
			string[] nomes = { textos.GetTexto(TextosEnum.PONTUACAO), textos.GetTexto(TextosEnum.DISTANCIA),
				textos.GetTexto(TextosEnum.MOEDAS), textos.GetTexto(TextosEnum.ESMERALDAS), "Latifas" };
			for(int i = 0; i < nomes.Length; i++){
				GUI.Label(new Rect(240, 130 + i * 80, 360, 60), nomes[i], "textoMedioGrandeEsquerda");
				GUI.Label(new Rect(600, 130 + i * 80, 200, 60), placar[i].GetValor() + (i == (int)NomePlacar.DISTANCIA ? " m" : ""), "textoMedioGrandeDireita");
				if(placar[i].Highscore())
					GUI.Label(new Rect(830, 130 + i * 80, 300, 60), textos.GetTexto(TextosEnum.NOVO_RECORDE), "textoNormalEsquerda");
			}
		}
		else if(telaAtiva == TelasFimDeJogo.CONQUISTAS){
			GUI.Label(new Rect(0, 20, 1280, 80), textos.GetTexto(TextosEnum.CONQUISTAS_ALCANCADAS), "textoGrandeCentro");
			// Colunas de até 6 conquistas (nome, descrição e prêmio): duas, ou mais e mais estreitas para que todas caibam na tela
			int passo = 1180 / Mathf.Max(2, (conquistas.Length + 5) / 6);
			for(int i = 0; i < conquistas.Length; i++){
				GUI.BeginGroup(new Rect(60 + (i / 6) * passo, 120 + (i % 6) * 70, passo - 20, 70));
					GUI.Label(new Rect(0, 0, passo - 140, 36), textosConquistas.GetNome(conquistas[i].codigo), "textoNormalEsquerda");
					GUI.Label(new Rect(0, 34, passo - 140, 32), textosConquistas.GetDescricao(conquistas[i].codigo), "texto");
					GUI.Label(new Rect(passo - 140, 0, 120, 36), "+" + conquistas[i].premio, "textoNormalDireita");
				GUI.EndGroup();
			}
			GUI.Label(new Rect(240, 550, 800, 50), textos.GetTexto(TextosEnum.RECOMPENSA) + ": " + recompensa + " " + textos.GetTexto(TextosEnum.MOEDAS), "textoMedioGrandeCentro");
		}
		else{
			if(nvAntes < 0) nvAntes = nvCamelo;
			GUI.Label(new Rect(0, 20, 1280, 80), textos.GetTexto(TextosEnum.CAMELO_BLINDADO), "textoGrandeCentro");
			GUI.Label(new Rect(0, 120, 1280, 50), textos.GetTexto(TextosEnum.FR007), "textoMedioGrandeCentro");
			GUI.Label(new Rect(0, 210, 1280, 60), textos.GetTexto(TextosEnum.NIVEL) + " " + nvCamelo, "textoGrandeCentro");
			if(nvCamelo > nvAntes)
				GUI.Label(new Rect(0, 280, 1280, 50), textos.GetTexto(TextosEnum.FR014), "textoMedioGrandeCentro");
			// A barra enche do mínimo do nível atual ao do próximo; no nível máximo fica cheia
			float parte = 1;
			int proximo = (int)experienciaCamelo;
			if(nvCamelo < ExperienciaCamelo.NivelMaximo()){
				int minimo = ExperienciaCamelo.GetExperienciaNecessaria(nvCamelo);
				proximo = ExperienciaCamelo.GetExperienciaNecessaria(nvCamelo + 1);
				parte = Mathf.Clamp01((experienciaCamelo - minimo) / (proximo - minimo));
			}
			GUI.Label(new Rect(240, 350, 800, 50), textos.GetTexto(TextosEnum.EXPERIENCIA) + ": " + (int)experienciaCamelo + " / " + proximo, "textoMedioGrandeCentro");
			GUI.Label(new Rect(336, 420, 608, 48), string.Empty, "boxBgTransparente");
			GUI.BeginGroup(new Rect(340, 424, 600 * parte, 40));
				GUI.Label(new Rect(0, 0, 600, 40), string.Empty, "barra");
			GUI.EndGroup();
		}
		
		// Avançar só quando há tela adiante; voltar fora da primeira
		bool temProxima = telaAtiva == TelasFimDeJogo.PLACARES ? (conquistas != null || temProgressoCamelo) : (telaAtiva == TelasFimDeJogo.CONQUISTAS && temProgressoCamelo);
		if(telaAtiva != TelasFimDeJogo.PLACARES)
			if(GUI.Button(new Rect(40, 610, 200, 90), textos.GetTexto(TextosEnum.VOLTAR), "botao"))
				TelaAnterior();
		if(GUI.Button(new Rect(300, 610, 300, 90), textos.GetTexto(TextosEnum.IR_AO_MENU), "botao"))
			VoltarAoMenu();
		if(GUI.Button(new Rect(680, 610, 300, 90), textos.GetTexto(TextosEnum.JOGAR_DE_NOVO), "botao"))
			TentarDeNovo();
		if(temProxima)
			if(GUI.Button(new Rect(1040, 610, 200, 90), textos.GetTexto(TextosEnum.AVANCAR), "botao"))
				ProximaTela();
	}
}
