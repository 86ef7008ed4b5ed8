using UnityEngine;

/// <summary>
/// A loja: lista os produtos que a cena poe aqui e compra pela loja do aparelho (GoogleIAB no
/// Google Play, OuyaIAP na OUYA). A loja responde por mensagem a este objeto: CompraEfetuada ou
/// CompraFalhou, com o codigo do produto. Fica fechada ate o menu a ligar (enabled).
/// </summary>
[System.Serializable]
public class MenuLoja : MonoBehaviour
{
	public Produto[] produtos;
	
	private int tipo; // 0 todos, 1 remover anuncios, 2 desbloquear visual
	private bool comprando;
	private string mensagem = string.Empty;
	private GUISkin guiSkin;
	
	// Nome e descricao de cada produto, na ordem de TipoProduto
	private static TextosEnum[] nomes = { TextosEnum.ESMERALDAS, TextosEnum.MOEDAS, TextosEnum.REMOVER_ADS, TextosEnum.VISUAL };
	private static TextosEnum[] descricoes = { TextosEnum.FR028, TextosEnum.FR029, TextosEnum.FR027, TextosEnum.FR026 };
	
	private static MenuLoja instancia;
	public static bool LojaAberta(){ return instancia != null && instancia.enabled; }
	
	public virtual void Awake(){
		instancia = this;
		this.enabled = false;
		guiSkin = Resources.Load("Skins/Interface") as GUISkin;
		// As respostas da loja voltam por SendMessage ao objeto com este nome.
		if(GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY) GoogleIAB.Bind(gameObject.name);
		else if(GameInfo.GetTipoAndroid() == TipoAndroid.OUYA) OuyaIAP.Iniciar(gameObject.name);
	}
	
	public virtual void SetTipo(int t){ tipo = t; }
	
	private bool Listado(Produto p){
		return tipo == 0 || (tipo == 1 && p.tipo == TipoProduto.ADS) || (tipo == 2 && p.tipo == TipoProduto.DESBLOQUEAR_VISUAL);
	}
	
	public virtual void Comprar(Produto p){
		Utilidades.SomDeClique();
		comprando = true; // Ate a loja responder
		if(GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY) GoogleIAB.Comprar(p.GetCodigoDeLoja());
		else if(GameInfo.GetTipoAndroid() == TipoAndroid.OUYA) OuyaIAP.Comprar(p.GetCodigoDeLoja());
		else{ comprando = false; mensagem = Textos.GetInstance().GetTexto(TextosEnum.FR012); } // Sem loja neste aparelho
	}
	
	// As compras antigas voltam da loja como CompraEfetuada, uma por produto; os consumiveis ja
	// consumidos nao voltam.
	public virtual void ResgatarCompras(){
		Utilidades.SomDeClique();
		if(GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY) GoogleIAB.GetProdutosComprados();
		else if(GameInfo.GetTipoAndroid() == TipoAndroid.OUYA) OuyaIAP.GetProdutosComprados();
	}
	
	public virtual void CompraFalhou(string codigo){
		comprando = false;
		mensagem = Textos.GetInstance().GetTexto(TextosEnum.FR011);
	}
	
	public virtual void CompraEfetuada(string codigo){
		comprando = false;
		PlayerInfo playerInfo = PlayerInfo.GetPlayerInfo();
		foreach(Produto p in produtos){
			if(p.GetCodigoDeLoja() != codigo) continue;
			mensagem = Textos.GetInstance().GetTexto(TextosEnum.FR010);
			switch(p.tipo){
				case TipoProduto.ESMERALDAS: playerInfo.AddEsmeraldas(p.quantidade); break;
				case TipoProduto.MOEDAS: playerInfo.AddMoedas(p.quantidade); break;
				case TipoProduto.ADS:
					playerInfo.removeuAds = true;
					Anuncios.SetRemoveuAds(true);
					mensagem = Textos.GetInstance().GetTexto(TextosEnum.FR030);
				break;
				case TipoProduto.DESBLOQUEAR_VISUAL: // Todas as coberturas e roupas
					for(int i = 0; i < (int)CodigosAcessorios.CONTAGEM; i++)
						playerInfo.AddVisualAdquirido(((CodigosAcessorios)i).ToString());
				break;
			}
			Utilidades.SomDeComprar();
			playerInfo.GetPlayerStatus().CarregarDados();
			playerInfo.Salvar(true);
		}
	}
	
	public virtual void Fechar(){
		Utilidades.SomDeClique();
		tipo = 0;
		mensagem = string.Empty;
		this.enabled = false;
	}
	
	public virtual void OnGUI(){
		Textos textos = Textos.GetInstance();
		GUI.matrix = GUIRects.GetInstance().matrix;
		if(guiSkin) GUI.skin = guiSkin;
		
		GUI.Box(new Rect(-110, -200, 1500, 1200), string.Empty, "boxBgTransparente");
		GUI.Label(new Rect(0, 30, 1280, 80), textos.GetTexto(TextosEnum.LOJA), "textoGrandeCentro");
		PlayerHUD.HUDSemBotaoLoja(PlayerInfo.GetPlayerInfo().GetMoedas(), PlayerInfo.GetPlayerInfo().GetEsmeraldas());
		
		if(comprando)
			GUI.Label(new Rect(0, 320, 1280, 80), textos.GetTexto(TextosEnum.TRABALHANDO) + "...", "textoMedioGrandeCentro");
		else if(mensagem != string.Empty){
			GUI.Label(new Rect(140, 260, 1000, 120), mensagem, "textoMedioGrandeCentro");
			if(GUI.Button(new Rect(540, 420, 200, 120), "OK", "botao")) mensagem = string.Empty;
		}
		else{
			// Um produto por linha; o botao de comprar leva o codigo do produto por nome.
			float y = 120;
			foreach(Produto p in produtos){
				if(!Listado(p)) continue;
				string nome = textos.GetTexto(nomes[(int)p.tipo]);
				if(p.tipo == TipoProduto.ESMERALDAS || p.tipo == TipoProduto.MOEDAS) nome = p.GetQuantidadeString() + " " + nome;
				GUI.Label(new Rect(140, y, 540, 46), nome, "textoMedioGrandeEsquerda");
				GUI.Label(new Rect(140, y + 46, 540, 40), textos.GetTexto(descricoes[(int)p.tipo]), "textoNormalEsquerda");
				GUI.Label(new Rect(680, y, 200, 86), p.preco, "textoMedioGrandeDireita");
				GUI.SetNextControlName(p.codigo);
				if(GUI.Button(new Rect(920, y, 220, 86), textos.GetTexto(TextosEnum.COMPRAR), "botao")) Comprar(p);
				y += 92;
			}
			if(GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY || GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)
				if(GUI.Button(new Rect(820, 600, 400, 90), textos.GetTexto(TextosEnum.RESGATAR_COMPRAS), "botao")) ResgatarCompras();
		}
		// No controle, Back tambem fecha (aqui, depois dos Update das telas por baixo)
		if(GUI.Button(new Rect(30, 610, 200, 90), textos.GetTexto(TextosEnum.VOLTAR), "botao") || (GameInfo.UtilizandoGamepad() && Input.GetButtonDown("Back"))) Fechar();
	}
}
