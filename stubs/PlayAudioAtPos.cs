// Stand-in for the PlayAudioAtPos helper, not its code: the one call that the game's scripts make.
using UnityEngine;

public class PlayAudioAtPos : MonoBehaviour
{
	public static PlayAudioAtPos instance;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Plays the clip from a one-shot source at the point, which goes at the end of the frame.
	/// </summary>
	public void PlayClipAt(AudioClip clip, Vector3 position, float volume, float pitch, float spatialBlend)
	{
		GameObject source = new GameObject("One shot audio");
		source.transform.position = position;
		source.AddComponent<AudioSource>().PlayOneShot(clip);
		Destroy(source);
	}
}
