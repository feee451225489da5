/*
 * Keeps one shared rover state and draws it as block inserts, a rod line and a DGM marker in a
 * VectorDraw document. That state covers the GNSS, ground, laser and WGS84 positions, APC and rod
 * length, the slope and laser flags, the DGM and the selected figure. Callers reach it through the
 * static Instance and call an Initialize overload first to supply the document and symbol paths,
 * then push each new fix through a DataChange overload. DataChange stores the positions, rebuilds
 * every drawn part through Update_Rover (Delete_Rover then Insert_Rover) only when a position
 * moved, and may recenter the view. Height, distance and rubberband work reads Messure_Pos (the
 * laser point when LaserAktiv is set, the ground point otherwise) and hands it to the DGM or to
 * CL_SelectedFigure.
 */
using System;
using System.Drawing;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;

using aldenor.GEO;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.VDRAW;
using obmeno.SelectedObjects;

namespace obmeno.Rover
{
    /// <summary>
    /// Implements IRover as a singleton: the constructor is private, so every caller shares the one
    /// Instance together with its positions, flags and drawn entity handles.
    /// </summary>
    public class Cl_Rover: IRover
    {
        #region --> DataClass Instance
        /// <summary>
        /// The unique instance
        /// </summary>
        public static readonly Cl_Rover Instance = new Cl_Rover();
        #endregion

        #region --> Private Daten
        /// <summary>
        /// GNSS-Position
        /// </summary>
        internal Point3D m_clGNSS_Pos = new Point3D();
        /// <summary>
        /// Rover-Position
        /// </summary>
        internal Point3D m_clRoverBase_Pos = new Point3D();
        /// <summary>
        /// Messpunkt auf DGM
        /// </summary>
        internal Point3D m_clGround_Pos = new Point3D();
        /// <summary>
        /// Laserpunkt
        /// </summary>
        internal Point3D m_clLaser_Pos = new Point3D();
        /// <summary>
        /// WGS84 Koordination
        /// </summary>
        internal PaL.WGS84Point m_clWGS84_Pos = new PaL.WGS84Point();
        /// <summary>
        /// Hinterer clipping wert
        /// </summary>
        internal double m_dClipDistBack = 1;
        /// <summary>
        /// Vorderer clipping wert
        /// </summary>
        internal double m_dClipDistFront = 1;
        /// <summary>
        /// APC in den Metern
        /// </summary>
        internal double m_dAPC = default;
        /// <summary>
        /// Stanhenge lange in den Metern
        /// </summary>
        internal double m_dRodLenght = default;
        /// <summary>
        /// Das VDDokument
        /// </summary>
        private vdDocument m_vdDocument = default;

        /// <summary>
        /// Block Symbolpfad
        /// </summary>
        private string m_csBlockSymbolRoverFilePath_Rover_Normal = string.Empty;
        /// <summary>
        /// Block Symbolpfad
        /// </summary>
        private string m_csBlockSymbolRoverFilePath_Ground = string.Empty;
        /// <summary>
        /// Block Symbolpfad
        /// </summary>
        private string m_csBlockSymbolRoverFilePath_Rover_Tilt = string.Empty;
        /// <summary>
        /// Block Symbolpfad
        /// </summary>
        private string m_csBlockSymbolRoverFilePath_Laser = string.Empty;
        /// <summary>
        /// Autozoom bei Zentrum
        /// </summary>
        private bool m_bAutoZoomCenter = default;
        /// <summary>
        /// Gummiband
        /// </summary>
        private bool m_bShowRubberband = default;

        /// <summary>
        /// Each drawn part keeps the handle of the entity added to the document and, for block
        /// inserts, the collection returned by Explode(). The delete methods erase through the
        /// collection, delete by handle and reset the handle to null, so a second delete skips the
        /// handle step.
        /// </summary>
        internal vdHandle m_vdHDL_Rover1 = default;
        internal vdEntities m_vdEnts_Rover1 = default;
        internal vdHandle m_vdHDL_Rover2 = default;
        internal vdEntities m_vdEnts_Rover2 = default;
        internal vdHandle m_vdHDL_Rover3 = default;
        internal vdEntities m_vdEnts_Rover3 = default;
        internal vdHandle m_vdHDL_Rod = default;
        internal vdEntities m_vdEnts_Rod = default;
        internal vdHandle m_vdHDL_Laser = default;
        internal vdEntities m_vdEnts_Laser = default;
        internal vdHandle m_vdHDL_DGM_PKT = default;

        /// <summary>
        /// A null DGM means no DGM is in use: CheckIsRoverOnDGM and RoverIsOnDGM return false, and
        /// DeltaHeight falls back to the selected figure.
        /// </summary>
        internal CL_dorvoVioRAW m_clSelectedDGM = default;
        /// <summary>
        /// Die verschiedenen TypeFigures
        /// </summary>
        internal CL_SelectedFigure m_clSelectedFigure = default;

        /// <summary>
        /// SlopeAktiv switches Insert_Rover to the tilted drawing, with an insert at the GNSS
        /// point, an insert at the ground point and a rod between them. LaserAktiv makes DataChange
        /// compute Laser_Pos and makes Messure_Pos return it.
        /// </summary>
        internal bool m_bSlopeAktiv = default;
        internal bool m_bLaserAktiv = default;

        private bool m_bRoverIsOnDGM = default;

        private obmeno.SelectedObjects.View.eView m_eView = default;
        #endregion

