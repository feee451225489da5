/*
 * Models an excavator as a set of blocks in a VectorDraw document and keeps it in step with
 * incoming sensor data. Initialize stores the document and block paths and measures each carriage
 * block once to get its scale divisors; it has to run before the drawing methods, which use the
 * document it stores. DataChange normalizes the angles and stores them in the shared
 * m_cl_ExcavatorPositions object. CalculateALL then chains positions from the GNSS antenna to the
 * rotation center, the boom bolt, the boom, the quick hitch and the attachment, ending at the
 * reference point. Update_Excavator deletes and reinserts every part, redraws the rubberband and
 * view, and the optional DGM or selected figure supplies height differences and the rubberband
 * target.
 */
using System;
using System.Collections.Generic;
using aldenor.DGM_VD;
using aldenor.GEO;
using aldenor.VDRAW;
using obmeno.Excavator.Attachment;
using obmeno.Excavator.Boom;
using obmeno.Excavator.QuickHitch;
using obmeno.SelectedObjects;
using obmeno.Util;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using obmeno.SelectedObjects.View;

namespace obmeno.Excavator
{
    /// <summary>
    /// Only one object exists, reached through the static Instance field. The private constructor
    /// creates just the selected-figure helper, and Initialize sets up everything else.
    /// </summary>
    public class Cl_Excavator : IExcavator
    {
        /// <summary>
        /// Added through AngleHelper.NormalizeAngle to the heading in
        /// Calculate_Excavator_GNSS_To_RotationCenter before the offset is rotated.
        /// </summary>
        internal static readonly double VD_HeadingOffset = 180d;

        #region Clipdistanz zum DGM

        /// <summary>
        /// Backed by m_dClipDistBack, which starts at 1; ClipDistanceFront below works the same way
        /// with m_dClipDistFront.
        /// </summary>
        public double ClipDistanceBack
        {
            get { return m_dClipDistBack; }
            set { m_dClipDistBack = value; }
        }

        public double ClipDistanceFront
        {
            get { return m_dClipDistFront; }
            set { m_dClipDistFront = value; }
        }

        #endregion Clipdistanz zum DGM

        #region DGM

        /// <summary>
        /// Null until Set_DGM is called, and Initialize sets it back to null. While it is null, the
        /// DGM checks return false or NaN and DeltaHeight uses the selected figure instead.
        /// </summary>
        internal CL_dorvoVioRAW m_clSelectedDGM;

        public CL_dorvoVioRAW DGM
        {
            get { return m_clSelectedDGM; }
            private set { m_clSelectedDGM = value; }
        }

        /// <summary>
        /// Shared state for the whole machine: GNSS position, angles, rotation center, boom bolt
        /// and reference point. It is handed to the boom, quick hitch, attachment and view helpers,
        /// so they read and write the same object this class does.
        /// </summary>
        internal obmenoExcavatorPositions m_cl_ExcavatorPositions = new obmenoExcavatorPositions();


        #endregion DGM

        #region Figur die Verfolgt werden soll

        /// <summary>
        /// Tracks the figure the machine follows. It draws the rubberband and gives the reference
        /// point and offsets used by Ref_Point and the height methods.
        /// </summary>
        internal CL_SelectedFigure m_clSelectedFigure;

        public CL_SelectedFigure SelectedFigure
        {
            get { return m_clSelectedFigure; }
            private set { m_clSelectedFigure = value; }
        }

        #endregion Figur die Verfolgt werden soll

        #region VD

        /// <summary>
        /// Each carriage has a handle to its current block insert and a collection holding that
        /// insert. Both are replaced on every update, because updating means delete and insert
        /// again.
        /// </summary>
        internal vdHandle m_vdHDL_UnderCarriage = null;
        internal vdEntities m_vdEnts_UnderCarriage = null;
        internal vdHandle m_vdHDL_UpperCarriage = null;
        internal vdEntities m_vdEnts_UpperCarriage = null;
        /// <summary>
        /// Handles of the three sphere markers drawn by Insert_Pos_Bolt; Delete_Pos_Bolt sets them
        /// back to null.
        /// </summary>
        internal vdHandle m_vd_HDL_RefPoint_GNSS = null;
        internal vdHandle m_vd_HDL_RefPoint_RotationCenter = null;
        internal vdHandle m_vd_HDL_RefPoint_BoomBolt = null;

        private vdDocument m_vdDocument;

        internal Dictionary<Int32, Cl_Attachment> m_DicAttachment = null;


        private VectorDraw.Professional.vdObjects.vdDocument VD_Document
        {
            get { return m_vdDocument; }
            set { m_vdDocument = value; }
        }

        #endregion VD

        #region Layout

       

        /// <summary>
        /// Full block file paths, built in Initialize by combining the base folder with each file
        /// name.
        /// </summary>
        internal string m_csBlockUnderCarriage = string.Empty;
        internal string m_csBlockUpperCarriage = string.Empty;
        internal string m_csBlockBoom_Mono = string.Empty;
        internal string m_csBlockBoom_Norm = string.Empty;
        internal string m_csBlockQuickHitch = string.Empty;

        #endregion Layout

        #region AutoZoom

        /// <summary>
        /// Read by AutoZoomCenter and passed to the view helper; Initialize sets it to true.
        /// </summary>
        bool m_bAutoZoomCenter;

        public bool AutoZoomToCenter
        {
            get { return m_bAutoZoomCenter; }
            set { m_bAutoZoomCenter = value; }
        }

        #endregion AutoZoom

        #region Selektion anzeigen

        bool m_bShowRubberband;

        public bool ShowRubberband
        {
            get { return m_bShowRubberband; }
            set { m_bShowRubberband = value; }
        }

        #endregion Selektion anzeigen

        #region DGM Höhe

        bool m_bExcavatorIsOnDgm;
        internal vdHandle m_vdHDL_DGM_PKT = null;

        /// <summary>
        /// Behaves like CheckIsExcavatorOnDGM. It returns false without a DGM, and otherwise
        /// returns whether the terrain height can be interpolated at the reference point. It works
        /// on a clone, so the stored reference point keeps its Z.
        /// </summary>
        public bool ExcavatorIsOnDGM
        {
            get
            {
                // n starts at -1 and is passed by reference to InterpolPktHoehe; its value after
                // the call is not read here.
                int n = -1;
                Point3D pPkt3d = m_cl_ExcavatorPositions.Pos_ExcavatorReference.Clone();

                if (DGM != null)
                    return DGM.InterpolPktHoehe(pPkt3d, ref n);
                else return false;
            }
        }
        #endregion DGM Höhe

        #region View

        /// <summary>
        /// Decides which parts are drawn. In the Lengthwise view both carriage insert methods
        /// return without drawing anything.
        /// </summary>
        eView m_eView;
        public eView View
        {
            get { return m_eView; }
            set { m_eView = value; }
        }

        #endregion View

        /// <summary>
        /// Moves the camera, either to a newly chosen view (ChangeToView) or after each update
        /// (UpdateView).
        /// </summary>
        obmenoExcavatorView m_cl_ExcavatorView = new obmenoExcavatorView();

        #region AttachmentType

        /// <summary>
        /// Initialize sets this to Unkown; the setter stores whatever the caller passes.
        /// </summary>
        Attachment.eAttachmentType m_e_AttachmentType;

        public Attachment.eAttachmentType AttachmentType
        {
            get { return m_e_AttachmentType; }
            set { m_e_AttachmentType = value; }
        }
        #endregion Properties

        #region Excavator Daten

