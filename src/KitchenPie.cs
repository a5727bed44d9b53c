/*
 * Holds a non-draggable pie that collects decorations and parents each one to itself, so it moves
 * with the pie.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class KitchenPie : KitchenDragDropControl
{
	#region Fields

	private List<KitchenPieDecoration> Decorations = new List<KitchenPieDecoration>();

	#endregion

	#region Methods

	private void Start()
	{
		CanBeDragged = false;
	}

	public bool AddDecoration(KitchenPieDecoration decoration)
	{
		if(decoration == null)
			return false;

		// Duplicates are not checked, so the same decoration can appear in the list twice.
		Decorations.Add(decoration);
		decoration.transform.SetParent(this.transform);

		return true;
	}
	
	public bool RemoveDecoration(KitchenPieDecoration decoration)
	{
		if(decoration == null)
			return false;

		// Takes the entry out of the list but leaves its transform parent unchanged. Returns false
		// if it was not in the list.
		return Decorations.Remove(decoration);
	}

	#endregion
}
