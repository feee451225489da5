/*
 * Keeps two most-recently-used lists of up to nine symbol names, one for points and one for lines,
 * built the same way. The public List is the stored form, while a private LinkedList is the
 * working list that SetToList updates. getList has to run before SetToList, since SetToList
 * rebuilds the stored list from the working list alone; without it, a loaded stored list would
 * shrink to the one new entry.
 */
using System.Collections.Generic;

namespace BrilaZa
{
    public class CL_LastSymbol
    {
        /// <summary>
        /// Neither property is set here, so both are null until a caller assigns them.
        /// </summary>
        public CL_LastPointSymbol PointSymbol { get; set; }
        public CL_LastLineSymbol LineSymbol { get; set; }
    }

    /*----------------------------------------------------------------------------------------------------------------------------------------------*/
    public class CL_LastPointSymbol
    {
        private LinkedList<string> PointList;

        public List<string> LastPointSymbol { get; set; }

        public CL_LastPointSymbol()
        {
            LastPointSymbol = new List<string>();
            PointList = new LinkedList<string>();
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public LinkedList<string> getList_LastPointSymbol()
        {
            // Rebuilt from the stored list with AddLast, which keeps the order; at most nine
            // entries are taken.
            PointList.Clear();

            foreach (string csSymbol in LastPointSymbol)
            {
                if (PointList.Count < 9)
                    PointList.AddLast(csSymbol);
            }

            // The caller gets the working list itself, so changes to it show up in later SetToList
            // calls.
            return PointList;
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public void SetToList(string PointSym)
        {
            // A symbol already present is taken out first, so it appears once and moves to the
            // front.
            if (PointList.Contains(PointSym))
                PointList.Remove(PointSym);

            PointList.AddFirst(PointSym);

            // Example: with nine entries a to i and a new j, AddFirst gives ten and RemoveLast
            // drops i, the oldest; choosing e instead just moves e to the front.
            if (PointList.Count > 9)
                PointList.RemoveLast();

            LastPointSymbol.Clear();

            // The stored list takes the working order, newest first, which a later getList keeps.
            foreach (string csSymbol in PointList)
            {
                if (LastPointSymbol.Count < 9)
                    LastPointSymbol.Add(csSymbol);
            }
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public CL_LastPointSymbol Clone()
        {
            // Only the stored list is copied; the clone's working list stays empty until its
            // getList runs.
            CL_LastPointSymbol clone = new CL_LastPointSymbol();

            foreach (string csSymbol in LastPointSymbol)
            {
                clone.LastPointSymbol.Add(csSymbol);
            }

            return clone;
        }
    }

    /*----------------------------------------------------------------------------------------------------------------------------------------------*/
    public class CL_LastLineSymbol
    {
        private LinkedList<string> LineList;

        public List<string> LastLineSymbol { get; set; }

        public CL_LastLineSymbol()
        {
            LastLineSymbol = new List<string>();
            LineList = new LinkedList<string>();
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public LinkedList<string> getList_LastLineSymbol()
        {
            // AddLast keeps the stored order; at most nine entries are kept.
            LineList.Clear();

            foreach (string csSymbol in LastLineSymbol)
            {
                if (LineList.Count < 9)
                    LineList.AddLast(csSymbol);
            }

            return LineList;
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public void SetToList(string LineSym)
        {
            // Works like the point version: remove a duplicate, put the symbol first, drop the
            // oldest beyond nine, then copy back into the stored list.
            if (LineList.Contains(LineSym))
                LineList.Remove(LineSym);

            LineList.AddFirst(LineSym);

            if (LineList.Count > 9)
                LineList.RemoveLast();

            LastLineSymbol.Clear();

            foreach (string csSymbol in LineList)
            {
                if (LastLineSymbol.Count < 9)
                    LastLineSymbol.Add(csSymbol);
            }
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public CL_LastLineSymbol Clone()
        {
            // As with points, only the stored list is copied into the clone.
            CL_LastLineSymbol clone = new CL_LastLineSymbol();

            foreach (string csSymbol in LastLineSymbol)
            {
                clone.LastLineSymbol.Add(csSymbol);
            }

            return clone;
        }
    }
}
