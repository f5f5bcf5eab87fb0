/// <summary>
/// Stations in the Shop; DemandController's demands and hintPositions are stored in this order.
/// </summary>
public enum NameOfPosition
{
	coffee,
	checkOut,
	cookies,
	cup_cake,
	donut,
	milkshake
}
