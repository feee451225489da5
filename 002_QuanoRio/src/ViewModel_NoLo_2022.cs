/*
 * Holds the same selection logic as ViewModel_NoLo_2022_VS, but fills the unsuffixed ComboBoxItem
 * classes. Picking a coordinate system clears the zone and height choices, decides which of the
 * zone and height panels are shown, and sets whether OK starts enabled. Each panel's list is
 * rebuilt whenever that panel is set visible. A height choice other than none enables OK. Because
 * the height list checks the stored coordinate system, the setters store it before they show the
 * height panel.
 */
using aldenor.Language;

using obmeno.LizenzServer.Model;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

public class ViewModel_NoLo_2022 : INotifyPropertyChanged
{
    #region Translations

    public string csTitel { get; set; }
    public string csKoordinatensystem { get; set; }
    public string csZone { get; set; }
    public string csZoneMit { get; set; }
    public string csZoneOhne { get; set; }
    public string csHöhensystem { get; set; }
    public string csBTN_OK { get; set; }
    public string csBTN_Cancel { get; set; }
    public string csInfo { get; set; }
    public string csInfo_1 { get; set; }
    public string csInfo_2 { get; set; }
    /// <summary>
    /// The coordinate and zone-number lists exist from construction; the zone and height lists stay
    /// null until their panels are first shown.
    /// </summary>
    public List<ComboBoxItemKoordinaten> KoordinatenListEnum { get; set; }
    public List<ComboBoxItemZone> ZoneListEnum { get; set; }
    public List<ComboBoxItemZoneNumber> ZoneNumberListInt { get; set; }
    public List<ComboBoxItemHöhen> HöhenListEnum { get; set; }

    #endregion Translations

    #region Visibility

    public Visibility HöhenVisibility { get; set; }

    #endregion Visibility

    /// <summary>
    /// Builds the coordinate list, which calls the license server once, and the zone numbers, then
    /// reads the labels from the current Translation table. The labels are not refreshed after a
    /// later SetLanguage.
    /// </summary>
    public ViewModel_NoLo_2022()
    {
        KoordinatenListEnum = Get_ComboBoxItemKoordinatensystem();
        ZoneNumberListInt = Get_ComboBoxItemZoneNumber();
        Translate();
    }

    /// <summary>
    /// No subscriber can exist during construction, so these notifications are no-ops here; the
    /// bound view reads the fields afterwards.
    /// </summary>
    private void Translate()
    {
        csKoordinatensystem = Translation.Translate("ID_LBL_KoordinatenSystem");
        NotifyPropertyChanged(nameof(csKoordinatensystem));

        csZone = Translation.Translate("ID_LBL_Zone");
        NotifyPropertyChanged(nameof(csZone));

        csZoneMit = Translation.Translate("ID_LBL_ZoneMit");
        NotifyPropertyChanged(nameof(csZoneMit));

        csZoneOhne = Translation.Translate("ID_LBL_ZoneOhne");
        NotifyPropertyChanged(nameof(csZoneOhne));

        csHöhensystem = Translation.Translate("ID_LBL_HöhenSystem");
        NotifyPropertyChanged(nameof(csHöhensystem));

        csBTN_OK = Translation.Translate("ID_BTN_OK");
        NotifyPropertyChanged(nameof(csBTN_OK));

        csBTN_Cancel = Translation.Translate("ID_BTN_Cancel");
        NotifyPropertyChanged(nameof(csBTN_Cancel));

        csInfo = Translation.Translate("ID_Info");
        NotifyPropertyChanged(nameof(csInfo));

        csInfo_1 = Translation.Translate("ID_Info_KoordinatenSystem");
        NotifyPropertyChanged(nameof(csInfo_1));

        csInfo_2 = Translation.Translate("ID_Info_HöhenSystem");
        NotifyPropertyChanged(nameof(csInfo_2));
    }

    /// <summary>
    /// Write-only. The title becomes the given value, " - ", and the translated ID_Titel text.
    /// </summary>
    public string csProgramm
    {
        set
        {
            csTitel = value + " - " + Translation.Translate("ID_Titel"); NotifyPropertyChanged(nameof(csTitel));
        }
    }

    private string _csProgramm = "";

