/*
 * Makes a pooled pickup that reacts when the Player enters its trigger. Several checks come first:
 * the item must not already be collected, the player must have a PlayerStatus, and the player must
 * be neither dying nor reviving. The item is then marked collected, its audio plays, its child and
 * glow are hidden and particles are emitted. tipoDoItem then chooses the effect: coins and
 * emeralds add to the player and deactivate, Latifa starts that component's rescue, transport
 * swaps the player controller, and the magnet hands the object over to a new Ima component.
 * OnEnable restores the collectable state, so a deactivated item can be enabled and collected
 * again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ItemColetavel : MonoBehaviour
{
    public TipoItem tipoDoItem;
    
    public GameObject filho;
    public GameObject brilho;

    protected bool coletado;
    protected PlayerStatus playerStatus;
    
    // Sobrescrito pelo PresenteDeNatal
    public virtual void Awake() {}

    public virtual void OnEnable()
    {
        coletado = false;
        
        if (filho)
            filho.SetActive(true);
        
        if (brilho)
            brilho.SetActive(true);
    }

    public virtual void Start()
    {
        if (tipoDoItem == TipoItem.INDEFINIDO)
            Debug.Log("Tipo do item nao foi definido");
    }

    public virtual IEnumerator OnTriggerEnter(Collider c)
    {
        if (c.gameObject.tag == "Player")
        {
            // coletado blocks repeated trigger entries until OnEnable clears it again.
            if (coletado)
                yield break;
            
            // PlayerStatus is looked up once per item and cached for later collections.
            if (!playerStatus)
                playerStatus = c.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;
            
            if (!playerStatus)
                yield break;

            if (playerStatus.Morrendo() || playerStatus.Revivendo())
                yield break;
            
            // Marca como coletado
            coletado = true;
            
            // Toca o audio
            if (audio)
                audio.Play();

            
            // Desativa objetos o objeto filho e brilho
            if (filho)
                filho.SetActive(false);
            
            if (brilho)
                brilho.SetActive(false);
            
            // Emite particulars
            if (gameObject.particleEmitter)
                gameObject.particleEmitter.Emit();
            
            // Comportamento do item
            if (tipoDoItem == TipoItem.MOEDA)
            {            
                playerStatus.AddMoeda();

                
                // Deactivation waits for the full clip, because turning the object off would cut
                // the sound short; the object is moved to y = -100 first, out of the player's
                // path.
                if (audio)
                    yield return new WaitForSeconds(audio.clip.length);
                
                transform.position = new Vector3(0,-100,0);
                gameObject.SetActive(false);
                yield break;
            }
            
            else if (tipoDoItem == TipoItem.LATIFA)
            {
                playerStatus.AddLatifa();
                Latifa lat = GetComponent(typeof(Latifa)) as Latifa;
                StartCoroutine(lat.Ativar());
                yield break;
            }
            
            else if (tipoDoItem == TipoItem.ESMERALDA)
            {
                playerStatus.AddEsmeralda();

                
                if (audio)
                    yield return new WaitForSeconds(audio.clip.length);
                
                // The integer overload excludes its maximum, so the draw gives 0 to 4 and the line
                // is spoken 1 time in 5.
                if (Random.Range(0, 5) == 1)
                    FalasMussoumano.GetInstance().Falar(TipoDeFalaMussoumano.RIMAR_ESMERALDAS);
                
                transform.position = new Vector3(0,-100,0);
                gameObject.SetActive(false);
                yield break;
            }
            
            else if (tipoDoItem == TipoItem.TRANSPORTE)
            {
                // Se não estiver morrendo, muda o controller
                if (!playerStatus.Morrendo())
                {
                    SorteiaTransporte(playerStatus);
                    transform.position = new Vector3(0,-100,0);
                    
                    if (audio)
                        yield return new WaitForSeconds(audio.clip.length);
                    
                    gameObject.SetActive(false);
                }
                yield break;
            }
            
            else if (tipoDoItem == TipoItem.IMA)
            {
                // The Ima is added to this same game object and given 12 and the player. Only this
                // ItemColetavel component is then destroyed, so the object lives on under Ima's
                // control.
                Ima ima = gameObject.AddComponent(typeof(Ima)) as Ima;
                ima.Iniciar(12, playerStatus.gameObject, gameObject);
                ima.IrParaMao();
                
                // All other pickups with the same tipoDoItem are removed, so no second one of that
                // type is left in the scene.
                DestruirSemelhantes();
                Destroy(this);
                
                yield break;
            }
        }
    }

    /// <summary>
    /// Removes the collider first so no new trigger fires. It clears the tag and waits out the
    /// audio before the object itself is destroyed.
    /// </summary>
    public virtual IEnumerator Destruir()
    {
        // desativa a collisao
        Destroy(gameObject.collider);

        // desativa objetos o objeto filho e brilho
        if (filho)
            Destroy(filho);
            
        if (brilho)
            Destroy(brilho);
            
        // limpa a tag
        gameObject.tag = "Untagged";

        // Destruir o objeto de acordo com o audio, entao usar esperao
        if (audio)
            yield return new WaitForSeconds(audio.clip.length);

        
        // Destroi o objeto
        Destroy(gameObject);
    }
    
    public virtual void SorteiaTransporte(PlayerStatus ps)
    {
        // The draw gives 0 to 7. Cases 6 and 7 redraw recursively unless a second roll hits: 1 in
        // 2 for CameloZumbi, 1 in 5 for NaveMamilos. Per draw, the redraw chance is 1/16 + 4/40 =
        // 0.1625. After normalising, each of the six plain vehicles comes out at about 14.9%,
        // CameloZumbi at about 7.5% and NaveMamilos at about 3%.
        int sorteio = Random.Range(0, 8);

        switch (sorteio)
        {
            case 0:
                ps.SetPlayerController(typeof(TapeteVoadorController), true);
                break;
            case 1:
                ps.SetPlayerController(typeof(CameloController), true);
                break;
            case 2:
                ps.SetPlayerController(typeof(NuvemController), true);
                break;
            case 3:
                ps.SetPlayerController(typeof(KibeTunadoController), true);
                break;
            case 4:
                ps.SetPlayerController(typeof(EsfihaController), true);
                break;
            case 5:
                ps.SetPlayerController(typeof(SkateVoadorController), true);
                break;
            case 6:
                sorteio = Random.Range(0, 2);
                
                if (sorteio == 1)
                {
                    ps.SetPlayerController(typeof(CameloZumbiController), true);
                }
                else
                {
                    SorteiaTransporte(ps);
                }
                break;
            case 7:
                sorteio = Random.Range(0, 5);
                if (sorteio == 1)
                {
                    ps.SetPlayerController(typeof(NaveMamilosController), true);
                }
                else
                {
                    SorteiaTransporte(ps);
                }
                break;
        }
    }
    
    public virtual void DestruirSemelhantes()
    {
        // FindObjectsOfType returns only active loaded objects. The `item` test skips entries
        // already destroyed, and `item != this` spares the caller.
        ItemColetavel[] itens = FindObjectsOfType(typeof(ItemColetavel)) as ItemColetavel[];
        
        foreach (ItemColetavel item in itens)
        {
            if (item != this && item && item.tipoDoItem == tipoDoItem)
                Destroy(item.gameObject);
        }
    }
}
