/*
 * Runs a 3D showcase where the player browses, buys, equips and customizes transports. On the
 * first enable it reads the transport list from an XML resource, places one prefab instance per
 * transport 20 units apart along x under grupoTransportes, and then sorts the array by price.
 * Browsing moves cameraTransportes along x to the selected instance. Purchases and choices go
 * through the shared playerInfo and are saved immediately.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Collections.Generic;

[System.Serializable] public class MenuTransportes: SubMenuPrincipal
{
	protected bool customizando;
	
	protected MenuCustomizarCamelo menuCustomizar;
	
    protected int indiceTransporte;
	protected Transporte transporteVisualizado;
	protected Transporte[] transportes;
	
	protected TextosTransportes textosTransportes;
	
	protected bool carregandoTransportes;
	
	public Camera cameraTransportes;
	public GameObject grupoTransportes;
	
	protected string analyticsTag;
	public MenuTransportes(){
		analyticsTag = "Menu Transportes";
	}
	
    public override void Awake()
    {
		base.Awake();
		
		textosTransportes = (TextosTransportes) gameObject.AddComponent(typeof(TextosTransportes));
		textosTransportes.enabled = false;
		
		// The menu starts hidden. MenuPrincipal.AbrirSubMenu enables it later, which runs
		// OnEnable.
		this.enabled = false;
	}
	
    public override void OnEnable()
    {
		base.OnEnable();

		cameraTransportes.enabled = true;
		textosTransportes.enabled = true;

		carregandoTransportes = true;
		
		//Carrega os transportes se ainda nao tiver feito isto (soh uma vez)
		if(transportes == null){
			transportes = GetTransportes();			
			
			// Instances sit at x = -10, 10, 30, and so on, in XML order.
			float xLoja = -10;
			
			
			foreach(Transporte t in transportes){
				
				t.instanciaLoja = (GameObject) Instantiate(Resources.Load(t.prefab) as GameObject, new Vector3(xLoja, -10, 0), Quaternion.identity);
				
				t.instanciaLoja.transform.parent = grupoTransportes.transform;
				
				// Only the y Euler angle is replaced by yLoja. The other angles keep the prefab's
				// values.
				Quaternion rot = t.instanciaLoja.transform.rotation;
				Vector3 euler = rot.eulerAngles;
				euler.y = t.yLoja;
				rot.eulerAngles = euler;
				
				t.instanciaLoja.transform.rotation = rot;
	
				Vector3 pos = t.instanciaLoja.transform.localPosition;
				pos.y = t.yPosLoja;
				t.instanciaLoja.transform.localPosition = pos;
				
				// The local y comes from yPosLoja and the local z is fixed at 3.
				pos = t.instanciaLoja.transform.localPosition;
				pos.z = 3;
				t.instanciaLoja.transform.localPosition = pos;
				
				// Showcase copies lose their audio and their "Dica" child.
				if(t.instanciaLoja.audio) Destroy(t.instanciaLoja.audio);
				
				Transform dica = t.instanciaLoja.transform.FindChild("Dica");
				if(dica) Destroy(dica.gameObject);
				
				xLoja += 20;
			}
			
            // The array is sorted after placement, so index order follows price while each
            // instance keeps its XML-order x. The camera always moves to the instance's own x, not
            // to an x derived from the index.
            var transporteList = new System.Collections.Generic.List<Transporte>(transportes);
            transporteList.Sort(OrdenarTransportes);
            transportes = transporteList.ToArray();
		}		
		
		//Se o player tiver comprado algum transporte, mostrar o ultimo que ele comprou (ia dar erro porque o array estah fora de ordem)
		int i = 0;
        // The player's default transport is selected by matching codigo. If the code is empty or
        // has no match, an earlier selection is kept, and on the first opening index 0 is used.
        if(playerInfo.GetTransportePadrao().codigo != string.Empty)
		{
            i = 0;
            for (; i < transportes.Length; i++) {
				if(playerInfo.GetTransportePadrao().codigo == transportes[i].codigo){
					transporteVisualizado = transportes[i];
					indiceTransporte = i; break;
				}
            }
		}
		
		if(transporteVisualizado == null)
		{
			indiceTransporte = 0;
			transporteVisualizado = transportes[indiceTransporte];		
		}
		
		Vector3 posicaoCamera = cameraTransportes.transform.position;
		posicaoCamera.x = transporteVisualizado.instanciaLoja.transform.position.x;
		cameraTransportes.transform.position = posicaoCamera;
		
		carregandoTransportes = false;
		
	}
	
	private int OrdenarTransportes(Transporte a, Transporte b){
		// Sorts by ascending price, so 50 against 100 gives -1 and equal prices give 0.
		return a.preco > b.preco ? 1 : a.preco < b.preco ? -1 : a.preco == b.preco ? a.preco > b.preco ? 1 : a.preco < b.preco ? -1 : 0 : 0;
	}

    public virtual void TransporteAnterior()
    {
        // Clamped at the first entry, so pressing again at the start reselects it and replays the
        // sound.
        if (indiceTransporte > 0) indiceTransporte--;
		AtualizarTransporteVisualizado(transportes[indiceTransporte]);
	}

    public virtual void ProximoTransporte()
    {
        // Clamped at the last entry in the same way.
        if (indiceTransporte < transportes.Length - 1) indiceTransporte++;
		AtualizarTransporteVisualizado(transportes[indiceTransporte]);
	}
    public virtual void AtualizarTransporteVisualizado(Transporte t)
    {
        Utilidades.SomDeAlternarBotoes();
		
		transporteVisualizado = t;
		Vector3 posicaoCamera = cameraTransportes.transform.position;
		posicaoCamera.x = transporteVisualizado.instanciaLoja.transform.position.x;
		cameraTransportes.transform.position = posicaoCamera;
	}
	
    public virtual void ComprarTransporte(Transporte t)
    {
        Utilidades.SomDeComprar();
		
		// Adds the transport and deducts its price, reloads the player status and saves.
		playerInfo.AddTransporteAdquirido(t.codigo);
		playerInfo.RemoveMoedas(t.preco);
		AnalyticsHelper.SendEvent(analyticsTag, "Selecionar Transporte", "Comprar", t.labelAnalytics);
		playerInfo.GetPlayerStatus().CarregarDados();
        playerInfo.Salvar(false);
	}
	
    public virtual void EscolherTransporte(Transporte t)
    {
	  		Utilidades.SomDeEquipar();
	  		playerInfo.SetTransportePadrao(t);
			AnalyticsHelper.SendEvent(analyticsTag, "Selecionar Transporte", "Montar", t.labelAnalytics);
		playerInfo.Salvar(false);
		
	}
	
    public virtual void Customizar(GameObject camelo)
    {
		customizando = true;
        Utilidades.SomDeClique();
		
		if(menuCustomizar == null) menuCustomizar = (MenuCustomizarCamelo) FindObjectOfType(typeof(MenuCustomizarCamelo));//Joga numa variavel soh na primeira vez que o jogador for customizar algo.
			
		menuCustomizar.SetCameloBlindado(camelo);
		
		menuCustomizar.enabled = true;
		
	}
	
    public virtual void TerminarCustomizacao()
    {
		// While the level-skip view is open, only that view closes and customizando stays true.
		if(menuCustomizar.PulandoNivel()) 
			menuCustomizar.FecharTelaPularNivel();
		else{
		     menuCustomizar.Fechar();
             Utilidades.SomDeClique();
             customizando = false;
		}	
	}
	/// <summary>
	/// Returns null when the "XML/transportes" asset is missing. Each Transporte element must have
	/// every attribute read here, because the parses throw on missing or malformed values.
	/// </summary>
	private Transporte[] GetTransportes()
	{
		Transporte[] ts = null;
		if(Resources.Load("XML/transportes") as TextAsset) {
			XmlTextReader reader = new XmlTextReader(new StringReader( ( Resources.Load("XML/transportes") as TextAsset).text));

			List<Transporte> lista = new List<Transporte>();
			
			while(reader.Read()){
				if(reader.Name == "Transporte"){
					var transporte = new Transporte();
					transporte.codigo = reader.GetAttribute("codigo");
					transporte.preco = int.Parse(reader.GetAttribute("preco"));
			  		transporte.customizavel = bool.Parse(reader.GetAttribute("customizavel"));
					// Prefab names are resolved under the "Transportes/" resources folder.
					transporte.prefab = "Transportes/" + reader.GetAttribute("prefab");
					transporte.SetClasseControlador(reader.GetAttribute("controlador"));
					transporte.yLoja = int.Parse(reader.GetAttribute("yloja"));
					// The XML is read in the invariant culture, so yPosLoja takes a dot as its
					// decimal separator whatever the device locale.
					transporte.yPosLoja = float.Parse(reader.GetAttribute("yPosLoja"), System.Globalization.CultureInfo.InvariantCulture);
					transporte.labelAnalytics = reader.GetAttribute("labelAnalytics");
					lista.Add(transporte); 
				}
			}
			
            ts = lista.ToArray();
		} else Debug.Log("lista de transportes nao disponivel");
		
		return ts;
	}
	
    public virtual void OnDisable()
    {
		textosTransportes.enabled = false;
	}
	
    public override void Fechar()
    {
		// Customizando, voltar so termina a customizacao, como o botao Voltar dessa tela
		if(customizando){ TerminarCustomizacao(); return; }
		// The showcase camera is turned off before the base class disables this menu.
		cameraTransportes.enabled = false;
		base.Fechar();
	}
	
    /// <summary>
    /// Destroying grupoTransportes removes every showcase instance along with it.
    /// </summary>
    public virtual void OnDestroy()
    {
		if(textosTransportes) Destroy(textosTransportes);
		Destroy(grupoTransportes);
	}
}