        /// <summary>
        /// Initialize replaces this object with the caller's dimensions and then writes the
        /// measured block sizes into it. Those sizes are later used as the scale divisors.
        /// </summary>
        public CL_ExcavatorDimensions ExcavatorDimensions
        {
            get { return m_cl_ExcavatorDimensions; }
            set { m_cl_ExcavatorDimensions = value; }
        }

        public CL_ExcavatorAttributes ExcavatorAttributes
        {
            get { return m_cl_ExcavatorAttributes; }
            set { m_cl_ExcavatorAttributes = value; }
        }

        /// <summary>
        /// The point CalculateALL takes from the attachment. It is the start of the rubberband and
        /// the point used for the DGM and figure heights.
        /// </summary>
        public Point3D Pos_ExcavatorReference
        {
            get { return m_cl_ExcavatorPositions.Pos_ExcavatorReference; }
        }

        #endregion Excavator Daten


        #region Konstruktor

        public static readonly Cl_Excavator Instance = new Cl_Excavator();

        /// <summary>
        /// The selected figure is created here so the offset and figure methods can use it before
        /// Initialize has run.
        /// </summary>
        private Cl_Excavator()
        {
            m_clSelectedFigure = new CL_SelectedFigure();
        }

        private CL_ExcavatorDimensions m_cl_ExcavatorDimensions = new CL_ExcavatorDimensions();
        private CL_ExcavatorAttributes m_cl_ExcavatorAttributes = new CL_ExcavatorAttributes();

        /// <summary>
        /// Default part helpers. Initialize sets up the boom and quick hitch with their data, and
        /// replaces the attachment with the caller's object.
        /// </summary>
        private IBoom m_cl_Boom = new Cl_Boom();
        private IQuickHitch m_cl_QuickHitch = new Cl_QuickHitch();
        private IAttachment m_cl_Attachment = new Cl_Attachment();

        internal double m_dClipDistBack = 1;
        internal double m_dClipDistFront = 1;

        /// <summary>
        /// Becomes the alpha-blending byte on the pen of both carriage inserts.
        /// </summary>
        private int m_n_Transparency = 180;
        /// <summary>
        /// Layer used for the carriage blocks and the bolt sphere markers.
        /// </summary>
        internal string m_cs_Layer_Excavator = "OBMENO-Maschine-Excavator";
        #endregion Konstruktor

        #region Initialize

        /// <summary>
        /// The order matters here. The document is stored first because every later step draws into
        /// it. View is set to Start_3D before the carriages are measured, because in the Lengthwise
        /// view the insert methods return without inserting and there would be nothing to measure.
        /// The attachment is assigned before Calculate_Excavator because CalculateALL calls its
        /// Calculate. The last two calls compute and draw the first frame.
        /// </summary>
        public void Initialize(
            string _BasePath_Blocks,
            string _csBlockUnderCarriage,
            string _csBlockUpperrCarriage,
            string _csBlockBoom_Mono,
            string _csBlockBoom_Norm,
            string _csBlockQuickHitch,
            vdDocument _vdDocument,
            Dictionary<int,IBoomSegment> _DicBoom,
            CL_ExcavatorDimensions _CL_ExcavatorDimensions,
            CL_ExcavatorAttributes _CL_ExcavatorAttributes,
            CL_QuickHitchDimensions _CL_QuickHitchDimensions,
            Attachment.Cl_Attachment _cl_Attachment)
        {
            m_e_AttachmentType = Attachment.eAttachmentType.Unkown;
            // PickSize 30 widens the pick box for every later selection in this document.
            VD_Document = _vdDocument;
            // PickBox setzen
             VD_Document.GlobalRenderProperties.PickSize = 30;

            // Baggerdaten Laden
            m_csBlockUnderCarriage = System.IO.Path.Combine(
                _BasePath_Blocks,
                _csBlockUnderCarriage);

            m_csBlockUpperCarriage = System.IO.Path.Combine(
                _BasePath_Blocks,
                _csBlockUpperrCarriage);

            m_csBlockBoom_Mono = System.IO.Path.Combine(
                _BasePath_Blocks,
                _csBlockBoom_Mono);

            m_csBlockBoom_Norm = System.IO.Path.Combine(
                _BasePath_Blocks,
                _csBlockBoom_Norm);

            m_csBlockQuickHitch = System.IO.Path.Combine(
                _BasePath_Blocks,
                _csBlockQuickHitch);


            // Variablen initialisieren
            AutoZoomToCenter = true;
            this.View = eView.Start_3D;
            DGM = null;
            // Set_Offset runs before the selected figure gets its document on the next line, which
            // is why Set_Offset assigns the document itself when it finds none.
            Set_Offset(0, 0);
            m_clSelectedFigure.VD_Document = _vdDocument;

            m_cl_ExcavatorPositions.Initialize();

            ExcavatorDimensions = _CL_ExcavatorDimensions;
            ExcavatorAttributes = _CL_ExcavatorAttributes;

            // The carriage measurement must come before Calculate_Excavator and Update_Excavator.
            // Those inserts divide the configured sizes by the measured ones, so the divisors have
            // to exist first.
            Initialize_UpperCarriage_Plane();
            Initialize_UnderCarriage();
            Initialize_UpperCarriage();
            m_cl_Boom.Initialize(_DicBoom, VD_Document);
            m_cl_QuickHitch.Initialize(_CL_QuickHitchDimensions, m_csBlockQuickHitch, VD_Document);
            m_cl_Attachment = _cl_Attachment;


            Calculate_Excavator();
            Update_Excavator();
        }

        private void Initialize_UpperCarriage_Plane()
        {
            
        }

        /// <summary>
        /// Inserts the block unscaled at the origin (init mode), reads its bounding box and deletes
        /// it again, so only the measured size remains.
        /// </summary>
        private void Initialize_UnderCarriage()
        {
            Delete_UnderCarriage();
            Insert_UnderCarriage(true);
            var a_Box = m_vdEnts_UnderCarriage.GetBoundingBox(false, false);

            // The box's Width becomes the depth divisor, Thickness the height divisor and Height
            // the width divisor. For example, a measured Width of 3.0 with Depth_UnderCarriage 4.5
            // later gives a depth scale of 1.5.
            ExcavatorDimensions.m_d_Scale_Depth_UnderCarriage = a_Box.Width;
            ExcavatorDimensions.m_d_Scale_Height_UnderCarriage = a_Box.Thickness;
            ExcavatorDimensions.m_d_Scale_Width_UnderCarriage = a_Box.Height;
            Delete_UnderCarriage();
        }

        /// <summary>
        /// Does the same measurement as Initialize_UnderCarriage, for the upper carriage block.
        /// </summary>
        private void Initialize_UpperCarriage()
        {
            Delete_UpperCarriage();
            Insert_UpperCarriage(true);
            var a_Box = m_vdEnts_UpperCarriage.GetBoundingBox(false, false);

            ExcavatorDimensions.m_d_Scale_Depth_UpperCarriage = a_Box.Width;
            ExcavatorDimensions.m_d_Scale_Height_UpperCarriage = a_Box.Thickness;
            ExcavatorDimensions.m_d_Scale_Width_UpperCarriage = a_Box.Height;
            Delete_UpperCarriage();
        }
        #endregion Initialize

        #region Set Data

        /// <summary>
        /// Setzt den DGM
        /// </summary>
        /// <param name="_CL_DorvoVioRAW"></param>
        public void Set_DGM(CL_dorvoVioRAW _CL_DorvoVioRAW)
        {
            // Only stores the model. Nothing is redrawn until the next calculation or update reads
            // it.
            DGM = _CL_DorvoVioRAW;
        }

