/*
 * Zombie camel with a fixed resistance of 4. It starts on the full-health texture and moves the
 * texture offset one step per hit, so the mesh shows its damage. On death the ragdoll gets the
 * same material.
 */
using UnityEngine;
public class CameloZumbiController : CameloController
{
	int maxResistencia;
	int resistencia;

	SkinnedMeshRenderer mesh;

	public CameloZumbiController()
	{
		maxResistencia = 4;
	}

	public override void Awake()
	{
		camelo = Resources.Load("Transportes/CameloZumbi") as GameObject;

		resistencia = maxResistencia;
	}

	public override void Start()
	{
		base.Start();

		mesh = meshTransporte.transform.FindChild("camelo").GetComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
		mesh.material.mainTextureOffset = new Vector2(0, 0.5f);//Mostrar textura de ferido em maximo nivel
	}

	public override int GetResistencia()
	{ return resistencia; }

	public override void PerdeResistencia()
	{ 
		resistencia--;

		AtualizarTextura();
	}

	void AtualizarTextura()
	{
		// Offsets by level: 3 is (0,0), 2 is (0.5,0) and 1 is (0.5,0.5). At 0 or below the last
		// offset stays.
		switch(resistencia)
		{
		case 3: mesh.material.mainTextureOffset = new Vector2(0, 0.0f); break;
		case 2: mesh.material.mainTextureOffset = new Vector2(0.5f, 0.0f); break;
		case 1: mesh.material.mainTextureOffset = new Vector2(0.5f, 0.5f); break;
		}
	}

	public override int GetMaxResistencia()
	{ return maxResistencia;}


	public override void Morrer()
	{//Mudar o material do render do camelo ragdoll para o render do camelos válido no morrer
		// Copied before base.Morrer activates the ragdoll, so the ragdoll shows the current
		// damage.
		if(cameloRagdoll)
			(cameloRagdoll.FindChild("camelo").GetComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer).material = mesh.material;

		base.Morrer();
	}
}
