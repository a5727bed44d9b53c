/*
 * Plays clips from Sounds, looked up by name, through the object's AudioSource, and publishes
 * itself as the static Instance in Awake. An unknown name finds null.
 */
using System;
using UnityEngine;

public class KitchenManager : MonoBehaviour
{
	#region Fields

	public KitchenBowl Bowl;
	public AudioClip[] Sounds;

	#endregion

	#region Properties

	public static KitchenManager Instance
	{
		get;
		private set;
	}

	#endregion

	#region Methods

	private void Awake()
	{
		Instance = this;
	}

	public void PlaySound(string name)
	{
		audio.PlayOneShot(GetSound(name));
	}

	public void PlayVoice(string name, float delay)
	{
		audio.clip = GetSound(name);
		audio.PlayDelayed(delay);
	}

	private AudioClip GetSound(string name)
	{
		return Array.Find(Sounds, sound => sound.name == name);
	}

	#endregion
}
