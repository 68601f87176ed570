/*
 * Plays the music and the sound effects. Music (and the looping backgrounds of the wheel and
 * the BBQ street) each have one AudioSource; an effect plays on sfxSource, or on an extra source
 * kept in a list while sfxSource is busy. The on/off settings are Global.isBGMusicOn / isSfxOn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;

	public AudioSource bgSource;
	public AudioSource loopSource;
	public AudioSource sfxSource;

	/// <summary>When set, the purchase success sound plays at a raised pitch.</summary>
	public bool purchasePitch;

	private readonly List<AudioSource> sfxList = new List<AudioSource>();
	private readonly Dictionary<SoundState, AudioClip> clips = new Dictionary<SoundState, AudioClip>();
	private float bgVolume = 1f;

	void Awake()
	{
		instance = this;
		if (bgSource == null)
			bgSource = gameObject.AddComponent<AudioSource>();
		if (loopSource == null)
			loopSource = gameObject.AddComponent<AudioSource>();
		if (sfxSource == null)
			sfxSource = gameObject.AddComponent<AudioSource>();
	}

	private AudioClip GetClip(SoundState state)
	{
		AudioClip clip;
		if (!clips.TryGetValue(state, out clip))
		{
			clip = Resources.Load<AudioClip>("Sounds/" + state);
			clips[state] = clip;
		}
		return clip;
	}

	public void PlaySFX(SoundState state)
	{
		if (!Global.isSfxOn)
			return;
		AudioSource source = sfxSource;
		if (source.isPlaying)
		{
			source = gameObject.AddComponent<AudioSource>();
			sfxList.Add(source);
		}
		source.pitch = (purchasePitch && state == SoundState.SFX_ITEM_PURCHASE_SUCCESS) ? 1.2f : 1f;
		source.loop = false;
		source.clip = GetClip(state);
		source.Play();
	}

	/// <summary>
	/// The main music plays on bgSource; the wheel spin and the BBQ street background loop on
	/// loopSource.
	/// </summary>
	public void PlayBGSound(SoundState state)
	{
		if (!Global.isBGMusicOn)
			return;
		AudioSource source = state == SoundState.BG_MUSIC_MAIN ? bgSource : loopSource;
		source.clip = GetClip(state);
		source.loop = true;
		if (source == bgSource)
			source.volume = bgVolume;
		source.Play();
	}

	public void StopBGSound()
	{
		bgSource.Stop();
	}

	public void StopWheelSpin()
	{
		StopLoop(SoundState.FORTUNE_WHEEL_SPIN_NEW);
	}

	public void StopBBQBG()
	{
		StopLoop(SoundState.SFX_BBQ_BG);
	}

	private void StopLoop(SoundState state)
	{
		if (loopSource.clip != null && loopSource.clip == GetClip(state))
			loopSource.Stop();
	}

	/// <summary>Sets the music volume (1 is full).</summary>
	public void DecreaseBGVolume(float volume)
	{
		bgVolume = volume;
		bgSource.volume = volume;
	}

	/// <summary>Fades the music out over about a second, then stops it.</summary>
	public IEnumerator GraduallyReduceBGVol()
	{
		while (bgSource.volume > 0f)
		{
			bgSource.volume = Mathf.Max(0f, bgSource.volume - Time.unscaledDeltaTime);
			yield return null;
		}
		bgSource.Stop();
	}

	public void MuteAllSFXFromList(bool mute)
	{
		sfxSource.mute = mute;
		for (int i = 0; i < sfxList.Count; i++)
			sfxList[i].mute = mute;
	}

	public void RemoveAllSFXFromList()
	{
		for (int i = 0; i < sfxList.Count; i++)
		{
			sfxList[i].Stop();
			Destroy(sfxList[i]);
		}
		sfxList.Clear();
	}
}
