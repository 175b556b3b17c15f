/*
 * Drives a NavMesh creature that wanders between random waypoints, chases and strikes the player
 * when near, and dies on a bullet hit. Each frame Update picks strike, chase or patrol by distance
 * to the player. A bullet trigger sets death, which the next Update turns into a one-time death
 * sequence that reports the kill to SpawnControl and removes the object.
 */
using UnityEngine;

public class AgrMoveNavs : MonoBehaviour {

	public GameObject[] navs;
	private NavMeshAgent agent;
	private int cur_Nav;
	private float timeStaying = 3;
	private float start_speed;
	private Transform myTransform;

	public AnimationClip animRun;
	public AnimationClip animIdle;
	public AnimationClip animDeath;
	public AnimationClip animAttack;
	public bool death;
	public float distNav = 1;
	public bool flagDeath;
	public float distAttack = 10;
	public AudioClip audioPopal;
	private GameObject player;
	bool attack;
	// Use this for initialization
	void Start ()
	{
		myTransform = transform;
		agent = gameObject.GetComponent<NavMeshAgent> ();
		start_speed = agent.speed;
		// navs needs at least one entry, because with an empty array this call gives index 0 and
		// Update then fails when it reads that entry.
		cur_Nav = Random.Range (0, navs.Length);
		animation.wrapMode = WrapMode.Loop;
		animation.Play (animIdle.name);
		if (gameObject.tag == "deer") {
			animation [animRun.name].speed = 0.6f;
		}
		if (gameObject.tag == "rabbit") {
			animation [animRun.name].speed = 0.7f;
		}
		player = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (death == false) {
			// Within 4 units the agent halts and calls DamageMe every frame, and RoundController
			// limits how often that costs health.
			if (Vector3.Distance (player.transform.position, myTransform.position) <= 4f) {
				agent.speed = 0;
				animation.Play (animAttack.name);
				RoundController.Instance.DamageMe ();
			} else if (Vector3.Distance (player.transform.position, myTransform.position) <= distAttack) {
				attack = true;
				agent.speed = start_speed;
				animation.Play (animRun.name);
				agent.SetDestination (player.transform.position);
			} else {
				attack = false;
			}
			if (!attack) {
				if (Vector3.Distance (myTransform.position, navs [cur_Nav].transform.position) >= distNav) {
					agent.speed = start_speed;
					animation.Play (animRun.name);
					agent.SetDestination (navs [cur_Nav].transform.position);
				} else {
					timeStaying -= Time.deltaTime;
					agent.speed = 0;
					animation.Play (animIdle.name);
					if (timeStaying <= 0) {
						// The new index may repeat the old one, in which case the creature is
						// already within distNav and idles for another 5 to 7 seconds.
						cur_Nav = Random.Range (0, navs.Length);
						timeStaying = Random.Range (5f, 7f);
					}
				}
			}
		}
		// flagDeath makes this block run once, so the kill counter rises once and Destroy is
		// scheduled a single time.
		if (death == true && flagDeath == false) {
			flagDeath = true;
			agent.speed = 0;
			agent.enabled = false;
			animation.wrapMode = WrapMode.Once;
			animation.Play (animDeath.name);
			SoundPlayer.Instance.Play (audioPopal.name);
			if (gameObject.tag == "deer") SpawnControl.Instance.cur_Deer++;
			if (gameObject.tag == "wolf") SpawnControl.Instance.cur_Wolf++;
			if (gameObject.tag == "rabbit") SpawnControl.Instance.cur_Rabbit++;
			Destroy (gameObject, 10f);
		}
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "bullet") {
			death = true;
		}
	}
}
