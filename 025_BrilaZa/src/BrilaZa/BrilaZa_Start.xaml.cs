/*
 * Holds the bindable state behind a start screen that switches between an overview grid, a
 * selection grid and a detail grid for Baustelle, Gewerk, Rover, Bagger, Stab and Anbau settings.
 * The MenuItem enum encodes each entry at three levels, and the static helpers move an entry
 * between those levels by adding or subtracting fixed offsets. Property setters raise a change
 * notification only when the new value differs from the stored one, and the SubMenuActive and
 * SubMenu2Active setters also restyle their pair of tab buttons. The constructor publishes the
 * instance in a static field and fills the captions through Translate. The Save methods copy the
 * temporary objects held in CL_OBMENO_Pilot_Global into its user configuration and time-stamp
 * them.
 */
using System;
using System.Collections.ObjectModel;
using obmeno.Geo.Machines;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows;
using obmeno.Geo.Machines.Excavator;
using System.Windows.Controls;
using BrilaZa.Source;

namespace BrilaZa
{
    /// <summary>
    /// Each setter passes its own property name to NotifyPropertyChanged as a string literal, so
    /// renaming a property means updating that literal as well or the notification carries the old
    /// name.
    /// </summary>
    public class BrilaZa_Start_Model : BrilaZa_ViewmodelBase
    {
        //States
        public enum MenuItem
        {
            MI_None = 0,
            /// <summary>
            /// Entries sit in three bands with the same order: plain entries from 11, the _Neu band
            /// from 31 and the _Detail band from 51. Members without an explicit value continue
            /// counting from the previous one, so an entry's counterpart in another band is exactly
            /// 20 or 40 away; for example MI_Rover is 13, MI_Rover_Neu is 33 and MI_Rover_Detail is
            /// 53.
            /// </summary>
            MI_Baustelle = 11,
            MI_Gewerk,
            MI_Rover,
            MI_Bagger,
            MI_Raupe,
            MI_Stab,
            MI_Anbau,
            /// <summary>
            /// Inserting or reordering a member in one band without doing the same in the others
            /// breaks the fixed offsets that BasicMenu, UpToNewMenu and UpToDetailMenu depend on.
            /// </summary>
            MI_Baustelle_Neu = 31,
            MI_Gewerk_Neu,
            MI_Rover_Neu,
            MI_Bagger_Neu,
            MI_Raupe_Neu,
            MI_Stab_Neu,
            MI_Anbau_Neu,
            MI_Baustelle_Detail = 51,
            MI_Gewerk_Detail,
            MI_Rover_Detail,
            MI_Bagger_Detail,
            MI_Raupe_Detail,
            MI_Stab_Detail,
            MI_Anbau_Detail,
            /// <summary>
            /// MI_Bagger_Abmessungen is the only member above 70, and all three level helpers
            /// return MI_None for it rather than mapping it to another band.
            /// </summary>
            MI_Bagger_Abmessungen = 71
        } 

        /// <summary>
        /// Maps any entry to its plain band: values above 50 drop by 40, values from 31 to 50 drop
        /// by 20, and plain values pass through. For example MI_Bagger_Detail (54) becomes 14,
        /// MI_Bagger, and MI_Stab_Neu (36) becomes 16, MI_Stab.
        /// </summary>
        public static MenuItem BasicMenu (MenuItem item)
        {
            if (item == MenuItem.MI_None) return MenuItem.MI_None;
            // Anything above 70 has no counterpart in the bands and maps to MI_None.
            if ((int)item > 70) return MenuItem.MI_None;
            int m = (int)item;
            if (m > 50) m -= 40;
            else if (m > 30) m -= 20;
            // The cast does not check that the result is a defined member, so an undefined input
            // such as 45 comes back as 25, which has no name in the enum.
            return (MenuItem)m;
        }

        /// <summary>
        /// Maps any entry to its _Neu band: detail values drop by 20, plain values rise by 20, and
        /// values from 30 to 50 are returned unchanged. For example MI_Gewerk (12) and
        /// MI_Gewerk_Detail (52) both become 32, MI_Gewerk_Neu.
        /// </summary>
        public static MenuItem UpToNewMenu(MenuItem item)
        {
            if (item == MenuItem.MI_None) return MenuItem.MI_None;
            if ((int)item > 70) return MenuItem.MI_None;
            int m = (int)item;
            if (m > 50) m -= 20;
            else if (m < 30) m += 20;
            return (MenuItem)m;
        }

        /// <summary>
        /// Maps any entry to its _Detail band by adding 20 up to twice, stopping once the value
        /// reaches 50 or more. For example MI_Raupe (15) becomes 35 after the first step and 55,
        /// MI_Raupe_Detail, after the second, while MI_Raupe_Neu (35) needs only the first step and
        /// a detail entry is returned unchanged.
        /// </summary>
        public static MenuItem UpToDetailMenu (MenuItem item)
        {
            if (item == MenuItem.MI_None) return MenuItem.MI_None;
            if ((int)item > 70) return MenuItem.MI_None;
            int m = (int)item;
            if (m < 50) m += 20;
            // The repeated test is what lets a plain entry climb past the _Neu band; with a single
            // test a plain entry would stop at its _Neu counterpart.
            if (m < 50) m += 20;
            return (MenuItem)m;
        }

