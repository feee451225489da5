/*
 * Holds a fixed table, keyed by the name of a form or user control, of child control names that
 * are passed on to the shared Laendereinstellung routine together with a ToolTip. A caller hands a
 * control and its ToolTip to Erstellen, which picks that control's inner table by name and
 * forwards both through Uebersetzen. The PC overload first strips "PC" from the name, so a PC
 * variant of a window uses the entry of its base name.
 */
using System.Windows.Forms;
using System.Collections.Generic;

using OBMENO_Sprache;

namespace ZendeTra
{
    class SpracheTooltips
    {
        /// <summary>
        /// The outer key must equal the Name of the control passed to Erstellen. The inner keys are
        /// child control names, each with a ListenEintrag built from two flags. The same child
        /// name, such as BTN_Left, can appear under several outer keys without clashing.
        /// </summary>
        private static Dictionary<string, Dictionary<string, ListenEintrag>> UebersetzungsListe = new Dictionary<string, Dictionary<string, ListenEintrag>>()
        {
            {
                "UC_Views", new Dictionary<string, ListenEintrag>()
                {
                    {"BTN_Top", new ListenEintrag(false, true)},
                    {"BTN_Left", new ListenEintrag(false, true)},
                    {"BTN_Right", new ListenEintrag(false, true)},
                    {"BTN_Front", new ListenEintrag(false, true)},
                    {"BTN_SW", new ListenEintrag(false, true)},
                }
            },
            {
            "UC_Calendar", new Dictionary<string, ListenEintrag>()
                {
                    {"LBL_Mo", new ListenEintrag(true, false)},
                    {"LBL_Di", new ListenEintrag(true, false)},
                    {"LBL_Mi", new ListenEintrag(true, false)},
                    {"LBL_Do", new ListenEintrag(true, false)},
                    {"LBL_Fr", new ListenEintrag(true, false)},
                    {"LBL_Sa", new ListenEintrag(true, false)},
                    {"LBL_So", new ListenEintrag(true, false)},
                    {"BTN_OK", new ListenEintrag(true, false)},
                }
            },
            {
            "FRM_Orbit", new Dictionary<string, ListenEintrag>()
                {
                    {"LBL_Kopf", new ListenEintrag(true, false)},
                    {"LBL_Schrittwinkel", new ListenEintrag(true, false)},
                    {"BTN_Up", new ListenEintrag(false, true)},
                    {"BTN_Left", new ListenEintrag(false, true)},
                    {"BTN_Top", new ListenEintrag(false, true)},
                    {"BTN_Right", new ListenEintrag(false, true)},
                    {"BTN_TurnLeft", new ListenEintrag(false, true)},
                    {"BTN_Down", new ListenEintrag(false, true)},
                    {"BTN_TurnRight", new ListenEintrag(false, true)},
                }
            },
            {"FRM_Datum", new Dictionary<string, ListenEintrag>()
                {
                    {"LBL_Kopf", new ListenEintrag(true, false)},
                }
            }
        };

        public static void Erstellen(Control welchesControl, ToolTip welcherToolTip)
        {


            // The Dictionary indexer throws KeyNotFoundException when the control's Name has no
            // entry in the table.
            Dictionary<string, ListenEintrag> Eintrag = UebersetzungsListe[welchesControl.Name];
            Uebersetzen(Eintrag, welchesControl, welcherToolTip);

        }
        public static void Erstellen(Control welchesControl, ToolTip welcherToolTip, bool PCFenster)
        {
            string SuchName = welchesControl.Name;
            if (PCFenster)
            {
                // Replace removes every case-sensitive occurrence, so "FRM_OrbitPC" becomes
                // "FRM_Orbit", but a name containing "PC" anywhere else would change too.
                SuchName = welchesControl.Name.Replace("PC", "");
            }
            Dictionary<string, ListenEintrag> Eintrag = UebersetzungsListe[SuchName];
            Uebersetzen(Eintrag, welchesControl, welcherToolTip);
        }
        private static void Uebersetzen(Dictionary<string, ListenEintrag> ControlEintrag, Control welchesControl, ToolTip welcherToolTip)
        {
            // The final argument passes the shared IstEinPC setting, which is independent of the
            // PCFenster flag used only for the name lookup.
            Maincontroller.Daten.Laendereinstellung.UebersetzteAlles(welchesControl, true, ControlEintrag, welcherToolTip, true, Maincontroller.Daten.IstEinPC);
        }
    }
}
