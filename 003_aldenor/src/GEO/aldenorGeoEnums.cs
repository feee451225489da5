// pelriRen

/// <summary>
/// ALDENOR.GEO Namespace
/// </summary>

namespace aldenor.GEO {
/// <summary>
/// Values run consecutively from SENKUNG = 0 to GELAENDE_GEOCAD = 38, so inserting a member shifts
/// every later value.
/// </summary>
public enum eAldenorBWG {
	SENKUNG = 0,
	VERSCHIEBUNG_R,
	VERSCHIEBUNG_H,
	VERSCHIEBUNG_RH,
	VERSCHIEBUNG_PHI,
	VERSCHIEBUNG_PHI100,
	EPSILON_RR,
	EPSILON_HH,
	EPSILON_PHI,
	EPSILON_PHI100,
	EPSILON_E1,
	EPSILON_E2,
	EPSILON_MAX,
	SCHIEFLAGE,
	SCHIEFLAGE_PHI,
	SCHIEFLAGE_PHI100,
	VERSCHIEBUNG_RZ,
	VERSCHIEBUNG_HZ,
	VERSCHIEBUNG_PZ,
	EPSILON_E1E2,
	KRUEMMUNG_R,
	KRUEMMUNG_H,
	KRUEMMUNG_PHI,
	KRUEMMUNG_PHI100,
	KR_RADIUS_R,
	KR_RADIUS_H,
	KR_RADIUS_PHI,
	KR_RADIUS_PHI100,
	KR_RADIUS_E1,
	KR_RADIUS_E2,
	GELAENDE,
	GELAENDE_NEIGUNG,
	GELAENDE_NEU,
	ELLIPS_2DXY,
	ELLIPS_KRUEMMUNG,
	ELLIPS_KR_RADIUS,
	VERSCHIEBUNG_RH_SGL,
	STAUCHUNG,
	GELAENDE_GEOCAD,
	/// <summary>
	/// Restarts numbering at 100, leaving 39 to 99 unused; Abbauzeitdiagramm follows as 101.
	/// </summary>
	DMTArcView = 100,
	Abbauzeitdiagramm
}
/// <summary>
/// No member has value 0, so default(eAldenorTransform) matches no name.
/// </summary>
public enum eAldenorTransform {
	Meridian2To3 = 1,
	Meridian3To2 = 2
	
}
public enum EARTH_DATUMS {
	Tokyo = 4,
	NAD_27 = 6
}
/// <summary>
/// Unknown = 0 makes it the default; Custom ends the run at 26.
/// </summary>
public enum eEARTH_ELLIPSOIDS {
	Unknown = 0,
	Perfect_Sphere,
	Airy,
	Austrailian_National,
	Bessell_1841,
	Bessel_1841_Nambia,
	Clarke_1866,
	Clarke_1880,
	Everest,
	Fischer_1960_Mercury,
	Fischer_1968,
	GRS_1967,
	GRS_1980,
	Helmert_1906,
	Hough,
	International,
	Krassovsky,
	Modified_Airy,
	Modified_Everest,
	Modified_Fischer_1960,
	South_American_1969,
	Topex_Poseidon_Pathfinder_ITRF,
	WGS_60,
	WGS_66,
	WGS_72,
	WGS_84,
	Custom
}
/// <summary>
/// Radian = 0 is the default; Degree is 1 and Grad is 2.
/// </summary>
public enum eAldenorUnitAngle {
    Radian = 0,
    Degree,
    Grad
}
}
