/*
 * Loads the excavator's 3D model from the user configuration, either as a simulator or live with a
 * receiver connection, and selects its attachment and boom segments. It also loads point, line and
 * code symbols, creates the point managers, checks the site localisation, runs the check-point
 * workflow and switches the active terrain model. Almost every method reads the shared settings in
 * CL_OBMENO_Pilot_Global.m_clUserConfig. Command_Load_Excavator_Attachment must run before the
 * excavator is initialised, because it sets m_clAttachment, which is passed in. The check-point
 * handlers share m_clPrüfpunkt and clOBMENOPoint, and the dialog's cancel flag ends the
 * point-picking loop.
 */
using obmeno.Geo.Machines;
using obmeno.Geo.Machines.Excavator;
using obmeno.Geo.Machines.Excavator.Attachment.Dimension;
using ZendeTra;
using SplashScreenClientLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using Accord.Video.FFMPEG;
using aldenor.VDRAW;
using obmeno.CheckPoint;
using obmeno.Geo;
using obmeno.Geo.VectorDraw;
using obmeno.LocTabu;
using obmeno.LogScale;
using obmeno.PaL;
using obmeno.Receiver.Konfig;
using Konfig_Receiver_EventArgs = obmeno.Receiver.Konfig.Konfig_Receiver_EventArgs;
using obmeno.Rover;
using obmeno.Sensors;
using obmeno.Util;
using VectorDraw.Geometry;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;
using VectorDraw.Serialize;
using aldenor.DGM;
using obmeno.ConnectionVS;
using obmeno.Excavator;
using Boom = obmeno.Excavator.Boom;
using QuickHitch = obmeno.Excavator.QuickHitch;
using Attachment = obmeno.Excavator.Attachment;
using obmeno.Geo.Machines.Excavator.Attachment;
using OBMENOMessageBoxen;
using obmeno.PaLSelection;
using obmeno.Receiver.GNSS.RegEx.GNSS_Events;
using obmeno.Receiver.UserControls;
using AForge.Video.DirectShow;

namespace BrilaZa
{
    public partial class BrilaZa_Arbeiten : Page
    {
        #region Bagger

        /// <summary>
        /// Sets up the excavator in two stages. First the simulator flag picks the working mode and
        /// UI state, and a connection is opened only in live mode when _bVerbindung is true. Then
        /// dimensions, attachment and boom segments are built from the user configuration and
        /// passed to the excavator, which is initialised and shown in the start 3D view.
        /// </summary>
        private void Command_Load_Maschine_Bagger(bool _bVerbindung)
        {
            // In simulator mode the working mode is set here. In live mode it becomes Rover only
            // when Verbindung_aufbauen opens the connection successfully; otherwise it keeps its
            // previous value.
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.IsSimulator)
            {
                m_eWorkingMode = eWorkingMode.Simulation;
                ClearAnweisung();
                ClearWarning();
                Border_SignalInternet.Visibility = Visibility.Hidden;
                viewmodel.ComboBoxMesszeitEnabled = false;

                // Command_Unload_Maschine_Bagger removes this handler only if it finds the same
                // simulator flag, so the flag must not change between load and unload.
                m_vd_Frame.Event_ShowSimulator += Event_SimulatorShow;

                Logger.writeToLogFile("Maschine ist Bagger-Simulator");
            }
            else
            {
                ClearAnweisung();
                viewmodel.ComboBoxMesszeitEnabled = true;
                Logger.writeToLogFile("Maschine ist Bagger");
                // When _bVerbindung is false, no connection is opened and the working mode stays
                // unchanged.
                if (_bVerbindung) Verbindung_aufbauen();
            }

