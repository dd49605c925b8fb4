/// <summary>
/// Display mode of a cell value
/// </summary>
public enum CellMode
{
	/// <summary>
	/// Explicit numbers keep each mode's value stable if members are reordered.
	/// </summary>
	STANDARD = 0,
	TEXT = 1,
	BYTEARRAY = 2,
	HEXASCII = 3,
	IMAGE = 4,
	FULL = 5
}

/// <summary>
/// Kind of an item in the database tree
/// </summary>
public enum Item
{
	/// <summary>
	/// Single items pair with their collections, e.g. TABLE 3, TABLES 4.
	/// </summary>
	SESSION = 0,
	DATABASE = 1,
	DATABASES = 2,
	TABLE = 3,
	TABLES = 4,
	FIELD = 5,
	FIELDS = 6,
	INDEX = 7,
	INDEXES = 8,
	SEGMENT = 9,
	SYSTABLES = 10
}
