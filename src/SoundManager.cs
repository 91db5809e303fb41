using UnityEngine;

public class SoundManager : MonoBehaviour {
	//SOUNDS

	public AudioSource source1;
	public AudioSource source2;
	public AudioClip buttonclick;
	public AudioClip HornSoundclip;
	public AudioClip hurrahSound;
	public AudioClip signalClip;
	public AudioClip crashclip;
	public AudioClip[] radiosounds;
	int count;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// source2 is shared. One-shots overlap, but HornSound replaces its clip, and Stop silences
	/// everything on it, including one-shots.
	/// </summary>
	public void ButtonClickSound()
	{
		source2.PlayOneShot (buttonclick);
	}
	public void HornSound()
	{
		source2.clip=HornSoundclip;
		source2.Play ();
	}
	public void HornSoundoff()
	{
		source2.clip=HornSoundclip;
		source2.Stop ();
	}
	public void signalBlinkSounds()
	{
		source2.PlayOneShot (signalClip);
	}

	/// <summary>
	/// Plays the clips in turn; after the last clip the next press plays the first again. An empty
	/// array never plays.
	/// </summary>
	public void RadioSounds(){
		if (count >= radiosounds.Length)
			count = 0;
		if (count < radiosounds.Length) {
			source1.clip= radiosounds [count];
			source1.Play ();
			count++;
		}
	}
	public void ChildHurrah()
	{	source2.PlayOneShot (hurrahSound);
	}

	public void CrashSound()
	{	source2.PlayOneShot (crashclip);
	}
}
