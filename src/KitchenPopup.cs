/*
 * Shows and hides a popup by playing its appear or disappear animation. Its EventTrigger is turned
 * off while the clip plays, so it cannot be used in the middle of the animation. After
 * disappearing, the object is deactivated.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class KitchenPopup : MonoBehaviour
{
	#region Fields

	private EventTrigger trigger;

	#endregion

	#region Methods

	private void Awake()
	{
		// The trigger is optional; every use checks it for null.
		trigger = gameObject.GetComponent<EventTrigger>();
	}

	public void Appear()
	{
		// The object must be active first, because Unity cannot start a coroutine on an inactive
		// object.
		gameObject.SetActive(true);
		StartCoroutine(AppearCoroutine());
	}

	public void Disappear()
	{
		gameObject.SetActive(true);
		StartCoroutine(DisappearCoroutine());
	}

	public IEnumerator AppearCoroutine()
	{
		if(trigger != null)
		{
			trigger.enabled = false;
		}

		animation.Play("KitchenPopupAppear");

		// Polls once a frame until the clip finishes.
		while(animation.isPlaying)
		{
			yield return new WaitForEndOfFrame();
		}

		if(trigger != null)
		{
			trigger.enabled = true;
		}
	}

	public IEnumerator DisappearCoroutine()
	{
		if(trigger != null)
		{
			trigger.enabled = false;
		}

		animation.Play("KitchenPopupDisappear");

		while(animation.isPlaying)
		{
			yield return new WaitForEndOfFrame();
		}

		if(trigger != null)
		{
			trigger.enabled = true;
		}

		// Deactivation comes last, after the trigger is turned back on.
		gameObject.SetActive(false);
	}

	#endregion
}
