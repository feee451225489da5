/*
 * Stores lines under int keys that NewKey gives out from a counter that only grows. Lines can be
 * found by key, by the handle of their drawn entity, or by the handle of one of their control
 * points. Removing a line deletes its drawn entity and all its control points before the
 * dictionary entry goes. The batch draw and drop methods walk every key and hand the work to each
 * CL_obmenoLine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using aldenor.GEO;
using aldenor.VDRAW;
using obmeno.Util;

namespace obmeno.PaL
{
    [Serializable()]
    public class CL_obmenoLineContainer
    {
        /// <summary>
        /// NewKey raises this counter before returning it, so a new container gives 1, 2, 3 and so
        /// on. SetValue does not change the counter.
        /// </summary>
        private int m_nMaxKey = 0;

        public CL_obmenoLineContainer()
        {
        }

        // Dictionary:
        private SerializableDictionary<int, CL_obmenoLine> m_LinesContainer = new SerializableDictionary<int, CL_obmenoLine>();
        public SerializableDictionary<int, CL_obmenoLine> LineEntries { get { return m_LinesContainer; } 
                                                                     set { m_LinesContainer = value; } }
        public int MaxKey { get { return m_nMaxKey; } set { m_nMaxKey = value; } }
        public int NewKey { get { return ++m_nMaxKey; } }

        /// <summary>
        /// Adds up the vertex counts of all lines that list nDgmKey. Lines with 4 and 6 vertices
        /// give 10. A key listed twice on one line still counts that line once.
        /// </summary>
        public int CountDgmPoints(int nDgmKey)
        {
            int nCount = 0;
            foreach (KeyValuePair<int, CL_obmenoLine> entry in m_LinesContainer)
            {
                if (entry.Value.KeysOfDedicatedDgms.Contains(nDgmKey))
                    nCount += entry.Value.Polyline.Count;
            }
            return nCount;
        }

        public int CountDgmLines(int nDgmKey)
        {
            int nCount = 0;
            foreach (KeyValuePair<int, CL_obmenoLine> entry in m_LinesContainer)
            {
                if (entry.Value.KeysOfDedicatedDgms.Contains(nDgmKey))
                    nCount++;
            }
            return nCount;
        }

        /// <summary>
        /// Scans the entries one by one and returns null when no key matches.
        /// </summary>
        public CL_obmenoLine GetValue(int nKey)
        {
            foreach (KeyValuePair<int, CL_obmenoLine> entry in m_LinesContainer)
            {
                if (entry.Key.Equals(nKey))
                    return entry.Value;
            }
            return null;
        }

        /// <summary>
        /// The line's own handle is checked before its control point handles, so the handle of a
        /// sphere also finds its line.
        /// </summary>
        public CL_obmenoLine GetValue(vdHandle _VdHandle)
        {
            foreach (KeyValuePair<int, CL_obmenoLine> entry in m_LinesContainer)
            {
                if (entry.Value.Attributes.m_VdHandle == _VdHandle)
                    return entry.Value;

                foreach (KeyValuePair<int, CL_obmenoPoint> hmTemp in entry.Value.ControlPoints.PointEntries)
                {
                    if (hmTemp.Value.Attributes.m_VdHandle == _VdHandle)
                        return entry.Value;
                }

            }
            return null;
        }

        /// <summary>
        /// Returns -1 when nothing matches. Unlike GetValue(vdHandle), control point handles are
        /// not checked here.
        /// </summary>
        public int GetKey(vdHandle _VdHandle)
        {
            foreach (KeyValuePair<int, CL_obmenoLine> entry in m_LinesContainer)
            {
                if (entry.Value.Attributes.m_VdHandle == _VdHandle)
                    return entry.Key;
            }
            return -1;
        }

        public void SetValue(int nKey, CL_obmenoLine clLineEntry)
        {
            m_LinesContainer[nKey] = clLineEntry;
        }

        /// <summary>
        /// Only swaps in the new polyline object. The control points, the attributes and the drawn
        /// entity stay as they were.
        /// </summary>
        public bool Set(vdHandle _VdHandle, PolyLine3D clPolyLine)
        {
            CL_obmenoLine clLineEntry = GetValue(_VdHandle);
            if (clLineEntry == null)
                return false;
            clLineEntry.Polyline = clPolyLine;
            
            return true;
        }

        private bool Remove(KeyValuePair<int, CL_obmenoLine> clLineEntry, vdDocument VdDocument)
        {
            if (clLineEntry.Value.Attributes.m_VdHandle != null)
            {
                vdFigure clVdFigure = (vdFigure)VdDocument.FindFromHandle(clLineEntry.Value.Attributes.m_VdHandle,
                                                                  typeof(vdFigure));
                if (clVdFigure != null)
                {
                    clVdFigure.Deleted = true;
                    clVdFigure.Update();
                    clVdFigure.Invalidate();
                    VdDocument.Redraw(true);
                }
            }
            // Always takes the first entry until none are left. The loop ends only because each
            // ControlPoints.Remove call takes its entry out of PointEntries.
            while (clLineEntry.Value.ControlPoints.PointEntries.Count > 0)
            {
                KeyValuePair<int, CL_obmenoPoint> entry = clLineEntry.Value.ControlPoints.PointEntries.ElementAt(0);
                CL_obmenoPoint clPointEntry = entry.Value;
                clLineEntry.Value.ControlPoints.Remove(clPointEntry, VdDocument);
            }
            return m_LinesContainer.Remove(clLineEntry.Key);
        }

        public bool Remove(vdHandle _VdHandle, vdDocument VdDocument)
        {
            foreach (KeyValuePair<int, CL_obmenoLine> entry in m_LinesContainer)
            {
                if (entry.Value.Attributes.m_VdHandle == _VdHandle)
                {
                    // Returning right after the removal means the foreach does not step on, so the
                    // changed dictionary is not read again.
                    return Remove(entry, VdDocument);
                }
            }
            return false;
        }

        public bool Remove(CL_obmenoLine clObmenoLine, vdDocument VdDocument)
        {
            foreach (KeyValuePair<int, CL_obmenoLine> entry in m_LinesContainer)
            {
                if (entry.Value == clObmenoLine)
                {
                    return Remove(entry, VdDocument);
                }
            }
            return false;
        }
        
        public void Draw(vdDocument clVdDocument, string csApplicationName, string csTheme)
        {
            // The keys are copied with ToList so that entries can be removed during the loop. A
            // key whose value is null is removed by searching a copy of the entries for a null
            // value.
            foreach (int nKey in m_LinesContainer.Keys.ToList())
            {
                CL_obmenoLine clLine = GetValue(nKey);
                if (clLine == null)
                {
                    foreach (KeyValuePair<int, CL_obmenoLine> entry in m_LinesContainer.ToList())
                    {
                        if (entry.Value == clLine)
                            m_LinesContainer.Remove(entry.Key);
                    }
                    continue;
                }
                clLine.Draw(clVdDocument, csApplicationName, csTheme);
            }
        }

        /// <summary>
        /// Also adds the point number of every control point to clPointManager.m_UsedPointNo, once
        /// each, so numbers already used by line points are known there.
        /// </summary>
        public void Draw(vdDocument clVdDocument, CL_obmenoPointManager clPointManager,
                         string csApplicationName, string csTheme)
        {
            foreach (int nKey in m_LinesContainer.Keys)
            {
                CL_obmenoLine clLine = GetValue(nKey);
                clLine.Draw(clVdDocument, csApplicationName, csTheme);
                if(clPointManager != null)
                {
                    foreach (int nPointKey in clLine.ControlPoints.PointEntries.Keys)
                    {
                        CL_obmenoPoint clObmenoPoint = clLine.ControlPoints.GetValue(nPointKey);
                        if (!clPointManager.m_UsedPointNo.Contains(clObmenoPoint.Attributes.PointNo))
                            clPointManager.m_UsedPointNo.Add(clObmenoPoint.Attributes.PointNo);
                    }
                }
            }
        }

        public void DrawAllMeasuredPoints(vdDocument clVdDocument, string csApplicationName, string csTheme)
        {
            foreach (int nKey in m_LinesContainer.Keys)
            {
                CL_obmenoLine clLine = GetValue(nKey);
                clLine.DrawAllMeasuredPoints(clVdDocument, csApplicationName, csTheme);
            }
        }

        public void DropAllMeasuredPoints(vdDocument clVdDocument)
        {
            foreach (int nKey in m_LinesContainer.Keys)
            {
                CL_obmenoLine clLine = GetValue(nKey);
                clLine.DropAllMeasuredPoints(clVdDocument);
            }
        }

        public void DrawAllAreas(vdDocument clVdDocument)
        {
            foreach (int nKey in m_LinesContainer.Keys)
            {
                CL_obmenoLine clLine = GetValue(nKey);
                clLine.DrawAreas(clVdDocument);
            }
        }

        public void DropAllAreas(vdDocument clVdDocument)
        {
            foreach (int nKey in m_LinesContainer.Keys)
            {
                CL_obmenoLine clLine = GetValue(nKey);
                clLine.DropAreas(clVdDocument);
            }
        }

        /// <summary>
        /// Each line itself skips non-areas and lines without a handle, so only areas change.
        /// </summary>
        public void ChangeAlphaBlendingAllAreas(vdDocument clVdDocument, byte byteNewAlphabenlending)
        {
            foreach (int nKey in m_LinesContainer.Keys)
            {
                CL_obmenoLine clLine = GetValue(nKey);
                clLine.ChangeAphaBlendingOfArea(clVdDocument, byteNewAlphabenlending);
            }
        }

        public void ResetAlphaBlendingAllAreas(vdDocument clVdDocument)
        {
            foreach (int nKey in m_LinesContainer.Keys)
            {
                CL_obmenoLine clLine = GetValue(nKey);
                clLine.ResetAphaBlendingOfArea(clVdDocument);
            }
        }
        
    }//class CL_obmenoLineContainer
}//namespace obmeno.PaL
