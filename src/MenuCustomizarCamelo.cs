using UnityEngine;
using System.Collections.Generic;

//menu de customizacao do camelo blindado (aberto pelo MenuTransportes): comprar e equipar partes, pular nivel
[System.Serializable]
public class MenuCustomizarCamelo : MonoBehaviour {

	protected PlayerInfo playerInfo;
	protected CameloBlindado cameloBlindado;
	protected CustomizacoesCamelo customizacoes; //o camelo blindado da vitrine
	
	protected List<ParteCamelo>[] partes; //prefabs das partes por TipoDeParteCamelo, em ordem de preco
	protected TipoDeParteCamelo tipo;
	protected int indice;
	protected ParteCamelo parteVisualizada;
	
	protected bool pulandoNivel;
	
	public virtual void Awake(){
		//so abre quando o MenuTransportes habilitar
		this.enabled = false;
	}
	
	//recebe o camelo blindado da vitrine, onde as partes sao mostradas
	public virtual void SetCameloBlindado(GameObject _camelo){
		customizacoes = (CustomizacoesCamelo)_camelo.GetComponent(typeof(CustomizacoesCamelo));
	}
	
	public virtual void OnEnable(){
		playerInfo = PlayerInfo.GetPlayerInfo();
		cameloBlindado = CameloBlindado.GetCameloBlindado();
		
		//carrega as partes so uma vez
		if(partes == null){
			partes = new List<ParteCamelo>[3];
			for(int i = 0; i < partes.Length; i++) partes[i] = new List<ParteCamelo>();
			foreach(Object o in Resources.LoadAll("PartesCamelo")){
				GameObject g = o as GameObject;
				if(g){
					ParteCamelo p = (ParteCamelo)g.GetComponent(typeof(ParteCamelo));
					partes[(int)p.GetTipo()].Add(p);
				}
			}
			foreach(List<ParteCamelo> l in partes) l.Sort((a, b) => a.preco.CompareTo(b.preco));
		}
		
		pulandoNivel = false;
		TrocarTipo(TipoDeParteCamelo.ARMA);
	}
	
	//mostra as partes do tipo, a partir da equipada
	public virtual void TrocarTipo(TipoDeParteCamelo _tipo){
		tipo = _tipo;
		indice = Mathf.Max(0, partes[(int)tipo].FindIndex(p => p.cod == cameloBlindado.GetParteCod(tipo)));
		MostrarParte();
	}
	
	public virtual void ProximaParte(){
		Utilidades.SomDeAlternarBotoes();
		indice = (indice + 1) % partes[(int)tipo].Count;
		MostrarParte();
	}
	
	public virtual void ParteAnterior(){
		Utilidades.SomDeAlternarBotoes();
		indice = (indice + partes[(int)tipo].Count - 1) % partes[(int)tipo].Count;
		MostrarParte();
	}
	
	//coloca a parte visualizada no camelo da vitrine
	protected virtual void MostrarParte(){
		parteVisualizada = partes[(int)tipo][indice];
		customizacoes.ColocarParte(parteVisualizada);
	}
	
	public virtual bool Equipada(){ return parteVisualizada.cod == cameloBlindado.GetParteCod(tipo); }
	public virtual bool Comprada(){ return cameloBlindado.GetPartesCompradas(tipo).Contains(parteVisualizada.cod); }
	public virtual bool NivelSuficiente(){ return cameloBlindado.GetNivel() >= parteVisualizada.nivelNecessario; }
	
	//quem chama confere as moedas, o nivel e se a parte ainda nao foi comprada
	public virtual void ComprarParte(){
		Utilidades.SomDeComprar();
		cameloBlindado.AddParteComprada(parteVisualizada);
		playerInfo.RemoveMoedas(parteVisualizada.preco);
		playerInfo.GetPlayerStatus().CarregarDados();
		playerInfo.Salvar(false);
	}
	
	public virtual void EquiparParte(){
		Utilidades.SomDeEquipar();
		cameloBlindado.SetParteCamelo(parteVisualizada);
		playerInfo.Salvar(false);
	}
	
	public virtual bool PulandoNivel(){ return pulandoNivel; }
	
	public virtual void AbrirTelaPularNivel(){
		Utilidades.SomDeClique();
		pulandoNivel = true;
	}
	
	public virtual void FecharTelaPularNivel(){
		Utilidades.SomDeClique();
		pulandoNivel = false;
	}
	
	//esmeraldas para subir ao proximo nivel
	public virtual int GetCustoPularNivel(){ return ExperienciaCamelo.GetCustoDoNivel(cameloBlindado.GetNivel() + 1); }
	
	//quem chama confere as esmeraldas e o nivel maximo
	public virtual void PularNivel(){
		Utilidades.SomDeComprar();
		playerInfo.AddEsmeraldas(-GetCustoPularNivel());
		cameloBlindado.SubirNivel();
		//SetCameloBlindado sobe a experiencia ao minimo do novo nivel
		CameloBlindado.SetCameloBlindado(cameloBlindado);
		playerInfo.GetPlayerStatus().CarregarDados();
		playerInfo.Salvar(false);
		pulandoNivel = false;
	}
	
	public virtual void Fechar(){
		pulandoNivel = false;
		//o camelo da vitrine volta a mostrar as partes equipadas
		customizacoes.ColocarPartes();
		this.enabled = false;
	}
}
