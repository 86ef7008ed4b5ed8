using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A fase "Anuncios" montada em código: os objetos da cena e os prefabs que os scripts procuram ou
/// guardam nos campos do inspector. A arte fica em branco (sem malha, sem textura, sons mudos).
/// O exemplo e os testes montam a cena com este mesmo construtor: Cena.Registrar() depois do
/// Host.Reset(), e então Host.LoadLevel(Cena.Fase).
/// </summary>
public static class Cena
{
	public const string Fase = "Anuncios";		// O TelaDePontos recarrega a fase por este nome

	// Prefabs dos campos do inspector (feitos uma vez por mundo, no Registrar)
	static GameObject moeda, esmeralda, latifa, porco, ima, presente, blocoDoMapa;
	static GameObject[] formasDeMoedas, obstaculosBaixos, obstaculosMedios, obstaculosAltos;
	static VisualDoMussoumano[] coberturas, roupas;

	// Raízes da cena em montagem: ficam inativas até tudo estar ligado, e são ativadas na ordem em que foram criadas
	static List<GameObject> raizes = new List<GameObject>();

	/// <summary>Cria os prefabs, registra os assets pelos caminhos do Resources.Load e a fase pelo nome.</summary>
	public static string Registrar(){
		Host.RegisterAsset("Skins/Interface", new GUISkin { name = "Interface" });
		Host.RegisterAsset("Skins/Ouya", new GUISkin { name = "Ouya" });
		Host.RegisterAsset("GUI/Ouya/OUYA_Y", Textura("OUYA_Y"));
		for (int i = 1; i <= 4; i++) Host.RegisterAsset("Audio/Pegadas/DIRT " + i, Som("DIRT " + i));
		foreach (string s in new[]{ "clique", "alternar_botoes", "equipar", "comprar", "abrir_fechar_menu", "camelo_ganhando_xp", "camelo_level_up", "trilha_tela_de_pontos" })
			Host.RegisterAsset("Audio/Interface/" + s, Som(s));

		CriarTransportes();
		CriarPartesDoCamelo();
		CriarItens();
		CriarMapaEObstaculos();
		CriarVisuais();
		Loja(Prefab("Loja", "Loja"));

		Host.RegisterLevel(Fase, Montar);
		return Fase;
	}

