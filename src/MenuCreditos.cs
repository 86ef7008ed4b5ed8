using UnityEngine;

// Os creditos: so a tela e voltar (GUIMenuCreditos desenha).
[System.Serializable] public class MenuCreditos: SubMenuPrincipal
{
}