    /// <summary>
    /// No selection, zone number -1 (not among 1 to 60), hidden panels and OK off until the user
    /// chooses.
    /// </summary>
    private eKoordinatsystem _Koordinatensystem_Enum = eKoordinatsystem.none;
    private eZone _Zone_Enum = eZone.none;
    private int _ZoneNumber_Int = -1;
    private eHöhensystem _Höhensystem_Enum = eHöhensystem.none;
    private Visibility _Grid_Höhen_Visibility = Visibility.Collapsed;
    private Visibility _Grid_Zone_Visibility = Visibility.Collapsed;
    private Visibility _CBO_Zone_Visibility = Visibility.Collapsed;
    private bool _bBTN_OK = false;

    #region PropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;

    private void NotifyPropertyChanged(String propertyName)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    #endregion PropertyChanged

    #region Eigenschaften

    #region Koordinatensystem_Enum

    public eKoordinatsystem Koordinatensystem_Enum
    {
        get
        {
            return _Koordinatensystem_Enum;
        }

        set
        {
            // Clears the zone mode on every assignment, including repeats of the same value, which
            // hides the zone-number combo box if it was showing.
            Zone_Enum = eZone.none;
            if (_Koordinatensystem_Enum != value)
            {
                _Koordinatensystem_Enum = value;
                NotifyPropertyChanged(nameof(this.Koordinatensystem_Enum));
            }

            // The new value is already in the field here, which the height-list rebuild triggered
            // below depends on for the Transdienst entry.
            switch (value)
            {
                case eKoordinatsystem.local:
                    Grid_Zone_Visibility = Visibility.Collapsed;
                    // The height panel is shown with a fresh list, then the height system is
                    // cleared, so the user must choose it again.
                    Grid_Höhen_Visibility = Visibility.Visible;
                    Höhensystem_Enum = eHöhensystem.none;
                    bBTN_OK = false;
                    break;

                case eKoordinatsystem.utm:
                    // Zone panel on with a fresh list, heights off until a zone mode is chosen.
                    Grid_Zone_Visibility = Visibility.Visible;
                    Grid_Höhen_Visibility = Visibility.Collapsed;
                    Höhensystem_Enum = eHöhensystem.none;
                    bBTN_OK = false;
                    break;

                case eKoordinatsystem.localization:
                    Grid_Zone_Visibility = Visibility.Collapsed;
                    Höhensystem_Enum = eHöhensystem.none;
                    Grid_Höhen_Visibility = Visibility.Collapsed;
                    // No further choice is needed, so OK is enabled immediately.
                    bBTN_OK = true;
                    break;

                case eKoordinatsystem.transGK:
                    Grid_Zone_Visibility = Visibility.Collapsed;
                    // Clearing the height system before showing the panel means the rebuilt list
                    // sees transGK and leaves Transdienst selectable.
                    Höhensystem_Enum = eHöhensystem.none;
                    Grid_Höhen_Visibility = Visibility.Visible;
                    bBTN_OK = false;
                    break;

                default:
                    break;
            }
            // Always raised, even when bBTN_OK kept its value.
            NotifyPropertyChanged(nameof(this.bBTN_OK));
        }
    }

    #endregion Koordinatensystem_Enum

    #region Zone_Enum

    public eZone Zone_Enum
    {
        get
        {
            return _Zone_Enum;
        }

        set
        {
            // Skips equal assignments, so the none reset from the coordinate setter is a no-op
            // when no zone mode was set.
            if(_Zone_Enum != value)
            {
                _Zone_Enum = value;
                NotifyPropertyChanged(nameof(this.Zone_Enum));

                switch(value)
                {
                    case eZone.mitZone:
                        // The zone numbers are rebuilt and shown together with the height panel;
                        // ZoneNumber_Int is not reset.
                        ZoneNumberListInt = Get_ComboBoxItemZoneNumber();
                        CBO_ZoneNumber_Visibility = Visibility.Visible;
                        Grid_Höhen_Visibility = Visibility.Visible;
                        break;

                    case eZone.ohneZone:
                        CBO_ZoneNumber_Visibility = Visibility.Collapsed;
                        Grid_Höhen_Visibility = Visibility.Visible;
                        break;

                    default:
                        // The number combo box is hidden; the height panel is left as it is.
                        CBO_ZoneNumber_Visibility = Visibility.Collapsed;
                        break;
                }
            }
        }
    }

    #endregion Zone_Enum

    #region ZoneNumber_Int