            // Each block path is the startup folder plus the SystemDrawings subfolder and a fixed
            // file name.
            m_csBlockOberwagen = System.IO.Path.Combine(m_csStartupPath, "SystemDrawings\\BL_Oberwagen_3D_Norm1.vdcl");
            m_csBlockOberwagenSolo = System.IO.Path.Combine(m_csStartupPath, "SystemDrawings\\BL_Oberwagen_3D_Norm1.vdcl");
            m_csBlockKabineSolo = System.IO.Path.Combine(m_csStartupPath, "SystemDrawings\\BL_KabineSolo_3D_Norm.vdcl");
            m_csBlockRaupeSolo = System.IO.Path.Combine(m_csStartupPath, "SystemDrawings\\BL_Kette_3D_Norm1.vdcl");
            m_csBlockRadUnterwagen = System.IO.Path.Combine(m_csStartupPath, "SystemDrawings\\BL_Rad_3D_Norm1.vdcl");
            m_csBlockAusleger = System.IO.Path.Combine(m_csStartupPath, "SystemDrawings\\BL_Ausleger_3D_Norm1.vdcl");
            m_csBlockAusleger1 = System.IO.Path.Combine(m_csStartupPath, "SystemDrawings\\BL_Ausleger1_3D_Norm1.vdcl");
            m_csBlockAusleger2 = System.IO.Path.Combine(m_csStartupPath, "SystemDrawings\\BL_Ausleger2_3D_Norm1.vdcl");
            m_csBlockAusleger3 = System.IO.Path.Combine(m_csStartupPath, "SystemDrawings\\BL_Ausleger2_3D_Norm1.vdcl");
            m_csBlockStiel = System.IO.Path.Combine(m_csStartupPath, "SystemDrawings\\BL_Stiel_3D_Norm1.vdcl");
            m_csBlockLoeffel = System.IO.Path.Combine(m_csStartupPath, "SystemDrawings\\BL_Loeffel_3D_Norm1.vdcl");

            // Configuration lengths are stored as depths. For example, an undercarriage Length of
            // 4.2 becomes Depth_UnderCarriage 4.2. The GNSS position and the boom bolt are both
            // given as X/Y/Z offsets from the rotation centre.
            obmeno.Excavator.CL_ExcavatorDimensions clExcavatorDimension  = new obmeno.Excavator.CL_ExcavatorDimensions();

            clExcavatorDimension.Height_UnderCarriage = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Dimensions.UnderCarriage.Height;
            clExcavatorDimension.Depth_UnderCarriage = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Dimensions.UnderCarriage.Length;
            clExcavatorDimension.Width_UnderCarriage = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Dimensions.UnderCarriage.Width;

            clExcavatorDimension.Height_UpperCarriage = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Dimensions.UpperCarriage.Height;
            clExcavatorDimension.Depth_UpperCarriage = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Dimensions.UpperCarriage.Length;
            clExcavatorDimension.Width_UpperCarriage = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Dimensions.UpperCarriage.Width;

            clExcavatorDimension.Distance_X_GNSS_To_RotationCenter = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Dimensions.Pos_GNSS.X;
            clExcavatorDimension.Distance_Y_GNSS_To_RotationCenter = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Dimensions.Pos_GNSS.Y;
            clExcavatorDimension.Distance_Z_GNSS_To_RotationCenter = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Dimensions.Pos_GNSS.Z;

            clExcavatorDimension.Distance_X_RotationCenter_To_BoomBolt = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Dimensions.Pos_BoomBolt.X;
            clExcavatorDimension.Distance_Y_RotationCenter_To_BoomBolt = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Dimensions.Pos_BoomBolt.Y;
            clExcavatorDimension.Distance_Z_RotationCenter_To_BoomBolt = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Dimensions.Pos_BoomBolt.Z;

            // This call must come before m_clExcavator.Initialize, which receives m_clAttachment.
            // If the attachment type matches neither switch case, m_clAttachment keeps whatever
            // value it had before.
            Command_Load_Excavator_Attachment();

            // The attributes object is passed on with its default values; no configuration values
            // are copied into it.
            obmeno.Excavator.CL_ExcavatorAttributes clExcavatorAttributes = new obmeno.Excavator.CL_ExcavatorAttributes();

            // Segments are keyed 0, 1 (and 2) in the order they are added: the boom first and the
            // stick last.
            Dictionary<int, IBoomSegment> bmBoomSegments = new Dictionary<int, IBoomSegment>();

            // Without an adjustable boom there are two segments, and the first one has type Mono.
            // With an adjustable boom there are three segments of type Normal, and the adjustable
            // boom sits between the boom and the stick. Each segment's depth is looked up in
            // BoomSegments by its eSegmentTyp.
            if (!CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Attributes.Verstellausleger)
            {

                // Every segment uses the same drawing file for both file arguments; segments
                // differ only in type and depth.
                IBoomSegment clBoomSegment = new Boom.Cl_BoomSegment(System.IO.Path.Combine(m_csStartupPath, "SystemDrawings"), "BL_Ausleger1_3D_Norm1.vdcl", "BL_Ausleger1_3D_Norm1.vdcl");
                clBoomSegment.Initialize(Boom.eBoomSegmentType.Mono, new Boom.CL_BoomSegmentDimensions
                {
                    Depth_BoomSegment = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Boom]
                }, m_vd_Frame.m_vd_Dokument);

                bmBoomSegments.Add(0, clBoomSegment);

