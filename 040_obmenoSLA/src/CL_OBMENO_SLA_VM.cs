/*
 * Runs a WPF assistant that lets the user pick a compactor, its plate and a layer height
 * (Schüttlage), and then turns measured points into a surface model. Commands from the view change
 * selection flags, open the shared selection control or a numeric keypad, and report state changes
 * to subscribers through Event_Aktion. Set_Einstellungen merges the chosen compactor, plate and
 * layer height into m_clVerdichter.Aktuelle_Einstellungen and refreshes the button texts. Measured
 * points come in through SetPoint and go to one of two lists, depending on m_eMessMethode.
 * CreateEbene or CreateDGM then triangulates them into a CL_dorvoVioRAW, which replaces the
 * previous model. The host must assign the AssistentClose, MessungAktivieren and
 * MessungDeaktivieren delegates, m_clDgmApp and m_vdDokument before the commands and SetPoint that
 * use them run.
 */
using AldenorGEO = aldenor.GEO;
using AldenorVDRAW = aldenor.VDRAW;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using System.Windows;
using System;

using obmeno.Util;
using obmeno.LizenzServer.Model;
using System.Reflection;
using Drawing = System.Drawing.Point;
using System.Windows.Media;
using System.Linq;
using System.Globalization;

namespace obmeno.SLA
{
    public class CL_OBMENO_SLA_VM : OBMENO_ViewmodelBase
    {
        private bool _ShowSelect = false;
        private bool _RohrscheitelSelected = false;
        private bool _EinbaulageSelected = false;
        private bool _ProtocolSelected = false;
        private bool _SchuettlageSelected = false;
        private bool _PlatteSelected = false;
        private bool _AnzeigeSelected = false;
        /// <summary>
        /// Holds the protocol state as of the last ProtocolCommand; ProtocolCommand_Execute reads
        /// it to decide which direction the next toggle goes.
        /// </summary>
        private bool m_bProtokollIsOn = false;

        /// <summary>
        /// m_clNewDgm is the model being built for the current point; m_clAktDgm is the last model
        /// that triangulated. The old model is cleared before a new one is triangulated.
        /// </summary>
        aldenor.DGM_VD.CL_dorvoVioRAW m_clNewDgm;
        aldenor.DGM_VD.CL_dorvoVioRAW m_clAktDgm;

        /// <summary>
        /// Every new CL_dorvoVioRAW receives these two, and every layer freeze or delete uses the
        /// document, so both must be set before any point is measured.
        /// </summary>
        internal aldenor.DGM.CL_melbeVik_App m_clDgmApp = null;
        internal VectorDraw.Professional.vdObjects.vdDocument m_vdDokument;

                
        #region public Properties
        private bool _ShowMain = true;
        /// <summary>
        /// The setter also raises MainVisible, because that property is computed from this flag and
        /// stores nothing of its own.
        /// </summary>
        public bool ShowMain
        {
            get { return _ShowMain; }
            set
            {
                if (value != _ShowMain)
                {
                    _ShowMain = value;
                    NotifyPropertyChanged(nameof(ShowMain));
                    NotifyPropertyChanged(nameof(MainVisible));
                }
            }
        }
        /// <summary>
        /// Maps the flag to Collapsed rather than Hidden, so the hidden panel takes up no layout
        /// space.
        /// </summary>
        public Visibility MainVisible
        {
            get
            {
                if (!ShowMain) { return Visibility.Collapsed; }
                return Visibility.Visible;
            }
        }
        /// <summary>
        /// Set to true when the selection control opens for a compactor or a plate, and back to
        /// false in the return handlers.
        /// </summary>
        public bool ShowSelect
        {
            get { return _ShowSelect; }
            set
            {
                if (value != _ShowSelect)
                {
                    _ShowSelect = value;
                    NotifyPropertyChanged(nameof(ShowSelect));
                    NotifyPropertyChanged(nameof(SelectVisible));
                }
            }
        }
        public Visibility SelectVisible
        {
            get
            {
                if (!ShowSelect) { return Visibility.Collapsed; }
                return Visibility.Visible;
            }
        }
        /// <summary>
        /// Holds the toggle state of the pipe-crown button. Like the other setters here, it raises
        /// PropertyChanged only when the value really changes.
        /// </summary>
        public bool RohrscheitelSelected
        {
            get { return _RohrscheitelSelected; }
            set
            {
                if (value != _RohrscheitelSelected)
                {
                    _RohrscheitelSelected = value;
                    NotifyPropertyChanged(nameof(RohrscheitelSelected));
                }
            }
        }
        public bool EinbaulageSelected
        {
            get { return _EinbaulageSelected; }
            set
            {
                if (value != _EinbaulageSelected)
                {
                    _EinbaulageSelected = value;
                    NotifyPropertyChanged(nameof(EinbaulageSelected));
                }
            }
        }
        public bool ProtocolSelected
        {
            get { return _ProtocolSelected; }
            set
            {
                if (value != _ProtocolSelected)
                {
                    _ProtocolSelected = value;
                    NotifyPropertyChanged(nameof(ProtocolSelected));
                }
            }
        }
        private string _SchuettlageText = string.Empty;
        /// <summary>
        /// Written by Translate() and by Set_Einstellungen, which formats values with m_clCultInfo,
        /// for example "0.30 m".
        /// </summary>
        public string SchuettlageText
        {
            get { return _SchuettlageText; }
            set
            {
                if (value != _SchuettlageText)
                {
                    _SchuettlageText = value;
                    NotifyPropertyChanged(nameof(SchuettlageText));
                }
            }
        }
        public bool SchuettlageSelected
        {
            get { return _SchuettlageSelected; }
            set
            {
                if (value != _SchuettlageSelected)
                {
                    _SchuettlageSelected = value;
                    NotifyPropertyChanged(nameof(SchuettlageSelected));
                }
            }
        }

