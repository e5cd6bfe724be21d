/*
 * Makes sure a tagged background-music object and a sound-effect object exist when a scene wakes,
 * instantiating a prefab only when no tagged object is found. A newly created music object starts
 * or stops according to the music setting, and with music off its volume tween is disabled too.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour
{
	private GameObject soundBackground;
	private GameObject soundEffect;
	public GameObject soundBackgroundPrefab;
	public GameObject soundEffectPrefab;
	
	private void Awake()
	{
		soundBackground = GameObject.FindGameObjectWithTag("SoundBackground");
		if (null == soundBackground && null != soundBackgroundPrefab)
		{
			soundBackground = (GameObject)Instantiate(soundBackgroundPrefab);
			switch (GameSettings.MusicSwitch)
			{
			case Constant.SETTINGS_MUSIC_OFF:
				soundBackground.GetComponent<TweenVolume>().enabled = false;
				soundBackground.audio.Stop();
				break;
			case Constant.SETTINGS_MUSIC_ON:
				soundBackground.audio.Play();
				break;
			}
		}
		
        soundEffect = GameObject.FindGameObjectWithTag("SoundEffect");
		if (null == soundEffect && null != soundEffectPrefab)
		{
			soundEffect = (GameObject)Instantiate(soundEffectPrefab);
		}
	}
}
