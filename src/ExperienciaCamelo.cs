using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ExperienciaCamelo {
	
	//array com a experiência necessária para subir para o próximo nível
	private static Array arrayDeExperiencia;
	private static Array arrayCustoDoNivel;
	/// <summary>
	/// Both tables are indexed by level, 1 to 15, with index 0 unused. For levels 2 to 15,
	/// experience is 300 × level³, e.g. level 4 gives 300 × 64 = 19200.
	/// </summary>
	private static void DefineArrayDeExperiencia(){
		arrayDeExperiencia = new Array();
		arrayDeExperiencia[0] = 0;
		arrayDeExperiencia[1] = 0;
		arrayDeExperiencia[2] = 2400;
		arrayDeExperiencia[3] = 8100;
		arrayDeExperiencia[4] = 19200;
		arrayDeExperiencia[5] = 37500;
		arrayDeExperiencia[6] = 64800;
		arrayDeExperiencia[7] = 102900;
		arrayDeExperiencia[8] = 153600;
		arrayDeExperiencia[9] = 218700;
		arrayDeExperiencia[10] = 300000;
		arrayDeExperiencia[11] = 399300;
		arrayDeExperiencia[12] = 518400;
		arrayDeExperiencia[13] = 659100;
		arrayDeExperiencia[14] = 823200;
		arrayDeExperiencia[15] = 1012500;
		
		arrayCustoDoNivel = new Array();
		arrayCustoDoNivel[0] = 0;
		arrayCustoDoNivel[1] = 0;
		arrayCustoDoNivel[2] = 10;
		arrayCustoDoNivel[3] = 20;
		arrayCustoDoNivel[4] = 40;
		arrayCustoDoNivel[5] = 75;
		arrayCustoDoNivel[6] = 130;
		arrayCustoDoNivel[7] = 210;
		arrayCustoDoNivel[8] = 320;
		arrayCustoDoNivel[9] = 440;
		arrayCustoDoNivel[10] = 600;
		arrayCustoDoNivel[11] = 799;
		arrayCustoDoNivel[12] = 1037;
		arrayCustoDoNivel[13] = 1318;
		arrayCustoDoNivel[14] = 1646;
		arrayCustoDoNivel[15] = 2025;
	}
	
	//retorna a experiência necessária para o _nivel informado
	public static int GetExperienciaNecessaria(int _nivel){
		if(arrayDeExperiencia == null){ //se ainda não foi iniciado, iniciar
			DefineArrayDeExperiencia();
		}
		return (int)arrayDeExperiencia[_nivel];
	}
	
	//retorna o custo do _nivel informado
	public static int GetCustoDoNivel(int _nivel){
		// All getters check only arrayDeExperiencia, since one call fills both tables together.
		if(arrayDeExperiencia == null){ //se ainda não foi iniciado, iniciar
			DefineArrayDeExperiencia();
		}
		return (int)arrayCustoDoNivel[_nivel];
	}
	
	public static int NivelMaximo(){
		if(arrayDeExperiencia == null){ //se ainda não foi iniciado, iniciar
			DefineArrayDeExperiencia();
		}
		// A length of 16 gives 15, the highest level with an entry in both tables.
		return arrayDeExperiencia.length - 1;
	}
}
