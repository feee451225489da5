/*
 * Holds one named camera setup for a VectorDraw layout or viewport: view angles in degrees, a
 * translation offset, perspective flag, focal length, lens angle, render mode, size and center.
 * SetLayout and SetViewPort push these values onto a vdLayout or vdViewport, and the GetLayOut
 * overloads read them back, so a view captured from a drawing can be restored later.
 * World2ViewMatrix rebuilds the rotation-plus-offset matrix from the stored angles on every read.
 * Serialize writes the object's public read/write properties to an XML file, and
 * Serialize_NameWithTimestamp builds that file's path from the view name and the current time.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using aldenor.GEO;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Render;

namespace aldenor.VDRAW
{
    public partial class CL_VdView
    {
        private string m_csViewName      = null;
        private double m_dViewSize       = 0.0;
        private double m_dViewFocalLength = 0.0;
        private double m_dViewLensAngle  = 0.0;
        /// <summary>
        /// Azimuth, tilt and twist are kept in degrees and converted to radians only when the
        /// matrix is built.
        /// </summary>
        private double m_dAzimouth       = 0.0;
        private double m_dTilt           = 0.0;
        private double m_dTwist          = 0.0;
        private int    m_nViewRenderMode = 0;
        private int    m_nVersion        = 0;
        private int    m_nAktVersion     = 1;
        private Point3D m_clViewCenter   = null;
        private bool   m_bVdPerspectiveMod = false;
        /// <summary>
        /// Translation part of the world-to-view matrix; World2ViewMatrix and both GetLayOut
        /// overloads index elements 0 to 2, so the array must hold at least three entries.
        /// </summary>
        private double[] m_dOffset       = null;

        /// <summary>
        /// Defaults give a wireframe view of size 500 centred on (500,500,0) with azimuth 270 and
        /// tilt 90; the offset starts as three zeros because a new double array is zero-filled.
        /// </summary>
        public CL_VdView()
        {
            m_csViewName      = "*NN*";
            m_dViewSize       = 500.0;
            m_clViewCenter    = new Point3D(500.0, 500.0, 0.0);
            m_dAzimouth       = 270.0;
            m_dTilt           = 90.0;
            m_dTwist          = 0.0;
            m_bVdPerspectiveMod = false;
            m_dViewFocalLength = 0.0;
            m_dViewLensAngle  = 0.0;
            m_nViewRenderMode = (int) vdRender.Mode.Wire3d;
            m_nVersion        = 0;
			m_dOffset         = new double[3];
        }

        public string  ViewName
        {
            get { return m_csViewName; }
            set { m_csViewName = value; }
        }

        public double  ViewSize
        {
            get { return m_dViewSize; }
            set { m_dViewSize = value; }
        }

        public Point3D ViewCenter
        {
            get { return m_clViewCenter; }
            set
            {
                if (value != m_clViewCenter)
                {
                    m_clViewCenter = value;
                }
            }
        }

        public bool VdPerspectiveMod
        {
            get { return m_bVdPerspectiveMod; }
            set { m_bVdPerspectiveMod = value; }
        }

        public int ViewRenderMode
        {
            get { return m_nViewRenderMode; }
            set { m_nViewRenderMode = value; }
        }

        public double ViewLensAngle
        {
            get { return m_dViewLensAngle; }
            set { m_dViewLensAngle = value; }
        }

        public double ViewFocalLength
        {
            get { return m_dViewFocalLength; }
            set { m_dViewFocalLength = value; }
        }


        public double  Azimouth
        {
            get { return m_dAzimouth; }
            set { m_dAzimouth = value; }
        }

        public double  Tilt
        {
            get { return m_dTilt; }
            set { m_dTilt = value; }
        }

        public double Twist
        {
            get { return m_dTwist; }
            set { m_dTwist = value; }
        }

		public double[] Offset
        {
            get { return m_dOffset; }
            set { m_dOffset = value; }
        }

        /// <summary>
        /// Getter and setter use different fields: reading returns m_nAktVersion (1), writing
        /// stores into m_nVersion, so a value assigned here is only visible through LoadedVersion.
        /// </summary>
        public int Version
        {
            get { return m_nAktVersion; }		// Bugfix - immer aktuelle Version benutzen
            set { m_nVersion = value; }
        }

        /// <summary>
        /// Read-only, so XmlSerializer does not write it; after deserialization it reports the
        /// value that was passed to the Version setter.
        /// </summary>
        public int LoadedVersion
        {
            get { return m_nVersion; }
        }

        /// <summary>
        /// Built anew on each read: SetToViewAngles sets the rotation from the three angles
        /// converted to radians, then the offset overwrites the translation column A03, A13, A23.
        /// </summary>
        public VectorDraw.Geometry.Matrix World2ViewMatrix
        {
            get
            {
                VectorDraw.Geometry.Matrix clResultW2VMat = new VectorDraw.Geometry.Matrix();
                clResultW2VMat.SetToViewAngles(Globals.DegreesToRadians(m_dAzimouth), Globals.DegreesToRadians(m_dTilt), Globals.DegreesToRadians(m_dTwist));
				clResultW2VMat.A03 = m_dOffset[0];
                clResultW2VMat.A13 = m_dOffset[1];
				clResultW2VMat.A23 = m_dOffset[2];


                return clResultW2VMat;
            }
        }

        /// <summary>
        /// Pushes every stored setting onto the layout: the boolean becomes PerspectON or
        /// PerspectOFF, the integer render mode is cast back to vdRender.Mode, and the center is
        /// copied into a new gPoint.
        /// </summary>
        public void SetLayout(vdLayout vdAktLayout)
        {
            vdAktLayout.World2ViewMatrix    = World2ViewMatrix;
            vdAktLayout.PerspectiveMod      = m_bVdPerspectiveMod ? vdRender.VdConstPerspectiveMod.PerspectON : vdRender.VdConstPerspectiveMod.PerspectOFF;
            vdAktLayout.FocalLength         = m_dViewFocalLength;
            vdAktLayout.LensAngle           = m_dViewLensAngle;
            vdAktLayout.RenderMode          = (vdRender.Mode) m_nViewRenderMode;
            vdAktLayout.ViewSize            = m_dViewSize;

            vdAktLayout.ViewCenter          = new gPoint(m_clViewCenter.X, m_clViewCenter.Y, m_clViewCenter.Z);
        }

        public void SetViewPort(vdViewport vdViewport)
        {
            vdViewport.World2ViewMatrix    = World2ViewMatrix;
			vdViewport.PerspectiveMod      = m_bVdPerspectiveMod ? vdRender.VdConstPerspectiveMod.PerspectON : vdRender.VdConstPerspectiveMod.PerspectOFF;
            vdViewport.FocalLength         = m_dViewFocalLength;
            vdViewport.LensAngle           = m_dViewLensAngle;
            vdViewport.RenderMode          = (vdRender.Mode) m_nViewRenderMode;
            vdViewport.ViewSize            = m_dViewSize;

            vdViewport.ViewCenter          = new gPoint(m_clViewCenter.X, m_clViewCenter.Y, m_clViewCenter.Z);
        }

        /// <summary>
        /// Inverse of SetViewPort: GetWorldToViewProperties writes the angles in radians straight
        /// into the angle fields, and the returned scale is discarded.
        /// </summary>
        public void GetLayOut(vdViewport vdViewport)
        {
            Vector  clScale = null;
            vdViewport.World2ViewMatrix.GetWorldToViewProperties(out clScale, out m_dAzimouth, out m_dTilt, out m_dTwist);

            // Must follow the decomposition, which left radians in these fields; e.g. an azimuth
            // of 3π/2 becomes 270.
            m_dAzimouth                    = Globals.RadiansToDegrees(m_dAzimouth);
            m_dTilt                        = Globals.RadiansToDegrees(m_dTilt);
            m_dTwist                       = Globals.RadiansToDegrees(m_dTwist);

			m_dOffset[0] = vdViewport.World2ViewMatrix.A03;
            m_dOffset[1] = vdViewport.World2ViewMatrix.A13;
			m_dOffset[2] = vdViewport.World2ViewMatrix.A23;

			m_bVdPerspectiveMod = vdViewport.PerspectiveMod == vdRender.VdConstPerspectiveMod.PerspectON ? true : false;
            m_dViewFocalLength             = vdViewport.FocalLength;
            m_dViewLensAngle               = vdViewport.LensAngle;
            m_nViewRenderMode              = (int) vdViewport.RenderMode;
            m_dViewSize                    = vdViewport.ViewSize;

            // Set is called on the existing center object, so ViewCenter must not be null here.
            m_clViewCenter.Set(vdViewport.ViewCenter.x, vdViewport.ViewCenter.y, vdViewport.ViewCenter.z);
        }

        /// <summary>
        /// Same capture as the viewport overload, reading from a vdLayout instead.
        /// </summary>
        public void GetLayOut(vdLayout clVdLayout)
        {
            Vector   clScale = null;
            clVdLayout.World2ViewMatrix.GetWorldToViewProperties(out clScale, out m_dAzimouth, out m_dTilt, out m_dTwist);

            m_dAzimouth                    = Globals.RadiansToDegrees(m_dAzimouth);
            m_dTilt                        = Globals.RadiansToDegrees(m_dTilt);
            m_dTwist                       = Globals.RadiansToDegrees(m_dTwist);

			m_dOffset[0] = clVdLayout.World2ViewMatrix.A03;
            m_dOffset[1] = clVdLayout.World2ViewMatrix.A13;
			m_dOffset[2] = clVdLayout.World2ViewMatrix.A23;

			m_bVdPerspectiveMod            = clVdLayout.PerspectiveMod == vdRender.VdConstPerspectiveMod.PerspectON ? true : false;
            m_dViewFocalLength             = clVdLayout.FocalLength;
            m_dViewLensAngle               = clVdLayout.LensAngle;
            m_nViewRenderMode              = (int) clVdLayout.RenderMode;
            m_dViewSize                    = clVdLayout.ViewSize;

            m_clViewCenter.Set(clVdLayout.ViewCenter.x, clVdLayout.ViewCenter.y, clVdLayout.ViewCenter.z);
        }

        /// <summary>
        /// Stores the name first, then delegates to the one-argument GetActiveLayOut overload with
        /// the same document.
        /// </summary>
        public void GetActiveLayOut(vdDocument vdDocument, string csName)
        {
            m_csViewName = csName;
            GetActiveLayOut(vdDocument);
        }


        /// <summary>
        /// Returns without writing when the path is null or empty. Any failure while opening or
        /// serializing is rethrown unchanged, and the finally block closes the writer in both
        /// outcomes.
        /// </summary>
        public void Serialize(string csFileName)
        {
            if ((null == csFileName) || (csFileName.Length <= 0)) return;

            TextWriter clWriter = null;
            try
            {
                clWriter = new StreamWriter(csFileName);

                XmlSerializer clSerializer = new XmlSerializer(GetType());
                clSerializer.Serialize(clWriter, this);
            }
            catch (Exception ex)
            {
                string csMessage = ex.Message;

                if (null != ex.InnerException)
                {
                    string csInnerMessage = ex.InnerException.Message;
                }
                throw;
            }
            finally
            {
                if (null != clWriter) clWriter.Close();
            }
        }

        /// <summary>
        /// Does nothing for a null or empty view name. The path is LocalApplicationData, then
        /// csSubFolder, then name_yyyyMMdd_HHmmss.xml; e.g. a view named Top gives Top_, eight date
        /// digits, an underscore, six time digits and .xml. The subfolder is not created here, so
        /// if it is missing the StreamWriter in Serialize throws; two saves within the same second
        /// target the same file.
        /// </summary>
        public void Serialize_NameWithTimestamp(string csSubFolder)
        {
            if (string.IsNullOrEmpty(m_csViewName)) return;

            // erzeuge den Default-Pfad im lokalen Application Data Ordner
            string sFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            sFolder = Path.Combine(sFolder, csSubFolder);

            // Gesamtpfad = Ordner + Dateiname + Extension
            sFolder = Path.Combine(sFolder, string.Format("{0}_{1:yyyyMMdd_HHmmss}.xml", m_csViewName, DateTime.Now));

            Serialize(sFolder);
        }
    }
}
