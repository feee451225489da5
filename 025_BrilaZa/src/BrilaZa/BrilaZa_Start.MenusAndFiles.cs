/*
 * Drives the start page where the user picks, creates, edits, imports, exports and deletes the
 * Baustelle, Gewerk, rover, excavator, Stab and attachment entries, each kept as a folder or XML
 * file under a default path. The view model's CurrentMenu is the shared state. Menu buttons set it
 * and call Menue_Click, which lists entries from disk and prepares temp objects in
 * CL_OBMENO_Pilot_Global; selecting a list item fills those objects with a name and path. New,
 * Detail, OK and back move CurrentMenu between overview, list and page levels. OK commits the temp
 * object into m_clUserConfig and writes that config to disk.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using BrilaZa.Source;
using BrilaZa.Source.Configuration;
using obmeno.Util;
using obmeno.Receiver.Konfig;
using obmeno.Plan;
using System.ComponentModel;
using aldenor.Tools;
using System.IO.Compression;
using OBMENOMessageBoxen;
using MelneRen;
using obmeno.Geo.Machines;
using obmeno.Geo.Machines.Excavator;
using System.Windows.Threading;
using System.Windows.Media;
using BrilaZa.Source.Machines;
using System.Drawing;
using obmeno.CheckPoint;
using obmeno.WPF.OBMENO_Button;
using System.Security.Policy;

namespace BrilaZa
{
    /// <summary>
    /// Interaction logic for BrilaZa_Start.xaml
    /// </summary>
    public partial class BrilaZa_Start : UserControl
    {
        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>The view model.</value>
        public BrilaZa_Start_Model viewmodel
        {
            // The view model is looked up in the control's resources under the key "viewmodel" on
            // every access. It is usable only after InitializeComponent has loaded the XAML
            // resources, and the cast throws if that resource has another type.
            get { return (BrilaZa_Start_Model)Resources["viewmodel"]; }
        }

        /// <summary>
        /// Static hooks that other parts of the program assign; this class only invokes them.
        /// start_btn_ok_click_arbeiten is called without a null check, both from UserControl_Loaded
        /// when m_bReload is set and from the validated branch of OK, so it must be assigned before
        /// either runs.
        /// </summary>
        public static EventHandler start_btn_ok_click_arbeiten;
        public static EventHandler start_btn_konfig;
        public static EventHandler start_save;
        /// <summary>
        /// start_btn_cancel and start_btn_ok may stay null: back and OK invoke them with the
        /// null-conditional operator as their first step.
        /// </summary>
        public static EventHandler start_btn_cancel;
        public static EventHandler start_btn_ok;

        public static EventHandler connect;
        public static EventHandler disconnect;

        /// <summary>
        /// When true, loading the control immediately raises start_btn_ok_click_arbeiten, without
        /// any of the checks OK runs first.
        /// </summary>
        public static bool m_bReload = false;
        /// <summary>
        /// Start folder for the import and export dialogs. It is static, so the folder last used in
        /// either dialog is offered again, even by a new instance of this control. It falls back to
        /// FolderPath_PilotData only when it is null or empty.
        /// </summary>
        public static string m_WorkingDir = @"C:\obmeno-pilot-data\current"; 

        /// <summary>
        /// This class only reads the flag. While it is false, each time the control becomes visible
        /// the static timer is configured and started with BrilaZa_Main.CheckLizenz as its Tick
        /// handler.
        /// </summary>
        public static bool m_LizenzChecked = false;
        /// <summary>
        /// Static, so one timer is shared by every instance and keeps running independently of
        /// which instance is shown.
        /// </summary>
        public static DispatcherTimer m_TimerLizenz = new DispatcherTimer();

        /// <summary>
        /// The anlegen and ändern events are raised by OK on a create or edit page without a null
        /// check, so a handler must be attached before OK is pressed on that page, or OK ends in
        /// the catch block.
        /// </summary>
        public static EventHandler Baustelle_anlegen;
        public static EventHandler Baustelle_ändern;

        public static EventHandler Rover_anlegen;
        public static EventHandler Rover_ändern;
        
        public static EventHandler Bagger_anlegen;
        public static EventHandler Bagger_ändern;

        public static EventHandler Stab_anlegen;
        public static EventHandler Stab_ändern;

        public static EventHandler Anbau_anlegen;
        public static EventHandler Anbau_ändern;

        public static EventHandler Gewerk_anlegen;
        public static EventHandler Gewerk_ändern;

        public static EventHandler Neu;
        public static EventHandler Details;
        public static EventHandler Loeschen;

        /// <summary>
        /// Each menu hosts its create and edit page in frame_auswahl. The same page serves both
        /// "new" and "detail", told apart by CL_OBMENO_Pilot_Global.m_bNeu.
        /// </summary>
        internal Uri m_Uri_Baustelle = new Uri("pack://application:,,,/OBMENO-Geo-Config-Baustelle.xaml", UriKind.RelativeOrAbsolute);
        internal Uri m_Uri_Gewerk = new Uri("pack://application:,,,/Source/Configuration/OBMENO-Geo-Config-Gewerk.xaml", UriKind.RelativeOrAbsolute);
        internal Uri m_Uri_Rover = new Uri("pack://application:,,,/Source/Configuration/BrilaZa_Config_Rover.xaml", UriKind.RelativeOrAbsolute);
        internal Uri m_Uri_Bagger = new Uri("pack://application:,,,/Source/Configuration/BrilaZa_Config_Bagger.xaml", UriKind.RelativeOrAbsolute);
        /// <summary>
        /// Page shown for MI_Bagger_Abmessungen. Unlike the other pages it is not reached through
        /// New or Detail but through CurrentMenu changing to that value, and both OK and back from
        /// it return to m_Uri_Bagger.
        /// </summary>
        internal Uri m_Uri_Bagger_Abm = new Uri("pack://application:,,,/Source/Configuration/BrilaZa_Config_Baggerabmessungen.xaml", UriKind.RelativeOrAbsolute);
        internal Uri m_Uri_Stab = new Uri("pack://application:,,,/Source/Configuration/OBMENO-Geo-Config-Stab.xaml", UriKind.RelativeOrAbsolute);
        internal Uri m_Uri_Anbau = new Uri("pack://application:,,,/Source/Configuration/BrilaZa_Config_Anbau.xaml", UriKind.RelativeOrAbsolute);

        /// <summary>
        /// Owning page. Menue_Click calls its HideFlag, the config button its Navigate_Konfig, and
        /// the rover and excavator OK paths reach the connection manager through its own
        /// m_clParentPage, so it must be set before any of these run.
        /// </summary>
        internal BrilaZa_Main m_clParentPage = null;

        /// <summary>
        /// Supplies m_csTemp, the staging folder that import unzips into and export copies into
        /// before zipping, and DirectoryCopy for copying whole folder trees. Both handlers delete
        /// the staging folder recursively once they succeed.
        /// </summary>
        internal BrilaZa_Tools.Dateihandling Handling = new BrilaZa_Tools.Dateihandling();

        /// <summary>
        /// Initializes a new instance of the <see cref="BrilaZa_Start"/> class.
        /// </summary>
        /// <param name="clParentPage">The cl parent page.</param>
        public BrilaZa_Start(BrilaZa_Main clParentPage)
        {
            // InitializeComponent has to run first because it creates the resources that the
            // viewmodel property reads in the next lines.
            InitializeComponent();

            m_clParentPage = clParentPage;
            // The view model keeps its own reference to the same parent page as this control.
            viewmodel.m_clParentPage = clParentPage;

            // These static handlers hold a reference to this instance for as long as BrilaZa_Main
            // lives.
            BrilaZa_Main.Benutzerwechsel += new EventHandler(_Benutzerwechsel);
            BrilaZa_Main.TranslateEvent += new EventHandler(EventTranslate);

            // Routes changes of SubMenuActive, SubMenu2Active and CurrentMenu, from any source,
            // into Viewmodel_PropertyChanged so the list can be rebuilt.
            viewmodel.PropertyChanged += Viewmodel_PropertyChanged;
        }

        /// <summary>
        /// Calls Menue_Click when SubMenuActive becomes rover or excavator, when SubMenu2Active
        /// becomes Stab or Anbau, and when CurrentMenu becomes MI_Bagger_Abmessungen; every other
        /// value passes without action. Menue_Click itself assigns SubMenuActive or SubMenu2Active
        /// for the rover, excavator, Stab and Anbau menus. Any PropertyChanged raised by those
        /// assignments therefore leads back here and into Menue_Click once more.
        /// </summary>
        private void Viewmodel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName.Equals("SubMenuActive"))
            {
                switch (viewmodel.SubMenuActive)
                {
                    case BrilaZa_Start_Model.SubMenu.SubMenuRover:
                        Menue_Click();
                        break;
                    case BrilaZa_Start_Model.SubMenu.SubMenuBagger:
                        Menue_Click();
                        break;
                }
            }
            else if(e.PropertyName.Equals("SubMenu2Active"))
            {
                switch (viewmodel.SubMenu2Active)
                {
                    case BrilaZa_Start_Model.SubMenu2.SubMenu2Stab:
                        Menue_Click();
                        break;
                    case BrilaZa_Start_Model.SubMenu2.SubMenu2Anbau:
                        Menue_Click();
                        break;
                }
            }
            else if (e.PropertyName.Equals("CurrentMenu"))
            {
                // Other CurrentMenu values are ignored here because the button handlers that set
                // them call Menue_Click themselves. No handler in this class sets
                // MI_Bagger_Abmessungen, so this is the only way its page gets loaded.
                if(viewmodel.CurrentMenu == BrilaZa_Start_Model.MenuItem.MI_Bagger_Abmessungen)
                {
                    Menue_Click();
                }
            }
        }

        #region Events
        /// <summary>
        /// Fills the labels from the user config. The two lower labels are shared: they hold the
        /// rover and Stab names for eMaschine.Rover, and the excavator and attachment names for
        /// eMaschine.Excavator. Any other machine type leaves them as they were.
        /// </summary>
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            viewmodel.Baustelle_Label_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name;
            viewmodel.Gewerk_Label_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Name;
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
            {
                case eMaschine.Rover:
                    viewmodel.Rover_Label_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Name;
                    viewmodel.Stab_Label_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Name;
                    break;
                case eMaschine.Excavator:
                    viewmodel.Rover_Label_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Name;
                    viewmodel.Stab_Label_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Name;
                    break;
            }
            // On reload, work starts straight away with whatever the user config holds; the label
            // and folder checks of OK are not run.
            if (m_bReload)
                start_btn_ok_click_arbeiten(this, EventArgs.Empty);
            Logger.writeToLogFile("OBMENO-Geo Start wurde korrekt geladen");

            this.BringIntoView();
        }

        /// <summary>
        /// Only the change to visible does anything; becoming hidden is ignored.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                if (!m_LizenzChecked)
                {
                    // TimeSpan(long) counts ticks of 100 nanoseconds, so this interval of 2000
                    // ticks is 0.2 milliseconds.
                    m_TimerLizenz.Interval = new TimeSpan(2000);
                    m_TimerLizenz.IsEnabled = true;
                    // CheckLizenz is named through the type BrilaZa_Main, so the timer needs no
                    // instance of that page to call it.
                    m_TimerLizenz.Tick += new EventHandler(BrilaZa_Main.CheckLizenz);
                    m_TimerLizenz.Start();
                }

                // The splash screen is closed as soon as the page is shown, whether or not the
                // timer was started.
                BrilaZa_Tools.StopSplash();
            }
        }

        /// <summary>
        /// Marks one of the four menu buttons for CurrentMenu after clearing all of them. Rover,
        /// excavator and dimensions share btn_Rover, and Stab and Anbau share btn_Stab. MI_Raupe,
        /// MI_None and every _Neu or _Detail value leave all four cleared.
        /// </summary>
        private void select_menue()
        {
            deselect_menue();
            switch (viewmodel.CurrentMenu)
            {
                case BrilaZa_Start_Model.MenuItem.MI_Baustelle:
                    obmenoButtonExtension.SetIsSelected(btn_Baustelle, true);
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Gewerk:
                    obmenoButtonExtension.SetIsSelected(btn_Gewerk, true);
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Rover:
                    obmenoButtonExtension.SetIsSelected(btn_Rover, true);
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Bagger:
                    obmenoButtonExtension.SetIsSelected(btn_Rover, true);
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Bagger_Abmessungen:
                    obmenoButtonExtension.SetIsSelected(btn_Rover, true);
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Stab:
                    obmenoButtonExtension.SetIsSelected(btn_Stab, true); 
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Anbau:
                    obmenoButtonExtension.SetIsSelected(btn_Stab, true);
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Raupe:
                    break;
            }
        }

        /// <summary>
        /// Clears the mark on all four menu buttons. It runs before select_menue marks one, and
        /// whenever OK or back returns to the overview.
        /// </summary>
        private void deselect_menue()
        {
            obmenoButtonExtension.SetIsSelected(btn_Baustelle, false);
            obmenoButtonExtension.SetIsSelected(btn_Rover, false);
            obmenoButtonExtension.SetIsSelected(btn_Stab, false);
            obmenoButtonExtension.SetIsSelected(btn_Gewerk, false);
        }

        /// <summary>
        /// CurrentMenu is set before Menue_Click because Menue_Click reads it to decide which list
        /// to build; the Gewerk handler below follows the same order.
        /// </summary>
        private void btn_Menue_Baustelle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Baustelle;
            Menue_Click();
        }

        private void btn_Menue_Gewerk_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Gewerk;
            Menue_Click();
        }

        /// <summary>
        /// Decides by program type: BRILAZA opens the rover list and OBMENO_NAVI the excavator
        /// list, both through the same button. Any other program type does nothing.
        /// </summary>
        private void btn_Menue_Rover_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Programm)
            {
                case eProgrammTyp.BRILAZA:
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Rover;
                    Menue_Click();
                    break;
                case eProgrammTyp.OBMENO_NAVI:
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Bagger;
                    Menue_Click();
                    break;
            }
        }

        /// <summary>
        /// Decides by machine type rather than program: Excavator opens the Anbau list, while Rover
        /// and every other value, through the shared default label, open the Stab list.
        /// </summary>
        private void btn_Menue_Stab_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            switch(CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
            {
                case eMaschine.Rover:
                default:
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Stab;
                    Menue_Click();
                    break;
                case eMaschine.Excavator:
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Anbau;
                    Menue_Click();
                    break;
            }
        }

        /// <summary>
        /// The switch below only handles _Neu values, so UpToNewMenu must yield one of them for a
        /// page to load. Any other result leaves frame_auswahl unchanged while the grids still
        /// switch to the detail view.
        /// </summary>
        private void btn_auswahl_Neu_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            viewmodel.CurrentMenu = BrilaZa_Start_Model.UpToNewMenu(viewmodel.CurrentMenu);

            // m_bNeu is set before the page loads so that the shared page opens as a create page;
            // OK and back from the dimensions page also read it to choose between _Neu and
            // _Detail.
            CL_OBMENO_Pilot_Global.m_bNeu = true;

            viewmodel.neu_detail();
            switch (viewmodel.CurrentMenu)
            {
                case BrilaZa_Start_Model.MenuItem.MI_Baustelle_Neu:
                    frame_auswahl.Source = m_Uri_Baustelle;
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Rover_Neu:
                    frame_auswahl.Source = m_Uri_Rover;
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Bagger_Neu:
                    // Only the excavator gets a fresh global object before its create page loads;
                    // the other create pages start from the temp object the list step left behind.
                    CL_OBMENO_Pilot_Global.m_clTmpBagger = new CL_Excavator();
                    frame_auswahl.Source = m_Uri_Bagger;
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Stab_Neu:
                    frame_auswahl.Source = m_Uri_Stab;
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Anbau_Neu:
                    frame_auswahl.Source = m_Uri_Anbau;
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Gewerk_Neu:
                    frame_auswahl.Source = m_Uri_Gewerk;
                    break;
            }
            // Hides the selection grid and shows the detail grid; back or OK on the page reverses
            // this through auswahl.
            viewmodel.GridAuswahlVisible = System.Windows.Visibility.Collapsed;
            viewmodel.GridDetailVisible = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Works like New with m_bNeu false, and some entries read their data before the page is
        /// used. Baustelle and Gewerk refresh their file lists from Path, and the excavator reads
        /// its data with ReadBagger.
        /// </summary>
        private void btn_auswahl_Detail_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            viewmodel.CurrentMenu = BrilaZa_Start_Model.UpToDetailMenu(viewmodel.CurrentMenu);

            CL_OBMENO_Pilot_Global.m_bNeu = false;

            switch (viewmodel.CurrentMenu)
            {
                case BrilaZa_Start_Model.MenuItem.MI_Baustelle_Detail:
                    frame_auswahl.Source = m_Uri_Baustelle;
                    CL_OBMENO_Pilot_Global.m_clTmpBaustelle.GetFilenamesFromDirectory(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Path);
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Rover_Detail:
                    frame_auswahl.Source = m_Uri_Rover;
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Bagger_Detail:
                    BrilaZa_Config_Bagger.ReadBagger();
                    frame_auswahl.Source = m_Uri_Bagger;
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Stab_Detail:
                    frame_auswahl.Source = m_Uri_Stab;
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Anbau_Detail:
                    // The excavator is read first because the attachment XML is read from
                    // m_clTmpBagger.AttachmentPath, which has to belong to that excavator.
                    BrilaZa_Config_Bagger.ReadBagger();
                    BrilaZa_Config_AnbauModel.Read_Excavator_Attachment_XML(CL_OBMENO_Pilot_Global.m_clTmpBagger.AttachmentPath);
                    frame_auswahl.Source = m_Uri_Anbau;
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Gewerk_Detail:
                    frame_auswahl.Source = m_Uri_Gewerk;
                    CL_OBMENO_Pilot_Global.m_clTmpGewerk.GetFilenamesFromDirectory(CL_OBMENO_Pilot_Global.m_clTmpGewerk.Path);
                    break;

            }
             // Unlike New, neu_detail runs here after the page has been chosen.
             viewmodel.neu_detail();
            viewmodel.GridDetailVisible = System.Windows.Visibility.Visible;
            viewmodel.GridAuswahlVisible = System.Windows.Visibility.Collapsed;
        }
        
        /// <summary>
        /// Central refresh for the left-hand menu. It marks the active button, switches the view
        /// model to the selection grid, rebuilds ListBoxItems for CurrentMenu and creates fresh
        /// temp objects in CL_OBMENO_Pilot_Global. The handlers call it after changing
        /// CurrentMenu, so CurrentMenu must already hold the new value on entry.
        /// </summary>
        private void Menue_Click()
        {
            m_clParentPage.HideFlag();
            // With MI_None, as after a delete when no list was active, the button marks and the
            // switch to the selection grid are skipped. The list is still cleared and the bottom
            // buttons are reset.
            if (viewmodel.CurrentMenu != BrilaZa_Start_Model.MenuItem.MI_None)
            {
                select_menue();
                viewmodel.auswahl();
            }

            // The list is emptied before the switch so that a menu that reads nothing, such as
            // Gewerk without a Baustelle folder or the dimensions page, does not show the previous
            // menu's entries.
            viewmodel.ListBoxItems.Clear();

            // The bottom buttons are reset here; the Gewerk and dimensions cases below then
            // disable all of them again where there is nothing to choose from.
            viewmodel.Activate_Bottom_MenueButtons();

            // All four sub-menu buttons are hidden first, and each case below shows only its own
            // again.
            viewmodel.SubMenuButtonRoverVisible = System.Windows.Visibility.Collapsed;
            viewmodel.SubMenuButtonStabVisible = System.Windows.Visibility.Collapsed;
            viewmodel.SubMenuButtonBaggerVisible= System.Windows.Visibility.Collapsed;
            viewmodel.SubMenuButtonAnbauVisible = System.Windows.Visibility.Collapsed;


            switch (viewmodel.CurrentMenu)
        {
            case BrilaZa_Start_Model.MenuItem.MI_Baustelle:
                // A fresh temp Baustelle starts from the configured one. ReadDirs can then
                // preselect it by name, and OK can compare the temp name with the configured name
                // to find out whether the Baustelle changed.
                CL_OBMENO_Pilot_Global.m_clTmpBaustelle = new CL_Baustelle();
                CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Name = CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name;
                CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Path = CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Path;
                // Lists the subfolders of the Baustelle default folder, preselects the configured
                // name and hides no entry; the temp object's file lists are then read from its
                // Path.
                ReadDirs(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.DefaultPath, CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name, "", viewmodel.ListBoxItems);
                CL_OBMENO_Pilot_Global.m_clTmpBaustelle.GetFilenamesFromDirectory(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Path);
                break;
            case BrilaZa_Start_Model.MenuItem.MI_Gewerk:
                // The Gewerk list depends on an existing folder for the configured Baustelle.
                // Without one, no temp Gewerk is created, the list stays empty and every bottom
                // button is disabled, including New and Import.
                if (Directory.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Path))
                {
                    CL_OBMENO_Pilot_Global.m_clTmpGewerk = new CL_Gewerk();
                    CL_OBMENO_Pilot_Global.m_clTmpGewerk.Name = CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Name;
                    CL_OBMENO_Pilot_Global.m_clTmpGewerk.Path = CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Path;
                    ReadDirs(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DefaultPath, CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Name, "", viewmodel.ListBoxItems);
                    CL_OBMENO_Pilot_Global.m_clTmpGewerk.GetFilenamesFromDirectory(CL_OBMENO_Pilot_Global.m_clTmpGewerk.Path);
                }
                else
                {
                    viewmodel.Button_Delete_Enabled = false;
                    viewmodel.Button_Detail_Enabled = false;
                    viewmodel.Button_New_Enabled = false;
                    viewmodel.Button_Import_Enabled = false;
                    viewmodel.Button_Export_Enabled = false;
                }
                break;
            case BrilaZa_Start_Model.MenuItem.MI_Rover:
                    viewmodel.SubMenuButtonRoverVisible = System.Windows.Visibility.Visible;
                    // Assigning SubMenuActive can bring control back into Menue_Click through
                    // Viewmodel_PropertyChanged.
                    viewmodel.SubMenuActive = BrilaZa_Start_Model.SubMenu.SubMenuRover;

                // The rover and excavator temp objects are created only when null and otherwise
                // reused, while the Baustelle, Gewerk, Stab and attachment objects are replaced on
                // each visit. Here only the name is reset to the configured rover.
                if (CL_OBMENO_Pilot_Global.m_clTmpRover == null)
                    CL_OBMENO_Pilot_Global.m_clTmpRover = new CL_Rover();
                CL_OBMENO_Pilot_Global.m_clTmpRover.Name = CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Name;
                // The third argument hides a folder named after Stab.DefaultName from the rover
                // list; the excavator list below hides the same name.
                ReadDirs(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.DefaultPath, CL_OBMENO_Pilot_Global.m_clTmpRover.Name, CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.DefaultName, viewmodel.ListBoxItems);
                break;
            case BrilaZa_Start_Model.MenuItem.MI_Bagger:
                viewmodel.SubMenuButtonRoverVisible = System.Windows.Visibility.Collapsed;
                viewmodel.SubMenuButtonBaggerVisible = System.Windows.Visibility.Visible;
                viewmodel.SubMenuActive = BrilaZa_Start_Model.SubMenu.SubMenuBagger;

                if (CL_OBMENO_Pilot_Global.m_clTmpBagger == null)
                    CL_OBMENO_Pilot_Global.m_clTmpBagger = new CL_Excavator();
                CL_OBMENO_Pilot_Global.m_clTmpBagger.Name = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Name;
                ReadDirs(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.DefaultPath, CL_OBMENO_Pilot_Global.m_clTmpBagger.Name, CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.DefaultName, viewmodel.ListBoxItems);
                break;
                case BrilaZa_Start_Model.MenuItem.MI_Bagger_Abmessungen:
                // Shows the dimensions page straight away instead of a list, and disables every
                // bottom button because there is no list to act on.
                frame_auswahl.Source = m_Uri_Bagger_Abm;
                viewmodel.GridDetailVisible = System.Windows.Visibility.Visible;
                viewmodel.GridAuswahlVisible = System.Windows.Visibility.Collapsed;
                viewmodel.Button_Delete_Enabled = false;
                viewmodel.Button_Detail_Enabled = false;
                viewmodel.Button_New_Enabled = false;
                viewmodel.Button_Import_Enabled = false;
                viewmodel.Button_Export_Enabled = false;
                    break;
            // Stab entries are XML files rather than folders, so ReadDirs_xml lists the .xml files
            // of the Stab default folder.
            case BrilaZa_Start_Model.MenuItem.MI_Stab:
                    viewmodel.SubMenuButtonStabVisible = System.Windows.Visibility.Visible;
                    viewmodel.SubMenu2ButtonsVisible = System.Windows.Visibility.Collapsed;
                    viewmodel.SubMenu2Active = BrilaZa_Start_Model.SubMenu2.SubMenu2Stab;
                CL_OBMENO_Pilot_Global.m_clTmpStab = new CL_Stab();
                CL_OBMENO_Pilot_Global.m_clTmpStab.Name = CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Name;
                ReadDirs_xml(CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.DefaultPath, CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Name);
                break;
            case BrilaZa_Start_Model.MenuItem.MI_Anbau:
                // The attachment list belongs to the configured excavator, so m_clTmpBagger is
                // created if needed. Only the constructor depends on the null check; the name on
                // the next line is set in every case.
                if(CL_OBMENO_Pilot_Global.m_clTmpBagger == null)
                    CL_OBMENO_Pilot_Global.m_clTmpBagger = new CL_Excavator();
                    CL_OBMENO_Pilot_Global.m_clTmpBagger.Name = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Name;
                viewmodel.SubMenuButtonAnbauVisible = System.Windows.Visibility.Visible;
                viewmodel.SubMenuButtonStabVisible = System.Windows.Visibility.Collapsed;
                viewmodel.SubMenu2ButtonsVisible = System.Windows.Visibility.Visible;
                viewmodel.SubMenu2Active = BrilaZa_Start_Model.SubMenu2.SubMenu2Anbau;

                // The attachment is created from m_clUserConfig.Bagger, and its list comes from
                // that excavator's AttachmentPath, so attachments of other excavators are not
                // shown.
                CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment = new CL_Excavator_Attachment(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger);
                CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Name = CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Name;
                ReadDirs(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.AttachmentPath, CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Name, "", viewmodel.ListBoxItems);
                    break;
            case BrilaZa_Start_Model.MenuItem.MI_Raupe:
                break;
        }
        }

        /// <summary>
        /// Commits or advances the current step. With a list open, the temp selection goes into
        /// m_clUserConfig through the view model's Save_ method and the page returns to the
        /// overview. On a create or edit page, the matching anlegen or ändern event is raised and
        /// the page returns to its list. Both are followed by a write of the user config. With no
        /// menu open, every chosen part of the configuration is validated before
        /// start_btn_ok_click_arbeiten is raised. Every path that does not return early ends by
        /// stamping and writing the user config again.
        /// </summary>
        private void btn_OK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The splash started here is stopped after the menu switch, or at the start of the
            // no-menu branch before any of its message boxes can appear.
            BrilaZa_Tools.StartSplash();
            start_btn_ok?.Invoke(this, EventArgs.Empty);
            // MI_None selects the validation branch in the else part; every other value is handled
            // by the switch.
            if (viewmodel.CurrentMenu != BrilaZa_Start_Model.MenuItem.MI_None)
            {
                try
                {
                    switch (viewmodel.CurrentMenu)
                    {
                        case BrilaZa_Start_Model.MenuItem.MI_Baustelle:
    		                // A different Baustelle drops the configured and temp Gewerk and
    		                // empties the Gewerk label, so a Gewerk from the previous Baustelle
    		                // cannot stay selected.
    		                if(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Name != CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name)
                            {
                                viewmodel.Gewerk_Label_Text = string.Empty;
                                CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk = new CL_Gewerk();
                                CL_OBMENO_Pilot_Global.m_clTmpGewerk = new CL_Gewerk();
                            }

                            // File lists are refreshed from disk before Save_Baustelle runs, so
                            // the saved Baustelle reflects the folder's current content.
                            CL_OBMENO_Pilot_Global.m_clTmpBaustelle.GetFilenamesFromDirectory(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Path);
                            viewmodel.Save_Baustelle();

                            // load first Gewerk
                            try
                            {
                                // Takes the first folder that GetDirectories returns under
                                // Gewerk.DefaultPath as the new Gewerk, shows it in the label and
                                // saves it; the break ends the loop after one folder. If the
                                // folder is missing, the exception is ignored. If it is empty, no
                                // Gewerk is chosen and the label stays as set above.
                                string[] dirs = Directory.GetDirectories(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DefaultPath);
                                foreach (var dir in dirs)
                                {
                                    CL_OBMENO_Pilot_Global.m_clTmpGewerk = new CL_Gewerk(Path.GetFileName(dir));
                                    viewmodel.Gewerk_Label_Text = CL_OBMENO_Pilot_Global.m_clTmpGewerk.Name;
                                    CL_OBMENO_Pilot_Global.m_clTmpGewerk.GetFilenamesFromDirectory(dir);
                                    viewmodel.Save_Gewerk();
                                    break;
                                }
                            }
                            catch { }
                           
                            // uebersicht, deselect_menue and MI_None together return to the
                            // overview; the label is then read back from the user config so that
                            // it shows what was saved.
                            viewmodel.uebersicht();
                            deselect_menue();
                            viewmodel.Baustelle_Label_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name;
                            viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_None;
                            viewmodel.MenuEnabled = true;
                            break;
                        case BrilaZa_Start_Model.MenuItem.MI_Gewerk:
                            CL_OBMENO_Pilot_Global.m_clTmpGewerk.GetFilenamesFromDirectory(CL_OBMENO_Pilot_Global.m_clTmpGewerk.Path);
                            viewmodel.Save_Gewerk();
                            viewmodel.uebersicht();
                            deselect_menue();
                            viewmodel.Gewerk_Label_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Name;
                            viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_None;
                            viewmodel.MenuEnabled = true;
                            break;
                        case BrilaZa_Start_Model.MenuItem.MI_Rover:
                            try
                            {
                                // The chosen rover's Rover.xml is read into the temp object, and
                                // the connection is rebuilt for it. The current connection is
                                // closed, and a new receiver in RoverMode is created that uses VRS
                                // when corrDataService is true and SAPOS_HEPOS otherwise. The
                                // receiver data are then reset and the laser connection closed. A
                                // failure skips the rest of this block, but the rover is still
                                // saved below.
                                CL_OBMENO_Pilot_Global.m_clTmpRover = Cl_XmlSerDeser<CL_Rover>.DeserializeXMLFile(Path.Combine(CL_OBMENO_Pilot_Global.m_clTmpRover.Path, "Rover.xml"));
                                m_clParentPage.m_clParentPage.m_clConnectionManagment.Close(0);
                                m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clReceiver = null;
                                m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clReceiver = new CL_Receiver(ePositionMode.RoverMode, CL_OBMENO_Pilot_Global.m_clTmpRover.Connection.ConnectionData.corrDataService ? eKorrekturdaten.VRS : eKorrekturdaten.SAPOS_HEPOS);
                                m_clParentPage.m_clParentPage.m_clConnectionManagment.m_clReceiverData = CL_Receiver_Data.nullReceiver_Daten;
                                m_clParentPage.m_clParentPage.m_clConnectionManagment.LaserX_Close(0);
                            }
                            catch { }
                            viewmodel.Save_Rover();
                            viewmodel.uebersicht();
                            deselect_menue();
                            viewmodel.Rover_Label_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Name;
                            viewmodel.Stab_Label_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Name;
                            viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_None;
                            // Leaving the rover list sets the second sub-menu back to Stab; the
                            // excavator path below sets it to Anbau.
                            viewmodel.SubMenu2Active = BrilaZa_Start_Model.SubMenu2.SubMenu2Stab;
                            viewmodel.MenuEnabled = true;
                            break;
                        case BrilaZa_Start_Model.MenuItem.MI_Bagger:
                            try
                            {
                                // Load_Excavator returns the loaded excavator, which replaces the
                                // temp object. The connection is closed, but unlike the rover path
                                // no new receiver is created here.
                                CL_OBMENO_Pilot_Global.m_clTmpBagger = CL_OBMENO_Pilot_Global.m_clTmpBagger.Load_Excavator();
                                m_clParentPage.m_clParentPage.m_clConnectionManagment.Close(0);
                            }
                            catch { }
                            viewmodel.Save_Bagger();
                            viewmodel.uebersicht();
                            deselect_menue();
                            viewmodel.Rover_Label_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Name;
                            viewmodel.Stab_Label_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Name;
                            viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_None;
                            viewmodel.SubMenu2Active = BrilaZa_Start_Model.SubMenu2.SubMenu2Anbau;
                            viewmodel.MenuEnabled = true;
                            break;
                        case BrilaZa_Start_Model.MenuItem.MI_Stab:
                            try
                            {
                                // For Stab entries Path is the XML file itself, as set from the
                                // list item's Tag, so it is deserialized directly; if reading
                                // fails the temp Stab is saved as it is.
                                CL_OBMENO_Pilot_Global.m_clTmpStab = Cl_XmlSerDeser<CL_Stab>.DeserializeXMLFile(CL_OBMENO_Pilot_Global.m_clTmpStab.Path);
                            }
                            catch { }
                            viewmodel.Save_Stab();
                            viewmodel.uebersicht();
                            deselect_menue();
                            viewmodel.Stab_Label_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Name;
                            viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_None;
                            viewmodel.MenuEnabled = true;
                            break;
                        case BrilaZa_Start_Model.MenuItem.MI_Anbau:
                            try
                            {
                                // The attachment is loaded for the configured excavator; a failure
                                // leaves the temp attachment unchanged before it is saved.
                                CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment = CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Load_Attachment(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger);
                            }
                            catch { }
                            viewmodel.Save_Excavator_Attachment();
                            viewmodel.uebersicht();
                            deselect_menue();
                            viewmodel.Stab_Label_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Name;
                            viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_None;
                            viewmodel.MenuEnabled = true;
                            break;
                        // On a create page OK raises the creation event and returns to the list.
                        // The folders are then read again with the temp object's name preselected,
                        // and m_bNeu is cleared last. If the event handler throws, the catch block
                        // below does the return to the list instead.
                        case BrilaZa_Start_Model.MenuItem.MI_Baustelle_Neu:
                                Baustelle_anlegen(this, EventArgs.Empty);
                                viewmodel.auswahl();
                                viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Baustelle;
                                // The temp object's name, not the configured one, decides the
                                // preselection, so the entry named on the create page is the one
                                // marked.
                                ReadDirs(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.DefaultPath, CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Name, "", viewmodel.ListBoxItems);
                            CL_OBMENO_Pilot_Global.m_bNeu = false;
                            break;
                        case BrilaZa_Start_Model.MenuItem.MI_Rover_Neu:
                                Rover_anlegen(this, EventArgs.Empty);
                                viewmodel.auswahl();
                                viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Rover;
                                viewmodel.SubMenuActive = BrilaZa_Start_Model.SubMenu.SubMenuRover;
                                // Here the literal "Stab" is the hidden folder name, while
                                // Menue_Click hides Stab.DefaultName; both lists hide at most one
                                // folder.
                                ReadDirs(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.DefaultPath, CL_OBMENO_Pilot_Global.m_clTmpRover.Name, "Stab", viewmodel.ListBoxItems);
                                CL_OBMENO_Pilot_Global.m_bNeu = false;
                                break;
                        case BrilaZa_Start_Model.MenuItem.MI_Bagger_Neu:
                                Bagger_anlegen(this, EventArgs.Empty);
                                viewmodel.auswahl();
                                viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Bagger;
                                viewmodel.SubMenuActive = BrilaZa_Start_Model.SubMenu.SubMenuBagger;
                                // The excavator list hides a folder named "Anbau" on this path.
                                ReadDirs(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.DefaultPath, CL_OBMENO_Pilot_Global.m_clTmpBagger.Name, "Anbau", viewmodel.ListBoxItems);
                                CL_OBMENO_Pilot_Global.m_bNeu = false;
                                break;
                        case BrilaZa_Start_Model.MenuItem.MI_Stab_Neu:
                                Stab_anlegen(this, EventArgs.Empty);
                                viewmodel.auswahl();
                                viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Stab;
                                // The Stab list is read as XML files again, with the temp Stab's
                                // name preselected.
                                ReadDirs_xml(CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.DefaultPath, CL_OBMENO_Pilot_Global.m_clTmpStab.Name);
                                CL_OBMENO_Pilot_Global.m_bNeu = false;
                                break;
                        case BrilaZa_Start_Model.MenuItem.MI_Anbau_Neu:
                                Anbau_anlegen(this, EventArgs.Empty);
                                viewmodel.auswahl();
                                viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Anbau;
                                // The attachment list is read again from the configured
                                // excavator's AttachmentPath, the same folder Menue_Click uses.
                                ReadDirs(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.AttachmentPath, CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Name, "", viewmodel.ListBoxItems);
                                CL_OBMENO_Pilot_Global.m_bNeu = false;
                                break;
                        case BrilaZa_Start_Model.MenuItem.MI_Gewerk_Neu:
                                Gewerk_anlegen(this, EventArgs.Empty);
                                viewmodel.auswahl();
                                viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Gewerk;
                                ReadDirs(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DefaultPath, CL_OBMENO_Pilot_Global.m_clTmpGewerk.Name, "", viewmodel.ListBoxItems);
                                CL_OBMENO_Pilot_Global.m_bNeu = false;
                                break;
                        // On an edit page OK raises the change event, returns to the list and
                        // calls the matching Save_ method. Unlike the create cases, the list is
                        // not read again, except for Gewerk.
                        case BrilaZa_Start_Model.MenuItem.MI_Baustelle_Detail:
                                Baustelle_ändern(this, EventArgs.Empty);
                                viewmodel.auswahl();
                                viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Baustelle;
                                viewmodel.Save_Baustelle();
                                break;
                        case BrilaZa_Start_Model.MenuItem.MI_Gewerk_Detail:
                                Gewerk_ändern(this, EventArgs.Empty);
                                // Only the Gewerk edit reads its list again, before returning to
                                // it, so a renamed folder shows up straight away.
                                ReadDirs(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DefaultPath, CL_OBMENO_Pilot_Global.m_clTmpGewerk.Name, "", viewmodel.ListBoxItems);
                                viewmodel.auswahl();
                                viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Gewerk;
                                viewmodel.Save_Gewerk();
                                break;
                        case BrilaZa_Start_Model.MenuItem.MI_Rover_Detail:
                                Rover_ändern(this, EventArgs.Empty);
                                viewmodel.auswahl();
                                viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Rover;
                                viewmodel.SubMenuActive = BrilaZa_Start_Model.SubMenu.SubMenuRover;
                                viewmodel.Save_Rover();
                                break;
                        case BrilaZa_Start_Model.MenuItem.MI_Bagger_Detail:
                                Bagger_ändern(this, EventArgs.Empty);
                                viewmodel.auswahl();
                                viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Bagger;
                                viewmodel.SubMenuActive = BrilaZa_Start_Model.SubMenu.SubMenuBagger;
                                viewmodel.Save_Bagger();
                                break;
                        // OK on the dimensions page returns to the excavator's new or detail page
                        // and not to the list, because the dimensions are part of that page.
                        case BrilaZa_Start_Model.MenuItem.MI_Bagger_Abmessungen:
                            viewmodel.CurrentMenu = CL_OBMENO_Pilot_Global.m_bNeu ? BrilaZa_Start_Model.MenuItem.MI_Bagger_Neu : BrilaZa_Start_Model.MenuItem.MI_Bagger_Detail;
                            frame_auswahl.Source = m_Uri_Bagger;
                            viewmodel.GridDetailVisible = System.Windows.Visibility.Visible;
                            viewmodel.GridAuswahlVisible = System.Windows.Visibility.Collapsed;
                            break;
                        // No Stab_ändern event is raised on this path; OK only returns to the Stab
                        // list and saves the temp Stab.
                        case BrilaZa_Start_Model.MenuItem.MI_Stab_Detail:

                                viewmodel.auswahl();
                                viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Stab;
                                viewmodel.Save_Stab();
                                break;
                        case BrilaZa_Start_Model.MenuItem.MI_Anbau_Detail:
                                Anbau_ändern(this, EventArgs.Empty);
                                viewmodel.auswahl();
                                viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Anbau;
                                viewmodel.Save_Excavator_Attachment();
                                break;
                        // Any other value, MI_Raupe for example, just returns to the overview.
                        default:
                            viewmodel.uebersicht();
                            viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_None;
                            break;
                    }

                    // save changes to xml file
                    string errortext = string.Empty;
                    // The user config is written after every handled step. The error text of this
                    // write is not shown; only the second write at the end of the method reports
                    // errors.
                    CL_OBMENO_Pilot_Global.m_clUserConfig.SerializeXML(CL_OBMENO_Pilot_Global.m_clUserConfig.DefaultPath, ref errortext); 
                }
                catch
                {
                    // If a step throws, a create page returns to its list with m_bNeu cleared and
                    // nothing saved, and any other value is left as it was. CurrentMenu is read as
                    // the failing step left it, so if it had already been moved to the list value
                    // none of these cases match.
                    switch (viewmodel.CurrentMenu)
                    {
                        case BrilaZa_Start_Model.MenuItem.MI_Baustelle_Neu:
                            viewmodel.auswahl();
                            viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Baustelle;
                            CL_OBMENO_Pilot_Global.m_bNeu = false;
                            break;
                        case BrilaZa_Start_Model.MenuItem.MI_Rover_Neu:
                            viewmodel.auswahl();
                            viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Rover;
                            viewmodel.SubMenuActive = BrilaZa_Start_Model.SubMenu.SubMenuRover;
                            CL_OBMENO_Pilot_Global.m_bNeu = false;
                            break;
                        case BrilaZa_Start_Model.MenuItem.MI_Bagger_Neu:
                            viewmodel.auswahl();
                            viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Bagger;
                            viewmodel.SubMenuActive = BrilaZa_Start_Model.SubMenu.SubMenuBagger;
                            CL_OBMENO_Pilot_Global.m_bNeu = false;
                            break;
                        case BrilaZa_Start_Model.MenuItem.MI_Stab_Neu:
                            viewmodel.auswahl();
                            viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Stab;
                            CL_OBMENO_Pilot_Global.m_bNeu = false;
                            break;
                        case BrilaZa_Start_Model.MenuItem.MI_Anbau_Neu:
                            viewmodel.auswahl();
                            viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Anbau;
                            CL_OBMENO_Pilot_Global.m_bNeu = false;
                            break;
                        case BrilaZa_Start_Model.MenuItem.MI_Gewerk_Neu:
                            viewmodel.auswahl();
                            viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Gewerk;
                            CL_OBMENO_Pilot_Global.m_bNeu = false;
                            break;
                    }
                }
                BrilaZa_Tools.StopSplash();
            }
            else
            {
                // The splash is stopped before the checks below, each of which can show a message
                // box and return.
                BrilaZa_Tools.StopSplash();

                // Checks stop at the first failure, with one message. The Baustelle, Gewerk, rover
                // or excavator, and Stab or attachment labels must be non-empty, in that order.
                // After that, the Baustelle and Gewerk folders and the machine's folders must
                // exist. Each name is loaded into the user config right after its label passes, so
                // the later checks use the loaded paths.
                if (viewmodel.Baustelle_Label_Text == string.Empty)
                {
                    using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Attention,
                        ButLayout.Ok,
                        CL_aldenorString.DefLinesCrLf(App.Translate("MSG_NoSiteSelected", "Es ist keine Baustelle ausgewählt. ||Bitte Baustelle auswählen")),
                        new System.Drawing.Point(0, 0),
                        new System.Drawing.Size(720, 560),
                        CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        msg.ShowDialog();
                    }
                    return;
                }
                // The Baustelle is loaded by the name in the label; Gewerk.Load below takes the
                // BaustellenPath of this Baustelle, so the two loads must stay in this order.
                CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Load(viewmodel.Baustelle_Label_Text);

                if (viewmodel.Gewerk_Label_Text == string.Empty)
                {
                    using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Attention,
                        ButLayout.Ok,
                        CL_aldenorString.DefLinesCrLf(App.Translate("MSG_NoCraftSelected", "Es ist kein Gewerk ausgewählt. ||Bitte Gewerk auswählen")),
                        new System.Drawing.Point(0, 0),
                        new System.Drawing.Size(720, 560),
                        CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        msg.ShowDialog();
                    }
                    return;
                }
                // The Gewerk is loaded from the folder of the Baustelle loaded above, using the
                // name in the Gewerk label.
                CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Load(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.BaustellenPath, viewmodel.Gewerk_Label_Text);

                // This label holds the rover name for rovers and the excavator name for
                // excavators, so one check covers both machine types.
                if (viewmodel.Rover_Label_Text == string.Empty)
                {
                    using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Attention,
                        ButLayout.Ok,
                        CL_aldenorString.DefLinesCrLf(App.Translate("MSG_NoRoverSelected", "Es ist kein Rover ausgewählt. ||Bitte Rover auswählen")),
                        new System.Drawing.Point(0, 0),
                        new System.Drawing.Size(720, 560),
                        CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        msg.ShowDialog();
                    }
                    return;
                }
                // The rover is only reloaded in the BRILAZA program and only when its name differs
                // from the label. In OBMENO_NAVI the label holds the excavator name, so it must
                // not be loaded as a rover.
                if(CL_OBMENO_Pilot_Global.m_clUserConfig.Programm == eProgrammTyp.BRILAZA)
                    if (CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Name != viewmodel.Rover_Label_Text)
                    CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Load(viewmodel.Rover_Label_Text);

                // Holds the Stab name for rovers and the attachment name for excavators; no Load
                // follows for either here.
                if (viewmodel.Stab_Label_Text == string.Empty)
                {
                    using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Attention,
                        ButLayout.Ok,
                        CL_aldenorString.DefLinesCrLf(App.Translate("MSG_NoRodSelected", "Es ist kein Stab ausgewählt. ||Bitte Stab auswählen")),
                        new System.Drawing.Point(0, 0),
                        new System.Drawing.Size(720, 560),
                        CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        msg.ShowDialog();
                    }
                    return;
                }

                // Existence is checked only after loading, so a name still held in the config
                // whose folder has been removed is caught here rather than at work start.
                if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.BaustellenPath))
                {
                    using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Attention,
                        ButLayout.Ok,
                        CL_aldenorString.DefLinesCrLf(App.Translate("WARN_BaustelleExistiertNichtMehr", "Die ausgewählte Baustelle existiert nicht mehr. ||Bitte andere Baustelle auswählen")),
                        new System.Drawing.Point(0, 0),
                        new System.Drawing.Size(720, 560),
                        CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        msg.ShowDialog();
                    }
                    return;
                }
                if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.GewerkPath))
                {
                    using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Attention,
                        ButLayout.Ok,
                        CL_aldenorString.DefLinesCrLf(App.Translate("WARN_GewerkExistiertNichtMehr", "Das ausgewählte Gewerk existiert nicht mehr. ||Bitte anderes Gewerk auswählen")),
                        new System.Drawing.Point(0, 0),
                        new System.Drawing.Size(720, 560),
                        CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        msg.ShowDialog();
                    }
                    return;
                }
                // Only Rover and Excavator have folder checks; any other machine type goes
                // straight on to start working.
                switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
                { 
                    case eMaschine.Rover:
                        if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Path))
                        {
                            using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Attention,
                                ButLayout.Ok,
                                CL_aldenorString.DefLinesCrLf(App.Translate("WARN_RoverExistiertNichtMehr", "Der ausgewählte Rover existiert nicht mehr. ||Bitte anderen Rover auswählen")),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                msg.ShowDialog();
                            }
                            return;
                        }
                        if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Path))
                        {
                            using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Attention,
                                ButLayout.Ok,
                                CL_aldenorString.DefLinesCrLf(App.Translate("WARN_StabExistiertNichtMehr", "Der ausgewählte Stab existiert nicht mehr. ||Bitte anderen Stab auswählen")),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                msg.ShowDialog();
                            }
                            return;
                        }
                        break;
                    case eMaschine.Excavator:
                        if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Path))
                        {
                            using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Attention,
                                ButLayout.Ok,
                                CL_aldenorString.DefLinesCrLf(App.Translate("WARN_ExcavatorExistiertNichtMehr", "Der ausgewählte Bagger existiert nicht mehr. ||Bitte anderen Bagger auswählen")),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                msg.ShowDialog();
                            }
                            return;
                        }
                        // Load_Attachment returns an object that replaces the configured
                        // attachment before its Path is checked, so the check uses the attachment
                        // as loaded for the configured excavator.
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment = CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Load_Attachment(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger);
                        if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Path))
                        {
                            using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Attention,
                                ButLayout.Ok,
                                CL_aldenorString.DefLinesCrLf(App.Translate("WARN_AnbauExistiertNichtMehr", "Das ausgewählte Anbaugerät existiert nicht mehr. ||Bitte anderes Gerät auswählen")),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                msg.ShowDialog();
                            }
                            return;
                        }                            
                        break;
                }

                Logger.writeToLogFile("SplashScreen start");
                // Reached only when every check above has passed.
                BrilaZa_Tools.StartSplash();

                // Raised without a null check, and before the file lists are refreshed, so its
                // handlers see the lists as they were loaded.
                start_btn_ok_click_arbeiten(this, EventArgs.Empty);
                // update checkpoint and pal lists
                CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.GetFilenamesFromDirectory(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Path);
                CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.GetFilenamesFromDirectory(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Path);

                switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
                {
                    case eMaschine.Rover:
                        // For rovers m_clTmpStab is set from Clone() of the configured Stab;
                        // excavators keep their temp objects as they are.
                        CL_OBMENO_Pilot_Global.m_clTmpStab = CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Clone();
                        break;
                    case eMaschine.Excavator:
                        break;
                }
            }

            // Created is stamped on every OK that gets this far, whichever branch ran. An early
            // return from a failed check skips both the stamp and this write.
            CL_OBMENO_Pilot_Global.m_clUserConfig.Created = DateTime.Now;

            // save user settings to xml file
            string errortext2 = string.Empty;
            CL_OBMENO_Pilot_Global.m_clUserConfig.SerializeXML(CL_OBMENO_Pilot_Global.m_clUserConfig.DefaultPath, ref errortext2);

            if (!string.IsNullOrEmpty(errortext2))
            {
                using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Error,
                    ButLayout.Ok,
                    errortext2,
                    new System.Drawing.Point(0, 0),
                    new System.Drawing.Size(720, 560),
                    CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                {
                    msg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Steps one level back without saving. From a list it returns to the overview, and if the
        /// configured entry's folder no longer exists, that entry is replaced by an empty object
        /// and its label cleared. From a create or edit page it returns to that page's list.
        /// </summary>
        private void btn_zurueck_click(object sender, System.Windows.RoutedEventArgs e)
        {
            start_btn_cancel?.Invoke(this, EventArgs.Empty);
            switch (viewmodel.CurrentMenu)
            {
                case BrilaZa_Start_Model.MenuItem.MI_Baustelle:
                    viewmodel.uebersicht();
                    deselect_menue();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_None;
                    // If the configured Baustelle folder is gone, the Gewerk is reset as well,
                    // since the Gewerk is loaded from within the Baustelle.
                    if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Path))
                    {
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle = new CL_Baustelle();
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk = new CL_Gewerk();
                        viewmodel.Baustelle_Label_Text = string.Empty;
                        viewmodel.Gewerk_Label_Text = string.Empty;
                    }
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Rover:
                    viewmodel.uebersicht();
                    deselect_menue();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_None;
                    if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Path))
                    {
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Rover = new CL_Rover();
                        viewmodel.Rover_Label_Text = string.Empty;
                    }
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Bagger:
                    viewmodel.uebersicht();
                    deselect_menue();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_None;
                    if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Path))
                    {
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger = new CL_Excavator();
                        viewmodel.Rover_Label_Text = string.Empty;
                    }
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Stab:
                    viewmodel.uebersicht();
                    deselect_menue();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_None;
                    if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Path))
                    {
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Stab = new CL_Stab();
                        viewmodel.Stab_Label_Text = string.Empty;
                    }
                    
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Anbau:
                    viewmodel.uebersicht();
                    deselect_menue();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_None;
                    if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Path))
                    {
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Stab = new CL_Stab();
                        viewmodel.Stab_Label_Text = string.Empty;
                    }

                    break;
                // Only the Gewerk case restores its label from the config before the folder check,
                // undoing an emptied label.
                case BrilaZa_Start_Model.MenuItem.MI_Gewerk:
                    viewmodel.uebersicht();
                    viewmodel.Gewerk_Label_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Name;
                    deselect_menue();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_None;
                    if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Path))
                    {
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk = new CL_Gewerk();
                        viewmodel.Gewerk_Label_Text = string.Empty;
                    }
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Baustelle_Neu:
                    viewmodel.auswahl();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Baustelle;
                    break;
                // Going back rebuilds the list with Menue_Click only for the rover and excavator
                // create and edit pages and for the Stab and attachment edit pages. The other
                // pages only switch back to the list and keep the entries already in it.
                case BrilaZa_Start_Model.MenuItem.MI_Rover_Neu:
                    viewmodel.auswahl();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Rover;
                    viewmodel.SubMenuActive = BrilaZa_Start_Model.SubMenu.SubMenuRover;
                    Menue_Click();
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Bagger_Neu:
                    viewmodel.auswahl();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Bagger;
                    viewmodel.SubMenuActive = BrilaZa_Start_Model.SubMenu.SubMenuBagger;
                    Menue_Click();
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Stab_Neu:
                    viewmodel.auswahl();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Stab;
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Anbau_Neu:
                    viewmodel.auswahl();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Anbau;
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Gewerk_Neu:
                    viewmodel.auswahl();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Gewerk;
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Baustelle_Detail:
                    viewmodel.auswahl();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Baustelle;
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Rover_Detail:
                    viewmodel.auswahl();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Rover;
                    viewmodel.SubMenuActive = BrilaZa_Start_Model.SubMenu.SubMenuRover;
                    Menue_Click();
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Bagger_Detail:
                    viewmodel.auswahl();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Bagger;
                    viewmodel.SubMenuActive = BrilaZa_Start_Model.SubMenu.SubMenuBagger;
                    Menue_Click();
                    break;
                // "Back" from the dimensions page returns to the excavator's new or detail page,
                // the same as OK does.
                case BrilaZa_Start_Model.MenuItem.MI_Bagger_Abmessungen:
                    viewmodel.CurrentMenu = CL_OBMENO_Pilot_Global.m_bNeu ? BrilaZa_Start_Model.MenuItem.MI_Bagger_Neu : BrilaZa_Start_Model.MenuItem.MI_Bagger_Detail;
                    frame_auswahl.Source = m_Uri_Bagger;
                    viewmodel.GridDetailVisible = System.Windows.Visibility.Visible;
                    viewmodel.GridAuswahlVisible = System.Windows.Visibility.Collapsed;
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Stab_Detail:
                    viewmodel.auswahl();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Stab;
                    Menue_Click();
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Anbau_Detail:
                    viewmodel.auswahl();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Anbau;
                    Menue_Click();
                    break;
                case BrilaZa_Start_Model.MenuItem.MI_Gewerk_Detail:
                    viewmodel.auswahl();
                    viewmodel.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Gewerk;
                    break;
            }
        }
        
        /// <summary>
        /// Imports one entry from a zip file picked in the Transfer dialog into the folder that
        /// belongs to CurrentMenu. The file name must start with the menu's prefix, and the target
        /// name must not exist yet. The zip is then unpacked into Handling.m_csTemp and copied or
        /// rewritten into place. Finally the staging folder is deleted and the list is read again.
        /// Menus without a case here skip all checks.
        /// </summary>
        private void btn_auswahl_Import_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string selDir = "OBMENO-Importdateien (*.zip)|*.zip";

            // An empty working folder falls back to the pilot data folder, so the dialog always
            // gets a start folder.
            if (string.IsNullOrEmpty(m_WorkingDir) )
                m_WorkingDir = CL_OBMENO_Pilot_Global.FolderPath_PilotData;

            MelneRen.Transfer explorer = new Transfer(
            "Import",
            MelneRen.DriveType.normal,
            "",
            m_WorkingDir);

            explorer.LoadSave = MelneRen.DialogType.Laden;
            explorer.Filter = selDir;
            explorer.DefaultExt = ".zip";
            explorer.ShowDialog();

            // The folder is remembered even when the dialog is cancelled, because this runs before
            // DialogResult is checked; with no FileDirectory the complete file path is kept
            // instead.
            if (string.IsNullOrEmpty(explorer.FileDirectory))
                m_WorkingDir = explorer.FileComplete;
            else
                m_WorkingDir = explorer.FileDirectory;

            if (explorer.DialogResult.Value)
            {
                BrilaZa_Tools.StartSplash();

                string z = explorer.FileName;
                string zName = string.Empty;

                // zName is the name typed in SaveAs with ".zip" removed, e.g. "Rover_Alpha.zip"
                // gives "Rover_Alpha". Replace removes every ".zip" in the name, not only the
                // ending.
                if (Path.GetExtension(explorer.SaveAs) == ".zip")
                {
                    zName = explorer.SaveAs.Replace(".zip", string.Empty);
                }
                else
                {
                    zName = explorer.SaveAs;
                }

                string zSta = string.Empty;
                string zZiel = string.Empty;

                switch (viewmodel.CurrentMenu)
                {

                    #region Import Baustelle
                    case BrilaZa_Start_Model.MenuItem.MI_Baustelle:

                        zSta = "Baustelle_";

                        if (!explorer.FileName.StartsWith(zSta))
                        {
                            using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Error,
                                ButLayout.Ok,
                                App.Translate("MSG_NoSiteDefFile", "Bei der Datei handelt es sich um keine Baustelle. Bitte andere Datei auswählen oder richtig importieren."),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                msg.ShowDialog();
                                BrilaZa_Tools.StopSplash();
                            }

                            return;
                        }
                        // Every occurrence of the prefix is removed from the file name and from
                        // zName. Example: file "Baustelle_Nord.zip" with an empty SaveAs gives z
                        // "Nord.zip" and zName "Nord". The folder DefaultPath\Nord must then not
                        // exist, or the import stops with a message.
                        z = explorer.FileName.Replace(zSta, string.Empty);
                        if (string.IsNullOrEmpty(zName)) zName = z.Replace(".zip", string.Empty);
                        else
                            zName = zName.Replace(zSta, string.Empty);

                        if (Directory.Exists(Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.DefaultPath, zName)))
                        {
                            using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Error,
                                ButLayout.Ok,
                                string.Format(CL_aldenorString.DefLinesCrLf(App.Translate("WARN_ExistiertSchon", "Die Baustelle existiert bereits \n\n Bitte anderen Baustellenname eingeben")), App.Translate("Glossar_Baustelle", "Fehler")),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                msg.ShowDialog();
                                BrilaZa_Tools.StopSplash();
                            }                               

                            return;
                        }

                        // zZiel is only set when the picked file exists; otherwise the import ends
                        // quietly after stopping the splash.
                        if (File.Exists(explorer.FileComplete))
                        {
                            zZiel = Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.DefaultPath, zName);
                        }
                        else
                        {
                            BrilaZa_Tools.StopSplash();
                            return;
                        }

                        break;
                    #endregion

                    #region Import Gewerk

                    // Same steps as for Baustelle, with the prefix Gewerk_ and the Gewerk default
                    // folder as the place where the name must still be free.
                    case BrilaZa_Start_Model.MenuItem.MI_Gewerk:
                        zSta = "Gewerk_";

                        if (!explorer.FileName.StartsWith(zSta))
                        {
                            using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Error,
                                ButLayout.Ok,
                                App.Translate("MSG_NoCraftDefFile", "Bei der Datei handelt es sich um kein Gewerk. Bitte andere Datei auswählen oder richtig importieren."),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                msg.ShowDialog();
                                BrilaZa_Tools.StopSplash();
                            }
                            return;
                        }
                        z = explorer.FileName.Replace(zSta, string.Empty);
                        if (string.IsNullOrEmpty(zName)) zName = z.Replace(".zip", string.Empty);
                        else
                            zName = zName.Replace(zSta, string.Empty);

                        if (Directory.Exists(Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DefaultPath, zName)))
                        {
                            using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Error,
                                ButLayout.Ok,
                                string.Format(CL_aldenorString.DefLinesCrLf(App.Translate("WARN_ExistiertSchon", "Das Gewerk existiert bereits \n\n Bitte anderen Gewerkname eingeben")), App.Translate("Glossar_Gewerk", "Fehler")),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                msg.ShowDialog();
                                BrilaZa_Tools.StopSplash();
                            }
                            
                            return;
                        }

                        if (File.Exists(explorer.FileComplete))
                        {
                            zZiel = Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DefaultPath, zName);
                        }
                        else
                        {
                            BrilaZa_Tools.StopSplash();
                            return;
                        }

                        break;
                    #endregion

                    #region Import Rover

                    // Same steps with the prefix Rover_ and the rover default folder; zZiel
                    // becomes the new rover folder.
                    case BrilaZa_Start_Model.MenuItem.MI_Rover:
                        zSta = "Rover_";

                        if (!explorer.FileName.StartsWith(zSta))
                        {
                            using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Error,
                                ButLayout.Ok,
                                App.Translate("MSG_NoRoverDefFile", "Bei der Datei handelt es sich um keinen Rover. Bitte andere Datei auswählen oder richtig importieren."),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                msg.ShowDialog();
                                BrilaZa_Tools.StopSplash();
                            }
                            
                            return;
                        }
                        z = explorer.FileName.Replace(zSta, string.Empty);
                        if (string.IsNullOrEmpty(zName)) zName = z.Replace(".zip", string.Empty);
                        else
                            zName = zName.Replace(zSta, string.Empty);

                        if (Directory.Exists(Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.DefaultPath, zName)))
                        {
                            using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Error,
                                ButLayout.Ok,
                                string.Format(CL_aldenorString.DefLinesCrLf(App.Translate("WARN_ExistiertSchon", "Der Rover existiert bereits \n\n Bitte anderen Rovernamen eingeben")), App.Translate("Glossar_Rover", "Fehler")),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                msg.ShowDialog();
                                BrilaZa_Tools.StopSplash();
                            }
                            
                            return;
                        }

                        if (File.Exists(explorer.FileComplete))
                        {
                            zZiel = Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.DefaultPath, zName);
                        }
                        else
                        {
                            BrilaZa_Tools.StopSplash();

                            return;
                        }

                        break;
                    #endregion

                    #region Import Bagger
                    // Same steps with the prefix Bagger_ and the excavator default folder.
                    case BrilaZa_Start_Model.MenuItem.MI_Bagger:

                        zSta = "Bagger_";

                        if (!explorer.FileName.StartsWith(zSta))
                        {
                            using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Error,
                                ButLayout.Ok,
                                App.Translate("MSG_NoBaggerDefFile", "Bei der Datei handelt es sich um keinen Bagger. Bitte andere Datei auswählen oder richtig importieren."),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                msg.ShowDialog();
                                BrilaZa_Tools.StopSplash();
                            }

                            return;
                        }
                        z = explorer.FileName.Replace(zSta, string.Empty);
                        if (string.IsNullOrEmpty(zName)) zName = z.Replace(".zip", string.Empty);
                        else
                            zName = zName.Replace(zSta, string.Empty);

                        if (Directory.Exists(Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.DefaultPath, zName)))
                        {
                            using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Error,
                                ButLayout.Ok,
                                string.Format(CL_aldenorString.DefLinesCrLf(App.Translate("WARN_BaggerExistiertSchon", "Der Bagger existiert bereits \n\n Bitte anderen Baggernamen eingeben")), App.Translate("Glossar_Bagger", "Fehler")),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                msg.ShowDialog();
                                BrilaZa_Tools.StopSplash();
                            }

                            return;
                        }

                        if (File.Exists(explorer.FileComplete))
                        {
                            zZiel = Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.DefaultPath, zName);
                        }
                        else
                        {
                            BrilaZa_Tools.StopSplash();
                            return;
                        }

                        break;
                    #endregion

                    #region Import Stab
                    // Same prefix handling with Stab_. An existing Stab is found as a file zName +
                    // ".xml" rather than as a folder, because Stab entries are single XML files.
                    case BrilaZa_Start_Model.MenuItem.MI_Stab:

                        zSta = "Stab_";
                        
                        if (!explorer.FileName.StartsWith(zSta))
                        {
                            using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Error,
                                ButLayout.Ok,
                                App.Translate("MSG_NoRodDefFile", "Bei der Datei handelt es sich um keinen Stab. Bitte andere Datei auswählen oder richtig importieren."),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                msg.ShowDialog();
                                BrilaZa_Tools.StopSplash();
                            }
                            
                            return;
                        }
                        z = explorer.FileName.Replace(zSta, string.Empty);
                        if (string.IsNullOrEmpty(zName)) zName = z.Replace(".zip", string.Empty);
                        else
                            zName = zName.Replace(zSta, string.Empty);

                        if (File.Exists(Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.DefaultPath, zName + ".xml")))
                        {
                            using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Error,
                                ButLayout.Ok,
                                string.Format(CL_aldenorString.DefLinesCrLf(App.Translate("WARN_ExistiertSchon", "Der Stab existiert bereits \n\n Bitte anderen Stabnamen eingeben")), App.Translate("Glossar_Stab", "Fehler")),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                msg.ShowDialog();
                                BrilaZa_Tools.StopSplash();
                            }
                            
                            return;
                        }

                        if (File.Exists(explorer.FileComplete))
                        {
                            zZiel = Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.DefaultPath, zName);
                        }
                        else
                        {
                            BrilaZa_Tools.StopSplash();
                            return;
                        }
                        break;
                    #endregion

                    #region Import Anbau
                        case BrilaZa_Start_Model.MenuItem.MI_Anbau:

                        zSta = "Anbau_";

                        if (!explorer.FileName.StartsWith(zSta))
                        {
                            using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Error,
                                ButLayout.Ok,
                                App.Translate("MSG_NoAttachmentDefFile", "Bei der Datei handelt es sich um kein Anbaugerät. Bitte andere Datei auswählen oder richtig importieren."),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                msg.ShowDialog();
                                BrilaZa_Tools.StopSplash();
                            }

                            return;
                        }
                        z = explorer.FileName.Replace(zSta, string.Empty);
                        if (string.IsNullOrEmpty(zName)) zName = z.Replace(".zip", string.Empty);
                        else
                            zName = zName.Replace(zSta, string.Empty);

                        // Attachments are folders in the attachment folder of the user config's
                        // excavator.
                        if (Directory.Exists(Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.AttachmentPath, zName)))
                        {
                            using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Error,
                                ButLayout.Ok,
                                string.Format(CL_aldenorString.DefLinesCrLf(App.Translate("WARN_ExistiertSchon", "Das Anbaugerät existiert bereits \n\n Bitte anderen Namen eingeben")), App.Translate("Glossar_Anbau", "Fehler")),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                msg.ShowDialog();
                                BrilaZa_Tools.StopSplash();
                            }

                            return;
                        }

                        if (File.Exists(explorer.FileComplete))
                        {
                            zZiel = Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.AttachmentPath, zName);
                        }
                        else
                        {
                            BrilaZa_Tools.StopSplash();
                            return;
                        }
                        break;
                    #endregion
                }

                try
                {
                    // Unpacks the whole zip into the staging folder before anything is written to
                    // the target.
                    CL_ZipUtils.UnZipFiles(explorer.FileComplete, Handling.m_csTemp, string.Empty, false);

                    string zTemp = string.Empty;

                    // zTemp ends up as the last subfolder of the staging folder that the loop
                    // sees. With several, the earlier ones are not used; with none, zTemp stays
                    // empty and the folder reads below throw into the outer catch.
                    foreach (var dir in Directory.GetDirectories(Handling.m_csTemp))
                    {
                        if (Directory.GetParent(dir).ToString() == Handling.m_csTemp)
                            zTemp = dir;
                    }

                    string zDefFileName = string.Empty;

                    switch (viewmodel.CurrentMenu)
                    {
                        #region Stab importieren
                        // zZiel is replaced by the temp Stab's default folder, which is created if
                        // needed. The last .xml file in the unpacked folder is read, given zName
                        // and a Created stamp, and written as zName.xml. A failure while doing so
                        // is ignored, so the import still ends without an error message.
                        case BrilaZa_Start_Model.MenuItem.MI_Stab:
                            zZiel = CL_OBMENO_Pilot_Global.m_clTmpStab.DefaultPath;
                           
                            if (!Directory.Exists(zZiel))
                                Directory.CreateDirectory(zZiel);

                            foreach (var defFileName in Directory.GetFiles(zTemp))
                            {
                                if (defFileName.EndsWith(".xml"))
                                    zDefFileName = defFileName;
                            }

                            try
                            {
                                CL_Stab zStab = Cl_XmlSerDeser<CL_Stab>.DeserializeXMLFile(zDefFileName);
                                zStab.Name = zName;
                                zStab.Created = DateTime.Now;
                                Cl_XmlSerDeser<CL_Stab>.SerializeXmlFile(Path.Combine(CL_OBMENO_Pilot_Global.m_clTmpStab.DefaultPath, zName + ".xml"), zStab);

                            }catch{}

                            break;
                        #endregion

                        #region Excavator_Attachment importieren
                        // The last .xml file of the unpacked folder is renamed to zName, stamped
                        // and written as zName.xml inside the new attachment folder; failures are
                        // ignored.
                        case BrilaZa_Start_Model.MenuItem.MI_Anbau:
                            if (!Directory.Exists(zZiel))
                                Directory.CreateDirectory(zZiel);

                            foreach (var defFileName in Directory.GetFiles(zTemp))
                            {
                                if (defFileName.EndsWith(".xml"))
                                    zDefFileName = defFileName;
                            }

                            try
                            {
                                CL_Excavator_Attachment zExcavator_Attachment = Cl_XmlSerDeser<CL_Excavator_Attachment>.DeserializeXMLFile(zDefFileName);
                                zExcavator_Attachment.Name = zName;
                                zExcavator_Attachment.Created = DateTime.Now;
                                Cl_XmlSerDeser<CL_Excavator_Attachment>.SerializeXmlFile(Path.Combine(zZiel, zName + ".xml"), zExcavator_Attachment);

                            }
                            catch { }

                            break;
                        #endregion

                        #region Rover importieren
                        // The rover gets its new name and Path and is always written as Rover.xml,
                        // the file name the rover OK and export read from a rover folder.
                        case BrilaZa_Start_Model.MenuItem.MI_Rover:
                            if (!Directory.Exists(zZiel))
                                Directory.CreateDirectory(zZiel);

                            foreach (var defFileName in Directory.GetFiles(zTemp))
                            {
                                if (defFileName.EndsWith(".xml"))
                                    zDefFileName = defFileName;
                            }

                            try
                            {
                                CL_Rover zRover = Cl_XmlSerDeser<CL_Rover>.DeserializeXMLFile(zDefFileName);
                                zRover.Name = zName;
                                zRover.Path = zZiel;
                                    zRover.Changed = DateTime.Now;
                                Cl_XmlSerDeser<CL_Rover>.SerializeXmlFile(Path.Combine(zZiel, "Rover" + ".xml"), zRover);

                            }catch{}

                            break;
                        #endregion

                        #region Bagger importieren
                        // Path is set to the new folder before GetXML_FilePath is called to name
                        // the target file; failures are ignored.
                        case BrilaZa_Start_Model.MenuItem.MI_Bagger:
                            if (!Directory.Exists(zZiel))
                                Directory.CreateDirectory(zZiel);

                            foreach (var defFileName in Directory.GetFiles(zTemp))
                            {
                                if (defFileName.EndsWith(".xml"))
                                    zDefFileName = defFileName;
                            }

                            try
                            {
                                CL_Excavator zBagger = Cl_XmlSerDeser<CL_Excavator>.DeserializeXMLFile(zDefFileName);
                                zBagger.Name = zName;
                                zBagger.Path = zZiel;
                                zBagger.Changed = DateTime.Now;
                                Cl_XmlSerDeser<CL_Excavator>.SerializeXmlFile(zBagger.GetXML_FilePath(), zBagger);

                            }
                            catch { }

                            break;
                        #endregion

                        #region Baustelle importieren
                        // The whole unpacked tree is copied. Then FullFileName is rewritten in
                        // CheckPoints.xml in the Baustelle folder and in PointsAndLines.xml in
                        // each folder two levels below it, so that each points to the file's new
                        // place.
                        case BrilaZa_Start_Model.MenuItem.MI_Baustelle:
                            Handling.DirectoryCopy(zTemp, zZiel, true);

                            //CheckPoints FullFilename anpassen
                            Import_Update_CheckPoints_FullFileName(zZiel);

                            foreach (var zGew in Directory.GetDirectories(zZiel))
                            {
                                foreach (var zWerk in Directory.GetDirectories(zGew))
                                {
                                    Import_Update_PaL_FullFileName(zWerk);
                                }
                            }
                            break;
                        #endregion

                        #region Gewerk importieren
                        // A Gewerk is copied as a whole folder, and only its own
                        // PointsAndLines.xml gets the new FullFileName.
                        case BrilaZa_Start_Model.MenuItem.MI_Gewerk:
                            Handling.DirectoryCopy(zTemp, zZiel, true);
                            Import_Update_PaL_FullFileName(zZiel);

                            break;
                        #endregion

                        #region Default
                        // Menus without their own case copy the unpacked folder to zZiel
                        // unchanged.
                        default:
                            Handling.DirectoryCopy(zTemp, zZiel, true);
                            break;
                            #endregion
                    }

                    // The staging folder is removed only when every step above succeeded; after an
                    // exception it stays in place.
                    Directory.Delete(Handling.m_csTemp, true);

                    // Only the Baustelle, Gewerk, rover and Stab lists are read again; after an
                    // excavator or attachment import the list keeps its previous entries.
                    switch (viewmodel.CurrentMenu)
                    {
                        case BrilaZa_Start_Model.MenuItem.MI_Baustelle:
                            ReadDirs(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.DefaultPath, CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Name, "", viewmodel.ListBoxItems);
                            break;
                        case BrilaZa_Start_Model.MenuItem.MI_Gewerk:
                            ReadDirs(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DefaultPath, CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Name, "", viewmodel.ListBoxItems);
                            break;
                        case BrilaZa_Start_Model.MenuItem.MI_Rover:
                            ReadDirs(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.DefaultPath, CL_OBMENO_Pilot_Global.m_clTmpRover.Name, CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.DefaultName, viewmodel.ListBoxItems);
                            break;
                        case BrilaZa_Start_Model.MenuItem.MI_Stab:
                            ReadDirs_xml(CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.DefaultPath, CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Name);
                            break;
                    }
                    BrilaZa_Tools.StopSplash();
                }
                catch (Exception)
                {
                    // Any failure of unpacking, copying or relisting ends here with a single
                    // generic message.
                    BrilaZa_Tools.StopSplash();
                    using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Error, ButLayout.Ok,
                        CL_aldenorString.DefLinesCrLf(App.Translate("MSG_NichtErfolgreich", "Der Import war nicht erfolgreich. | | Bitte Versuchen sie es erneut oder kontaktieren sie den OBMENO-Support.")),
                        new System.Drawing.Point(0, 0),
                        new System.Drawing.Size(720, 560),
                        CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        msg.ShowDialog();
                        BrilaZa_Tools.StopSplash();
                        return;
                    }
                    
                }

            }
        }

        /// <summary>
        /// Exports the selected entry as a zip. viewmodel.m_AuswahlSelekt is offered as the default
        /// name. The entry is staged in Handling.m_csTemp under the chosen name: whole folders for
        /// Baustelle and Gewerk with their stored file paths rewritten, a single rewritten XML for
        /// the others. The staging folder is then zipped to &lt;chosen
        /// folder&gt;\&lt;kind&gt;\&lt;kind&gt;_&lt;name&gt;.zip and deleted. Any exception leads
        /// to one generic error message.
        /// </summary>
        private void btn_auswahl_Export_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                string selDir = "OBMENO-Exportdateien (*.zip)|*.zip";

                if (string.IsNullOrEmpty(m_WorkingDir))
                    m_WorkingDir = CL_OBMENO_Pilot_Global.FolderPath_PilotData;

                MelneRen.Transfer explorer = new Transfer(
                    "Export",
                    MelneRen.DriveType.normal,
                    viewmodel.m_AuswahlSelekt, m_WorkingDir);
                explorer.LoadSave = MelneRen.DialogType.Export;
                explorer.SaveAs = viewmodel.m_AuswahlSelekt;
                explorer.Filter = selDir;
                explorer.DefaultExt = ".zip";
                explorer.ShowDialog();

                // Unlike import, the working folder is only remembered when the dialog is
                // confirmed.
                if (explorer.DialogResult.Value)
                {
                    if (string.IsNullOrEmpty(explorer.FileDirectory))
                        m_WorkingDir = explorer.FileComplete;
                    else
                        m_WorkingDir = explorer.FileDirectory;

                    // If the chosen path already names a file, a message is shown and the dialog
                    // opens again by calling this handler recursively; each refusal adds one
                    // nested call.
                    if (File.Exists(explorer.FileComplete))
                    {
                        using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Error, ButLayout.Ok,
                            CL_aldenorString.DefLinesCrLf(string.Format(App.Translate("WARN_ExistiertSchon", "{0} existiert bereits. | |Bitte anderen Dateinamen eingeben"), App.Translate("Glossar_Datei", "Datei"))),
                            new System.Drawing.Point(0, 0),
                            new System.Drawing.Size(720, 560),
                            CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                        {
                            msg.ShowDialog();
                        }
                        
                        btn_auswahl_Export_Click(this, e);
                        BrilaZa_Tools.StopSplash();
                        return;
                    }

                    string zExportPath = string.Empty;
                    string zExportName = string.Empty;

                    BrilaZa_Tools.StartSplash();

                    switch (viewmodel.CurrentMenu)
                    {
                        case BrilaZa_Start_Model.MenuItem.MI_Baustelle:
                            // Example: chosen folder D:\out and name Nord give
                            // D:\out\Baustelle\Baustelle_Nord, and ".zip" is added after the
                            // switch; the other kinds build their paths the same way.
                            zExportPath = Path.Combine(explorer.FileComplete, "Baustelle", "Baustelle_" + explorer.SaveAs);
                            zExportName = explorer.SaveAs;


                            //Platzhalterverzeichnis anlegen
                            Handling.DirectoryCopy(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.BaustellenPath, Path.Combine(Handling.m_csTemp, zExportName), true);
                            
                            //Anpassung der Dateipfade in den CheckPoint- und PointAndLinesDateien
                            Export_Update_CheckPoints_FullFileName(Path.Combine(Handling.m_csTemp, zExportName, CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Default_CheckPoints), Path.Combine(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.DefaultPath, zExportName, CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Default_CheckPoints));
                            // A blank CL_Gewerk is created only to read its Default_PointAndLines
                            // file name for the loop below.
                            CL_Gewerk zGewerk = new CL_Gewerk();

                            foreach (var zGew in Directory.GetDirectories(Path.Combine(Handling.m_csTemp, zExportName)))
                            {
                                foreach (var zWerk in Directory.GetDirectories(zGew))
                                {
                                    // For each folder two levels below the staged Baustelle,
                                    // FullFileName is rewritten by replacing the staging prefix
                                    // with the Baustelle DefaultPath and collapsing doubled
                                    // backslashes. For example <m_csTemp>\Nord\A\B becomes
                                    // <DefaultPath>\Nord\A\B.
                                    Export_Update_PaL_FullFileName(Path.Combine(zWerk, zGewerk.Default_PointAndLines), Path.Combine(zWerk.Replace(Handling.m_csTemp, CL_OBMENO_Pilot_Global.m_clTmpBaustelle.DefaultPath).Replace("\\\\", "\\"), zGewerk.Default_PointAndLines));                                   
                                }
                            }

                            break;
                        #region Gewerkeport
                        case BrilaZa_Start_Model.MenuItem.MI_Gewerk:
                            zExportPath = Path.Combine(explorer.FileComplete, "Gewerk", "Gewerk_" + explorer.SaveAs);
                            zExportName = explorer.SaveAs;
                            // The Gewerk folder is copied whole, and its PointsAndLines file then
                            // points to DefaultPath\<export name> instead of the staging folder.
                            Handling.DirectoryCopy(CL_OBMENO_Pilot_Global.m_clTmpGewerk.GewerkPath, Path.Combine(Handling.m_csTemp, zExportName), true);

                            Export_Update_PaL_FullFileName(Path.Combine(Handling.m_csTemp, zExportName, CL_OBMENO_Pilot_Global.m_clTmpGewerk.Default_PointAndLines), Path.Combine(CL_OBMENO_Pilot_Global.m_clTmpGewerk.DefaultPath, zExportName, CL_OBMENO_Pilot_Global.m_clTmpGewerk.Default_PointAndLines));
                            break;
                        #endregion
                        #region Roverport
                        case BrilaZa_Start_Model.MenuItem.MI_Rover:
                            zExportPath = Path.Combine(explorer.FileComplete, "Rover", "Rover_" + explorer.SaveAs);
                            zExportName = explorer.SaveAs;

                            // Only Rover.xml is exported. It is read from the selected rover
                            // folder, given the new name, a Path under DefaultPath\<name> and a
                            // Changed stamp, and written into the staging folder. A read failure
                            // is ignored and leaves an empty folder to be zipped.
                            Directory.CreateDirectory(Path.Combine(Handling.m_csTemp, zExportName));
                            try
                            {
                                CL_Rover zRover = Cl_XmlSerDeser<CL_Rover>.DeserializeXMLFile(Path.Combine(CL_OBMENO_Pilot_Global.m_clTmpRover.Path, "Rover.xml"));
                                zRover.Name = explorer.SaveAs;
                                    zRover.Path = Path.Combine(CL_OBMENO_Pilot_Global.m_clTmpRover.DefaultPath, explorer.SaveAs);
                                    zRover.Changed = DateTime.Now;
                                Cl_XmlSerDeser<CL_Rover>.SerializeXmlFile(Path.Combine(Handling.m_csTemp, zExportName, "Rover.xml"), zRover);

                            }catch{}
                           
                            break;
                        #endregion
                        #region Baggerexport
                        case BrilaZa_Start_Model.MenuItem.MI_Bagger:
                            zExportPath = Path.Combine(explorer.FileComplete, "Bagger", "Bagger_" + explorer.SaveAs);
                            zExportName = explorer.SaveAs;
                            Directory.CreateDirectory(Path.Combine(Handling.m_csTemp, zExportName));
                            try
                            {
                                // The excavator is written as Bagger.xml; import accepts whichever
                                // .xml file it finds, so that name is not checked there.
                                CL_Excavator zBagger = Cl_XmlSerDeser<CL_Excavator>.DeserializeXMLFile(CL_OBMENO_Pilot_Global.m_clTmpBagger.GetXML_FilePath());
                                zBagger.Name = explorer.SaveAs;
                                    zBagger.Path = Path.Combine(CL_OBMENO_Pilot_Global.m_clTmpBagger.DefaultPath, explorer.SaveAs);
                                    zBagger.Changed = DateTime.Now;
                                Cl_XmlSerDeser<CL_Excavator>.SerializeXmlFile(Path.Combine(Handling.m_csTemp, zExportName, "Bagger.xml"), zBagger);

                            }
                            catch { }

                            break;
                        #endregion
                        #region Stabexport
                        case BrilaZa_Start_Model.MenuItem.MI_Stab:
                            zExportPath = Path.Combine(explorer.FileComplete, "Stab", "Stab_" + explorer.SaveAs);
                            zExportName = explorer.SaveAs;
                            Directory.CreateDirectory(Path.Combine(Handling.m_csTemp, zExportName));
                            try
                            {
                                // Path.Combine with a single element returns it unchanged. For
                                // rods Path already names the XML file.
                                CL_Stab zStab = Cl_XmlSerDeser<CL_Stab>.DeserializeXMLFile(Path.Combine(new string[] { CL_OBMENO_Pilot_Global.m_clTmpStab.Path }));
                                zStab.Name = explorer.SaveAs;
                                zStab.Changed = DateTime.Now;
                                // The Stab is written as <name>.xml into the staging subfolder
                                // named after the export name; both names come from SaveAs.
                                Cl_XmlSerDeser<CL_Stab>.SerializeXmlFile(Path.Combine(Handling.m_csTemp, explorer.SaveAs, zStab.Name + ".xml"), zStab);

                            }catch{}
                            
                            break;
                        #endregion

                        #region Anbauexport
                        case BrilaZa_Start_Model.MenuItem.MI_Anbau:
                            zExportPath = Path.Combine(explorer.FileComplete, "Anbau", "Anbau_" + explorer.SaveAs);
                            zExportName = explorer.SaveAs;
                            Directory.CreateDirectory(Path.Combine(Handling.m_csTemp, zExportName));
                            try
                            {
                                // The attachment is read from its own XML path, renamed and
                                // written as <name>.xml into the staging subfolder.
                                CL_Excavator_Attachment zExcavator_Attachment = Cl_XmlSerDeser<CL_Excavator_Attachment>.DeserializeXMLFile(CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.GetXML_FilePath());
                                zExcavator_Attachment.Name = explorer.SaveAs;
                                zExcavator_Attachment.Changed = DateTime.Now;
                                Cl_XmlSerDeser<CL_Excavator_Attachment>.SerializeXmlFile(Path.Combine(Handling.m_csTemp, explorer.SaveAs, zExcavator_Attachment.Name + ".xml"), zExcavator_Attachment);

                            }
                            catch { }

                            break;
                            #endregion
                    }


                    //endung beibehalten
                    zExportPath += ".zip";

                    // The folder part is everything before the last backslash, e.g.
                    // D:\out\Rover\Rover_Nord.zip gives D:\out\Rover. A missing folder is created.
                    // Only when the folder already exists is it checked for a file with the same
                    // name, which stops the export with a message.
                    if (!Directory.Exists(zExportPath.Substring(0, zExportPath.LastIndexOf(@"\"))))
                        Directory.CreateDirectory(zExportPath.Substring(0, zExportPath.LastIndexOf(@"\")));
                    else
                    if (File.Exists(zExportPath))
                    {
                        using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok,
                            string.Format(CL_aldenorString.DefLinesCrLf(App.Translate("WARN_ExistiertSchon", "{0} existiert schon.| Bitte anderen Namen wählen.")), App.Translate("Glossar_Datei", "Datei")),
                            new System.Drawing.Point(0, 0),
                            new System.Drawing.Size(720, 560),
                            CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                        {
                            if (msg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                msg.Dispose();
                            }

                            BrilaZa_Tools.StopSplash();
                            return;
                        }
                    }


                    // Zips the staged entry to the target and then removes the staging folder;
                    // both run only when nothing above has thrown.
                    CL_ZipUtils.ZipFiles(Path.Combine(Handling.m_csTemp, zExportName), zExportPath, string.Empty);
                    Directory.Delete(Handling.m_csTemp, true);

                    BrilaZa_Tools.StopSplash();
                    // The success message includes the full path of the written zip.
                    using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, 
                        CL_aldenorString.DefLinesCrLf(string.Format(App.Translate("INFO_ActionErfolgreichAbgeschlossen", "{0} erforlgreich abgeschlossen."), App.Translate("Glossar_Export", "Export")) + "|"+ App.Translate("", "Ablagepfad") + @":|" + zExportPath ) ,
                        new System.Drawing.Point(0, 0),
                        new System.Drawing.Size(720, 560),
                        CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        if (msg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            msg.Dispose();
                        }
                    }
                }
            }
            catch
            {
                // Any exception in the export, including one from a recursive dialog call, ends
                // here with one generic message.
                using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Error, ButLayout.Ok, 
                    CL_aldenorString.DefLinesCrLf(App.Translate("MSG_NichtErfolgreich", "Die Aktion war nicht erfolgreich. | | Bitte Versuchen sie es erneut oder kontaktieren sie den OBMENO-Support")),
                    new System.Drawing.Point(0, 0), 
                    new System.Drawing.Size(720, 560),
                    CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                {
                    if (msg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        msg.Dispose();
                    }
                }
            }

            // The splash is stopped on every path, including a cancelled dialog.
            BrilaZa_Tools.StopSplash();
        }

        /// <summary>
        /// Asks for confirmation, then moves the selected entry from its location under "current"
        /// into the matching place under "deleted" instead of removing it. If that target already
        /// exists, the time is appended to the name. Menue_Click then reads the list again. Errors
        /// are only written to the log.
        /// </summary>
        private void btn_auswahl_Loeschen_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {

                using (ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Error, ButLayout.Yes_No, "Soll das ausgewählte Element gelöscht werden? ", 
                    new System.Drawing.Point(0, 0), 
                    new System.Drawing.Size(720, 560),
                    CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                {
                    if (msg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        msg.Dispose();
                    }

                    // Only a Cancel result stops here; any other dialog result goes on to the
                    // deletion.
                    if(msg.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                }

                switch (viewmodel.CurrentMenu)
                {
                    case BrilaZa_Start_Model.MenuItem.MI_Baustelle:
                        // Deleting the configured Baustelle also resets the configured Gewerk, and
                        // the label takes the name of the new empty Baustelle.
                        if (CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name == CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Name)
                        {
                            CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle = new CL_Baustelle();
                            CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk = new CL_Gewerk();
                            viewmodel.Baustelle_Label_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name;
                        }

                        // Replace changes every "current" in the path, not only the root folder.
                        // With the default root C:\obmeno-pilot-data\current the target root
                        // becomes ...\deleted.
                        if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.DefaultPath.Replace("current", "deleted")))
                        {
                            Directory.CreateDirectory(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.DefaultPath.Replace("current", "deleted"));
                        }
                        if (Directory.Exists(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Path.Replace("current", "deleted")))
                        {
                            // When an entry of the same name was deleted before, the time is
                            // appended directly to the folder name, with no separator, before
                            // "current" is replaced, so both deleted copies are kept.
                            Directory.Move(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Path, (CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Path + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss")).Replace("current", "deleted"));
                        }
                        else
                        {
                            Directory.Move(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Path, CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Path.Replace("current", "deleted"));
                        }

                        // CurrentMenu still holds the list value, so Menue_Click both reads the
                        // list again and recreates the temp objects.
                        Menue_Click();
                        break;
                    case BrilaZa_Start_Model.MenuItem.MI_Rover:
                        if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clTmpRover.DefaultPath.Replace("current", "deleted")))
                        {
                            Directory.CreateDirectory(CL_OBMENO_Pilot_Global.m_clTmpRover.DefaultPath.Replace("current", "deleted"));
                        }
                        if (Directory.Exists(CL_OBMENO_Pilot_Global.m_clTmpRover.Path.Replace("current", "deleted")))
                        {
                            Directory.Move(CL_OBMENO_Pilot_Global.m_clTmpRover.Path, (CL_OBMENO_Pilot_Global.m_clTmpRover.Path + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss")).Replace("current", "deleted"));
                        }
                        else
                        {
                            Directory.Move(CL_OBMENO_Pilot_Global.m_clTmpRover.Path, CL_OBMENO_Pilot_Global.m_clTmpRover.Path.Replace("current", "deleted"));
                        }
                        Menue_Click();
                        break;
                    case BrilaZa_Start_Model.MenuItem.MI_Bagger:
                        if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clTmpBagger.DefaultPath.Replace("current", "deleted")))
                        {
                            Directory.CreateDirectory(CL_OBMENO_Pilot_Global.m_clTmpBagger.DefaultPath.Replace("current", "deleted"));
                        }
                        if (Directory.Exists(CL_OBMENO_Pilot_Global.m_clTmpBagger.Path.Replace("current", "deleted")))
                        {
                            Directory.Move(CL_OBMENO_Pilot_Global.m_clTmpBagger.Path, (CL_OBMENO_Pilot_Global.m_clTmpBagger.Path + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss")).Replace("current", "deleted"));
                        }
                        else
                        {
                            Directory.Move(CL_OBMENO_Pilot_Global.m_clTmpBagger.Path, CL_OBMENO_Pilot_Global.m_clTmpBagger.Path.Replace("current", "deleted"));
                        }
                        Menue_Click();
                        break;
                    case BrilaZa_Start_Model.MenuItem.MI_Stab:
                        if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clTmpStab.DefaultPath.Replace("current", "deleted")))
                        {
                            Directory.CreateDirectory(CL_OBMENO_Pilot_Global.m_clTmpStab.DefaultPath.Replace("current", "deleted"));
                        }
                        // Stab entries are files. A repeated deletion inserts the time before the
                        // .xml ending, so ...\current\S.xml becomes ...\deleted\S<time>.xml.
                        if (File.Exists(CL_OBMENO_Pilot_Global.m_clTmpStab.Path.Replace("current", "deleted")))
                        {
                            File.Move(CL_OBMENO_Pilot_Global.m_clTmpStab.Path, CL_OBMENO_Pilot_Global.m_clTmpStab.Path.Substring(0, CL_OBMENO_Pilot_Global.m_clTmpStab.Path.LastIndexOf(".")).Replace("current", "deleted") + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".xml");
                        }
                        else
                        {
                            File.Move(CL_OBMENO_Pilot_Global.m_clTmpStab.Path, CL_OBMENO_Pilot_Global.m_clTmpStab.Path.Replace("current", "deleted"));
                        }
                        Menue_Click();
                        break;
                    case BrilaZa_Start_Model.MenuItem.MI_Anbau:
                        // The deleted folder for attachments is derived from the configured
                        // excavator's AttachmentPath, not from the attachment itself.
                        if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.AttachmentPath.Replace("current", "deleted")))
                        {
                            Directory.CreateDirectory(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.AttachmentPath.Replace("current", "deleted"));
                        }
                        if (Directory.Exists(CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Path.Replace("current", "deleted")))
                        {
                            Directory.Move(CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Path, (CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Path + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss")).Replace("current", "deleted"));
                        }
                        else
                        {
                            Directory.Move(CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Path, CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Path.Replace("current", "deleted"));
                        }
                        Menue_Click();
                        break;
                    case BrilaZa_Start_Model.MenuItem.MI_Gewerk:
                        if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clTmpGewerk.DefaultPath.Replace("current", "deleted")))
                        {
                            Directory.CreateDirectory(CL_OBMENO_Pilot_Global.m_clTmpGewerk.DefaultPath.Replace("current", "deleted"));
                        }
                        if (Directory.Exists(CL_OBMENO_Pilot_Global.m_clTmpGewerk.Path.Replace("current", "deleted")))
                        {
                            Directory.Move(CL_OBMENO_Pilot_Global.m_clTmpGewerk.Path, (CL_OBMENO_Pilot_Global.m_clTmpGewerk.Path + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss")).Replace("current", "deleted"));
                        }
                        else
                        {
                            Directory.Move(CL_OBMENO_Pilot_Global.m_clTmpGewerk.Path, CL_OBMENO_Pilot_Global.m_clTmpGewerk.Path.Replace("current", "deleted"));
                        }
                        Menue_Click();
                        break;
                }
                Logger.writeToLogFile("Löschen erfolgreich");
            }
            catch (Exception ex)
            {
                // A failed delete shows no message; the exception text only goes to the log.
                Logger.writeToLogFile("Löschen fehlgeschlagen: " + ex?.ToString());
            }
            // Both the overview grid and the detail grid are hidden afterwards, whatever happened
            // above.
            viewmodel.GridUebersichtVisible = System.Windows.Visibility.Collapsed;
            viewmodel.GridDetailVisible = System.Windows.Visibility.Collapsed;
        }

        private void btn_Konfig_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            m_clParentPage.Navigate_Konfig();
        }

        private void _Benutzerwechsel(object sender, EventArgs e)
        {
        }

        #endregion Events

        #region directory
        /// <summary>
        /// Static variant of ReadDirs that fills a ListBox directly. It lists each subfolder of
        /// _path by name with its full path in Tag, selects and scrolls to the one named
        /// selectedElement, and skips one named ignoreElement. When nothing matched, it selects the
        /// first item. Any exception, such as a missing folder or a null selectedElement, leaves
        /// the box empty or partly filled without notice.
        /// </summary>
        public static void dir(string _path, string selectedElement, string ignoreElement, System.Windows.Controls.ListBox LV)
        {
            try
            {
                LV.Items.Clear();

                foreach (string path in Directory.GetDirectories(_path))
                {
                    ListBoxItem item = new ListBoxItem();

                    item.Content = System.IO.Path.GetFileName(path);
                    item.Tag = path;

                    if (item.Content.ToString() == selectedElement.ToString())
                    {
                        item.IsSelected = true;
                    }

                    if (item.Content.ToString() != ignoreElement)
                        LV.Items.Add(item);

                    if (item.IsSelected)
                        LV.ScrollIntoView(item);
                }
                if (LV.SelectedIndex == -1)
                    LV.SelectedIndex = 0;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills Items with one ListBoxItem per subfolder of _path, in the order GetDirectories
        /// returns, with the folder name as Content and the full path as Tag. Every call in this
        /// class passes viewmodel.ListBoxItems, while the selection fallback and scrolling use
        /// viewmodel and listBox_Auswahl directly. Any exception, such as a missing folder, ends
        /// the listing quietly.
        /// </summary>
        public void ReadDirs(string _path, string selectedElement, string ignoreElement, System.Collections.ObjectModel.ObservableCollection<System.Windows.Controls.ListBoxItem> Items)
        {
            try
            {
                Items.Clear();
                ListBoxItem lbiSelected = null;

                foreach (string path in Directory.GetDirectories(_path))
                {
                    ListBoxItem item = new ListBoxItem();

                    item.Content = System.IO.Path.GetFileName(path);
                    item.Tag = path;

                    // The null-conditional allows a null selectedElement, in which case no item is
                    // marked.
                    if (item.Content.ToString() == selectedElement?.ToString())
                    {
                        item.IsSelected = true;
                    }

                    // ignoreElement removes at most one folder name from the list; an empty string
                    // hides nothing, because folder names are never empty.
                    if (item.Content.ToString() != ignoreElement)
                        Items.Add(item);

                    if (item.IsSelected)
                    {
                        lbiSelected = item;
                    }
                }
                // When no item is selected, the view model's SelectedIndex falls back to 0.
                if (viewmodel.SelectedIndex == -1)
                    viewmodel.SelectedIndex = 0;

                if (lbiSelected != null)
                {
                    // Scrolling waits until after the loop, when every item is in the list.
                    listBox_Auswahl.ScrollIntoView(lbiSelected);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lists the .xml files of _path for the Stab menu, showing each name without its extension
        /// and keeping the full file path in Tag. Selecting an item writes that file path into
        /// m_clTmpStab.Path, which is why a Stab's Path names a file. A null selectedElement
        /// throws, and the catch leaves the list partly filled.
        /// </summary>
        private void ReadDirs_xml(string _path, string selectedElement)
        {
            try
            {
                viewmodel.ListBoxItems.Clear();


                foreach (string path in Directory.GetFiles(_path))
                {
                    // The comparison is exact and case-sensitive, so a file ending in ".XML" is
                    // not listed.
                    if (System.IO.Path.GetExtension(path) == ".xml")
                    {
                        ListBoxItem item = new ListBoxItem();

                        item.Content = System.IO.Path.GetFileNameWithoutExtension(path);
                        item.Tag = path;

                        if (item.Content.ToString() == selectedElement.ToString())
                        {
                            item.IsSelected = true;
                        }

                        viewmodel.ListBoxItems.Add(item);

                        if (item.IsSelected)
                            item.BringIntoView();
                    }
                }
                if (viewmodel.SelectedIndex == -1)
                    viewmodel.SelectedIndex = 0;
            }
            catch
            {
            }
        }
        #endregion directory

        #region Import und Export
        /// <summary>
        /// Sets FullFileName in each PointsAndLines.xml located directly in GewerkDirectory to that
        /// file's own path, so an imported file refers to where it now lies. Subfolders are not
        /// searched, and a failure on a file is ignored.
        /// </summary>
        private void Import_Update_PaL_FullFileName(string GewerkDirectory)
        {
            foreach (var file in Directory.GetFiles(GewerkDirectory))
            {
                if (System.IO.Path.GetFileName(file) == "PointsAndLines.xml")
                {
                    try
                    {
                        obmeno.PaL.CL_obmenoPointsAndLines zpal = Cl_XmlSerDeser<obmeno.PaL.CL_obmenoPointsAndLines>.DeserializeXMLFile(file);
                        zpal.FullFileName = file;
                        Cl_XmlSerDeser<obmeno.PaL.CL_obmenoPointsAndLines>.SerializeXmlFile(file, zpal);
                    }
                    catch { }

                }
            }
        }
        /// <summary>
        /// Same as for PointsAndLines, for a CheckPoints.xml located directly in the Baustelle
        /// folder.
        /// </summary>
        private void Import_Update_CheckPoints_FullFileName(string BaustellenDirectory)
        {
            foreach (var file in Directory.GetFiles(BaustellenDirectory))
            {
                if (System.IO.Path.GetFileName(file) == "CheckPoints.xml")
                {
                    try
                    {
                        obmeno.CL_obmenoCheckPoints zpal = Cl_XmlSerDeser<obmeno.CL_obmenoCheckPoints>.DeserializeXMLFile(file);
                        zpal.FullFileName = file;
                        Cl_XmlSerDeser<obmeno.CL_obmenoCheckPoints>.SerializeXmlFile(file, zpal);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes PaL_FullFileName, the path the file will have after an import, into the file at
        /// OutputFilePath, instead of the file's current staging location. Errors, such as a
        /// missing file, are ignored.
        /// </summary>
        private void Export_Update_PaL_FullFileName(string OutputFilePath, string PaL_FullFileName)
        {
            try
            {
                obmeno.PaL.CL_obmenoPointsAndLines zpal = Cl_XmlSerDeser<obmeno.PaL.CL_obmenoPointsAndLines>.DeserializeXMLFile(OutputFilePath);
                zpal.FullFileName = PaL_FullFileName;
                Cl_XmlSerDeser<obmeno.PaL.CL_obmenoPointsAndLines>.SerializeXmlFile(OutputFilePath, zpal);
            }
            catch { }
        }
        /// <summary>
        /// Same rewrite for a CheckPoints file; the second parameter holds the checkpoint file's
        /// future path despite its name.
        /// </summary>
        private void Export_Update_CheckPoints_FullFileName(string OutputFilePath, string PaL_FullFileName)
        {
            try
            {
                obmeno.CL_obmenoCheckPoints zpal = Cl_XmlSerDeser<obmeno.CL_obmenoCheckPoints>.DeserializeXMLFile(OutputFilePath);
                zpal.FullFileName = PaL_FullFileName;
                Cl_XmlSerDeser<obmeno.CL_obmenoCheckPoints>.SerializeXmlFile(OutputFilePath, zpal);
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Handles the TranslateEvent event of the BrilaZa_Main control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void EventTranslate(object sender, EventArgs e)
        {
            // Runs when BrilaZa_Main raises TranslateEvent; the texts are handed over to the view
            // model's Translate.
            viewmodel.Translate();
        }

        #region Other Stuff
        /// <summary>
        /// Mirrors the selected ListBoxItem into the view model. For the open list, it clears the
        /// matching temp object and sets its Name from the item's Content and its Path from the
        /// item's Tag. OK, Detail, Export and Delete then act on that object, so it must exist
        /// before the list is shown; Menue_Click makes sure it does.
        /// </summary>
        private void ListBox_Auswahl_SelectedItemChanged(object sender, SelectionChangedEventArgs e)
        {
            viewmodel._SelectedItem = (ListBoxItem)listBox_Auswahl.SelectedItem;

            ListBoxItem item = viewmodel.SelectedItem;
            // A cleared selection gives null and leaves the temp objects and m_AuswahlSelekt
            // unchanged.
            if (item != null)
            {
                switch (viewmodel.CurrentMenu)
                {
                    case BrilaZa_Start_Model.MenuItem.MI_Baustelle:
                        CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Clear();
                        CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Name = item.Content.ToString();
                        CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Path = item.Tag.ToString();
                        break;
                    case BrilaZa_Start_Model.MenuItem.MI_Gewerk:
                        CL_OBMENO_Pilot_Global.m_clTmpGewerk.Clear();
                        CL_OBMENO_Pilot_Global.m_clTmpGewerk.Name = item.Content.ToString();
                        CL_OBMENO_Pilot_Global.m_clTmpGewerk.Path = item.Tag.ToString();
                        break;
                    case BrilaZa_Start_Model.MenuItem.MI_Rover:
                        CL_OBMENO_Pilot_Global.m_clTmpRover.Clear();
                        CL_OBMENO_Pilot_Global.m_clTmpRover.Name = item.Content.ToString();
                        CL_OBMENO_Pilot_Global.m_clTmpRover.Path = item.Tag.ToString();
                        break;
                    case BrilaZa_Start_Model.MenuItem.MI_Bagger:
                        CL_OBMENO_Pilot_Global.m_clTmpBagger.Clear();
                        CL_OBMENO_Pilot_Global.m_clTmpBagger.Name = item.Content.ToString();
                        CL_OBMENO_Pilot_Global.m_clTmpBagger.Path = item.Tag.ToString();
                        break;
                    case BrilaZa_Start_Model.MenuItem.MI_Stab:
                        CL_OBMENO_Pilot_Global.m_clTmpStab.Clear();
                        CL_OBMENO_Pilot_Global.m_clTmpStab.Name = item.Content.ToString();
                        CL_OBMENO_Pilot_Global.m_clTmpStab.Path = item.Tag.ToString();
                        break;
                    case BrilaZa_Start_Model.MenuItem.MI_Anbau:
                        CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Clear();
                        CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Name = item.Content.ToString();
                        CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Path = item.Tag.ToString();
                        break;
                }


                // Kept as the default name offered by the export dialog.
                viewmodel.m_AuswahlSelekt = item.Content.ToString();
            }
        }

        #endregion Other Stuff
    }
}