        private string _PlatteText = string.Empty;
        public string PlatteText
        {
            get { return _PlatteText; }
            set
            {
                if (value != _PlatteText)
                {
                    _PlatteText = value;
                    NotifyPropertyChanged(nameof(PlatteText));
                }
            }
        }
        public bool PlatteSelected
        {
            get { return _PlatteSelected; }
            set
            {
                if (value != _PlatteSelected)
                {
                    _PlatteSelected = value;
                    NotifyPropertyChanged(nameof(PlatteSelected));
                }
            }
        }

        private string _AVText = string.Empty;
        public string AVText
        {
            get { return _AVText; }
            set
            {
                if (value != _AVText)
                {
                    _AVText = value;
                    NotifyPropertyChanged(nameof(AVText));
                }
            }
        }

        /// <summary>
        /// Starts with the visibility_on icon; SetImage_BTNAnzeige swaps the image after each
        /// Anzeige toggle.
        /// </summary>
        private BitmapImage _AnzeigeImage = new BitmapImage(new Uri("pack://application:,,,/OBMENO-SLA;component/Images/visibility_on.png"));
        public BitmapImage AnzeigeImage
        {
            get { return _AnzeigeImage; }
            set
            {
                if (_AnzeigeImage != value)
                {
                    _AnzeigeImage = value;
                    NotifyPropertyChanged(nameof(AnzeigeImage));
                }
            }
        }
        public bool AnzeigeSelected
        {
            get { return _AnzeigeSelected; }
            set
            {
                if (value != _AnzeigeSelected)
                {
                    _AnzeigeSelected = value;
                    NotifyPropertyChanged(nameof(AnzeigeSelected));
                }
            }
        }
        #endregion

                #region public ICommands

        /// <summary>
        /// Raised only through Event(), which checks for null, so having no subscriber is allowed.
        /// </summary>
        public event EventHandler<Aktion> Event_Aktion;
        public eMessungMethode MessMethode { get; set; }
        /// <summary>
        /// Each read of a command property builds a new OBMENO_RelayCommand that wraps the private
        /// Execute and CanExecute methods below; no instance is cached.
        /// </summary>
        public System.Windows.Input.ICommand OkCommand
        {
            get
            {
                return new obmeno.Util.OBMENO_RelayCommand(
                    param => this.OkCommand_Execute(),
                    param => this.OkCommand_CanExecute()
                  );
            }
        }
        public System.Windows.Input.ICommand CancelCommand
        {
            get
            {
                return new obmeno.Util.OBMENO_RelayCommand(
                    param => this.CancelCommand_Execute()
                  );
            }
        }
        public System.Windows.Input.ICommand AVCommand
        {
            get
            {
                return new obmeno.Util.OBMENO_RelayCommand(
                    param => this.AVCommand_Execute()
                  );
            }
        }
        /// <summary>
        /// Can run only while the current compactor has its WA flag set; see
        /// PlatteCommand_CanExecute.
        /// </summary>
        public System.Windows.Input.ICommand PlatteCommand
        {
            get
            {
                return new obmeno.Util.OBMENO_RelayCommand(
                    param => this.PlatteCommand_Execute(),
                    param => this.PlatteCommand_CanExecute()
                  );
            }
        }
        /// <summary>
        /// Disabled while any measurement is running or the finished-layer recording is selected.
        /// </summary>
        public System.Windows.Input.ICommand SchuettlageCommand
        {
            get
            {
                return new obmeno.Util.OBMENO_RelayCommand(
                    param => this.SchuettlageCommand_Execute(),
                    param => this.SchuettlageCommand_CanExecute()
                  );
            }
        }
        public System.Windows.Input.ICommand Rohrscheitel_aufnehmen_Command
        {
            get
            {
                return new obmeno.Util.OBMENO_RelayCommand(
                    param => this.Rohrscheitel_aufnehmen_Command_Execute()
                  );
            }
        }
        /// <summary>
        /// Needs a layer height greater than zero in the current settings and m_bDisableMessung
        /// false.
        /// </summary>
        public System.Windows.Input.ICommand Einbaulage_aufnehmen_Command
        {
            get
            {
                return new obmeno.Util.OBMENO_RelayCommand(
                    param => this.Einbaulage_aufnehmen_Command_Execute(),
                    param => this.Einbaulage_aufnehmen_Command_CanExecute()
                  );
            }
        }
        /// <summary>
        /// Enabled only when CheckLizenz has set ProtokollErlaubt.
        /// </summary>
        public System.Windows.Input.ICommand ProtocolCommand
        {
            get
            {
                return new obmeno.Util.OBMENO_RelayCommand(
                    param => this.ProtocolCommand_Execute(),
                    param => this.ProtocolCommand_CanExecute()
                  );
            }
        }
        public System.Windows.Input.ICommand AnzeigeCommand
        {
            get
            {
                return new obmeno.Util.OBMENO_RelayCommand(
                    param => this.AnzeigeCommand_Execute()
                  );
            }
        }
        public System.Windows.Input.ICommand SchuettlageNeuCommand
        {
            get
            {
                return new obmeno.Util.OBMENO_RelayCommand(
                    param => this.SchuettlageNeuCommand_Execute()
                  );
            }
        }
        public System.Windows.Input.ICommand InfoCommand
        {
            get
            {
                return new obmeno.Util.OBMENO_RelayCommand(
                    param => this.InfoCommand_Execute()
                  );
            }
        }
        #endregion
        #region private void ICommands

        private bool OkCommand_CanExecute()
        {
            return true;
        }

        /// <summary>
        /// Assistent_Close raises ProtokollOFF before it invokes the AssistentClose delegate.
        /// </summary>
        private void OkCommand_Execute()
        {
            Assistent_Close();
        }

        private void CancelCommand_Execute()
        {

        }
        /// <summary>
        /// Loads the shared selection control with the fixed list from Get_List_AV. It subscribes
        /// before the panel is shown, and the handler removes itself, so each opening gets exactly
        /// one callback.
        /// </summary>
        private void AVCommand_Execute()
        {
            m_clAuswahl.AuswahlfensterLoad(Translate("ID_Anbauverdichter", "Anbauverdichter"), 
                Get_List_AV(), 
                SelectionControlVM.AuswahlArt.Verdichter);
            m_clAuswahl.Viewmodel.ReturnEvent += Viewmodel_AVReturnEvent;

            ShowSelect = true;
        }