        #region Constructor
        /// <summary>
        /// Creating the figure here means SelectedFigure is never null after construction. Its
        /// document is set in Initialize, or lazily by the methods that check
        /// SelectedFigure.VD_Document for null.
        /// </summary>
        private Cl_Rover()
        {
            m_clSelectedFigure = new CL_SelectedFigure();
        }
        #endregion

        #region --> Initialize
        /// <summary>
        /// The shorter overloads each forward with string.Empty for the next missing symbol path
        /// and end in the seven-argument version, so a single rover path becomes the normal rover
        /// symbol.
        /// </summary>
        public void Initialize(double _dAPC, double _dRod, vdDocument _vdDocument, string _csBlockSymbolRoverFilePath_Rover)
        {
            Initialize(_dAPC, _dRod, _vdDocument, _csBlockSymbolRoverFilePath_Rover, string.Empty);
        }

        public void Initialize(double _dAPC, double _dRod, vdDocument _vdDocument, string _csBlockSymbolRoverFilePath_Rover, string _csBlockSymbolRoverFilePath_Ground)
        {
            Initialize(_dAPC, _dRod, _vdDocument, _csBlockSymbolRoverFilePath_Rover, _csBlockSymbolRoverFilePath_Ground, string.Empty);
        }

        public void Initialize(double _dAPC, double _dRod, vdDocument _vdDocument, string _csBlockSymbolRoverFilePath_Rover_Normal, string _csBlockSymbolRoverFilePath_Ground, string _csBlockSymbolRoverFilePath_Rover_Tilt)
        {
            Initialize(_dAPC, _dRod, _vdDocument, _csBlockSymbolRoverFilePath_Rover_Normal, _csBlockSymbolRoverFilePath_Ground, _csBlockSymbolRoverFilePath_Rover_Tilt, string.Empty);
        }

        /// <summary>
        /// Resets the GNSS, rover base and ground positions, turns slope and laser mode off,
        /// enables auto zoom, sets the view to Top, drops the DGM and zeroes the offsets. It must
        /// run before DataChange or any Insert or Delete call, because those use VD_Document.
        /// Laser_Pos and WGS84_Pos are not reset here.
        /// </summary>
        public void Initialize(double _dAPC, double _dRod, vdDocument _vdDocument, string _csBlockSymbolRoverFilePath_Rover_Normal, string _csBlockSymbolRoverFilePath_Ground, string _csBlockSymbolRoverFilePath_Rover_Tilt, string _csBlockSymbolRoverFilePath_Laser)
        {
            GNSS_Pos = new Point3D();
            RoverBase_Pos = new Point3D();
            Ground_Pos = new Point3D();

            APC = _dAPC;
            RodLenght = _dRod;
            SlopeAktiv = false;
            LaserAktiv = false;
            VD_Document = _vdDocument;
            BlockSymbolRoverFilePath_Rover_Normal = _csBlockSymbolRoverFilePath_Rover_Normal;
            BlockSymbolRoverFilePath_Ground = _csBlockSymbolRoverFilePath_Ground;
            BlockSymbolRoverFilePath_Rover_Tilt = _csBlockSymbolRoverFilePath_Rover_Tilt;
            BlockSymbolRoverFilePath_Laser = _csBlockSymbolRoverFilePath_Laser;
            AutoZoomToCenter = true;
            m_eView = obmeno.SelectedObjects.View.eView.Top;


            // The DGM is cleared before Set_Offset(0, 0). Set_Offset gives SelectedFigure the
            // document if it has none yet and only redraws when a figure is already selected.
            DGM = null;
            Set_Offset(0, 0);

            //Documente für den Selectedfigure
            m_clSelectedFigure.VD_Document = _vdDocument;
        }
        #endregion

        #region --> Data
        /// <summary>
        /// Liefert die GNSS-Position
        /// </summary>
        /// <returns>GNSS-Position</returns>
        public Point3D GNSS_Pos
        {
            get
            {
                // Getters hand out Clone() of the backing field. Private setters pass the value to
                // Set() on the existing field instead of replacing it, so the internal Point3D
                // objects keep their identity.
                return m_clGNSS_Pos.Clone(); ;
            }
            private set
            {
                m_clGNSS_Pos.Set(value);
            }
        }
        /// <summary>
        /// Liefert die Rover-Position
        /// </summary>
        /// <returns>Rover-Position</returns>
        public Point3D RoverBase_Pos
        {
            get
            {
                return m_clRoverBase_Pos.Clone();
            }
            private set
            {
                m_clRoverBase_Pos.Set(value);
            }
        }
        /// <summary>
        /// Liefert die Rover-Position
        /// </summary>
        /// <returns>Rover-Position</returns>
        public Point3D Ground_Pos
        {
            get
            {
                return m_clGround_Pos.Clone();
            }
            private set
            {
                m_clGround_Pos.Set(value);
            }
        }
        /// <summary>
        /// Liefert die Laser-Position
        /// </summary>
        /// <returns>Laser-Position</returns>
        public Point3D Laser_Pos
        {
            get
            {
                return m_clLaser_Pos.Clone();
            }
            private set
            {
                m_clLaser_Pos.Set(value);
            }
        }
        /// <summary>
        /// Liefert die Position in den WGS84-Koordinaten>
        /// </summary>
        /// <returns>WGS84-Position</returns>
        public PaL.WGS84Point WGS84_Pos
        {
            get
            {
                PaL.WGS84Point clWGS84Point = m_clWGS84_Pos.Clone();
                return clWGS84Point;
            }
            private set
            {
                // Unlike the Point3D setters, this replaces the stored reference. DataChange
                // passes in a Clone() of the caller's point.
                m_clWGS84_Pos = value;
            }
        }
        public Point3D Messure_Pos
        {
            get
            {
                // Laser_Pos is only computed by DataChange while LaserAktiv is true. Otherwise it
                // is reset to a new Point3D, so this branch is only meaningful with the flag set.
                if (LaserAktiv == true)
                {
                    return Laser_Pos;
                }
                else
                {
                    return Ground_Pos;
                }
            }
        }

