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
	/// A SoundType only names the cue; its source plays.
	/// </summary>
	private void Play(AudioSource source, float volume)
	{
		if (GameSettings.SoundSwitch != Constant.SETTINGS_SOUND_ON)
		{
			return;
		}
		source.volume = volume;
		source.Play();
	}

	public void PlayCrash(SoundType type, float volume)
	{
		Play(crashAudio, volume);
	}

	public void PlayToolSound(SoundType type)
	{
		Play(toolAudio, 1f);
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
			Play(skidAudio, volume);
		}
		else
		{
			skidAudio.volume = volume;
		}
	}

	public void PlayNitroBuy()
	{
		Play(nitroBuyAudio, 1f);
	}

	public void StopNitroBuy()
	{
		nitroBuyAudio.Stop();
	}

	public void PlayNitroTemp()
	{
		Play(nitroTempAudio, 1f);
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