    public int ZoneNumber_Int
    {
        get
        {
            return _ZoneNumber_Int;
        }

        set
        {
            // No equality or range check; every assignment notifies.
            _ZoneNumber_Int = value;
            NotifyPropertyChanged(nameof(this.ZoneNumber_Int));
        }
    }

    #endregion ZoneNumber_Int

    #region Höhensystem_Enum

    public eHöhensystem Höhensystem_Enum
    {
        get
        {
            return _Höhensystem_Enum;
        }

        set
        {
            if (_Höhensystem_Enum != value)
            {
                _Höhensystem_Enum = value;
                NotifyPropertyChanged(nameof(this.Höhensystem_Enum));

                // Any of these four values turns OK on. Clearing to none does not turn it off; the
                // coordinate setter assigns OK afterwards.
                switch (value)
                {
                    case eHöhensystem.without:
                    case eHöhensystem.GCG2016:
                    case eHöhensystem.local:
                    case eHöhensystem.Transdienst:
                        bBTN_OK = true;
                        break;
                }
                NotifyPropertyChanged(nameof(this.bBTN_OK));

            }
        }
    }

    #endregion Höhensystem_Enum

    #region Grid_Zone_Visibility

    public Visibility Grid_Zone_Visibility
    {
        get
        {
            return _Grid_Zone_Visibility;
        }

        set
        {
            // Every assignment of Visible rebuilds the zone list, even if the panel is already
            // visible; the visibility is only announced when it changes.
            if (value == Visibility.Visible)
            {
                ZoneListEnum = Get_ComboBoxItemZone();
                NotifyPropertyChanged(nameof(this.ZoneListEnum));
            }

            if (_Grid_Zone_Visibility != value)
            {
                _Grid_Zone_Visibility = value;
                NotifyPropertyChanged(nameof(this.Grid_Zone_Visibility));
            }
        }
    }

    #endregion Grid_Zone_Visibility
    
    #region CBO_ZoneNumber_Visibility

    public Visibility CBO_ZoneNumber_Visibility
    {
        get
        {
            return _CBO_Zone_Visibility;
        }

        set
        {
            if (_CBO_Zone_Visibility != value)
            {
                _CBO_Zone_Visibility = value;
                NotifyPropertyChanged(nameof(this.CBO_ZoneNumber_Visibility));
            }
        }
    }


    #endregion CBO_ZoneNumber_Visibility
    
    #region Grid_Höhen_Visibility

    public Visibility Grid_Höhen_Visibility
    {
        get
        {
            return _Grid_Höhen_Visibility;
        }

        // Every assignment of Visible rebuilds the height list, so the Transdienst entry follows
        // the coordinate system at that moment.
        set
        {
            if (value == Visibility.Visible)
            {
                HöhenListEnum = Get_ComboBoxItemHöhen();
                NotifyPropertyChanged(nameof(this.HöhenListEnum));
            }

            if (_Grid_Höhen_Visibility != value)
            {
                _Grid_Höhen_Visibility = value;
                NotifyPropertyChanged(nameof(this.Grid_Höhen_Visibility));
            }
        }
    }

    #endregion Grid_Höhen_Visibility
    
    #region bBTN_OK

    /// <summary>
    /// Enabled by localization or by any non-none height choice; cleared when local, utm or transGK
    /// is selected.
    /// </summary>
    public bool bBTN_OK
    {
        get
        {
            return _bBTN_OK;
        }

        set
        {
            if (_bBTN_OK != value)
            {
                _bBTN_OK = value;
                NotifyPropertyChanged(nameof(this.bBTN_OK));
            }
        }
    }

    #endregion bBTN_OK

    #endregion Eigenschaften

    #region ComboBoxes

    /// <summary>
    /// Every member except none, in underlying-value order from Enum.GetValues, labelled through
    /// ID_eKoordinatenSystem_ plus the member name.
    /// </summary>
    internal List<ComboBoxItemKoordinaten> Get_ComboBoxItemKoordinatensystem()
    {
        List<ComboBoxItemKoordinaten> result = new List<ComboBoxItemKoordinaten>();

        foreach (eKoordinatsystem t in Enum.GetValues(typeof(eKoordinatsystem)))
        {
            if (t == eKoordinatsystem.none)
            {
                continue;
            }

            else
            {
                ComboBoxItemKoordinaten item = new ComboBoxItemKoordinaten();

                item.ValueKoordinatenSystemEnum = t;
                item.ValueKoordinatenSystemString = Translation.Translate("ID_eKoordinatenSystem_" + t.ToString());

                // Only transGK depends on the license server's answer for OBMENO_Transdienst; the
                // others remain enabled.
                if(t == eKoordinatsystem.transGK)
                {
                    item.ValueKoordinatenSystemIsEnable = LizenzServer_Model.Instance.Check_Lizenz(eProgram.OBMENO_Transdienst, new Version("1.0.0.0"), Translation.m_eAldenorLanguage, eParentAssembly.WPF);
                }
                
                result.Add(item);
            }
        }
        return result;
    }

