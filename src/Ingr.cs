/// <summary>
/// A burger layer; ForGamburger indexes its InridientsG prefabs by this value.
/// </summary>
public enum Ingr {
	BulkaDno,
	BulkaTopchik,
	Meat,
	Cheese,
	Onion,
	Tomato,
	Salat
}
