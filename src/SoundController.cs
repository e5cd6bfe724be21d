using UnityEngine;

/// <summary>
/// The race's sounds: music, engine, crashes, skids, nitro and the tool cues.
/// Effects play only with the sound switch on.
/// </summary>
public class SoundController : MonoBehaviour
{
	public enum SoundType
	{
		AUDIO_CRASHCAR,
		AUDIO_CRASHROAD_Heavy,
		AUDIO_CRASHSPRING1,
		AUDIO_CRASHSPRING2,
		AUDIO_PERFECT
	}

	public float backgroundVolume = 1f;

	public AudioSource backgroundMusic;

	public AudioSource engineAudio;

	public AudioSource crashAudio;

	public AudioSource toolAudio;

	public AudioSource skidAudio;

	public AudioSource nitroBuyAudio;

	public AudioSource nitroTempAudio;

	/// <summary>
	/// One clip a SoundType, in its order.
	/// </summary>
	public AudioClip[] clips;

	private void Play(AudioSource source, AudioClip clip, float volume)
	{
		if (GameSettings.SoundSwitch != Constant.SETTINGS_SOUND_ON)
		{
			return;
		}
		if (clip != null)
		{
			source.clip = clip;
		}
		source.volume = volume;
		source.Play();
	}

	private AudioClip Clip(SoundType type)
	{
		return (clips != null && (int)type < clips.Length) ? clips[(int)type] : null;
	}

	public void PlayCrash(SoundType type, float volume)
	{
		Play(crashAudio, Clip(type), volume);
	}

	public void PlayToolSound(SoundType type)
	{
		Play(toolAudio, Clip(type), 1f);
	}

	public void StopToolSound()
	{
		toolAudio.Stop();
	}

	public void PlaySkid(bool play, float volume)
	{
		if (!play)
		{
			skidAudio.Stop();
		}
		else if (!skidAudio.isPlaying)
		{
			Play(skidAudio, null, volume);
		}
		else
		{
			skidAudio.volume = volume;
		}
	}

	public void PlayNitroBuy()
	{
		Play(nitroBuyAudio, null, 1f);
	}

	public void StopNitroBuy()
	{
		nitroBuyAudio.Stop();
	}

	public void PlayNitroTemp()
	{
		Play(nitroTempAudio, null, 1f);
	}

	public void StopNitroTemp()
	{
		nitroTempAudio.Stop();
	}

	public void SetBackgroundMusicVol(float vol)
	{
		backgroundMusic.volume = vol;
	}

	public void SetEngineAudioVol(float vol)
	{
		engineAudio.volume = vol;
	}
}