        /// <summary>
        /// Liefert/eituellt den APC
        /// </summary>
        /// <returns>APC</returns>
        public double APC
        {
            get
            {
                return m_dAPC;
            }
            private set
            {
                m_dAPC = value;
            }
        }
        /// <summary>
        /// Liefert/eituellt die RodLenght
        /// </summary>
        /// <returns>RodLenght</returns>
        public double RodLenght
        {
            get
            {
                return m_dRodLenght;
            }
            private set
            {
                m_dRodLenght = value;
            }
        }
        /// <summary>
        /// Liefert/eituellt die ClipDistanceBack
        /// </summary>
        /// <returns>ClipDistance</returns>
        public double ClipDistanceBack
        {
            get
            {
                return m_dClipDistBack;
            }
            set
            {
                m_dClipDistBack = value;
            }
        }
        /// <summary>
        /// Liefert/eituellt die ClipDistanceFront
        /// </summary>
        /// <returns>ClipDistance</returns>
        public double ClipDistanceFront
        {
            get
            {
                return m_dClipDistFront;
            }
            set
            {
                m_dClipDistFront = value;
            }
        }
        /// <summary>
        ///  Liefert/eituellt das DGM
        /// </summary>
        /// <returns>DGM</returns>
        public CL_dorvoVioRAW DGM
        {
            get
            {
                return m_clSelectedDGM;
            }
            private set
            {
                m_clSelectedDGM = value;
            }
        }
        /// <summary>
        /// Liefert den SelectedFigure
        /// </summary>
        /// <returns>DGM</returns>
        public CL_SelectedFigure SelectedFigure
        {
            get
            {
                return m_clSelectedFigure;
            }
            private set
            {
                m_clSelectedFigure = value;
            }
        }
        /// <summary>
        /// Gibt/eitelt ob SchragsMesssungaktiv ist 
        /// </summary>
        public bool SlopeAktiv
        {
            get
            {
                return m_bSlopeAktiv;
            }
            set
            {
                m_bSlopeAktiv = value;
            }
        }
        /// <summary>
        /// Gibt/eitelt ob die Laseraktiv ist 
        /// </summary>
        public bool LaserAktiv
        {
            get
            {
                return m_bLaserAktiv;
            }
            set
            {
                m_bLaserAktiv = value;
            }
        }
        /// <summary>
        /// Gibt/eitelt das VDDocument
        /// </summary>
        /// <returns>VDDocument</returns>
        private vdDocument VD_Document
        {
            get
            {
                return m_vdDocument;
            }
            set
            {
                m_vdDocument = value;
            }
        }
        /// <summary>
        /// Gibt/eitelt den BlockSymbolRoverFilePath
        /// </summary>
        /// <returns>BlockSymbolRoverFilePath</returns>
        private string BlockSymbolRoverFilePath_Rover_Normal
        {
            get
            {
                return m_csBlockSymbolRoverFilePath_Rover_Normal;
            }
            set
            {
                m_csBlockSymbolRoverFilePath_Rover_Normal = value;
            }
        }
        /// <summary>
        /// Gibt/eitelt den BlockSymbolRoverFilePath
        /// </summary>
        /// <returns>BlockSymbolRoverFilePath</returns>
        private string BlockSymbolRoverFilePath_Ground
        {
            get
            {
                return m_csBlockSymbolRoverFilePath_Ground;
            }
            set
            {
                m_csBlockSymbolRoverFilePath_Ground = value;
            }
        }
        /// <summary>
        /// Gibt/eitelt den BlockSymbolRoverFilePath
        /// </summary>
        /// <returns>BlockSymbolRoverFilePath</returns>
        private string BlockSymbolRoverFilePath_Rover_Tilt
        {
            get
            {
                return m_csBlockSymbolRoverFilePath_Rover_Tilt;
            }
            set
            {
                m_csBlockSymbolRoverFilePath_Rover_Tilt = value;
            }
        }
        /// <summary>
        /// Gibt/eitelt den BlockSymbolRoverFilePath
        /// </summary>
        /// <returns>BlockSymbolRoverFilePath</returns>
        private string BlockSymbolRoverFilePath_Laser
        {
            get
            {
                return m_csBlockSymbolRoverFilePath_Laser;
            }
            set
            {
                m_csBlockSymbolRoverFilePath_Laser = value;
            }
        }
        /// <summary>
        /// Gibt/eitelt den m_bAutoZoomCenter
        /// </summary>
        /// <returns>m_bAutoZoomCenter</returns>
        public bool AutoZoomToCenter
        {
            get
            {
                return m_bAutoZoomCenter;
            }
            set
            {
                m_bAutoZoomCenter = value;
            }
        }
        /// <summary>
        /// Gibt/Listet die RubberBand
        /// </summary> 
        public bool ShowRubberband
        {
            get
            {
                return m_bShowRubberband;
            }
            set
            {
                m_bShowRubberband = value;
            }
        }
        /// <summary>
        /// Gibt/Listet ob Messung in der Höhe berechnet wird
        /// </summary> 
        public bool RoverIsOnDGM
        {
            get
            {
                int iPktNr = -1;
                Point3D clRoverPos = Ground_Pos;

                // Tests Ground_Pos, not Messure_Pos, in the same way as CheckIsRoverOnDGM. With no
                // DGM the && short-circuits and returns false without calling InterpolPktHoehe.
                return DGM != null && DGM.InterpolPktHoehe(clRoverPos, ref iPktNr);
            }
        }
        /// <summary>
        /// Gibt/Listet die Blickrichtung
        /// </summary> 
        public SelectedObjects.View.eView View
        {
            get
            {
                return m_eView;
            }
            set
            {
                m_eView = value;
            }
        }
        #endregion

