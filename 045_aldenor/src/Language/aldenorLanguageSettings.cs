/*
 * Translates UI text by looking up string IDs in a CL_aldenorMLResources object and maps between
 * the eAldenorLanguage and eML_Language enums by member name. The two load methods set
 * m_bUseInternal when deserialization fails. After that, the methods that take a default or a
 * control return the default or leave the control unchanged. A lookup that finds nothing comes
 * back as "**ERR: " plus the ID. The Translate variants test for that prefix before applying a
 * result.
 */
using System;
using System.Windows.Forms;
using aldenor.Resources;

namespace aldenor.Language
{
    // eAldenorLanguage: Remember to adjust function   CL_aldenorLanguageSettings.Convert(eML_Language eML_AktLanguage) accordingly
    //
    public enum eAldenorLanguage
    {
        /// <summary>
        /// The numbering differs from eML_Language, where DE is 1 and FR comes before IT.
        /// Conversions therefore go through the member name and never cast the number.
        /// </summary>
        DEFAULT = -1,
        DE = 0,
        EN,
        IT,
        FR,
        ES,
        PL,
        CZ,
        RU
    };

    public class CL_aldenorLanguageSettings
    {
        /// <summary>
        /// Holds the loaded strings and the current language. The constructor creates it, so every
        /// method assumes it is not null.
        /// </summary>
        public CL_aldenorMLResources m_clResources = null;
        /// <summary>
        /// Only the two load methods set this, to the inverse of the deserialization result. The
        /// ID-only lookups ignore it.
        /// </summary>
        public bool m_bUseInternal = false;

        public CL_aldenorLanguageSettings()
        {
            // Give back a default object without loading files from folders !
            // Needed for defaults in Message Handler e.g.
            m_bUseInternal = false;
            m_clResources = new CL_aldenorMLResources();
        }

        /// <summary>
        /// The getter maps back through Convert. The setter passes the member name, for example
        /// "EN", to LanguageFromShortID.
        /// </summary>
        public eAldenorLanguage AktLanguage
        {
            get
            {
                return Convert(m_clResources.AktLanguage);
            }
            set
            {
                m_clResources.AktLanguage = CL_aldenorLanguages.LanguageFromShortID(value.ToString());
            }
        }

        /// <summary>
        /// NONE and Default map straight to DEFAULT. Any other value is parsed by name,
        /// case-insensitively. For example, eML_Language.IT (4) gives "IT", which gives
        /// eAldenorLanguage.IT (2). A name with no match lands in the catch and gives DEFAULT.
        /// </summary>
        public eAldenorLanguage Convert(eML_Language eML_AktLanguage)
        {
            eAldenorLanguage eRetLanguage = eAldenorLanguage.DEFAULT;
            if (eML_AktLanguage == eML_Language.NONE ||
                 eML_AktLanguage == eML_Language.Default)
                return eRetLanguage;

            string csLanguage = eML_AktLanguage.ToString();
            try
            {
                eRetLanguage = (eAldenorLanguage)Enum.Parse(typeof(eAldenorLanguage), csLanguage, true);
            }
            catch
            {
                eRetLanguage = eAldenorLanguage.DEFAULT;
            }
            return eRetLanguage;
        }

        /// <summary>
        /// The reverse direction hands the member name to LanguageFromShortID.
        /// </summary>
        public eML_Language Convert(eAldenorLanguage eAktLanguage)
        {
            return CL_aldenorLanguages.LanguageFromShortID(eAktLanguage.ToString());
        }

        /// <summary>
        /// Language of a country ("DE", "GB", "US", ... as in the country codes of OBMENO_Sprache.Land)
        /// or of a member name ("EN"); DEFAULT when neither matches.
        /// </summary>
        public static eAldenorLanguage eLanguage(string csKennung)
        {
            // The country lookup runs first. Only when it returns null is the string parsed as a
            // member name, so "en" yields EN. Enum.Parse also accepts digit strings, so "1" yields
            // EN as well.
            OBMENO_Sprache.Land clLand = OBMENO_Sprache.Land.Landteil(csKennung);
            if (clLand != null)
                return clLand.Wieland;
            try
            {
                return (eAldenorLanguage)Enum.Parse(typeof(eAldenorLanguage), csKennung, true);
            }
            catch
            {
                return eAldenorLanguage.DEFAULT;
            }
        }

        /// <summary>
        /// The language is set even when loading fails. The flag then makes the default-taking
        /// methods return their defaults.
        /// </summary>
        public bool LoadStringsFromFile(String p_csLanguageFile, eAldenorLanguage p_eLanguage)
        {
            bool bRet = m_clResources.DeserializeXML(p_csLanguageFile);
            m_bUseInternal = !bRet;
            m_clResources.AktLanguage = CL_aldenorLanguages.LanguageFromShortID(p_eLanguage.ToString());
            return bRet;
        }

        /// <summary>
        /// Works the same as LoadStringsFromFile, but reads from a stream.
        /// </summary>
        public bool LoadStrings(System.IO.Stream clStream, eAldenorLanguage p_eLanguage)
        {
            bool bRet = m_clResources.DeserializeXML(clStream);
            m_bUseInternal = !bRet;
            m_clResources.AktLanguage = CL_aldenorLanguages.LanguageFromShortID(p_eLanguage.ToString());
            return bRet;
        }

