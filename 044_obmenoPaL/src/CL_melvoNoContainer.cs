/*
 * Keeps the entries in a serializable dictionary keyed by int and hands out new keys by counting
 * up from MaxKey. Lookups by key or by drawing handle scan the entries in order. Removing an entry
 * also strips its key from the KeysOfDedicatedDgms lists of all points and lines and deletes its
 * drawn figure, so no links to it are left. Both drawing methods first draw what they can, then
 * remove the entries that lack a computed point or enough tagged items and report them all in one
 * exception.
 */
using System;
using System.Collections.Generic;

using VectorDraw.Professional.vdObjects;

namespace obmeno.PaL
{
    [Serializable]
    public class CL_melvoNoContainer
    {
        /// <summary>
        /// Highest key issued so far; exposed through MaxKey so it can be restored together with
        /// the entries.
        /// </summary>
        int m_nMaxKey = 0;
        obmeno.Util.SerializableDictionary<int, CL_melvoNo> m_DGMsContainer = new obmeno.Util.SerializableDictionary<int, CL_melvoNo>();

        public CL_melvoNoContainer()
        { }

        public obmeno.Util.SerializableDictionary<int, CL_melvoNo> DgmEntries { get { return m_DGMsContainer; } set { m_DGMsContainer = value; } }

        public int MaxKey { get { return m_nMaxKey; } set { m_nMaxKey = value; } }

        /// <summary>
        /// Pre-increments, so each read uses up a key: on a fresh container the first read gives 1
        /// and the next gives 2. SetValue does not update it.
        /// </summary>
        public int NewKey { get { return ++m_nMaxKey; } }

