using UnityEngine;

/// <summary>
/// The one music player of the game, kept on "MusicPlayer" across scene loads. GUIController,
/// AwarenessGUI and RulesGUI switch its tracks.
/// </summary>
[System.Serializable]
public class MusicSingleton : MonoBehaviour {
	public AudioClip city;
	public AudioClip legislature;
	public AudioClip levelSelectMusic;
	
	public void Awake () {
		DontDestroyOnLoad(gameObject);
	}
	
	// GUIController only swaps tracks when the clip is already city or legislature, so the
	// capitol starts on city.
	public void OnLevelWasLoaded (int level) {
		if(Application.loadedLevelName == "capitol") PlayClip(city);
	}
	
	public void ToggleInsideAudio (bool inside) {
		if(inside) PlayClip(legislature);
		else PlayClip(city);
	}
	
	public void LevelSelection () {
		PlayClip(levelSelectMusic);
	}
	
	void PlayClip (AudioClip clip) {
		GetComponent<AudioSource>().clip = clip;
		GetComponent<AudioSource>().Play();
	}
}
