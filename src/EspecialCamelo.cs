using UnityEngine;

//poder especial do camelo blindado (o efeito fica em outro componente do prefab, ex.: ArmaduraRegenerativa)
[System.Serializable]
public class EspecialCamelo : ParteCamelo {
}
