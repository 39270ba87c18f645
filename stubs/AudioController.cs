// Stand-in for the audio toolkit, a sound device: nothing sounds.
using UnityEngine;

public class AudioObject : MonoBehaviour { }

public static class AudioController
{
	static AudioObject music;

	public static AudioObject GetCurrentMusic()
	{
		if (music == null)
		{
			GameObject go = new("Music");
			go.AddComponent<AudioSource>();
			music = go.AddComponent<AudioObject>();
		}
		return music;
	}
}
