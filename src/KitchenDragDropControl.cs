/*
 * Base for draggable UI controls. While CanBeDragged is true, a drag moves the object to the
 * pointer. On release, the first overlapping control is offered to PerformDrop, and the object
 * goes back to the parent and position captured in Awake if that returns false. Subclasses
 * override PerformDrop to accept drops and override DragDropType to report their kind.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class KitchenDragDropControl : MonoBehaviour, IDragHandler, IEndDragHandler
{
	#region Fields

	private Transform startParent;
	private Vector3 startPosition;

	#endregion

	#region Properties

	public virtual KitchenDragDropType DragDropType
	{
		get { return KitchenDragDropType.None; }
	}

	public bool CanBeDragged
	{
		get;
		protected set;
	}

	#endregion

	#region Methods

	private void Awake()
	{
		CanBeDragged = true;
		startParent = transform.parent;
		startPosition = transform.position;
	}

	public virtual void OnDrag(PointerEventData dragData)
	{
		if(CanBeDragged)
		{
			transform.position = dragData.position;
		}
	}

	public void OnEndDrag(PointerEventData dragData)
	{
		if(CanBeDragged && !PerformDrop(GetIntersectDropObject()))
		{
			Return();
		}
	}

	protected virtual bool PerformDrop(KitchenDragDropControl whereToDrop)
	{
		return false;
	}

	public KitchenDragDropControl GetIntersectDropObject()
	{
		// The rect's offset plus the object's position gives its scene area. The first other
		// active control whose area overlaps wins, otherwise the result is null.
		Rect placedRect = GetPlacedRect();
		foreach(KitchenDragDropControl control in FindObjectsOfType<KitchenDragDropControl>())
		{
			if(control != this && placedRect.Overlaps(control.GetPlacedRect()))
			{
				return control;
			}
		}

		return null;
	}

	protected void Return()
	{
		transform.SetParent(startParent);
		transform.position = startPosition;
	}

	private Rect GetPlacedRect()
	{
		Rect rect = GetComponent<RectTransform>().rect;
		rect.x += transform.position.x;
		rect.y += transform.position.y;
		return rect;
	}

	#endregion
}
