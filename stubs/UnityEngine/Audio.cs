// Plain stand-in for the game engine's audio: sources, clips, the audio settings and the mixer types
// of UnityEngine.Audio. No sound is made; a source only keeps whether it plays, by the game clock.
using System.Collections.Generic;

namespace UnityEngine
{
	// length: the clip's duration in seconds, set by the host (1 unless set).
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		float endsAt;

		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public float pitch = 1f;

		// From Play until Stop; a source that does not loop also stops once its clip has played out.
		public bool isPlaying { get { return playing && (loop || Time.time < endsAt); } }

		public void Play() { PlayDelayed(0f); }
		// A disabled source or one without a clip does not play, as in the engine.
		public void PlayDelayed(float delay) {
			playing = clip != null && isActiveAndEnabled;
			if (playing) endsAt = Time.time + delay + clip.length;
		}
		public void Stop() { playing = false; }

		// Disabling a source stops it; enabling it plays it again if it plays on awake.
		internal override void OnEnabledChanged() {
			if (!enabled) Stop();
			else if (playOnAwake) Play();
		}
	}

	public enum AudioSpeakerMode { Stereo = 2, Mode5point1 = 5 }

	public struct AudioConfiguration
	{
		public AudioSpeakerMode speakerMode;
	}

	public static class AudioSettings
	{
		static AudioConfiguration configuration = new AudioConfiguration { speakerMode = AudioSpeakerMode.Stereo };

		static AudioSettings() { Host.OnReset += () => configuration = new AudioConfiguration { speakerMode = AudioSpeakerMode.Stereo }; }

		public static AudioConfiguration GetConfiguration() { return configuration; }
		// Restarts the audio system with the configuration, which stops every source.
		public static void Reset(AudioConfiguration config) {
			configuration = config;
			foreach (AudioSource source in Host.All<AudioSource>()) source.Stop();
		}
	}
}

namespace UnityEngine.Audio
{
	// Keeps the exposed parameters' values that are set; the host reads them back with GetFloat.
	public class AudioMixer : Object
	{
		Dictionary<string, float> values = new Dictionary<string, float>();

		public void SetFloat(string name, float value) { values[name] = value; }
		public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
	}

	// current: the snapshot last transitioned to, which the host reads.
	public class AudioMixerSnapshot : Object
	{
		static AudioMixerSnapshot() { Host.OnReset += () => current = null; }

		public static AudioMixerSnapshot current { get; private set; }

		public void TransitionTo(float timeToReach) { current = this; }
	}
}
