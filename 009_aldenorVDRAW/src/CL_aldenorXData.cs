/*
 * Builds and reads the extended data that an application attaches to a VectorDraw primitive as
 * XProperties. CL_aldenorXData holds an ordered list of CL_aldenorXDataItem pairs of application
 * name and value, laid out as an optional "{", a theme string, an integer object key, further
 * values and an optional closing "}". Writers fill the list with Add and then copy it onto a
 * primitive with AppendList or AppendList_Or_DefaultsThemeAndKey; readers call Decode_XProperties,
 * which rebuilds the list and the grouping flags, or Decode_XPropertiesWithDefaultHeading, which
 * also takes theme and key from their fixed positions.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;

namespace aldenor.VDRAW
{
    /// <summary>
    /// One extended-data value tagged with the application name it is written under; the default
    /// constructor uses aldenorAPP and a null value.
    /// </summary>
    public class CL_aldenorXDataItem
    {
        internal string m_csApplicationName = null;
        internal Object m_Value = null;

        public CL_aldenorXDataItem()
        {
            m_csApplicationName = "aldenorAPP";
            m_Value             = null;
        }

        public CL_aldenorXDataItem(string csApplicationName, object clObj)
        {
            m_csApplicationName = csApplicationName;
            m_Value             = clObj;
        }

        public string ApplicationName
        {
            get
            {
                return m_csApplicationName;
            }
            set
            {
                m_csApplicationName = value;
            }
        }

        public object Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }
    }

    public class CL_aldenorXData
    {
        /// <summary>
        /// Set when the list starts with "{"; the heading methods then prepend the brace and the
        /// append methods add the closing one.
        /// </summary>
        internal bool m_bUsesAcadGrouping = false;
        /// <summary>
        /// Set by Decode_XProperties when the list already ends with "}"; together with grouping it
        /// makes Add insert in front of that brace.
        /// </summary>
        internal bool m_bGroupingClosed   = false;
        internal string m_csApplicationName = null;
        internal string m_csTheme           = null;
        internal int    m_nObjectKey        = 0;
        internal List<CL_aldenorXDataItem> m_XData = null;

        /// <summary>
        /// Defaults are theme *NN* and object key 99999999, with an empty list and no heading yet.
        /// </summary>
        public CL_aldenorXData()
        {
            m_csApplicationName = "aldenorAPP";
            m_csTheme           = "*NN*";
            m_nObjectKey        = 99999999;
            m_bUsesAcadGrouping = false;
            m_bGroupingClosed   = false;

            m_XData = new List<CL_aldenorXDataItem>();
        }
        public CL_aldenorXData(string csApplicationName)
        {
            m_csApplicationName = csApplicationName;
            m_csTheme           = "*NN*";
            m_nObjectKey        = 99999999;
            m_bUsesAcadGrouping = false;
            m_bGroupingClosed   = false;

            m_XData = new List<CL_aldenorXDataItem>();
        }

        /// <summary>
        /// Builds the two-item heading (theme, key) at once; grouping is still false here, so no
        /// "{" is added even if UsesAcadGrouping is set afterwards.
        /// </summary>
        public CL_aldenorXData(string csApplicationName, string csTheme, int nObjectKey)
        {
            m_csApplicationName = csApplicationName;
            m_csTheme           = csTheme;
            m_nObjectKey        = nObjectKey;
            m_bUsesAcadGrouping = false;
            m_bGroupingClosed   = false;

            m_XData = new List<CL_aldenorXDataItem>();

            Create_DefaultHeading();
        }

        /// <summary>
        /// Any failure of the list access, such as an index outside 0..Count-1, is replaced by a
        /// plain Exception naming index and count; e.g. reading index 5 of 3 items reports get 5/3.
        /// </summary>
        public CL_aldenorXDataItem this[int nIndex]
        {
            get
            {
                try
                {
                    return m_XData[nIndex];
                }
                catch
                {
                    throw new Exception(string.Format("XData out of range (get {0}/{1})", nIndex, m_XData.Count));
                }
            }
            set
            {
                try
                {
                    m_XData[nIndex] = value;
                }
                catch
                {
                    throw new Exception(string.Format("XData out of range (set {0}/{1})", nIndex, m_XData.Count));
                }
            }
        }

        public int Count
        {
            get { return m_XData.Count; }
        }

        public string ApplicationName
        {
            get
            {
                return m_csApplicationName;
            }
            set
            {
                m_csApplicationName = value;
            }
        }

        public string Theme
        {
            get
            {
                return m_csTheme;
            }
            set
            {
                m_csTheme = value;
            }
        }

        public int ObjectKey
        {
            get
            {
                return m_nObjectKey;
            }
            set
            {
                m_nObjectKey = value;
            }
        }

        public bool UsesAcadGrouping
        {
            get
            {
                return m_bUsesAcadGrouping;
            }
            set
            {
                m_bUsesAcadGrouping = value;
            }
        }

        /// <summary>
        /// With a closed group the item goes to Count-1, just before the final brace: in ["{",
        /// theme, key, "}"] the new value lands at index 3 and "}" moves to 4.
        /// </summary>
        public void Add(CL_aldenorXDataItem clXD_Item)
        {
            if (m_bUsesAcadGrouping && m_bGroupingClosed)
                m_XData.Insert(m_XData.Count - 1, clXD_Item);
            else
                m_XData.Add(clXD_Item);
        }

        /// <summary>
        /// Wraps a raw value in an item under this object's application name before adding it.
        /// </summary>
        public void Add(Object clObj)
        {
            CL_aldenorXDataItem clXD = new CL_aldenorXDataItem(m_csApplicationName, clObj);
            Add(clXD);
        }

        /// <summary>
        /// Builds the same heading as Create_DefaultHeading, under the same empty-list condition.
        /// </summary>
        public void Add_Standard_Obsolete()
        {
           if (m_XData.Count == 0)
            {
                if (m_bUsesAcadGrouping) m_XData.Add(new CL_aldenorXDataItem(m_csApplicationName, "{"));
                m_XData.Add(new CL_aldenorXDataItem(m_csApplicationName, m_csTheme));
                m_XData.Add(new CL_aldenorXDataItem(m_csApplicationName, m_nObjectKey));
            }
        }

        /// <summary>
        /// Runs only on an empty list, so an existing heading is not duplicated; the "{" is
        /// included only when grouping is already on.
        /// </summary>
        public void Create_DefaultHeading()
        {
            if (m_XData.Count == 0)
            {
                if (m_bUsesAcadGrouping) m_XData.Add(new CL_aldenorXDataItem(m_csApplicationName, "{"));
                m_XData.Add(new CL_aldenorXDataItem(m_csApplicationName, m_csTheme));
                m_XData.Add(new CL_aldenorXDataItem(m_csApplicationName, m_nObjectKey));
            }
        }

        /// <summary>
        /// Adds one vdXProperty per item in list order, named with the item's application name; any
        /// exception ends the loop silently, and properties already added stay on the primitive.
        /// </summary>
        public void AppendList(vdPrimary VdObjekt)
        {
            try
            {
                vdXProperty clTemp = null;
                CL_aldenorXDataItem clXD_Item = null;

                for (int i = 0; i < m_XData.Count; i++)
                {
                    clTemp = new vdXProperty();

                    clXD_Item          = m_XData[i];
                    clTemp.Name        = clXD_Item.m_csApplicationName;
                    clTemp.PropValue   = clXD_Item.m_Value;
                    VdObjekt.XProperties.AddItem(clTemp);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Performs the same steps as AppendList_Or_DefaultsThemeAndKey.
        /// </summary>
        public void Add_Standard_Obsolete(vdPrimary VdObjekt)
        {
            if (m_XData.Count == 0) Create_DefaultHeading();

            if (m_bUsesAcadGrouping && (!m_bGroupingClosed))
                m_XData.Add(new CL_aldenorXDataItem(m_csApplicationName, "}"));

            AppendList(VdObjekt);
        }

        /// <summary>
        /// An empty list first gets the default heading; with grouping on and not yet closed, "}"
        /// is appended before copying, e.g. ["{", theme, key] is written as four properties.
        /// </summary>
        public void AppendList_Or_DefaultsThemeAndKey(vdPrimary VdObjekt)
        {
            if (m_XData.Count == 0) Create_DefaultHeading();

            if (m_bUsesAcadGrouping && (!m_bGroupingClosed))
                m_XData.Add(new CL_aldenorXDataItem(m_csApplicationName, "}"));

            AppendList(VdObjekt);
        }

        /// <summary>
        /// Returns null when GetFilterData yields nothing for the name or when any step throws, for
        /// instance GetType on a null PropValue. During the loop both grouping flags are still
        /// false, so Add appends and the stored order is kept. Braces are recognised only with more
        /// than two items: a leading "{" sets grouping, a trailing "}" marks it closed.
        /// </summary>
        public static CL_aldenorXData Decode_XProperties(vdPrimary VdObjekt, string csApplicationName)
        {
            CL_aldenorXData clXD = null;

            try
            {
                vdXProperties clXProps = VdObjekt.XProperties.GetFilterData(csApplicationName);
                if (clXProps == null) return null;

                vdXProperty    clXTemp  = null;
                CL_aldenorXDataItem clXD_Item = null;

                clXD = new CL_aldenorXData(csApplicationName);
                for (int i = 0; i < clXProps.Count; i++)
                {
                    clXTemp         = clXProps[i];
                    clXD_Item        = new CL_aldenorXDataItem(csApplicationName, clXTemp.PropValue);

                    Type clType = clXTemp.PropValue.GetType();

                    clXD.Add(clXD_Item);
                }
                clXD.m_csApplicationName = csApplicationName;

                // Handling - {AutoCAD - Addition}-Grouping
                if (clXD.Count > 2)
                {
                    clXD_Item = clXD[0];
                    if ((clXD_Item.m_Value is string) && clXD_Item.m_Value.Equals("{"))
                        clXD.m_bUsesAcadGrouping = true;

                    clXD_Item = clXD[clXD.Count - 1];
                    if ((clXD_Item.m_Value is string) && clXD_Item.m_Value.Equals("}"))
                        clXD.m_bGroupingClosed = true;
                }
            }   // try
            catch
            {
                clXD = null;
            }

            return clXD;
        }

        /// <summary>
        /// Theme sits at index 1 and key at index 2 with grouping, otherwise at 0 and 1; each is
        /// taken only if present and of type string or Int32, else the constructor defaults remain.
        /// E.g. ["{", "Wall", 42, "}"] yields theme Wall and key 42, while ["Wall", "x"] keeps key
        /// 99999999.
        /// </summary>
        public static CL_aldenorXData Decode_XPropertiesWithDefaultHeading(vdPrimary VdObjekt, string csApplicationName)
        {
            CL_aldenorXData clXD    = Decode_XProperties(VdObjekt, csApplicationName);
            if (clXD == null) return clXD;      // Objekt ohne XDaten

            // Handling - Defaultwerte
            try
            {
                CL_aldenorXDataItem clXD_Item = null;
                int nIndexTmpThema = clXD.m_bUsesAcadGrouping ? 1 : 0;

                if (clXD.Count >= nIndexTmpThema + 1)
                {
                    clXD_Item = clXD[nIndexTmpThema];
                    if (clXD_Item.m_Value is string) clXD.m_csTheme = (string)clXD_Item.m_Value;
                }

                int nIndexTmpObjKey = clXD.m_bUsesAcadGrouping ? 2 : 1;
                if (clXD.Count >= nIndexTmpObjKey + 1)
                {
                    clXD_Item = clXD[nIndexTmpObjKey];
                    if (clXD_Item.m_Value is Int32) clXD.m_nObjectKey = (int)clXD_Item.m_Value;
                }
            }
            catch
            {
                clXD = null;
            }

            return clXD;
        }

    }
}
