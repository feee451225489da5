/*
 * Edits which layers belong to which named layer group. On load it builds one clickable label per
 * layer (sorted, optionally filtered) and one per group, from the dictionaries in
 * Maincontroller.Daten. Clicking a group makes its entry the current eineGruppe and shows its
 * layers. Clicking a layer then adds or removes it in that entry's LayerListe at once. Each
 * label's Tag "0"/"1" records its selected state and is kept in step with its BackColor. OK writes
 * LayerCombiListe to the group file in the plan directory; Cancel reloads that file, which
 * discards the in-memory edits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using obmeno.Util;
using System.IO;

namespace ZendeTra
{
    internal partial class FRM_LayerGruppen : Form
    {
        #region private Variablen
        /// <summary>
        /// Cursor offset inside the header label at MouseDown, so the grabbed point stays under the
        /// cursor while dragging.
        /// </summary>
        private Point MausPosition;
        /// <summary>
        /// Name of the selected group; while it is null or empty, layer clicks and the toggle
        /// button do nothing.
        /// </summary>
        private string GruppeAuswahl = null;
        /// <summary>
        /// Entry of the selected group; starts as a new empty entry so that LayerAnzeige can test
        /// LayerListe before any group is chosen.
        /// </summary>
        private einEintrag eineGruppe = new einEintrag();
        /// <summary>
        /// When true, LayerAnzeige shows only layers that are in the selected group.
        /// </summary>
        private bool LayerToggle = false;
        /// <summary>
        /// Result handed back by OK; becomes Retry once a group is created or a layer is toggled,
        /// so OK returns DialogResult.OK only when nothing was changed.
        /// </summary>
        private DialogResult DialogAntwort = DialogResult.OK;
        /// <summary>
        /// True only between MouseDown and MouseUp on the header label.
        /// </summary>
        private bool FensterBewegen = false;
        #endregion

        #region Initialisation
        public FRM_LayerGruppen()
        {
            InitializeComponent();
            // The filter box's TextChanged handler only opens the on-screen keyboard, so it is
            // moved to Click; the keyboard then opens on a click and not on every keystroke, and
            // the layer list refreshes only through BTN_Filter.
            TXT_Layer_Filter.TextChanged -= TXT_Layer_Filter_TextChanged;
            TXT_Layer_Filter.Click += TXT_Layer_Filter_TextChanged;
            SpracheUmschalten();
        }
        #endregion

        #region Methoden
        #region Fensterbewegung
        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            FensterBewegen = true;
            MausPosition = new Point(e.X, e.Y);
        }

        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (FensterBewegen)
            {
                // Screen cursor minus grab offset; e.g. grabbed at (100, 20) with the cursor at
                // screen (600, 300), the form moves to (500, 280).
                Location = new Point(Control.MousePosition.X - MausPosition.X, Control.MousePosition.Y - MausPosition.Y);
            }
        }

        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            FensterBewegen = false;
        }
        #endregion

        #region Allgemein
        private void FRM_LayerGruppen_Load(object sender, EventArgs e)
        {
            LayerAnzeige();
            GruppenAnzeigen();
        }
        private void SCB_Layer_Scroll(object sender, ScrollEventArgs e)
        {
            // The panels are scrolled by separate scrollbars; setting a positive Y scrolls the
            // panel content by that many pixels.
            PNL_Layer.AutoScrollPosition = new Point(0, SCB_Layer.Value);
            SCB_Layer.Invalidate();
        }

        private void SCB_Gruppen_Scroll(object sender, ScrollEventArgs e)
        {
            PNL_Gruppen.AutoScrollPosition = new Point(0, SCB_Gruppen.Value);
            SCB_Gruppen.Invalidate();
        }
        #endregion

        #region Layerauswahl
        private void LayerAnzeige()
        {
            // Every known layer name, sorted alphabetically, is the source; the list is rebuilt
            // from scratch on each call.
            List<string> LayerAlle = Maincontroller.Daten.ListeLayer.Keys.ToList();
            LayerAlle.Sort();
            int i = 0;
            PNL_Layer.Controls.Clear();
            foreach (string allesLayer in LayerAlle)
            {
                // Case-insensitive substring filter via ToUpper; e.g. the filter "wand" keeps
                // "AUSSENWAND".
                if (!string.IsNullOrEmpty(TXT_Layer_Filter.Text))
                {
                    if (!allesLayer.ToUpper().Contains(TXT_Layer_Filter.Text.ToUpper()))
                    {
                        continue;
                    }
                }

                var myLabel = new Label();
                myLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
                // Rows are 25 px apart, and i counts only the labels actually added, so skipped
                // layers leave no gaps.
                myLabel.Location = new System.Drawing.Point(0, i * 25);
                myLabel.Size = new System.Drawing.Size(400, 23);
                myLabel.Click += new System.EventHandler(Layer_Click);
                myLabel.Text = allesLayer;
                myLabel.Tag = "0";
                // Layers of the selected group start highlighted with Tag "1"; the others are
                // skipped when LayerToggle is set.
                if (eineGruppe.LayerListe.IndexOf(allesLayer) != -1)
                {
                    myLabel.BackColor = Konstante.FarbeListAktiv;
                    myLabel.Tag = "1";
                }
                else
                {
                    if (LayerToggle)
                    {
                        continue;
                    }
                }

                if (!string.IsNullOrEmpty(GruppeAuswahl))
                {
                    if (Maincontroller.Daten.LayerGruppe.ContainsKey(allesLayer))
                    {
                        // A layer that is already mapped to a different group is disabled, so it
                        // cannot be clicked into this one; layers missing from LayerGruppe stay
                        // enabled.
                        myLabel.Enabled = Maincontroller.Daten.LayerGruppe[allesLayer].Equals(GruppeAuswahl);
                    }
                }
                PNL_Layer.Controls.Add(myLabel);
                i++;
            }

            SCB_Layer.Minimum = 0;
            // Range derived from the content height; e.g. content 500 px gives Maximum 525, and
            // LargeChange = 525 / 436 + 451 = 452 (integer division), so the reachable Value is at
            // most Maximum − LargeChange + 1 = 74.
            SCB_Layer.Maximum = PNL_Layer.DisplayRectangle.Height + 25;
            SCB_Layer.SmallChange = 25;
            SCB_Layer.LargeChange = SCB_Layer.Maximum / SCB_Layer.Height + PNL_Layer.Height;
        }

        private void BTN_Filter_Click(object sender, EventArgs e)
        {
            // The button works as a toggle whose state is its BackColor: active clears the filter
            // and shows all layers; inactive applies the filter only if text was entered.
            if (BTN_Filter.BackColor.Equals(Konstante.FarbeButtonAktiv))
            {
                TXT_Layer_Filter.Text = "";
                BTN_Filter.BackColor = Konstante.FarbeButtonInaktiv;
                LayerAnzeige();
            }
            else
            {
                if (!string.IsNullOrEmpty(TXT_Layer_Filter.Text))
                {
                    BTN_Filter.BackColor = Konstante.FarbeButtonAktiv;
                    LayerAnzeige();
                }
            }
        }

        #endregion

        #region Gruppenpanel
        private void BTN_Neu_Click(object sender, EventArgs e)
        {
            // An empty name is ignored; a name that already exists only clears the box.
            if (!string.IsNullOrEmpty(TXT_Gruppe_Neu.Text))
            {
                if (Maincontroller.Daten.GruppeLayer.ContainsKey(TXT_Gruppe_Neu.Text))
                {
                    TXT_Gruppe_Neu.Text = "";
                }
                else
                {
                    DialogAntwort = DialogResult.Retry;
                    var neueGruppe = new einEintrag() { Bezeichnung = TXT_Gruppe_Neu.Text };
                    // The new entry is registered, the group list is rebuilt (which also clears
                    // the text box), and the matching label is clicked in code so the new group
                    // becomes the selection.
                    LayerCombi.Update(neueGruppe);
                    GruppenAnzeigen();
                    foreach (Label myLabel in PNL_Gruppen.Controls)
                    {
                        if (myLabel.Text.Equals(neueGruppe.Bezeichnung))
                        {
                            Gruppe_Click(myLabel, null);
                        }
                    }
                }
            }
        }

        private void GruppenAnzeigen()
        {
            int i = 0;
            PNL_Gruppen.Controls.Clear();
            TXT_Gruppe_Neu.Text = "";
            // Groups appear in dictionary enumeration order, unsorted.
            foreach (KeyValuePair<string, einEintrag> einKey in Maincontroller.Daten.GruppeLayer)
            {
                var myLabel = new Label();

                myLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
                myLabel.Location = new System.Drawing.Point(0, i * 25);
                myLabel.Size = new System.Drawing.Size(400, 23);
                myLabel.Text = einKey.Key;
                myLabel.Tag = "0";
                myLabel.Click += new System.EventHandler(Gruppe_Click);
                PNL_Gruppen.Controls.Add(myLabel);
                i++;
            }

            SCB_Gruppen.Minimum = 0;
            SCB_Gruppen.Maximum = PNL_Gruppen.DisplayRectangle.Height + 25;
            SCB_Gruppen.SmallChange = 25;
            SCB_Gruppen.LargeChange = SCB_Gruppen.Maximum / SCB_Gruppen.Height + PNL_Gruppen.Height;
        }
        private void Gruppe_Click(object sender, EventArgs e)
        {
            // Clears every highlighted group first, so at most one group is marked.
            foreach (Label gruppen in PNL_Gruppen.Controls)
            {
                if (gruppen.Tag.ToString().Equals("1"))
                {
                    gruppen.BackColor = Konstante.FarbeListInaktiv;
                    gruppen.Tag = "0";
                }
            }

            Label auswahl = (Label)sender;
            GruppeAuswahl = auswahl.Text;
            // If no key matches, eineGruppe keeps the previous entry.
            foreach (var einGruppe in Maincontroller.Daten.GruppeLayer)
            {
                if (einGruppe.Key.Equals(GruppeAuswahl))
                {
                    eineGruppe = einGruppe.Value;
                }
            }
            // The loop above has reset every label to "0", so a click always leaves the clicked
            // group highlighted.
            switch (auswahl.Tag.ToString())
            {
                case "0":
                    auswahl.BackColor = Konstante.FarbeListAktiv;
                    auswahl.Tag = "1";
                    break;

                case "1":
                    auswahl.BackColor = Konstante.FarbeListInaktiv;
                    auswahl.Tag = "0";
                    break;
            }

            // Forcing false before calling the toggle handler makes it flip to true, so a newly
            // selected group always opens in the "selected layers only" view.
            LayerToggle = false;
            BTN_Layer_Toggle_Click(null, EventArgs.Empty);
        }


        #endregion

        #region Layerpaanel
        private void Layer_Click(object sender, EventArgs e)
        {
            // Changes go straight into eineGruppe.LayerListe; only Cancel undoes them, by
            // reloading the file.
            if (!string.IsNullOrEmpty(GruppeAuswahl))
            {
                DialogAntwort = DialogResult.Retry;
                var auswahl = (Label)sender;
                switch (auswahl.Tag.ToString())
                {
                    case "0":
                        auswahl.BackColor = Konstante.FarbeListAktiv;
                        auswahl.Tag = "1";
                        eineGruppe.LayerListe.Add(auswahl.Text);
                        break;
                    case "1":
                        auswahl.BackColor = Konstante.FarbeListInaktiv;
                        auswahl.Tag = "0";
                        eineGruppe.LayerListe.Remove(auswahl.Text);
                        break;
                }
            }
        }

        private void BTN_Layer_Toggle_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(GruppeAuswahl))
            {
                // The texts are chosen before the flip: the button names the view the next click
                // switches to, and LBL_Layer names the view shown after this click.
                BTN_Layer_Toggle.Text = LayerToggle ? Maincontroller.Daten.Laendereinstellung.UebersetzeText("LayerGruppen_TXT_Toggle_Selected", "nur ausgewählte")
                                                    : Maincontroller.Daten.Laendereinstellung.UebersetzeText("LayerGruppen_TXT_Toggle_All", "alle Layer");
                LBL_Layer.Text = LayerToggle ? Maincontroller.Daten.Laendereinstellung.UebersetzeText("LayerGruppen_TXT_Toggle_All", "alle Layer")
                                             : Maincontroller.Daten.Laendereinstellung.UebersetzeText("LayerGruppen_TXT_Toggle_Selected", "ausgewählte Layer");

                LayerToggle = !LayerToggle;
                LayerAnzeige();
            }
        }
        #endregion

        #region Buttons
        private void BTN_OK_Click(object sender, EventArgs e)
        {
            // Serializes the in-memory group data to PlanVerzeichniss/GruppenDatei, then calls
            // LayerCombi.GruppeLayer and LayerGruppe before closing.
            DialogResult = DialogAntwort;
            LayerCombi mySerialier = Maincontroller.Daten.LayerCombiListe;
            Cl_XmlSerDeser<LayerCombi>.SerializeXmlFile(Path.Combine(Maincontroller.Daten.PlanVerzeichniss, Maincontroller.Daten.GruppenDatei), mySerialier);
            LayerCombi.GruppeLayer();
            LayerCombi.LayerGruppe();
            Close();
        }

        private void BTN_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            // Replaces the edited data with the file's contents; the close picture in the header
            // also routes here.
            Maincontroller.Daten.LayerCombiListe = Cl_XmlSerDeser<LayerCombi>.DeserializeXMLFile(Path.Combine(Maincontroller.Daten.PlanVerzeichniss, Maincontroller.Daten.GruppenDatei));
            Close();
        }
        #endregion

        #region Tastatur
        private void TXT_Gruppe_Neu_Click(object sender, EventArgs e)
        {
            // The on-screen keyboard is opened only when IstEinPC is false.
            if (!Maincontroller.Daten.IstEinPC)
            {
                EvraRio.TastaturKomplett.Eingabe(TXT_Gruppe_Neu, Maincontroller.Daten.Laendereinstellung.Code);
            }

        }

        private void TXT_Layer_Filter_TextChanged(object sender, EventArgs e)
        {
            if (!Maincontroller.Daten.IstEinPC)
            {
                EvraRio.TastaturKomplett.Eingabe(TXT_Layer_Filter, Maincontroller.Daten.Laendereinstellung.Code);
            }
        }
        #endregion

        #region Mehrsprachensystem
        /// <summary>
        /// Translates the fixed captions with the "LayerGruppen_" prefix; LBL_Layer and the toggle
        /// button are set explicitly with default texts because BTN_Layer_Toggle_Click rewrites
        /// them later.
        /// </summary>
        void SpracheUmschalten()
        {
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("LayerGruppen_", BTN_Cancel);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("LayerGruppen_", BTN_OK);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("LayerGruppen_", LBL_Kopf);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("LayerGruppen_", LBL_Gruppen);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("LayerGruppen_", LBL_Filter);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("LayerGruppen_", LBL_Neue_Anlegen);

            LBL_Layer.Text = Maincontroller.Daten.Laendereinstellung.UebersetzeText("LayerGruppen_TXT_Toggle_All", "Alle Layer");
            BTN_Layer_Toggle.Text = Maincontroller.Daten.Laendereinstellung.UebersetzeText("LayerGruppen_TXT_Toggle_Selected", "nur ausgewählte");

        }
        #endregion
        #endregion

    }
}
