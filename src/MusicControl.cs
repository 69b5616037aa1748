/*
 * Cycles the in-game music on each press, playing a random "InGame" playlist clip and, after the
 * fourth label, stopping all playlists and the car radio UI.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using UnityEngine.UI;


public class MusicControl : MonoBehaviour {

	public Text musicText;
	/// <summary>
	/// Starts at 1, so the first press shows "MUSIC 2"; reaching 5 wraps to 0 and silence.
	/// </summary>
	private int musicNumber = 1;
	public bool lightMusicButton = true;

	public void MusicClickButton(){
		ChangeMusic ();
	}

	public void ChangeMusic (){
		musicText.text = "MUSIC " + (musicNumber+1);
		musicNumber++;
	
		if (musicNumber == 5) {
			musicNumber = 0;
			musicText.text = string.Empty;
			MasterAudio.StopAllPlaylists ();	
			UITween.ShowTween("MusicButon");
			lightMusicButton=true;

			CarParkGameRule.single.userCar.GetComponent<CarMachineCtrl>().radioui.StopPlay();
		} else {
			MasterAudio.ChangePlaylistByName("InGame",true);
			MasterAudio.TriggerRandomPlaylistClip();

			// Keeps the hide tween and radio start to the first press after silence.
			if(lightMusicButton){
				UITween.HideTween("MusicButon");
				lightMusicButton=false;

				if(PersistentAudioSettings.MusicVolume!=0){
					CarParkGameRule.single.userCar.GetComponent<CarMachineCtrl>().radioui.StartPlay();
				}
			}
		}
	}
}
