using UnityEngine;

/// <summary>
/// Fica atrás do jogador (o GameManager o move) e desativa os obstáculos e itens que ficaram para
/// trás, para que voltem ao pool e o GameManager possa colocá-los de novo à frente.
/// </summary>
[System.Serializable]
public class Destruidor : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider c)
	{
		GameObject o = c.gameObject;
		// No obstáculo combinado quem tem a tag é o pai
		if (o.transform.parent && o.transform.parent.tag == "Obstaculo")
			o = o.transform.parent.gameObject;
		
		if (o.tag == "Obstaculo" || o.GetComponent(typeof(ItemColetavel)))
			o.SetActive(false);
	}
}
