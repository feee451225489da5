/*
 * Holds one geodetic position as three public doubles, all zero at first; ConvertCartesian2Polar
 * fills latitude, longitude and ellipsoidal height, and Iso2Geo fills the two angles only.
 */
namespace aldenor.GEO
{
  /*---------------------------------------------------------------------------
   *  Klasse für polare Ortung
   *---------------------------------------------------------------------------*/

  public class CL_aldenorPolarPoint
  {
    public double m_dUpDownAngleInDegrees = 0;                            // Winkel (vertikal)
    public double m_dLeftRightAngleInDegrees = 0;                         // Winkel (horizontal)
    public double m_dDistanceFromSurfaceInMeters = 0;                     // Entfernung

    public CL_aldenorPolarPoint()
    {
      m_dUpDownAngleInDegrees = 0;
      m_dLeftRightAngleInDegrees = 0;
      m_dDistanceFromSurfaceInMeters = 0;
    }

  }

}