        private void Viewmodel_AVReturnEvent(object sender, EventArgs e)
        {
            // Unsubscribes first, so the next time the shared control opens this handler does not
            // run a second time.
            m_clAuswahl.Viewmodel.ReturnEvent -= Viewmodel_AVReturnEvent;

            ShowSelect = false;
            // On cancel nothing changes. On OK the chosen compactor is cloned into m_clNewAV, and
            // Set_Einstellungen copies it into m_clVerdichter. m_clNewAV is reset to null
            // afterwards so later Set_Einstellungen calls keep the current compactor.
            if (m_clAuswahl.Viewmodel.Result)
            {
                m_clNewAV = m_clAuswahl.Auswahl_Verdichter.Clone();
                Set_Einstellungen();
                m_clNewAV = null;
            }           
        }

        private bool PlatteCommand_CanExecute()
        {
            return m_clVerdichter.WA;
        }
        /// <summary>
        /// Works as a toggle. If the current width differs from the standard plate width, a
        /// non-standard plate is active, so m_clPlatte is cleared and Set_Einstellungen falls back
        /// to the standard plate. Otherwise the plate selection opens.
        /// </summary>
        private void PlatteCommand_Execute()
        {
            if (m_clVerdichter.Aktuelle_Einstellungen.Breite != m_clVerdichter.StandardPlatte.Breite)
            {
                m_clPlatte = null;
                Set_Einstellungen();
            }
            else
            {
                m_clAuswahl.AuswahlfensterLoad(Translate("ID_Verdichterplatte", "Verdichterplatte"),
                    m_clVerdichter,
                    SelectionControlVM.AuswahlArt.Platte);
                m_clAuswahl.Viewmodel.ReturnEvent += AuswahlFinished_Event;

                ShowSelect = true;
            }
        }

        private void AuswahlFinished_Event(object sender, EventArgs e)
        {
            m_clAuswahl.Viewmodel.ReturnEvent -= AuswahlFinished_Event;

            ShowSelect = false;
            // Set_Einstellungen runs on cancel as well, so the plate text and the settings are
            // recomputed either way; m_clPlatte keeps its previous value in that case.
            if ((m_clAuswahl != null) && m_clAuswahl.Viewmodel.Result)
            {
                m_clPlatte = m_clAuswahl.Auswahl_VerdichterPlatte.Clone();

            }

            Set_Einstellungen();
        }

        private bool SchuettlageCommand_CanExecute()
        {
            return (!EinbaulageSelected) && (m_eMessMethode == eMessungMethode.None);
        }
        /// <summary>
        /// Works as a toggle. If the current layer height differs from the plate's default, a user
        /// value is active, and setting the -1 sentinel makes Set_Einstellungen fall back to the
        /// plate value. Otherwise a numeric keypad edits the value.
        /// </summary>
        private void SchuettlageCommand_Execute()
        {
            if (m_clVerdichter.Aktuelle_Einstellungen.Schüttlage !=
                 m_clVerdichter.AktuellePlatte.Schüttlage)
            {
                m_dSchüttlage = -1;
            }
            else
            {
                System.Windows.Forms.TextBox tb = new System.Windows.Forms.TextBox();
                // Prefills the keypad's Windows Forms TextBox in invariant culture with two
                // decimals; for example 0.3 shows as "0.30".
                tb.Text = string.Format(m_clCultInfo, "{0:F2}", m_dSchüttlage);
                using (EvraRio.TastaturNum tn = new EvraRio.TastaturNum(tb))
                {
                    tn.ShowDialog();
                    if (tn.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        // Parses with the same invariant culture. If parsing fails, TryParse
                        // writes 0 into m_dSchüttlage, and Set_Einstellungen treats that as a user
                        // value of 0.00 m. If the dialog is cancelled, the stored value stays
                        // unchanged.
                        double.TryParse(tb.Text, System.Globalization.NumberStyles.Any, this.m_clCultInfo, out m_dSchüttlage);
                    }
                }

            }
            Set_Einstellungen();
        }

        /// <summary>
        /// First press: marks this button, clears the finished-layer flag, sets the method to
        /// Rohrscheitel, raises MessungAktivieren and empties the stored crown points so a new
        /// recording starts. Second press: ends the measurement.
        /// </summary>
        private void Rohrscheitel_aufnehmen_Command_Execute()
        {
            if (!RohrscheitelSelected)
            {
                RohrscheitelSelected = true;
                EinbaulageSelected = false;
                m_eMessMethode = eMessungMethode.Rohrscheitel;
                Messung_Aktivieren();
                m_liPointsRohrscheitel.Clear();
            }
            else
            {
                m_eMessMethode = eMessungMethode.None;
                if (RohrscheitelSelected)
                {
                    Messung_deaktivieren();
                    // After stopping, the button stays highlighted only when m_liPointsEinbaulage
                    // holds points; otherwise it is released.
                    if (m_liPointsEinbaulage.Count > 0)
                    {
                        RohrscheitelSelected = true;
                    }
                    else { RohrscheitelSelected = false; }
                }
            }
        }

        private bool Einbaulage_aufnehmen_Command_CanExecute()
        {
            return (m_clVerdichter.Aktuelle_Einstellungen.Schüttlage > 0) &&
                (!(m_bDisableMessung));
        }
        /// <summary>
        /// Starting clears the earlier finished-layer points before the measurement is activated.
        /// Stopping sets the method back to None. RohrscheitelSelected is not touched here.
        /// </summary>
        private void Einbaulage_aufnehmen_Command_Execute()
        {
            if (!EinbaulageSelected)
            {
                EinbaulageSelected = true;
                m_eMessMethode = eMessungMethode.Schüttlage;
                m_liPointsEinbaulage.Clear();
                Messung_Aktivieren();

            }
            else
            {
                EinbaulageSelected = false;
                m_eMessMethode = eMessungMethode.None;
                Messung_deaktivieren();
            }
        }