        /// <summary>
        /// Names the two tabs of the Rover/Bagger pair; SubMenuActive decides which of them is
        /// drawn as the active one.
        /// </summary>
        public enum SubMenu
        {
            SubMenuRover,
            SubMenuBagger
        }

        /// <summary>
        /// Names the two tabs of the Stab/Anbau pair; SubMenu2Active decides which of them is drawn
        /// as the active one.
        /// </summary>
        public enum SubMenu2
        {
            SubMenu2Stab,
            SubMenu2Anbau
        }

        /// <summary>
        /// Each constructor call overwrites this static reference, so after several models have
        /// been created it refers to the most recent one unless other code assigns it.
        /// </summary>
        public static BrilaZa_Start_Model Global_BrilaZa_Start_Model;

        //Default Viewmodel
        BrilaZa_Start_Model viewmodel = null;

        /// <summary>
        /// uebersicht calls ShowFlag on this page without checking for null, so it must be assigned
        /// before uebersicht runs.
        /// </summary>
        public BrilaZa_Main m_clParentPage = null;

        public string m_AuswahlSelekt = string.Empty;

        MenuItem _CurrentMenu = MenuItem.MI_None;
        /// <summary>
        /// Holds the entry the screen is on. The four sub-menu commands set it before they set
        /// their tab, so the CurrentMenu notification is raised before the tab styling changes.
        /// </summary>
        public MenuItem CurrentMenu
        {
            get { return _CurrentMenu; }
            set
            {
                if (value != _CurrentMenu)
                {
                    _CurrentMenu = value;
                    NotifyPropertyChanged("CurrentMenu");
                }
            }
        }

        bool _MenuBaustelleEnabled = true;
        /// <summary>
        /// The four menu enable flags start true; the write-only MenuEnabled property switches them
        /// together.
        /// </summary>
        public bool MenuBaustelleEnabled
        {
            get { return _MenuBaustelleEnabled; }
            set
            {
                if (value != _MenuBaustelleEnabled)
                {
                    _MenuBaustelleEnabled = value;
                    NotifyPropertyChanged("MenuBaustelleEnabled");
                }
            }
        }
        bool _MenuGewerkEnabled = true;
        public bool MenuGewerkEnabled
        {
            get { return _MenuGewerkEnabled; }
            set
            {
                if (value != _MenuGewerkEnabled)
                {
                    _MenuGewerkEnabled = value;
                    NotifyPropertyChanged("MenuGewerkEnabled");
                }
            }
        }
        bool _MenuRoverEnabled = true;
        public bool MenuRoverEnabled
        {
            get { return _MenuRoverEnabled; }
            set
            {
                if (value != _MenuRoverEnabled)
                {
                    _MenuRoverEnabled = value;
                    NotifyPropertyChanged("MenuRoverEnabled");
                }
            }
        }

        bool _MenuStabEnabled = true;
        public bool MenuStabEnabled
        {
            get { return _MenuStabEnabled; }
            set
            {
                if (value != _MenuStabEnabled)
                {
                    _MenuStabEnabled = value;
                    NotifyPropertyChanged("MenuStabEnabled");
                }
            }
        }

        /// <summary>
        /// Has no getter and sets the Baustelle, Gewerk, Rover and Stab flags to one value; each of
        /// those setters still notifies only when its own flag changes, so a flag already holding
        /// that value raises nothing.
        /// </summary>
        public bool MenuEnabled
        {
            set 
            {
                MenuBaustelleEnabled = value;
                MenuGewerkEnabled = value;
                MenuRoverEnabled = value;
                MenuStabEnabled = value;
            }
        }


        /// <summary>
        /// Thickness takes left, top, right and bottom in that order, so each menu button gets 1
        /// unit at both sides, none above and 20 below.
        /// </summary>
        Thickness _MenuButtonMargin = new Thickness(1, 0, 1, 20);
        public Thickness MenuButtonMargin
        {
            get
            {return _MenuButtonMargin;}
            set
            {
                // Thickness compares by value, so assigning a margin equal to the current one
                // raises no notification even if it is a new instance.
                if (value != _MenuButtonMargin)
                {
                    _MenuButtonMargin = value;
                    NotifyPropertyChanged("MenuButtonMargin");
                }
            }
        }

        int _MenuButtonHeight = 100;
        public int MenuButtonHeight
        {
            get
            {return _MenuButtonHeight;}
            set
            {
                if (value != _MenuButtonHeight)
                {
                    _MenuButtonHeight = value;
                    NotifyPropertyChanged("MenuButtonHeight");
                }
            }
        }

        /// <summary>
        /// The lower button row defaults to buttons 120 wide and 60 high, with the 10 unit side
        /// margins set in _LowerButtonMargin.
        /// </summary>
        int _LowerButtonWidth = 120;

        public int LowerButtonWidth
        {
            get { return _LowerButtonWidth; }
            set
            {
                if (_LowerButtonWidth != value)
                {
                    _LowerButtonWidth = value;
                    NotifyPropertyChanged("LowerButtonWidth");
                }
            }
        }

        int _LowerButtonHeight = 60;

