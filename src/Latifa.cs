/*
 * Controls a caged Latifa. She calls for help as the player approaches and runs off after rescue,
 * or gives up if passed by. Awake caches the collider, the cage's starting pose, her own rotation
 * and four texture offsets. OnEnable resets all per-use state and finds the player's transform,
 * which Update then compares positions against. Ativar, started from the pickup code, counts the
 * rescue, frees the cage and deactivates her three seconds later. OnDisable puts the cage back so
 * a reused instance starts whole.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Latifa : MonoBehaviour
{
    private bool ativado;
    
    private bool ficouParaTras;

    private bool pediuSocorro = false;
    
    public GameObject gaiola;
    public GameObject latifa;
    
    public SkinnedMeshRenderer latifaMesh;
    
    public AudioClip[] latifaAgradecendo;
    public AudioClip[] latifaFicouParaTras;
    public AudioClip[] latifaPedindoSocorro;
    
    private Transform mussoumano;
    
    private Collider col;

    private Quaternion gaiolaRotInicial;
    
    private Vector3 gaiolaPosInicial;

    private Quaternion rotacaoInicial;
    
    private Vector2[] textureOffset;
    
    /// <summary>
    /// The rescue streak is static, so all instances share it. Every rescue adds one, any Latifa
    /// left behind resets it to 0, and so does each instance's Awake.
    /// </summary>
    [System.NonSerialized()]
    static private int latifasSeguidas = 0;
    
    public static int GetLatifasSeguidas()
    {
        return latifasSeguidas;
    }
    
    public virtual void Awake()
    {
        col = GetComponent(typeof(Collider)) as Collider;
        gaiolaRotInicial = gaiola.transform.localRotation;
        gaiolaPosInicial = gaiola.transform.localPosition;
        rotacaoInicial = transform.rotation;
        latifasSeguidas = 0;
        
        // Four offsets in steps of 0.5, one of which OnEnable picks at random for the mesh
        // material.
        textureOffset = new Vector2[4];
        textureOffset[0] = new Vector2(0, 0);
        textureOffset[1] = new Vector2(0.5f, 0);
        textureOffset[2] = new Vector2(0.5f, 0.5f);
        textureOffset[3] = new Vector2(0, 0.5f);
    }

    public virtual void OnEnable()
    {
        // reseta as propriedades
        ativado = false;
        ficouParaTras = false;
        pediuSocorro = false;
        col.enabled = true;
        transform.rotation = rotacaoInicial;
        
        // Zeroing leftover cage motion keeps a re-enabled cage from drifting out of its restored
        // pose.
        if (gaiola.rigidbody.velocity.magnitude > 0)
            gaiola.rigidbody.velocity = Vector3.zero;
        
        if (gaiola.rigidbody.angularVelocity.magnitude > 0)
            gaiola.rigidbody.angularVelocity = Vector3.zero;
        
        latifaMesh.material.mainTextureOffset = textureOffset[Random.Range(0, textureOffset.Length)];
        audio.pitch = Random.Range(1.05f, 1.12f);
        audio.volume = 1; // FicouParaTras baixa o volume
        
        // Update reads mussoumano every frame, so OnEnable must find the player before the first
        // Update.
        mussoumano = PlayerInfo.GetPlayerInfo().GetPlayerStatus().gameObject.transform;
    }

    public virtual void OnDisable()
    {
        gaiola.rigidbody.useGravity = false;
        gaiola.transform.localRotation = gaiolaRotInicial;
        gaiola.transform.localPosition = gaiolaPosInicial;
    }
    
    public virtual IEnumerator Ativar()
    {
        ativado = true;
        latifasSeguidas++;
        
        
        // Desativa o collider
        if (col)
            col.enabled = false;
         
        
        // Toca o audio
        audio.clip = latifaAgradecendo[Random.Range(0, latifaAgradecendo.Length)];
        audio.Play();

        // Libera a gaiola
        gaiola.rigidbody.useGravity = true;
        // Integer ranges exclude the maximum, giving an upward force of 500 to 799 and a torque of
        // 100 to 499.
        gaiola.rigidbody.AddForce(Vector3.up * Random.Range(500, 800));
        gaiola.rigidbody.AddTorque(Vector3.left * Random.Range(100, 500));
        
        transform.Rotate(Vector3.up * 90);
        
        latifa.animation.CrossFade("correndo");
        
        yield return new WaitForSeconds(1);
        
        if (Random.Range(0, 5) == 1)
            FalasMussoumano.GetInstance().Falar(TipoDeFalaMussoumano.RIMAR_LATIFAS);
        
        yield return new WaitForSeconds(2);

        // Desativa o objeto
        gameObject.SetActive(false);
    }

    public virtual void Update()
    {
        // Andar
        if (ativado)
        {
            Vector3 posicao = transform.position;
            // After rescue she moves toward negative x at 3 units per second until Ativar
            // deactivates her.
            posicao.x -= 3 * Time.deltaTime;
            transform.position = posicao;
        }
        else
        {
            // Verifica se ela ja passou da mussoumano
            if (transform.position.x < mussoumano.position.x - 1 && !ficouParaTras)
                StartCoroutine(FicouParaTras());
            
            // Verifica se o mussoumano esta muito pertinho e termina o pedido de ajuda
            if (!pediuSocorro)
            {
                if (transform.position.x < mussoumano.position.x + 30)
                    PedirSocorro();
            }
        }
    }
    
    public virtual void PedirSocorro()
    {
        pediuSocorro = true;
        audio.clip = latifaPedindoSocorro[Random.Range(0, latifaPedindoSocorro.Length)];
        audio.Play();
    }
    
    public virtual IEnumerator FicouParaTras()
    {
        ficouParaTras = true;
        latifasSeguidas = 0;
        
        // A clip that is already playing, such as the call for help, is not interrupted. The wait
        // below then lasts for whichever clip is current.
        if (!audio.isPlaying)
        {
            audio.clip = latifaFicouParaTras[Random.Range(0, latifaFicouParaTras.Length)];
            audio.volume = 0.3f;
            audio.Play();
        }

        col.enabled = false;
        
        yield return new WaitForSeconds(audio.clip.length);
        
        // Desativa o objeto
        gameObject.SetActive(false);
    }
}
