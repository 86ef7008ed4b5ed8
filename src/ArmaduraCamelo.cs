using UnityEngine;

//armadura do camelo blindado
[System.Serializable]
public class ArmaduraCamelo : ParteCamelo {

	public int resistencia = 1; //batidas que o camelo aguenta com esta armadura
}
