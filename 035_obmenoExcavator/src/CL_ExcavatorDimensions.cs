using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Render;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.ActionUtilities;

namespace obmeno.Excavator
{
    /// <summary>
    /// Machine box sizes, sensor offsets and angle offsets; the defaults give a 3 by 5 by 1.20 body
    /// for both carriages.
    /// </summary>
    public class CL_ExcavatorDimensions
    {
        #region Members ------------------------------------------------------------------
        internal double m_d_Height_UnderCarriage = 1.20;
        internal double m_d_Width_UnderCarriage = 3;
        internal double m_d_Depth_UnderCarriage = 5;

        /// <summary>
        /// Skalierung der Geometrie. 
        /// NOTE: Dies ist eine temporäre Variable!
        /// </summary>
        internal double m_d_Scale_Height_UnderCarriage = 1;
        /// <summary>
        /// Scale factors start at 1, so the geometry is drawn at the stored sizes until a scale is
        /// set.
        /// </summary>
        internal double m_d_Scale_Width_UnderCarriage = 1;
        internal double m_d_Scale_Depth_UnderCarriage = 1;

        /// <summary>
        /// Upper carriage defaults equal the under carriage defaults, so both boxes coincide unless
        /// configured.
        /// </summary>
        internal double m_d_Height_UpperCarriage = 1.20;
        internal double m_d_Width_UpperCarriage = 3;
        internal double m_d_Depth_UpperCarriage = 5;

        /// <summary>
        /// Skalierung der Geometrie. 
        /// NOTE: Dies ist eine temporäre Variable!
        /// </summary>
        internal double m_d_Scale_Height_UpperCarriage = 1;
        internal double m_d_Scale_Width_UpperCarriage = 1;
        internal double m_d_Scale_Depth_UpperCarriage = 1;


        //die TrapezGeometrie wird im Nullpunkt gezeichnet und bewegt sich zum Punkt Rotationcenter
        //die Blockinsert wird im Nullpunkt generiert und bewegt sich zum GNSS MID 
        //Aufgrund dessen wird die GNSS Mitte als [0,0,0] im Raum betrachtet und die die Distanzen zum Rotationcenter 
        //als X, Y, Z Differenzen gewertet.

        //Abstand von GNSS zum Rotationcenter ist per default immer auf X = 1.0 eingestellt 
        //die Werte können jedoch über die Variablen geändert werden! 
        internal double m_d_Distance_X_GNSS_To_RotationCenter = 1;
        /// <summary>
        /// With the GNSS centre taken as the origin, these defaults put the rotation centre 1 along
        /// X and on the same Y and Z.
        /// </summary>
        internal double m_d_Distance_Y_GNSS_To_RotationCenter = 0;
        internal double m_d_Distance_Z_GNSS_To_RotationCenter = 0;


        //der Position Bolzen vom Drehkranz ausgehend ist per default immer auf X = 1.0 eingestellt 
        //die Werte können jedoch über die Variablen geändert werden! 
        internal double m_d_Distance_X_RotationCenter_To_BoomBolt = 1;
        /// <summary>
        /// Measured from the rotation centre, not from GNSS; the boom bolt's offset from GNSS is
        /// the sum of both offsets, which is 2 on X by default.
        /// </summary>
        internal double m_d_Distance_Y_RotationCenter_To_BoomBolt = 0;
        internal double m_d_Distance_Z_RotationCenter_To_BoomBolt = 0;


        /// <summary>
        /// Offset Boom <--> GNSS
        /// Der Winkel zwischen der XY - Geraden innerhalb der Instanz "clBoomBeginToSideViewPosition " current x-Achse / y-Achse 
        /// ist als Offset vorhanden.
        /// </summary>
        internal double m_d_Offset_Boom_GNSS = 0;

        /// <summary>
        /// Offset aldenor.VDRAW.CL_aldenorVDRAW.Rotate_XYZ - fkt
        /// winkelangabe der Drehung der UnderCarrage / UpperCarrage etc.
        /// </summary>
        internal double m_d_Offset_Transformation_Rotation = 0;

        /// <summary>
        /// Offset CL_User_Transformation.Rechtswert()
        /// Offset Meridiankonvergenz für die Coordinatentransformation
        /// </summary>
        internal double m_d_Offset_Transformation_MeridianConvergence = 0;

        #endregion

        #region Properties ---------------------------------------------------------------
        /// <summary>
        /// Höhe des Unterwagens
        /// </summary>
        public double Height_UnderCarriage
        {
            // Setters take any value without a range check, including zero or negative sizes.
            get { return m_d_Height_UnderCarriage; }
            set { m_d_Height_UnderCarriage = value; }
        }

