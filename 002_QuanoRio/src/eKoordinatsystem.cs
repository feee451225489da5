/// <summary>
/// Coordinate system choices with none as 0; unlike eLocMode, UTM has no zone variants.
/// </summary>
public enum eKoordinatsystem
{
    none = 0,
	localization = 1,
	utm = 2,
	local = 3,
    transGK = 4,
}
