/// <summary>
/// Height system choices where none is -1, so the first real option, local, is 0.
/// </summary>
public enum eHöhensystem {none = -1, local = 0, GCG2016 = 1, without = 2, Transdienst = 3}