        // Protokoll erstellen
        private bool ProtocolCommand_CanExecute()
        {
            return ProtokollErlaubt;
        }
        /// <summary>
        /// Chooses the direction from m_bProtokollIsOn and then copies ProtocolSelected back into
        /// it, so the two stay equal after every call.
        /// </summary>
        private void ProtocolCommand_Execute()
        {
            if (m_bProtokollIsOn)
            {
                ProtocolSelected = false;
                Event(eAktion.ProtokollOFF);
            }
            else
            {
                ProtocolSelected = true;
                Event(eAktion.ProtokollON);
            }

            m_bProtokollIsOn = this.ProtocolSelected;
        }

        // Anzeigen
        private void AnzeigeCommand_Execute()
        {
            if (AnzeigeSelected)
            {               
                AnzeigeSelected = false;
                Event(eAktion.VisuOFF);
            }
            else
            {                
                AnzeigeSelected = true;
                Event(eAktion.VisuON);
            }
            SetImage_BTNAnzeige(AnzeigeSelected);
        }

        // Schüttlage löschen
        private void SchuettlageNeuCommand_Execute()
        {
            EinbaulageSelected = false;
            RohrscheitelSelected = false;            
            m_liPointsEinbaulage.Clear();
            m_liPointsRohrscheitel.Clear();
            m_eMessMethode = eMessungMethode.None;
            Messung_deaktivieren();         
            AldenorVDRAW.CL_aldenorVDRAW.DeleteLayer(m_csLayerSchüttlage, m_vdDokument);
            AldenorVDRAW.CL_aldenorVDRAW.DeleteLayer(m_csLayerRohr, m_vdDokument);
        }

        private void InfoCommand_Execute()
        {
            // Builds an InfoControl with the current static language; the instance is not stored
            // here.
            new InfoControl(m_eAldenorLanguage);
        }

        #endregion

        /// <summary>
        /// These are public delegate fields, not events, and they are invoked without null checks.
        /// The host must assign them before Ok, Rohrscheitel, Einbaulage or SchuettlageNeu run, or
        /// the call throws NullReferenceException.
        /// </summary>
        public EventHandler AssistentClose;
        public EventHandler MessungAktivieren;
        public EventHandler MessungDeaktivieren;
        public EventHandler ProtokollStatusChanged;


        /// <summary>
        /// Raises ProtokollOFF first, so Event_Aktion subscribers end the protocol before the host
        /// closes the assistant.
        /// </summary>
        public void Assistent_Close()
        {
            Event(obmeno.SLA.eAktion.ProtokollOFF);
            this.AssistentClose(new object(), EventArgs.Empty);
        }
        private void Messung_Aktivieren()
        {
            MessungAktivieren(new object(), EventArgs.Empty);
        }
        private void Messung_deaktivieren()
        {
            MessungDeaktivieren(new object(), EventArgs.Empty);
        }

