/*
 * Holds a named entry with a height value Hoehe and creation time, stored under a Stab folder
 * below the rover data root. The named constructor puts each entry in its own subfolder of that
 * Stab folder. Clone and Copy carry over only Name, Hoehe and Created.
 */
using System;

namespace obmeno.Geo.Machines
{
    public class CL_Stab
    {
        #region "Properties"
        public DateTime Created { get; set; }
        public DateTime Changed { get; set; }
        public String Name { get; set; }
        public String Path { get; set; }
        public Double Hoehe { get; set; }
        #endregion "Properties"

        #region "Defaults"
        internal String DefaultPath
        {
            get
            {
                // Resolves to the rover root plus Stab. The named constructor appends the entry's
                // name below it.
                return System.IO.Path.Combine(@"C:\obmeno-pilot-data\current\Maschine\Rover\", DefaultName);
            }
        }/* End Property DefaultPath() */

        internal String DefaultName
        {
            get
            {
                return "Stab";
            }
        }/* End Property DefaultName() */
        #endregion "Defaults"

        #region "Constructor"
        public CL_Stab()
        {
            Name = String.Empty;
            Path = DefaultPath;
            Hoehe = 0;
            Created = DateTime.Now;
        }/* End Constructor() */

        public CL_Stab(String name)
        {
            Name = name;
            Path = System.IO.Path.Combine(DefaultPath, name);
            Hoehe = 0;
            Created = DateTime.Now;
        }/* End Constructor() */

        public CL_Stab Clone()
        {
            // The new object comes from the parameterless constructor, so its Path is DefaultPath
            // whatever this instance's Path is. Changed is left at its default.
            CL_Stab clStab = new CL_Stab();
            clStab.Name = Name;
            clStab.Hoehe = Hoehe;
            clStab.Created = Created;
            return clStab;
        }/* End Method CL_Stab Clone() */

        /// <summary>
        /// Path and Changed of this instance keep their current values.
        /// </summary>
        public void Copy(CL_Stab clFromStab)
        {
            Name = clFromStab.Name;
            Hoehe = clFromStab.Hoehe;
            Created = clFromStab.Created;
        }/* End Method void Copy() */
        #endregion "Constructor"

        #region "Methods"
        /// <summary>
        /// Resets to an unnamed entry in the Stab folder. Created becomes the current time.
        /// </summary>
        public void Clear()
        {
            Name = String.Empty;
            Path = DefaultPath;
            Hoehe = 0;
            Created = DateTime.Now;
        }/* End Method Clear() */
        #endregion "Methods"

    }/* End Class CL_Stab() */
}/* End Namespace obmeno.Geo.Machines */
