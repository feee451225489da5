/*
 * User control for creating or viewing a pole, stored as one XML file per name in the user
 * config's Stab.DefaultPath. The shared CL_OBMENO_Pilot_Global.m_clTmpStab holds the current pole:
 * Read_Stab_XML replaces it from a file and fills the name and height fields, and Write_Stab_XML
 * copies the fields into it and serializes it. While visible, the control handles BrilaZa_Start's
 * Details and Stab_anlegen events to reload or save. The global m_bNeu flag chooses between empty
 * editable fields for a new pole and read-only fields for an existing one.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using System.IO;

using obmeno.Util;
using obmeno.Geo.Machines;

using System.Globalization;
using System.Windows.Threading;


using aldenor.Tools;

namespace BrilaZa.Source.Configuration
{
    /// <summary>
    /// Interaktionslogik für BrilaZa_Config_Stab.xaml
    /// </summary>
    public partial class BrilaZa_Config_Stab : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Copied from the global m_bNeu each time the control is shown.
        /// </summary>
        bool _bNeu = false;
        /// <summary>
        /// Height in metres that is written to the file. It is set by the height keyboard or by
        /// Read_Stab_XML.
        /// </summary>
        double _dHöhe = 0.0;
        /// <summary>
        /// The invariant culture is used both for parsing and for display, so "1.5" parses to 1.5
        /// and shows as "1.500 m".
        /// </summary>
        internal CultureInfo clutInfo = CultureInfo.InvariantCulture;
        internal System.Globalization.NumberStyles NumForm = System.Globalization.NumberStyles.Any;

        public BrilaZa_Config_Stab()
        {
            InitializeComponent();

            // Labels are translated once, at construction.
            Translate();

        }

        void txt_Name_Click(object sender, RoutedEventArgs e)
        {
            // The keyboard opens empty.
            string csName = Dialoge.OBMENO_Keyboard.GetString(string.Empty, false, false);

            // Empty input clears the name, while whitespace-only input leaves the shown name
            // unchanged.
            if (csName != string.Empty) {
                if (!String.IsNullOrWhiteSpace(csName))
                {
                    // A name maps to "<DefaultPath>\<name>.xml", and an existing file means the
                    // name is taken.
                    string csPath = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.DefaultPath, csName + ".xml");

                    if (File.Exists(csPath))
                    {
                        // The message fills the translated pole term into the translated warning.
                        using (OBMENOMessageBoxen.ObmenoMessageBox Msg = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.OBMENO_Fehler, OBMENOMessageBoxen.ButLayout.PictOKAbbr, string.Format(CL_aldenorString.DefLinesCrLf(App.Translate("WARN_ExistiertSchon", "{0} bereits vorhanden. Bitte anderen Name eingeben")), App.Translate("Glossar_Stab", "Stab")),
                            new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                        {
                            Msg.ShowDialog();

                            // After the warning the rejected name stays shown and the keyboard
                            // reopens recursively until a free name, empty input or whitespace is
                            // entered.
                            txt_Name.Content = csName;

                            txt_Name_Click(this, e);
                        }
                    }
                    else
                    {
                        // A typed "A.xml" is shown as "A".
                        txt_Name.Content = csName.Replace(".xml", string.Empty);
                    }
                }
            }
            else
            txt_Name.Content = string.Empty;
            

        }

        void txt_Stabhoehe_Click(object sender, RoutedEventArgs e)
        {
            // A WinForms TextBox carries the number into and out of the TastaturNum dialog,
            // prefilled with the current label such as "1.500 m".
            System.Windows.Forms.TextBox tbx = new System.Windows.Forms.TextBox();
            tbx.Text = txt_Stabhoehe.Content.ToString();

            using (EvraRio.TastaturNum dlgForm = new EvraRio.TastaturNum(tbx))
            {
                dlgForm.ShowDialog();
                // Any result other than OK clears the display but leaves _dHöhe as it was.
                if (dlgForm.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(tbx.Text))
                    {
                        // The TryParse result is ignored. On failure _dHöhe becomes 0 and "0.000
                        // m" is shown.
                        Double.TryParse(tbx.Text, NumForm, clutInfo, out _dHöhe);

                        // Three decimals, so 1.5 shows as "1.500 m".
                        txt_Stabhoehe.Content = string.Format(clutInfo, "{0:F3} m", _dHöhe);
                    }
                }
                else
                    txt_Stabhoehe.Content = string.Empty;
            }

        }

        /// <summary>
        /// Reloads on every show, so the fields always reflect the current global pole. The static
        /// start page events are attached only while shown: each visit of the page in the frame
        /// makes a new instance, and a hidden one must not save its old fields.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Removing a newly created delegate works because delegate removal matches on target
            // and method.
            if (!(bool)e.NewValue)
            {
                BrilaZa_Start.Details -= new EventHandler(Stab_Detail);
                BrilaZa_Start.Stab_anlegen -= new EventHandler(Stab_Neu);
                return;
            }
            BrilaZa_Start.Details += new EventHandler(Stab_Detail);
            BrilaZa_Start.Stab_anlegen += new EventHandler(Stab_Neu);

            // The path is built from the current global name without an extension, and
            // Read_Stab_XML appends ".xml".
            Read_Stab_XML(System.IO.Path.Combine(
                CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.DefaultPath, CL_OBMENO_Pilot_Global.m_clTmpStab.Name));

            _bNeu = CL_OBMENO_Pilot_Global.m_bNeu;

            // An existing pole is shown read-only.
            if (_bNeu==false)
            {
                Read_Stab_XML(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.DefaultPath, CL_OBMENO_Pilot_Global.m_clTmpStab.Name));

                txt_Name.IsEnabled = false;
                txt_Stabhoehe.IsEnabled = false;
            }
            else
            {
                txt_Name.IsEnabled = true;
                txt_Stabhoehe.IsEnabled = true;

                // _dHöhe is not reset here, so unless a height is entered it keeps the value from
                // the read above.
                txt_Name.Content = string.Empty;
                txt_Stabhoehe.Content = string.Empty;
            }

        }
        /// <summary>
        /// Raised by BrilaZa_Start to create the pole; Created is set here and Write_Stab_XML sets
        /// Changed, so both timestamps are written together.
        /// </summary>
        void Stab_Neu(object sender, EventArgs e)
        {
            CL_OBMENO_Pilot_Global.m_clTmpStab.Created = DateTime.Now;
            Write_Stab_XML();
        }
        void Stab_Detail(object sender, EventArgs e)
        {
            // Reloads the fields from the file of the current global name.
            Read_Stab_XML(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.DefaultPath, CL_OBMENO_Pilot_Global.m_clTmpStab.Name));
        }

        public void Write_Stab_XML()
        {
            // Name is the trimmed label text. Path is DefaultPath plus the label text plus ".xml",
            // so "Stab1" gives "<DefaultPath>\Stab1.xml".
            CL_OBMENO_Pilot_Global.m_clTmpStab.Name = txt_Name.Content.ToString().Trim();
            CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe = _dHöhe;
            CL_OBMENO_Pilot_Global.m_clTmpStab.Changed = DateTime.Now;
            CL_OBMENO_Pilot_Global.m_clTmpStab.Path = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.DefaultPath, this.txt_Name.Content + ".xml");


            string csPath = CL_OBMENO_Pilot_Global.m_clUserConfig.Stab.DefaultPath;
            string csStabPath = CL_OBMENO_Pilot_Global.m_clTmpStab.Path;

            // The folder is created on the first save.
            if (!Directory.Exists(csPath))
                Directory.CreateDirectory(csPath);

            // Write errors are reported to the user in a message box.
            try
            {
                Cl_XmlSerDeser<CL_Stab>.SerializeXmlFile(csStabPath, CL_OBMENO_Pilot_Global.m_clTmpStab);
            }
            catch (Exception ex)
            {
                using (OBMENOMessageBoxen.ObmenoMessageBox Msg = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.OBMENO_Fehler, OBMENOMessageBoxen.ButLayout.PictOKAbbr, ex.Message,
                    new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                {
                    Msg.ShowDialog();
                }
            }

        }

        /// <summary>
        /// _csAktStab is a file path without an extension.
        /// </summary>
        public void Read_Stab_XML(string _csAktStab)
        {
            // A failing read leaves the fields and m_clTmpStab as they were and shows no message.
            try
            {
                // The deserialized object replaces m_clTmpStab entirely.
                CL_OBMENO_Pilot_Global.m_clTmpStab = Cl_XmlSerDeser<CL_Stab>.DeserializeXMLFile(_csAktStab + ".xml");

                txt_Name.Content = CL_OBMENO_Pilot_Global.m_clTmpStab.Name;
                _dHöhe = CL_OBMENO_Pilot_Global.m_clTmpStab.Hoehe;
                
                txt_Stabhoehe.Content = string.Format(clutInfo, "{0:F3} m", _dHöhe);

                // A stored Path equal to the object's DefaultPath is replaced by the real file
                // path and written back; errors in that write are ignored.
                if (CL_OBMENO_Pilot_Global.m_clTmpStab.Path == CL_OBMENO_Pilot_Global.m_clTmpStab.DefaultPath)
                {
                    CL_OBMENO_Pilot_Global.m_clTmpStab.Path = _csAktStab + ".xml";

                    try
                    {
                        Cl_XmlSerDeser<CL_Stab>.SerializeXmlFile(CL_OBMENO_Pilot_Global.m_clTmpStab.Path, CL_OBMENO_Pilot_Global.m_clTmpStab);  
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        void Translate()
        {
            // The label text from XAML is passed with each key, just as the other App.Translate
            // calls pass a default text.
            this.lbl_Stabname.Content = App.Translate("Glossar_Name", this.lbl_Stabname.Content.ToString());

            this.lbl_Stabhoehe.Content = App.Translate("Glossar_Stabhöhe", this.lbl_Stabhoehe.Content.ToString());
        }
    }
}
