/*
 * Declares the enums HbaClickMode and PunktaufnahmeModus; the default value of the latter is None.
 */
namespace EvdaVex
{
    public enum HbaClickMode
    {
        Default,
        AuswahlImages,
        AuswahlOrPunktaufnahme
    }

	public enum PunktaufnahmeModus
	{
		None,
		Neu,
		Fortsetzen
	}
}
