/*
 * Plays sounds by clip name through the first AudioSource on this object whose clip has that name.
 * Effects play only when the EffectSound pref is 1; MusicPlay starts MusicName only when
 * MusicSound is 1 and it is not already playing.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {

	public string MusicName; // 배경 음악 클립

	AudioSource FindSound (string clipName) {
		foreach (AudioSource source in GetComponents<AudioSource> ()) {
			if (source.clip.name == clipName) {
				return source;
			}
		}
		return null;
	}

	public void SoundPlay (string clipName) {
		if (PlayerPrefs.GetInt ("EffectSound") == 1) {
			FindSound (clipName).Play ();
		}
	}

	public void MonsterDeathSoundPlay (string monsterName) {
		SoundPlay ("Death_" + monsterName[2]);
	}

	public void FirstMusicPlay () {
		MusicPlay ();
	}

	public void MusicPlay () {
		if (PlayerPrefs.GetInt ("MusicSound") == 1 && !FindSound (MusicName).isPlaying) {
			FindSound (MusicName).Play ();
		}
	}

	public void MusicOff () {
		FindSound (MusicName).Stop ();
	}

	public void EndingStop () {
		FindSound ("S_Ending").Stop ();
	}
}