	/// <summary>Monta a cena (o Application.LoadLevel("Anuncios") chama).</summary>
	public static void Montar(){
		raizes.Clear();

		// Câmera do menu, que o GameManager leva para a corrida
		GameObject camera = Raiz("Main Camera", 1.2f, 1.8f, -5);
		camera.transform.rotation = Quaternion.Euler(5, 0, 0);		// O ângulo que o ZoomIn lhe dá
		camera.AddComponent<Camera>().fieldOfView = 40;
		CameraNoMenu cameraNoMenu = camera.AddComponent<CameraNoMenu>();

		GameObject sol = Raiz("Sol", 0, 20, 0);
		sol.AddComponent<Light>();

		// A casa da introdução: o chão onde o Mussoumano joga video game sentado na almofada
		GameObject casa = Raiz("Casa do Mussoumano", 0, 0, 0);
		Caixa(casa, new Vector3(-5, -0.5f, 5), new Vector3(30, 1, 30), false);		// Largo para trás e para o lado, onde a almofada cai
		GameObject controle = Filho(casa.transform, "Controle de video game", 0.6f, 1, -1);
		GameObject almofada = Filho(casa.transform, "Almofada", -0.3f, 0.3f, 0.8f);
		Caixa(almofada, Vector3.zero, new Vector3(0.6f, 0.6f, 0.6f), false);		// No chão; a introdução a joga
		GameObject luzDaTv = Filho(casa.transform, "Luz da TV", 0, 1, -2);
		luzDaTv.AddComponent<LuzQuePisca>().luz = luzDaTv.AddComponent<Light>();

		// O jogador: o controlador entra pelo PlayerStatus.Iniciar e o PlayerHUD também
		GameObject jogador = Raiz("Mussoumano", 0, 1.01f, 0);
		jogador.tag = "Player";
		jogador.transform.rotation = Quaternion.Euler(0, 180, 0);
		jogador.AddComponent<Rigidbody>();
		CapsuleCollider capsula = jogador.AddComponent<CapsuleCollider>();
		capsula.center = new Vector3(0.16f, -0.18f, 0); capsula.radius = 0.26f; capsula.height = 1.65f;
		jogador.AddComponent<PlayerStatus>();
		FalasMussoumano falas = jogador.AddComponent<FalasMussoumano>();
		falas.pular = Sons("pular"); falas.bater = Sons("bater"); falas.morrer = Sons("morrer"); falas.reviver = Sons("reviver");
		falas.rimar = Sons("rima"); falas.rimarCamelo = Sons("rima camelo"); falas.rimarCameloBlindado = Sons("rima camelo blindado");
		falas.rimarTapete = Sons("rima tapete"); falas.rimarKibeTunado = Sons("rima kibe"); falas.rimarSkateVoador = Sons("rima skate");
		falas.rimarNaveMamilos = Sons("rima nave"); falas.rimarLatifas = Sons("rima latifas"); falas.rimarEsmeraldas = Sons("rima esmeraldas");
		GameObject malha = Filho(jogador.transform, "mussoumano", 0, 0, 0);		// PlayerController procura pelo nome
		Animation animacoes = malha.AddComponent<Animation>();
		malha.AddComponent<AudioSource>();		// As pegadas tocam aqui
		SkinnedMeshRenderer malhaDoMussoumano = malha.AddComponent<SkinnedMeshRenderer>();
		GameObject cabeca = Filho(malha.transform, "cabeca", 0, 0.7f, 0);
		Filho(malha.transform, "mao", 0.3f, 0.1f, 0).tag = "MaoDoMussoumano";		// O ímã vai para a mão

		// O GameManager e o que os seus campos seguram
		GameObject gm = Raiz("GameManager", 0, 0, 0);
		AudioSource musica = Fonte(gm, Som("musica do menu", 30));
		musica.loop = true;
		GameManager gerente = gm.AddComponent<GameManager>();
		gerente.casaDoMussoumano = casa;
		gerente.cam = camera.GetComponent<Camera>();
		gerente.pedacosDeMapa = new[]{ blocoDoMapa };
		gerente.blocosOffset = 105;		// Um bloco: três obstáculos a 35 de distância
		// O destruidor vai atrás do jogador e devolve ao pool o que ficou para trás
		GameObject destruidor = Raiz("Destruidor", -50, 0, 0);
		Caixa(destruidor, new Vector3(0, 6, 0), new Vector3(1, 14, 10), true);
		destruidor.AddComponent<Rigidbody>().isKinematic = true;
		destruidor.AddComponent<Destruidor>();
		gerente.destruidor = destruidor.transform;
		GameObject teto = Raiz("Teto", 0, 13, 0);
		Caixa(teto, Vector3.zero, new Vector3(60, 1, 10), false);
		gerente.teto = teto.transform;
		// Cópias novas dos arrays: o GameManager troca os prefabs pelas instâncias dentro deles
		gerente.obstaculosBaixos = (GameObject[])obstaculosBaixos.Clone();
		gerente.obstaculosMedios = (GameObject[])obstaculosMedios.Clone();
		gerente.obstaculosAltos = (GameObject[])obstaculosAltos.Clone();
		gerente.moeda = moeda;
		gerente.moedasEmForma = (GameObject[])formasDeMoedas.Clone();
		gerente.esmeralda = esmeralda;
		gerente.latifa = latifa;
		gerente.item = porco;
		gerente.ima = ima;
		gerente.itemDeTemporada = presente;
		gerente.musica = musica;
		gerente.musicaInGame = Som("musica da corrida", 60);
		gerente.mussoumanoSocorro = Som("socorro");
		gerente.gritoDoMussoumano = Som("grito");
		gerente.cameraOffset = new Vector3(4, 5.15f, -22);
		gerente.jogador = jogador;
		gerente.animacoesMussoumano = animacoes;
		gerente.controleVideoGame = controle;
		gerente.almofada = almofada;
		gerente.corDaNoite = new Color(0.1f, 0.1f, 0.3f);
		gerente.corDaLua = new Color(0.6f, 0.6f, 0.9f);
		gerente.sol = sol.GetComponent<Light>();
		GameObject fundoDia = Raiz("Fundo Dia", 0, 10, 60);
		GameObject fundoNoite = Raiz("Fundo Noite", 0, 10, 61);
		fundoNoite.AddComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 0);
		gerente.bgDia = fundoDia;
		gerente.bgNoite = fundoNoite;
		gerente.materialNoiteVertexLit = new Material { name = "Noite VertexLit" };
		gerente.lua = Raiz("Lua", 30, 40, 100).transform;
		Inativas(fundoDia, fundoNoite, gerente.lua.gameObject);		// Aparecem no Iniciar e no Anoitecer

