namespace obmeno.SelectedObjects
{	
	/// <summary>
	/// Enumeration zur Angabe der selektierten Figur
	/// </summary>
	public enum eSelectedFigure
	{
		/// <summary>
		/// nichts
		/// </summary>
		None = 0,
		/// <summary>
		/// Linie
		/// </summary>
		Line = 1,
		/// <summary>
		/// Punkt
		/// </summary>
		Point = 2
	} //public enum eSelectedFigure
} //namespace obmeno.SelectedObjects

namespace obmeno.SelectedObjects.View
{
	/// <summary>
	/// Enumeration zur Angabe Aktueller View / Zeichung / Tab
	/// </summary>
	public enum eView
	{
		/// <summary>
		/// unbekannter View
		/// </summary>
		Unkown = -1,
		/// <summary>
		/// Start-View: 
		///  darin werden Figuren (Polygone, 3D-Linien) zwischengespeichert 
		/// def :  Start_View  = Start_3D
		/// </summary>
		Start_3D = 0,
		/// <summary>
		/// The numbers are fixed and Unkown is -1, so stored or compared values stay valid only if
		/// these assignments are kept.
		/// </summary>
		Top = 1,
		Top_Forward = 2,
		Lengthwise = 3,
		Crosswise = 4,
		LengthwiseBack = 5,
		CrosswiseRight = 6
	} //public enum eView


	/// <summary>
	/// Enumeration zur Kennzeichnung des DGM
	/// </summary>
	public enum eDgm
	{
		/// <summary>
		/// Explicit values for each ground model kind; None is 0, the default of an unset field.
		/// </summary>
		None = 0,
		Dgm1 = 1,
		Dgm2 = 2,
		OwnDgm = 3,
		Plane = 4,
		Baugrube = 5,
		Schuettlage = 6,
		/// <summary>
		/// Layer der Modellansicht (Wurzel, Bauteil, Bagger, OpenGL), siehe 035 CL_ViewStatus
		/// </summary>
		root = 7,
		cmponnt = 8,
		excvtr = 9,
		openGL = 10
	} //public enum eDgm
} //namespace obmeno.SelectedObjects.View