        /// <summary>
        /// Builds a four-corner model from a few measured points by placing a square with half side
        /// Offset (5) around them and triangulating it. Points are copied into _List before any
        /// plane is built. If no case sets createDGM, no model is built and m_clAktDgm is left as
        /// it was.
        /// </summary>
        private void CreateEbene(string Layer, List<AldenorGEO.Point3D> List)
        {
            double Offset = 5;
            bool createDGM = false;
            AldenorGEO.Point3D P1 = new AldenorGEO.Point3D(), P2 = new AldenorGEO.Point3D(), P3 = new AldenorGEO.Point3D(), P4 = new AldenorGEO.Point3D();

            m_clNewDgm = new aldenor.DGM_VD.CL_dorvoVioRAW(m_clDgmApp, m_vdDokument);

            switch (List.Count)
            {
                // One point: a level square at that point's Z. For example, (100, 200, 10) gives
                // corners (95,195), (95,205), (105,195) and (105,205), all at Z 10.
                case 1:
                    P1 = new AldenorGEO.Point3D(List[0].X - Offset, List[0].Y - Offset, List[0].Z);
                    P2 = new AldenorGEO.Point3D(List[0].X - Offset, List[0].Y + Offset, List[0].Z);
                    P3 = new AldenorGEO.Point3D(List[0].X + Offset, List[0].Y - Offset, List[0].Z);
                    P4 = new AldenorGEO.Point3D(List[0].X + Offset, List[0].Y + Offset, List[0].Z);
                    createDGM = true;
                    break;
                // Two points do not define a plane, so a third point is added 20 units from the
                // second, in direction angle+100 from the direction that runs from the first point
                // to the second.
                case 2:
                    {
                        List<AldenorGEO.Point3D> _List = new List<AldenorGEO.Point3D>();
                        foreach (AldenorGEO.Point3D P in List)
                        {
                            AldenorGEO.Point3D _P = new AldenorGEO.Point3D(P.X, P.Y, P.Z);
                            _List.Add(_P);
                        }
                        
                        double angle = AldenorGEO.aldenorGeo.Richtungswinkel(_List[0], _List[1]);
                        AldenorGEO.Point3D new3rd = new AldenorGEO.Point3D(_List[1]);
                        new3rd.AddOffset2D_RiWklGon(angle+100, 20d);
                        _List.Add(new3rd);

                        AldenorGEO.Ebene ebene = new AldenorGEO.Ebene(_List);

                        // The square is centred on the midpoint of the two measured points, and
                        // each corner's Z comes from the plane. For example, (0,0) and (10,0) give
                        // the centre (5,0) and corners (0,-5), (0,5), (10,5) and (10,-5).
                        AldenorGEO.Point3D P0 = new AldenorGEO.Point3D((_List[0].X + _List[1].X) / 2, (_List[0].Y + _List[1].Y) / 2, 0);

                        P1 = new AldenorGEO.Point3D(P0.X - Offset, P0.Y - Offset, 0);
                        P2 = new AldenorGEO.Point3D(P0.X - Offset, P0.Y + Offset, 0);
                        P3 = new AldenorGEO.Point3D(P0.X + Offset, P0.Y + Offset, 0);
                        P4 = new AldenorGEO.Point3D(P0.X + Offset, P0.Y - Offset, 0);

                        P1.Z = ebene.Height(P1);
                        P2.Z = ebene.Height(P2);
                        P3.Z = ebene.Height(P3);
                        P4.Z = ebene.Height(P4);                        
                        createDGM = true;
                        break;
                    }
                case 3:
                    {
                        List<AldenorGEO.Point3D> _List = new List<AldenorGEO.Point3D>();
                        foreach (AldenorGEO.Point3D P in List)
                        {
                            AldenorGEO.Point3D _P = new AldenorGEO.Point3D(P.X, P.Y, P.Z);
                            _List.Add(_P);
                        }
                        // Three points: a plane is built only if they are not collinear in XY. The
                        // square is centred on their centroid, and the corner heights come from
                        // that plane.
                        if (CheckPointsToLine(_List[0], _List[1], _List[2]))
                        {                        
                                AldenorGEO.Ebene ebene = new AldenorGEO.Ebene(_List);

                            AldenorGEO.Point3D P0 = new AldenorGEO.Point3D((_List[0].X + _List[1].X + _List[2].X) / 3, (_List[0].Y + _List[1].Y + _List[2].Y) / 3, 0);

                            P1 = new AldenorGEO.Point3D(P0.X - Offset, P0.Y - Offset, 0);
                            P2 = new AldenorGEO.Point3D(P0.X - Offset, P0.Y + Offset, 0);
                            P3 = new AldenorGEO.Point3D(P0.X + Offset, P0.Y + Offset, 0);
                            P4 = new AldenorGEO.Point3D(P0.X + Offset, P0.Y - Offset, 0);

                            P1.Z = ebene.Height(P1);
                            P2.Z = ebene.Height(P2);
                            P3.Z = ebene.Height(P3);
                            P4.Z = ebene.Height(P4);
                            createDGM = true;
                        }
                        break;
                    }
                // Four or more points: each consecutive triple is checked from the end of the list
                // backwards. createDGM becomes true if any triple is non-collinear and its
                // triangle height is above m_nTest.
                default:
                    {
                        List<AldenorGEO.Point3D> _List = new List<AldenorGEO.Point3D>();
                        foreach (AldenorGEO.Point3D P in List)
                        {
                            AldenorGEO.Point3D _P = new AldenorGEO.Point3D(P.X, P.Y, P.Z);
                            _List.Add(_P);
                        }

                        for (int i = _List.Count - 3; i >= 0; i--)
                        {
                            if (CheckPointsToLine(_List[i], _List[i + 1], _List[i + 2]))
                            {       
                                if (this.CheckDreieckHöhe(_List[i], _List[i + 1], _List[i + 2]) > m_nTest)
                                {
                                    createDGM = true;
                                }
                            }
                        }
                        // PlaneAdjusted fits a plane to all points with the same Offset. The
                        // points that Get4 returns fill P1 to P4 in order; any corner not returned
                        // keeps its default-constructed value.
                        AdjustedPlane.PlaneAdjusted pln = new AdjustedPlane.PlaneAdjusted(Offset, _List.ToArray());

                       
                        int nr = 1;
                        foreach (AldenorGEO.Point3D P in pln.Get4())
                        {
                            switch (nr)
                            {
                                case 1:
                                    P1 = P;
                                    break;
                                case 2:
                                    P2 = P;
                                    break;
                                case 3:
                                    P3 = P;
                                    break;
                                case 4:
                                    P4 = P;
                                    break;
                            }
                            nr++;
                        }
                        break;
                    }
            }
            if (createDGM)
            {
                // The corners are added with the names "1" to "4". The old model is cleared before
                // the new one is triangulated. If triangulation fails, the method returns with
                // m_clNewDgm null, while m_clAktDgm still refers to the earlier model, which was
                // already cleared.
                int lind = -1;
                m_clNewDgm.Punkte.AddNewPunkt(P1, "1", ref lind);
                m_clNewDgm.Punkte.AddNewPunkt(P2, "2", ref lind);
                m_clNewDgm.Punkte.AddNewPunkt(P3, "3", ref lind);
                m_clNewDgm.Punkte.AddNewPunkt(P4, "4", ref lind);

                if (m_clAktDgm != null) { m_clAktDgm.Clear(); }
                if (!m_clNewDgm.DoTriangulation(false)) { m_clNewDgm = null; return; }

                m_clAktDgm = m_clNewDgm;

                // Markierung ausblenden
                aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(Layer, true, m_vdDokument);
            }
        }

        /// <summary>
        /// Triangulates all given points directly, without a helper square. The replace and clear
        /// order, the handling of failed triangulation and the layer freeze match CreateEbene.
        /// </summary>
        private void CreateDGM(string Layer, List<AldenorGEO.Point3D> List)
        {
            int nr = 0;
            m_clNewDgm = new aldenor.DGM_VD.CL_dorvoVioRAW(m_clDgmApp, m_vdDokument);
            foreach (AldenorGEO.Point3D P in List)
            {

                int lind = -1;
                m_clNewDgm.Punkte.AddNewPunkt(P, nr.ToString(), ref lind);
            }

            if (m_clAktDgm != null) { m_clAktDgm.Clear(); }
            if (!m_clNewDgm.DoTriangulation(false)) { m_clNewDgm = null; return; }

            m_clAktDgm = m_clNewDgm;

            aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(Layer, true, m_vdDokument);
        }

