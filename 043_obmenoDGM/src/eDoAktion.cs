/*
 * Lists the actions: none, point or line selection and measurement, cancel and close.
 */
namespace obmeno.DGM
{
	public enum eDoAktion
	{
		None,
		PointSelect,
		PointMessure,
		LineSelect,
		LineMessure,
		SetAktPoint,
		DGM,
		CancelAktion,
		Close
	}
}
