/*
 * The splash scene's two sounds: the tap and the background music, each on its own AudioSource.
 */
using UnityEngine;

public class SoundManagerForSplash : MonoBehaviour
{
	public AudioSource tapSource;
	public AudioSource bgSource;
	public AudioClip tapClip;
	public AudioClip bgClip;

	void Awake()
	{
		if (tapSource == null)
			tapSource = gameObject.AddComponent<AudioSource>();
		if (bgSource == null)
			bgSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlayTapSound()
	{
		if (!Global.isSfxOn)
			return;
		tapSource.clip = tapClip;
		tapSource.Play();
	}

	public void PlayBGSound()
	{
		if (!Global.isBGMusicOn)
			return;
		bgSource.clip = bgClip;
		bgSource.loop = true;
		bgSource.Play();
	}
}