        /// <summary>
        /// Computes twice the signed XY area of the triangle as a determinant; Z is ignored. It
        /// returns true when the three points are NOT collinear. For example, (0,0), (1,0), (0,1)
        /// gives 1, so true; (0,0), (1,1), (2,2) gives 0, so false. The comparison is exact, so
        /// nearly collinear points still count as a triangle.
        /// </summary>
        private bool CheckPointsToLine(AldenorGEO.Point3D P1, AldenorGEO.Point3D P2, AldenorGEO.Point3D P3)
        {
            double dDoubleArea = P1.X * P2.Y * 1
                        - P1.X * P3.Y * 1
                        + P2.X * P3.Y * 1
                        - P2.X * P1.Y * 1
                        + P3.X * P1.Y * 1
                        - P3.X * P2.Y * 1;
            if (dDoubleArea == 0) { return false; }
            return true;
        }

        /// <summary>
        /// Returns the XY height from P3 to the side P1–P2. c1 is the projection of side a onto c,
        /// and then hc = sqrt(a² − c1²). For example, P1 (0,0), P2 (4,0), P3 (1,3): a = √10, b =
        /// √18, c = 4, c1 = (16+10−18)/8 = 1, hc = 3. CreateEbene calls it only after
        /// CheckPointsToLine has returned true, so c is never zero there.
        /// </summary>
        private double CheckDreieckHöhe(AldenorGEO.Point3D P1, AldenorGEO.Point3D P2, AldenorGEO.Point3D P3)
        {
            double a = Math.Sqrt(Math.Pow(P1.X - P3.X, 2) + Math.Pow(P1.Y - P3.Y, 2));
            double b = Math.Sqrt(Math.Pow(P2.X - P3.X, 2) + Math.Pow(P2.Y - P3.Y, 2));
            double c = Math.Sqrt(Math.Pow(P1.X - P2.X, 2) + Math.Pow(P1.Y - P2.Y, 2));

            double c1 = (Math.Pow(c, 2) + Math.Pow(a, 2) - Math.Pow(b, 2)) / (2 * c);

            double hc = Math.Sqrt(Math.Pow(a, 2) - Math.Pow(c1, 2));

            return hc;
        }

        /// <summary>
        /// Entry point for a newly measured point. It returns null when no measurement is active.
        /// Otherwise it stores the point in the list for the current method and returns the
        /// resulting model, which is the previous model when nothing new was built.
        /// </summary>
        public aldenor.DGM_VD.CL_dorvoVioRAW SetPoint(AldenorGEO.Point3D Point)
        {
            switch (m_eMessMethode)
            {
                case eMessungMethode.None:
                    return null;
                case eMessungMethode.Rohrscheitel:
                    m_clAktDgm=Set_Point(Point, m_liPointsRohrscheitel);
                    break;
                case eMessungMethode.Schüttlage:
                    m_clAktDgm= Set_Point(Point, m_liPointsEinbaulage);
                    break;
            }
            return m_clAktDgm;
        }

        private aldenor.DGM_VD.CL_dorvoVioRAW Set_Point(AldenorGEO.Point3D newPoint, List<AldenorGEO.Point3D> List)
        {
            m_clNewDgm = null;            
            AldenorGEO.Point3D _newPoint = newPoint;
            // Raises the measured height by the current layer height; for example, a Z of 10.00
            // with a layer height of 0.30 is stored as 10.30. Both lists are processed with
            // m_csLayerSchüttlage as the layer to freeze.
            _newPoint.Z += m_clVerdichter.Aktuelle_Einstellungen.Schüttlage;

            // The branch depends on the count of the list that was passed
            // in. Below three points the four-corner plane is built; otherwise a full
            // triangulation is done.
            switch (List.Count)
            {
                // The count is taken before the point is added. With 0 to 2 earlier points,
                // CreateEbene receives 1 to 3 points. From the fourth point on, CreateDGM
                // triangulates them all.
                case 0:
                case 1:
                case 2:
                    {
                        List.Add(_newPoint);
                        
                        CreateEbene(m_csLayerSchüttlage, List);
                        break;
                    }
                default:
                    {
                        List.Add(_newPoint);

                        CreateDGM(m_csLayerSchüttlage, List);
                        break;
                    }
            }
            return m_clAktDgm;
        }

        /// <summary>
        /// Label texts for the view, looked up by key through the static Translate; they raise no
        /// change notifications.
        /// </summary>
        public string Text_Verdichter
        {
            get
            {
                return Translate("ID_Verdichter", 
                    "Verdichter");
            }
        }
        public string Text_Plattenbreite
        {
            get
            {
                return Translate("ID_Plattenbreite", 
                    "Plattenbreite");
            }
        }
        public string Text_Schuettlage
        {
            get
            {
                return Translate("ID_Schuettlage", 
                    "Schüttlage (m):");
            }
        }
        public string Text_Info
        {
            get
            {
                return Translate("ID_InfoText",
                    "Die richtige Schüttlage und der Wassergehalt sind zu prüfen!");
            }
        }
        public string Text_Rohrscheitel_aufnehmen
        {
            get
            {
                return Translate("ID_Rohrscheitel",
                    "Rohrscheitel aufnehmen");
            }
        }
        public string Text_Einbaulage_aufnehmen
        {
            get
            {
                return Translate("ID_Einbaulage", 
                    "fertige Einbaulage aufnehmen");
            }
        }
        public string Text_Protokoll
        {
            get
            {
                return Translate("ID_Protokoll", 
                    "Protokoll");
            }
        }

        /// <summary>
        /// Resets the three button texts to their initial labels; Set_Einstellungen overwrites them
        /// once a selection is made.
        /// </summary>
        internal void Translate()
        {
            AVText= Translate("ID_VerdichterWählen", 
                "Verdichter wählen");
            PlatteText = Translate("ID_Standard", 
                "Standard");
            SchuettlageText = Translate("ID_KA", 
                "Keine Angabe");
        }
        /// <summary>
        /// Looks up Key in the shared language settings that SetLanguage loads, passing Key as both
        /// arguments.
        /// </summary>
        internal static string Translate(string Key, string Value)
        {
            return 
                m_cl_aldenorLanguageSettings.Translate(Key, Key);
        }

