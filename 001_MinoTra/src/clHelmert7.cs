/*
 * Converts geographic positions (latitude, longitude, altitude) into plane coordinates and reduced
 * heights. A position is turned into X, Y, Z, passed through a seven-parameter step (three shifts,
 * three small rotations, a scale offset) held in a static parameter set, and turned back into
 * latitude, longitude and height. It then goes into plane coordinates for a fixed zone 9. The
 * height is reduced by a value interpolated from a grid, and the current cell and its edge flag
 * are cached in static fields between calls. The parameters start at zero, so InitHelmert7P must
 * set them first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;
using System.Text.RegularExpressions;
using System.IO;
using System.Globalization;

namespace MinoTra
{
    public class clHelmert7
    {
        /// <summary>
        /// Overwrites the static parameter set, so the change applies to every instance.
        /// </summary>
        public void InitHelmert7P(Double dx, double dy, double dz, double rotX, double roty, double rotz, double m   )
        {
            params7h.dX = dx;
            params7h.dY = dy;
            params7h.dZ = dz;
            params7h.Rot_X = rotX;
            params7h.Rot_Y = roty;
            params7h.Rot_Z = rotz;
            params7h.m = m;
        }

        public p7 Params7H()
        {
            return params7h;
        }

        private clGrid Grid = new clGrid();

        public TransPoint3D Transform7P(Vector<Double> point)
        {
            Vector<Double> T;
            Matrix<Double> R;
            Double mScale;

            T = DenseVector.Create(3, 0.0);
            T[0] = params7h.dX;
            T[1] = params7h.dY;
            T[2] = params7h.dZ;

            // Linearised rotation matrix: the identity plus the rotation values off the diagonal,
            // so they must be small angles in radians. With all seven parameters zero the point
            // comes back unchanged, and with only m = 1e-6 each coordinate grows by one millionth.
            R = DenseMatrix.Create(3, 3, 0.0);

            R[0, 0] = 1.0;
            R[0, 1] = params7h.Rot_Z;
            R[0, 2] = -params7h.Rot_Y;
            R[1, 0] = -params7h.Rot_Z;
            R[1, 1] = 1.0;
            R[1, 2] = params7h.Rot_X;
            R[2, 0] = params7h.Rot_Y;
            R[2, 1] = -params7h.Rot_X;
            R[2, 2] = 1.0;

            mScale = params7h.m;

            // Rotates first, then scales by 1 + m, and adds the shift last.
            Vector<Double> ret = T + ((1.0 + mScale) * R.Multiply(point));

            return new TransPoint3D
            {
                X = ret[0],
                Y = ret[1],
                Z = ret[2]
            };
        }

        // Ueber das nächstgelegene Häuschen bilinear lokal oder
        // über die umgebenden 9 wi Bicubical in verdünnetem grid
        public sLocal TransformH7GL(sWGS84 pGlobal)
        {
            TransPoint3D point = GeoidUndulation.BLH2XYZ(pGlobal.Latitude, pGlobal.Longitude, pGlobal.Altitude);
            Vector<Double> vec = DenseVector.Create(3, 0.0);
            vec[0] = point.X;
            vec[1] = point.Y;
            vec[2] = point.Z;

            point = Transform7P(vec);
            TransPoint3D BLH = GeoidUndulation.XYZ2BLH(point.X, point.Y, point.Z);
            // Plane coordinates are always computed for zone 9. The value returned through dummy
            // is not read.
            double zone = 9;
            double dummy = 0.0;

            PointDouble plane = GeoidUndulation.Konforme_Koordinaten_LB2GK_oe(BLH.Y, BLH.X, zone, ref dummy);
            bool inGrid = false;
            double undulation = 0.0;

            // The grid lookup uses the input latitude and longitude, not the transformed ones. A
            // new search runs only when no cell is cached or the point has left the cached cell.
            if (m_currentCell == null || !m_currentCell.Contains(pGlobal.Latitude, pGlobal.Longitude)) // neue Zelle finden
            {
                // FindCell sets the static isEdgeCell, and inGrid tells whether the point lies in
                // the grid at all.
                m_currentCell = GridAll.FindCell(pGlobal.Latitude, pGlobal.Longitude, 
                    ref isEdgeCell, ref inGrid);

                if (inGrid)
                {
                    // Edge cells are interpolated only bilinearly, within the cell itself.
                    if (isEdgeCell)
                    {
                        Bilin.Init(m_currentCell);
                        undulation = Bilin.bLinInt(pGlobal.Latitude, pGlobal.Longitude);
                    }
                    else
                    {
                        // The bicubic path needs the complete 3×3 block around the cell. If the
                        // block is incomplete, the sentinel 999999 is used instead.
                        if (!Grid.Complete3x3Grid(m_currentCell))
                        {
                            undulation = 999999;
                        }
                        else
                        {
                            m_currentGrid9 = new clGrid(m_currentCell);
                            undulation = Bicu.bcuint(pGlobal.Latitude, pGlobal.Longitude);
                            // A NaN or sentinel result from the bicubic path falls back to
                            // bilinear interpolation in the same cell.
                            if (Double.IsNaN(undulation) || undulation == 999999)
                            {
                                Bilin.Init(m_currentCell);
                                undulation = Bilin.bLinInt(pGlobal.Latitude, pGlobal.Longitude);
                            }
                        }
                    }
                }
                else
                    undulation = 999999;
            }
            else
            {
                // Same cell as the previous call: the cached edge flag and the interpolator state
                // from that lookup are reused.
                if (isEdgeCell)
                {
                    undulation = Bilin.bLinInt(pGlobal.Latitude, pGlobal.Longitude);
                }
                else
                {
                    undulation = Bicu.bcuint(pGlobal.Latitude, pGlobal.Longitude);
                    if (Double.IsNaN(undulation) || undulation == 999999)
                    {
                        Bilin.Init(m_currentCell);
                        undulation = Bilin.bLinInt(pGlobal.Latitude, pGlobal.Longitude);
                    }
                }
            }

            // Any remaining NaN becomes the sentinel, so a missing value always shows up as Z =
            // altitude − 999999.
            if (Double.IsNaN(undulation)) undulation = 999999.0;

            sLocal p = new sLocal
            {
                X = plane.X, Y = plane.Y, Z = pGlobal.Altitude - undulation
            };
            return p;
        }

        /// <summary>
        /// Uses the same angle-format handling as the four-parameter class, then the full
        /// seven-parameter path.
        /// </summary>
        public sLocal ConvertToLocal(sWGS84 point, eAngleFormat format)
        {
            PointDouble lbh = (format == eAngleFormat.degreeMinutes) 
                                ? Global.DegMin2Decimal(new PointDouble
                                {
                                    X = point.Latitude,
                                    Y = point.Longitude
                                }) : new PointDouble
                                {
                                    X = point.Latitude,
                                    Y = point.Longitude
                                };
            

            sLocal p = new sLocal();
            p = TransformH7GL(new sWGS84
            {
                Latitude = lbh.X,
                Longitude = lbh.Y,
                Altitude = point.Altitude
            });

            return p;
        }

        /// <summary>
        /// The cell cache is static, so calls from different instances for distant points replace
        /// each other's cached cell.
        /// </summary>
        private static Cell m_currentCell = null;
        private static clGrid m_currentGrid9 = null;
        private static bool isEdgeCell = false;

        private static p7 params7h = new p7
                                {
                                    dX = 0.0,
                                    dY = 0.0,
                                    dZ = 0.0,
                                    m = 0.0,
                                    Rot_X = 0.0,
                                    Rot_Y = 0.0,
                                    Rot_Z = 0.0
                                };
        private CultureInfo cultInfo = CultureInfo.InvariantCulture;

        public clGlobal Global = new clGlobal();

        public bool SetParametersFromFile(String path)
        {
            // Throws if the file cannot be opened. The file is then read line by line to its end.
            StreamReader file = new StreamReader(path);

            String line;

            // Only lines whose first non-blank text is a signed number with a decimal point are
            // read. Integers without a point are skipped, and anything after the number is
            // ignored.
            Regex rx_dbl = new Regex(@"^[\s]*(?<x>[+-]*[\d]+\.[\d]+([eE][+-]?[\d]+)?)", RegexOptions.None);
            List<double> values = new List<double>();

            while ((line = file.ReadLine()) != null)
            {
                // Only the first number on a line is captured. A line starting with "--1.5" still
                // matches the repeatable sign, and Double.Parse then throws FormatException.
                Match m_dbl = rx_dbl.Match(line);
                if (m_dbl.Success)
                {
                    // Parses with the invariant culture; a comma is not part of the number.
                    values.Add(Double.Parse(m_dbl.Result("${x}"), cultInfo));
                }
            }

            return true;
        }

        /// <summary>
        /// Specifies the path for the undulation info for the whole calculation
        /// </summary>
        public bool SetUndulationInfoFromFile(String path)
        {
            return true;
        }

        public bool CreateLoc(int zone, bool respectScale, double vTranslation, sWGS84 point, sPlaneParameter planeParameter, ref string locPath)
        {
            return false;
        }

        private clGridAll GridAll = new clGridAll();
    }
}
