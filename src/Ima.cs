/*
 * Turns a collected item into an active power-up held by the player. IrParaMao attaches this
 * object to the inherited alvo, moves the scene object named "ima" into the object tagged
 * "MaoDoMussoumano", and sets the player's ima flag. While the inherited atrair flag is true,
 * OnGUI draws a countdown bar. PararDeAtrairEDestruir clears that flag, removes the held mesh and
 * the flag, then destroys this object two seconds later. IrParaMao must run first, because it
 * assigns both meshIma and playerStatus.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Ima : AtrairMoedas
{
    private GUIRects guiRects;
    private GUISkin guiSkin;
    
    private GameObject meshIma;
    
    private PlayerStatus playerStatus;
    
    public override void Start()
    {
        guiSkin = Resources.Load("Skins/Interface") as GUISkin;
        guiRects = GUIRects.GetInstance();
        
        // The pickup's "Quad" child is removed as soon as the component starts, since the power-up
        // is shown by the hand mesh instead.
        Destroy(transform.FindChild("Quad").gameObject);
    }

    public override void IrParaMao()
    {
        transform.parent = alvo.transform;
        transform.localPosition = Vector3.zero;

        
        
        meshIma = GameObject.Find("ima");
        meshIma.animation.Stop();
        meshIma.transform.parent = GameObject.FindWithTag("MaoDoMussoumano").transform;
        meshIma.transform.localScale = new Vector3(0.63f, 0.63f, 0.63f);
        meshIma.transform.localPosition = new Vector3(-0.25f, 0.09f, 0);

        // Each axis gets its own read-modify-write step that re-reads the local rotation after the
        // previous write, so x = 350, y = 274 and z = 6 are applied in that order.
        Quaternion rotacao = meshIma.transform.localRotation;
        Vector3 angulos = rotacao.eulerAngles;
        angulos.x = 350;
        rotacao.eulerAngles = angulos;
        meshIma.transform.localRotation = rotacao;

        rotacao = meshIma.transform.localRotation;
        angulos = rotacao.eulerAngles;
        angulos.y = 274;
        rotacao.eulerAngles = angulos;
        meshIma.transform.localRotation = rotacao;

        rotacao = meshIma.transform.localRotation;
        angulos = rotacao.eulerAngles;
        angulos.z = 6;
        rotacao.eulerAngles = angulos;
        meshIma.transform.localRotation = rotacao;

        playerStatus = alvo.GetComponent(typeof(PlayerStatus)) as PlayerStatus;
        playerStatus.SetTemIma(true);
    }

    public override void OnGUI()
    {
        if (!atrair)
            return;

        if (guiSkin)
            GUI.skin = guiSkin;

        GUI.matrix = guiRects.matrix;

        GUI.BeginGroup(guiRects.grIma);
        GUI.Label(new Rect(43, 20, 192, 40), string.Empty, "boxBgTransparente");

        // The group's width clips the 180-pixel "barra" label, so the bar shrinks with the
        // remaining time: tempo 6 of tempoTotal 12 gives (180 × 6) / 12 = 90 pixels.
        GUI.BeginGroup(new Rect(47, 24, (180 * tempo) / tempoTotal, 32));
        GUI.Label(new Rect(0, 0, 180, 32), string.Empty, "barra");
        GUI.EndGroup();

        GUI.Label(new Rect(0, 0, 62, 80), string.Empty, "ima");
        GUI.EndGroup();
    }

    public override IEnumerator PararDeAtrairEDestruir()
    {
        // Parar de atrair
        atrair = false;
        Destroy(meshIma);
        playerStatus.SetTemIma(false);

        // The two-second wait runs after the flag and mesh are gone, so the power-up looks
        // finished while its object still exists until Destroy.
        yield return new WaitForSeconds(2);
        
        // Destruir
        Destroy(gameObject);
    }
}
