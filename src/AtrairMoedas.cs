using UnityEngine;
using System.Collections;

/// <summary>
/// Base do ímã: enquanto atrai, puxa as moedas ativas perto do alvo até ele e conta o tempo;
/// quando o tempo acaba, chama PararDeAtrairEDestruir (o Ima para e se destrói).
/// </summary>
[System.Serializable]
public class AtrairMoedas : MonoBehaviour
{
    public GameObject alvo;
    public bool atrair;
    public float tempo;
    public float tempoTotal;

    private float raio = 10;			// Distância do alvo em que as moedas são atraídas
    private float velocidade = 30;		// Velocidade das moedas, maior que a do jogador

    public virtual void Start()
    {
    }

    public virtual void Iniciar(float _tempoTotal, GameObject _alvo, GameObject _objeto)
    {
        tempoTotal = _tempoTotal;
        tempo = _tempoTotal;
        alvo = _alvo;
        atrair = true;
    }

    public virtual void IrParaMao()
    {
    }

    public virtual void Update()
    {
        if (!atrair)
            return;

        // Só vêm as moedas ativas (FindGameObjectsWithTag não acha as inativas)
        foreach (GameObject moeda in GameObject.FindGameObjectsWithTag("Moeda"))
        {
            Vector3 direcao = alvo.transform.position - moeda.transform.position;
            if (direcao.magnitude > raio)
                continue;
            // Anda no máximo velocidade * deltaTime, sem passar do alvo
            if (direcao.magnitude > velocidade * Time.deltaTime)
                direcao = direcao.normalized * velocidade * Time.deltaTime;
            moeda.transform.position = moeda.transform.position + direcao;
        }

        tempo -= Time.deltaTime;
        if (tempo <= 0)
        {
            tempo = 0;
            StartCoroutine(PararDeAtrairEDestruir());
        }
    }

    public virtual void OnGUI()
    {
    }

    public virtual IEnumerator PararDeAtrairEDestruir()
    {
        yield break;
    }
}