        /// <summary>
        /// Linear scan; returns null when the key is absent.
        /// </summary>
        public CL_melvoNo GetValue(int nKey)
        {
            foreach (var item in m_DGMsContainer)
            {
                if (item.Key.Equals(nKey))
                {
                    return item.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first entry whose attributes hold this handle, or null if none does.
        /// </summary>
        public CL_melvoNo GetValue(vdHandle _VdHandle)
        {
            foreach (var item in m_DGMsContainer)
            {
                if (item.Value.Attributes.m_VdHandle == _VdHandle)
                {
                    return item.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// -1 means no entry holds the handle.
        /// </summary>
        public int GetKey(vdHandle _VdHandle)
        {
            foreach (var item in m_DGMsContainer)
            {
                if (item.Value.Attributes.m_VdHandle == _VdHandle)
                {
                    return item.Key;
                }
            }
            return -1;
        }

        /// <summary>
        /// Adds the entry under nKey, or replaces the one already there.
        /// </summary>
        public void SetValue(int nKey, CL_melvoNo clDgmEntry)
        {
            m_DGMsContainer[nKey] = clDgmEntry;
        }

        /// <summary>
        /// Shared by both public Remove overloads. The key is removed from every point and line
        /// that lists it, the figure is flagged deleted and the handle cleared, and the dictionary
        /// entry is removed last; the method returns the result of the dictionary's Remove.
        /// </summary>
        bool Remove(KeyValuePair<int, CL_melvoNo> clDgmEntry, vdDocument VdDocument, CL_obmenoPointContainer clPointsContainer, CL_obmenoLineContainer clLinesContainer)
        {
            foreach (var item in clPointsContainer.PointEntries.Keys)
            {
                CL_obmenoPoint p = clPointsContainer.GetValue(item);
                if (p.KeysOfDedicatedDgms.Contains(clDgmEntry.Key)) { p.KeysOfDedicatedDgms.Remove(clDgmEntry.Key); }
            }

            foreach (var item in clLinesContainer.LineEntries.Keys)
            {
                CL_obmenoLine l = clLinesContainer.GetValue(item);
                if (l.KeysOfDedicatedDgms.Contains(clDgmEntry.Key)) { l.KeysOfDedicatedDgms.Remove(clDgmEntry.Key); }
            }

            if (clDgmEntry.Value.Attributes.m_VdHandle != null)
            {
                VectorDraw.Professional.vdPrimaries.vdFigure clFigure = (VectorDraw.Professional.vdPrimaries.vdFigure)VdDocument.FindFromHandle(clDgmEntry.Value.Attributes.m_VdHandle, typeof(VectorDraw.Professional.vdPrimaries.vdFigure));

                if (clFigure != null)
                {
                    clFigure.Deleted = true;
                    clFigure.Invalidate();
                    clFigure.Update();
                    VdDocument.Redraw(true);
                }

                clDgmEntry.Value.Attributes.m_VdHandle = null;
            }

            return m_DGMsContainer.Remove(clDgmEntry.Key);
        }

        public bool Remove(vdHandle _VdHandle, vdDocument VdDocument, CL_obmenoPointContainer clPointsContainer, CL_obmenoLineContainer clLinesContainer)
        {
            foreach (var item in m_DGMsContainer)
            {
                if (item.Value.Attributes.m_VdHandle == _VdHandle)
                {
                    // Returns at once, so the enumeration does not continue after the dictionary
                    // has changed.
                    return Remove(item, VdDocument, clPointsContainer, clLinesContainer);
                }
            }
            return false;
        }

        public bool Remove(CL_melvoNo clMelvoNo, vdDocument VdDocument, CL_obmenoPointContainer clPointsContainer, CL_obmenoLineContainer clLinesContainer)
        {
            foreach (var item in m_DGMsContainer)
            {
                // Reference comparison: CL_melvoNo defines no equality operator, so only the same
                // instance matches.
                if (item.Value == clMelvoNo)
                {
                    return Remove(item, VdDocument, clPointsContainer, clLinesContainer);
                }
            }
            return false;
        }

        public void Draw(vdDocument clVdDocument, CL_obmenoPointSymbolCollection clPointSymbolCollection, string csApplicationName, string csTheme, CL_obmenoPointsAndLines all)
        {
            //Dictionary<key, Description>
            Dictionary<int, string> toDel = new Dictionary<int, string>();

            // Failing entries are only collected during the loop and removed afterwards, because
            // removing from m_DGMsContainer while enumerating its Keys would make the enumeration
            // throw.
            int nDgmPointCounter = 0;
            foreach (var item in m_DGMsContainer.Keys)
            {
                //index of points or lines matching the dgm
                nDgmPointCounter = all.CountDgmPoints(item);

                CL_melvoNo aDGM = GetValue(item);
                // An entry fails if any coordinate of its point is NaN or if fewer than three
                // items are counted for its key; for example, a point (NaN, NaN, NaN) left from
                // the constructor fails even when ten items are tagged.
                if ((double.IsNaN(aDGM.obmenoPoint.X) || (double.IsNaN(aDGM.obmenoPoint.Y) || (double.IsNaN(aDGM.obmenoPoint.Z) || nDgmPointCounter < 3))))
                {
                    toDel.Add(item, aDGM.Attributes.Description);
                }
                else
                {
                    aDGM.Draw(clVdDocument, clPointSymbolCollection, csApplicationName, csTheme);
                }
            }
            // Thrown only after all other entries have been drawn and the failing ones removed.
            // For example, with keys 1 and 2 where only 2 fails, key 1 is drawn, key 2 is removed,
            // and the message lists key: 2 with its description.
            if (toDel.Count > 0)
            {
                string msg = "The following Dgms could not be drawn:\r\n";
                foreach (var item in toDel)
                {
                    DgmEntries.Remove(item.Key);
                    msg += "key: " + item.Key.ToString() + "; Description: " + item.Value + "\r\n";
                }
                msg += "due to not enough definig points/lines.";
                throw new Exception(msg);
            }
        }

        public void DrawAsNet(vdDocument clVdDocument, CL_obmenoPointsAndLines clPaL)
        {
            //Dictionary<key, Description>
            Dictionary<int, string> toDel = new Dictionary<int, string>();

            // Same selection and removal as Draw; the NaN test uses the point from before this
            // call, because DrawAsNet rebuilds the net afterwards.
            int nDgmPointCounter = 0;
            foreach (var item in m_DGMsContainer.Keys)
            {
                //index of points or lines matching the dgm
                nDgmPointCounter = clPaL.CountDgmPoints(item);

                CL_melvoNo aDGM = GetValue(item);
                if ((double.IsNaN(aDGM.obmenoPoint.X) || (double.IsNaN(aDGM.obmenoPoint.Y) || (double.IsNaN(aDGM.obmenoPoint.Z) || nDgmPointCounter < 3))))
                {
                    toDel.Add(item, aDGM.Attributes.Description);
                }
                else
                {
                    // Each entry is built with a new application object and no save path.
                    aDGM.DrawAsNet(clVdDocument, clPaL, item);
                }
            }
            if (toDel.Count > 0)
            {
                string msg = "The following Dgms could not be drawn:\r\n";
                foreach (var item in toDel)
                {
                    DgmEntries.Remove(item.Key);
                    msg += "key: " + item.Key.ToString() + "; Description: " + item.Value + "\r\n";
                }
                msg += "due to not enough definig points/lines.";
                throw new Exception(msg);
            }
        }
    }
}