        public void SetLanguage(eAldenorLanguage p_eLanguage)
        {
            m_clResources.AktLanguage = CL_aldenorLanguages.LanguageFromShortID(p_eLanguage.ToString());
        }

        /// <summary>
        /// A null from Text becomes a marker. For example, ID "BTN_OK" returns "**ERR: BTN_OK",
        /// which callers detect with StartsWith.
        /// </summary>
        public String GetTranslation(String p_csID)
        {
            String csRes = m_clResources.Text(p_csID);
            if (csRes == null)
                return "**ERR: "+p_csID;
            return csRes;
        }

        /// <summary>
        /// The language is converted by name for this one lookup and the same error marker is used.
        /// Like the ID-only overload, it ignores m_bUseInternal.
        /// </summary>
        public String GetTranslation(String p_csID, eAldenorLanguage eLanguage)
        {
            String csRes = m_clResources.Text(p_csID, CL_aldenorLanguages.LanguageFromShortID(eLanguage.ToString()));
            if (csRes == null)
                return "**ERR: " + p_csID;
            return csRes;
        }

        /// <summary>
        /// Checks the flag before the lookup, so after a failed load the default is returned
        /// without consulting the resources.
        /// </summary>
        public String GetTranslation(String p_csID, String p_csDefault)
        {
            if (m_bUseInternal)
                return p_csDefault;

            String csRes = m_clResources.Text(p_csID);
            if (csRes == null)
                return p_csDefault;
            return csRes;
        }

        /// <summary>
        /// Works the same as the default-taking overload, but asks for the given language.
        /// </summary>
        public String GetTranslation(String p_csID, String p_csDefault, eAldenorLanguage eLanguage)
        {
            if (m_bUseInternal)
                return p_csDefault;

            String csRes = m_clResources.Text(p_csID, CL_aldenorLanguages.LanguageFromShortID(eLanguage.ToString()));
            if (csRes == null)
                return p_csDefault;
            return csRes;
        }

        /// <summary>
        /// Both aliases forward unchanged and keep the matching GetTranslation behaviour.
        /// </summary>
        public String GetResourceTranslation(String p_csID)
        {
            return GetTranslation(p_csID);
        }
        public String GetResourceTranslation(String p_csID, String p_csDefault)
        {
            return GetTranslation(p_csID, p_csDefault);
        }

        /// <summary>
        /// The out parameter is assigned first so it has a value on every return path.
        /// </summary>
        public void Translate(String p_csID, String p_csDefault, out String p_csUebersetzung)
        {
            p_csUebersetzung = p_csDefault;
            if (m_bUseInternal)
                return;

            // A real translation that itself starts with "**ERR: " would also be rejected and
            // leave the default in place.
            String csRes = GetTranslation(p_csID);
            if (!csRes.StartsWith("**ERR: "))
                p_csUebersetzung = csRes;
        }

        public String Translate(String p_csID)
        {
            return GetTranslation(p_csID);
        }

        /// <summary>
        /// Returns the default both when the flag is set and when the lookup yields the error
        /// marker.
        /// </summary>
        public String Translate(String p_csID, String p_csDefault)
        {
            if (m_bUseInternal)
                return p_csDefault;

            String csRet = p_csDefault;

            String csRes = GetTranslation(p_csID);
            if (!csRes.StartsWith("**ERR: "))
                csRet = csRes;

            return csRet;
        }

        /// <summary>
        /// Sets the header's Text only when a translation exists.
        /// </summary>
        public void Translate(String p_csID, ColumnHeader p_csButton)
        {
            if (m_bUseInternal)
                return;

            String csRes = GetTranslation(p_csID);
            if (!csRes.StartsWith("**ERR: "))
                p_csButton.Text = csRes;
        }

        /// <summary>
        /// Sets ToolTipText, not Text. Overload resolution uses the static type, so a menu item
        /// passed as ToolStripItem gets a tooltip rather than a caption.
        /// </summary>
        public void Translate(String p_csID, ToolStripItem p_csButton)
        {
            if (m_bUseInternal)
                return;

            String csRes = GetTranslation(p_csID);
            if (!csRes.StartsWith("**ERR: "))
                p_csButton.ToolTipText = csRes;
        }

        /// <summary>
        /// This more specific overload wins for ToolStripMenuItem arguments and sets the visible
        /// Text.
        /// </summary>
        public void Translate(String p_csID, ToolStripMenuItem p_csButton)
        {
            if (m_bUseInternal)
                return;

            String csRes = GetTranslation(p_csID);
            if (!csRes.StartsWith("**ERR: "))
                p_csButton.Text = csRes;
        }

        /// <summary>
        /// Registers the translation as the tooltip for the given control on the shared ToolTip
        /// component.
        /// </summary>
        public void TranslateTooltip(String p_csID, ToolTip p_clTooltip, Control p_clButton)
        {
            if (m_bUseInternal)
                return;

            String csRes = GetTranslation(p_csID);
            if (!csRes.StartsWith("**ERR: "))
                p_clTooltip.SetToolTip(p_clButton, csRes);
        }