        /// <summary>
        /// Setzt die zu verfolgende Figur
        /// </summary>
        /// <param name="_vdHandle"></param>
        public void Set_Selected_Figure(vdHandle _vdHandle)
        {
            // Gives the figure helper the document in case it has none yet, so it can draw. The
            // rubberband is then redrawn from the reference point to the new Ref_Point before the
            // single Redraw.
            if (SelectedFigure.VD_Document == null)
                SelectedFigure.VD_Document = VD_Document;

            SelectedFigure.Set_SelectedFigure(_vdHandle);
            DrawRubberband();
            VD_Document.Redraw(true);
        }
        /// <summary>
        /// Löscht die zu verfolgende Figur
        /// </summary>
        public void Clear_Selected_Figure()
        {
            // Clears the figure and removes its rubberband. The same document guard as in
            // Set_Selected_Figure comes first.
            if (SelectedFigure.VD_Document == null)
                SelectedFigure.VD_Document = VD_Document;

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


        #endregion Set Data

        #region Offsets

        /// <summary>
        /// Setzt die Verschiebung zur zu verfolgenden Figur
        /// </summary>
        /// <param name="_dHorizontalDistance"></param>
        /// <param name="_dVerticalDistance"></param>
        public void Set_Offset(double _dHorizontalDistance, double _dVerticalDistance)
        {
            // The offsets are always stored. The figure's offset geometry is only recomputed, and
            // the rubberband only redrawn, when a figure is selected; otherwise the values wait
            // for the next selection.
            if (SelectedFigure.VD_Document == null)
                SelectedFigure.VD_Document = VD_Document;

            // m_dVertDist is also read by Ref_Point and DeltaHeightToDgm, so changing it moves the
            // DGM-based height result as well.
            SelectedFigure.OffsetParameter.m_dHorizDist = _dHorizontalDistance;
            SelectedFigure.OffsetParameter.m_dVertDist = _dVerticalDistance;

            if (SelectedFigure.SelectedFigure != eSelectedFigure.None)
            {
                SelectedFigure.ChangeOffsetOfSelectedFigure();
                DrawRubberband();
                VD_Document.Redraw(true);
            }
        }

        /// <summary>
        /// Löscht die Verschiebung zur zu verfolgenden Figur
        /// </summary>
        public void Clear_Offset()
        {
            // Sets both offsets to 0, with the same redraw rule as Set_Offset.
            if (SelectedFigure.VD_Document == null)
                SelectedFigure.VD_Document = VD_Document;

            SelectedFigure.OffsetParameter.m_dHorizDist = 0;
            SelectedFigure.OffsetParameter.m_dVertDist = 0;

            if (SelectedFigure.SelectedFigure != eSelectedFigure.None)
            {
                SelectedFigure.ChangeOffsetOfSelectedFigure();
                DrawRubberband();
                VD_Document.Redraw(true);
            }
        }

        public double HorizontalOffset
        {
            get { return SelectedFigure.OffsetParameter.m_dHorizDist; }
        }

        public double VerticalOffset
        {
            get { return SelectedFigure.OffsetParameter.m_dVertDist; }
        }

        #endregion Offsets

        #region AutoZoom

        /// <summary>
        /// Zoomt Immer auf die aktuelle Position des Rovers
        /// </summary>
        public void AutoZoomCenter()
        {
            // Does nothing unless AutoZoomToCenter is set. It moves the view center to the
            // reference point only when that point has drifted far enough from the current center.
            if (m_bAutoZoomCenter)
            {
                // Copies the reference point into a VectorDraw gPoint so it can go through the
                // layout's World2ViewMatrix.
                gPoint pVdPoint = new gPoint(
                    m_cl_ExcavatorPositions.Pos_ExcavatorReference.X,
                    m_cl_ExcavatorPositions.Pos_ExcavatorReference.Y,
                    m_cl_ExcavatorPositions.Pos_ExcavatorReference.Z);

                // The reference point transformed by World2ViewMatrix feeds the distance check and
                // becomes the new centre.
                gPoint pt = VD_Document.ActiveLayOut.World2ViewMatrix.Transform(pVdPoint);


                double dDiffX = Math.Abs(m_vdDocument.ActiveLayOut.ViewCenter.x - pt.x);
                double dDiffY = Math.Abs(m_vdDocument.ActiveLayOut.ViewCenter.y - pt.y);

                // Both limits start at half of ViewSize and are then shaped by the display's
                // aspect ratio.
                double Ym = m_vdDocument.ActiveLayOut.ViewSize * 0.5;
                double dX = Ym;
                double dY = Ym;

                // Landscape example: ViewSize 100 on a 1600 x 800 display gives Ym 50, dX 40, dY
                // 50·2 = 100, then dY = 100 − (50 − 40) = 90. The view is recentered when dDiffX
                // exceeds 90 or dDiffY exceeds 40.
                if (m_vdDocument.ActiveLayOut.DisplayWidth > m_vdDocument.ActiveLayOut.DisplayHeight)
                {
                    dX *= 0.8;
                    dY *= m_vdDocument.ActiveLayOut.DisplayWidth / (double)m_vdDocument.ActiveLayOut.DisplayHeight;
                    dY -= Ym - dX;
                }
                else
                {
                    // Portrait example: ViewSize 100 on an 800 x 1600 display gives dY 40, dX 50·2
                    // = 100, then dX = 100 − (100 − 40) = 40. The view is recentered when either
                    // difference exceeds 40.
                    dY *= 0.8;
                    dX *= m_vdDocument.ActiveLayOut.DisplayHeight / (double)m_vdDocument.ActiveLayOut.DisplayWidth;
                    dX -= m_vdDocument.ActiveLayOut.ViewSize - dY;
                }

                // The horizontal difference is compared with dY and the vertical one with dX.
                if (dDiffX > dY || dDiffY > dX)
                {
                    // The new center is the transformed view-space point, not the world point.
                    m_vdDocument.ActiveLayOut.ViewCenter = pt;
                }
            }
        }

        #endregion AutoZoom

        #region Sektion

        public void DrawSchnitt(Point3D _clPoint3D_1, Point3D _clPoint3D_2)
        {
        }

        public void ClearSchnitt()
        {
        }

        #endregion Sektion

        #region View

        /// <summary>
        /// Stores the view and passes the stored heading to the view helper. UpdateView passes
        /// BoomBolt.Direction instead, which CalculateALL copies from the normalized heading.
        /// </summary>
        public void ChangeToView(eView _e)
        {
            this.View = _e;
            m_cl_ExcavatorView.Set_View(
                m_cl_ExcavatorPositions.Heading,
                View,
                AutoZoomToCenter,
                m_cl_ExcavatorPositions,
                VD_Document);
        }

        public void UpdateView()
        {
            m_cl_ExcavatorView.Update_View(
                m_cl_ExcavatorPositions.BoomBolt.Direction,
                View,
                AutoZoomToCenter,
                m_cl_ExcavatorPositions,
                VD_Document);
        }
        #endregion View

        #region Rubberband

        /// <summary>
        /// Draws from the machine's reference point to Ref_Point. Ref_Point can have NaN X and Y
        /// when the machine is on the DGM with no figure selected.
        /// </summary>
        internal void DrawRubberband()
        {
            SelectedFigure.DrawRubberband(m_cl_ExcavatorPositions.Pos_ExcavatorReference, Ref_Point());
        }

        internal void ClearRubberband()
        {
            SelectedFigure.DeleteRubberband();
        }

        #endregion Rubberband

        #region Prüft ob Excavator auf DGM ist

        /// <summary>
        /// Same test as ExcavatorIsOnDGM. Interpolating on a clone keeps the stored reference point
        /// unchanged.
        /// </summary>
        internal bool CheckIsExcavatorOnDGM()
        {
            if (DGM == null)
                return false;

            int n = -1;
            Point3D pPkt3d = m_cl_ExcavatorPositions.Pos_ExcavatorReference.Clone();
            return DGM.InterpolPktHoehe(pPkt3d, ref n);
        }

        #endregion Prüft ob Excavator auf DGM ist

        #region Datenverarbeitung
        /// <summary>
        /// Every angle is normalized before it is stored. The heading is converted by GetHeading,
        /// and the second carriage angle is also inverted, as its inline remark states. The order
        /// then runs positions, boom, quick hitch, attachment, calculation. With Draw false the
        /// machine is calculated but not redrawn, yet the bolt markers are still refreshed.
        /// </summary>
        public void DataChange(
            aldenor.GEO.Point3D _clNewGNSSPos,
            double _dNewHeading,
            double _dUpperCarrage_Crosswise,
            double _dUpperCarrage,
            double _dSwiffelSensor,
            double _dBoom_1,
            double _dBoom_2,
            double _dBoom_3,
            double _dBoom_4,
            double _dBoom_5 ,
            double _dQuickHitch, bool Draw)
        {
            double n_Heading = double.IsNaN(_dNewHeading) ? 090.0 : AngleHelper.NormalizeAngle(_dNewHeading, 0);
            double n_Rotation = AngleHelper.InvertRotation(AngleHelper.NormalizeAngle(_dUpperCarrage_Crosswise, 0));
            m_cl_ExcavatorPositions.DataChange(
                _clNewGNSSPos,
                GetHeading(_dNewHeading),
                AngleHelper.NormalizeAngle(_dUpperCarrage_Crosswise, 0),
                AngleHelper.InvertRotation(AngleHelper.NormalizeAngle(_dUpperCarrage, 0)),// MIt Absicht umgedreht !!!!
                _dSwiffelSensor);

            m_cl_Boom.DataChange(
                AngleHelper.NormalizeAngle(_dBoom_1, 0),
                AngleHelper.NormalizeAngle(_dBoom_2, 0),
                AngleHelper.NormalizeAngle(_dBoom_3, 0),
                AngleHelper.NormalizeAngle(_dBoom_4, 0),
                AngleHelper.NormalizeAngle(_dBoom_5, 0)
                );
            
           m_cl_QuickHitch.DataChange(
                AngleHelper.NormalizeAngle(_dQuickHitch, 0)
                );

            // The attachment receives 0 and the quick hitch's inclination. That inclination is
            // read after m_cl_QuickHitch.DataChange, so it already reflects this update.
            m_cl_Attachment.DataChange(
                0d,
                m_cl_QuickHitch.Inclination
                );

            Calculate_Excavator();
            if (Draw)
            {
                Update_Excavator();
            }
            // Runs whether or not Draw is set, so the GNSS, rotation-center and boom-bolt markers
            // always follow the latest calculation.
            Update_Pos_Bolt();
        }

        /// <summary>
        /// Only the GNSS position changes; heading, carriage, boom and quick hitch keep their last
        /// values. The machine is recalculated and drawn at the new place.
        /// </summary>
        public void DataChange(aldenor.GEO.Point3D _clNewGNSSPos)
        {
            m_cl_ExcavatorPositions.Pos_GNSS = _clNewGNSSPos;
            Calculate_Excavator();
            Update_Excavator();
            Update_Pos_Bolt();
        }

        /// <summary>
        /// A missing (NaN) heading gives 90. Otherwise the sensor heading is inverted and then
        /// normalized against the sum of the three heading offsets from the dimensions
        /// (boom-to-GNSS, transformation rotation and meridian convergence).
        /// </summary>
        private double GetHeading(double _dNewHeading)
        {
            if (double.IsNaN(_dNewHeading))
                return 90d;

            // Umrechnung des Messkopf in global mit Magnetnordens und automatischen Korrektur
            double dOffset = AngleHelper.NormalizeAngle(
                m_cl_ExcavatorDimensions.Offset_Boom_GNSS +
                m_cl_ExcavatorDimensions.Offset_Transformation_Rotation +
                m_cl_ExcavatorDimensions.Offset_Transformation_MeridianConvergence, 0.0);

            double dHeadingResponse = AngleHelper.InvertRotation(_dNewHeading);

            return AngleHelper.NormalizeAngle(dHeadingResponse, dOffset);
        }
        #endregion Datenverarbeitung

        #region Zeichenfunktionen
        #region Berechnungen
        /// <summary>
        /// Kept as a single entry point so DataChange and Initialize both reach CalculateALL.
        /// </summary>
        private void Calculate_Excavator()
        {
            CalculateALL();
        }

        /// <summary>
        /// Only Z of the configured distance is negated here, while CalculateALL negates all three.
        /// The result is stored in m_cl_ExcavatorPositions.RotationCenter and also returned.
        /// </summary>
        private Cl_Bolt Calculate_Excavator_GNSS_To_RotationCenter(
            double _Inclination,
            double _Torsion,
            double _Heading)
        {
            Point3D Distance = new Point3D(m_cl_ExcavatorDimensions.Distance_X_GNSS_To_RotationCenter,
                m_cl_ExcavatorDimensions.Distance_Y_GNSS_To_RotationCenter,
                m_cl_ExcavatorDimensions.Distance_Z_GNSS_To_RotationCenter * -1);

            Point3D DistOffset = CalculateGlobalPoint(
                m_cl_ExcavatorPositions.Pos_GNSS,
                _Inclination,
                _Torsion,
                AngleHelper.NormalizeAngle(_Heading, VD_HeadingOffset),
                Distance);

            Point3D Pos_RotationCenter_NICHT_VERWENDEN = new Point3D(m_cl_ExcavatorPositions.Pos_GNSS.Clone());
            Pos_RotationCenter_NICHT_VERWENDEN.Add(DistOffset.Clone());

            return m_cl_ExcavatorPositions.RotationCenter = new Cl_Bolt(new Point3D(), _Heading, _Torsion,
            DistOffset.Clone());
        }

        /// <summary>
        /// Rotates the rotation-center-to-boom-bolt distance about the origin with the center's
        /// torsion and direction. The resulting offset is stored in
        /// m_cl_ExcavatorPositions.BoomBolt, which is also returned, together with the center's
        /// global position.
        /// </summary>
        private Cl_Bolt Calculate_Excavator_RotationCenter_To_BoomBolt(
            Cl_Bolt _RotationCenter,
            double _Inclination)
        {
            Point3D Distance = new Point3D(m_cl_ExcavatorDimensions.Distance_X_RotationCenter_To_BoomBolt,
                m_cl_ExcavatorDimensions.Distance_Y_RotationCenter_To_BoomBolt,
                m_cl_ExcavatorDimensions.Distance_Z_RotationCenter_To_BoomBolt);

            Point3D DistOffset = CalculateGlobalPoint(
                new Point3D(),
                _Inclination,
                _RotationCenter.Torsion,
                AngleHelper.NormalizeAngle(_RotationCenter.Direction, 0),
                Distance);

            return m_cl_ExcavatorPositions.BoomBolt = new Cl_Bolt(DistOffset.Clone(),
                _RotationCenter.Direction,
                _RotationCenter.Torsion,
                _RotationCenter.Position_Global);
        }

        /// <summary>
        /// InterpolPktHoehe writes the terrain height into the Z of the copy it is given, so the
        /// difference is the reference height minus the terrain height minus the vertical offset.
        /// NaN is returned when there is no DGM or the point lies outside it.
        /// </summary>
        private double DeltaHeightToDgm()
        {
            if (DGM == null)
                return double.NaN;

            Point3D pExcavatorPos = m_cl_ExcavatorPositions.Pos_ExcavatorReference.Clone();

            int n = -1;
            if (!DGM.InterpolPktHoehe(pExcavatorPos, ref n))
                return double.NaN;

            // Example: reference Z 102.30, terrain Z 101.80 and vertical offset 0.20 give 0.30.
            return m_cl_ExcavatorPositions.Pos_ExcavatorReference.Z - pExcavatorPos.Z - SelectedFigure.OffsetParameter.m_dVertDist;
        }

        /// <summary>
        /// Delegates to the figure, which measures from the reference point.
        /// </summary>
        private double DeltaHeightToSelectedFigure()
        {
            return SelectedFigure.DeltaHeightToSelectedFigure(m_cl_ExcavatorPositions.Pos_ExcavatorReference);
        }

        /// <summary>
        /// Once a DGM is set it always wins. If the machine is outside the DGM the result is NaN,
        /// and the selected figure is not used as a fallback.
        /// </summary>
        public double DeltaHeight()
        {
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
        /// Passes a clone so the figure cannot change the stored reference point.
        /// </summary>
        public double DistanceToSelectedFigure()
        {
            return SelectedFigure.DistanceToSelectedFigure(m_cl_ExcavatorPositions.Pos_ExcavatorReference.Clone());
        }

        /// <summary>
        /// Switches the side of the followed figure, then redraws the rubberband to the new
        /// Ref_Point.
        /// </summary>
        public void ChangeSideOfSelectedFigure()
        {
            SelectedFigure.ChangeSideOfSelectedFigure();
            DrawRubberband();
            VD_Document.Redraw(true);
        }

        /// <summary>
        /// On the DGM, Z is the terrain height at the reference point plus the vertical offset.
        /// Example: terrain 101.8 and offset 0.5 give Z 102.3. X and Y come from the figure, or are
        /// NaN when no figure is selected. Off the DGM, the figure's reference point is returned
        /// unchanged.
        /// </summary>
        public Point3D Ref_Point()
        {
            if (CheckIsExcavatorOnDGM())
            {
                int n = -1;
                Point3D pPkt3d = m_cl_ExcavatorPositions.Pos_ExcavatorReference.Clone();
                // Interpolation writes the terrain height into the Z of this copy.
                DGM.InterpolPktHoehe(pPkt3d, ref n);

                if (SelectedFigure.OffsetParameter.m_dVertDist != 0)
                    pPkt3d.Z = pPkt3d.Z + SelectedFigure.OffsetParameter.m_dVertDist;

                if (SelectedFigure.SelectedFigure == eSelectedFigure.None)
                    return new Point3D(double.NaN, double.NaN, pPkt3d.Z);
                else
                {
                    Point3D p3d = SelectedFigure.RefPointSelectedFigure(m_cl_ExcavatorPositions.Pos_ExcavatorReference);
                    return new Point3D(p3d.X, p3d.Y, pPkt3d.Z);
                }
            }
            else
                return SelectedFigure.RefPointSelectedFigure(m_cl_ExcavatorPositions.Pos_ExcavatorReference);
        }
        #endregion Berechnungen

        #region Draw Einsetzen
        /// <summary>
        /// Inserts the parts in chain order. Insert_Attachment overwrites the reference point, so
        /// the DGM check and the DGM marker that follow use the attachment's Bolt_2 position.
        /// </summary>
        public void Insert_Excavator()
        {
            Insert_UnderCarriage();
            Insert_UpperCarriage();
            Insert_Boom();
            Insert_QuickHitch();
            Insert_Attachment();
            if (DGM != null && CheckIsExcavatorOnDGM())
                Insert_DGM_Point(m_cl_ExcavatorPositions.Pos_ExcavatorReference);
        }

        /// <summary>
        /// Lengthwise returns before anything is inserted. The other listed views, and any eView
        /// value not listed, go on to insert the block.
        /// </summary>
        internal void Insert_UnderCarriage(bool _b_Init = false)
        {
            switch (View)
            {
                case eView.Start_3D:
                case eView.Top:
                case eView.Top_Forward:
                case eView.Crosswise:
                    break;

                case eView.Lengthwise:
                    return;
            }

            // Created again when missing, because the delete helper receives the collection by
            // ref.
            if (m_vdEnts_UnderCarriage == null) m_vdEnts_UnderCarriage = new vdEntities();

            // Element einfügen
            try
            {
                // In init mode the block is inserted at scale 1 so its raw size can be measured.
                // Otherwise each axis is the configured size divided by the measured size, for
                // example depth 4.5 / 3.0 = 1.5.
                if (_b_Init)
                    m_vdHDL_UnderCarriage = obmenoExcavatorUtil.Insert_Element_PosZero(
                        VD_Document,
                        m_csBlockUnderCarriage,
                        1d,
                        1d,
                        1d,
                        m_cs_Layer_Excavator,
                        null);
                else
                    m_vdHDL_UnderCarriage = obmenoExcavatorUtil.Insert_Element_PosZero(
                        VD_Document,
                        m_csBlockUnderCarriage,
                        ExcavatorDimensions.Depth_UnderCarriage / ExcavatorDimensions.m_d_Scale_Depth_UnderCarriage,
                        ExcavatorDimensions.Width_UnderCarriage / ExcavatorDimensions.m_d_Scale_Width_UnderCarriage,
                        ExcavatorDimensions.Height_UnderCarriage / ExcavatorDimensions.m_d_Scale_Height_UnderCarriage,
                        m_cs_Layer_Excavator,
                        null);

                // Looks the new insert up by its handle to set a black pen, alpha 180 and
                // position-based blending before adding it to the collection.
                vdInsert vd_HDL_UnderCarriage = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_UnderCarriage, typeof(vdInsert));

                vd_HDL_UnderCarriage.PenColor.FromSystemColor(System.Drawing.Color.Black);
                vd_HDL_UnderCarriage.PenColor.AlphaBlending = (byte)m_n_Transparency;
                vd_HDL_UnderCarriage.TransparencyMethod = vdFigure.TransparencyMethodEnum.PositionBasedBlending;

                m_vdEnts_UnderCarriage.AddItem(vd_HDL_UnderCarriage);

                // In init mode the method stops here, so the measured block stays unrotated where
                // Insert_Element_PosZero placed it.
                if (_b_Init)
                    return;

                // Element Drehen
                obmenoRotations.RotateElements_XYZ(
                    AngleHelper.InvertRotation(m_cl_ExcavatorPositions.RotationCenter.Torsion),
                    AngleHelper.InvertRotation(m_cl_ExcavatorPositions.Inclination),
                    AngleHelper.NormalizeAngle(m_cl_ExcavatorPositions.BoomBolt.Direction, 0d),
                    m_vdEnts_UnderCarriage,
                    VD_Document);

                // Element Verschieben
                obmenoMove.MoveToPoint(
                    m_cl_ExcavatorPositions.RotationCenter.Position_Global,
                    m_vdEnts_UnderCarriage,
                    VD_Document);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed insert leaves the frame without
                // this carriage rather than stopping the update.
                Logger.writeToLogFile("OBMENO-Excavator: Exception caught: Insert_UnderCarriage: " + ex.Message);
            }
        }

        /// <summary>
        /// Same steps as Insert_UnderCarriage, using the upper carriage block, its measured
        /// divisors and its own collection.
        /// </summary>
        internal void Insert_UpperCarriage(bool _b_Init = false)
        {
            switch (View)
            {
                case eView.Start_3D:
                case eView.Top:
                case eView.Top_Forward:
                case eView.Crosswise:
                    break;

                case eView.Lengthwise:
                    return;
            }

            if (m_vdEnts_UpperCarriage == null) m_vdEnts_UpperCarriage = new vdEntities();

            // Element einfügen
            try
            {
                if (_b_Init)
                    m_vdHDL_UpperCarriage = obmenoExcavatorUtil.Insert_Element_PosZero(
                        VD_Document,
                        m_csBlockUpperCarriage,
                        1d,
                        1d,
                        1d,
                        m_cs_Layer_Excavator,
                        null);
                else
                    m_vdHDL_UpperCarriage = obmenoExcavatorUtil.Insert_Element_PosZero(
                        VD_Document,
                        m_csBlockUpperCarriage,
                        ExcavatorDimensions.Depth_UpperCarriage / ExcavatorDimensions.m_d_Scale_Depth_UpperCarriage,
                        ExcavatorDimensions.Width_UpperCarriage / ExcavatorDimensions.m_d_Scale_Width_UpperCarriage,
                        ExcavatorDimensions.Height_UpperCarriage / ExcavatorDimensions.m_d_Scale_Height_UpperCarriage,
                        m_cs_Layer_Excavator,
                        null);

                vdInsert vd_HDL_UpperCarriage = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_UpperCarriage, typeof(vdInsert));
                vd_HDL_UpperCarriage.PenColor.FromSystemColor(System.Drawing.Color.Black);
                vd_HDL_UpperCarriage.PenColor.AlphaBlending = (byte)m_n_Transparency;
                vd_HDL_UpperCarriage.TransparencyMethod = vdFigure.TransparencyMethodEnum.PositionBasedBlending;

                m_vdEnts_UpperCarriage.AddItem(vd_HDL_UpperCarriage);

                if (_b_Init)
                    return;

                // Element Drehen
                obmenoRotations.RotateElements_XYZ(
                     AngleHelper.InvertRotation(m_cl_ExcavatorPositions.RotationCenter.Torsion),
                     AngleHelper.InvertRotation(m_cl_ExcavatorPositions.Inclination),
                     AngleHelper.NormalizeAngle(m_cl_ExcavatorPositions.BoomBolt.Direction, 0d),
                     m_vdEnts_UpperCarriage,
                     VD_Document);

                // Element Verschieben
                obmenoMove.MoveToPoint(
                    m_cl_ExcavatorPositions.RotationCenter.Position_Global,
                    m_vdEnts_UpperCarriage,
                    VD_Document);
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("OBMENO-Excavator: Exception caught: Insert_UpperCarriage: " + ex.Message);
            }
        }

