using System;
using obmeno.Util;

namespace obmeno.SLA
{
    /// <summary>
    /// State of the SelectionControl: title, what is chosen and whether the choice was confirmed.
    /// </summary>
    public class SelectionControlVM : OBMENO_ViewmodelBase
    {
        public enum AuswahlArt
        {
            None,
            Verdichter,
            Platte
        }

        /// <summary>
        /// Raised when the choice ends, with OK (Result true) or cancel (Result false).
        /// </summary>
        public event EventHandler ReturnEvent;

        public bool Result { get; set; }

        internal AuswahlArt Art = AuswahlArt.None;

        private string _Titel = string.Empty;
        public string Titel
        {
            get { return _Titel; }
            set { SetField(ref _Titel, value, nameof(Titel)); }
        }

        internal void Return(bool bResult)
        {
            Result = bResult;
            if (ReturnEvent != null) ReturnEvent(this, EventArgs.Empty);
        }
    }
}
