using UnityEngine;

/// <summary>
/// Plays the music, the sounds and the looped alarm over AudioSources of its own. There for
/// whoever asks first: created on first use when the scene holds none.
/// </summary>
public class BF_SoundController : MonoBehaviour
{
	private static BF_SoundController _instance;

	public static BF_SoundController Instance
	{
		get
		{
			if (_instance == null)
				new GameObject("BF_SoundController").AddComponent<BF_SoundController>();
			return _instance;
		}
	}

	// Components
	private AudioSource _musicSource;
	private AudioSource _soundSource;
	private AudioSource _pitchSource;
	private AudioSource _loopSource;

	private float _musicVolumeTarget;
	private float _musicVolumeStep;

	private void Awake()
	{
		_instance = this;

		_musicSource = gameObject.AddComponent<AudioSource>();
		_musicSource.loop = true;
		_soundSource = gameObject.AddComponent<AudioSource>();
		_pitchSource = gameObject.AddComponent<AudioSource>();
		_loopSource = gameObject.AddComponent<AudioSource>();
		_loopSource.loop = true;
	}

	void Update()
	{
		// FadeMusic moves the volume one step a frame toward its target.
		if (_musicSource.volume != _musicVolumeTarget)
			_musicSource.volume = Mathf.MoveTowards(_musicSource.volume, _musicVolumeTarget, _musicVolumeStep);
	}

	public void PlayMusic(AudioClip clip, float volume)
	{
		_musicVolumeTarget = volume;
		_musicSource.volume = volume;
		_musicSource.clip = clip;
		_musicSource.Play();
	}

	public void FadeMusic(float volume, float step)
	{
		_musicVolumeTarget = volume;
		_musicVolumeStep = step;
	}

	public void PlaySound(AudioClip clip, float volume = BF_Constants.SOUND_VOLUME_DEFAULT)
	{
		_soundSource.PlayOneShot(clip, volume);
	}

	public void PlaySoundWithPitch(AudioClip clip, float pitch)
	{
		_pitchSource.pitch = pitch;
		_pitchSource.PlayOneShot(clip, BF_Constants.SOUND_VOLUME_DEFAULT);
	}

	public void PlaySoundLoop(AudioClip clip)
	{
		_loopSource.clip = clip;
		_loopSource.Play();
	}

	public void StopSoundLoop()
	{
		_loopSource.Stop();
	}

	public void SetSoundMute(bool mute)
	{
		_soundSource.mute = mute;
		_pitchSource.mute = mute;
		_loopSource.mute = mute;
	}

	public void SetMusicMute(bool mute)
	{
		_musicSource.mute = mute;
	}
}
