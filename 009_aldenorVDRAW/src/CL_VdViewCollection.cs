/*
 * Keeps saved views in a list and looks them up by exact, case-sensitive ViewName. SaveActualView
 * refreshes the view of that name or creates and appends a new one, so names added only through it
 * stay unique.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using VectorDraw.Professional.vdObjects;

namespace aldenor.VDRAW
{
    public class CL_VdViewCollection
    {
        private List<CL_VdView> m_liItems = null;

        public CL_VdViewCollection()
        {
            m_liItems = new List<CL_VdView>();
        }

        public List<CL_VdView> Items
        {
            get { return m_liItems; }
            set { m_liItems = value; }
        }

        public void Clear()
        {
            m_liItems.Clear();
        }

        /// <summary>
        /// Linear scan; an entry whose ViewName is null makes the Equals call throw.
        /// </summary>
        public bool Exist(string csViewName)
        {
            for (int i = 0; i < m_liItems.Count; i ++)
            {
                if (m_liItems[i].ViewName.Equals(csViewName)) return true;
            }

            return false;
        }

        public CL_VdView Find(string csViewName)
        {
            for (int i = 0; i < m_liItems.Count; i++)
            {
                if (m_liItems[i].ViewName.Equals(csViewName)) return m_liItems[i];
            }

            return null;
        }

        /// <summary>
        /// Removes only the first match; an unknown name leaves the list unchanged.
        /// </summary>
        public void Remove(string csViewName)
        {
            for (int i = 0; i < m_liItems.Count; i++)
            {
                if (m_liItems[i].ViewName.Equals(csViewName))
                {
                    m_liItems.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// An existing view is refreshed in place, keeping its position and name; a new one
        /// receives the name through the two-argument GetActiveLayOut and goes to the end of the
        /// list.
        /// </summary>
        public void SaveActualView(string csViewName, vdDocument clVdDocument)
        {
            CL_VdView clVdView = null;

            if (Exist(csViewName))
            {
                clVdView = Find(csViewName);
                clVdView.GetActiveLayOut(clVdDocument);
            }
            else
            {
                clVdView = new CL_VdView();
                clVdView.GetActiveLayOut(clVdDocument, csViewName);
                m_liItems.Add(clVdView);
            }

        }



    }
}