        #region --> Public Function
        /// <summary>
        /// Setzt den APC auf einen bestimnten Wert
        /// </summary>
        public void Set_APC(double _APC)
        {
            APC = _APC;
        }
        /// <summary>
        /// Setzt den RodLenghtauf einen bestimnten Wert
        /// </summary>
        public void Set_RodLenght(double _RodLenght)
        {
            RodLenght = _RodLenght;
        }
        /// <summary>
        /// Bestimmt das globale DGM
        /// </summary>
        public void Set_DGM(CL_dorvoVioRAW _CL_DorvoVioRAW)
        {
            DGM = _CL_DorvoVioRAW;
        }
        /// <summary>
        /// Bestimmt den SelectFigure
        /// </summary>
        public void Set_Selected_Figure(vdHandle _vdHandle)
        {
            // The lazy document assignment covers a figure that has no document yet. After
            // selection, the rubberband is drawn from Messure_Pos to Ref_Point() and the document
            // is redrawn, so VD_Document must not be null.
            if (SelectedFigure.VD_Document == null)
            {
                SelectedFigure.VD_Document = VD_Document;
            }
            SelectedFigure.Set_SelectedFigure(_vdHandle);

            DrawRubberband();
            VD_Document.Redraw(true);
        }
        /// <summary>
        /// Löscht den SelectFigure
        /// </summary>
        public void Clear_Selected_Figure()
        {
            if (SelectedFigure.VD_Document == null)
            {
                SelectedFigure.VD_Document = VD_Document;
            }
            // Clearing the figure also removes the rubberband, since DrawRubberband has nothing to
            // attach to without a selection.
            SelectedFigure.Clear_SelectedFigure();

            ClearRubberband();
            VD_Document.Redraw(true);
        }
        public void Set_Sectional_Drawing(Point3D _PKT1, Point3D _PKT2)
        {
        }
        public void Clear_Sectional_Drawing()
        {
        }
        /// <summary>
        /// Setzt den Versatz
        /// </summary>
        public void Set_Offset(double _dHorizontalDistance, double _dVerticalDistance)
        {
            if (SelectedFigure.VD_Document == null)
            {
                SelectedFigure.VD_Document = VD_Document;
            }
            // Offsets are stored even when no figure is selected. DeltaHeightToDgm subtracts
            // m_dVertDist and Ref_Point adds it, so they also affect DGM results without a
            // selection.
            SelectedFigure.OffsetParameter.m_dHorizDist = _dHorizontalDistance;
            SelectedFigure.OffsetParameter.m_dVertDist = _dVerticalDistance;

            // Only an existing selection needs its geometry recomputed for the new offset and its
            // rubberband redrawn.
            if (SelectedFigure.SelectedFigure != obmeno.SelectedObjects.eSelectedFigure.None)
            {
                SelectedFigure.ChangeOffsetOfSelectedFigure();

                DrawRubberband();
                VD_Document.Redraw(true);
            }
        }
        /// <summary>
        /// Löscht den Versatz
        /// </summary>
        public void Clear_Offset()
        {
            if (SelectedFigure.VD_Document == null)
            {
                SelectedFigure.VD_Document = VD_Document;
            }
            // Same effect as Set_Offset(0, 0).
            SelectedFigure.OffsetParameter.m_dHorizDist = 0;
            SelectedFigure.OffsetParameter.m_dVertDist = 0;

            if (SelectedFigure.SelectedFigure != obmeno.SelectedObjects.eSelectedFigure.None)
            {
                SelectedFigure.ChangeOffsetOfSelectedFigure();

                DrawRubberband();
                VD_Document.Redraw(true);
            }
        }
        /// <summary>
        /// horizontaler Versatz
        /// </summary>
        public double HorizontalOffset
        {
            get
            {
                return SelectedFigure.OffsetParameter.m_dHorizDist;
            }
        }
        /// <summary>
        /// vertikaler Versatz
        /// </summary>
        public double VerticalOffset
        {
            get
            {
                return SelectedFigure.OffsetParameter.m_dVertDist;
            }
        }

