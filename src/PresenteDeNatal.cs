/*
 * A collectible gift that shows one of four random looks and awards a random number of coins or
 * emeralds when the player picks it up. OnTriggerEnter handles the pickup and calls SorteiaPremio,
 * which draws the prize, adds and saves it through PlayerInfo, and shows it through the helper.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PresenteDeNatal : ItemColetavel
{
	private PlayerInfo playerInfo;
	public PresenteDeNatalHelper helper;
	public MeshRenderer mesh;
	private Vector2[] uvOffsets;

	public override void Awake()
	{
		uvOffsets = new Vector2[4];
		uvOffsets[0] = new Vector2(0, 0);
		uvOffsets[1] = new Vector2(0, 0.5f);
		uvOffsets[2] = new Vector2(0.5f, 0.5f);
		uvOffsets[3] = new Vector2(0.5f, 0);
	}

	public override void OnEnable()
	{
		base.OnEnable();
		// Integer Range excludes its upper bound, so the index is 0 to 3, each with one chance in
		// four.
		mesh.material.mainTextureOffset = uvOffsets[UnityEngine.Random.Range(0, uvOffsets.Length)];
	}

	public override void Start()
	{
		if (tipoDoItem != TipoItem.INDEFINIDO)
		{
			tipoDoItem = TipoItem.INDEFINIDO;
		}
		playerInfo = PlayerInfo.GetPlayerInfo();
		// With no parent, the helper stays active after the gift deactivates itself on pickup.
		helper.transform.parent = null;
		helper.transform.position = Vector3.zero;
	}

	public override IEnumerator OnTriggerEnter(Collider c)
	{
		if (c.gameObject.tag == "Player")
		{
			if (coletado)
			{
				yield break;
			}
			if (!playerStatus)
			{
				playerStatus = (PlayerStatus)c.gameObject.GetComponent(typeof(PlayerStatus));
			}
			if (!playerStatus)
			{
				yield break;
			}
			if (playerStatus.Morrendo() || playerStatus.Revivendo())
			{
				yield break;
			}
			// Set before the first yield, so a second trigger during the sound's wait awards
			// nothing more.
			coletado = true;
			if (gameObject.audio)
			{
				gameObject.audio.Play();
			}
			if (filho)
			{
				filho.SetActive(false);
			}
			if (brilho)
			{
				brilho.SetActive(false);
			}
			if (gameObject.particleEmitter)
			{
				gameObject.particleEmitter.Emit();
			}
			if (tipoDoItem == TipoItem.INDEFINIDO)
			{
				SorteiaPremio();
				if (gameObject.audio)
				{
					// Waits for the clip to end, because deactivating the object would cut the
					// sound off.
					yield return new WaitForSeconds(gameObject.audio.clip.length);
				}
				transform.position = new Vector3(0, -100, 0);
				gameObject.SetActive(false);
				yield break;
			}
		}
	}

	private void SorteiaPremio()
	{
		int sorteio = UnityEngine.Random.Range(0, 2);
		if (sorteio == 0)
		{
			SorteiaMoedas();
		}
		else if (sorteio == 1)
		{
			SorteiaEsmeraldas();
		}
	}

	private void SorteiaMoedas()
	{
		int moedas;
		// Range(0, 1001) gives 1001 values from 0 to 1000: 700 give 100 coins, 150 give 500, 80
		// give 1000, 50 give 2500 and the last 21 give 10000.
		int chance = UnityEngine.Random.Range(0, 1001);
		if (chance < 700)
		{
			moedas = 100;
		}
		else if (chance < 850)
		{
			moedas = 500;
		}
		else if (chance < 930)
		{
			moedas = 1000;
		}
		else if (chance < 980)
		{
			moedas = 2500;
		}
		else
		{
			moedas = 10000;
		}
		playerInfo.AddMoedas(moedas);
		playerInfo.GetPlayerStatus().CarregarDados();
		playerInfo.Salvar(false);
		if (helper)
		{
			helper.MostrarMoedas(moedas);
		}
	}

	private void SorteiaEsmeraldas()
	{
		int esmeraldas;
		int chance = UnityEngine.Random.Range(0, 1001);
		// Only 1000 gives 25; 981 to 999 give 12, 931 to 980 give 5, 831 to 930 give 2, and the
		// other 831 values fall back to a coin draw.
		if (chance > 999)
		{
			esmeraldas = 25;
		}
		else if (chance > 980)
		{
			esmeraldas = 12;
		}
		else if (chance > 930)
		{
			esmeraldas = 5;
		}
		else if (chance > 830)
		{
			esmeraldas = 2;
		}
		else
		{
			SorteiaMoedas();
			return;
		}
		playerInfo.AddEsmeraldas(esmeraldas);
		playerInfo.GetPlayerStatus().CarregarDados();
		playerInfo.Salvar(false);
		if (helper)
		{
			helper.MostrarEsmeraldas(esmeraldas);
		}
	}
}
