/// <summary>
/// Zone choice where none is -1 and the two real options start at 0.
/// </summary>
public enum eZone {none = -1, mitZone = 0, ohneZone = 1}
