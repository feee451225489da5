namespace obmeno.Geo.Machines
{
	/// <summary>
	/// Anwendungsgebiete der Aufbauten
	/// </summary>
	public enum eType
	{
		/// <summary>
		/// <b>Beschleunigungs- und Gyrosensoren für Bagger</b>
		/// </summary>
		Vemcon_IMU
	}



	/// <summary>
	/// Die verschiedenen Sensortypen an den Aufbauten
	/// </summary>
	public enum eInstallationLocation
	{
		/// <summary>
		/// None is the default (0) for an unassigned sensor location.
		/// </summary>
		None,

		/// <summary>
		/// Gierwinkel über Magnetometer
		/// </summary>
		Heading,

		/// <summary>
		/// Oberwagen Querrichtung
		/// </summary>
		UpperCarriage_Crosswise,

		/// <summary>
		/// Oberwagen Längsrichtung
		/// </summary>
		UpperCarriage_Lengthwise,

		/// <summary>
		/// The members from here on name mounting points along the arm, in their order from the
		/// carriage outward.
		/// </summary>
		SwivelArm,

		Boom_1,

		Boom_2,

		Boom_3,

		Stick,

		QuickHitch,

		/// <summary>
		/// löffelkippe
		/// </summary>
		TiltBucket,

		/// <summary>
		/// TiltRotator-Neigung
		/// </summary>
		TR_Tilt,

		/// <summary>
		/// TiltRotator-Rotation
		/// </summary>
		TR_Rotate,

		/// <summary>
		/// Anbauvorrichtung Rotation
		/// </summary>
		AV_Rotate
	}


	/// <summary>
	/// der Drehsinn
	/// </summary>
	public enum eOrientation
	{
		Clockwise,
		Counterclockwise,
		unknown,
		PositionCheck
	}



	/// <summary>
	/// Relativ is the default (0) when no reference system is set.
	/// </summary>
	public enum eReferenceSystem
	{
		/// <summary>
		/// Die Bewegung wird relativ zur eigenen Bewegung ausgegeben
		/// </summary>
		Relativ,
		/// <summary>
		/// Die Bewegung wird Absolut ausgegeben
		/// </summary>
		Absolute
	}


	/// <summary>
	/// der primär verwendete GPS-Rover für die Basiseinheit, daran bildet sich die komplette Größe des Baggers
	/// </summary>
	public enum eRoverTyp_APC
	{
		/// <summary>
		/// PM800 is the default (0), so an unset rover type reads as PM800, not User.
		/// </summary>
		PM800,
		SP80,
		MiraQLX_3G,
		MiraQLX_II,
		MiraQLX_S1,
		MiraQLX_S2,
		/// <summary>
		/// User is last, after the named rover models.
		/// </summary>
		User
	}


	/// <summary>
	/// The extension segments are numbered as separate members rather than carrying an index.
	/// </summary>
	public enum eSegmentTyp
	{
		Boom,
		AdjustableBoom,
		BoomExtention,
		BoomExtention_2,
		BoomExtention_3,
		Stick,
	}


	/// <summary>
	/// Die unterstützten Maschinentypen
	/// </summary>
	public enum MaschinenTyp
	{
		Radbagger,
		Kettenbagger,
		Schiffsbagger,
		RadbaggerSimulator,
		KettenbaggerSimulator,
		SchiffsbaggerSimulator,
		HybridBagger,
		/// <summary>
		/// None is placed last, so the default (0) of an unset machine type is Radbagger, not None.
		/// </summary>
		None
	}


	/// <summary>
	/// die Busverbindungen
	/// </summary>
	public enum eBusType
	{
		/// <summary>
		/// Controller Area Network
		/// </summary>
		CAN
	}
}
