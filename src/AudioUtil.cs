/*
 * Static helpers that look up the tagged audio objects on every call, do nothing if they are
 * absent, and follow the music and sound settings.
 */
using UnityEngine;

public class AudioUtil
{
	public static void PlayBackgroundMusic()
	{
		GameObject soundBackground = GameObject.FindGameObjectWithTag("SoundBackground");
		if (null != soundBackground)
		{
			switch (GameSettings.MusicSwitch)
			{
			case Constant.SETTINGS_MUSIC_OFF:
				if (soundBackground.audio.isPlaying)
				{
					soundBackground.audio.Stop();
				}
				break;
			case Constant.SETTINGS_MUSIC_ON:
				if (!soundBackground.audio.isPlaying && soundBackground.audio.enabled)
				{
					// A music object created while music was off has its volume tween disabled; if
					// the volume is still zero, the tween is re-enabled so switching music on does
					// not start silent playback.
					if (0 == soundBackground.GetComponent<AudioSource>().volume)
					{
						soundBackground.GetComponent<TweenVolume>().enabled = true;
					}
					soundBackground.audio.Play();
				}
				break;
			}
		}
	}
	
	public static void PlaySoundEffect(AudioClip clip)
	{
		// All sound effects share one source, so a new clip replaces any clip that is playing.
		if (GameSettings.SoundSwitch == Constant.SETTINGS_SOUND_ON)
		{
			GameObject soundEffect = GameObject.FindGameObjectWithTag("SoundEffect");
			if (null != soundEffect)
			{
				soundEffect.audio.clip = clip;
				soundEffect.audio.Play();
			}
		}
	}

	
	public static void StopBackgroundMusic()
	{
		GameObject soundBackground = GameObject.FindGameObjectWithTag("SoundBackground");
		if (null != soundBackground)
		{
			soundBackground.audio.Stop();
		}
	}
	
	public static void StopSoundEffect()
	{
		GameObject soundEffect = GameObject.FindGameObjectWithTag("SoundEffect");
		if (null != soundEffect)
		{
			soundEffect.audio.clip = null;
			soundEffect.audio.Stop();
		}
	}
}
