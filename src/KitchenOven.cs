/*
 * Bakes a mixed bowl. SetBowl takes only a mixed, uncooked bowl while the oven is idle, closes the
 * door, shows the bowl with a sprite for its pie type, and starts pulsing the cook button. Cook
 * then plays the Burning animation, hides the bowl and marks it cooked. IsCooking stays true for
 * that whole time, so new bowls and repeated cooking are refused.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class KitchenOven : KitchenDragDropControl
{
	#region Fields

	public GameObject InnerBowl;
	public Image MixBowlImage;

	public Image ButtonImage;
	public GameObject OpenedImage;

	private KitchenBowl bowl;

	public Sprite MixedAppleSprite;
	public Sprite MixedCheeseSprite;
	public Sprite MixedChocoSprite;

	private bool animateButton;

	private float burnTime;

	#endregion

	#region Properties
	
	public bool IsCooking
	{
		get;
		private set;
	}

	#endregion

	#region Methods

	private void Start()
	{
		// The oven stays in place and is only used as a target.
		CanBeDragged = false;
	}

	public void Cook()
	{
		// Cooking needs a mixed, uncooked bowl placed by SetBowl and no bake already running.
		if(bowl == null || !bowl.IsMixed || IsCooking || bowl.IsCooked)
		{
			return;
		}

		KitchenManager.Instance.PlaySound("Click");
		StartCoroutine(CookCoroutine());
	}

	public void SetBowl(KitchenBowl newBowl)
	{
		if(newBowl == null || !newBowl.IsMixed || IsCooking || newBowl.IsCooked)
		{
			return;
		}

		bowl = newBowl;
		// Update pulses the cook button from now until cooking starts.
		animateButton = true;
		CloseDoor();
		ShowBowl();
	}

	public void OpenDoor()
	{
		OpenedImage.SetActive(true);
		KitchenManager.Instance.PlaySound("OpenOven");
		KitchenManager.Instance.PlayVoice("PutToOven", 0.5f);
	}

	public void CloseDoor()
	{
		OpenedImage.SetActive(false);
		KitchenManager.Instance.PlaySound("CloseOven");
	}

	private void ShowBowl()
	{
		InnerBowl.SetActive(true);
		
		// A pie type other than these three keeps whatever sprite the image already had.
		switch(bowl.PieType)
		{
			case PieType.Apple:
				MixBowlImage.sprite = MixedAppleSprite;
				MixBowlImage.overrideSprite = MixedAppleSprite;
				break;
			case PieType.Cheese:
				MixBowlImage.sprite = MixedCheeseSprite;
				MixBowlImage.overrideSprite = MixedCheeseSprite;
				break;
			case PieType.Choco:
				MixBowlImage.sprite = MixedChocoSprite;
				MixBowlImage.overrideSprite = MixedChocoSprite;
				break;
		}
	}

	private void HideBowl()
	{
		InnerBowl.SetActive(false);
	}

	private void Update()
	{
		if(animateButton)
		{
			AnimateButton();
		}
	}

	private void StopButtonAnimation()
	{
		animateButton = false;
		burnTime = 0;
		ButtonImage.color = new Color (1f, 1f, 1f, 1f);
	}

	private void AnimateButton()
	{
		Color startColor = new Color (1f, 1f, 1f, 1f);
		Color endColor = new Color (1f, 0.5f, 0f, 1f);
		// burnTime runs a two-second cycle: from 0 to 1 it fades white to orange, from 1 to 2 it
		// fades back. At 1.5 the colour is halfway between orange and white.
		if(burnTime <= 1)
		{
			ButtonImage.color = Color.Lerp(startColor, endColor, burnTime);
		}
		else
		{
			ButtonImage.color = Color.Lerp(endColor, startColor, burnTime-1);
		}
		if(burnTime >= 2)
		{
			burnTime = 0;
		}
		else
		{
			burnTime += Time.deltaTime;
		}
	}

	private IEnumerator CookCoroutine()
	{
		// Checks the bowl again, because it may have changed after Cook started this coroutine.
		if(bowl == null || !bowl.IsMixed)
			yield break;
		
		IsCooking = true;
		StopButtonAnimation();

		// Plays once so that isPlaying becomes false and the wait loop below can end.
		animation.wrapMode = WrapMode.Once;
		animation.Play("Burning");

		KitchenManager.Instance.PlaySound("Burning");

		while(animation.isPlaying)
		{
			yield return new WaitForEndOfFrame();
		}
		
		HideBowl();
		// The bowl is hidden first and then marked cooked.
		bowl.Cook();
		
		IsCooking = false;
		KitchenManager.Instance.PlayVoice("CakeIsReady", 0.5f);
	}

	#endregion
}
