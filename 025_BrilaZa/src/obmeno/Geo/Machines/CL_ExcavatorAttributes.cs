/*
 * Holds the descriptive settings of an excavator: its name, machine type, several boolean
 * equipment flags, and quick-coupler maker and model strings. The parameterless constructor sets
 * empty strings, false flags and MaschinenTyp.None. The second constructor copies every member
 * from another instance. CL_Excavator reads Typ to decide IsSimulator.
 */
using System;

namespace obmeno.Geo.Machines
{
    public class CL_ExcavatorAttributes
    {
        public string Name { get; set; }
        public MaschinenTyp Typ
        {
            get
            {
                return m_typ;
            }
            set
            {
                m_typ = value;
            }
        }/* End Property Typ() */
        public bool Verstellausleger { get; set; }
        public bool Schwenkausleger { get; set; }
        public bool StickExtension { get; set; }
        public bool Schnellwechsler { get; set; }
        public string SchnellwechslerHersteller { get; set; }
        public string SchnellwechslerModell { get; set; }
        public bool LoeffelBaggerunabhaengig { get; set; }

        /// <summary>
        /// The field is set to None here, and the constructor sets it again. A deserialized object
        /// whose data has no Typ therefore stays None.
        /// </summary>
        private MaschinenTyp m_typ = MaschinenTyp.None;

        public CL_ExcavatorAttributes()
        {
            Name = String.Empty;
            Typ = MaschinenTyp.None;
            Verstellausleger = false;
            Schwenkausleger = false;
            StickExtension = false;
            Schnellwechsler = false;
            SchnellwechslerHersteller = "";
            SchnellwechslerModell = "";
            LoeffelBaggerunabhaengig = false;
        }/* End Constructor() */

        /// <summary>
        /// Every member is a value type, an enum or a string, so the copy shares no mutable state
        /// with the source.
        /// </summary>
        public CL_ExcavatorAttributes(CL_ExcavatorAttributes _CL_Attributes)
        {
            Name = _CL_Attributes.Name;
            Typ = _CL_Attributes.Typ;
            Verstellausleger = _CL_Attributes.Verstellausleger;
            Schwenkausleger = _CL_Attributes.Schwenkausleger;
            StickExtension = _CL_Attributes.StickExtension;
            Schnellwechsler = _CL_Attributes.Schnellwechsler;
            SchnellwechslerHersteller = _CL_Attributes.SchnellwechslerHersteller;
            SchnellwechslerModell = _CL_Attributes.SchnellwechslerModell;
            LoeffelBaggerunabhaengig = _CL_Attributes.LoeffelBaggerunabhaengig;
        }/* End Constructor() */

    }/* End Class CL_ExcavatorAttributes() */
}/* End Namespace obmeno.Geo.Machines */