        /// <summary>
        /// The boom helper draws itself from the shared positions and the current view.
        /// </summary>
        internal void Insert_Boom()
        {
            m_cl_Boom.Insert(m_cl_ExcavatorPositions, View);
        }

        /// <summary>
        /// The quick hitch is drawn only when the attributes enable it. Update_QuickHitch checks
        /// the same flag, but CalculateALL calls its Calculate either way.
        /// </summary>
        internal void Insert_QuickHitch()
        {
            if (ExcavatorAttributes.QuickHitch)
            {
                m_cl_QuickHitch.Insert(m_cl_ExcavatorPositions, View);
            }
        }

        /// <summary>
        /// After drawing, the reference point is set from the attachment's Bolt_2, whereas
        /// CalculateALL sets it from the attachment's Position_Ref.
        /// </summary>
        internal void Insert_Attachment()
        {
            m_cl_Attachment.Insert(m_cl_ExcavatorPositions, View);
            m_cl_ExcavatorPositions.Pos_ExcavatorReference = m_cl_Attachment.Bolt_2.Position_Global;
        }
        #endregion Draw Einsetzen

        #region Draw Update
        /// <summary>
        /// Rebuilds every part in chain order, then draws or clears the rubberband depending on
        /// whether a figure is selected. It updates the camera and finishes with a single Redraw.
        /// </summary>
        public void Update_Excavator()
        {
            Update_UnderCarriage();
            Update_UpperCarriage();
            Update_Boom();
            Update_QuickHitch();
            Update_Attachment();
            // A SelectedFigure value of 0 is compared against the enum's zero value, not against
            // eSelectedFigure.None by name.
            if (SelectedFigure.SelectedFigure != 0)
                DrawRubberband();
            else
                ClearRubberband();
            UpdateView();
            VD_Document.Redraw(true);
        }