        public int LowerButtonHeight
        {
            get { return _LowerButtonHeight; }
            set
            {
                if (_LowerButtonHeight != value)
                {
                    _LowerButtonHeight = value;
                    NotifyPropertyChanged("LowerButtonHeight");
                }
            }
        }

        Thickness _LowerButtonMargin = new Thickness(10, 0, 10, 0);
        public Thickness LowerButtonMargin
        {
            get
            { return _LowerButtonMargin; }
            set
            {
                if (value != _LowerButtonMargin)
                {
                    _LowerButtonMargin = value;
                    NotifyPropertyChanged("LowerButtonMargin");
                }
            }
        }


        

        /// <summary>
        /// Starts collapsed, as do the four SubMenuButton visibilities further down; none of the
        /// methods in this class changes them.
        /// </summary>
        Visibility _SubMenu2ButtonsVisible = Visibility.Collapsed;
        public Visibility SubMenu2ButtonsVisible
        {
            get
            { return _SubMenu2ButtonsVisible; }
            set
            {
                if (SubMenu2ButtonsVisible != value)
                {
                    _SubMenu2ButtonsVisible = value;
                    NotifyPropertyChanged("SubMenu2ButtonsVisible");
                }
            }
        }
        /// <summary>
        /// Starts null, and while it stays null the Stab and Anbau tabs keep their initial look:
        /// zero margins and white backgrounds on both.
        /// </summary>
        SubMenu2? _SubMenu2Active = null;
        public SubMenu2? SubMenu2Active
        {
            get
            { return _SubMenu2Active; }
            set
            {
                // A null value compared with an enum value counts as different, so the first
                // selection always runs the restyling below.
                if (SubMenu2Active != value)
                {
                    _SubMenu2Active = value;
                    // The active tab gets a top margin of -5, pulling it 5 units upward, and an
                    // orange background, while the other tab returns to zero margin and white.
                    // Every call creates new brushes, and brushes compare by reference, so both
                    // background setters notify even when a tab keeps the same colour.
                    switch (value)
                    {
                        case SubMenu2.SubMenu2Stab:
                            SubMenu2StabMargins = new Thickness(0, -5, 0, 0);
                            SubMenu2AnbauMargins = new Thickness(0, 0, 0, 0);
                            SubMenu2StabBackground = new SolidColorBrush(Colors.Orange);
                            SubMenu2AnbauBackground = new SolidColorBrush(Colors.White);
                            break;
                        case SubMenu2.SubMenu2Anbau:
                            SubMenu2StabMargins = new Thickness(0, 0, 0, 0);
                            SubMenu2AnbauMargins = new Thickness(0, -5, 0, 0);
                            SubMenu2StabBackground = new SolidColorBrush(Colors.White);
                            SubMenu2AnbauBackground = new SolidColorBrush(Colors.Orange);
                            break;
                        // Reached for null or for any value outside the two members; it applies
                        // the same styling as SubMenu2Stab, so clearing the selection leaves Stab
                        // highlighted rather than restoring the initial all-white look.
                        default:
                            SubMenu2StabMargins = new Thickness(0, -5, 0, 0);
                            SubMenu2AnbauMargins = new Thickness(0, 0, 0, 0);
                            SubMenu2StabBackground = new SolidColorBrush(Colors.Orange);
                            SubMenu2AnbauBackground = new SolidColorBrush(Colors.White);
                            break;

                    }
                    // Raised after the four style properties, so a handler reacting to
                    // SubMenu2Active already finds the new margins and brushes in place.
                    NotifyPropertyChanged("SubMenu2Active");
                }
            }
        }


        Thickness _SubMenu2StabMargins = new Thickness(0, 0, 0, 0);
        public Thickness SubMenu2StabMargins
        {
            get
            { return _SubMenu2StabMargins; }
            set
            {
                if (SubMenu2StabMargins != value)
                {
                    _SubMenu2StabMargins = value;
                    NotifyPropertyChanged("SubMenu2StabMargins");
                }
            }
        }
        Thickness _SubMenu2AnbauMargins = new Thickness(0, 0, 0, 0);
        public Thickness SubMenu2AnbauMargins
        {
            get
            { return _SubMenu2AnbauMargins; }
            set
            {
                if (SubMenu2AnbauMargins != value)
                {
                    _SubMenu2AnbauMargins = value;
                    NotifyPropertyChanged("SubMenu2AnbauMargins");
                }
            }
        }

        SolidColorBrush _SubMenu2StabBackground = new SolidColorBrush(Colors.White);
        public SolidColorBrush SubMenu2StabBackground
        {
            get
            {
                return _SubMenu2StabBackground;
            }
            set
            {
                if (SubMenu2StabBackground != value)
                {
                    _SubMenu2StabBackground = value;
                    NotifyPropertyChanged("SubMenu2StabBackground");
                }
            }
        }
        SolidColorBrush _SubMenu2AnbauBackground = new SolidColorBrush(Colors.White);
        public SolidColorBrush SubMenu2AnbauBackground
        {
            get
            {
                return _SubMenu2AnbauBackground;
            }
            set
            {
                if (SubMenu2AnbauBackground != value)
                {
                    _SubMenu2AnbauBackground = value;
                    NotifyPropertyChanged("SubMenu2AnbauBackground");
                }
            }
        }