        /// <summary>
        /// Sets HeaderText. Name stays, so lookups by name, as in TranslateDataSetColumn, still
        /// find the column.
        /// </summary>
        public void Translate(String p_csID, DataGridViewColumn p_clCol)
        {
            if (m_bUseInternal)
                return;

            String csRes = GetTranslation(p_csID);
            if (!csRes.StartsWith("**ERR: "))
                p_clCol.HeaderText = csRes;
        }

        /// <summary>
        /// Works the same as the DataGridViewColumn overload, which sets HeaderText.
        /// </summary>
        public void Translate(String p_csID, DataGridViewTextBoxColumn p_clCol)
        {
            if (m_bUseInternal)
                return;

            String csRes = GetTranslation(p_csID);
            if (!csRes.StartsWith("**ERR: "))
                p_clCol.HeaderText = csRes;
        }

        /// <summary>
        /// Appends the translation to the default. For example, default "Name: " and translation
        /// "Anna" give "Name: Anna". If the lookup misses, only the default is returned.
        /// </summary>
        public void TranslateAdd(String p_csID, String p_csDefault, out String p_csUebersetzung)
        {
            p_csUebersetzung = p_csDefault;
            if (m_bUseInternal)
                return;

            String csRes = GetTranslation(p_csID);
            if (!csRes.StartsWith("**ERR: "))
                p_csUebersetzung = p_csUebersetzung + csRes;
        }

        /// <summary>
        /// Appends to the existing label text. With text "A", translation "B" and a line break, the
        /// result is "A\r\nB".
        /// </summary>
        public void TranslateAddRight(String p_csID, Label p_clButton, bool p_bLineBreak)
        {
            if (m_bUseInternal)
                return;

            String csRes = GetTranslation(p_csID);
            if (!csRes.StartsWith("**ERR: "))
            {
                if (p_bLineBreak)
                    p_clButton.Text = p_clButton.Text + "\r\n";
                p_clButton.Text = p_clButton.Text + csRes;
            }
        }

        /// <summary>
        /// Prepends instead, so text "A" and translation "B" with a break give "B\r\nA".
        /// </summary>
        public void TranslateAddLeft(String p_csID, Label p_clButton, bool p_bLineBreak)
        {
            if (m_bUseInternal)
                return;

            String csRes = GetTranslation(p_csID);
            if (!csRes.StartsWith("**ERR: "))
            {
                if (p_bLineBreak)
                    p_clButton.Text = "\r\n" + p_clButton.Text;
                p_clButton.Text = csRes + p_clButton.Text;
            }
        }

        /// <summary>
        /// A missing column name is skipped before the lookup. The try discards any exception from
        /// setting HeaderText.
        /// </summary>
        public void TranslateDataSetColumn(String p_csID, String p_csColName, DataGridView p_clGrid)
        {
            if (m_bUseInternal)
                return;

            if (p_clGrid.Columns.Contains(p_csColName) == false)
                return;

            String csRes = GetTranslation(p_csID);
            if (!csRes.StartsWith("**ERR: "))
            {
                try
                {
                    p_clGrid.Columns[p_csColName].HeaderText = csRes;
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Control types not listed below are left unchanged even when a translation exists.
        /// </summary>
        public void Translate(String p_csID, Control p_clControl)
        {
            if (m_bUseInternal)
                return;

            String csRes = GetTranslation(p_csID);
            if (!csRes.StartsWith("**ERR: "))
            {
                // The comparison is on the exact runtime type, so subclasses of these controls are
                // skipped. Form is the exception, where one level of derivation is accepted as
                // well. A form derived two levels down is not matched.
                if (p_clControl.GetType().Equals(typeof(GroupBox)))
                {
                    (p_clControl as GroupBox).Text = csRes;
                }
                else if (p_clControl.GetType().Equals(typeof(TextBox)))
                {
                    (p_clControl as TextBox).Text = csRes;
                }
                else if (p_clControl.GetType().Equals(typeof(Label)))
                {
                    (p_clControl as Label).Text = csRes;
                }
                else if (p_clControl.GetType().Equals(typeof(Button)))
                {
                    (p_clControl as Button).Text = csRes;
                }
                else if (p_clControl.GetType().Equals(typeof(RadioButton)))
                {
                    (p_clControl as RadioButton).Text = csRes;
                }
                else if (p_clControl.GetType().Equals(typeof(CheckBox)))
                {
                    (p_clControl as CheckBox).Text = csRes;
                }
                else if (p_clControl.GetType().Equals(typeof(TabPage)))
                {
                    (p_clControl as TabPage).Text = csRes;
                }
                else if (p_clControl.GetType().Equals(typeof(Form)) ||
                         p_clControl.GetType().BaseType.Equals(typeof(Form)))
                {
                    (p_clControl as Form).Text = csRes;
                }
                // Caution !!!! "is" is not equal to GetType() which is exact
            }
        }
    }
}
