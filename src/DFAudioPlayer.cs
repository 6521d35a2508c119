using System.Collections.Generic;
using Core;
using UnityEngine;

/// <summary>
/// The game's sound player: music and sounds by name, their clips from the AnimationLibrary, each
/// name (or channel) on its own AudioSource under one holder object, with separate music and
/// sound volumes. Playing keeps the names of what was started last on each source.
/// </summary>
public class DFAudioPlayer
{
	private static DFAudioPlayer instance_;

	/// <summary>
	/// The name each source plays, by the source's key (the sound's name or "channel n").
	/// </summary>
	public readonly Dictionary<string, string> Playing = new Dictionary<string, string>();

	private readonly Dictionary<string, AudioSource> sources_ = new Dictionary<string, AudioSource>();

	private GameObject holder_;

	private float music_volume_ = 1f;

	private float sound_volume_ = 1f;

	/// <summary>
	/// The sound the short cues (confirm, error ...) play.
	/// </summary>
	private const string CUE_SOUND = "cue";

	/// <summary>
	/// The channel the stage music plays on.
	/// </summary>
	private const int BGM_CHANNEL = 0;

	public static DFAudioPlayer GetInstance()
	{
		if (instance_ == null)
			instance_ = new DFAudioPlayer();
		return instance_;
	}

	public static DFAudioPlayer Instance()
	{
		return GetInstance();
	}

	private AudioSource Source(string key)
	{
		AudioSource source;
		if (!sources_.TryGetValue(key, out source))
		{
			if (holder_ == null)
				holder_ = new GameObject("DFAudioPlayer");
			source = holder_.AddComponent<AudioSource>();
			sources_[key] = source;
		}
		return source;
	}

	private void Play(string key, string name, float volume, bool loop)
	{
		AnimationLibrary.GetInstance().LoadSound(name);
		AudioSource source = Source(key);
		source.clip = AnimationLibrary.GetInstance().GetSound(name);
		source.volume = volume;
		source.loop = loop;
		source.Play();
		Playing[key] = name;
	}

	/// <summary>
	/// Plays a sound once at the sound volume times the given one.
	/// </summary>
	public void PlaySound(string name, float volume)
	{
		Play(name, name, sound_volume_ * volume, false);
	}

	public void PlaySound(string name)
	{
		PlaySound(name, 1f);
	}

	/// <summary>
	/// Plays music on a channel (replacing what the channel played) at the music volume times
	/// the given one, looping or once.
	/// </summary>
	public void PlaySound(string name, int channel, float volume, bool loop)
	{
		Play("channel " + channel, name, music_volume_ * volume, loop);
	}

	public void __n4d7b3ef7300acf70c892d832(string name, int channel, float volume, bool loop)
	{
		PlaySound(name, channel, volume, loop);
	}

	/// <summary>
	/// Plays music on the first channel, looping; music already playing there by that name goes
	/// on without starting again.
	/// </summary>
	public void CachedPlayBgm(string name)
	{
		string playing;
		if (Playing.TryGetValue("channel " + BGM_CHANNEL, out playing) && playing == name)
			return;
		PlaySound(name, BGM_CHANNEL, 1f, true);
	}

	public void PlayTrack(string name)
	{
		CachedPlayBgm(name);
	}

	public void PlayOnceAudioEffect(string name)
	{
		PlaySound(name);
	}

	public void __nf299791cddd3d6664f667084(string name)
	{
		PlaySound(name);
	}

	public void __nf299791cddd3d6664f667084(string name, float volume)
	{
		PlaySound(name, volume);
	}

	public void __n58f7b0780592032e4d8602a3(string name)
	{
		PlaySound(name);
	}

	public void PlayCue(float volume)
	{
		PlaySound(CUE_SOUND, volume);
	}

	public void __n67586e98fad27da0b9968bc0(float volume)
	{
		PlayCue(volume);
	}

	/// <summary>
	/// Stops the named sound.
	/// </summary>
	public void StopSound(string name)
	{
		AudioSource source;
		if (sources_.TryGetValue(name, out source))
			source.Stop();
		Playing.Remove(name);
	}

	public void __n4bf5122f344554c53bde2ebb(string name)
	{
		StopSound(name);
	}

	/// <summary>
	/// Sets the music volume; the channels playing take it at once.
	/// </summary>
	public void SetMusicVolume(float volume)
	{
		music_volume_ = volume;
		foreach (KeyValuePair<string, AudioSource> entry in sources_)
			if (entry.Key.StartsWith("channel "))
				entry.Value.volume = volume;
	}

	public void __nbeead77994cf573341ec17b5(float volume)
	{
		SetMusicVolume(volume);
	}

	public void SetSoundVolume(float volume)
	{
		sound_volume_ = volume;
	}
}