		// Cenário: a sombra que segue o jogador e a neve
		Raiz("Sombra do Jogador", 0, 0.01f, 0).AddComponent<SombraDoJogador>().jogador = jogador.transform;
		GameObject neve = Raiz("Neve", 0, 15, 0);
		neve.AddComponent<Neve>().pe = neve.AddComponent<ParticleEmitter>();

		// A loja (o menu a destrói junto com ele quando a corrida começa)
		MenuLoja loja = Loja(Raiz("Loja", 0, 0, 0));

		// A vitrine dos transportes: a câmera dela e o grupo onde ficam as cópias
		GameObject cameraTransportes = Raiz("Camera dos Transportes", -10, -8.5f, -6);
		cameraTransportes.AddComponent<Camera>().enabled = false;
		GameObject grupoTransportes = Raiz("Grupo dos Transportes", 0, -10, 0);

		// O menu principal com os submenus da cena (os outros ele mesmo acrescenta)
		GameObject menu = Raiz("MenuPrincipal", 0, 0, 0);		// As respostas do Google Play Games vêm por este nome
		GUIMenuPrincipal menuPrincipal = menu.AddComponent<GUIMenuPrincipal>();
		menuPrincipal.versaoDoJogo = "1.0";
		menuPrincipal.scriptCamera = cameraNoMenu;
		menuPrincipal.loja = loja;
		menuPrincipal.setaCima = Textura("seta cima");
		menuPrincipal.setaBaixo = Textura("seta baixo");
		menuPrincipal.btOpcoes = Textura("opcoes");
		menuPrincipal.btCreditos = Textura("creditos");
		GUIMenuTransportes transportes = menu.AddComponent<GUIMenuTransportes>();
		transportes.cameraTransportes = cameraTransportes.GetComponent<Camera>();
		transportes.grupoTransportes = grupoTransportes;
		GUICustomizarMussoumano visual = menu.AddComponent<GUICustomizarMussoumano>();
		visual.enabled = false;		// Abre pelo menu
		visual.cabecaDoMussoumano = cabeca.transform;
		visual.meshDoMussoumano = malhaDoMussoumano;
		visual.coberturas = (VisualDoMussoumano[])coberturas.Clone();
		visual.roupas = (VisualDoMussoumano[])roupas.Clone();
		menu.AddComponent<GUIMenuCustomizarCamelo>();

		// Ajudantes: anúncios e tela passam de uma fase à outra, então só entram uma vez
		if (!Anuncios.TemHelper()) Raiz("Anuncios", 0, 0, 0).AddComponent<Anuncios>();
		if (!Object.FindObjectOfType(typeof(ScreenHelper))) Raiz("ScreenHelper", 0, 0, 0).AddComponent<ScreenHelper>();
		Raiz("IdiomaHelper", 0, 0, 0).AddComponent<IdiomaHelper>();		// A resposta do idioma vem por este nome