        /// <summary>
        /// Breite des Unterwagens
        /// </summary>
        public double Width_UnderCarriage
        {
            get { return m_d_Width_UnderCarriage; }
            set { m_d_Width_UnderCarriage = value; }
        }

        /// <summary>
        /// Tiefe des Unterwagens
        /// </summary>
        public double Depth_UnderCarriage
        {
            get { return m_d_Depth_UnderCarriage; }
            set { m_d_Depth_UnderCarriage = value;  }
       }

        /// <summary>
        /// Höhe des Oberwagens
        /// </summary>
        public double Height_UpperCarriage
        {
            get { return m_d_Height_UpperCarriage; }
            set { m_d_Height_UpperCarriage = value; }
        }

        /// <summary>
        /// Breite des Oberwagens
        /// </summary>
        public double Width_UpperCarriage
        {
            get { return m_d_Width_UpperCarriage; }
            set { m_d_Width_UpperCarriage = value; }
        }

        /// <summary>
        /// Tiefe des Oberwagens
        /// </summary>
        public double Depth_UpperCarriage
        {
            get { return m_d_Depth_UpperCarriage; }
            set { m_d_Depth_UpperCarriage = value; }
        }

        /// <summary>
        /// Abstand GNSS zu Rotationcenter in X
        /// </summary>
        public double Distance_X_GNSS_To_RotationCenter
        {
            // Changing this moves the rotation centre relative to the GNSS origin, and with it
            // every offset that is measured from the rotation centre.
            get { return m_d_Distance_X_GNSS_To_RotationCenter; }
            set { m_d_Distance_X_GNSS_To_RotationCenter = value; }
        }

        /// <summary>
        /// Abstand GNSS zu Rotationcenter in Y 
        /// </summary>
        public double Distance_Y_GNSS_To_RotationCenter
        {
            get { return m_d_Distance_Y_GNSS_To_RotationCenter; }
            set { m_d_Distance_Y_GNSS_To_RotationCenter = value; }
        }

        /// <summary>
        /// Abstand GNSS zu Rotationcenter in Z 
        /// </summary>
        public double Distance_Z_GNSS_To_RotationCenter
        {
            get { return m_d_Distance_Z_GNSS_To_RotationCenter; }
            set { m_d_Distance_Z_GNSS_To_RotationCenter = value; }
        }

        /// <summary>
        /// Abstand Rotationcenter zu BoomBolt in X
        /// </summary>
        public double Distance_X_RotationCenter_To_BoomBolt
        {
            get { return m_d_Distance_X_RotationCenter_To_BoomBolt; }
            set { m_d_Distance_X_RotationCenter_To_BoomBolt = value; }
        }

        /// <summary>
        /// Abstand Rotationcenter zu BoomBolt in Y
        /// </summary>
        public double Distance_Y_RotationCenter_To_BoomBolt
        {
            get { return m_d_Distance_Y_RotationCenter_To_BoomBolt; }
            set { m_d_Distance_Y_RotationCenter_To_BoomBolt = value; }
        }

        /// <summary>
        /// Abstand Rotationcenter zu BoomBolt in Z
        /// </summary>
        public double Distance_Z_RotationCenter_To_BoomBolt
        {
            get { return m_d_Distance_Z_RotationCenter_To_BoomBolt; }
            set { m_d_Distance_Z_RotationCenter_To_BoomBolt = value; }
        }

        /// <summary>
        /// Feste Voreinstellung einer statischen Grades von Boom zur GNSS - platziert
        /// </summary>
        public double Offset_Boom_GNSS
        {
            // An angle offset; like the other offsets it defaults to 0 so it has no effect until
            // set.
            get { return m_d_Offset_Boom_GNSS; }
            set { m_d_Offset_Boom_GNSS = value; }
        }

        /// <summary>
        /// Offsetberechnung Rotation 
        /// </summary>
        public double Offset_Transformation_Rotation
        {
            get { return m_d_Offset_Transformation_Rotation; }
            set { m_d_Offset_Transformation_Rotation = value; }
        }

        /// <summary>
        /// Offsetberechnung MeridianConvergence
        /// </summary>
        public double Offset_Transformation_MeridianConvergence
        {
            get { return m_d_Offset_Transformation_MeridianConvergence; }
            set { m_d_Offset_Transformation_MeridianConvergence = value; }
        }

        #endregion
    }
}
