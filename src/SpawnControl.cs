/*
 * Spawns deer, wolves, rabbits and dragons on a randomized timer until each kind's sum_ total has
 * been spawned, and shows each kind's cur_ count against its total on a label every frame. Start
 * publishes the component as Instance, and MoveNavs increments cur_Deer, cur_Wolf and cur_Rabbit
 * through it. gener_ counts spawns per kind, while cur_ counts are only raised from outside. Once
 * every cur_ count reaches its total while NGameMenu reports GameGoing, the next scene by build
 * index is loaded.
 */
using UnityEngine;

public class SpawnControl : MonoBehaviour
{
	public static SpawnControl Instance;
	public GameObject prefabDeer;
	public GameObject prefabWolf;
	public GameObject prefabRabbit;
	public GameObject prefabDragon1;
	public GameObject prefabDragon2;
	public Transform[] spawns;
	public Transform[] spawnFly;
	public int sum_Deer;
	public int sum_Wolf;
	public int sum_Rabbit;
	public int sum_Dragon;
	public GameObject[] Navs;
	
	public UILabel lab_Deer;
	public UILabel lab_Wolf;
	public UILabel lab_Rabbit;
	public UILabel lab_Dragon;
	
	public int cur_Deer;
	public int cur_Wolf;
	public int cur_Rabbit;
	public int cur_Dragon;
	
	private int gener_Deer;
	private int gener_Wolf;
	private int gener_Rabbit;
	private int gener_Dragon;
	
	public float time_Generate;
	private float timer;
	
	private int roll;
	private int spawnIndex;
	public RoundController RC;
	private bool agr;
	public WaypointCircuit[] Ways;

	void Start ()
	{
		Instance = this;
		// The first spawn attempt happens 3 seconds in.
		timer = 3;
		
		// Labels of kinds with no total are hidden, though Update still writes their text.
		if(sum_Deer <= 0)
		{
			lab_Deer.gameObject.SetActive(false);
		}
		
		if(sum_Wolf <= 0)
		{
			lab_Wolf.gameObject.SetActive(false);
		}
		
		if(sum_Rabbit <= 0)
		{
			lab_Rabbit.gameObject.SetActive(false);
		}
		
		if(sum_Dragon <= 0)
		{
			lab_Dragon.gameObject.SetActive(false);
		}
		// Chooses whether spawned ground animals get their navs through AgrMoveNavs or MoveNavs.
		agr = RC.levelWitgAgrMobs;
	}


	void Update ()
	{
		timer -= Time.deltaTime;
		lab_Deer.text = cur_Deer + "/" + sum_Deer;
		lab_Wolf.text = cur_Wolf + "/" + sum_Wolf;
		lab_Rabbit.text = cur_Rabbit + "/" + sum_Rabbit;
		lab_Dragon.text = cur_Dragon + "/" + sum_Dragon;
		if(timer <= 0)
		{	
			// Deer are tried with a 1 in 4 chance (0 to 3); otherwise wolves with 1 in 3 (1 to 3);
			// otherwise rabbits, since Random.Range(2, 3) always gives 2; if rabbits are used up,
			// a dragon. An exhausted kind falls through to the next one.
			roll = Random.Range(0, 4);
			
			if(roll == 0 && sum_Deer > 0 && gener_Deer < sum_Deer)
			{
				spawnIndex = Random.Range(0, spawns.Length);
				GameObject deer = Instantiate(prefabDeer, spawns[spawnIndex].position, prefabDeer.transform.rotation) as GameObject;
				if(agr) deer.GetComponent<AgrMoveNavs>().navs = Navs; 
				else deer.GetComponent<MoveNavs>().navs = Navs;
				
				gener_Deer ++ ;
				// The next delay is drawn from half to one and a half times time_Generate, for
				// example 2 to 6 seconds when it is 4. If no branch spawns, timer stays at or
				// below zero and another attempt runs next frame.
				timer = Random.Range(time_Generate - (time_Generate/2),time_Generate + (time_Generate/2));
				
			}else
			{
				roll = Random.Range(1, 4);
				if(roll == 1 && sum_Wolf > 0 && gener_Wolf < sum_Wolf)
				{
					spawnIndex = Random.Range(0, spawns.Length);
					GameObject wolf  = Instantiate(prefabWolf, spawns[spawnIndex].position, prefabWolf.transform.rotation) as GameObject;
					
					if(agr) wolf.GetComponent<AgrMoveNavs>().navs = Navs; 
					else wolf.GetComponent<MoveNavs>().navs = Navs;
					
					gener_Wolf ++;
					timer = Random.Range(time_Generate - (time_Generate/2),time_Generate + (time_Generate/2));
					
				}else
				{
					roll = Random.Range(2, 3);
					if(roll == 2 && sum_Rabbit > 0 && gener_Rabbit < sum_Rabbit)
					{
						spawnIndex = Random.Range(0, spawns.Length);
						GameObject rabbit = Instantiate(prefabRabbit, spawns[spawnIndex].position, prefabRabbit.transform.rotation) as GameObject;
						
						if(agr) rabbit.GetComponent<AgrMoveNavs>().navs = Navs;
						else rabbit.GetComponent<MoveNavs>().navs = Navs;
						
						gener_Rabbit ++;
						timer = Random.Range(time_Generate - (time_Generate/2),time_Generate + (time_Generate/2));
						
					}else if(sum_Dragon > 0 && gener_Dragon < sum_Dragon)
					{
						spawnIndex = Random.Range(0, spawnFly.Length);
						// 0 or 1, choosing between the two dragon prefabs; each dragon follows a
						// randomly chosen circuit from Ways.
						int dragonKind = Random.Range(0,2);
						int wayIndex = Random.Range(0,Ways.Length);
						
						if(dragonKind == 0)
						{
							GameObject dr1 = Instantiate(prefabDragon1, spawnFly[spawnIndex].position, prefabDragon1.transform.rotation) as GameObject;
							dr1.GetComponent<WaypointProgressTracker>().circuit = Ways[wayIndex];
							gener_Dragon ++;
							timer = Random.Range(time_Generate - (time_Generate/2),time_Generate + (time_Generate/2));
						}else
						{
							GameObject dr2 = Instantiate(prefabDragon2, spawnFly[spawnIndex].position, prefabDragon2.transform.rotation) as GameObject;
							dr2.GetComponent<WaypointProgressTracker>().circuit = Ways[wayIndex];
							gener_Dragon ++;
							timer = Random.Range(time_Generate - (time_Generate/2),time_Generate + (time_Generate/2));
						}
						
					}
				}
			}
		}
		// Win
		if(cur_Deer >= sum_Deer && cur_Wolf >= sum_Wolf && cur_Rabbit >= sum_Rabbit && cur_Dragon >= sum_Dragon
			&& NGameMenu.Instance.State == NGameMenu.EState.GameGoing)
		{
			// Kinds with a total of 0 meet their condition from the start.
			Application.LoadLevel(Application.loadedLevel + 1);
		}
	}
}
