/*
 * Turns the latest GNSS fix, tilt data, heading and sensor values into a displayed position and
 * measured points for either a rover or an excavator. Set_Point_Ist is the entry point. Without a
 * loc it shows raw heights, feeds the height-reference measurement and may create a loc from the
 * current fix. With a loc it converts the fix to local coordinates, passes them to m_clRover or
 * m_clExcavator, collects samples while the measure button is orange, and then calls UpdateValues.
 * UpdateValues fills the viewmodel and calls Set_Point_Soll. GetMessurePoint averages the
 * collected samples in m_liMessurePoint and empties the list.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using MinoTra;

using obmeno.Receiver.Konfig;
using obmeno.Receiver.UserControls;
using obmeno.Receiver.GNSS.RegEx;
using aldenor.VDRAW;
using obmeno.Sensors;
using obmeno.PaL;
using obmeno.SelectedObjects;
using aldenor.GEO;
using Brushes = System.Windows.Media.Brushes;
using Parser = obmeno.Receiver.GNSS.RegEx.Parser;

namespace BrilaZa
{
    /// <summary>
    /// Interaktionslogik für BrilaZa_Arbeiten.xaml
    /// </summary>
    public partial class BrilaZa_Arbeiten : Page
    {
        private void Set_Point_Ist()
        {
            // This runs before Check_Loc, so when no Lokalisierung name is set the Baustelle
            // directory has already been scanned by the time the loc check is made.
            if (string.IsNullOrEmpty(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Lokalisierung)) CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.GetFilenamesFromDirectory(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Path);

            // Without a loc, this branch handles the fix itself and does not call UpdateValues.
            // With a loc, the else branch hands the fix to the machine model and refreshes the
            // display through UpdateValues.
            if (!Check_Loc())
            {
                //Im No-Loc wird der OrangeMessButton nie aktiv, wenn also eine GGA vorhanden ist, den GP-Wert damit anzeigen lassen
                if (!double.IsNaN(m_clLastGGA.Latitude_Decimal) || !double.IsNaN(m_clLastGGA.Longitude_Decimal))
                {
                    // The condition uses OR, so Command_NoLoc is called when at least one of the
                    // two coordinates is a number.
                    Command_NoLoc(m_clLastGGA.Latitude_Decimal, m_clLastGGA.Longitude_Decimal);
                }

                #region EntwLoc
                // The Ist fields are written here only while the transformation has no loc type. R
                // and H have no local coordinates, so formatting double.NaN with F2 shows the
                // culture's NaN symbol instead of a number.
                if (m_clTranformation.GetLocType() == eLocType.none)
                {
                    viewmodel.IstX = string.Format(cultInfo, "R {0:F2}", double.NaN);
                    viewmodel.IstY = string.Format(cultInfo, "H {0:F2}", double.NaN);
                    eLocType ePT_ToCreateLoc = ToCreatedLocTyp;
                    // The height is Altitude plus GeoidalSeparation, minus the rover's APC and
                    // m_clTmpStab.Hoehe. For example, 100.00 + 47.50 - 0.10 - 2.00 gives "Z
                    // 145.40".
                    viewmodel.IstZ = string.Format(cultInfo, "Z {0:F2}", m_clLastGGA.Altitude + m_clLastGGA.GeoidalSeparation - CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.APC - CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe);
                    viewmodel.HeightValue = string.Format(cultInfo, "{0:F2}", m_clLastGGA.Altitude + m_clLastGGA.GeoidalSeparation - CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.APC - CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe);

                    //Höhenmeasurement?
                    if (m_eMeasurementMode == eMeasurementMode.LocTabu_Höhenbezug && m_clFrame_Tabu != null && m_clFrame_Tabu.MeasurementRunning && !double.IsNaN(m_clLastGGA.Altitude))
                    {
                        // Only fixes with PositionType Fixed become height samples. A weaker fix
                        // pauses the running measurement through MeasurementDelay instead of
                        // adding a sample.
                        if (m_clLastGGA.PositionType == Parser.e_POSITION_TYPE.Fixed)
                        {
                            // A measurement paused by an earlier non-fixed epoch is resumed before
                            // the next sample is added.
                            if (m_clFrame_Tabu.Delayed)
                                m_clFrame_Tabu.MeasurementResume();
                            m_clFrame_Tabu.MeasurementAdd(m_clLastGGA.Altitude + m_clLastGGA.GeoidalSeparation - CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.APC - CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe);
                        }
                        else
                        {
                            m_clFrame_Tabu.MeasurementDelay();
                        }
                    }
                }
                #endregion

                // A loc is created from the current position only when the height is not the
                // local height reference (that loc is created when its measurement ends) and the
                // coordinate system is local or UTM.
                if (m_clFrame_NoLoc != null && m_clFrame_NoLoc.HeightMode != eHöhensystem.local && (m_clFrame_NoLoc.LocMode == eKoordinatsystem.local || m_clFrame_NoLoc.LocMode == eKoordinatsystem.utm))
                {
                    // Unlike the Command_NoLoc check above, both coordinates must be numbers
                    // before a loc is built from them.
                    if (!double.IsNaN(m_clLastGGA.Latitude_Decimal) && !double.IsNaN(m_clLastGGA.Longitude_Decimal))
                    {
                        // The save path is the Baustelle path joined with the Baustelle name. It
                        // is passed by ref, so Initialize can change it.
                        string m_sPath_To_Save_Lik = Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Path, CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name);
                        // Creates a loc of type ToCreatedLocTyp, with height mode
                        // ToCreatedHeightMode, in the zone chosen in m_clFrame_NoLoc. Its origin
                        // is the current fix, offsets are 0.0, 0.0, and the height uses the same
                        // APC- and Hoehe-corrected value as the Z display.
                        m_clTranformation.Initialize(ToCreatedLocTyp, m_clFrame_NoLoc.Zone, 0.0, 0.0, new sWGS84() { Latitude = m_clLastGGA.Latitude_Decimal, Longitude = m_clLastGGA.Longitude_Decimal, Altitude = m_clLastGGA.Altitude + m_clLastGGA.GeoidalSeparation - CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.APC - CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe}, ref m_sPath_To_Save_Lik, eAngleFormat.Grad_Centesimal, ToCreatedHeightMode);
                    }
                }
            }
            else
            {

                // The loc type of the main transformation selects how the fix is converted. The
                // transGK case also uses the GMP values; every other listed type uses plain
                // WGS84ToLocal.
                switch (m_clTranformation.GetLocType())
                {
                    case eLocType.transGK:
                        // Each loc type is then split by the configured machine type.
                        switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
                        {
                            // Slopesystem Rover
                            case eMaschine.Rover:
                                // First the rover receives the plain antenna position: the GGA fix
                                // is converted with WGS84ToLocal_TD, using the GMP Rechtswert,
                                // Hochwert and Altitude as its second point. When tilt is on, the
                                // block below sends a second update.
                                m_clRover.DataChange(sLokalToPoint3D(m_clTranformation.WGS84ToLocal_TD(new sWGS84() { Latitude = m_clLastGGA.Latitude_Decimal, Longitude = m_clLastGGA.Longitude_Decimal, Altitude = m_clLastGGA.Altitude + m_clLastGGA.GeoidalSeparation }, new sWGS84() { Latitude = m_clLastGMP.Rechtswert, Longitude = m_clLastGMP.Hochwert, Altitude = m_clLastGMP.Altitude }, eAngleFormat.Grad_Centesimal)), new WGS84Point(m_clLastGGA.Latitude_Decimal, m_clLastGGA.Longitude_Decimal, m_clLastGGA.Altitude + m_clLastGGA.GeoidalSeparation));
                                if (m_ucRoverTilt_Button != null && m_ucRoverTilt_Button.RoverTiltButton.State == clRoverTilt_Button.eState.On)
                                {
                                    // SlopeAktiv is set on every call while the tilt button is on,
                                    // including the first call, which only builds the tilt
                                    // transformation.
                                    m_clRover.SlopeAktiv = true;
                                    // The tilt transformation is built lazily. On the call that
                                    // creates it, no tilt position is sent; tilt-corrected updates
                                    // start with the next call.
                                    if (m_clTranformation_1 == null)
                                    {

                                        m_clTranformation_1 = new MinoTra.Transformation();
                                        // The tilt loc file LocTransTilt.utm is written in the
                                        // pilot data folder under the application name.
                                        string m_sPathLik_Tilt = Path.Combine(CL_OBMENO_Pilot_Global.FolderPath_PilotData, CL_OBMENO_Pilot_Global.m_csApplicationName, "LocTransTilt.utm");
                                        //Erstelle im Pilotordner Scope eine *.utm für die Neigungslik
                                        //TD Neigung
                                        m_clTranformation_1.Initialize(eLocType.utmWithZone, KarneyVeness.GetZoneKV(m_clLastGGA.Latitude_Decimal, m_clLastGGA.Longitude_Decimal),
                                            0.0, 0.0,
                                            new sWGS84() { Latitude = m_clLastSlope_Data.Latitude, Longitude = m_clLastSlope_Data.Longitude, Altitude = m_clLastSlope_Data.Alitude }, ref m_sPathLik_Tilt, eAngleFormat.decimalDegree);
                                        // The transformation is then loaded from the file path
                                        // that the previous Initialize call returned through ref.
                                        m_clTranformation_1.Initialize(m_sPathLik_Tilt);
                                    }
                                    else
                                    {
                                        // The slope position and the tilt position are both
                                        // converted with the same tilt transformation, so their
                                        // difference is a local offset in metres.
                                        sLocal sLocal_TDMetriker =
                                            m_clTranformation_1.WGS84ToLocal(new sWGS84()
                                                {
                                                    Latitude = m_clLastSlope_Data.Latitude,
                                                    Longitude = m_clLastSlope_Data.Longitude,
                                                    Altitude = m_clLastSlope_Data.Alitude
                                                }, eAngleFormat.decimalDegree);
                                        sLocal sLocal_TiltTD = m_clTranformation_1.WGS84ToLocal(new sWGS84()
                                        {
                                            Latitude = m_clLastSlope_Data.TiltLatitude,
                                            Longitude = m_clLastSlope_Data.TiltLongitude,
                                            Altitude = m_clLastSlope_Data.TiltAltitide
                                        }, eAngleFormat.decimalDegree);
                                        // The offset is the slope position minus the tilt
                                        // position, taken per axis. For example, X values 500.00
                                        // and 499.20 give 0.80.
                                        double m_dMetriker_Tilt_Xdif = sLocal_TDMetriker.X - sLocal_TiltTD.X;
                                        double m_dMetriker_Tilt_Ydif = sLocal_TDMetriker.Y - sLocal_TiltTD.Y;
                                        double m_dMetriker_Tilt_Zdif = sLocal_TDMetriker.Z - sLocal_TiltTD.Z;
                                        // The rover's own position is computed again with the main
                                        // transformation, the same way as the DataChange call
                                        // above.
                                        sLocal sLocal_RoverTD = m_clTranformation.WGS84ToLocal_TD(new sWGS84() { Latitude = m_clLastGGA.Latitude_Decimal, Longitude = m_clLastGGA.Longitude_Decimal, Altitude = m_clLastGGA.Altitude + m_clLastGGA.GeoidalSeparation }, new sWGS84() { Latitude = m_clLastGMP.Rechtswert, Longitude = m_clLastGMP.Hochwert, Altitude = m_clLastGMP.Altitude }, eAngleFormat.Grad_Centesimal);
                                        // The tilt offset is subtracted from the rover position.
                                        // With a rover X of 1000.00 and an offset of 0.80, the
                                        // corrected X is 999.20.
                                        sLocal sLocal_Rover_dif = new sLocal()
                                        {
                                            X = sLocal_RoverTD.X - m_dMetriker_Tilt_Xdif,
                                            Y = sLocal_RoverTD.Y - m_dMetriker_Tilt_Ydif,
                                            Z = sLocal_RoverTD.Z - m_dMetriker_Tilt_Zdif,
                                        };
                                        // The laser distance is passed only while the laser is
                                        // active; otherwise NaN is sent in its place.
                                        if (viewmodel.LaserxActive)
                                        {
                                            m_clRover.LaserAktiv = true;
                                            m_clRover.DataChange(sLokalToPoint3D(sLocal_RoverTD), sLokalToPoint3D(sLocal_Rover_dif), new WGS84Point(m_clLastSlope_Data.Latitude, m_clLastSlope_Data.Longitude, m_clLastSlope_Data.Alitude), m_dLaserX_Distance);
                                        }
                                        else //kein X
                                        {
                                            m_clRover.LaserAktiv = false;
                                            m_clRover.DataChange(sLokalToPoint3D(sLocal_RoverTD), sLokalToPoint3D(sLocal_Rover_dif), new WGS84Point(m_clLastSlope_Data.Latitude, m_clLastSlope_Data.Longitude, m_clLastSlope_Data.Alitude), double.NaN);
                                        }
                                    }
                                }

                                break;
                            // Slopesystem Excavator
                            case eMaschine.Excavator:
                                // An excavator in a transGK loc gets no position update in this
                                // method.
                                break;
                        }
                        break;
                    // Slopesystem LHN im 2d-Modus OBMENO-NivGeo, Soll
                    case eLocType.local:
                    case eLocType.utmWithZone:
                    case eLocType.utmWithoutZone:
                    case eLocType.helmert4:
                    case eLocType.helmert7:
                    case eLocType.none:
                        // Every loc type apart from transGK is dispatched here by machine type.
                        switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
                        {
                            //Slope Rover
                            case eMaschine.Rover:
                                // With tilt on, the rover receives the slope position and the tilt
                                // position, both converted by the main transformation.
                                if (m_ucRoverTilt_Button != null && m_ucRoverTilt_Button.RoverTiltButton.State == clRoverTilt_Button.eState.On)
                                {
                                    m_clRover.SlopeAktiv = true;
                                    if (viewmodel.LaserxActive)
                                    {
                                        m_clRover.LaserAktiv = true;
                                    }
                                    else //kein X
                                    {
                                        m_clRover.LaserAktiv = false;
                                    }
                                    // Here m_dLaserX_Distance is passed in both laser states; only
                                    // the LaserAktiv flag differs between them.
                                    m_clRover.DataChange(sLokalToPoint3D(m_clTranformation.WGS84ToLocal(new sWGS84() { Latitude = m_clLastSlope_Data.Latitude, Longitude = m_clLastSlope_Data.Longitude, Altitude = m_clLastSlope_Data.Alitude }, eAngleFormat.decimalDegree)), sLokalToPoint3D(m_clTranformation.WGS84ToLocal(new sWGS84() { Latitude = m_clLastSlope_Data.TiltLatitude, Longitude = m_clLastSlope_Data.TiltLongitude, Altitude = m_clLastSlope_Data.TiltAltitide }, eAngleFormat.Grad_Centesimal)), new WGS84Point(m_clLastSlope_Data.Latitude, m_clLastSlope_Data.Longitude, m_clLastSlope_Data.Alitude), m_dLaserX_Distance);
                                }
                                else
                                {
                                    // With tilt off, slope and laser are both cleared. The rover
                                    // then gets the GGA fix at Altitude plus GeoidalSeparation,
                                    // without the APC and Hoehe corrections used in the no-loc
                                    // branch.
                                    m_clRover.SlopeAktiv = false;
                                    m_clRover.LaserAktiv = false;
                                    m_clRover.DataChange(sLokalToPoint3D(m_clTranformation.WGS84ToLocal(new sWGS84() { Latitude = m_clLastGGA.Latitude_Decimal, Longitude = m_clLastGGA.Longitude_Decimal, Altitude = m_clLastGGA.Altitude + m_clLastGGA.GeoidalSeparation }, eAngleFormat.Grad_Centesimal)),new WGS84Point(m_clLastGGA.Latitude_Decimal, m_clLastGGA.Longitude_Decimal, m_clLastGGA.Altitude + m_clLastGGA.GeoidalSeparation));
                                }
                                break;
                            case eMaschine.Excavator:
                                // m_dLay_Factor and m_dSide_Factor stay 0.0 on every path.
                                // m_dLifting_Cylinder stays 0.0 unless the boom is a
                                // Verstellausleger.
                                double m_dLay_Factor = 0.0;
                                double m_dSide_Factor = 0.0;
                                double m_dLifting_Cylinder = 0.0;
                                double m_dPitch_Cylinder = 0.0;
                                double m_dArm_Pitch_Extern = 0.0;
                                // The sensor mapping depends on the boom. Without
                                // Verstellausleger, felis4 is the pitch cylinder and felis7 the
                                // arm pitch. With it, felis4 is the pitch cylinder, felis5 the arm
                                // pitch and felis7 the lifting cylinder.
                                if (!CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Attributes.Verstellausleger)
                                {
                                    m_dPitch_Cylinder = m_clParentPage.m_clConnectionManagment.m_clSensors.GetValueOrZero(eSensorLocation.felis4);
                                    m_dArm_Pitch_Extern = m_clParentPage.m_clConnectionManagment.m_clSensors.GetValueOrZero(eSensorLocation.felis7);
                                }
                                else
                                {
                                    m_dPitch_Cylinder = m_clParentPage.m_clConnectionManagment.m_clSensors.GetValueOrZero(eSensorLocation.felis4);
                                    m_dArm_Pitch_Extern = m_clParentPage.m_clConnectionManagment.m_clSensors.GetValueOrZero(eSensorLocation.felis5);
                                    m_dLifting_Cylinder = m_clParentPage.m_clConnectionManagment.m_clSensors.GetValueOrZero(eSensorLocation.felis7);

                                }

                                // The excavator model receives the local GGA position, the HDT
                                // heading, felis1 to felis3, the cylinder values chosen above, the
                                // two factors, felis8, and true.
                                m_clExcavator.DataChange(sLokalToPoint3D(m_clTranformation.WGS84ToLocal(new sWGS84() { Latitude = m_clLastGGA.Latitude_Decimal, Longitude = m_clLastGGA.Longitude_Decimal, Altitude = m_clLastGGA.Altitude + m_clLastGGA.GeoidalSeparation }, eAngleFormat.Grad_Centesimal)), m_clLastHDT.Heading, m_clParentPage.m_clConnectionManagment.m_clSensors.GetValueOrZero(eSensorLocation.felis1), m_clParentPage.m_clConnectionManagment.m_clSensors.GetValueOrZero(eSensorLocation.felis2), m_clParentPage.m_clConnectionManagment.m_clSensors.GetValueOrZero(eSensorLocation.felis3), m_dPitch_Cylinder, m_dArm_Pitch_Extern, m_dLifting_Cylinder, m_dLay_Factor, m_dSide_Factor, m_clParentPage.m_clConnectionManagment.m_clSensors.GetValueOrZero(eSensorLocation.felis8), true);
                                break;
                        }
                        break;
                }

                // While the measure button is orange, every call adds one sample. GetMessurePoint
                // later averages these samples.
                if (GetMessureBTNState() == eMessButtonState.Orange)
                {
                    switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
                    {
                        case eMaschine.Rover:
                            // The rover sample is the model's Messure_Pos, copied into an sLocal,
                            // together with the rover's WGS84 position.
                            sLocal sLocal_Rover_Pos = new sLocal() { X = m_clRover.Messure_Pos.X, Y = m_clRover.Messure_Pos.Y, Z = m_clRover.Messure_Pos.Z };

                            AddToMessurePoint(sLocal_Rover_Pos, m_clRover.WGS84_Pos);
                            // During a height-reference measurement with its dialog open, the
                            // sample's Z is also added to that dialog.
                            if (m_bMessung_Hoehenbezug && m_clMainMenu.m_clHöhenbezugDialog != null)
                                m_clMainMenu.m_clHöhenbezugDialog.MeasurementAdd(m_clRover.Messure_Pos.Z);
                            break;
                        case eMaschine.Excavator:
                            // The excavator sample is its reference position, and the matching
                            // WGS84 point is derived from it through GroundToWGS84.
                            Point3D clBaggerPos = m_clExcavator.Pos_ExcavatorReference;
                            AddToMessurePoint(new sLocal() { X = clBaggerPos.X, Y = clBaggerPos.Y, Z = clBaggerPos.Z }, GroundToWGS84(clBaggerPos));
                            break;
                    }
                }


                // This runs only after the machine model has been updated above, so UpdateValues
                // reads the new positions.
                UpdateValues();
            }
        }






        /// <summary>
        /// Writes the target point as R, H and Z strings and picks a colour for each line.
        /// </summary>
        internal void Set_Point_Soll(Point3D SollPKT)
        {

            // The X and Y colours read the offset through a cast whenever a figure is selected.
            // For example, a selected figure with m_dVertDist 0 and m_dHorizDist 0.5 shows blue.
            viewmodel.SollX = string.Format(cultInfo, "R {0:F2}", SollPKT.X);
            // Black means no figure is selected, red means the figure has no vertical or
            // horizontal offset, and blue means an offset is set. The OffsetParameter is cast to
            // CL_aldenorPolyOffsetParameter whenever a figure is selected.
            viewmodel.SollXColor = m_clRover.SelectedFigure.SelectedFigure == eSelectedFigure.None ? Brushes.Black : !(((CL_aldenorPolyOffsetParameter)m_clRover.SelectedFigure.OffsetParameter).m_dVertDist != 0 || ((CL_aldenorPolyOffsetParameter)m_clRover.SelectedFigure.OffsetParameter).m_dHorizDist != 0) ? Brushes.Red : Brushes.Blue;
            viewmodel.SollY = string.Format(cultInfo, "H {0:F2}", SollPKT.Y);
            viewmodel.SollYColor = m_clRover.SelectedFigure.SelectedFigure == eSelectedFigure.None ? Brushes.Black : !(((CL_aldenorPolyOffsetParameter)m_clRover.SelectedFigure.OffsetParameter).m_dVertDist != 0 || ((CL_aldenorPolyOffsetParameter)m_clRover.SelectedFigure.OffsetParameter).m_dHorizDist != 0) ? Brushes.Red : Brushes.Blue;
            //ZSoll Farbe wird so oder so gesetzt, da evtl. noch ein DGM einfluß hat

            viewmodel.SollZ = string.Format(cultInfo, "Z {0:F2}", SollPKT.Z);
            // When a DGM is loaded, the Z colour depends only on it: green while the rover is on
            // the DGM, black otherwise. The figure offset rule applies to Z only when there is no
            // DGM.
            viewmodel.SollZColor = m_clRover.DGM != null ? m_clRover.RoverIsOnDGM ? Brushes.Green : Brushes.Black : m_clRover.SelectedFigure.SelectedFigure == eSelectedFigure.None ? Brushes.Black : !(((CL_aldenorPolyOffsetParameter)m_clRover.SelectedFigure.OffsetParameter).m_dVertDist != 0 || ((CL_aldenorPolyOffsetParameter)m_clRover.SelectedFigure.OffsetParameter).m_dHorizDist != 0) ? Brushes.Red : Brushes.Blue;
        }

        // Aktualisiere Anzeige der Lichtbalken, Istpunktlabel und Höhendarstellung, Update des Höhenbezuges, Aktualisierung der Händigkeit

        internal void UpdateValues()
        {
            // Each machine type reads its own model. The rover branch also drives the rubberband,
            // the circle preview and the height-reference samples.
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
            {
                case eMaschine.Rover:

                    // The Ist strings come from the rover's Messure_Pos, so they reflect the
                    // position DataChange produced in Set_Point_Ist.
                    viewmodel.IstX = string.Format(cultInfo, "R {0:F2}", m_clRover.Messure_Pos.X);
                    viewmodel.IstY = string.Format(cultInfo, "H {0:F2}", m_clRover.Messure_Pos.Y);
                    viewmodel.IstZ = string.Format(cultInfo, "Z {0:F2}", m_clRover.Messure_Pos.Z);
                    viewmodel.HeightValue = string.Format(cultInfo, "{0:F2}", m_clRover.Messure_Pos.Z);

                    // The same DeltaHeight value feeds both the vertical light bar and Auftrag.
                    Lichtbalken_Vertikal_update(m_clRover.DeltaHeight());

                    viewmodel.Auftrag = m_clRover.DeltaHeight();

                    //Seitliche Lichtbalken aktualisieren
                    switch (m_clRover.SelectedFigure.SelectedFigure)
                    {
                        case eSelectedFigure.None:
                            viewmodel.Norden = double.NaN;
                            viewmodel.Osten = double.NaN;
                            viewmodel.Abstand = double.NaN;
                            break;
                        case eSelectedFigure.Point:
                            // North and east components are shown only for a point without a
                            // horizontal offset. With an offset, only the distance is shown.
                            if (m_clRover.HorizontalOffset == 0)
                            {
                                // The components are measured minus reference. For example,
                                // Messure_Pos (1000.50, 2000.00) and Ref_Point (1000.00, 2001.20)
                                // give Osten 0.50 and Norden -1.20.
                                viewmodel.Norden = m_clRover.Messure_Pos.Y - m_clRover.Ref_Point().Y;
                                viewmodel.Osten = m_clRover.Messure_Pos.X - m_clRover.Ref_Point().X;
                                viewmodel.Abstand = m_clRover.DistanceToSelectedFigure();
                            }
                            else
                            {
                                viewmodel.Norden = double.NaN;
                                viewmodel.Osten = double.NaN;
                                viewmodel.Abstand = m_clRover.DistanceToSelectedFigure();
                            }
                            break;
                        case eSelectedFigure.Line:
                            viewmodel.Norden = double.NaN;
                            viewmodel.Osten = double.NaN;
                            viewmodel.Abstand = m_clRover.DistanceToSelectedFigure();
                            break;
                    }

                    // Auto-centring follows m_bMaschineToCenter on every update.
                    m_clRover.AutoZoomToCenter = m_bMaschineToCenter;
                    // Once the double negation is resolved, the rubberband is drawn in Linie,
                    // Linie_Versatz, Linie_Erweitern, Maßband, Baugrube_Höhenbezug and
                    // Baugrube_PolyLine modes.
                    if (!(m_eMeasurementMode != eMeasurementMode.Linie
                        && m_eMeasurementMode != eMeasurementMode.Linie_Versatz
                        && m_eMeasurementMode != eMeasurementMode.Linie_Erweitern
                        && m_eMeasurementMode != eMeasurementMode.Maßband
                        && m_eMeasurementMode != eMeasurementMode.Baugrube_Höhenbezug)
                        || m_eMeasurementMode == eMeasurementMode.Baugrube_PolyLine)
                        DrawRubberband(m_clRover.Messure_Pos);

                    // In each of the three Baugrube circle modes, the circle preview follows the
                    // live rover position.
                    if (m_eMeasurementMode == eMeasurementMode.Baugrube_Circle_1 || m_eMeasurementMode == eMeasurementMode.Baugrube_Circle_2 || m_eMeasurementMode == eMeasurementMode.Baugrube_Circle_3)
                    {
                        m_clBaugrube.Baugrube_Draw_Circle(m_clRover.Messure_Pos);
                    }

                    // In Baugrube_Höhenbezug mode, a Z sample goes to the open height-reference
                    // dialog only while the measure button is orange.
                    if (m_eMeasurementMode == eMeasurementMode.Baugrube_Höhenbezug && m_clMainMenu.m_clHöhenbezugDialog != null)
                    {
                        if (GetMessureBTNState() == eMessButtonState.Orange) m_clMainMenu.m_clHöhenbezugDialog.MeasurementAdd(m_clRover.Messure_Pos.Z);
                    }

                    // The target display is refreshed from the rover's reference point on every
                    // update.
                    Set_Point_Soll(m_clRover.Ref_Point());


                    break;

                case eMaschine.Excavator:


                    // The excavator Ist strings come from m_clAttachment.Position_Ref, while the
                    // north and east components below use m_clExcavator.Pos_ExcavatorReference.
                    viewmodel.IstX = string.Format(cultInfo, "R {0:F2}", m_clAttachment.Position_Ref.X);
                    viewmodel.IstY = string.Format(cultInfo, "H {0:F2}", m_clAttachment.Position_Ref.Y);
                    viewmodel.IstZ = string.Format(cultInfo, "Z {0:F2}", m_clAttachment.Position_Ref.Z);
                    viewmodel.HeightValue = string.Format(cultInfo, "{0:F2}", m_clAttachment.Position_Ref.Z);

                    Lichtbalken_Vertikal_update(m_clExcavator.DeltaHeight());

                    viewmodel.Auftrag = m_clExcavator.DeltaHeight();


                    switch (m_clExcavator.SelectedFigure.SelectedFigure)
                    {
                        case eSelectedFigure.None:
                            viewmodel.Norden = double.NaN;
                            viewmodel.Osten = double.NaN;
                            viewmodel.Abstand = double.NaN;
                            break;
                        case eSelectedFigure.Point:
                            // Unlike the rover, the excavator shows north and east components for
                            // a point whatever its offset.
                            viewmodel.Norden = m_clExcavator.Pos_ExcavatorReference.Y - m_clExcavator.Ref_Point().Y;
                            viewmodel.Osten = m_clExcavator.Pos_ExcavatorReference.X - m_clExcavator.Ref_Point().X;
                            viewmodel.Abstand = m_clExcavator.DistanceToSelectedFigure();
                            break;
                        case eSelectedFigure.Line:
                            viewmodel.Norden = double.NaN;
                            viewmodel.Osten = double.NaN;
                            viewmodel.Abstand = m_clExcavator.DistanceToSelectedFigure();
                            break;
                    }



                    break;
            }

            // When an editor exists, its current line point is redrawn after either machine
            // branch.
            if (m_clEditor != null) m_clEditor.DrawCurrentPointOfLine();

        }

        #region Messpunkt-Stuff
        /// <summary>
        /// The sample list is created on first use, so samples can be added before anything else
        /// has set it up.
        /// </summary>
        private void AddToMessurePoint(sLocal Point, WGS84Point WGS84)
        {
            if (m_liMessurePoint == null) m_liMessurePoint = new List<MeasurePoint>();

            m_liMessurePoint.Add(new MeasurePoint { MeasurePoint_3D = Point, MeasurePoint_WGS84 = WGS84 });
        }

        private void ClearMessurePoint()
        {
            m_liMessurePoint.Clear();
        }

        /// <summary>
        /// Averages all collected samples and returns the result with its spread: Lage is the
        /// horizontal standard deviation and Höhe the height standard deviation.
        /// </summary>
        private MeasurePoint GetMessurePoint()
        {
            sLocal sLocal_3D = new sLocal();
            WGS84Point WGS84_Point = new WGS84Point();
            List<double> Lagelist = new List<double>();
            List<double> Lagelist_X = new List<double>();
            List<double> Lagelist_Y = new List<double>();
            List<double> Höhenlist = new List<double>();
            List<double> Höhenlist_Z = new List<double>();

            // Sums the local and WGS84 components and collects X, Y and Z separately for the
            // deviations.
            foreach (var item in m_liMessurePoint)
            {
                sLocal_3D.X = sLocal_3D.X + item.MeasurePoint_3D.X;
                sLocal_3D.Y = sLocal_3D.Y + item.MeasurePoint_3D.Y;
                sLocal_3D.Z = sLocal_3D.Z + item.MeasurePoint_3D.Z;
                WGS84_Point.L = WGS84_Point.L + item.MeasurePoint_WGS84.L;
                WGS84_Point.B = WGS84_Point.B + item.MeasurePoint_WGS84.B;
                WGS84_Point.H = WGS84_Point.H + item.MeasurePoint_WGS84.H;

                Lagelist_X.Add(item.MeasurePoint_3D.X);
                Lagelist_Y.Add(item.MeasurePoint_3D.Y);
                Höhenlist_Z.Add(item.MeasurePoint_3D.Z);
            }

            // Each sum is divided by the sample count, giving the arithmetic mean per component.
            sLocal_3D.X = sLocal_3D.X / m_liMessurePoint.Count;
            sLocal_3D.Y = sLocal_3D.Y / m_liMessurePoint.Count;
            sLocal_3D.Z = sLocal_3D.Z / m_liMessurePoint.Count;

            WGS84_Point.L = WGS84_Point.L / m_liMessurePoint.Count;
            WGS84_Point.B = WGS84_Point.B / m_liMessurePoint.Count;
            WGS84_Point.H = WGS84_Point.H / m_liMessurePoint.Count;

            // Each axis is rounded to three decimals and then combined as sqrt(sx² + sy²). For
            // example, sx 0.141 and sy 0.100 give Lage 0.173.
            double currentSTD_X = Standardabweichung(Lagelist_X, 3);
            double currentSTD_Y = Standardabweichung(Lagelist_Y, 3);
            double currentSTD_Lage = Math.Round(Math.Sqrt(Math.Pow(currentSTD_X, 2) + Math.Pow(currentSTD_Y, 2)), 3);


            double currentSTD_Höhe = Standardabweichung(Höhenlist_Z, 3);



            // The list is emptied, so the next measurement starts with no old samples.
            m_liMessurePoint.Clear();

            return new MeasurePoint { MeasurePoint_3D = sLocal_3D, MeasurePoint_WGS84 = WGS84_Point, Höhe = currentSTD_Höhe, Lage = currentSTD_Lage };
        }
        #endregion

        /// <summary>
        /// Adjusts the battery and bubble indicators and the shown receiver type to the connected
        /// receiver.
        /// </summary>
        private void UpdateRoverStatus()
        {
            // Receiver types in the first group hide both battery borders and the bubble. Aceinna
            // leaves them unchanged.
            switch (m_clParentPage.m_clConnectionManagment.m_clReceiverData.Receivertyp)
            {
                case eReceiverType.NoReceiver:
                case eReceiverType.Unistrong:
                case eReceiverType.Trimble:
                case eReceiverType.Javad:
                case eReceiverType.SimpleV1:
                case eReceiverType.Foif:
                    //Akku 1 und Akku 2 ausblenden:
                    viewmodel.Border_Akku1_Visibility = System.Windows.Visibility.Hidden;
                    viewmodel.Border_Akku2_Visibility = System.Windows.Visibility.Hidden;
                    //Libellenstatus ausblenden
                    Frame_Bubble.Visibility = System.Windows.Visibility.Hidden;
                    break;
                case eReceiverType.Aceinna:
                    break;
            }

            // The bubble's final visibility is decided here by HasEBM, after the receiver-type
            // switch.
            if (m_clParentPage.m_clConnectionManagment.m_clReceiverData.Libelle.HasEBM)
                Frame_Bubble.Visibility = System.Windows.Visibility.Visible;
            else
                Frame_Bubble.Visibility = System.Windows.Visibility.Hidden;

            // The receiver type is shown only in Rover working mode; in every other mode
            // NoReceiver is shown.
            if (m_eWorkingMode == eWorkingMode.Rover) viewmodel.ReceiverType = m_clParentPage.m_clConnectionManagment.m_clReceiverData.Receivertyp;
            else viewmodel.ReceiverType = eReceiverType.NoReceiver;

        }


        /// <summary>
        /// Standardabweichungen
        /// </summary>
        /// <param name="ToAddPoint3D"></param>
        private void AddToMeasureList(Point3D ToAddPoint3D)
        {
            // The horizontal value is the length of the XY vector from the local origin. For
            // example, X 3 and Y 4 give 5.
            m_MesureList_Lage.Add(Math.Sqrt(Math.Pow(ToAddPoint3D.X, 2) + Math.Pow(ToAddPoint3D.Y, 2)));
            m_MesureList_Höhe.Add(ToAddPoint3D.Z);
        }
        /// <summary>
        /// Sample standard deviation divided by n - 1, rounded to Kommastellen decimals. Fewer than
        /// two values return 0, so a single sample has no spread.
        /// </summary>
        private double Standardabweichung(List<double> Liste, int Kommastellen)
        {
            if (Liste.Count < 2) return 0;

            double AvgRes = 0.0;
            double Avg = Liste.Average();

            foreach (var item in Liste)
            {
                AvgRes = AvgRes + Math.Pow(item - Avg, 2);
            }

            // For example, 1, 2, 3 have mean 2 and squared deviations summing to 2; 2 / 2 = 1, so
            // the result is 1.
            double StdvRes = Math.Sqrt(AvgRes / (Liste.Count-1));

            return Math.Round(StdvRes, Kommastellen);
        }

        /// <summary>
        /// Event handler that enables the help button.
        /// </summary>
        private void Hilfe_btn_on(object sender, EventArgs e)
        {
            btn_Hilfe.IsEnabled = true;
        }

        private void Hilfe_btn_off(object sender, EventArgs e)
        {
            // Disabling the help button also hides the help dialog, so it cannot stay open without
            // a way to close it.
            btn_Hilfe.IsEnabled = false;
            m_Dlg_Geo_Hilfe.Hide();
        }

        private void btn_Hilfe_Click(object sender, RoutedEventArgs e)
        {
            // The help button toggles the dialog between shown and hidden.
            if (m_Dlg_Geo_Hilfe.Visibility != System.Windows.Visibility.Visible)
            {
                m_Dlg_Geo_Hilfe.Show();
            }
            else m_Dlg_Geo_Hilfe.Hide();

        }

        private void btn_Schraffur_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Mit dem UNDO im Aufnahmebildschirm Aktionen rückgängig machen
        /// </summary>
        internal void Command_Undo()
        {
            // Undo takes precedence over cancel. The cancel branch runs only when nothing can be
            // undone.
            if (m_bActionCanUndo)
            {
                switch (m_eMeasurementMode)
                {
                    // Point modes have nothing to undo here.
                    case eMeasurementMode.Punkt:
                    case eMeasurementMode.Punkt_Versatz:
                        break;

                    case eMeasurementMode.Linie:
                    case eMeasurementMode.Linie_Versatz:
                    case eMeasurementMode.Linie_Erweitern:
                    case eMeasurementMode.Maßband:
                        // The start point is never removed. For example, 3 points become 2 with
                        // undo still on, and 2 become 1 with undo turned off.
                        if (m_nCurrNrOfPointsInLine > 1)
                        {
                            // The removed point becomes the last line point, the result is saved,
                            // and the rubberband is redrawn from the rover's ground position.
                            m_clLastPointOfLine = m_obmenoLineManager.RemoveLastPointOfLine();
                            m_clPointsAndLines.Save();
                            m_nCurrNrOfPointsInLine--;
                            DrawRubberband(m_clRover.Ground_Pos);
                            SetLineButtons(m_nCurrNrOfPointsInLine);
                            //letzter Linienpunkt zu Start gelöscht, deshalb Falls letzter Punkt Undo ausschalten
                            if (m_nCurrNrOfPointsInLine == 1) Set_Undo_Off();
                        }
                        break;
                }

            }
            else if (m_bActionCanBeCanceled)
            {
                #region DGMAufnahme Besonderheiten
                // A DGM recording is stopped through its own command after the cancel flag is set.
                if (m_bDGMaufnahme)
                {
                    m_bActionIsCanceled = true;
                    Command_DGM_aufnehmen(false);
                }
                else
                {
                    Set_Undo_Off(); //beim Zeichnen brauchen wir nicht immer ein Undo, deshalb bei ActinCancel wird es hier im Funktionskopf deaktiviert
                    m_bActionIsCanceled = true;
                    // Outside DGM recording, the running drawing command of the document is
                    // cancelled.
                    m_vd_Frame.m_vd_Dokument.CommandAction.Cancel1();
                }
                #endregion

            }
        }



        internal void Command_ActionCancel()
        {
            // The cancel flag is set before the mode dispatch, so it is set even in modes that
            // take no further action.
            m_bActionIsCanceled = true;
            switch (m_eMeasurementMode)
            {
                case eMeasurementMode.Punkt:
                case eMeasurementMode.Punkt_Meterstab:
                case eMeasurementMode.Punkt_Einfluchten:
                case eMeasurementMode.Punkt_Versatz:
                case eMeasurementMode.Punkt_HoeheLage:
                case eMeasurementMode.Punkt_RadienMittelpunkt:


                    // Every point mode stops its point functions with true.
                    StopFunctions_Point(true);

                    break;
                case eMeasurementMode.Linie:
                case eMeasurementMode.Linie_Versatz:
                case eMeasurementMode.Linie_Bogen:
                case eMeasurementMode.Linie_Bündel:

                    // Line modes that build a new line are stopped and then have line measurement
                    // switched off.
                    StopFunctions_Line(true);
                    Line_Messung_aktiv(false);
                    break;
                case eMeasurementMode.Linie_Erweitern:
                case eMeasurementMode.Linie_Verbinden:
                    // Extending or joining lines only switches line measurement off, without
                    // stopping the line functions.
                    Line_Messung_aktiv(false);
                    break;
                default:
                    break;
            }
        }

    }
}