        /// <summary>
        /// Each update erases the old carriage insert and creates a new one, so the handle changes
        /// every frame.
        /// </summary>
        internal void Update_UnderCarriage()
        {
            Delete_UnderCarriage();
            Insert_UnderCarriage();
        }

        internal void Update_UpperCarriage()
        {
            Delete_UpperCarriage();
            Insert_UpperCarriage();
        }

        internal void Update_Boom()
        {
            m_cl_Boom.Update(m_cl_ExcavatorPositions, View);
        }

        internal void Update_QuickHitch()
        {
            if (m_cl_ExcavatorAttributes.QuickHitch)
            {
                m_cl_QuickHitch.Update(m_cl_ExcavatorPositions, View);
            }
        }

        internal void Update_Attachment()
        {
            m_cl_Attachment.Update(m_cl_ExcavatorPositions, View);
        }
        #endregion Draw Update

        #region Draw Löschen
        /// <summary>
        /// Removes the carriages, boom and quick hitch. The attachment has its own
        /// Delete_Attachment and is not part of this sequence.
        /// </summary>
        public void Delete_Excavator()
        {
            Delete_UnderCarriage();
            Delete_UpperCarriage();
            Delete_Boom();
            Delete_QuickHitch();
        }

        /// <summary>
        /// The helper receives this object and the collection by ref. Errors are logged and not
        /// rethrown.
        /// </summary>
        internal void Delete_UnderCarriage()
        {
            try
            {
                obmenoExcavatorUtil.EraseAndRemove_VDEntities(this, ref m_vdEnts_UnderCarriage);
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("OBMENO-Excavator: Exception caught: Delete_UnderCarriage: " + ex.Message);
            }
        }

