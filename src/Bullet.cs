/*
 * Plays a slow-motion bullet-camera shot: Start swaps the weapon camera for the bullet camera and
 * sets Time.timeScale to 0.001, and Update steers the bullet toward hitTransfrom. The first
 * layer-13 collision, guarded by once, stops the bullet and ragdolls the hit CharacterDamage.
 * _Destroy then restores time, re-enables the weapon camera and destroys the bullet.
 */
using UnityEngine;
using System.Collections;

public class Bullet : MonoBehaviour {

	public GameObject bulletBody;
	public GameObject bulletCam;
	public GameObject hitObject;
	public Transform hitTransfrom;
	public float speed = 1000f;
	public AudioClip hit;
	public AudioClip fire;
	private AudioSource _audioSource;
	private bool once = true;
	void Awake(){
		_audioSource = GetComponent<AudioSource>();
	}
	void Start () {
		GameObject.FindGameObjectWithTag("WeaponCam").GetComponent<Camera>().enabled = false;
		bulletCam.SetActive(true);
		_audioSource.PlayOneShot(fire);
		// Invoke counts scaled time, so at 0.001 this fallback waits about 5000 real seconds.
		Invoke("_Destroy",5f);
		transform.LookAt(hitTransfrom.position);
		Time.timeScale = 0.001f;
	}
	
	// Update is called once per frame
	void Update () {
		if(bulletBody.activeInHierarchy){
			// deltaTime is scaled too, so a speed of 1000 gives about 1 unit per real second.
			transform.position += transform.forward *Time.deltaTime*speed;
			transform.LookAt(hitTransfrom.position);
		}
			
	}
	private void OnCollisionStay(Collision other) {
		if(other.gameObject.layer == 13 && once){
			once = false;
			GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<BoxCollider>().enabled = false;
			bulletBody.SetActive(false);
			_audioSource.PlayOneShot(hit);
			other.gameObject.GetComponentInParent<CharacterDamage>().RagDollDie(other.gameObject.GetComponent<Rigidbody>(),30f);
			_Destroy();
		}
	}
	private void OnCollisionEnter(Collision other) {
		if(other.gameObject.layer == 13 && once){
			once = false;
			GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<BoxCollider>().enabled = false;
			bulletBody.SetActive(false);
			_audioSource.PlayOneShot(hit);
			other.gameObject.GetComponentInParent<CharacterDamage>().RagDollDie(other.gameObject.GetComponent<Rigidbody>(),30f);
			_Destroy();
		}
	}

	void _Destroy(){
		StartCoroutine(Wait());
	}
	IEnumerator Wait(){
		// Realtime wait, since a scaled 0.1 seconds would last 100 real seconds here.
		yield return new WaitForSecondsRealtime(0.1f);
		Time.timeScale = 1f;
		yield return new WaitForSeconds(2f);
		GameObject.FindGameObjectWithTag("WeaponCam").GetComponent<Camera>().enabled = true;
		Destroy(this.gameObject);
	}
}
