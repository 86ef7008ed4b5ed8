/*
 * Shows a short prize label with an icon above the player. MostrarMoedas and MostrarEsmeraldas set
 * the icon, colour and text, emit particles and restart the one-second Desativar timer. While the
 * text is shown, Update keeps the display one unit above the player.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PresenteDeNatalHelper : MonoBehaviour
{
	public GameObject quadEsmeraldas;
	public GameObject quadMoedas;
	public TextMesh texto3d;
	public TextMesh sombraTexto3d;
	public ParticleEmitter particulas;
	private GameObject jogador;

	public virtual void Start()
	{
		// Looked up once, so if no object tagged Player exists at Start, the display never
		// follows.
		jogador = GameObject.FindGameObjectWithTag("Player");
	}

	public virtual void Update()
	{
		if (texto3d.gameObject.activeInHierarchy && jogador)
		{
			gameObject.transform.position = jogador.transform.position + new Vector3(0, 1, 0);
		}
	}

	public virtual void MostrarMoedas(int m)
	{
		quadEsmeraldas.SetActive(false);
		quadMoedas.SetActive(true);
		texto3d.color = Color.yellow;
		// The format adds group separators for the current culture, so 10000 shows as +10,000
		// where the separator is a comma.
		texto3d.text = "+" + m.ToString("0,0");
		sombraTexto3d.text = texto3d.text;
		texto3d.gameObject.SetActive(true);
		particulas.Emit();
		StopAllCoroutines();
		StartCoroutine(Desativar());
	}

	public virtual void MostrarEsmeraldas(int e)
	{
		quadMoedas.SetActive(false);
		quadEsmeraldas.SetActive(true);
		texto3d.color = Color.green;
		texto3d.text = "+" + e;
		sombraTexto3d.text = texto3d.text;
		texto3d.gameObject.SetActive(true);
		particulas.Emit();
		StopAllCoroutines();
		StartCoroutine(Desativar());
	}

	/// <summary>
	/// Each prize shown stops the timer of the one before, so the newest prize stays its whole
	/// second.
	/// </summary>
	public virtual IEnumerator Desativar()
	{
		yield return new WaitForSeconds(1);
		quadEsmeraldas.SetActive(false);
		quadMoedas.SetActive(false);
		texto3d.text = string.Empty;
		sombraTexto3d.text = string.Empty;
		texto3d.gameObject.SetActive(false);
	}
}