        internal void Delete_UpperCarriage()
        {
            try
            {
                obmenoExcavatorUtil.EraseAndRemove_VDEntities(this, ref m_vdEnts_UpperCarriage);
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("OBMENO-Excavator: Exception caught: Delete_UpperCarriage: " + ex.Message);
            }
        }

        internal void Delete_Boom()
        {
            m_cl_Boom.Delete();
        }

        internal void Delete_QuickHitch()
        {
            m_cl_QuickHitch.Delete();
        }

        internal void Delete_Attachment()
        {
            m_cl_Attachment.Delete();
        }
        #endregion Draw Löschen
        #endregion Zeichenfunktionen

        #region Zusatz

        #region Bolzen
        /// <summary>
        /// Draws three small spheres (size argument 0.1): green at the GNSS antenna, orange at the
        /// rotation center and purple at the boom bolt.
        /// </summary>
        private void Insert_Pos_Bolt()
        {
            Point3D p3d = m_cl_ExcavatorPositions.BoomBolt.Position_Global.Clone();
            p3d.Add(m_cl_ExcavatorPositions.RotationCenter.Position_Global);

            m_vd_HDL_RefPoint_GNSS = CL_aldenorVDRAW.CreateSphere(VD_Document, m_cl_ExcavatorPositions.Pos_GNSS, 0.1, m_cs_Layer_Excavator, System.Drawing.Color.Green, null);
            m_vd_HDL_RefPoint_RotationCenter = CL_aldenorVDRAW.CreateSphere(VD_Document, m_cl_ExcavatorPositions.RotationCenter.Position_Global, 0.1, m_cs_Layer_Excavator, System.Drawing.Color.Orange, null);
            m_vd_HDL_RefPoint_BoomBolt = CL_aldenorVDRAW.CreateSphere(VD_Document, m_cl_ExcavatorPositions.BoomBolt.Position_Global, 0.1, m_cs_Layer_Excavator, System.Drawing.Color.Purple, null);
        }

