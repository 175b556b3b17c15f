/*
 * Runs the round clock and the player's health, ending the round through NGameMenu when time runs
 * out or when health reaches zero on levels with aggressive mobs. DamageMe is the entry point for
 * hits, and Update reopens it after the cooldown and refreshes the bar and the timer.
 */
using UnityEngine;
using System;

public class RoundController : MonoBehaviour {

	public static RoundController Instance;
	public float levelTime = 60;
	public UILabel timer;
	public bool levelWitgAgrMobs;
	public float healt = 5;
	public UISlider hp_bar;
	private float max_healt;
	/// <summary>
	/// Starting below zero lets the first Update during play allow a hit at once.
	/// </summary>
	private float damageCooldown = -0.1f;
	public AudioClip audioHitable;
	public Texture2D muHit;
	private Rect fulScr;
	private float hitFlashTime;
	// Use this for initialization
	void Start ()
	{
		max_healt = healt;
		Instance = this;
		if (levelWitgAgrMobs) {
			hp_bar.gameObject.SetActive (true);
		}
		if (levelWitgAgrMobs == false) {
			if (hp_bar) {
				hp_bar.gameObject.SetActive (false);
			}
		}
		fulScr = new Rect(0,0,Screen.width,Screen.height);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (NGameMenu.Instance.State == NGameMenu.EState.GameGoing) {

            if (hp_bar)
            {
                hp_bar.value = healt / max_healt;
            }
			levelTime -= Time.deltaTime;
			TimeSpan span = TimeSpan.FromSeconds (levelTime);
			// Minutes and Seconds are parts of the span, so 75.4 seconds shows as 01:15.
			timer.text = string.Format ("{0:00}:{1:00}", span.Minutes, span.Seconds); 
			if (levelTime <= 0) {
				levelTime = 0;
				NGameMenu.Instance.OnLost ();
			}
			damageCooldown -= Time.deltaTime;
			if (damageCooldown <= 0) {
				mayDamage = true;
			}
			if (healt <= 0 && levelWitgAgrMobs == true) {
				healt = 0;
				NGameMenu.Instance.OnLost ();
			}
		}
		// This runs outside the play check, so a hit flash still fades after the round stops.
		hitFlashTime -= Time.deltaTime;
	}
	private bool mayDamage;
	/// <summary>
	/// At most one hit per 1.5 s of play, since mayDamage returns only after damageCooldown runs
	/// out. Each hit flashes muHit for 0.5 s.
	/// </summary>
	public void DamageMe ()
	{
		if (mayDamage) {
			healt--;
			damageCooldown = 1.5f;
			SoundPlayer.Instance.Play (audioHitable.name);
			hitFlashTime = 0.5f;
			mayDamage = false;
		}
	}
	void OnGUI ()
	{
		if (hitFlashTime > 0) {
			GUI.DrawTexture (fulScr, muHit);
		}
	}
}
