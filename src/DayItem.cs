/*
 * Shows one day's coin reward and grants it: ShowAnimate marks the day as today, then after one
 * second PlayGetCoins adds the coins to the user's money, swaps the images, fires the animator
 * trigger and plays the sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class DayItem : MonoBehaviour
{
	public Text day;
	
	public Image ToDayImage;
	
	public Image image;
	
	public Text money;
	
	public Image hasImage;
	
	public int coins;

	public bool hideMoney;
	
	public Animator showAnimator;

	public AudioClip sound;
	AudioSource getCoinsAudio;
	void Awake()
	{
		// Created here so the object needs no AudioSource of its own; PlaySound uses it, so Awake
		// must run first.
		getCoinsAudio = gameObject.AddComponent<AudioSource>();
		getCoinsAudio.clip = sound;
		getCoinsAudio.loop = false;
		getCoinsAudio.playOnAwake = false;
		showAnimator = GetComponent<Animator>();
		money.text = "+"+ coins;
		if(hideMoney){
			money.text = string.Empty;
		}
	}
	
	public void ShowAnimate()
	{
		day.enabled = false;
		ToDayImage.enabled = true;
        day.color = Color.white;
		// Invoke finds the method by this string, so it must match PlayGetCoins exactly.
		Invoke("PlayGetCoins",1);
	}
	
	void PlayGetCoins()
	{
        Main.Sington().GetUserData().money += coins;
        money.text = "+" + coins;
		image.enabled = false;
		hasImage.enabled = true;
		showAnimator.SetTrigger("GetCoins");
		PlaySound();
	}
	
	public void SetToHasGet()
	{
        money.text = "";
        image.enabled = false;
		hasImage.enabled = true;
	}
	
	public void SetToNoGet()
	{
	}

	public void PlaySound()
	{
		getCoinsAudio.Play();
	}
}
