/*
 * Two small helpers. MeldungAnzeigen shows a modal error box with an OK button, labelled in the
 * current language code, and disposes it once it is closed. LayerSicher copies a layer state's
 * name, frozen and locked values, adds an InDXF flag that starts false, and can return a plain
 * state copy without that flag.
 */
using obmeno.Plan;

namespace ZendeTra
{
    class Util
    {
        public static void MeldungAnzeigen(string Meldungstext)
        {
            // The language code comes from the shared Maincontroller, so Daten is created here if
            // nothing has read it before.
            OBMENOMessageBoxen.ObmenoMessageBox meldung = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Fehler, OBMENOMessageBoxen.ButLayout.Ok, Meldungstext, new System.Drawing.Point(0, 0), new System.Drawing.Size(0, 0), Maincontroller.Daten.Laendereinstellung.Code);
            meldung.ShowDialog();
            meldung.Dispose();
        }
    }
    class LayerSicher : CL_gV_LayerState
    {
        public LayerSicher(CL_gV_LayerState alterStatus)
        {
            // Only these three values are copied; any other members of the given state keep the
            // defaults of the base type.
            Frozen = alterStatus.Frozen;
            LayerName = alterStatus.LayerName;
            Locked = alterStatus.Locked;
            InDXF = false;
        }

        public bool InDXF { get; set; }

        /// <summary>
        /// Builds a new base object on each read, so changing the result leaves this instance
        /// unchanged; InDXF is not included.
        /// </summary>
        public CL_gV_LayerState alterStatus
        {
            get
            {
                CL_gV_LayerState ausgabe = new CL_gV_LayerState();
                ausgabe.Frozen = Frozen;
                ausgabe.LayerName = LayerName;
                ausgabe.Locked = Locked;
                return ausgabe;
            }
        }
    }
}
