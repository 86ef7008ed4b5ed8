/*
 * Drives a menu where the player previews, buys, equips or gets for free head coverings and
 * outfits for a character. On first enable it instantiates the prefab arrays once, hides the
 * instances, groups them and sorts each array by price, then selects the currently active parts
 * from playerInfo. Navigation buttons move indiceParte within 0..maxIndiceParte for the category
 * held in tipoDeParte, and TrocarParte swaps which instance is shown. The buy, equip and free-item
 * paths update playerInfo, save it and send an analytics event, while Update keeps the coverings
 * group pinned to the head.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Customiza mussoumano.
/// </summary>
[Serializable]
public class CustomizarMussoumano : SubMenuPrincipal
{
	public Transform cabecaDoMussoumano;
	public SkinnedMeshRenderer meshDoMussoumano;
	
	/// <summary>
	/// These hold prefab references until the first OnEnable. After that, each slot holds its own
	/// scene instance, sorted by preco.
	/// </summary>
	public VisualDoMussoumano[] coberturas;
	public VisualDoMussoumano[] roupas;
	
	protected TipoDeParteMussoumano tipoDeParte;
	
	protected int indiceParte;
	/// <summary>
	/// Highest valid index for the category chosen by TrocarSelecaoDeParte; indiceParte wraps
	/// between 0 and this value.
	/// </summary>
	protected int maxIndiceParte;
	
	protected VisualDoMussoumano parteVisualizada;
	protected VisualDoMussoumano coberturaVisualizada;
	protected VisualDoMussoumano roupaVisualizada;
	
	protected GameObject grupoDasCoberturas;
	protected GameObject grupoDasRoupas;
	
	/// <summary>
	/// Guards the one-time instantiation, so re-enabling the menu does not clone the parts again.
	/// </summary>
	private bool setupOk;
	
	protected string analyticsTag;
	
	protected bool tweetandoVisual;
	
	public CustomizarMussoumano()
	{
		analyticsTag = "Menu Visual";
	}
	
	public override void OnEnable()
	{
		base.OnEnable();
		if(!setupOk)
		{
			int loop = 0;
			/* Setup das coberturas */
			
			
			grupoDasCoberturas = new GameObject("Grupo das Coberturas");
			// The group starts at the head pose and Update keeps copying it, so each covering's
			// posicao and rotacao act as offsets from the head.
			grupoDasCoberturas.transform.position = cabecaDoMussoumano.position;
			grupoDasCoberturas.transform.rotation = cabecaDoMussoumano.rotation;
			
			if(coberturas != null)
			{
				for(loop = 0; loop < coberturas.Length; loop++)
				{
					coberturas[loop] = Instantiate(coberturas[loop],cabecaDoMussoumano.position, cabecaDoMussoumano.rotation)
							as VisualDoMussoumano;
					coberturas[loop].transform.parent = grupoDasCoberturas.transform;
					coberturas[loop].transform.localPosition = coberturas[loop].posicao;
					
					
					Quaternion rot = coberturas[loop].transform.localRotation;
					// Only eulerAngles is replaced, so the resulting rotation comes entirely from
					// the stored rotacao.
					rot.eulerAngles = coberturas[loop].rotacao;
					
					coberturas[loop].transform.localRotation = rot;
					
					coberturas[loop].gameObject.SetActive(false);
				}
			}
			
			/* Setup das roupas */
			grupoDasRoupas = new GameObject("Grupo das roupas");
			
			
			if(roupas != null)
			{
				for(loop = 0; loop < roupas.Length; loop++)
				{
					roupas[loop] = Instantiate(roupas[loop],Vector3.zero, Quaternion.identity)
							as VisualDoMussoumano;
					roupas[loop].transform.parent = grupoDasRoupas.transform;
					// Outfit instances are never drawn themselves; TrocarParte only borrows their
					// material for meshDoMussoumano.
					roupas[loop].gameObject.renderer.enabled = false;
					roupas[loop].gameObject.SetActive(false);
				}
			}
			
			/* Reordeno os arrays */
			UnityScript.Lang.Array partesParaOrdenar = new UnityScript.Lang.Array(coberturas);
			// Sorts ascending by preco, so prices 50, 0 and 20 end up ordered 0, 20, 50, and
			// navigation runs from cheapest to most expensive.
			partesParaOrdenar.Sort((x, y) => OrdenarPartes((VisualDoMussoumano)x, (VisualDoMussoumano)y));
			coberturas = partesParaOrdenar.ToBuiltin(typeof(VisualDoMussoumano)) as VisualDoMussoumano[];
			
			partesParaOrdenar = new UnityScript.Lang.Array(roupas);
			partesParaOrdenar.Sort((x, y) => OrdenarPartes((VisualDoMussoumano)x, (VisualDoMussoumano)y));
			roupas = partesParaOrdenar.ToBuiltin(typeof(VisualDoMussoumano)) as VisualDoMussoumano[];
			
			setupOk = true;
		}
		
		// Both lookups must run before TrocarSelecaoDeParte, because it reads
		// coberturaVisualizada.codigo and roupaVisualizada.codigo. The roupa lookup leaves
		// indiceParte on the outfit index, which the covering selection below recomputes.
		EncontrarIndice(playerInfo.GetVisualAtivo(TipoDeParteMussoumano.COBERTURA),coberturas);
		EncontrarIndice(playerInfo.GetVisualAtivo(TipoDeParteMussoumano.ROUPA),roupas);
		
		TrocarSelecaoDeParte(TipoDeParteMussoumano.COBERTURA);
	}
		
	private int OrdenarPartes(VisualDoMussoumano a, VisualDoMussoumano b)
	{
		int retorno;
		if(a.preco > b.preco)
			retorno = 1;
		else if(a.preco < b.preco)
			retorno = -1;
		else
			retorno = 0;
		return retorno;
		
	}
	
	//BOTOES
	
	/// <summary>
	/// Anterior do mussoumano.
	/// </summary>
	protected virtual void ParteAnterior()
	{
		Utilidades.SomDeAlternarBotoes();
		indiceParte--;
		
		// With three parts, maxIndiceParte is 2, so stepping back from 0 wraps to 2.
		if (indiceParte < 0)
			indiceParte = maxIndiceParte;
		
		TrocarParte(tipoDeParte);
	}
	
	/// <summary>
	/// Proximo do mussoumano.
	/// </summary>
	protected virtual void ProximaParte()
	{
		Utilidades.SomDeAlternarBotoes();
		indiceParte++;
		
		// With three parts, stepping forward from 2 wraps to 0.
		if (indiceParte > maxIndiceParte)
			indiceParte = 0;
		
		TrocarParte(tipoDeParte);
	}
	
	/// <summary>
	/// Trocars the parte.
	/// </summary>
	/// <param name='tipo'>
	/// Tipo.
	/// </param>
	protected virtual void TrocarParte(TipoDeParteMussoumano tipo)
	{
		switch (tipo)
		{
			case TipoDeParteMussoumano.COBERTURA:
				if (coberturaVisualizada != null)
					coberturaVisualizada.gameObject.SetActive(false);
			
				// Assumes indiceParte was set for this same category; the previous instance is
				// hidden first, so only one covering shows at a time.
				coberturaVisualizada = coberturas[indiceParte];
				coberturaVisualizada.gameObject.SetActive(true);
				parteVisualizada = coberturaVisualizada;
				break;
			
			case TipoDeParteMussoumano.ROUPA:
				if (roupaVisualizada != null)
					roupaVisualizada.gameObject.SetActive(false);
				
				roupaVisualizada = roupas[indiceParte];
				roupaVisualizada.gameObject.SetActive(true);
			
				// Sharing the material changes the character's own mesh appearance without ever
				// displaying the outfit instance.
				meshDoMussoumano.sharedMaterial = roupaVisualizada.gameObject.renderer.sharedMaterial;
				
				parteVisualizada = roupaVisualizada;
			
				break;
		}
			
		tipoDeParte = tipo;
	}
	
	protected virtual void UsarParte(VisualDoMussoumano visual)
	{
		Utilidades.SomDeEquipar();
		playerInfo.SetVisualAtivo(visual.codigo,visual.tipo);
		playerInfo.Salvar(false);
		AnalyticsHelper.SendEvent(analyticsTag,tipoDeParte.ToString(),"Vestir",visual.nome);
	}
	
	protected virtual void ComprarParte(VisualDoMussoumano visual)
	{
		Utilidades.SomDeComprar();
		playerInfo.AddVisualAdquirido(visual.codigo);
		playerInfo.RemoveMoedas(visual.preco);
		// Reloads the status data after the item and coin changes, so it reflects them before
		// saving.
		playerInfo.GetPlayerStatus().CarregarDados();
		playerInfo.Salvar(false);
		AnalyticsHelper.SendEvent(analyticsTag,tipoDeParte.ToString(),"Comprar",visual.nome);
	}
	
	private void PegarItemGratis(VisualDoMussoumano visual)
	{
		playerInfo.AddVisualAdquirido(visual.codigo);
		playerInfo.GetPlayerStatus().CarregarDados();
		playerInfo.PegouGratis();
		playerInfo.Salvar(false);
		// Logs the same "Comprar" action as a paid purchase, but no coins are removed and
		// PegouGratis is recorded instead.
		AnalyticsHelper.SendEvent(analyticsTag,tipoDeParte.ToString(),"Comprar",visual.nome);
	}

	/// <summary>
	/// Tweetars the visual.
	/// </summary>
	/// <param name='visual'>
	/// Visual.
	/// </param>
	protected virtual IEnumerator TweetarVisual(VisualDoMussoumano visual)
	{
		// The flag stays true through the one-second wait, until the item has been granted.
		tweetandoVisual = true;
		string tweet = "https://twitter.com/intent/tweet?text="+Textos.GetInstance().GetTextoTwitterAcessorios(visual.nomeTwitter,visual.tipo);
		Application.OpenURL(tweet);
		// The item is granted after the wait whatever happens in the opened page.
		yield return new WaitForSeconds(1);
		
		// Da o item !!
		PegarItemGratis(visual);
		tweetandoVisual = false;
		
	}

	public virtual void Update()
	{
		
		
		// False until the first OnEnable creates the group.
		if (grupoDasCoberturas)
		{
			grupoDasCoberturas.transform.position = cabecaDoMussoumano.position;
			grupoDasCoberturas.transform.rotation = cabecaDoMussoumano.rotation;
		}
	}
	
	/// <summary>
	/// Trocars the selecao de parte.
	/// </summary>
	/// <param name='tipo'>
	/// Tipo.
	/// </param>
	protected virtual void TrocarSelecaoDeParte(TipoDeParteMussoumano tipo)
	{
		Utilidades.SomDeAlternarBotoes();
		
		switch (tipo)
		{
			case TipoDeParteMussoumano.COBERTURA:
				
				maxIndiceParte = coberturas.Length - 1;
				// Looking up the shown part's code again restores indiceParte for this category,
				// since it may still hold the other category's index.
				EncontrarIndice(coberturaVisualizada.codigo,coberturas);
				
				break;
			
			case TipoDeParteMussoumano.ROUPA:
				
				maxIndiceParte = roupas.Length - 1;
				EncontrarIndice(roupaVisualizada.codigo,roupas);
				
				break;
		}
		
		tipoDeParte = tipo;
	}
	
	protected virtual void EncontrarIndice(string _cod,VisualDoMussoumano[] _partes)
	{
		int _indice = 0;
		foreach(VisualDoMussoumano _part in _partes)
		{
			// Codes are compared by string equality, and the first match wins.
			if(_part.codigo == _cod)
			{
				indiceParte = _indice;
				TrocarParte(_part.tipo);
				return;
			}
			_indice++;
		}
		// When the code is not found, this falls back to index 0 and previews the first part of the
		// array searched, of that array's type.
		indiceParte = 0;
		TrocarParte(_partes[0].tipo);
			
	}
}
