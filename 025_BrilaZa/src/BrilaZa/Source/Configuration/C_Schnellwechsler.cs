using System;

namespace BrilaZa.Source.Configuration
{
    /// <summary>
    /// Schnellwechsler mit Name und Hersteller, ermittelt sich die Parameter anhand der Eingaben.
    /// Ein selbst definierter Schnellwechsler hat keine Namen!
    /// </summary>
    internal class C_Schnellwechsler
    {
        /// <summary>
        /// Bezeichnung des Schnellwechsler (XML: VALUE)
        /// </summary>
        public string Name;

        /// <summary>
        /// Schnellwechslerhersteller (XML: MANUFACTURER)
        /// </summary>
        public string Hersteller;

        public bool Userdefined = true;

        /// <summary>
        /// All parameters are optional, so a parameterless construction gives a user-defined
        /// coupler whose name and maker are both null.
        /// </summary>
        public C_Schnellwechsler(string hersteller = null, string name = null, bool userdefined = true)
        {
            Name = name;
            Hersteller = hersteller;
            Userdefined = userdefined;
        }

        /// <summary>
        /// Comparison ignores case and checks the name before the maker. Name and Hersteller must
        /// be non-null on both instances for this to return.
        /// </summary>
        public bool Equals(C_Schnellwechsler other)
        {
            if (Name.ToLower() != other.Name.ToLower())
                return false;

            return Hersteller.ToLower() == other.Hersteller.ToLower();
        }

        /// <summary>
        /// Derived only from Userdefined, so the two flags can never disagree.
        /// </summary>
        public bool Predefined
        {
            get
            {
                return !Userdefined;
            }
        }
    }
}