        bool _SubMenu2StabEnabled = true;
        public bool SubMenu2StabEnabled
        {
            get { return _SubMenu2StabEnabled; }
            set
            {
                if (_SubMenu2StabEnabled != value)
                {
                    _SubMenu2StabEnabled = value;
                    NotifyPropertyChanged("SubMenu2StabEnabled");
                }
            }
        }
        bool _SubMenu2AnbauEnabled = true;
        public bool SubMenu2AnbauEnabled
        {
            get { return _SubMenu2AnbauEnabled; }
            set
            {
                if (_SubMenu2AnbauEnabled != value)
                {
                    _SubMenu2AnbauEnabled = value;
                    NotifyPropertyChanged("SubMenu2AnbauEnabled");
                }
            }
        }

        Visibility _SubMenuButtonBaggerVisible = Visibility.Collapsed;
        public Visibility SubMenuButtonBaggerVisible
        {
            get
            { return _SubMenuButtonBaggerVisible; }
            set
            {
                if (SubMenuButtonBaggerVisible != value)
                {
                    _SubMenuButtonBaggerVisible = value;
                    NotifyPropertyChanged("SubMenuButtonBaggerVisible");
                }
            }
        }
        Visibility _SubMenuButtonRoverVisible = Visibility.Collapsed;
        public Visibility SubMenuButtonRoverVisible
        {
            get
            { return _SubMenuButtonRoverVisible; }
            set
            {
                if (SubMenuButtonRoverVisible != value)
                {
                    _SubMenuButtonRoverVisible = value;
                    NotifyPropertyChanged("SubMenuButtonRoverVisible");
                }
            }
        }
        Visibility _SubMenuButtonAnbauVisible = Visibility.Collapsed;
        public Visibility SubMenuButtonAnbauVisible
        {
            get
            { return _SubMenuButtonAnbauVisible; }
            set
            {
                if (_SubMenuButtonAnbauVisible != value)
                {
                    _SubMenuButtonAnbauVisible = value;
                    NotifyPropertyChanged("SubMenuButtonAnbauVisible");
                }
            }
        }
        Visibility _SubMenuButtonStabVisible = Visibility.Collapsed;
        public Visibility SubMenuButtonStabVisible
        {
            get
            { return _SubMenuButtonStabVisible; }
            set
            {
                if (_SubMenuButtonStabVisible != value)
                {
                    _SubMenuButtonStabVisible = value;
                    NotifyPropertyChanged("SubMenuButtonStabVisible");
                }
            }
        }


        SubMenu? _SubMenuActive = null;
        /// <summary>
        /// Works like SubMenu2Active for the Rover and Bagger tabs: Rover is raised and orange for
        /// SubMenuRover and for null, Bagger for SubMenuBagger, and the notification comes after
        /// the four style properties.
        /// </summary>
        public SubMenu? SubMenuActive
        {
            get
            { return _SubMenuActive; }
            set
            {
                if (SubMenuActive != value)
                {
                    _SubMenuActive = value;
                    switch (value)
                    {
                        case SubMenu.SubMenuRover:
                            SubMenuRoverMargins = new Thickness(0, -5, 0, 0);
                            SubMenuBaggerMargins = new Thickness(0, 0, 0, 0);
                            SubMenuRoverBackground = new SolidColorBrush(Colors.Orange);
                            SubMenuBaggerBackground = new SolidColorBrush(Colors.White);
                            break;
                        case SubMenu.SubMenuBagger:
                            SubMenuRoverMargins = new Thickness(0, 0, 0, 0);
                            SubMenuBaggerMargins = new Thickness(0, -5, 0, 0);
                            SubMenuRoverBackground = new SolidColorBrush(Colors.White);
                            SubMenuBaggerBackground = new SolidColorBrush(Colors.Orange);
                            break;
                        default:
                            SubMenuRoverMargins = new Thickness(0, -5, 0, 0);
                            SubMenuBaggerMargins = new Thickness(0, 0, 0, 0);
                            SubMenuRoverBackground = new SolidColorBrush(Colors.Orange);
                            SubMenuBaggerBackground = new SolidColorBrush(Colors.White);
                            break;

                    }
                    NotifyPropertyChanged("SubMenuActive");
                }
            }
        }


        Thickness _SubMenuRoverMargins = new Thickness(0, 0, 0, 0);
        public Thickness SubMenuRoverMargins
        {
            get
            { return _SubMenuRoverMargins; }
            set
            {
                if (SubMenuRoverMargins != value)
                {
                    _SubMenuRoverMargins = value;
                    NotifyPropertyChanged("SubMenuRoverMargins");
                }
            }
        }
        Thickness _SubMenuBaggerMargins = new Thickness(0, 0, 0, 0);
        public Thickness SubMenuBaggerMargins
        {
            get
            { return _SubMenuBaggerMargins; }
            set
            {
                if (SubMenuBaggerMargins != value)
                {
                    _SubMenuBaggerMargins = value;
                    NotifyPropertyChanged("SubMenuBaggerMargins");
                }
            }
        }

