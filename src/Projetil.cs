using UnityEngine;

/// <summary>
/// O tiro da nave (o filho "Projetil" do seu prefab): anda para a frente e dá dano no obstáculo
/// que atinge; some ao atingir ou depois do alcance, até a nave dispará-lo de novo.
/// </summary>
[System.Serializable]
public class Projetil : MonoBehaviour
{
	public float velocidade = 40;
	public float alcance = 30;
	private float xInicial;
	
	public virtual void OnEnable()
	{
		xInicial = transform.position.x;
	}
	
	public virtual void Update()
	{
		transform.position = transform.position + Vector3.right * velocidade * Time.deltaTime;
		if (transform.position.x - xInicial > alcance)
			gameObject.SetActive(false);
	}
	
	public virtual void OnTriggerEnter(Collider c)
	{
		Obstaculo obstaculo = (Obstaculo)c.gameObject.GetComponent(typeof(Obstaculo));
		if (obstaculo)
		{
			obstaculo.AddDano();
			gameObject.SetActive(false);
		}
	}
}
