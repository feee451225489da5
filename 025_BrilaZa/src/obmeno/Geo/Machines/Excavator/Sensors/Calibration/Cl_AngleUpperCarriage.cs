/*
 * Represents one measured swing-angle reading in the upper-carriage calibration lists; every
 * constructor passes its arguments to the base class, and Clone returns this type with the same
 * degrees and use flag.
 */
using aldenor.GEO;

namespace obmeno.Geo.Machines.Excavator.Sensors.Calibration
{
	/// <summary>
	/// Class item for 'upper carraige' angle in calibration result list
	/// </summary>
	public class Cl_AngleUpperCarriage : Cl_MeasuredAngle
	{
		public Cl_AngleUpperCarriage()
			: base()
		{ }

		public Cl_AngleUpperCarriage(double dAngleDegree)
			: base(dAngleDegree)
		{ }

		public Cl_AngleUpperCarriage(double dAngleDegree, bool bUse)
			: base(dAngleDegree, bUse)
		{ }

		public Cl_AngleUpperCarriage(double dAngle, eAldenorUnitAngle eUnit, bool bUse)
			: base(dAngle, eUnit, bUse)
		{ }

		public Cl_AngleUpperCarriage Clone()
		{
			return new Cl_AngleUpperCarriage(m_dWinkelDegree, m_bUse);
		}
	}
}