        SolidColorBrush _SubMenuRoverBackground = new SolidColorBrush(Colors.White);
        public SolidColorBrush SubMenuRoverBackground
        {
            get
            {
                return _SubMenuRoverBackground;
            }
            set
            {
                if (SubMenuRoverBackground != value)
                {
                    _SubMenuRoverBackground = value;
                    NotifyPropertyChanged("SubMenuRoverBackground");
                }
            }
        }
        SolidColorBrush _SubMenuBaggerBackground = new SolidColorBrush(Colors.White);
        public SolidColorBrush SubMenuBaggerBackground
        {
            get
            {
                return _SubMenuBaggerBackground;
            }
            set
            {
                if (SubMenuBaggerBackground != value)
                {
                    _SubMenuBaggerBackground = value;
                    NotifyPropertyChanged("SubMenuBaggerBackground");
                }
            }
        }

        /// <summary>
        /// Adding or removing items raises the collection's own change events without passing
        /// through this setter; the setter notifies only when the whole collection object is
        /// replaced by a different one.
        /// </summary>
        ObservableCollection<ListBoxItem> _ListBoxItems = new ObservableCollection<ListBoxItem>();


        public ObservableCollection<ListBoxItem> ListBoxItems
        {
            get { return _ListBoxItems; }
            set
            {
                if (_ListBoxItems != value)
                {
                    _ListBoxItems = value;
                    NotifyPropertyChanged("ListBoxItems");
                }
            }
        }


        /// <summary>
        /// Starts at 0; this class keeps it independent of SelectedItem, so setting one here does
        /// not update the other.
        /// </summary>
        private int _SelectedIndex = 0;

        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            set
            {
                if (_SelectedIndex != value)
                {
                    _SelectedIndex = value;
                    NotifyPropertyChanged("SelectedIndex");
                }
            }
        }