        /// <summary>
        /// The markers are only marked deleted one by one, and the document's erase list is then
        /// cleared once at the end.
        /// </summary>
        private void Delete_Pos_Bolt()
        {
            if (m_vd_HDL_RefPoint_GNSS != null)
            {
                vdPolyface pPolyface = (vdPolyface)VD_Document.FindFromHandle(m_vd_HDL_RefPoint_GNSS, typeof(vdPolyface));
                if (pPolyface != null)
                {
                    // Each entity is marked Deleted; ClearEraseItems below removes it from the
                    // document. The handle is cleared even when the lookup finds nothing, so the
                    // markers are never deleted twice.
                    pPolyface.Deleted = true;
                    pPolyface.Update();
                    pPolyface.Invalidate();
                }
                m_vd_HDL_RefPoint_GNSS = null;
            }
            if (m_vd_HDL_RefPoint_RotationCenter != null)
            {
                vdPolyface pPolyface = (vdPolyface)VD_Document.FindFromHandle(m_vd_HDL_RefPoint_RotationCenter, typeof(vdPolyface));
                if (pPolyface != null)
                {
                    pPolyface.Deleted = true;
                    pPolyface.Update();
                    pPolyface.Invalidate();
                }
                m_vd_HDL_RefPoint_RotationCenter = null;
            }
            if (m_vd_HDL_RefPoint_BoomBolt != null)
            {
                vdPolyface pPolyface = (vdPolyface)VD_Document.FindFromHandle(m_vd_HDL_RefPoint_BoomBolt, typeof(vdPolyface));
                if (pPolyface != null)
                {
                    pPolyface.Deleted = true;
                    pPolyface.Update();
                    pPolyface.Invalidate();
                }
                m_vd_HDL_RefPoint_BoomBolt = null;
            }
            if (m_vdDocument != null)
                m_vdDocument.ClearEraseItems();
        }

        /// <summary>
        /// The old markers are removed before the new ones are created, so only one set exists
        /// after each data change.
        /// </summary>
        private void Update_Pos_Bolt()
        {
            Delete_Pos_Bolt();
            Insert_Pos_Bolt();
        }

        /// <summary>
        /// Draws a ring at the point's X and Y with Z forced to 0, on the rover layer. Its handle
        /// is kept in m_vdHDL_DGM_PKT so test can remove it.
        /// </summary>
        public void Insert_DGM_Point(Point3D _Pos)
        {
            m_vdHDL_DGM_PKT = CL_aldenorVDRAW.CreateCircleRing(
                VD_Document,
                new Point3D()
                {
                    X = _Pos.X,
                    Y = _Pos.Y,
                    Z = 0
                },
                0.2,
                0.1,
                "OBMENO-Maschine-Rover",
                System.Drawing.Color.Green,
                VdConstFill.vdFillModeSolid,
                false,
                System.Drawing.Color.Red,
                null);
        }
        #endregion Bolzen

        #region Testfunktion

        /// <summary>
        /// Removes the DGM marker ring if one exists, clears its handle and then clears the
        /// document's erase list.
        /// </summary>
        public void test()
        {
            if (m_vdHDL_DGM_PKT != null)
            {
                CL_aldenorVDRAW.DeleteEntitiy(VD_Document, m_vdHDL_DGM_PKT);
                m_vdHDL_DGM_PKT = null;
            }
            if (m_vdDocument != null)
                m_vdDocument.ClearEraseItems();
        }

        #endregion Testfunktion

        #endregion Zusatz

        #region Math

        /// <summary>
        /// Applies the rotation Rz(heading)·Ry(inclination)·Rx(torsion) to the input and returns a
        /// new point. Example: input (1, 0, 0) with heading 90 and the other angles 0 gives about
        /// (0, 1, 0).
        /// </summary>
        public static Point3D Rotate(Point3D _input, double _inclinationDeg, double _torsionDeg, double _headingDeg)
        {
            Point3D output = new Point3D();
            double hr = (_headingDeg * Math.PI / 180.0);
            double pr = (_inclinationDeg * Math.PI / 180.0);
            double rr = (_torsionDeg * Math.PI / 180.0);

            double cosH = Math.Cos(hr);
            double sinH = Math.Sin(hr);
            double cosP = Math.Cos(pr);
            double sinP = Math.Sin(pr);
            double cosR = Math.Cos(rr);
            double sinR = Math.Sin(rr);

            output.X = _input.X * (cosH * cosP) +
                             _input.Y * (cosH * sinP * sinR - sinH * cosR) +
                             _input.Z * (cosH * sinP * cosR + sinH * sinR);

            output.Y = _input.X * (sinH * cosP) +
                             _input.Y * (sinH * sinP * sinR + cosH * cosR) +
                             _input.Z * (sinH * sinP * cosR - cosH * sinR);
            output.Z = _input.X * -sinP +
                        _input.Y * (cosP * sinR) +
                        _input.Z * (cosP * cosR);

            return output;
        }

        /// <summary>
        /// Returns asin(sin(incl) / cos(torsion)) in degrees, with the ratio clamped to ±1.
        /// Example: incl 30 and torsion 0 give 30; incl 30 and torsion 60 give a ratio of 1, so 90;
        /// incl 40 and torsion 60 give 1.29, clamped to 1, so 90.
        /// </summary>
        private double Calc_Real_Angle(double _Incl, double _Torsion)
        {
            double dDegToRad = 0.017453292519943295;
            double dRadToDeg = 57.29577951308232;
            double dInclRad = _Incl * dDegToRad;
            double dTorsionRad = _Torsion * dDegToRad;

            double dSinIncl = Math.Sin(dInclRad) / Math.Cos(dTorsionRad);
            double dSinTorsion = Math.Sin(dTorsionRad) / Math.Cos(dInclRad);

            if (dSinIncl > 1.0)
                dSinIncl = 1.0;
            else if (dSinIncl < -1.0)
                dSinIncl = -1.0;

            if (dSinTorsion > 1.0)
                dSinTorsion = 1.0;
            else if (dSinTorsion < -1.0)
                dSinTorsion = -1.0;

            double dAngel1 = Math.Asin(dSinIncl) * dRadToDeg;
            double dAngel2 = Math.Asin(dSinTorsion) * dRadToDeg;

            return dAngel1;
        }

