/*
 * Controls the player while riding the ship: Start resizes the collider, mounts the ship mesh and
 * fills a pool of inactive projectiles. Update casts a ray ahead and, when it meets an obstacle,
 * starts Atirar, which fires one pooled projectile, spends a shot and blocks firing for a short
 * interval. Running out of shots starts Recarregar, which refills them after a countdown. Each hit
 * lowers the resistance and makes the smoke thicker.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class NaveMamilosController : PlayerController {

	private int maxResistencia;
	private int resistencia;
	private GameObject explosao;
	private ParticleEmitter fumaca;
	private int maxTiros;
	private int tiros;
	private GameObject projetil;
	private float intervaloEntreTiros;
	private bool podeAtirar;
	private int tempoParaCarregar;
	private float tempoRestanteParaCarregar;
	private GameObject grupoProjeteis;
	private GameObject[] projeteis;
	private int indiceProjeteis;

	/// <summary>
	/// Default limits are 5 hits, 5 shots, 0.3 seconds between shots and a 15 second reload.
	/// </summary>
	public NaveMamilosController(){
		maxResistencia = 5;
		maxTiros = 5;
		intervaloEntreTiros = 0.3f;
		tempoParaCarregar = 15;
	}

	/// <summary>
	/// Walks the pool as a ring: once the index reaches the pool length it wraps to 0. With 10
	/// projectiles, the 11th call returns the first one again, which Atirar then moves and
	/// activates anew.
	/// </summary>
	public virtual GameObject GetProjetil(){
		if (indiceProjeteis >= projeteis.Length) indiceProjeteis = 0;
		GameObject p = projeteis[indiceProjeteis];
		indiceProjeteis++;
		return p;
	}

	/// <summary>
	/// Resistance and shots start full from the limits set in the constructor.
	/// </summary>
	public override void Awake(){

		resistencia = maxResistencia;
		tiros = maxTiros;
	}

	public override void Start(){
		// Dados do collider do mussoumano
		CapsuleCollider collider = (CapsuleCollider)GetComponent(typeof(CapsuleCollider));
		collider.center = new Vector3(0.12f, -0.42f, 0.0f);
		collider.radius = 0.4f;
		collider.height = 2.33f;
		
		GameObject transportePrefab = Resources.Load("Transportes/NaveMamilos") as GameObject;
		meshTransporte = (GameObject) Instantiate(transportePrefab, transform.position, Quaternion.identity);
		meshTransporte.transform.parent = this.transform; 

		GameObject objetoFumaca;

		Vector3 posicaoMesh = meshTransporte.transform.position;
		posicaoMesh.y -= 0.34f;
		meshTransporte.transform.position = posicaoMesh;
		explosao = meshTransporte.transform.FindChild("Explosao").gameObject;

		objetoFumaca = meshTransporte.transform.FindChild("fumaca").gameObject;
		fumaca = (ParticleEmitter) objetoFumaca.GetComponent(typeof(ParticleEmitter));

		// Desativa a fumaça
		if (fumaca != null) fumaca.emit = false;

		projetil = meshTransporte.transform.FindChild("Projetil").gameObject;

		tiros = maxTiros;
		podeAtirar = true;

		if (projetil){
			// The pool holds twice the maximum shots, so 5 shots give 10 projectiles.
			int numProjeteis = GetMaxTiros() * 2;

			projeteis = new GameObject[numProjeteis];
			grupoProjeteis = new GameObject("Grupo dos projeteis");

			for (int i = 0; i < numProjeteis; i++) {
				GameObject p = (GameObject) Instantiate(projetil, transform.position, Quaternion.identity);
				projeteis[i] = p;
				p.transform.parent = grupoProjeteis.transform; 
				// Projectiles stay inactive until Atirar places one in front of the ship.
				p.SetActive(false);
			}
		}
       
		base.Start();
	}

	
	public override void  Animar(){
		meshPersonagem.animation.CrossFade("jogando");
	}

	public override void  Update (){
		// Faz o Mussoumano olhar pra eixo X e ver se tem alguma coisa na frente
		if (tiros > 0 && podeAtirar){
			RaycastHit hit;

			// Looks 14 units to the right. A hit counts as a target when its object, or that
			// object's parent, is tagged "Obstaculo".
			if (Physics.Raycast(transform.position, Vector3.right, out hit,  14)){

				// Direto à tag
				GameObject obstaculo = null;

				if (hit.collider.gameObject.tag == "Obstaculo" ) obstaculo = hit.collider.gameObject;
				else
				// Ta dentro de um grupo
				{

					if (hit.collider.gameObject.transform.parent && hit.collider.gameObject.transform.parent.gameObject.tag == "Obstaculo") 
						obstaculo = hit.collider.gameObject.transform.parent.gameObject;

				}

				if (obstaculo) StartCoroutine(Atirar(obstaculo));

			}
		}
	}
	
	public override void  FixedUpdate (){
		// Gravidade da Nave
		GetComponent<Rigidbody>().AddForce(Vector3.up * 90);
		// The constant upward 90 and Descer's downward 90 cancel while input is held. Above y 1.5
		// that lets the ship sink.
		if (controlavel && GetInput()) Descer();
	}

	public override int GetResistencia(){
		return resistencia;
	}

	public override void PerdeResistencia(){
		// The first hit only turns the smoke on. Each later hit doubles both emission bounds, so
		// after the third hit the smoke is four times its initial rate.
		resistencia--;
		if (fumaca != null){
			if (!fumaca.emit) fumaca.emit = true;
			else{
				fumaca.maxEmission = fumaca.maxEmission * 2;
				fumaca.minEmission = fumaca.minEmission * 2;
			}
		}
	}
	
	public override int GetMaxResistencia(){ 
		return maxResistencia;
	}

	public virtual int GetNumTiros(){
		return tiros;
	}

	public virtual int GetMaxTiros(){
		return maxTiros;
	}

	public override void Morrer (){
		if (explosao) {
			// Detaching the explosion keeps it from following the ship mesh, which OnDestroy
			// destroys.
			explosao.transform.parent = null;
			AudioSource.PlayClipAtPoint(explosao.audio.clip, explosao.transform.position, 0.75f);
			explosao.particleEmitter.Emit();
		}
	}
	
	private void Descer (){
		// Só faz a gravidade se não tiver chegado na parte de baixo do cenário (se ficar controlada a movimentação irá impedir que ele chegue lá em baixo)
		if (!(this.transform.position.y <= 1.5f)) GetComponent<Rigidbody>().AddForce(Vector3.down * 90);
	}

	public virtual IEnumerator Atirar(GameObject alvo){
		podeAtirar = false;
		if (projetil){
			GameObject p = GetProjetil();
			p.transform.position = transform.position + new Vector3(1, -0.2f, 0);
			p.SetActive(true);
		}

		if (meshTransporte.audio) meshTransporte.audio.Play();
		tiros--;
		// The fifth shot starts the 15 second reload. Update will not fire again while the shot
		// count is 0.
		if (tiros <= 0) StartCoroutine(Recarregar());
		yield return new WaitForSeconds(intervaloEntreTiros);
		podeAtirar = true;
	}

	public virtual IEnumerator Recarregar(){
		tempoRestanteParaCarregar = tempoParaCarregar;
		// Counts down by frame time. GetTempoRestanteParaCarregar reads this value, and it returns
		// to 0 once the reload ends.
		while (tempoRestanteParaCarregar > 0){
			tempoRestanteParaCarregar -= Time.deltaTime;
			yield return null;
		}
		tempoRestanteParaCarregar = 0;
		tiros = maxTiros;
	}

	public virtual float GetTempoRestanteParaCarregar(){
		return tempoRestanteParaCarregar;
	}

	public virtual int GetTempoParaCarregar(){
		return tempoParaCarregar;
	}

}