        /// <summary>
        /// Aktualisiert die Daten bei senkrechte Messung
        /// </summary>
        public void DataChange(Point3D _clNewGNSSPos, PaL.WGS84Point _clNewWGS84Pos)
        {
            SlopeAktiv = false;
            LaserAktiv = false;

            // Vertical measurement: the ground point lies straight below the GNSS point by APC
            // plus rod length. Example: GNSS Z 100.0, APC 0.1 and rod 2.0 give Rover_Pos_1.Z 99.9
            // and ground Z 97.9, with X and Y unchanged. Rover_Pos_1 is only an intermediate
            // value.
            Point3D Rover_Pos_1 = new Point3D(_clNewGNSSPos);
            Point3D Rover_Pos_2 = new Point3D(_clNewGNSSPos);

            Rover_Pos_1.Z = _clNewGNSSPos.Z - APC;
            Rover_Pos_2.Z = Rover_Pos_1.Z - RodLenght;

            DataChange(_clNewGNSSPos, Rover_Pos_2, _clNewWGS84Pos);
        }
        /// <summary>
        /// Aktualisiert die Daten bei nicht senkrechte Messung
        /// </summary>
        public void DataChange(Point3D _clNewGNSSPos, Point3D _clNewGroundPoint, PaL.WGS84Point _clNewWGS84Pos)
        {
            // Leaves SlopeAktiv as the caller set it and only switches the laser off before
            // forwarding with laser length 0.
            LaserAktiv = false;

            DataChange(_clNewGNSSPos, _clNewGroundPoint, _clNewWGS84Pos, 0);
        }
        /// <summary>
        /// Aktualisiert die Daten bei schräge Messung mit Laser
        /// </summary>
        public void DataChange(Point3D _clNewGNSSPos, Point3D _clNewGroundPoint, PaL.WGS84Point _clNewWGS84Pos, double _dLaserLength)
        {
            // bUpdate records whether a redraw is needed. Comparisons run against the stored
            // values before they are overwritten below.
            bool bUpdate = false;

            if (GNSS_Pos.Equals(_clNewGNSSPos) == false)
            {
                bUpdate = true;
            }
            if (Ground_Pos.Equals(_clNewGroundPoint) == false)
            {
                bUpdate = true;
            }

            // GNSS and ground must be stored before Calc_LaserPos, because it reads them through
            // the getters.
            GNSS_Pos = _clNewGNSSPos.Clone();
            Ground_Pos = _clNewGroundPoint.Clone();
            WGS84_Pos = _clNewWGS84Pos.Clone();

            if (LaserAktiv == true)
            {
                Point3D clLaser_Pos = Calc_LaserPos(_dLaserLength);
                if (Laser_Pos.Equals(clLaser_Pos) == false)
                {
                    bUpdate = true;
                }

                Laser_Pos = clLaser_Pos.Clone();
            }
            else
            {
                // Switching the laser off does not set bUpdate by itself. The drawing is rebuilt
                // only if the GNSS or ground point also changed.
                Laser_Pos = new Point3D();
            }

            // Rebuilding is skipped for an unchanged fix, but AutoZoomCenter runs on every call.
            if (bUpdate == true)
            {
                Update_Rover();
            }
            AutoZoomCenter();
        }

        /// <summary>
        /// Extends the line from the GNSS point through the ground point past the ground point by
        /// _dLaserLength. Example: GNSS (0,0,2) and ground (0,0,0) give D = (0,0,-2), length 2 and
        /// unit vector (0,0,-1), so a laser length of 0.5 yields (0,0,-0.5). If both points are
        /// equal, the length is 0 and every component becomes NaN.
        /// </summary>
        private Point3D Calc_LaserPos(double _dLaserLength)
        {
            Point3D clPoint3D = new Point3D();

            double Dx = Ground_Pos.X - GNSS_Pos.X;
            double Dy = Ground_Pos.Y - GNSS_Pos.Y;
            double Dz = Ground_Pos.Z - GNSS_Pos.Z;

            double Laenge = System.Math.Sqrt(Dx * Dx + Dy * Dy + Dz * Dz);

            double dnx = Dx / Laenge;
            double dny = Dy / Laenge;
            double dnz = Dz / Laenge;

            double Xnew = Ground_Pos.X + dnx * _dLaserLength;
            double Ynew = Ground_Pos.Y + dny * _dLaserLength;
            double Znew = Ground_Pos.Z + dnz * _dLaserLength;

            clPoint3D = new Point3D(Xnew, Ynew, Znew);

            return clPoint3D;
        }


        /// <summary>
        /// Uses the currently stored GNSS and ground points and does not store the result in
        /// Laser_Pos.
        /// </summary>
        public Point3D GetLaserX_Pos(double _dLaserLength)
        {
            Point3D clPoint3D = Calc_LaserPos(_dLaserLength);

            return clPoint3D;
        }

