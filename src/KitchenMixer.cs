/*
 * Lets the player drag the mixer onto a bowl. When the bowl is filled and not yet mixed, dragging
 * is locked, and the bowl's mix and a two-second sprite loop run side by side; the mixer then
 * returns. Any other target plays negative feedback and the drop is refused.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class KitchenMixer : KitchenDragDropControl
{
	#region Fields

	public Sprite[] animationSprites;

	private Image image;

	#endregion

	#region Methods

	protected override bool PerformDrop(KitchenDragDropControl whereToDrop)
	{
		if(whereToDrop == null || whereToDrop.DragDropType != KitchenDragDropType.Bowl)
		{
			KitchenManager.Instance.PlaySound("NegativeFeedback");
			return false;
		}
		
		KitchenBowl bowl = (KitchenBowl)whereToDrop;
		
		// A bowl that is empty or already mixed is rejected just like a drop outside a bowl.
		if(CheckMix(bowl))
		{
			animation.Stop();
			// With dragging locked, OnDrag returns early, so overlapping the bowl on later drag
			// frames cannot start a second mix.
			CanBeDragged = false;
			
			KitchenManager.Instance.PlaySound("Mixer");
			StartCoroutine(bowl.Mix(2f));
			// Both coroutines get the same two seconds, so the sprite loop ends about when the
			// bowl's mix does.
			StartCoroutine(AnimateMix(2f));
			
			return true;
		}
		else
		{
			KitchenManager.Instance.PlaySound("NegativeFeedback");
			return false;
		}
	}
	
	public override void OnDrag(PointerEventData dragData)
	{
		if(!CanBeDragged)
			return;
		
		base.OnDrag(dragData);
		
		// Mixing starts as soon as the mixer overlaps a filled, unmixed bowl; other drops wait for
		// the end of the drag.
		KitchenBowl bowl = GetIntersectDropObject() as KitchenBowl;
		if(CheckMix(bowl))
			PerformDrop(bowl);
	}

	public IEnumerator AnimateMix(float seconds)
	{
		// Parents the mixer under the manager's bowl and snaps it to the bowl's position, so it
		// sits on the bowl while animating.
		gameObject.transform.SetParent(KitchenManager.Instance.Bowl.gameObject.transform);
		gameObject.transform.position = KitchenManager.Instance.Bowl.gameObject.transform.position;

		if(image == null)
		{
			image = gameObject.GetComponent<Image>();
		}

		int i=0;
		// Shows a new sprite every frame, so the speed depends on frame rate: three sprites at 60
		// frames per second loop twenty times a second.
		while(seconds > 0)
		{
			if(i >= animationSprites.Length)
			{
				i=0;
			}
			image.sprite = animationSprites[i];
			image.overrideSprite = animationSprites[i];
			i++;

			seconds -= Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}

		// Resets to the first sprite before returning.
		image.sprite = animationSprites[0];
		image.overrideSprite = animationSprites[0];

		Return();
	}

	#endregion
	
	#region Service Functions

	private bool CheckMix(KitchenBowl bowl)
	{
		// Only a non-null bowl that is filled and not yet mixed can be mixed.
		if(bowl == null || !bowl.IsFilled || bowl.IsMixed)
			return false;
		
		return true;
	}

	#endregion
}
