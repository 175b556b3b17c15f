using UnityEngine;

public class MoveBot : MonoBehaviour {
	
	public WaypointProgressTracker WPT; // данный скрипт будет отвечать за перемещение монстров к следующей контрольной точке данного пути
    public float moveSpeed = 1; // скорость передвижения монстра
	public AnimationClip animFly;
    private int health = 1; // количество жизни монстра
	public GameObject explosPrefab;
	public AudioClip audioCrash;
	public GameObject fire;

    void Start()
    {
		animation.wrapMode = WrapMode.Loop;
		animation.Play(animFly.name);
    }

    void Update()
    {
        // Moves straight toward the tracker's current target at moveSpeed units per second. At 1
        // and a 0.02 s frame, that is 0.02 units.
        if (health > 0)
        {
            transform.LookAt(WPT.target.position); // смотрим в точку следующей контрольной точки
            transform.position = Vector3.MoveTowards(transform.position, WPT.target.position, moveSpeed * Time.deltaTime); // монстр двигается к цели со скоростью moveSpeed....
        }
        // Runs every frame once health is gone. Turning off the trigger and kinematic flags hands
        // the body to physics so it falls.
        if (health <= 0)
        {
			if(fire){
			fire.SetActive(false);}
			animation[animFly.name].speed = 0.5f;
			collider.isTrigger = false;
			rigidbody.isKinematic = false;
			rigidbody.useGravity = true;
			Destroy(gameObject, 5f);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "bullet")
        {
            // Health starts at 1, so one bullet brings it down.
            health--;
            if (health == 0) SpawnControl.Instance.cur_Dragon++;
			SoundPlayer.Instance.Play(audioCrash.name);
        }
    }

}