        /// <summary>
        /// Hoehenabstand auf DGM
        /// </summary>
        private double DeltaHeightToDgm()
        {
            // NaN is returned both without a DGM and when InterpolPktHoehe reports false for the
            // measured point.
            if (DGM == null)
            {
                return double.NaN;
            }

            Point3D Mess_Pos = Messure_Pos;

            int iPktNr = -1;
            if (DGM.InterpolPktHoehe(Mess_Pos, ref iPktNr) == false)
            {
                return double.NaN;
            }
            else
            {
                // Messure_Pos is read a second time through its getter, which calls Clone() again.
                // The subtraction compares the measured Z with the Z that Mess_Pos holds after the
                // InterpolPktHoehe call, less the vertical offset.
                return Messure_Pos.Z - Mess_Pos.Z - SelectedFigure.OffsetParameter.m_dVertDist;
            }
        }
        /// <summary>
        /// Hoehenabstand bis zum aktuellem SelectedFigure
        /// </summary>
        private double DeltaHeightToSelectedFigure()
        {
            return SelectedFigure.DeltaHeightToSelectedFigure(Messure_Pos);
        }
        /// <summary>
        /// Gibt den Abstand auf DGM oder auf SelecteFigure
        /// </summary>
        public double DeltaHeight()
        {
            // Any set DGM takes precedence: a rover outside the DGM yields NaN here rather than a
            // height to the selected figure.
            if (DGM != null)
            {
                return DeltaHeightToDgm();
            }
            else
            {
                return DeltaHeightToSelectedFigure();
            }
        }
        /// <summary>
        /// Gibt den Abstand bis zum aktuellem SelectedFigure
        /// </summary>
        public double DistanceToSelectedFigure()
        {
            Point3D clGround_Pos = Messure_Pos;

            // Uses Messure_Pos, so in laser mode the distance is measured from the laser point
            // rather than the ground point.
            return SelectedFigure.DistanceToSelectedFigure(Messure_Pos);
        }
        /// <summary>
        /// Ändert die Seite von SelectedFigure
        /// </summary>
        public void ChangeSideOfSelectedFigure()
        {
            // The side change moves the reference geometry, so the rubberband is redrawn before
            // the document refresh.
            SelectedFigure.ChangeSideOfSelectedFigure();

            DrawRubberband();
            VD_Document.Redraw(true);
        }
        /// <summary>
        /// Gibt den Referenzpunkt, auf DGM immer mit z-Wert vom DGM
        /// </summary>
        public Point3D Ref_Point()
        {
            // On the DGM, the height always comes from the DGM and the vertical offset, while X
            // and Y come from the selected figure. Off the DGM, the figure alone decides.
            if (CheckIsRoverOnDGM() == true)
            {
                int nr = -1;
                Point3D geoRoverPos = Ground_Pos;
                // The return value is ignored because CheckIsRoverOnDGM just made the same call on
                // Ground_Pos. Only geoRoverPos.Z after the call is used.
                DGM.InterpolPktHoehe(geoRoverPos, ref nr);

                if (SelectedFigure.OffsetParameter.m_dVertDist != 0)
                {
                    geoRoverPos.Z = geoRoverPos.Z + SelectedFigure.OffsetParameter.m_dVertDist;
                }

                // Without a selected figure only a height exists, so X and Y are NaN.
                if (SelectedFigure.SelectedFigure == eSelectedFigure.None)
                {
                    return new Point3D(double.NaN, double.NaN, geoRoverPos.Z);
                }
                else
                {
                    Point3D RefPoint = SelectedFigure.RefPointSelectedFigure(Ground_Pos);
                    return new Point3D(RefPoint.X, RefPoint.Y, geoRoverPos.Z);
                }
            }
            else
            {
                // Off the DGM, the vertical offset is not added here and the figure's point is
                // returned as is.
                return SelectedFigure.RefPointSelectedFigure(Ground_Pos);
            }
        }
        /// <summary>
        ///  Einfügen eines neuen vdInsert
        /// </summary>
        public void Insert_Rover()
        {
            // Slope mode draws three parts, plus the laser insert when LaserAktiv is set.
            // Otherwise only Insert_Rover_1 runs, at Ground_Pos, where it picks the normal symbol
            // because SlopeAktiv is false.
            if (SlopeAktiv == true)
            {
                Insert_Rover_1(GNSS_Pos);
                Insert_Rover_2(Ground_Pos);
                Insert_Rod(GNSS_Pos, Ground_Pos);

                if (LaserAktiv == true)
                {
                    Insert_Laser(Laser_Pos);
                }
            }
            else
            {
                Insert_Rover_1(Ground_Pos);
            }

            // The marker goes to Messure_Pos, but its condition tests Ground_Pos against the DGM.
            if (DGM != null)
            {
                if (CheckIsRoverOnDGM() == true)
                {
                    Insert_DGM_Point(Messure_Pos);
                }
            }
        }
        /// <summary>
        ///  Einfügen eines neuen vdInsert, normale Position eines Rovers
        /// </summary>
        public void Insert_Rover_1(Point3D _Pos)
        {
            try
            {
                // The symbol follows SlopeAktiv, so the same method draws the upright rover at the
                // ground point or the tilted one at the GNSS point.
                if (SlopeAktiv == true)
                {
                    m_vdHDL_Rover1 = CL_aldenorVDRAW.BlockInsert_HDL(VD_Document, BlockSymbolRoverFilePath_Rover_Tilt, _Pos, 0.5, 0.0, "OBMENO-Maschine-Rover", null);
                }
                else
                {
                    m_vdHDL_Rover1 = CL_aldenorVDRAW.BlockInsert_HDL(VD_Document, BlockSymbolRoverFilePath_Rover_Normal, _Pos, 0.5, 0.0, "OBMENO-Maschine-Rover", null);
                }
                // The insert is found again by handle and exploded, and the resulting entities are
                // kept for Delete_Rover. Exceptions are swallowed, so a failure after
                // BlockInsert_HDL can leave a handle set while m_vdEnts_Rover1 keeps its old
                // value.
                vdInsert vdRover = (vdInsert)VD_Document.FindFromHandle(m_vdHDL_Rover1, typeof(vdInsert));

                m_vdEnts_Rover1 = vdRover.Explode();
                vdRover.Update();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Einfügen eines neuen vdInsert, schräge Position des Rovers
        /// </summary>
        public void Insert_Rover_2(Point3D _Pos)
        {
            try
            {
                m_vdHDL_Rover2 = CL_aldenorVDRAW.BlockInsert_HDL(VD_Document, BlockSymbolRoverFilePath_Ground, _Pos, 0.5, 0.0, "OBMENO-Maschine-Rover", null);
                // Same pattern as Insert_Rover_1, always with the ground symbol.
                vdInsert vdRover = (vdInsert)VD_Document.FindFromHandle(m_vdHDL_Rover2, typeof(vdInsert));

                m_vdEnts_Rover2 = vdRover.Explode();
                vdRover.Update();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Einfügen eines neuen vdInsert, der Stange
        /// </summary>
        public void Insert_Rod(Point3D _Pos_1, Point3D _Pos_2)
        {
            try
            {
                // The rod is a plain line, so only its handle is kept and m_vdEnts_Rod is not
                // filled here.
                m_vdHDL_Rod = CL_aldenorVDRAW.CreateLine(VD_Document, _Pos_1, _Pos_2, "OBMENO-Maschine-Rover", Color.Black, 0.03, null);
                vdLine vdLine = (vdLine)VD_Document.FindFromHandle(m_vdHDL_Rod, typeof(vdLine));

                if (vdLine != null)
                {
                    vdLine.PenColor.AlphaBlending = 90;

                    // A rod shorter than 0.25 in plan view is removed again, so a nearly vertical
                    // pole leaves only the two inserts drawn.
                    if (vdLine.StartPoint.Distance2D(vdLine.EndPoint) < 0.25)
                    {
                        Delete_Rod();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Einfügen eines neuen vdInsert, der Laser
        /// </summary>
        public void Insert_Laser(Point3D _Pos)
        {
            try
            {
                // Same pattern as the rover inserts, with the laser symbol and 0.25 in place of
                // 0.5.
                m_vdHDL_Laser = CL_aldenorVDRAW.BlockInsert_HDL(VD_Document, BlockSymbolRoverFilePath_Laser, _Pos, 0.25, 0.0, "OBMENO-Maschine-Rover", null);
                vdInsert vdLaser = (vdInsert)VD_Document.FindFromHandle(m_vdHDL_Laser, typeof(vdInsert));

                m_vdEnts_Laser = vdLaser.Explode();
                vdLaser.Update();
            }
            catch
            {
            }
        }
        /// <summary>
        ///  Einfügen eines neuen vdInsert
        /// </summary>
        public void Insert_DGM_Point(Point3D _Pos)
        {
            // The marker uses the measured X and Y but is placed at Z 0 regardless of the point's
            // height.
            m_vdHDL_DGM_PKT = CL_aldenorVDRAW.CreateCircleRing(VD_Document, new Point3D(_Pos.X, _Pos.Y, 0), 0.2, 0.1, "OBMENO-Maschine-Rover", Color.Green, VectorDraw.Professional.Constants.VdConstFill.VdFillModeSolid, false, Color.Red, null);
        }
        /// <summary>
        /// Löscht den vdInsert
        /// </summary>
        public void Delete_Rover()
        {
            // Exploded entities are erased first, then the inserts are deleted by handle, then the
            // rod, the laser and the DGM marker. Null checks let this run when parts were never
            // drawn.
            if (m_vdEnts_Rover1 != null)
            {
                m_vdEnts_Rover1.EraseAll();
                m_vdEnts_Rover1.RemoveAll();
            }

            if (m_vdEnts_Rover2 != null)
            {
                m_vdEnts_Rover2.EraseAll();
                m_vdEnts_Rover2.RemoveAll();
            }

            if (m_vdHDL_Rover1 != null)
            {
                CL_aldenorVDRAW.DeleteEntitiy(VD_Document, m_vdHDL_Rover1);
                m_vdHDL_Rover1 = null;
            }
            if (m_vdHDL_Rover2 != null)
            {
                CL_aldenorVDRAW.DeleteEntitiy(VD_Document, m_vdHDL_Rover2);
                m_vdHDL_Rover2 = null;
            }
            Delete_Rod();
            Delete_LaserX();
            if (m_vdHDL_DGM_PKT != null)
            {
                CL_aldenorVDRAW.DeleteEntitiy(VD_Document, m_vdHDL_DGM_PKT);
                m_vdHDL_DGM_PKT = null;
            }

            // Rod and laser deletion already call ClearEraseItems. This final call also covers the
            // rover inserts and the DGM marker deleted above.
            if(m_vdDocument != null)
                m_vdDocument.ClearEraseItems();
        }
        /// <summary>
        /// Löscht die Stange
        /// </summary>
        public void Delete_Rod()
        {
            if (m_vdEnts_Rod != null)
            {
                m_vdEnts_Rod.EraseAll();
                m_vdEnts_Rod.RemoveAll();
            }

            if (m_vdHDL_Rod != null)
            {
                CL_aldenorVDRAW.DeleteEntitiy(VD_Document, m_vdHDL_Rod);
                m_vdHDL_Rod = null;
            }

            if (m_vdDocument != null)
                m_vdDocument.ClearEraseItems();
        }
        /// <summary>
        /// Löscht den Blick
        /// </summary>
        public void Delete_LaserX()
        {
            if (m_vdEnts_Laser != null)
            {
                m_vdEnts_Laser.EraseAll();
                m_vdEnts_Laser.RemoveAll();
            }

            if (m_vdHDL_Laser != null)
            {
                CL_aldenorVDRAW.DeleteEntitiy(VD_Document, m_vdHDL_Laser);
                m_vdHDL_Laser = null;
            }

            if (m_vdDocument != null)
                m_vdDocument.ClearEraseItems();
        }
        /// <summary>
        /// erneuert in den vdInsert
        /// </summary>
        public void Update_Rover()
        {
            //Löschen all Rover Teile
            Delete_Rover();

            //Einfügen all Rover Teile
            Insert_Rover();

            //aktualisiert das Gummiband
            if (SelectedFigure.SelectedFigure != obmeno.SelectedObjects.eSelectedFigure.None)
            {
                // The rebuilt parts need the rubberband drawn again from the new Messure_Pos.
                // Without a selected figure, any old rubberband is removed instead.
                DrawRubberband();
            }
            else
            {
                ClearRubberband();
            }

            //Aktualisiert den Documente
            VD_Document.Redraw(true);
        }
        /// <summary>
        /// automatische Zoom auf Zentrum
        /// </summary>
        public void AutoZoomCenter()
        {
            // Recenters the view on the ground point only when that point leaves a box around the
            // current centre. The half-size box is shrunk to 0.8 on the shorter screen side and
            // widened by the aspect ratio minus that same shrink on the longer side.
            if (m_bAutoZoomCenter == true)
            {
                // World point and its view-space transform are both taken from the ground
                // position. The transformed point feeds the distance test and becomes the new
                // centre.
                gPoint clVectorDrawPoint_1 = new gPoint(Ground_Pos.X, Ground_Pos.Y, Ground_Pos.Z);
                // The world point is transformed into view space, so it can be compared with
                // ViewCenter and then assigned to it directly.
                gPoint viewCenterPkt = VD_Document.ActiveLayOut.World2ViewMatrix.Transform(clVectorDrawPoint_1);

                double dviewXEntfernung = Math.Abs(m_vdDocument.ActiveLayOut.ViewCenter.x - viewCenterPkt.x);
                double dviewYEntferung = Math.Abs(m_vdDocument.ActiveLayOut.ViewCenter.y - viewCenterPkt.y);

                double dviewSize = m_vdDocument.ActiveLayOut.ViewSize * 0.50;
                double dviewHVerhaeltnis = dviewSize;
                double dviewWVerhaeltnis = dviewSize;

                // Example: ViewSize 100 gives dviewSize 50. On a 1600 x 900 display, the height
                // limit is 40 and the width limit is 50 * 1600 / 900 = 88.89 minus (50 - 40),
                // giving 78.89.
                if (m_vdDocument.ActiveLayOut.DisplayWidth > m_vdDocument.ActiveLayOut.DisplayHeight)
                {
                    dviewHVerhaeltnis = dviewHVerhaeltnis * 0.8;
                    dviewWVerhaeltnis = dviewWVerhaeltnis * ((double)m_vdDocument.ActiveLayOut.DisplayWidth / (double)m_vdDocument.ActiveLayOut.DisplayHeight);

                    dviewWVerhaeltnis = dviewWVerhaeltnis - (dviewSize - dviewHVerhaeltnis);
                }
                else
                {
                    dviewWVerhaeltnis = dviewWVerhaeltnis * 0.8;
                    dviewHVerhaeltnis = dviewHVerhaeltnis * ((double)m_vdDocument.ActiveLayOut.DisplayHeight / (double)m_vdDocument.ActiveLayOut.DisplayWidth);

                    dviewHVerhaeltnis = dviewHVerhaeltnis - (dviewSize - dviewWVerhaeltnis);
                }

                // With the numbers above, the view recenters when the point is more than 78.89 off
                // horizontally or more than 40 off vertically; otherwise the view stays put.
                if ((dviewXEntfernung > dviewWVerhaeltnis) || (dviewYEntferung > dviewHVerhaeltnis))
                {
                    m_vdDocument.ActiveLayOut.ViewCenter = viewCenterPkt;
                }
            }
        }
        public void SetView(double dParRotation, SelectedObjects.View.eView eAktView)
        {
        }
        public void DrawSchnitt(Point3D _clPoint3D_1, Point3D _clPoint3D_2)
        {
        }
        public void ClearSchnitt()
        {
        }
        /// <summary>
        /// Erzeugt das Gummiband
        /// </summary>
        internal void DrawRubberband()
        {
            // Ref_Point() is evaluated on every call, so the rubberband end follows the current
            // DGM height and offset.
            SelectedFigure.DrawRubberband(Messure_Pos, Ref_Point());
        }
        /// <summary>
        /// Löscht das Gummiband
        /// </summary>
        internal void ClearRubberband()
        {
            SelectedFigure.DeleteRubberband();
        }
        /// <summary>
        /// prüft ob der Rover auf dem DGM ist
        /// </summary>
        internal bool CheckIsRoverOnDGM()
        {
            // Tests Ground_Pos, matching RoverIsOnDGM. Insert_Rover and Ref_Point use this result
            // to decide on DGM handling.
            if (DGM == null)
            {
                return false;
            }

            int nr = -1;
            Point3D geoRoverPos = Ground_Pos;

            if (DGM.InterpolPktHoehe(geoRoverPos, ref nr) == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
