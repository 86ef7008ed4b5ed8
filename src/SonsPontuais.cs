/*
 * Plays one randomly chosen clip from audioClips, on Start according to tocarQuandoCriar or
 * whenever a play method is called.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SonsPontuais : MonoBehaviour {

	public TocarSomAoCriar tocarQuandoCriar=TocarSomAoCriar.NAO_TOCAR;
	public AudioClip[] audioClips;
	
	public virtual void Start (){
		if(tocarQuandoCriar==TocarSomAoCriar.AT_POINT){
			TocarSomAtPoint();
		}else if(tocarQuandoCriar==TocarSomAoCriar.NORMAL){
			TocarSom();	
		}
	}
	public virtual void TocarSomAtPoint (){
		AudioClip clipe=SorteiaSom();
		if(clipe!=null)
			AudioSource.PlayClipAtPoint(clipe,Vector3.zero);
	}
	public virtual void TocarSom (){
		if(audio){
			AudioClip clipe=SorteiaSom();
			if(clipe!=null){
				audio.clip=clipe;
				audio.Play();
			}
		}
	}
	public virtual AudioClip SorteiaSom (){
		AudioClip clipe;
		if(audioClips.Length>0){
			// The integer overload excludes the maximum, so with 3 clips numero is 0, 1 or 2; an
			// empty array gives null, which both play methods skip.
			int numero = UnityEngine.Random.Range(0,audioClips.Length);
			clipe=audioClips[numero];
		}else{
			clipe=null;	
		}
		return clipe;
	}
}
