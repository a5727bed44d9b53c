/// <summary>
/// The filling of a bowl; KitchenScene gives its bowl Cheese.
/// </summary>
public enum PieType
{
	Apple,
	Cheese,
	Choco
}
