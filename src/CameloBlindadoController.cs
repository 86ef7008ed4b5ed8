/*
 * Armored camel ride: Awake swaps in its prefab before the base Start instantiates it, and Start
 * copies the resistance from the CustomizacoesCamelo on the spawned mesh and activates its weapon.
 * Morrer plays the explosion and stores in CameloBlindado the distance run since Awake.
 */
using UnityEngine;
public class CameloBlindadoController : CameloController
{
	int resistencia;

	CustomizacoesCamelo customizacao;
	CameloBlindado cameloBlindado;

	int distanciaInicial;

	GameObject explosao;

	static CameloBlindadoController instance;
	public static CameloBlindadoController GetInstance()
	{ return instance; }

	public override void Awake()
	{
		instance = this;

		camelo = Resources.Load("Transportes/CameloBlindado") as GameObject;

		cameloBlindado = CameloBlindado.GetCameloBlindado();
		distanciaInicial = PlayerInfo.GetPlayerInfo().GetPlayerStatus().GetDistanciaPercorridaEmInt();
	}

	public override void Start()
	{
		// Must run first, because meshTransporte is instantiated there and the lines below read
		// from it.
		base.Start();

		customizacao = meshTransporte.GetComponent(typeof(CustomizacoesCamelo)) as CustomizacoesCamelo;
		resistencia = customizacao.GetResistencia();


		customizacao.GetArma().Ativar();

		explosao = meshTransporte.transform.FindChild("Explosao").gameObject;
	}

	public override int GetResistencia()
	{ return resistencia; }

	/// <summary>
	/// The current value is a copy taken in Start, while the maximum is read from the customization
	/// on each call.
	/// </summary>
	public override int GetMaxResistencia()
	{ return customizacao.GetResistencia(); }

	public override void PerdeResistencia()
	{ resistencia--; }
	public override void AddResistencia()
	{//Como o camelo blindado nao tem um script de camelo zumbi que depois pode virar uma valquiria, nao usar esse metodo
		if(resistencia < GetMaxResistencia())
			resistencia ++;
	}

	public override ArmaCamelo GetArma()
	{ return customizacao.GetArma(); }

	public override void Morrer()
	{
		if(explosao)
		{
			explosao.transform.parent = null;

			AudioSource.PlayClipAtPoint(explosao.audio.clip, Vector3.zero, 0.75f);
			explosao.particleEmitter.Emit();
		}

		// Example: a reading of 1200 at Awake and 1500 at death stores 300.
		int distanciaPercorrida = PlayerInfo.GetPlayerInfo().GetPlayerStatus().GetDistanciaPercorridaEmInt() - distanciaInicial;
		cameloBlindado.SetDistanciaCorrida(distanciaPercorrida);
	}
}
