/*
 * Moves a NavMeshAgent between randomly picked objects from navs, running toward one until within
 * distNav, then idling while a countdown runs before picking again. A trigger contact with a
 * collider tagged "bullet" sets death, and the next Update stops the agent, plays the death clip
 * once with a sound, and adds one to SpawnControl.Instance's counter matching this object's tag;
 * flagDeath keeps that block from repeating.
 */
using UnityEngine;

public class MoveNavs : MonoBehaviour
{
	public GameObject[] navs;
	private NavMeshAgent agent;
	public float distNav = 1f;
	private int cur_Nav;
	/// <summary>
	/// The first stop lasts 3 seconds; each later one gets 5 to 7 seconds.
	/// </summary>
	private float timeStaying = 3;
	private float start_speed;
	
	private Transform myTransform;
	public AnimationClip animRun;
	public AnimationClip animIdle;
	public AnimationClip animDeath;
	
	public bool death;
	public bool flagDeath;
	
	public AudioClip audioPopal;
	
	void Start ()
	{
		myTransform = transform;
		agent =  gameObject.GetComponent<NavMeshAgent>();
		start_speed =  agent.speed;
		// Integer Random.Range excludes the maximum, so this picks an index from 0 to navs.Length
		// - 1.
		cur_Nav = Random.Range(0, navs.Length);
		animation.wrapMode = WrapMode.Loop;
		animation.Play(animIdle.name);		
	}
	
	void Update ()
	{	
		if(!death)
		{
			if (Vector3.Distance(myTransform.position, navs[cur_Nav].transform.position) >= distNav)
			{
				agent.speed = start_speed;
				animation.Play(animRun.name);
				agent.SetDestination(navs[cur_Nav].transform.position);
			}else
			{
				timeStaying -= Time.deltaTime;
				agent.speed = 0;
				animation.Play(animIdle.name);
				
				if(timeStaying <= 0)
				{
					// The same target can come up again; since the agent is still within distNav,
					// it simply idles for another 5 to 7 seconds.
					cur_Nav = Random.Range(0, navs.Length);
					timeStaying = Random.Range(5f, 7f);
				}
			}
		}
		
		if(death && !flagDeath)
		{
			flagDeath = true;
			agent.speed = 0;
			animation.wrapMode = WrapMode.Once;
			animation.Play(animDeath.name);
			SoundPlayer.Instance.Play(audioPopal.name);
			if(gameObject.tag == "deer") SpawnControl.Instance.cur_Deer++;
			if(gameObject.tag == "wolf") SpawnControl.Instance.cur_Wolf++;
			if(gameObject.tag == "rabbit") SpawnControl.Instance.cur_Rabbit++;
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "bullet")
		{
			death = true;
		}
	}
}