                IBoomSegment clStick = new Boom.Cl_BoomSegment(System.IO.Path.Combine(m_csStartupPath, "SystemDrawings"), "BL_Ausleger1_3D_Norm1.vdcl", "BL_Ausleger1_3D_Norm1.vdcl");
                clStick.Initialize(Boom.eBoomSegmentType.Normal, new Boom.CL_BoomSegmentDimensions
                {
                    Depth_BoomSegment = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Stick]
                }, m_vd_Frame.m_vd_Dokument);


                bmBoomSegments.Add(1, clStick);

            }
            else
            {
                IBoomSegment clBoomSegment = new Boom.Cl_BoomSegment(System.IO.Path.Combine(m_csStartupPath, "SystemDrawings"), "BL_Ausleger1_3D_Norm1.vdcl", "BL_Ausleger1_3D_Norm1.vdcl");
                clBoomSegment.Initialize(Boom.eBoomSegmentType.Normal, new Boom.CL_BoomSegmentDimensions
                {
                    Depth_BoomSegment = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Boom]
                }, m_vd_Frame.m_vd_Dokument);

                bmBoomSegments.Add(0, clBoomSegment);


                IBoomSegment clAdjustableBoom = new Boom.Cl_BoomSegment(System.IO.Path.Combine(m_csStartupPath, "SystemDrawings"), "BL_Ausleger1_3D_Norm1.vdcl", "BL_Ausleger1_3D_Norm1.vdcl");
                clAdjustableBoom.Initialize(Boom.eBoomSegmentType.Normal, new Boom.CL_BoomSegmentDimensions
                {
                    Depth_BoomSegment = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.AdjustableBoom]
                }, m_vd_Frame.m_vd_Dokument);

                bmBoomSegments.Add(1, clAdjustableBoom);

                IBoomSegment clStick = new Boom.Cl_BoomSegment(System.IO.Path.Combine(m_csStartupPath, "SystemDrawings"), "BL_Ausleger1_3D_Norm1.vdcl", "BL_Ausleger1_3D_Norm1.vdcl");
                clStick.Initialize(Boom.eBoomSegmentType.Normal, new Boom.CL_BoomSegmentDimensions
                {
                    Depth_BoomSegment = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Stick]
                }, m_vd_Frame.m_vd_Dokument);

                bmBoomSegments.Add(2, clStick);
            }

            // The quick hitch dimensions are left at their defaults.
            QuickHitch.CL_QuickHitchDimensions clQuickHitchDimensions = new QuickHitch.CL_QuickHitchDimensions();

            // The excavator comes from the static Instance property and is then initialised with
            // the drawing folder, fixed block file names, the segment dictionary, the dimensions
            // and the attachment.
            m_clExcavator = Cl_Excavator.Instance;

            m_clExcavator.Initialize(
                System.IO.Path.Combine(m_csStartupPath, "SystemDrawings"),
                "BL_Kette_3D_Norm1.vdcl",     //m_csPath_UnderCarriage
                "BL_Oberwagen_3D_Norm1.vdcl", //m_csPath_UpperCarriage
                "BL_Ausleger_3D_Norm1.vdcl",  //m_csPath_Boom
                "BL_Ausleger1_3D_Norm1.vdcl", //m_csPath_Stick
                "BL_Cube_3D_Norm1_Wechsler.vdcl", //m_csPath_QuickHitch
                m_vd_Frame.m_vd_Dokument,
                bmBoomSegments,
                clExcavatorDimension,
                clExcavatorAttributes,
                clQuickHitchDimensions,
                m_clAttachment);

            m_clExcavator.ChangeToView(obmeno.SelectedObjects.View.eView.Start_3D);
        }

        /// <summary>
        /// Creates m_clAttachment for the configured attachment type: the high-bucket drawing for
        /// Hochlöffel and the low-bucket drawing for Tieflöffel. Both are initialised as a Bucket.
        /// The configured dimensions are cast to the bucket dimension type, so a dimensions object
        /// of another type throws InvalidCastException. Any other attachment type creates nothing.
        /// </summary>
        private void Command_Load_Excavator_Attachment()
        {

            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Attributes.AttachmentType)
            {
                case eAnbauTyp.Hochlöffel:
                    m_clAttachment = new Attachment.Cl_Attachment(System.IO.Path.Combine(m_csStartupPath, "SystemDrawings"), "BL_Hochloeffel_3D_Norm1.vdcl");
                    m_clAttachment.Initialize(Attachment.eAttachmentType.Bucket, new Boom.CL_AttachmentDimensions
                    {
                        Width = ((CL_Excavator_Attachment_Dimensions_Bucket)CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Dimensions).Width,
                        Length_GJ = ((CL_Excavator_Attachment_Dimensions_Bucket)CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Dimensions).Length_GJ,
                        Length_GI = ((CL_Excavator_Attachment_Dimensions_Bucket)CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Dimensions).Length_GI,
                        Offset_TiltAxis = ((CL_Excavator_Attachment_Dimensions_Bucket)CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Dimensions).Offset_TiltAxis

                    }, m_vd_Frame.m_vd_Dokument);

                    break;

                case eAnbauTyp.Tieflöffel:
                    m_clAttachment = new Attachment.Cl_Attachment(System.IO.Path.Combine(m_csStartupPath, "SystemDrawings"), "BL_Loeffel_3D_Norm1.vdcl");
                    Boom.CL_AttachmentDimensions dimensions = new Boom.CL_AttachmentDimensions
                    {
                        Width = ((CL_Excavator_Attachment_Dimensions_Bucket)CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Dimensions).Width,
                        Length_GJ = ((CL_Excavator_Attachment_Dimensions_Bucket)CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Dimensions).Length_GJ,
                        Length_GI = ((CL_Excavator_Attachment_Dimensions_Bucket)CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Dimensions).Length_GI,
                        Offset_TiltAxis = ((CL_Excavator_Attachment_Dimensions_Bucket)CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Dimensions).Offset_TiltAxis
                    };
                    m_clAttachment.Initialize(Attachment.eAttachmentType.Bucket, dimensions, m_vd_Frame.m_vd_Dokument);
                    break;


            }



        }
        /// <summary>
        /// Only the excavator has an unload step; every other machine type does nothing here.
        /// </summary>
        private void Command_Unload_Machine()
        {
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
            {
                case eMaschine.Excavator:

                    Command_Unload_Maschine_Bagger();
                    break;
            }
        }

        private void Command_Unload_Maschine_Bagger()
        {
            // Reads the same simulator flag that Command_Load_Maschine_Bagger used when it added
            // the handler.
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.IsSimulator)
            {
                m_vd_Frame.Event_ShowSimulator -= Event_SimulatorShow;
            }
        }

        #endregion

        #region Symbole laden

        /// <summary>
        /// Defines the standard point and line symbols first, then loads the user tables on top of
        /// them. Each user file is loaded only if it exists, so a missing file leaves the standard
        /// set in place. Codes come from the user code file alone.
        /// </summary>
        private void SetSymbolsAndUserSymbols()
        {
            //Standardsymbole laden
            CL_OBMENO_Pilot_Global.m_clPointSymbols.DefineStandard(m_csStartupPath);
            CL_OBMENO_Pilot_Global.m_clLineSymbols.DefineStandard();

            //Usersymbole laden
            if (System.IO.File.Exists(CL_OBMENO_Pilot_Global.m_csUserPointSymbolFile))
                CL_OBMENO_Pilot_Global.m_clPointSymbols.LoadUserSymbolTableFromFile(CL_OBMENO_Pilot_Global.m_csUserPointSymbolFile, CL_OBMENO_Pilot_Global.m_clUserConfig.UserSymbolPath);

            if (System.IO.File.Exists(CL_OBMENO_Pilot_Global.m_csUserLineSymbolFile))
                CL_OBMENO_Pilot_Global.m_clLineSymbols.LoadUserSymbolTableFromFile(CL_OBMENO_Pilot_Global.m_csUserLineSymbolFile, CL_OBMENO_Pilot_Global.m_clUserConfig.UserSymbolPath);

            //Usercodes laden
            if (System.IO.File.Exists(CL_OBMENO_Pilot_Global.m_csUserCodeFile))
                CL_OBMENO_Pilot_Global.m_clCodes.LoadCodeTableFromFile(CL_OBMENO_Pilot_Global.m_csUserCodeFile);

        }

        #endregion

        #region Fahrlehrer

        /// <summary>
        /// Creates the app object only once; later calls keep the existing instance.
        /// </summary>
        private void SetBribelia()
        {
            if (m_clDgmApp == null) m_clDgmApp = new CL_melbeVik_App();
        }

        #endregion

        #region OBMENO-PaL

        /// <summary>
        /// The line manager is built with the new point manager, so the point manager has to exist
        /// first. Each call replaces both managers.
        /// </summary>
        private void SetPaL()
        {
            m_obmenoPointManager = null;
            m_obmenoLineManager = null;

            m_obmenoPointManager = new CL_obmenoPointManager();
            m_obmenoLineManager = new CL_obmenoLineManager(m_obmenoPointManager);
        }
        #endregion

        #region verstecktePunkte

        /// <summary>
        /// The fix points get their own point manager, separate from the one made in SetPaL, and
        /// each call replaces it.
        /// </summary>
        private void SetFixAndStakeOutPoints()
        {
            m_obmenoPointManager_FixPoints = null;
            m_obmenoPointManager_FixPoints = new CL_obmenoPointManager();
        }

        #endregion

        #region Lokalisierung

        /// <summary>
        /// Returns true at once if a localisation is already loaded. Otherwise it joins the site
        /// folder with the localisation file name and returns the result of Initialize, or false if
        /// that file does not exist.
        /// </summary>
        private bool Check_Loc()
        {
            if (m_clTranformation.GetLocType() == MinoTra.eLocType.none)
            {
                string csLoc = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Path, CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Lokalisierung);

                if (System.IO.File.Exists(csLoc))
                {
                    return m_clTranformation.Initialize(csLoc);
                }
                else return false;
            }
            else return true;
        }

        #endregion

        #region Prüfpunkt

        /// <summary>
        /// Creates the check-point dialog only when a localisation is loaded and no dialog exists
        /// yet. Afterwards m_clPrüfpunkt stays set, so a second call does nothing. The UI is locked
        /// only when the dialog reports bMustCheck.
        /// </summary>
        private void Command_Check_CkeckPoint()
        {
            MinoTra.eLocType e = m_clTranformation.GetLocType();

            if (m_clTranformation.GetLocType() != MinoTra.eLocType.none)
            {
                if (m_clPrüfpunkt == null)
                {
                    m_clPrüfpunkt = new obmeno.OBMENO_CheckPoint_Dialog(
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Path,
                        m_clFixAndStakeOutPoints,
                        CL_OBMENO_Pilot_Global.m_csApplicationName,
                        m_vd_Frame.m_vd_Dokument,
                        App.m_eAldenorLanguage);

                    if (m_clPrüfpunkt.bMustCheck)
                    {
                        // The tilt button and the main menu are restored in
                        // Check_CheckPointClosing.
                        if (m_ucRoverTilt_Button != null) m_ucRoverTilt_Button.Visibility = Visibility.Hidden;

                        m_clMainMenu.ButtonIsEnable(false);
                        // Of the main menu buttons disabled on the line above, only the rod-height
                        // button is enabled again.
                        m_clMainMenu.btn_stabhoehe.IsEnabled = true;
                        BrilaZa_Tools.StopSplash();
                        viewmodel.ComboBoxMesszeitEnabled = false;
                        m_eMeasurementMode = eMeasurementMode.CheckPoint;

                        m_clPrüfpunkt.PointSelected += Check_PointSelected;
                        m_clPrüfpunkt.Cancel += Check_CheckPointClosing;
                        m_clPrüfpunkt.NewPoint += Check_CheckPointNewPoint;

                        // The first point pick starts right away, with this page as the sender.
                        Check_CheckPointNewPoint(this, EventArgs.Empty);
                    }
                }
            }
        }

        private void Check_CheckPointNewPoint(object sender, EventArgs e)
        {
            // While a new point is being picked, measuring is blocked by the red button and the
            // rubber band is hidden. clOBMENOPoint is reset so a point from the previous round
            // is never reused.
            SetMessureBTNState(eMessButtonState.Red);

            sp_Messzeit.Visibility = Visibility.Hidden;
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type == eMaschine.Excavator) m_clExcavator.ShowRubberband = false; else m_clRover.ShowRubberband = false;

            vdHandle vdhdlPickedFigure = null;

            clOBMENOPoint = null;

            // The loop ends only when a figure handle is obtained or the dialog's cancel flag is
            // set. An exception from a pick is swallowed and the pick starts again.
            while (vdhdlPickedFigure == null && !m_clPrüfpunkt.m_bCancel)
            {
                try
                {
                    vdhdlPickedFigure = m_clFixAndStakeOutPoints.Select_Point(m_vd_Frame.m_vd_Dokument, "Punkt wählen", out clOBMENOPoint);
                    // When a point object comes back, its own drawing handle replaces the handle
                    // returned by Select_Point.
                    if (clOBMENOPoint != null) vdhdlPickedFigure = clOBMENOPoint.Attributes.VdrawHandle;
                }
                catch
                {

                }
            }

            // If picking was cancelled without a point, nothing is passed to the dialog and
            // m_vdHndlPickedFigure keeps its earlier value.
            if (clOBMENOPoint != null)
            {
                if (m_clPrüfpunkt != null) m_clPrüfpunkt.SetPoint(clOBMENOPoint);
                m_vdHndlPickedFigure = vdhdlPickedFigure;
            }
        }

        private void Check_PointSelected(object sender, EventArgs e)
        {
            // The point counts as the target only when the dialog accepts the activation. It is
            // then highlighted and handed to the loaded machine for the rubber band, and the
            // measure button turns green.
            if (m_clPrüfpunkt.Activate())
            {
                SelectedFigure = eFigureType.Point;

                m_SelectedStakeOutPoint = m_clPrüfpunkt.m_clSelectedPoint;

                // The target's coordinates are stored separately from the point object, alongside
                // the highlighted drawing entity.
                m_clCenterOfSelectedPoint = m_clPrüfpunkt.m_clSelectedPoint.obmenoPoint;
                aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(m_vd_Frame.m_vd_Dokument, m_SelectedStakeOutPoint.Attributes.VdrawHandle, true);

                Set_Selected_Figure(m_SelectedStakeOutPoint.Attributes.VdrawHandle);

                if (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type == eMaschine.Excavator) m_clExcavator.ShowRubberband = true; else m_clRover.ShowRubberband = true;

                SetMessureBTNState(eMessButtonState.Green);

                sp_Messzeit.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Ends the check-point mode. The dialog's handlers are removed only when the dialog itself
        /// raised the close (sender is not this page). The UI state set up in
        /// Command_Check_CkeckPoint and Check_CheckPointNewPoint is then undone.
        /// </summary>
        private void Check_CheckPointClosing(object sender, EventArgs e)
        {
            if (sender != this)
            {
                m_clPrüfpunkt.PointSelected -= Check_PointSelected;
                m_clPrüfpunkt.Cancel -= Check_CheckPointClosing;
                m_clPrüfpunkt.NewPoint -= Check_CheckPointNewPoint;
                m_clPrüfpunkt.Cancel -= Check_CheckPointClosing;
            }

            m_clMainMenu.ButtonIsEnable(true);
            // Setting the cancel flag stops a pick loop that is still running in
            // Check_CheckPointNewPoint.
            m_clPrüfpunkt.m_bCancel = true;

            SelectedFigure_Maschine.Clear_SelectedFigure();

            // Cancels any drawing command still active, such as an unfinished point pick.
            m_vd_Frame.m_vd_Dokument.CommandAction.Cancel1();

            m_vdHndlPickedFigure = null;
            SelectedFigure = eFigureType.None;
            UC_Beschreibung.Clear();

            m_vd_Frame.m_vd_Dokument.Redraw(false);
            m_eMeasurementMode = eMeasurementMode.None;
            SetMessureBTNState(eMessButtonState.NotVisible);

            frame_menue.Visibility = Visibility.Visible;

            viewmodel.ComboBoxMesszeitEnabled = true;
            // The rubber band is turned back on for whichever machine is loaded, which reverses
            // the hiding done when a new point was picked.
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type == eMaschine.Excavator) m_clExcavator.ShowRubberband = true; else m_clRover.ShowRubberband = true;

            if (m_ucRoverTilt_Button != null) m_ucRoverTilt_Button.Visibility = Visibility.Visible;
        }


        /// <summary>
        /// Does nothing when the tilt button has not been created.
        /// </summary>
        internal void Set_TiltButton(bool _bShow)
        {
            if (m_ucRoverTilt_Button != null) m_ucRoverTilt_Button.Visibility = _bShow ? Visibility.Visible : Visibility.Hidden;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Both rover clip distances are set to 3. The light bar height is the grid's ActualHeight
        /// cut down to an int; for example, 412.7 becomes 412. ActualHeight is 0 until WPF has laid
        /// out the grid.
        /// </summary>
        private void Initialize()
        {
            m_clRover.ClipDistanceBack = 3;
            m_clRover.ClipDistanceFront = 3;

            m_Lichtbalken_Vertikal = new Vertical((int)Grid_Lichtbalken_Vertikal_Height.ActualHeight);
        }

        #endregion

        internal void SetAktDGM(eDgm eWhichDGM)
        {
            // Choosing the terrain model that is already active does nothing, so the machine's
            // model is not set again.
            if (CL_OBMENO_Pilot_Global.m_eActiveDgm == eWhichDGM) return;

            // Dgm1 and Dgm2 map to models 1 and 2, Plane maps to model 3, and None clears the
            // active model. Any other value leaves the active model unchanged.
            switch (eWhichDGM)
            {
                case eDgm.Dgm1:
                    m_clDorvoVio_Akt = m_clDorvoVio_1;
                    break;

                case eDgm.Dgm2:
                    m_clDorvoVio_Akt = m_clDorvoVio_2;
                    break;

                case eDgm.Plane:
                    m_clDorvoVio_Akt = m_clDorvoVio_3;
                    break;
                case eDgm.None:
                    m_clDorvoVio_Akt = null;
                    break;
            }

            Set_DGM(m_clDorvoVio_Akt);

            viewmodel.DGMStatus = eWhichDGM;

            // The global active model is stored before the machine update below, so the next
            // call's early return sees the new choice.
            CL_OBMENO_Pilot_Global.m_eActiveDgm = eWhichDGM;

            // In simulation with no model selected, the machine is updated only if model 1 exists.
            // The value handed over is still the cleared active model.
            if (m_eWorkingMode == eWorkingMode.Simulation && eWhichDGM == eDgm.None)
            {
                if (m_clDorvoVio_1 != null) Set_DGM(m_clDorvoVio_Akt);
            }
            else
            {
                Set_DGM(m_clDorvoVio_Akt);
            }
        }

        /// <summary>
        /// Hands the terrain model to the machine that is loaded.
        /// </summary>
        private void Set_DGM(aldenor.DGM_VD.CL_dorvoVioRAW _clDGM)
        {
            // Only the Rover and the Excavator receive the model; for any other machine type the
            // call does nothing.
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
            {
                case eMaschine.Rover:
                    m_clRover.Set_DGM(_clDGM);
                    break;
                case eMaschine.Excavator:
                    m_clExcavator.Set_DGM(_clDGM);
                    break;
            }
        }

        #region Verbindung

        /// <summary>
        /// The exception and laser handlers are attached before Open, so a failure during opening
        /// is reported. On success, incoming data is routed to the receiver and GNSS parsers,
        /// outgoing receiver commands go to the connection, and the GNSS, receiver and sensor
        /// events are wired up. The working mode then becomes Rover.
        /// </summary>
        private void Verbindung_aufbauen()
        {
            // Verbindung_Close keeps the exception handler, so it is removed first: a reconnect
            // from the error dialog would otherwise show the dialog once more per reconnect.
            m_clParentPage.m_clConnectionManagment.m_clConnection_Receiver.OnException -= Event_Connection_OnException;
            m_clParentPage.m_clConnectionManagment.m_clConnection_Receiver.OnException += Event_Connection_OnException;
            m_clParentPage.m_clConnectionManagment.LaserxInRangeChange += Event_LaserxInRangeChange;

            if (m_clParentPage.m_clConnectionManagment.Open())
            {
                m_clParentPage.m_clConnectionManagment.m_clConnection_Receiver.OnStatusChange += Event_Connection_OnStatusChange;

                // The receiver parser and the GNSS NMEA parser both receive the same incoming
                // data.
                m_clParentPage.m_clConnectionManagment.m_clConnection_Receiver.OnReceiving += m_clParentPage.m_clConnectionManagment.m_clReceiver.Connection_OnReceiving_Data;
                m_clParentPage.m_clConnectionManagment.m_clConnection_Receiver.OnReceiving += m_clParentPage.m_clConnectionManagment.m_clGNSS.Connection_OnReceiving_NEMA;

                // Commands the receiver sends out go to the connection's Send method.
                m_clParentPage.m_clConnectionManagment.m_clReceiver.OnTransmitting += m_clParentPage.m_clConnectionManagment.m_clConnection_Receiver.Send;

                m_clParentPage.m_clConnectionManagment.m_clGNSS.OnException += Event_GNSS_OnException;
                m_clParentPage.m_clConnectionManagment.m_clGNSS.OnChangeGGA += Event_GNSS_OnChangeGGA;
                m_clParentPage.m_clConnectionManagment.m_clGNSS.OnChangeGST += Event_GNSS_OnChangeGST;
                m_clParentPage.m_clConnectionManagment.m_clGNSS.OnChangeGMP += Event_GNSS_OnChangeGMP;
                m_clParentPage.m_clConnectionManagment.m_clGNSS.OnChangeHDT += Event_GNSS_OnChangeHDT;
                m_clParentPage.m_clConnectionManagment.m_clGNSS.OnChangeGNPOS += Event_GNSS_OnChangeGNPOS;

                m_clParentPage.m_clConnectionManagment.m_clGNSS.OnChangeINSNAVI += Event_GNSS_OnChangeINSNAVI;

                m_clParentPage.m_clConnectionManagment.m_clReceiver.OnEBMChange += Event_OnEBMChange;
                m_clParentPage.m_clConnectionManagment.m_clReceiver.OnAkkuChange += Event_OnAkkuChange;
                m_clParentPage.m_clConnectionManagment.m_clSensors.SensorChanged += Event_Sensors_SensorChanged;
                m_clParentPage.m_clConnectionManagment.m_clReceiver.OnReceiverDatenChange += Event_OnDataChange;

                m_eWorkingMode = eWorkingMode.Rover;
                // Called directly with a null sender, so the page shows the current receiver data
                // without waiting for a change event.
                Event_OnDataChange(null, new Konfig_Receiver_EventArgs.Receiver_Daten(m_clParentPage.m_clConnectionManagment.m_clReceiverData));
            }
            else
            {
                // The already-open flag is cleared first, so this failure is reported even if an
                // earlier error had set it. The working mode stays as it was.
                m_bExeptionIsAlreadyOpen = false;
                Event_Connection_OnException(null, new ConnectionEventArgs(eConnectionError.ERROR_INTERFACE_IS_ALREADY_USED));
            }
        }

        /// <summary>
        /// Removes the handlers that Verbindung_aufbauen added after a successful open, then closes
        /// the connection. Whether it actually stays open depends on KeepConnectionOpen. Finally
        /// the receiver is given fresh settings built from the null template.
        /// </summary>
        private void Verbindung_Close()
        {
            m_clParentPage.m_clConnectionManagment.m_clConnection_Receiver.OnStatusChange -= Event_Connection_OnStatusChange;
            m_clParentPage.m_clConnectionManagment.m_clConnection_Receiver.OnReceiving -= m_clParentPage.m_clConnectionManagment.m_clReceiver.Connection_OnReceiving_Data;
            m_clParentPage.m_clConnectionManagment.m_clConnection_Receiver.OnReceiving -= m_clParentPage.m_clConnectionManagment.m_clGNSS.Connection_OnReceiving_NEMA;
            m_clParentPage.m_clConnectionManagment.m_clReceiver.OnTransmitting -= m_clParentPage.m_clConnectionManagment.m_clConnection_Receiver.Send;

            m_clParentPage.m_clConnectionManagment.m_clGNSS.OnChangeGGA -= Event_GNSS_OnChangeGGA;
            m_clParentPage.m_clConnectionManagment.m_clGNSS.OnChangeGST -= Event_GNSS_OnChangeGST;
            m_clParentPage.m_clConnectionManagment.m_clGNSS.OnChangeGMP -= Event_GNSS_OnChangeGMP;
            m_clParentPage.m_clConnectionManagment.m_clGNSS.OnChangeHDT -= Event_GNSS_OnChangeHDT;
            m_clParentPage.m_clConnectionManagment.m_clGNSS.OnChangeGNPOS -= Event_GNSS_OnChangeGNPOS;
            m_clParentPage.m_clConnectionManagment.m_clGNSS.OnChangeINSNAVI -= Event_GNSS_OnChangeINSNAVI;
            m_clParentPage.m_clConnectionManagment.m_clGNSS.OnException -= Event_GNSS_OnException;

            m_clParentPage.m_clConnectionManagment.m_clReceiver.OnAkkuChange -= Event_OnAkkuChange;
            m_clParentPage.m_clConnectionManagment.m_clReceiver.OnEBMChange -= Event_OnEBMChange;
            m_clParentPage.m_clConnectionManagment.m_clReceiver.OnReceiverDatenChange -= Event_OnDataChange;

            // The handlers are detached before Close, so data arriving while the connection closes
            // is not routed to the parsers.
            m_clParentPage.m_clConnectionManagment.Close(CL_OBMENO_Pilot_Global.m_clUserConfig.KeepConnectionOpen);


            CL_Receiver_Data.Set_Data clReceiverData = CL_Receiver_Data.nullReceiver_SetData;

            // The correction source is INTERN when corrDataService is true and NEUTRASS when it is
            // false.
            clReceiverData.e_Korrekturdaten = CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Connection.ConnectionData.corrDataService
                    ? eKorrekturdaten.INTERN
                    : eKorrekturdaten.NEUTRASS;

            // The position mode is reset to Rover whatever it was before.
            clReceiverData.e_PositionMode = ePositionMode.Rover;

            m_clParentPage.m_clConnectionManagment.m_clReceiver.Set_ToSetData(clReceiverData);
        }

        #endregion

        #region Sensor Geräte

        private void Event_Sensors_SensorChanged(object sender, CL_Sensor e)
        {
        }

        #endregion
    }
}
