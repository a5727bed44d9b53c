/// <summary>
/// A plain drag-drop control: it reports None, and every release sends it back home.
/// </summary>
public class KitchenPieDecoration : KitchenDragDropControl
{
}
