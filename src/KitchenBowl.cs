/*
 * Holds a bowl's filling and fill flag, which are set from outside. IsMixed changes only through
 * the frame coroutine Mix, and IsCooked only through Cook.
 */
using System.Collections;
using UnityEngine;

public class KitchenBowl : KitchenDragDropControl
{
	#region Fields

	public PieType PieType;
	public bool IsFilled;

	#endregion

	#region Properties

	public override KitchenDragDropType DragDropType
	{
		get { return KitchenDragDropType.Bowl; }
	}

	public bool IsMixed
	{
		get;
		private set;
	}

	public bool IsCooked
	{
		get;
		private set;
	}

	#endregion

	#region Methods

	public IEnumerator Mix(float seconds)
	{
		// Counts down by each frame's deltaTime. A time of zero or less sets IsMixed on the
		// coroutine's first step.
		while(seconds > 0)
		{
			seconds -= Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}

		IsMixed = true;
	}

	public void Cook()
	{
		IsCooked = true;
	}

	#endregion
}
