using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;

namespace MideZo.Utilities
{

    // ------------------------
    //    Class XDataItem
    // ------------------------
    public class XDataItem
    {
        /// <summary>
        /// An item keeps its own application name, which becomes the XProperty name when written.
        /// </summary>
        internal string m_csApplicationName;
        internal Object m_Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="XDataItem" /> class.
        /// </summary>
        public XDataItem()
        {
            // The default application name matches the XData default so items and container agree.
            m_csApplicationName = "aldenorAPP";
            m_Value = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XDataItem" /> class.
        /// </summary>
        /// <param name="csApplicationName">Ident string for the entire other <see cref="XData"/> component (e.g.Group code 1001 in DXF).</param>
        /// <param name="clObj">A vdObject, typically derived from vdPrimary (e.g. <see cref="vdLine"/>, <see cref="vdText"/>)</param>
        public XDataItem(string csApplicationName, Object clObj)
        {
            m_csApplicationName = csApplicationName;
            m_Value = clObj;
        }

        public string ApplicationName
        {
            get { return m_csApplicationName; }
            set { m_csApplicationName = value; }
        }

        public Object Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
    }

    // ------------------------
    //    Class XData
    // ------------------------
    public class XData
    {
        
        internal string m_csApplicationName;
        internal string m_csTheme;
        internal int m_nObjectKey;
        internal bool m_bUsesAcadGrouping;
        internal bool m_bGroupingClosed;

        /// <summary>
        /// Items in stored order; index 0 is "{" only when grouping is used.
        /// </summary>
        internal List<XDataItem> m_XData;

