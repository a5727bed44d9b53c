/// <summary>
/// Kinds that a drag-drop control reports through DragDropType; None is the base default.
/// </summary>
public enum KitchenDragDropType
{
	None,
	Bowl
}
