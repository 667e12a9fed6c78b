/*
 * Plays the game's sounds from static request flags that other scripts set. Two volume levels come
 * from the settings sliders: the slider callbacks store the music and effects volumes and save
 * them to PlayerPrefs. Start restores the sliders from PlayerPrefs. Update copies the volumes to
 * the sources every frame, then plays and clears any raised flag.
 */
using UnityEngine;

public class soundManager : MonoBehaviour {
	public AudioSource menuSound;
	public AudioSource missSound;
	public AudioSource crowdSound;
	public AudioSource goalSound;
	public AudioSource whistleSound;
	public AudioSource kickSound;
	/// <summary>
	/// One-shot requests: Update clears the flag and plays once, so several sets within one frame
	/// give one play.
	/// </summary>
	public static bool goalSoundAct = false;
	public static bool missSoundAct = false;
	public static bool menuSoundAct = true;
	public static bool whistleSoundAct = false;
	public static bool crowdSoundAct = false;
	public static bool soundPause = false;
	public static bool kickSoundAct = false;
	/// <summary>
	/// Set only in the slider callbacks; until they run, Update applies the default 0.
	/// </summary>
	private float musicVolume;
	private float fxVolume;
	
	public UISlider musicSlider;//Slider nesnesi...
	public UISlider fxSlider;//Slider nesnesi...
	
	/// <summary>
	/// Reads the control whose change event is running via UIProgressBar.current; with no such
	/// control, it does nothing.
	/// </summary>
	public void musicVolumeFunc () {
		if(UIProgressBar.current != null)
		{
			musicVolume =  UIProgressBar.current.value ;
			PlayerPrefs.SetFloat("musicP", musicVolume);	
		}
	}
	public void fxVolumeFunc () {
		if(UIProgressBar.current != null)
		{
			fxVolume =  UIProgressBar.current.value ;
			PlayerPrefs.SetFloat("fxP", fxVolume);	
		}
	}
	
	/// <summary>
	/// Static flags outlive scene loads, so Start resets all of them before starting the menu
	/// music.
	/// </summary>
	void Start () {
		menuSoundAct = true;
		goalSoundAct = false;
		missSoundAct = false;
		whistleSoundAct = false;
		crowdSoundAct = false;
		soundPause = false;
		kickSoundAct = false;
		menuSound.Play();
		musicSlider = musicSlider.GetComponent<UISlider> ();
		// With no saved value, music starts at 0.2 and effects at 0.5.
		if (!PlayerPrefs.HasKey("musicP")) {
			musicSlider.value = 0.2f;
		} else {
			musicSlider.value = PlayerPrefs.GetFloat("musicP");
		}	
		fxSlider = fxSlider.GetComponent<UISlider> ();	
		if (!PlayerPrefs.HasKey("fxP")) {
			fxSlider.value = 0.5f;
		} else {
			fxSlider.value = PlayerPrefs.GetFloat("fxP");
		}	
	}
	
	void Update () {
		//AUDIO SETTINGS
		menuSound.GetComponent<AudioSource>().volume = musicVolume;
		crowdSound.GetComponent<AudioSource>().volume = musicVolume;
		goalSound.GetComponent<AudioSource>().volume = fxVolume;
		missSound.GetComponent<AudioSource>().volume = fxVolume;
		whistleSound.GetComponent<AudioSource>().volume = fxVolume;
		kickSound.GetComponent<AudioSource>().volume = fxVolume;		
		//~AUDIO SETTINGS
		if(!menuSoundAct){
			menuSound.Stop();
		}
		if(soundPause){
			crowdSound.mute = true;
		}else{
			crowdSound.mute = false;
		}
		if(crowdSoundAct){
			crowdSoundAct = false;
			crowdSound.Play();
		}
		if(kickSoundAct){
			kickSoundAct = false;
			kickSound.Play();
		}
		if(goalSoundAct){
			goalSoundAct = false;					
			goalSound.Play();
		}
		if(missSoundAct){
			missSoundAct = false;					
			missSound.Play();
		}
		if(whistleSoundAct){
			whistleSoundAct = false;					
			whistleSound.Play();
		}
	}
}