        /// <summary>
        /// Initializes a new instance of the <see cref="XData" /> class.
        /// </summary>
        public XData()
        {
            m_csApplicationName = "aldenorAPP";
            // "*NN*" is the default theme when none is given.
            m_csTheme = "*NN*";
            // 99999999 is the default key when none is given.
            m_nObjectKey = 99999999;
            m_bUsesAcadGrouping = false;
            m_bGroupingClosed = false;

            m_XData = new List<XDataItem>();
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="XData" /> class.
        /// </summary>
        /// <param name="csApplicationName">Ident string for the entire other <see cref="XData"/> component (e.g. Group code 1001 in DXF)</param>
        public XData(string csApplicationName)
        {
            //for the entire other Data
            //Gruppencode 1001 in DXF
            m_csApplicationName = csApplicationName;

            m_csTheme = "*NN*";
            m_nObjectKey = 99999999;
            m_bUsesAcadGrouping = false;
            m_bGroupingClosed = false;

            m_XData = new List<XDataItem>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XData" /> class.
        /// </summary>
        /// <param name="csApplicationName">Ident string for the entire other <see cref="XData"/> component (e.g. Group code 1001 in DXF)</param>
        /// <param name="csTheme">Contener for the whole <see cref="XData"/> component.</param>
        /// <param name="nObjectKey">Objectid (e.g. 185597946) to identify user relationships within the dependent data of the array</param>
        public XData(string csApplicationName, string csTheme, int nObjectKey)
        {
            m_csApplicationName = csApplicationName;

            // Info-Struct: Theme + Key-Nr
            m_csTheme = csTheme;
            m_nObjectKey = nObjectKey;
            m_bUsesAcadGrouping = false;
            m_bGroupingClosed = false;

            m_XData = new List<XDataItem>();
            // Only this constructor writes the heading. The other two leave the list empty until
            // Create_DefaultHeading or an append method runs.
            Create_DefaultHeading();
        }

        /// <summary>
        /// Gets or Sets the value by the given index.
        /// </summary>
        public XDataItem this[int nIndex]
        {
            get
            {
                try
                {
                    // Any failure in the list access, including an index outside 0..Count-1, is
                    // rethrown as a plain Exception whose message gives the index and the current
                    // count.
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

        /// <summary>
        /// Gets the item count.
        /// </summary>
        public int Count
        {
            get { return m_XData.Count; }
        }

        /// <summary>
        /// Ident string for the entire XData component (e.g. Group code 1001 in DXF)
        /// </summary>
        public string ApplicationName
        {
            get { return m_csApplicationName; }
            set { m_csApplicationName = value; }
        }

        /// <summary>
        /// Contener for the entire XData component
        /// </summary>
        public string Theme
        {
            get { return m_csTheme; }
            set { m_csTheme = value; }
        }

        /// <summary>
        /// Objectid (e.g. 185597946) to identify user relationships within the dependent data of the array
        /// </summary>
        public int ObjectKey
        {
            get { return m_nObjectKey; }
            set { m_nObjectKey = value; }
        }

        public bool UsesAcadGrouping
        {
            get { return m_bUsesAcadGrouping; }
            set { m_bUsesAcadGrouping = value; }
        }

        /// <summary>
        /// Adds a new <see cref="XDataItem"/> to the array.
        /// </summary>
        public void Add(XDataItem clXD_Item)
        {
            // When a grouping block is closed, the last item is the closing "}", so new items go
            // just before it to keep the closing marker last.
            if (m_bUsesAcadGrouping && m_bGroupingClosed)
            {
                //..before the last
                m_XData.Insert(m_XData.Count - 1, clXD_Item);
            }
            else
            {
                m_XData.Add(clXD_Item);
            }
        }

        /// <summary>
        /// Adds a new <see cref="object"/> to the array.
        /// </summary>
        public void Add(Object clObj)
        {
            // The item takes this container's current application name, so later renames do not
            // change items already added.
            XDataItem clItem = new XDataItem(m_csApplicationName, clObj);
            Add(clItem);
        }

        /// <summary>
        /// Generates the default XProperties heading just like the AutoCAD CAD DXF format. <br></br>
        /// <br></br>
        /// 1001     ApplicationName<br></br>
        /// 1000     Theme<br></br>
        /// 1000     ObjectKey <br></br>
        /// </summary>
        public void Add_Standard_Obsolete()
        {
            if (m_XData.Count == 0)
            {
                if (m_bUsesAcadGrouping)
                {
                    m_XData.Add(new XDataItem(m_csApplicationName, "{"));
                }

                m_XData.Add(new XDataItem(m_csApplicationName, m_csTheme));
                m_XData.Add(new XDataItem(m_csApplicationName, m_nObjectKey));
            }
        }

        /// <summary>
        /// Generates the XProperties default heading just like the AutoCAD CAD DXF format if the <see cref="XData"/> <see cref="List{T}"/> is empty.<br></br>
        /// <br></br>
        /// 1001     ApplicationName<br></br>
        /// 1000     Theme<br></br>
        /// 1000     ObjectKey<br></br>
        /// </summary>
        public void Create_DefaultHeading()
        {
            // The heading is written only into an empty list, so calling this again adds no
            // duplicate. With grouping on, the order is "{", Theme, ObjectKey.
            if (m_XData.Count == 0)
            {
                if (m_bUsesAcadGrouping)
                {
                    m_XData.Add(new XDataItem(m_csApplicationName, "{"));
                }

                m_XData.Add(new XDataItem(m_csApplicationName, m_csTheme));
                // ObjectKey is stored as an int, not as text; Decode_XPropertiesWithDefaultHeading
                // reads it back only when it is an int.
                m_XData.Add(new XDataItem(m_csApplicationName, m_nObjectKey));
            }
        }

        /// <summary>
        /// Serialize <see cref="XData"/> to an <see cref="vdPrimary"/> object.
        /// </summary>
        public void AppendList(vdPrimary VdObjekt)
        {
            try
            {
                vdXProperty vdProp = null;
                XDataItem clXDItem = null;
                for (int i = 0; i < m_XData.Count; i++)
                {
                    vdProp = new vdXProperty();

                    clXDItem = m_XData[i];

                    // Every item is written as its own XProperty named with the item's application
                    // name, in list order; that order is what the decode methods rely on.
                    vdProp.Name = clXDItem.m_csApplicationName;
                    vdProp.PropValue = clXDItem.m_Value;
                    // Items are added to the object's existing XProperties; nothing already there
                    // is removed.
                    VdObjekt.XProperties.AddItem(vdProp);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds the standard <see cref="XData"/> List(ApplicationName, Theme, ObjectKey and others) to the passed <see cref="vdPrimary"/> object and then adds the data as <see cref="vdXProperty"/> items..
        /// </summary>
        public void Add_Standard_Obsolete(vdPrimary VdObjekt)
        {
            if (m_XData.Count == 0)
            {
                Create_DefaultHeading();
            }

            // Closes an open group with "}" before writing. m_bGroupingClosed is not set here, so
            // a second call would append another "}".
            if (m_bUsesAcadGrouping && !m_bGroupingClosed)
            {
                m_XData.Add(new XDataItem(m_csApplicationName, "}"));
            }

            AppendList(VdObjekt);
        }

        /// <summary>
        /// Adds the standard <see cref="XData"/> List(ApplicationName, Theme, ObjectKey and others) to the passed <see cref="vdPrimary"/> object  <see cref="vdPrimary.XProperties"/>.<br />
        /// Then add the additional datas(ex:<see cref="System.String"/> , <see cref="System.Int16"/>, <see cref="double"/> .... ), added to the base <see cref="XData"/> object.
        /// </summary>
        public void AppendList_Or_DefaultsThemeAndKey(vdPrimary VdObjekt)
        {
            if (m_XData.Count == 0)
            {
                Create_DefaultHeading();
            }

            if (m_bUsesAcadGrouping && !m_bGroupingClosed)
            {
                m_XData.Add(new XDataItem(m_csApplicationName, "}"));
            }

            AppendList(VdObjekt);
        }

        /// <summary>
        /// Converts the <see cref="vdPrimary"/> object <see cref="vdPrimary.XProperties"/> <see cref="vdXProperties"/> <see cref="vdXProperty"/> item for the specified <see cref="vdPrimary"/>  into a <see cref="XData"/> object.
        /// </summary>
        /// <param name="VdObjekt"><see cref="vdPrimary"/> object.</param>
        /// <param name="csApplicationName">Ident string for the entire other <see cref="XData"/> component (e.g.Group code 1001 in DXF).</param>
        /// <returns><see cref="XData"/> object or <see langword="null"/>.</returns>
        public static XData Decode_XProperties(vdPrimary VdObjekt, string csApplicationName)
        {
            XData clResult = null;
            try
            {
                // Only properties whose name matches csApplicationName are read; none found means
                // null is returned.
                vdXProperties vdXList = VdObjekt.XProperties.GetFilterData(csApplicationName);
                if (vdXList == null)
                {
                    return null;
                }

                vdXProperty vdXProp = null;
                XDataItem clXD_Item = null;

                // This constructor does not write a heading, so the decoded list holds exactly the
                // stored items.
                clResult = new XData(csApplicationName);
                for (int i = 0; i < vdXList.Count; i++)
                {
                    vdXProp = vdXList[i];
                    clXD_Item = new XDataItem(csApplicationName, vdXProp.PropValue);
                    var dataType = vdXProp.PropValue.GetType();
                    clResult.Add(clXD_Item);
                }

                clResult.m_csApplicationName = csApplicationName;

                // The grouping checks run only when there are more than two items.
                if (clResult.Count > 2)
                {
                    clXD_Item = clResult[0];
                    if (clXD_Item.m_Value is string && clXD_Item.m_Value.Equals("{"))
                    {
                        clResult.m_bUsesAcadGrouping = true;
                    }

                    clXD_Item = clResult[clResult.Count - 1];
                    if (clXD_Item.m_Value is string && clXD_Item.m_Value.Equals("}"))
                    {
                        clResult.m_bGroupingClosed = true;
                    }
                }
            }
            catch
            {
                clResult = null;
            }

            return clResult;
        }

        /// <summary>
        /// Converts the <see cref="vdPrimary"/> object <see cref="vdPrimary.XProperties"/> <see cref="vdXProperties"/> <see cref="vdXProperty"/> item for the specified <see cref="vdPrimary"/>  into a <see cref="XData"/> object.
        /// </summary>
        /// <param name="VdObjekt"><see cref="vdPrimary"/> object.</param>
        /// <param name="csApplicationName">-Ident string for the entire other <see cref="XData"/> component (e.g.Group code 1001 in DXF).</param>
        /// <returns><see cref="XData"/> object or <see langword="null"/>.</returns>
        public static XData Decode_XPropertiesWithDefaultHeading(vdPrimary VdObjekt, string csApplicationName)
        {
            XData clXProp = Decode_XProperties(VdObjekt, csApplicationName);
            if (clXProp == null)
            {
                return clXProp;
            }

            try
            {
                XDataItem clXD_Item = null;

                // With grouping the order is "{", Theme, ObjectKey; without it, it is Theme,
                // ObjectKey. The index skips the opening brace when it is present.
                int nStartIndex = (clXProp.m_bUsesAcadGrouping == true) ? 1 : 0;

                // Info-Struct: Theme + Key-Nr
                if (clXProp.Count >= (nStartIndex + 1))
                {
                    clXD_Item = clXProp[nStartIndex];
                    if (clXD_Item.m_Value is string)
                    {
                        clXProp.m_csTheme = (string)clXD_Item.m_Value;
                    }
                }

                nStartIndex = clXProp.m_bUsesAcadGrouping ? 2 : 1;

                if (clXProp.Count >= (nStartIndex + 1))
                {
                    clXD_Item = clXProp[nStartIndex];
                    // The key must already be a boxed int; other numeric types leave the default
                    // 99999999.
                    if (clXD_Item.m_Value is int)
                    {
                        clXProp.m_nObjectKey = (Int32)clXD_Item.m_Value;
                    }
                }
            }
            catch
            {
                clXProp = null;
            }

            return clXProp;
        }
    }
}