    /// <summary>
    /// One entry per zone mode except none, labelled through ID_eZone_ plus the member name.
    /// </summary>
    internal List<ComboBoxItemZone> Get_ComboBoxItemZone()
    {
        List<ComboBoxItemZone> result = new List<ComboBoxItemZone>();

        foreach (eZone t in Enum.GetValues(typeof(eZone)))
        {
            if (t == eZone.none)
            {
                continue;
            }
            else
            {
                ComboBoxItemZone item = new ComboBoxItemZone();

                item.ValueZoneEnum = t;
                item.ValueZoneString = Translation.Translate("ID_eZone_" + t.ToString());

                result.Add(item);
            }
        }
        return result;
    }

    internal List<ComboBoxItemZoneNumber> Get_ComboBoxItemZoneNumber()
    {
        List<ComboBoxItemZoneNumber> result = new List<ComboBoxItemZoneNumber>();

        for (int t = 1; t <= 60; t++)
        {
            ComboBoxItemZoneNumber item = new ComboBoxItemZoneNumber();

            item.ValueZoneNumberInt = t;
            // Two-digit text: 3 gives 03 and 45 gives 45.
            item.ValueZoneNumberString = t.ToString("D2");
            result.Add(item);
        }
        return result;
    }

    internal List<ComboBoxItemHöhen> Get_ComboBoxItemHöhen()
    {
        List<ComboBoxItemHöhen> result = new List<ComboBoxItemHöhen>();

        foreach (eHöhensystem t in Enum.GetValues(typeof(eHöhensystem)))
        {
            if (t == eHöhensystem.none)
            {
                continue;
            }

            else
            {
                ComboBoxItemHöhen item = new ComboBoxItemHöhen();

                item.ValueHöhenSystemEnum = t;
                item.ValueHöhenSystemString = Translation.Translate("ID_eHöhenSystem_" + t.ToString());

                // Transdienst is disabled unless transGK is stored when the list is built.
                if ((t == eHöhensystem.Transdienst) && (Koordinatensystem_Enum != eKoordinatsystem.transGK))
                {
                    item.ValueHöhenSystemIsEnable = false;
                }

                result.Add(item);
            }
        }
        return result;
    }

    #endregion ComboBoxes
}

#region ComboBoxes

#region Koordinatensystem

/// <summary>
/// Coordinate-system entry. Its enabled flag defaults to true and can only be changed by the
/// transGK license check.
/// </summary>
public class ComboBoxItemKoordinaten
{
    public eKoordinatsystem ValueKoordinatenSystemEnum { get; set; }
    public string ValueKoordinatenSystemString { get; set; }
    public bool ValueKoordinatenSystemIsEnable { get; set; } = true;
}

#endregion Koordinatensystem

#region Zone Mit/Ohne

/// <summary>
/// Zone-mode entry with its translated label.
/// </summary>
public class ComboBoxItemZone
{
    public eZone ValueZoneEnum { get; set; }
    public string ValueZoneString { get; set; }
}

#endregion Zone Mit/Ohne

#region ZoneNumber

/// <summary>
/// Zone number with its padded text.
/// </summary>
public class ComboBoxItemZoneNumber
{
    public int ValueZoneNumberInt { get; set; }
    public string ValueZoneNumberString { get; set; }
}

#endregion ZoneNumber

#region Höhensystem

/// <summary>
/// Height-system entry, enabled by default and disabled only for Transdienst outside transGK.
/// </summary>
public class ComboBoxItemHöhen
{
    public eHöhensystem ValueHöhenSystemEnum { get; set; }
    public string ValueHöhenSystemString { get; set; }
    public bool ValueHöhenSystemIsEnable { get; set; } = true;
}

#endregion Höhensystem

#endregion ComboBoxes
