/*
 * Makes the assigned light flicker endlessly, setting its intensity to a random value from 0 to 1
 * every tenth of a second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LuzQuePisca : MonoBehaviour
{
    public Light luz;
    
    public virtual void Start()
    { 
        StartCoroutine(Piscar());
    }
    
    public virtual IEnumerator Piscar()
    {
        while(true)
        {
        luz.intensity = Random.Range(0f, 1f);
        yield return new WaitForSeconds(0.1f);
            }
    }
}