        internal ListBoxItem _SelectedItem = null;
        public ListBoxItem SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                if (_SelectedItem != value)
                {
                    _SelectedItem = value;
                    // Scrolls the newly selected item into view in its container; the
                    // null-conditional call skips this when the selection is cleared to null, and
                    // the notification is still raised in that case.
                    _SelectedItem?.BringIntoView();
                    NotifyPropertyChanged("SelectedItem");
                }
            }
        }

        /// <summary>
        /// At start both the overview and detail grids are visible while the selection grid is
        /// Hidden, which keeps its layout space. The first call to uebersicht, auswahl or
        /// neu_detail leaves exactly one grid visible and collapses the other two.
        /// </summary>
        Visibility _GridUebersichtVisible = Visibility.Visible;

        public Visibility GridUebersichtVisible
        {
            get { return _GridUebersichtVisible; }
            set
            {
                if (GridUebersichtVisible != value)
                {
                    _GridUebersichtVisible = value;
                    NotifyPropertyChanged("GridUebersichtVisible");
                }
            }
        }

        Visibility _GridAuswahlVisible = Visibility.Hidden;

        public Visibility GridAuswahlVisible
        {
            get { return _GridAuswahlVisible; }
            set
            {
                if (GridAuswahlVisible != value)
                {
                    _GridAuswahlVisible = value;
                    NotifyPropertyChanged("GridAuswahlVisible");
                }
            }
        }

        Visibility _GridDetailVisible = Visibility.Visible;

        public Visibility GridDetailVisible
        {
            get { return _GridDetailVisible; }
            set
            {
                if (GridDetailVisible != value)
                {
                    _GridDetailVisible = value;
                    NotifyPropertyChanged("GridDetailVisible");
                }
            }
        }

        /// <summary>
        /// The five lower buttons all start enabled; Activate_Bottom_MenueButtons sets them back to
        /// true, and no method in this class disables them.
        /// </summary>
        bool _Button_Delete_Enabled = true;

        public bool Button_Delete_Enabled
        {
            get { return _Button_Delete_Enabled; }
            set
            {
                if (value != _Button_Delete_Enabled)
                {
                    _Button_Delete_Enabled = value;
                    NotifyPropertyChanged("Button_Delete_Enabled");
                }
            }
        }

        bool _Button_Detail_Enabled = true;

        public bool Button_Detail_Enabled
        {
            get { return _Button_Detail_Enabled; }
            set
            {
                if (value != _Button_Detail_Enabled)
                {
                    _Button_Detail_Enabled = value;
                    NotifyPropertyChanged("Button_Detail_Enabled");
                }
            }
        }


        bool _Button_New_Enabled = true;

        public bool Button_New_Enabled
        {
            get { return _Button_New_Enabled; }
            set
            {
                if (value != _Button_New_Enabled)
                {
                    _Button_New_Enabled = value;
                    NotifyPropertyChanged("Button_New_Enabled");
                }
            }
        }

        bool _Button_Import_Enabled = true;

        public bool Button_Import_Enabled
        {
            get { return _Button_Import_Enabled; }
            set
            {
                if (value != _Button_Import_Enabled)
                {
                    _Button_Import_Enabled = value;
                    NotifyPropertyChanged("Button_Import_Enabled");
                }
            }
        }

        bool _Button_Export_Enabled = true;

        public bool Button_Export_Enabled
        {
            get { return _Button_Export_Enabled; }
            set
            {
                if (value != _Button_Export_Enabled)
                {
                    _Button_Export_Enabled = value;
                    NotifyPropertyChanged("Button_Export_Enabled");
                }
            }
        }


        /// <summary>
        /// The four labels start as "-" and are not filled by any method in this class.
        /// </summary>
        string _Baustelle_Label_Text = "-";

        public string Baustelle_Label_Text
        {
            get { return _Baustelle_Label_Text; }
            set
            {
                if (value != _Baustelle_Label_Text)
                {
                    _Baustelle_Label_Text = value;
                    NotifyPropertyChanged("Baustelle_Label_Text");
                }
            }
        }

        string _Gewerk_Label_Text = "-";

        public string Gewerk_Label_Text
        {
            get { return _Gewerk_Label_Text; }
            set
            {
                if (value != _Gewerk_Label_Text)
                {
                    _Gewerk_Label_Text = value;
                    NotifyPropertyChanged("Gewerk_Label_Text");
                }
            }
        }

        string _Rover_Label_Text = "-";

        public string Rover_Label_Text
        {
            get { return _Rover_Label_Text; }
            set
            {
                if (value != _Rover_Label_Text)
                {
                    _Rover_Label_Text = value;
                    NotifyPropertyChanged("Rover_Label_Text");
                }
            }
        }

        string _Stab_Label_Text = "-";

        public string Stab_Label_Text
        {
            get { return _Stab_Label_Text; }
            set
            {
                if (value != _Stab_Label_Text)
                {
                    _Stab_Label_Text = value;
                    NotifyPropertyChanged("Stab_Label_Text");
                }
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this caption is first filled here
        /// and Translate then computes it again; the setter skips the notification when the text
        /// comes out the same.
        /// </summary>
        string _Baustelle_Button_Text = App.Translate("BUT_Baustelle", "Baustelle");

        public string Baustelle_Button_Text
        {
            get { return _Baustelle_Button_Text; }
            set
            {
                if (value != _Baustelle_Button_Text)
                {
                    _Baustelle_Button_Text = value;
                    NotifyPropertyChanged("Baustelle_Button_Text");
                }
            }
        }

        string _Gewerk_Button_Text = App.Translate("BUT_Gewerk", "Gewerk");

        public string Gewerk_Button_Text
        {
            get { return _Gewerk_Button_Text; }
            set
            {
                if (value != _Gewerk_Button_Text)
                {
                    _Gewerk_Button_Text = value;
                    NotifyPropertyChanged("Gewerk_Button_Text");
                }
            }
        }

        /// <summary>
        /// The Rover and Stab captions start with fixed combined wording and receive their
        /// program-dependent text only when Translate runs in the constructor.
        /// </summary>
        string _Rover_Button_Text = "Rover / Maschine";

        public string Rover_Button_Text
        {
            get { return _Rover_Button_Text; }
            set
            {
                if (value != _Rover_Button_Text)
                {
                    _Rover_Button_Text = value;
                    NotifyPropertyChanged("Rover_Button_Text");
                }
            }
        }

        string _Stab_Button_Text = "Stab / Anbaugerät";
        public string Stab_Button_Text
        {
            get { return _Stab_Button_Text; }
            set
            {
                if (value != _Stab_Button_Text)
                {
                    _Stab_Button_Text = value;
                    NotifyPropertyChanged("Stab_Button_Text");
                }
            }
        }

        string _Delete_Button_Text = App.Translate("Glossar_Löschen", "Löschen");

        public string Delete_Button_Text
        {
            get { return _Delete_Button_Text; }
            set
            {
                if (value != _Delete_Button_Text)
                {
                    _Delete_Button_Text = value;
                    NotifyPropertyChanged("Delete_Button_Text");
                }
            }
        }

        string _New_Button_Text = App.Translate("Glossar_Neu", "Neu");

        public string New_Button_Text
        {
            get { return _New_Button_Text; }
            set
            {
                if (value != _New_Button_Text)
                {
                    _New_Button_Text = value;
                    NotifyPropertyChanged("New_Button_Text");
                }
            }
        }

        string _Detail_Button_Text = App.Translate("Glossar_Detail", "Detail");

        public string Detail_Button_Text
        {
            get { return _Detail_Button_Text; }
            set
            {
                if (value != _Detail_Button_Text)
                {
                    _Detail_Button_Text = value;
                    NotifyPropertyChanged("Detail_Button_Text");
                }
            }
        }

        string _Export_Button_Text = App.Translate("Glossar_Export", "Export");

        public string Export_Button_Text
        {
            get { return _Export_Button_Text; }
            set
            {
                if (value != _Export_Button_Text)
                {
                    _Export_Button_Text = value;
                    NotifyPropertyChanged("Export_Button_Text");
                }
            }
        }

        string _Import_Button_Text = App.Translate("Glossar_Import", "Import");

        public string Import_Button_Text
        {
            get { return _Import_Button_Text; }
            set
            {
                if (value != _Import_Button_Text)
                {
                    _Import_Button_Text = value;
                    NotifyPropertyChanged("Import_Button_Text");
                }
            }
        }

        /// <summary>
        /// Never passed through App.Translate; Translate resets it to the same literal.
        /// </summary>
        string _OK_Button_Text = "OK";

        public string OK_Button_Text
        {
            get { return _OK_Button_Text; }
            set
            {
                if (value != _OK_Button_Text)
                {
                    _OK_Button_Text = value;
                    NotifyPropertyChanged("OK_Button_Text");
                }
            }
        }

        string _Config_Button_Text = App.Translate("Glossar_Konfig", "Konfig");

        public string Config_Button_Text
        {
            get { return _Config_Button_Text; }
            set
            {
                if (value != _Config_Button_Text)
                {
                    _Config_Button_Text = value;
                    NotifyPropertyChanged("Config_Button_Text");
                }
            }
        }



        int _StackPanel_Row_Height = 120;

        public int StackPanel_Row_Height
        {
            get { return _StackPanel_Row_Height; }
            set
            {
                if (value != _StackPanel_Row_Height)
                {
                    _StackPanel_Row_Height = value;
                    NotifyPropertyChanged("StackPanel_Row_Height");
                }
            }
        }


        /// <summary>
        /// Config and Back are toggled as a pair by the screen methods: uebersicht shows Config and
        /// collapses Back, while auswahl and neu_detail do the reverse. The initial values match
        /// the overview state.
        /// </summary>
        Visibility _Config_Button_Visible = Visibility.Visible;

        public Visibility Config_Button_Visible
        {
            get { return _Config_Button_Visible; }
            set
            {
                if (Config_Button_Visible != value)
                {
                    _Config_Button_Visible = value;
                    NotifyPropertyChanged("Config_Button_Visible");
                }
            }
        }

        Visibility _Back_Button_Visible = Visibility.Collapsed;

        public Visibility Back_Button_Visible
        {
            get { return _Back_Button_Visible; }
            set
            {
                if (Back_Button_Visible != value)
                {
                    _Back_Button_Visible = value;
                    NotifyPropertyChanged("Back_Button_Visible");
                }
            }
        }


        //Commands
        public ICommand SubMenuRoverCommand
        {
            // Each read of a command property builds a new BrilaZa_RelayCommand, so every read
            // returns a different instance; the command parameter is ignored.
            get
            {
                return new BrilaZa_RelayCommand(param => this.SubMenuRover_Execute());
            }
        }
        public ICommand SubMenuBaggerCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.SubMenuBagger_Execute());
            }
        }
        public ICommand SubMenu2StabCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.SubMenu2Stab_Execute());
            }
        }
        public ICommand SubMenu2AnbauCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.SubMenu2Anbau_Execute());
            }
        }

        /// <summary>
        /// Sets the menu entry before the tab, so the CurrentMenu notification comes before
        /// SubMenuActive and its four style properties.
        /// </summary>
        void SubMenuRover_Execute()
        {
            CurrentMenu = MenuItem.MI_Rover;
            SubMenuActive = SubMenu.SubMenuRover;
        }
        void SubMenuBagger_Execute()
        {
            CurrentMenu = MenuItem.MI_Bagger;
            SubMenuActive = SubMenu.SubMenuBagger;
        }
        /// <summary>
        /// Same order as the Rover and Bagger handlers, applied to CurrentMenu and the Stab/Anbau
        /// pair through SubMenu2Active.
        /// </summary>
        void SubMenu2Stab_Execute()
        {
            CurrentMenu = MenuItem.MI_Stab;
            SubMenu2Active = SubMenu2.SubMenu2Stab;
        }
        void SubMenu2Anbau_Execute()
        {
            CurrentMenu = MenuItem.MI_Anbau;
            SubMenu2Active = SubMenu2.SubMenu2Anbau;
        }

        /// <summary>
        /// The global reference and Translate are set up during construction. Translate reads
        /// CL_OBMENO_Pilot_Global.m_clUserConfig.Programm, so the user configuration must be
        /// loaded before the model is created.
        /// </summary>
        public BrilaZa_Start_Model()
        {
            Global_BrilaZa_Start_Model = this;
            this.viewmodel = this;
            // Recomputes the captions already filled by the field initializers and replaces the
            // fixed Rover and Stab wording with the program-dependent text.
            Translate();
        }

        /// <summary>
        /// Stores the Clone result of the temporary Baustelle in the user configuration and then
        /// sets Created on the stored object to the current local time.
        /// </summary>
        public void Save_Baustelle()
        {
            CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle = CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Clone();
            CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Created = System.DateTime.Now;
        }

        /// <summary>
        /// Follows the same two steps as Save_Baustelle, for the temporary Gewerk.
        /// </summary>
        public void Save_Gewerk()
        {
            CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk = CL_OBMENO_Pilot_Global.m_clTmpGewerk.Clone();
            CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Created = System.DateTime.Now;
        }

        /// <summary>
        /// Builds the configured Rover through the CL_Rover constructor from the temporary rover
        /// and stamps Changed rather than Created. It sets Machine_Type to Rover; Save_Bagger sets
        /// it to Excavator, so whichever of the two runs last decides the stored machine type.
        /// </summary>
        public void Save_Rover()
        {
            CL_OBMENO_Pilot_Global.m_clUserConfig.Rover = new CL_Rover(CL_OBMENO_Pilot_Global.m_clTmpRover);
            CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Changed = System.DateTime.Now;
            CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type = eMaschine.Rover;
        }

        public void Save_Bagger()
        {
            // The temporary excavator is first replaced by the object Load_Excavator returns, and
            // only then passed to the CL_Excavator constructor, so the saved excavator is built
            // from that reloaded object rather than the earlier temporary one.
            CL_OBMENO_Pilot_Global.m_clTmpBagger = CL_OBMENO_Pilot_Global.m_clTmpBagger.Load_Excavator();
            CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger = new CL_Excavator(CL_OBMENO_Pilot_Global.m_clTmpBagger);
            CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Changed = System.DateTime.Now;
            CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type = eMaschine.Excavator;
        }

        public void Save_Stab()
        {
            // Takes the Clone of the temporary Stab and then calls Copy on it with the same
            // temporary object, before stamping Created.
            CL_OBMENO_Pilot_Global.m_clUserConfig.Stab = CL_OBMENO_Pilot_Global.m_clTmpStab.Clone();
            CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Copy(CL_OBMENO_Pilot_Global.m_clTmpStab);
            CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.Created = System.DateTime.Now;
        }

        public void Save_Excavator_Attachment()
        {
            // Load_Attachment receives the configured Bagger, so calling Save_Bagger first means
            // the attachment is loaded against the excavator just saved rather than the previous
            // one.
            CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment = CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Load_Attachment(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger);
            CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment = new CL_Excavator_Attachment(CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment);
            CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Changed = System.DateTime.Now;
        }

        /// <summary>
        /// Switches to the overview: asks the parent page to run ShowFlag, leaves only the overview
        /// grid visible and swaps Back for Config. It does not touch the menu enable flags, so
        /// after neu_detail they stay disabled here.
        /// </summary>
        public void uebersicht()
        {
            m_clParentPage.ShowFlag();

            GridUebersichtVisible = Visibility.Visible;
            GridAuswahlVisible = Visibility.Collapsed;
            GridDetailVisible = Visibility.Collapsed;

            Back_Button_Visible = Visibility.Collapsed;
            Config_Button_Visible = Visibility.Visible;
        }

        /// <summary>
        /// Shows only the selection grid, swaps Config for Back and turns the four menu buttons on
        /// again, which reverses the disabling done by neu_detail.
        /// </summary>
        public void auswahl()
        {
            GridUebersichtVisible = Visibility.Collapsed;
            GridAuswahlVisible = Visibility.Visible;
            GridDetailVisible = Visibility.Collapsed;

            Back_Button_Visible = Visibility.Visible;
            Config_Button_Visible = Visibility.Collapsed;

            MenuEnabled = true;
        }

        /// <summary>
        /// Shows only the detail grid with Back visible and disables the four menu buttons; in this
        /// class only auswahl turns them on again.
        /// </summary>
        public void neu_detail()
        {
            GridUebersichtVisible = Visibility.Collapsed;
            GridAuswahlVisible = Visibility.Collapsed;
            GridDetailVisible = Visibility.Visible;

            Back_Button_Visible = Visibility.Visible;
            Config_Button_Visible = Visibility.Collapsed;

            MenuEnabled = false;
        }

        /// <summary>
        /// Sets all five lower button flags to true; flags already true raise no notification.
        /// </summary>
        public void Activate_Bottom_MenueButtons()
        {
            Button_Delete_Enabled = true;
            Button_Detail_Enabled = true;
            Button_New_Enabled = true;
            Button_Import_Enabled = true;
            Button_Export_Enabled = true;
        }


        /// <summary>
        /// Reassigns every caption from App.Translate, which receives a key and a literal caption.
        /// Each setter notifies only when its text changes, so calling this again refreshes just
        /// the captions whose result differs.
        /// </summary>
        public void Translate()
        {
            Config_Button_Text = App.Translate("Glossar_Konfig", "Konfig");
            OK_Button_Text = "OK";
            Import_Button_Text = App.Translate("Glossar_Import", "Import");
            Export_Button_Text = App.Translate("Glossar_Export", "Export");
            Detail_Button_Text = App.Translate("Glossar_Detail", "Detail");
            New_Button_Text = App.Translate("Glossar_Neu", "Neu");
            Delete_Button_Text = App.Translate("Glossar_Löschen", "Löschen");
            // The Stab and Rover captions depend on the program type. BRILAZA shows rod and rover
            // wording, and every other program shows attachment and machine wording.
            Stab_Button_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Programm == eProgrammTyp.BRILAZA ? App.Translate("BUT_Stab", "Stab") : App.Translate("Glossar_Loeffel", "Anbaugerät");
            // Only eProgrammTyp.BRILAZA gets the Rover caption; any other value of Programm gets
            // the Maschine caption, matching the Stab and Anbaugerät choice above.
            Rover_Button_Text = CL_OBMENO_Pilot_Global.m_clUserConfig.Programm == eProgrammTyp.BRILAZA ? App.Translate("BUT_Rover", "Rover") : App.Translate("FRM_First_BUT_Maschine", "Maschine");    
            Gewerk_Button_Text = App.Translate("BUT_Gewerk", "Gewerk");
            Baustelle_Button_Text = App.Translate("BUT_Baustelle", "Baustelle");
        }
    }
}
