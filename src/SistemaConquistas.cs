/*
 * Loads the achievement list from an XML resource, checks the player's stats against it, and
 * records unlocks in the player's data and online. The XML asset and the parsed array are static,
 * so every instance shares one list. ConsomeConquistas parses it once, and GetConquistas,
 * ChecarSeConquistou and DesbloquearConquistas all call it first. Unlocks live in
 * PlayerInfo.conquistas as one string of concatenated codes, tested by substring.
 * SincronizarConquistas merges an online list into that string and then drops the cached array, so
 * the next parse reads the new state.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SistemaConquistas : MonoBehaviour
{
	[NonSerialized]
	private static TextAsset xmlConquistas;
	[NonSerialized]
	private static Conquista[] conquistas;
	private UnityScript.Lang.Array conquistasArray;
	private PlayerInfo playerInfo;
	private TextosConquistas textosConquistas;

	public virtual void Awake()
	{
		if (xmlConquistas == null)
		{
			xmlConquistas = Resources.Load("XML/conquistas") as TextAsset;
		}
		playerInfo = PlayerInfo.GetPlayerInfo();
	}

	public virtual void OnEnable()
	{
		// Added on each enable and destroyed on each disable, so GetTextosConquistas returns the
		// component created by the latest enable.
		textosConquistas = (TextosConquistas)gameObject.AddComponent(typeof(TextosConquistas));
	}

	public virtual void OnDisable()
	{
		UnityEngine.Object.Destroy(GetComponent(typeof(TextosConquistas)));
	}

	public virtual TextosConquistas GetTextosConquistas()
	{
		return textosConquistas;
	}

	public virtual void ConsomeConquistas()
	{
		if (conquistas != null)
		{
			// Once parsed, the static array is kept, and SalvaConquista and DesbloquearConquistas
			// update its entries directly.
			print("ja consumiu");
		}
		else if (xmlConquistas != null)
		{
			XmlTextReader dados = new XmlTextReader(new StringReader(xmlConquistas.text));
			// Without a resolver, the reader does not fetch external DTDs or entities.
			dados.XmlResolver = null;
			conquistasArray = new UnityScript.Lang.Array();
			while (dados.Read())
			{
				// Name also matches end tags, so each Conquista element is expected to be
				// self-closing; an end tag has no attributes, and bool.Parse would throw on the
				// null value.
				if (dados.Name == "Conquista")
				{
					Conquista conq = new Conquista();
					conq.codigo = dados.GetAttribute("codigo");
					conq.valor = UnityBuiltins.parseInt(dados.GetAttribute("valor"));
					conq.premio = UnityBuiltins.parseInt(dados.GetAttribute("premio"));
					conq.tipo = dados.GetAttribute("tipo");
					conq.escondida = bool.Parse(dados.GetAttribute("escondida"));
					conq.img = (Texture2D)Resources.Load("GUI/Conquistas/" + dados.GetAttribute("codigo"), typeof(Texture2D));
					conq.conquistada = VerificaSeConquistada(conq.codigo);
					conq.SetCodigoSocial(dados.GetAttribute("gps_id"));
					conquistasArray.Push(conq);
				}
			}
			conquistas = (Conquista[])conquistasArray.ToBuiltin(typeof(Conquista));
		}
		else
		{
			// The array stays null, so GetConquistas returns null in this case.
			print("lista de conquistas nao disponivel");
		}
	}

	public static bool VerificaSeConquistada(string codigo)
	{
		// An empty string means nothing is unlocked; otherwise a code counts as unlocked when it
		// appears anywhere in the string.
		return PlayerInfo.GetPlayerInfo().conquistas != string.Empty && PlayerInfo.GetPlayerInfo().conquistas.Contains(codigo);
	}

	public virtual Conquista[] GetConquistas()
	{
		ConsomeConquistas();
		return conquistas;
	}

	public virtual Conquista[] ChecarSeConquistou()
	{
		UnityScript.Lang.Array listaCons = new UnityScript.Lang.Array();
		ConsomeConquistas();
		for (int i = 0; i < conquistas.Length; i++)
		{
			if (!conquistas[i].conquistada)
			{
				// Some types need the stat to reach valor and others to pass it. For
				// moedas_carreira with valor 1000, a total of 1000 is not enough and 1001 is,
				// while latifas_partida with valor 10 is met at exactly 10.
				if (conquistas[i].tipo == "latifas_partida" && conquistas[i].valor <= playerInfo.latifas)
				{
					SalvaConquista(i);
					listaCons.Push(conquistas[i]);
				}
				if (conquistas[i].tipo == "moedas_carreira" && conquistas[i].valor < playerInfo.GetMoedasTotais())
				{
					SalvaConquista(i);
					listaCons.Push(conquistas[i]);
				}
				if (conquistas[i].tipo == "moedas_partida" && conquistas[i].valor < playerInfo.GetMoedasColetadas())
				{
					SalvaConquista(i);
					listaCons.Push(conquistas[i]);
				}
				if (conquistas[i].tipo == "distancia_partida" && conquistas[i].valor < playerInfo.distancia)
				{
					SalvaConquista(i);
					listaCons.Push(conquistas[i]);
				}
				if (conquistas[i].tipo == "distancia_carreira" && conquistas[i].valor < playerInfo.GetDistanciaTotal())
				{
					SalvaConquista(i);
					listaCons.Push(conquistas[i]);
				}
				if (conquistas[i].tipo == "pontos_carreira" && conquistas[i].valor < playerInfo.GetPontosTotais())
				{
					SalvaConquista(i);
					listaCons.Push(conquistas[i]);
				}
				if (conquistas[i].tipo == "esmeraldas_carreira" && conquistas[i].valor < playerInfo.GetEsmeraldasTotais())
				{
					SalvaConquista(i);
					listaCons.Push(conquistas[i]);
				}
				if (conquistas[i].tipo == "esmeraldas_partida" && conquistas[i].valor <= playerInfo.GetEsmeraldasColetadas())
				{
					SalvaConquista(i);
					listaCons.Push(conquistas[i]);
				}
				if (conquistas[i].tipo == "distancia_sem_reviver" && conquistas[i].valor <= playerInfo.distanciaSemReviver)
				{
					SalvaConquista(i);
					listaCons.Push(conquistas[i]);
				}
				if (conquistas[i].tipo == "latifas_seguidas" && conquistas[i].valor <= Latifa.GetLatifasSeguidas())
				{
					SalvaConquista(i);
					listaCons.Push(conquistas[i]);
				}
			}
		}
		Conquista[] conquistasConseguidas;
		// Returns null rather than an empty array when nothing new was unlocked, so callers must
		// check for null.
		if (listaCons.length > 0)
		{
			conquistasConseguidas = (Conquista[])listaCons.ToBuiltin(typeof(Conquista));
		}
		else
		{
			conquistasConseguidas = null;
		}
		return conquistasConseguidas;
	}

	public virtual void DesbloquearConquistas(string idSerializado)
	{
		ConsomeConquistas();
		for (int i = 0; i < conquistas.Length; i++)
		{
			// Online IDs are matched by substring in the serialized string, and entries already
			// unlocked are skipped so their codes are not appended twice.
			if (idSerializado.Contains(conquistas[i].GetCodigoSocial()) && !conquistas[i].conquistada)
			{
				conquistas[i].conquistada = true;
				playerInfo.conquistas += conquistas[i].codigo;
			}
		}
		// Saved once after the loop, whether or not anything changed.
		playerInfo.Salvar(true);
	}

	public virtual void SalvaConquista(int indice)
	{
		// Marking the cached entry lets the next ChecarSeConquistou skip it without a reparse.
		playerInfo.conquistas += conquistas[indice].codigo;
		conquistas[indice].conquistada = true;
		// The local record is always updated. The online unlock happens with the social option on
		// in a Google Play build, and on iPhone through Game Center when signed in.
		if (Opcoes.GetOpcoes().GetSocial() && GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY)
		{
			GoogleGames.DesbloquearConquista(conquistas[indice].GetCodigoSocial());
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			GameCenterHelper.DesbloquearConquista(conquistas[indice].GetCodigoSocial());
		}
	}

	/// <summary>
	/// This merges the two sides. Codes unlocked online are added locally, and codes unlocked only
	/// locally are pushed online in Google Play builds and on iPhone.
	/// </summary>
	public static void SincronizarConquistas(string conquistasString)
	{
		if (xmlConquistas == null)
		{
			xmlConquistas = Resources.Load("XML/conquistas") as TextAsset;
		}
		if (xmlConquistas != null)
		{
			XmlTextReader dados = new XmlTextReader(new StringReader(xmlConquistas.text));
			dados.XmlResolver = null;
			while (dados.Read())
			{
				if (dados.Name == "Conquista")
				{
					string codigoSocial = dados.GetAttribute("gps_id");
					string codigoInterno = dados.GetAttribute("codigo");
					if (conquistasString.Contains(codigoSocial))
					{
						if (!VerificaSeConquistada(codigoInterno))
						{
							PlayerInfo.GetPlayerInfo().conquistas += codigoInterno;
						}
					}
					else if (VerificaSeConquistada(codigoInterno) && !conquistasString.Contains(codigoSocial) && GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY)
					{
						GoogleGames.DesbloquearConquista(codigoSocial);
					}
					else if (VerificaSeConquistada(codigoInterno) && Application.platform == RuntimePlatform.IPhonePlayer)
					{
						GameCenterHelper.DesbloquearConquista(codigoSocial);
					}
				}
			}
		}
		// Clearing the cached array makes the next ConsomeConquistas parse again, so each entry's
		// conquistada reflects the codes appended here.
		conquistas = null;
	}
}