        /// <summary>
        /// Passes the pitch through AngleHelper.InvertRotation, rotates the offset by
        /// Rx(roll)·Ry(pitch) and then by heading about Z, and adds it to the base point. This
        /// order differs from Rotate, which uses Rz·Ry·Rx.
        /// </summary>
        public static Point3D CalculateGlobalPoint(
            Point3D gnssPosition,
            double _pitch,
            double _roll,
            double _heading,
            Point3D localOffset)
        {
            double degToRad = 0.017453292519943295;// Math.PI / 180d;
            double radToDeg = 57.29577951308232;
            double pr = (AngleHelper.InvertRotation(_pitch)) * degToRad;
            double rr = _roll * degToRad;
            double hr = _heading * degToRad;

            // Rotation um Pitch (nach vorne/hinten)
            double cosP = Math.Cos(pr);
            double sinP = Math.Sin(pr);
            double cosR = Math.Cos(rr);
            double sinR = Math.Sin(rr);

            double p_x = cosP * localOffset.X + sinP * localOffset.Z;
            double p_y = sinP * sinR * localOffset.X + cosR * localOffset.Y - cosP * sinR * localOffset.Z;
            double p_z = -sinP * cosR * localOffset.X + sinR * localOffset.Y + cosP * cosR * localOffset.Z;

            // Rotation um Heading (Yaw)
            double cosH = Math.Cos(hr);
            double sinH = Math.Sin(hr);
            double rotX = cosH * p_x - sinH * p_y;
            double rotY = sinH * p_x + cosH * p_y;
            double rotZ = p_z;

            return new Point3D(
                (gnssPosition.X + rotX),
                (gnssPosition.Y + rotY),
                (gnssPosition.Z + rotZ));
        }

        /// <summary>
        /// Every angle is normalized first. All three GNSS-to-rotation-center distances are
        /// negated, so a configured X of 1.2 becomes a local offset of −1.2. Each stage gets clones
        /// so the shared points are not changed in place. The boom, quick hitch and attachment each
        /// return the bolt the next stage starts from.
        /// </summary>
        public void CalculateALL()
        {
            #region Auslesen der Daten in ein Bariable
            Point3D pPos_GNSS = m_cl_ExcavatorPositions.Pos_GNSS;
            double dInclination = AngleHelper.NormalizeAngle(m_cl_ExcavatorPositions.Inclination, 0);
            double dTorsion = AngleHelper.NormalizeAngle(m_cl_ExcavatorPositions.Torsion, 0);
            double dHeading = AngleHelper.NormalizeAngle(m_cl_ExcavatorPositions.Heading, 0);

            Point3D pPos_GNSS_To_RotationCenter = new Point3D(
                    m_cl_ExcavatorDimensions.Distance_X_GNSS_To_RotationCenter * -1,
                    m_cl_ExcavatorDimensions.Distance_Y_GNSS_To_RotationCenter * -1,
                    m_cl_ExcavatorDimensions.Distance_Z_GNSS_To_RotationCenter * -1);

            Point3D pPos_RotationCenter_To_BoomBolt = new Point3D(
                m_cl_ExcavatorDimensions.Distance_X_RotationCenter_To_BoomBolt,
                m_cl_ExcavatorDimensions.Distance_Y_RotationCenter_To_BoomBolt,
                m_cl_ExcavatorDimensions.Distance_Z_RotationCenter_To_BoomBolt);

            #endregion

            // Berechnung Rotations Zentrum
            m_cl_ExcavatorPositions.RotationCenter = GnssToRotationCenter(
                        pPos_GNSS.Clone(),
                        dInclination,
                        dTorsion,
                        dHeading,
                        pPos_GNSS_To_RotationCenter.Clone());

            // Berechnung Bolzen
            m_cl_ExcavatorPositions.BoomBolt = RotationCenterToBoomBolt(
                m_cl_ExcavatorPositions.RotationCenter.Clone(),
                dInclination,
                pPos_RotationCenter_To_BoomBolt.Clone());

            // Berechnung Baggerarm
            Cl_Bolt clRotationCenter = m_cl_Boom.Calculate(
                m_cl_ExcavatorPositions,
                m_cl_ExcavatorPositions.BoomBolt);

            // Berechnung Schnellwechsel
            Cl_Bolt clRotationCenter_QuickHitch = m_cl_QuickHitch.Calculate(
                m_cl_ExcavatorPositions,
                clRotationCenter);

            // Berechnung Anbaugerät
            m_cl_Attachment.Calculate(
                m_cl_ExcavatorPositions,
                clRotationCenter_QuickHitch);

            // The final reference point is a clone of the attachment's Position_Ref. It drives the
            // rubberband, the DGM checks and the height results.
            m_cl_ExcavatorPositions.Pos_ExcavatorReference = m_cl_Attachment.Position_Ref.Clone();
        }


        /// <summary>
        /// Uses the same rotation as CalculateGlobalPoint but without inverting the pitch, and
        /// works on clones so the caller's points stay unchanged. Example: base (100, 200, 50),
        /// offset (2, 0, 1), pitch 0, roll 0, heading 90 give about (100, 202, 51).
        /// </summary>
        public static Point3D TransformOffset(
            Point3D _basePos,
            double pitchDeg,
            double rollDeg,
            double headingDeg,
            Point3D _localOffset)
        {
            // Grad in Radiant umrechnen
            double pitchRad = pitchDeg * (Math.PI / 180.0);//Nickwinkel
            double rollRad = rollDeg * (Math.PI / 180.0);//Rollwinkel
            double headingRad = headingDeg * (Math.PI / 180.0); //Azimutzwinkel

            Point3D basePos = _basePos.Clone();
            Point3D localOffset = _localOffset.Clone();

            // Rotation um Pitch (nach vorne/hinten)
            double cosP = Math.Cos(pitchRad);
            double sinP = Math.Sin(pitchRad);
            double cosR = Math.Cos(rollRad);
            double sinR = Math.Sin(rollRad);

            double p_x = cosP * localOffset.X + sinP * localOffset.Z;
            double p_y = sinP * sinR * localOffset.X + cosR * localOffset.Y - cosP * sinR * localOffset.Z;
            double p_z = -sinP * cosR * localOffset.X + sinR * localOffset.Y + cosP * cosR * localOffset.Z;

            // Rotation um Heading (Yaw)
            double cosH = Math.Cos(headingRad);
            double sinH = Math.Sin(headingRad);
            double rotX = cosH * p_x - sinH * p_y;
            double rotY = sinH * p_x + cosH * p_y;
            double rotZ = p_z;

            // Weltkoordinaten berechnen
            return new Point3D(
                basePos.X + rotX,
                basePos.Y + rotY,
                basePos.Z + rotZ);
        }

        /// <summary>
        /// Stores the local offset as given, with roll as Torsion and heading as Direction. Pitch
        /// is not kept in the bolt; it only affects the global position.
        /// </summary>
        public Cl_Bolt GnssToRotationCenter(
            Point3D gnssAntennaGlobal,
            double pitchDeg,
            double rollDeg,
            double headingDeg,
            Point3D antennaToCenterLocal)
        {
            Cl_Bolt clRotationCenter = new Cl_Bolt();
            clRotationCenter.Position_Local = antennaToCenterLocal;
            clRotationCenter.Torsion = rollDeg;
            clRotationCenter.Direction = headingDeg;

            clRotationCenter.Position_Global = TransformOffset(
                gnssAntennaGlobal,
                pitchDeg,
                rollDeg,
                headingDeg,
                antennaToCenterLocal);

            return clRotationCenter;
        }

        /// <summary>
        /// The boom bolt takes over the center's torsion and direction, and its global position is
        /// the center's global position plus the rotated local offset.
        /// </summary>
        public Cl_Bolt RotationCenterToBoomBolt(
            Cl_Bolt rotationCenter,
            double pitchDeg,
            Point3D centerToBoomLocal)
        {
            Cl_Bolt clBoomBolt = new Cl_Bolt();
            clBoomBolt.Position_Local = centerToBoomLocal;
            clBoomBolt.Torsion = rotationCenter.Torsion;
            clBoomBolt.Direction = rotationCenter.Direction;

            clBoomBolt.Position_Global = TransformOffset(
                rotationCenter.Position_Global,
                pitchDeg,
                rotationCenter.Torsion,
                rotationCenter.Direction,
                centerToBoomLocal);

            return clBoomBolt;
        }
        #endregion Math
    }
}
