using UnityEngine;

/// <summary>
/// Holds the game's sound clips and plays the one of a given name through this object's AudioSource.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundPlayer : MonoBehaviour
{
	public static SoundPlayer Instance;
	public AudioClip[] clips;
	void Awake ()
	{
		Instance = this;
	}
	public void Play (string name)
	{
		foreach (AudioClip clip in clips) {
			if (clip.name == name) {
				audio.PlayOneShot (clip);
			}
		}
	}
}