        /// <summary>
        /// Central step after any selection. It applies a newly chosen compactor, checks the plate
        /// choice, writes plate size and type into Aktuelle_Einstellungen, resolves the layer
        /// height, updates all button texts and raises AnythingChange at the end of every call.
        /// </summary>
        internal void Set_Einstellungen()
        {
            // m_clNewAV is non-null only while Viewmodel_AVReturnEvent is running.
            if (m_clNewAV != null)
            {
                m_clVerdichter = m_clNewAV;
            }

            // A plate choice is kept only for WA compactors. Choosing the standard plate clears
            // it. Otherwise it is replaced by the compactor's own entry in WA_Platten with the
            // same width and type, if there is one; if none matches, the chosen copy is kept.
            if (m_clVerdichter.WA && (m_clPlatte != null))
            {
                if (m_clPlatte.Equals(m_clVerdichter.StandardPlatte))
                {
                    m_clPlatte = null;
                }
                else
                {
                    CL_OBMENO_VerdichterPlatte platte = m_clVerdichter.WA_Platten.Find(
                        x => (x.Breite == m_clPlatte.Breite) && (x.eTyp == m_clPlatte.eTyp));
                    if (platte != null)
                    {
                        m_clPlatte = platte;
                    }
                }
            }
            else
            {
                m_clPlatte = null;
            }

            // A non-standard plate is copied into AktuellePlatte, and its width, length and type
            // go into the current settings; the text shows Typ.
            if (m_clPlatte != null)
            {
                m_clVerdichter.AktuellePlatte = m_clPlatte.Clone();
                m_clVerdichter.Aktuelle_Einstellungen.Breite = m_clPlatte.Breite;
                m_clVerdichter.Aktuelle_Einstellungen.Länge = m_clPlatte.Länge;
                m_clVerdichter.Aktuelle_Einstellungen.eTyp = m_clPlatte.eTyp;
                PlatteSelected = true;
                PlatteText = string.Format(m_clCultInfo, "{0}", m_clVerdichter.Aktuelle_Einstellungen.Typ);
            }
            else
            {
                // With no plate chosen, the standard plate applies. The text shows Typ up to its
                // last underscore plus the width; for example, Typ "A_B" with width 0.64 gives "A:
                // 0.64 m". Typ must contain an underscore, or Substring throws
                // ArgumentOutOfRangeException.
                m_clVerdichter.AktuellePlatte = m_clVerdichter.StandardPlatte;
                m_clVerdichter.Aktuelle_Einstellungen.Breite = m_clVerdichter.StandardPlatte.Breite;
                m_clVerdichter.Aktuelle_Einstellungen.Länge = m_clVerdichter.StandardPlatte.Länge;
                m_clVerdichter.Aktuelle_Einstellungen.eTyp = m_clVerdichter.StandardPlatte.eTyp;
                PlatteSelected = false;
                string typ = m_clVerdichter.Aktuelle_Einstellungen.Typ;
                PlatteText = string.Format(m_clCultInfo, "{0}: {1:F2} m",
                    typ.Substring(0, typ.LastIndexOf("_")),
                    m_clVerdichter.Aktuelle_Einstellungen.Breite);
            }

            // -1 means there is no user value. For example, 0.25 is applied as "0.25 m" with the
            // button selected. Otherwise the plate's default is used, and a default of 0 shows the
            // translated "Keine Angabe" text.
            if (m_dSchüttlage != -1)
            {
                m_clVerdichter.Aktuelle_Einstellungen.Schüttlage = m_dSchüttlage;
                SchuettlageSelected = true;
                SchuettlageText = string.Format(m_clCultInfo, "{0:F2} m", m_clVerdichter.Aktuelle_Einstellungen.Schüttlage);
            }
            else
            {
                m_clVerdichter.Aktuelle_Einstellungen.Schüttlage = m_clVerdichter.AktuellePlatte.Schüttlage;
                SchuettlageSelected = false;
                if (m_clVerdichter.Aktuelle_Einstellungen.Schüttlage == 0)
                {
                    SchuettlageText = Translate("ID_KA", "Keine Angabe");
                }
                else
                {
                    SchuettlageText = string.Format(m_clCultInfo, "{0:F2} m", m_clVerdichter.Aktuelle_Einstellungen.Schüttlage);
                }
            }

            // AVText keeps its initial label until a compactor with a type other than None is set.
            if (m_clVerdichter.eTyp != CL_OBMENO_Verdichter.eAV_Typ.None)
            {
                AVText = m_clVerdichter.eTyp.ToString();
            }

            Event(eAktion.AnythingChange);
        }

        /// <summary>
        /// Static, so every instance shares it. SetLanguage sets it, and it is passed to
        /// InfoControl and to the license server check.
        /// </summary>
        public static aldenor.Language.eAldenorLanguage m_eAldenorLanguage = aldenor.Language.eAldenorLanguage.DE;
        /// <summary>
        /// Static settings that SetLanguage replaces; Translate reads them for every instance.
        /// </summary>
        private static aldenor.Language.CL_aldenorLanguageSettings m_cl_aldenorLanguageSettings = new aldenor.Language.CL_aldenorLanguageSettings();
        /// <summary>
        /// A single selection control used for both compactor and plate selection; the return
        /// handlers attach and detach on each opening.
        /// </summary>
        internal SelectionControl m_clAuswahl = new SelectionControl();
        /// <summary>
        /// Placeholder compactor of type None with zero values until a selection replaces it
        /// through Set_Einstellungen.
        /// </summary>
        internal CL_OBMENO_Verdichter m_clVerdichter= new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.None, 0, 0, 0, false);
        /// <summary>
        /// Measured points, already raised by the layer height. Each is cleared when its recording
        /// starts and by SchuettlageNeuCommand.
        /// </summary>
        private List<AldenorGEO.Point3D> m_liPointsEinbaulage = new List<AldenorGEO.Point3D>();
        private List<AldenorGEO.Point3D> m_liPointsRohrscheitel = new List<AldenorGEO.Point3D>();
        