		foreach (GameObject r in raizes) r.SetActive(true);
		raizes.Clear();
	}

	// ---- prefabs ---------------------------------------------------------------------------

	// Os transportes em Resources "Transportes/<nome>", com os filhos que cada controlador procura
	static void CriarTransportes(){
		Transporte("TapeteVoador");
		Transporte("Esfiha");
		Transporte("SkateVoador");
		Efeito(Transporte("Nuvem").transform, "Brilho");		// O NuvemController acha o brilho pelo nome na cena
		GameObject kibe = Transporte("KibeTunado");
		Filho(kibe.transform, "fogo1", -0.3f, -0.2f, 0.2f).AddComponent<TrailRenderer>();
		Filho(kibe.transform, "fogo2", -0.3f, -0.2f, -0.2f).AddComponent<TrailRenderer>();
		Efeito(kibe.transform, "Explosao");
		GameObject nave = Transporte("NaveMamilos");
		Efeito(nave.transform, "Explosao");
		Filho(nave.transform, "fumaca", -0.5f, 0, 0).AddComponent<ParticleEmitter>();
		GameObject projetil = Filho(nave.transform, "Projetil", 1, 0, 0);		// Inativo: a nave ativa as cópias ao atirar
		Esfera(projetil, 0.2f, true);
		projetil.AddComponent<Rigidbody>().isKinematic = true;
		projetil.AddComponent<Projetil>();
		projetil.SetActive(false);
		Ragdoll(Transporte("Camelo"));
		GameObject zumbi = Transporte("CameloZumbi");
		Filho(zumbi.transform, "camelo", 0, 0, 0).AddComponent<SkinnedMeshRenderer>();
		Filho(Ragdoll(zumbi).transform, "camelo", 0, 0, 0).AddComponent<SkinnedMeshRenderer>();
		GameObject blindado = Transporte("CameloBlindado");
		blindado.AddComponent<CustomizacoesCamelo>();
		foreach (string ponto in new[]{ "Arma", "Armadura", "Especial" }) Filho(blindado.transform, ponto, 0, 0, 0);
		Efeito(blindado.transform, "Explosao");
	}

	static GameObject Transporte(string nome){
		GameObject g = Prefab("Transportes/" + nome, nome);
		g.AddComponent<Animation>();
		Fonte(g, Som(nome, 2)).loop = true;
		g.AddComponent<SonsPontuais>().audioClips = Sons(nome + " chegando");		// O som de quando ele monta
		Filho(g.transform, "Dica", 0, 2, 0);		// A vitrine tira
		return g;
	}

	// Boneco de pano do camelo, solto e jogado quando ele se perde
	static GameObject Ragdoll(GameObject camelo){
		GameObject r = Filho(camelo.transform, "Ragdoll", 0, 0, 0);
		Filho(Filho(r.transform, "Dummy001", 0, 0, 0).transform, "coluna_0", 0, 1, 0).AddComponent<Rigidbody>();
		r.SetActive(false);
		return r;
	}

	// As partes do camelo blindado em Resources "PartesCamelo" (os códigos padrão AC000, ARC000, EC000 e mais uma de cada)
	static void CriarPartesDoCamelo(){
		Parte<ArmaCamelo>("AC000", "Sem arma", 0, 1).maxTiros = 0;
		ArmaCamelo minigun = Parte<ArmaCamelo>("AC001", "Minigun", 2000, 1);
		minigun.maxTiros = 10;
		Minigun giro = minigun.gameObject.AddComponent<Minigun>();
		Fonte(minigun.gameObject, Som("minigun", 1)).loop = true;
		giro.canos = Filho(minigun.transform, "canos", 0.5f, 0, 0).transform;
		giro.canos.gameObject.AddComponent<Animation>().AddClip(new AnimationClip { name = "minigun", wrapMode = WrapMode.Loop }, "minigun");		// Os canos giram sem parar
		giro.fumaca = Filho(minigun.transform, "fumaca", 1, 0, 0).AddComponent<ParticleEmitter>();
		Parte<ArmaduraCamelo>("ARC000", "Armadura de couro", 0, 1).resistencia = 1;
		Parte<ArmaduraCamelo>("ARC001", "Armadura de ferro", 3000, 2).resistencia = 3;
		Parte<EspecialCamelo>("EC000", "Nenhum", 0, 1);
		Parte<EspecialCamelo>("EC001", "Armadura regenerativa", 5000, 3).gameObject.AddComponent<ArmaduraRegenerativa>();
	}

	static T Parte<T>(string cod, string nome, int preco, int nivel) where T : ParteCamelo {
		T p = Prefab("PartesCamelo/" + cod, nome).AddComponent<T>();
		p.cod = cod; p.nome = nome; p.preco = preco; p.nivelNecessario = nivel;
		return p;
	}

	// Moeda, esmeralda, latifa, porco (transporte), ímã e presente de Natal
	static void CriarItens(){
		moeda = Item("Moeda", TipoItem.MOEDA, 0.4f, true);
		moeda.tag = "Moeda";
		esmeralda = Item("Esmeralda", TipoItem.ESMERALDA, 0.5f, true);
		Brilho(esmeralda, "brilho");
		porco = Item("Porco", TipoItem.TRANSPORTE, 0.6f, true);

		// O ímã: o Ima tira o "Quad" e leva a malha "ima" para a mão (por isso ela não é o filho que some)
		ima = Item("Ima", TipoItem.IMA, 0.6f, false);
		Brilho(ima, "Quad");
		Filho(ima.transform, "ima", 0, 0, 0).AddComponent<Animation>();

		// A latifa presa na gaiola, que cai quando ela é salva
		latifa = Item("Latifa", TipoItem.LATIFA, 0.8f, false);
		((SphereCollider)latifa.GetComponent(typeof(SphereCollider))).center = new Vector3(0, 0, -1.5f);		// A gaiola fica ao lado da pista (z 1.5); o gatilho, na pista
		Latifa lat = latifa.AddComponent<Latifa>();
		lat.gaiola = Filho(latifa.transform, "gaiola", 0, 0, 0);
		lat.gaiola.AddComponent<Rigidbody>().useGravity = false;
		lat.latifa = Filho(latifa.transform, "latifa", 0, 0, 0);
		lat.latifa.AddComponent<Animation>();
		lat.latifaMesh = lat.latifa.AddComponent<SkinnedMeshRenderer>();
		lat.latifaAgradecendo = Sons("obrigada");
		lat.latifaFicouParaTras = Sons("ficou para tras");
		lat.latifaPedindoSocorro = Sons("socorro latifa");

		// O presente: o helper mostra o prêmio acima do jogador
		presente = Prefab(null, "Presente de Natal");
		Esfera(presente, 0.6f, true);
		Fonte(presente, Som("presente"));
		PresenteDeNatal p = presente.AddComponent<PresenteDeNatal>();
		p.filho = Filho(presente.transform, "Caixa", 0, 0, 0);
		p.mesh = p.filho.AddComponent<MeshRenderer>();
		PresenteDeNatalHelper h = Filho(presente.transform, "Helper", 0, 1, 0).AddComponent<PresenteDeNatalHelper>();
		h.particulas = h.gameObject.AddComponent<ParticleEmitter>();
		h.quadMoedas = Filho(h.transform, "Quad Moedas", 0, 0, 0);
		h.quadEsmeraldas = Filho(h.transform, "Quad Esmeraldas", 0, 0, 0);
		h.texto3d = Filho(h.transform, "Texto", 0, 0, 0).AddComponent<TextMesh>();
		h.sombraTexto3d = Filho(h.texto3d.transform, "Sombra", 0.05f, -0.05f, 0.05f).AddComponent<TextMesh>();
		Inativas(h.quadMoedas, h.quadEsmeraldas, h.texto3d.gameObject);
		p.helper = h;
	}

	// Um item coletável: gatilho, som da coleta e, com malha, o filho que some quando é pego
	static GameObject Item(string nome, TipoItem tipo, float raio, bool malha){
		GameObject g = Prefab(null, nome);
		Esfera(g, raio, true);
		Fonte(g, Som(nome + " coletada", 0.2f));
		ItemColetavel item = g.AddComponent<ItemColetavel>();
		item.tipoDoItem = tipo;
		if (malha) item.filho = Filho(g.transform, nome, 0, 0, 0);
		return g;
	}

	static void Brilho(GameObject item, string nome){
		((ItemColetavel)item.GetComponent(typeof(ItemColetavel))).brilho = Filho(item.transform, nome, 0, 0, 0.2f);
	}

	// O bloco do mapa, as formas de moedas e os obstáculos (baixos, médios e altos)
	static void CriarMapaEObstaculos(){
		blocoDoMapa = Prefab(null, "Bloco do Mapa");
		Caixa(blocoDoMapa, new Vector3(0, -0.5f, 0), new Vector3(105, 1, 10), false);
		blocoDoMapa.AddComponent<Cenario>().objetos = new[]{
			Filho(blocoDoMapa.transform, "Palmeiras", -30, 0, 6), Filho(blocoDoMapa.transform, "Casinhas", 10, 0, 8), Filho(blocoDoMapa.transform, "Dunas", 40, 0, 12)
		};

		// Os filhos de uma forma são os lugares das moedas
		GameObject seta = Prefab(null, "Forma Seta");
		for (int i = 0; i < 6; i++) Filho(seta.transform, "m" + i, i, 0, 0);
		for (int i = 1; i < 3; i++){ Filho(seta.transform, "c" + i, 5 - i, i, 0); Filho(seta.transform, "b" + i, 5 - i, -i, 0); }
		GameObject losango = Prefab(null, "Forma Losango");
		for (int i = 0; i < 4; i++){ Filho(losango.transform, "s" + i, i, i, 0); Filho(losango.transform, "i" + i, i, -i, 0); Filho(losango.transform, "t" + i, 7 - i, i, 0); Filho(losango.transform, "f" + i, 7 - i, -i, 0); }
		formasDeMoedas = new[]{ seta, losango };

		GameObject barril = Obstaculo("Barril", 1, 2);
		((Obstaculo)barril.GetComponent(typeof(Obstaculo))).prefabDestruido = Prefab(null, "Barril destruido");

		// O obstáculo combinado: as partes batem uma vez só, pelo pai com a tag
		GameObject pedras = Prefab(null, "Pedras");
		pedras.tag = "Obstaculo";
		GameObject[] partes = { Obstaculo("Pedra 1", 1, 1), Obstaculo("Pedra 2", 1, 2) };
		for (int i = 0; i < partes.Length; i++){
			partes[i].transform.parent = pedras.transform;
			partes[i].transform.localPosition = new Vector3(i * 1.5f, 0, 0);
		}
		pedras.AddComponent<ObstaculoCombinado>().obstaculos = partes;

		obstaculosBaixos = new[]{ Obstaculo("Caixote", 1.5f, 1.5f), barril, pedras, Obstaculo("Camelo parado", 2, 2) };
		// Os médios se passam com um pulo longo, os altos por cima, voando abaixo do teto
		obstaculosMedios = new[]{ Obstaculo("Palmeira", 1, 5), Obstaculo("Poste", 0.5f, 4) };
		obstaculosAltos = new[]{ Obstaculo("Torre", 2, 9), Obstaculo("Minarete", 1.5f, 8) };
	}

	// Um obstáculo parado no chão: caixa sólida com a tag, de largura e altura dadas
	static GameObject Obstaculo(string nome, float largura, float altura){
		GameObject g = Prefab(null, nome);
		g.tag = "Obstaculo";
		Caixa(g, new Vector3(0, altura / 2, 0), new Vector3(largura, altura, 2), false);
		g.AddComponent<Obstaculo>();
		return g;
	}

	// Coberturas (na cabeça) e roupas (só o material) do Mussoumano; as de código 000 são de graça
	static void CriarVisuais(){
		coberturas = new[]{
			Visual("C000", "Turbante", TipoDeParteMussoumano.COBERTURA, 0),
			Visual("C001", "Chapeu de cowboy", TipoDeParteMussoumano.COBERTURA, 500),
			Visual("C002", "Coroa", TipoDeParteMussoumano.COBERTURA, 2000)
		};
		roupas = new[]{
			Visual("R000", "Tunica", TipoDeParteMussoumano.ROUPA, 0),
			Visual("R001", "Terno", TipoDeParteMussoumano.ROUPA, 800),
			Visual("R002", "Roupa de astronauta", TipoDeParteMussoumano.ROUPA, 3000)
		};
	}

	static VisualDoMussoumano Visual(string codigo, string nome, TipoDeParteMussoumano tipo, int preco){
		GameObject g = Prefab(null, nome);
		g.AddComponent<MeshRenderer>().material.name = nome;
		VisualDoMussoumano v = g.AddComponent<VisualDoMussoumano>();
		v.codigo = codigo; v.nome = nome; v.nomeTwitter = nome; v.tipo = tipo; v.preco = preco;
		v.posicao = new Vector3(0, 0.2f, 0);
		return v;
	}

	// A loja com os seus produtos: a da cena e o prefab "Loja" que a pausa da corrida instancia
	static MenuLoja Loja(GameObject g){
		MenuLoja loja = g.AddComponent<MenuLoja>();
		loja.produtos = new[]{
			Produto(TipoProduto.ESMERALDAS, 10, "esmeraldas_10", "US$ 0.99"),
			Produto(TipoProduto.ESMERALDAS, 50, "esmeraldas_50", "US$ 3.99"),
			Produto(TipoProduto.MOEDAS, 5000, "moedas_5000", "US$ 0.99"),
			Produto(TipoProduto.ADS, 1, "remover_anuncios", "US$ 1.99"),
			Produto(TipoProduto.DESBLOQUEAR_VISUAL, 1, "desbloquear_visual", "US$ 2.99")
		};
		return loja;
	}

	static Produto Produto(TipoProduto tipo, int quantidade, string codigo, string preco){
		Produto p = new Produto();
		p.tipo = tipo; p.quantidade = quantidade; p.preco = preco;
		p.codigo = p.codigoGoogleIAB = p.codigoOuya = codigo;
		return p;
	}

	// ---- ajudantes -------------------------------------------------------------------------

	// Um prefab (fora da cena); com caminho, registrado para o Resources.Load
	static GameObject Prefab(string caminho, string nome){
		GameObject g = GameObject.CreatePrefab(nome);
		if (caminho != null) Host.RegisterAsset(caminho, g);
		return g;
	}

	// Uma raiz da cena, inativa até o fim da montagem (assim o Awake acha os campos já ligados)
	static GameObject Raiz(string nome, float x, float y, float z){
		GameObject g = new GameObject(nome);
		g.SetActive(false);
		g.transform.position = new Vector3(x, y, z);
		raizes.Add(g);
		return g;
	}

	// Um filho já pendurado no pai, na posição local dada
	static GameObject Filho(Transform pai, string nome, float x, float y, float z){
		GameObject g = new GameObject(nome);
		g.transform.parent = pai;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	// Objetos que começam inativos (uma raiz assim fica fora da ativação do fim da montagem)
	static void Inativas(params GameObject[] objetos){
		foreach (GameObject g in objetos){ g.SetActive(false); raizes.Remove(g); }
	}

	// Explosão ou brilho: partículas e o som que o controlador toca quando o transporte se perde
	static void Efeito(Transform pai, string nome){
		GameObject g = Filho(pai, nome, 0, 0, 0);
		Fonte(g, Som(pai.name + " " + nome));
		g.AddComponent<ParticleEmitter>();
	}

	static BoxCollider Caixa(GameObject g, Vector3 centro, Vector3 tamanho, bool gatilho){
		BoxCollider c = g.AddComponent<BoxCollider>();
		c.center = centro; c.size = tamanho; c.isTrigger = gatilho;
		return c;
	}

	static SphereCollider Esfera(GameObject g, float raio, bool gatilho){
		SphereCollider c = g.AddComponent<SphereCollider>();
		c.radius = raio; c.isTrigger = gatilho;
		return c;
	}

	// Som mudo de s segundos
	public static AudioClip Som(string nome, float s = 0.5f){
		return AudioClip.Create(nome, (int)(s * 44100), 1, 44100, false, false);
	}

	static AudioClip[] Sons(string nome){ return new[]{ Som(nome) }; }

	static AudioSource Fonte(GameObject g, AudioClip clip){
		AudioSource a = g.AddComponent<AudioSource>();
		a.clip = clip;
		return a;
	}

	static Texture2D Textura(string nome){ return new Texture2D(1, 1) { name = nome }; }
}
