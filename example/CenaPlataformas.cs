using UnityEngine;

/// <summary>
/// A fase de teste de plataforma montada em código: o Mussoumano que anda (Horizontal), pula e
/// pula de novo (Space), bate (LeftControl) e carrega a caixa (E); a plataforma que cai depois de
/// pisada, o portão que sobe quando alguém passa pelo sensor e a parede no fim do chão, que não se
/// carrega.
/// </summary>
public static class CenaPlataformas
{
	public const string Fase = "Plataformas";
	public const int CamadaDosObjetos = 8;		// O que o Mussoumano pode bater

	public static string Registrar(){
		Host.RegisterLevel(Fase, Montar);
		return Fase;
	}

	public static void Montar(){
		GameObject chao = Objeto("Chao", 15, 0, 0, new Vector3(60, 1, 10));
		chao.GetComponent<BoxCollider>().center = new Vector3(0, -0.5f, 0);

		// O jogador fica inativo até os campos estarem ligados
		GameObject jogador = new GameObject("Mussoumano");
		jogador.SetActive(false);
		jogador.tag = "Player";
		jogador.transform.position = new Vector3(0, 1.01f, 0);
		jogador.transform.rotation = Quaternion.Euler(0, 90, 0);
		jogador.AddComponent<Rigidbody>();
		jogador.AddComponent<Animation>();
		MussoumanoPlatformController controle = jogador.AddComponent<MussoumanoPlatformController>();
		controle.pCollider = jogador.AddComponent<CapsuleCollider>();
		controle.pCollider.radius = 0.3f;
		GameObject mao = new GameObject("mao");
		mao.transform.parent = jogador.transform;
		mao.transform.localPosition = new Vector3(0, 0.2f, 0.5f);
		controle.maoDoMussoumano = mao.transform;
		controle.layerMask = 1 << CamadaDosObjetos;
		jogador.SetActive(true);

		// A caixa que se carrega e se empurra batendo
		GameObject caixa = Objeto("Caixa", -3, 0.5f, 0, new Vector3(1, 1, 1));
		caixa.layer = CamadaDosObjetos;
		caixa.AddComponent<Rigidbody>();

		// A plataforma parada no ar até ser pisada, onde cai quem pula andando do começo
		GameObject plataforma = Objeto("Plataforma", 18, 2.75f, 0, new Vector3(8, 0.5f, 4));
		Rigidbody rb = plataforma.AddComponent<Rigidbody>();
		rb.isKinematic = true; rb.useGravity = false;
		plataforma.AddComponent<Plataformas>();

		// O portão (fechado em y 4) e o sensor em volta dele, que o abre enquanto alguém está dentro
		GameObject portao = Objeto("Portao", 32, 4, 0, new Vector3(0.5f, 8, 4));
		GameObject sensor = Objeto("Sensor do Portao", 32, 1, 0, new Vector3(6, 2, 4));
		sensor.GetComponent<BoxCollider>().isTrigger = true;
		sensor.layer = 2;		// Ignore Raycast: o sensor não barra o caminho do Mussoumano
		sensor.AddComponent<PortaoTeste>().portao = portao.transform;

		// A parede sem rigidbody no fim do chão
		Objeto("Parede", 42, 2, 0, new Vector3(1, 4, 10));
	}

	static GameObject Objeto(string nome, float x, float y, float z, Vector3 tamanho){
		GameObject g = new GameObject(nome);
		g.transform.position = new Vector3(x, y, z);
		g.AddComponent<BoxCollider>().size = tamanho;
		return g;
	}
}