        /// <summary>
        /// Decides where SetPoint stores points and enables SchuettlageCommand only while it is
        /// None.
        /// </summary>
        internal eMessungMethode m_eMessMethode= eMessungMethode.None;
        /// <summary>
        /// Layer names in m_vdDokument: the Schüttlage layer is frozen after each successful
        /// triangulation, and SchuettlageNeuCommand deletes both layers.
        /// </summary>
        string m_csLayerSchüttlage = "OBMENO-SLA-Schuettlage";
        string m_csLayerRohr = "OBMENO-SLA-Rohrscheitel";
        /// <summary>
        /// Threshold that CreateEbene compares with CheckDreieckHöhe for four or more points.
        /// </summary>
        private double m_nTest = 0.5;

        /// <summary>
        /// Invariant culture keeps a decimal point in displayed and parsed values, for example
        /// "0.30", whatever the system locale.
        /// </summary>
        private System.Globalization.CultureInfo m_clCultInfo = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// -1 is the sentinel for no user layer height; any other value, including 0, is applied as
        /// the user value.
        /// </summary>
        private double m_dSchüttlage = -1;

        private bool m_bBenutzer_Platte;
        private bool m_bBenutzer_Schüttlage;
        private CL_OBMENO_Verdichter m_clNewAV;
        /// <summary>
        /// null means the standard plate is in use.
        /// </summary>
        private CL_OBMENO_VerdichterPlatte m_clPlatte;
        
        /// <summary>
        /// Set from outside this class; while true, the finished-layer command cannot run.
        /// </summary>
        internal bool m_bDisableMessung;
        /// <summary>
        /// Loaded when the instance is created; its LizenzServer flag selects which license check
        /// CheckLizenz runs.
        /// </summary>
        CL_UserConfig m_CL_UserConfig = CL_UserConfig.DeserializeXML("");



        /// <summary>
        /// Static, so the loaded settings and the language apply to all instances from then on. The
        /// texts are loaded from the SLA resources for the given language.
        /// </summary>
        internal static void SetLanguage(aldenor.Language.eAldenorLanguage eSprache)
        {
            m_cl_aldenorLanguageSettings=
                Translation.Instance.Init("SLA", 
                Properties.Resources.aldenorOBMENO_Resources_SLA, eSprache);
            m_eAldenorLanguage=eSprache;
        }
        /// <summary>
        /// Wraps the action in an Aktion and raises Event_Aktion with this instance as sender; with
        /// no subscriber it does nothing.
        /// </summary>
        internal void Event(eAktion _eAktion)
        {
            if (Event_Aktion != null)
            { Event_Aktion(this, new Aktion(_eAktion)); }
        }

        /// <summary>
        /// Stays false, and the protocol command stays disabled, until CheckLizenz runs.
        /// </summary>
        bool ProtokollErlaubt;
        /// <summary>
        /// With the license server, the executing assembly's version is checked for the Schüttlage
        /// assistant. Otherwise the local license for DCP is checked with the entry assembly's
        /// version, and every status except Nein_Fehler and Nein_nicht_Gekauft allows the protocol.
        /// </summary>
        internal void CheckLizenz()
        {
            if(this.m_CL_UserConfig.LizenzServer)
            {
                LizenzServer_Model m_LS_Model = LizenzServer_Model.Instance;
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                if (m_LS_Model.Check_Lizenz(eProgram.OBMENO_Schüttlagenassistent, version, m_eAldenorLanguage))
                {ProtokollErlaubt = true;}
                else{ ProtokollErlaubt = false; }  
            }
            else
            { 
                switch (OBMENOLizenz.Lizenz.WelcheLizenz(OBMENOLizenz.LizenzProdukte.DCP, 
                Assembly.GetEntryAssembly().GetName().Version.ToString()))
                {
                    case OBMENOLizenz.LizenzStatus.Nein_Fehler:
                    case OBMENOLizenz.LizenzStatus.Nein_nicht_Gekauft:
                        {
                            ProtokollErlaubt = false;
                            break;
                        }
                    default:
                        {
                            ProtokollErlaubt = true;
                            break;
                        }
                }
            }            
        }
        /// <summary>
        /// Builds a new BitmapImage from a pack URI in the OBMENO-SLA assembly on every call;
        /// assigning it raises PropertyChanged, so the button image updates.
        /// </summary>
        private void SetImage_BTNAnzeige(bool Status)
        {
            if (Status)
            {
                AnzeigeImage = new BitmapImage(new Uri("pack://application:,,,/OBMENO-SLA;component/Images/visibility_on.png"));
            }
            else
            {
                AnzeigeImage = new BitmapImage(new Uri("pack://application:,,,/OBMENO-SLA;component/Images/visibility_off.png"));
            }
        }

        /// <summary>
        /// Returns a new list on each call, so the selection control always gets fresh instances;
        /// the chosen one is cloned again in Viewmodel_AVReturnEvent.
        /// </summary>
        private static List<CL_OBMENO_Verdichter> Get_List_AV()
        {
            return new List<CL_OBMENO_Verdichter>()
            {
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V3_mini, 0.29, 0.29, 0.25, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V3, 0.36, 0.29, 0.3, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V4, 0.44, 0.29, 0.4, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V6, 0.64, 1.106, 0.6, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V6_WA, 0.64, 1.106, 0.6, true),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V7, 0.74, 0.29, 0.7, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V7_X2, 0.74, 0.29, 0.4, true),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V7_city, 0.74, 0.29, 0.35, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V7_city_X2, 0.74, 0.29, 0.2, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V8, 0.8, 1.287, 0.8, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V8_X2, 0.8, 1.287, 0.4, true),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V8_WA, 0.8, 1.287, 0.8, true),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V10, 1, 1.287, 1, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V10_WA, 1, 1.287, 1, true),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_US_8_2, 0.25, 0.29, 0.3, false)
            };
        }

        private enum eChange
        { Verdichter, Platte, Schüttlage }

       
    }
}
