namespace DrVeltalin
{
    /// <summary>
    /// How a record grid column shows its value.
    /// </summary>
    public enum CellMode
    {
        STANDARD = 0,
        BYTEARRAY = 1,
        HEXASCII = 2,
        IMAGE = 3
    }
}
