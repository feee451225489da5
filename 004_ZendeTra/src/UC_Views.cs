/*
 * Shows five view buttons whose clicks all go to one handler, which passes the clicked button's
 * Tag string to the drawing document's View3D command, redraws it and hides the control. Plan must
 * be set before any click, because the handler uses the stored document directly. Setting IstPC to
 * true switches to the smaller button layout, and setting Sprachcode loads the language resources
 * and builds the tooltips.
 */
#region

using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;
using TelsaNex;
using ZendeTra.Properties;

#endregion

namespace ZendeTra
{
    public partial class UC_Views :UserControl
    {
        #region Eigenschaften

        private vdDocument m_vdDocument;
        private List<CustomButton> ButtonListe = new List<CustomButton>();
        private int PCGroesse = 48;
        private int Abstand = 6;

        public vdDocument Plan
        {
            set { m_vdDocument = value; }
        }

        public bool IstPC
        {
            set
            {

                Maincontroller.Daten.IstEinPC = value;
                if (Maincontroller.Daten.IstEinPC) PCAnsicht();
            }

        }
        public string Sprachcode
        {
            set
            {
                Maincontroller.Daten.Laendereinstellung.Code = value;
                Maincontroller.Daten.Laendereinstellung.DLLName = "Controls";
                Maincontroller.Daten.Laendereinstellung.ResourceStream = new MemoryStream(Resources.aldenorOBMENO_Resources_VD_UserInterface);

                SpracheTooltips.Erstellen(this, toolTip1);
            }
        }

        #endregion

        public UC_Views()
        {
            InitializeComponent();
            Maincontroller.Daten.Laendereinstellung.DLLName = "Controls";
            Maincontroller.Daten.Laendereinstellung.ResourceStream = new MemoryStream(Resources.aldenorOBMENO_Resources_VD_UserInterface);
        }

        #region 3 Dimensional 
        private void BTN_Alle_Click(object sender, System.EventArgs e)
        {
            CustomButton button = (CustomButton) sender;
            
            // The Tag set in the designer (for example "VTop" or "VLeft") is the view name passed
            // to View3D.
            m_vdDocument.CommandAction.View3D((string) button.Tag);
            m_vdDocument.Redraw(true);
            // The control hides itself once a view is chosen.
            Visible = false;
        }
        #endregion

        #region eigeneMethoden

        private void PCAnsicht()
        {
            ButtonListe.Add(BTN_Top);
            ButtonListe.Add(BTN_Left);
            ButtonListe.Add(BTN_Right);
            ButtonListe.Add(BTN_Front);
            ButtonListe.Add(BTN_SW);

            for (int i = 0; i < ButtonListe.Count; i++)
            {
                ButtonListe[i].Size = new Size(PCGroesse,PCGroesse);
                // The list order sets the left-to-right order, with each button 54 pixels after
                // the previous one: x = 0, 54, 108, 162, 216.
                ButtonListe[i].Location = new Point(i* (PCGroesse + Abstand),0);
            }
            // The width leaves out the trailing gap: 5 × 54 − 6 = 264 pixels wide by 48 pixels
            // high.
            Size = new Size(ButtonListe.Count * (PCGroesse + Abstand) - Abstand,PCGroesse);
            SpracheTooltips.Erstellen(this, toolTip1);
        }
        #endregion
    }
}
