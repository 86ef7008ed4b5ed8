/*
 * Holds the player's camel: its level, experience, equipped weapon, armour and special parts, the
 * strings of bought part codes, and the distance of the last run. One shared instance lives in a
 * static field, set by GetPadrao or SetCameloBlindado. Equipped parts are found by their code
 * among the prefabs in the Resources folder "PartesCamelo". So the constructor and
 * RecarregarPartes depend on those prefabs carrying a ParteCamelo component whose cod matches.
 */
using UnityEngine;

[System.Serializable]
public class CameloBlindado {

	private int nivel; //nível do camelo
	private int experiencia; //experiência do camelo

	/// <summary>
	/// Bought codes are appended with no separator, so owning "AC000" and then buying "AC001" gives
	/// "AC000AC001".
	/// </summary>
	string armasCompradas;
	string armadurasCompradas;
	string especiaisComprados;
	
	private ArmaCamelo 		arma; //arma equipada pelo camelo
	private ArmaduraCamelo 	armadura; //armadura equipada pelo camelo
	private EspecialCamelo 	especial; //poder especial do camelo
	
	private static CameloBlindado cameloBlindado;//objeto de gerenciamento do camelo blindado
	
	private int distanciaCorrida;
		
	/// <summary>
	/// Argument order differs from field order: armours come before weapons.
	/// </summary>
	public CameloBlindado(string _armadurasCompradas, string _armasCompradas, string _especiaisComprados, string _codArmadura, string _codArma, string _codEspecial, int _nivel, int _exp){	
		armadurasCompradas = _armadurasCompradas;
		armasCompradas = _armasCompradas;
		especiaisComprados = _especiaisComprados;
		nivel = _nivel;
		experiencia = _exp;
		
		DefinePartes(_codArma, _codArmadura, _codEspecial);
    }
	
	//distancia da ultima corrida
	public virtual void SetDistanciaCorrida(int _d){ distanciaCorrida = _d; }
	//pega a distancia da corrida e zera
	public virtual int GetDistanciaCorridaEZerar(){
		// The distance can be read only once: after SetDistanciaCorrida(350), the first call
		// returns 350 and the next returns 0.
		int d = distanciaCorrida;
		distanciaCorrida = 0;
		return d;
	}
	public virtual int GetDistanciaCorrida(){ return distanciaCorrida; }
	public virtual void ZerarDistanciaCorrida(){ distanciaCorrida = 0; }
    //pegar a instância do camelo blindado
    public static CameloBlindado GetCameloBlindado(){
        return cameloBlindado;
    }
    public static CameloBlindado GetPadrao(){
        // Each call replaces the shared instance with a level 1 camel at zero experience, using
        // the three codes both as the equipped parts and as the only bought ones.
        cameloBlindado = new CameloBlindado("ARC000", "AC000", "EC000", "ARC000", "AC000", "EC000", 1, 0);
		return cameloBlindado;
    }
	
	public static void SetCameloBlindado(CameloBlindado _cb){
		cameloBlindado = _cb;
		// If experience is below the current level's requirement, it adds the difference so the
		// two match. For example, level 3 needs 8100, so 5000 experience gets 3100 added. Values
		// at or above the requirement are left unchanged.
		if(cameloBlindado.GetExperiencia() < ExperienciaCamelo.GetExperienciaNecessaria(cameloBlindado.GetNivel())){
			int experienciaQueFalta = ExperienciaCamelo.GetExperienciaNecessaria(cameloBlindado.GetNivel()) - cameloBlindado.GetExperiencia();
			cameloBlindado.AddExperiencia(experienciaQueFalta);
		}
	}
	
	public virtual void RecarregarPartes(){
		// Looks each part up again from its current code, so all three parts must already be set.
		DefinePartes(arma.cod, armadura.cod, especial.cod);
	}
	
	private void DefinePartes(string _codArma, string _codArmadura, string _codEspecial){
		Object[] resources = Resources.LoadAll("PartesCamelo");
		foreach(Object o in resources){
			if(o.GetType() == typeof(GameObject)){
				GameObject g = o as GameObject; //convert the item to a game object
				ParteCamelo p = (ParteCamelo)g.GetComponent(typeof(ParteCamelo));
				// The checks form an else-if chain, so a prefab whose code matches the weapon code
				// is not tested against the armour or special codes.
				if(_codArma == p.cod){ arma = p as ArmaCamelo; }
				else if(_codArmadura == p.cod){ armadura = p as ArmaduraCamelo; }
				else if(_codEspecial == p.cod){ especial = p as EspecialCamelo; }
			}
		}
	}
	
	//recebe o prefab da nova parte do camelo
	public virtual void SetParteCamelo(ParteCamelo _parte){
		//qual é o tipo da parte?
		System.Type tipoParte = _parte.GetType();
		// This compares the exact runtime type, so an instance of a further subclass matches no
		// branch and is ignored.
		if(tipoParte == typeof(ArmaCamelo)){
			arma = _parte as ArmaCamelo;
		}else if(tipoParte == typeof(ArmaduraCamelo)){
			armadura = _parte as ArmaduraCamelo;
		}else if(tipoParte == typeof(EspecialCamelo)){
			especial = _parte as EspecialCamelo;
		}
	}
	
	public virtual void AddParteComprada(ParteCamelo _parte){
		//qual é o tipo da parte?
		System.Type tipoParte = _parte.GetType();
		if(tipoParte == typeof(ArmaCamelo)){
			armasCompradas += _parte.cod;
		}else if(tipoParte == typeof(ArmaduraCamelo)){
			armadurasCompradas += _parte.cod;
		}else if(tipoParte == typeof(EspecialCamelo)){
			especiaisComprados += _parte.cod;
		}
	}
	
	public virtual string GetPartesCompradas(TipoDeParteCamelo _tipo){
		// Any tipo outside the three handled cases returns null.
		string rt = null;
		switch(_tipo){
		case TipoDeParteCamelo.ARMA: rt = armasCompradas; break;
		case TipoDeParteCamelo.ARMADURA: rt = armadurasCompradas; break;
		case TipoDeParteCamelo.ESPECIAL: rt = especiaisComprados; break;
		}
		
		return rt;
	}
	
	public virtual string GetParteCod(TipoDeParteCamelo _tipo){
		string rt = null;
		switch(_tipo){
		case TipoDeParteCamelo.ARMA: rt = arma.cod; break;
		case TipoDeParteCamelo.ARMADURA: rt = armadura.cod; break;
		case TipoDeParteCamelo.ESPECIAL: rt = especial.cod; break;
		}
		
		return rt;
	}
	
	public virtual GameObject GetPartePrefab(TipoDeParteCamelo _tipo){
		GameObject rt = null;
		switch(_tipo){
		case TipoDeParteCamelo.ARMA: rt = arma.gameObject; break;
		case TipoDeParteCamelo.ARMADURA: rt = armadura.gameObject; break;
		case TipoDeParteCamelo.ESPECIAL: rt = especial.gameObject; break;
		}
		
		return rt;
	}
	
	public virtual int GetNivel(){ return nivel; }
	public virtual int GetExperiencia(){ return experiencia; }
	public virtual void AddExperiencia(int vl){ experiencia += vl; }
	public virtual void SubirNivel(){ nivel++; }
}
