/*
 * Loads the undulation grid from Global.TransformationTable7H and finds the four grid nodes that
 * enclose a given point. Init stores each node in a dictionary, builds sorted lists of the
 * distinct x and y coordinates, tracks the extents, and passes the table's mean spacing on to
 * clGrid. That state is static, so Init on any instance serves every instance and must run before
 * FindCell. FindCell handles points within one spacing of the boundary through the coordinate
 * lists and all others through a search of the node list, and both paths accept a cell only if
 * CheckBaseRectangle passes. GridPointComparer defines the order those node searches assume.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace MinoTra
{
    public class clGridAll
    {
        #region Klassvariabler

       /// <summary>
       /// Node u values keyed by position, filled by Init.
       /// </summary>
       static Dictionary<PointDouble, double> GridDict = new Dictionary<PointDouble, double>();
       /// <summary>
       /// Distinct node coordinates, sorted ascending by Init, so List.BinarySearch on them returns
       /// a coordinate's column or row index.
       /// </summary>
       static List<double> GridXlist = new List<double>();
       static List<double> GridYlist = new List<double>();
        clGrid Grid;

        static double distX = 0;
        static double distY = 0;
        /// <summary>
        /// Extents start at 100000 for the minima and 0 for the maxima, and Init only widens them.
        /// FindCell uses the x and y extents as the outer bound and, shrunk by one spacing, as the
        /// edge band.
        /// </summary>
        static double minU = 100000;
        static double maxU = 0;
        static double minX = 100000;
        static double maxX = 0;
        static double minY = 100000;
        static double maxY = 0;

        #endregion

        #region Methods
        #region Initialize Grid

        /// <summary>
        /// Clears the lists and the dictionary, then rebuilds them from the table. If the table is
        /// null, they stay empty and the spacing is left unchanged.
        /// </summary>
        public void Init()
        {
            GridDict.Clear();
            GridXlist.Clear();
            GridYlist.Clear();

            if (Global.TransformationTable7H != null)
            {
                for (int i = 0; i < Global.TransformationTable7H.GridPoints.Count; i++)
                {
                    double x = Global.TransformationTable7H.GridPoints[i].x;
                    double y = Global.TransformationTable7H.GridPoints[i].y;
                    double u = Global.TransformationTable7H.GridPoints[i].u;

                    GridDict.Add(new PointDouble { X = x, Y = y }, u);
                    // Contains is a linear scan, so each column and row value is added only once.
                    if (!GridXlist.Contains(x))
                        GridXlist.Add(x);
                    if (!GridYlist.Contains(y))
                        GridYlist.Add(y);
                    minU = u < minU ? u : minU;
                    maxU = u > maxU ? u : maxU;
                    minX = x < minX ? x : minX;
                    maxX = x > maxX ? x : maxX;
                    minY = y < minY ? y : minY;
                    maxY = y > maxY ? y : maxY;
                }
                // The BinarySearch calls in FindCell depend on this ascending sort.
                GridXlist.Sort();
                GridYlist.Sort();

                distX = Global.TransformationTable7H.DistXmean;
                distY = Global.TransformationTable7H.DistYmean;

                clGrid.Initialize(distX, distY);
            }
        }

        #endregion

        /// <summary>
        /// Returns the four corners of the cell around (xp, yp). When nothing fits, it returns a
        /// cell whose corners are all (0, 0, 0), and found stays false. isEdgeCell tells which
        /// search path ran. Needs Global.TransformationTable7H to be set.
        /// </summary>
        public Cell FindCell(double xp, double yp, ref bool isEdgeCell, ref bool found)
        {
            List<Point3DUndul> GridPoints = Global.TransformationTable7H.GridPoints;
            found = false;
            isEdgeCell = false;
            Point3DUndul BL = new Point3DUndul { x = 0, y = 0, u=0 };
            Point3DUndul BR = new Point3DUndul { x = 0, y = 0, u = 0 };
            Point3DUndul TL = new Point3DUndul { x = 0, y = 0, u = 0 };
            Point3DUndul TR = new Point3DUndul { x = 0, y = 0, u = 0 };

            int index = 0;

            if (xp < minX || xp > maxX || yp < minY || yp > maxY)
            {
                found = false;
                return new Cell(BL, BR, TR, TL);
            }

            // Within one spacing of any side. Example with x nodes 0, 10, …, 40 and distX 10: xp =
            // 5 is below 10 and takes this path, while xp = 13 does not.
            if (xp < minX + distX || xp > maxX - distX || yp < minY + distY || yp > maxY - distY)
            {
                isEdgeCell = true;
                int index1 = 0;
                // The complement of a miss is the index of the first column above xp.
                index = GridXlist.BinarySearch(xp);
                if (index < 0)
                    index = ~index;
                int index2 = GridYlist.BinarySearch(yp);
                if (index2 < 0)
                    index2 = ~index2;
                // Stepping back gives the column or row at or below the point, with clamping to 0
                // at the low end. An exact hit is stepped back too, so a point lying on a line
                // takes the cell below or to the left of it.
                index--;
                index2--;

                if (index2 == -1)
                    index2 = 0;
                if (index == -1)
                    index = 0;
                // Example with nodes every 10 from 0 to 40 and the point (5, 25): the column index
                // becomes 0 and the row index 2, so BL is (0, 20), BR is (10, 20), TR is (10, 30)
                // and TL is (0, 30).
                BL = new Point3DUndul {x = GridXlist[index], y = GridYlist[index2], u=0};
               
                // Each corner is replaced by the stored node at the comparer's insertion point,
                // which is the matching node when one exists. An insertion point past the end
                // returns the zero cell.
                index1 = GridPoints.BinarySearch(new Point3DUndul { x = BL.x, y = BL.y, u = 0 }, new GridPointComparer());
                if (index1 < 0)
                    index1 = ~index1;
                if (index1 < GridPoints.Count)
                {
                    BL = GridPoints[index1];
                }
                else
                    return new Cell(new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 }); ;

                BR = new Point3DUndul { x = GridXlist[index + 1], y = GridYlist[index2], u = 0 };
                index1 = GridPoints.BinarySearch(new Point3DUndul { x = BR.x, y = BR.y, u = 0 }, new GridPointComparer());
                if (index1 < 0)
                    index1 = ~index1;
                if (index1 < GridPoints.Count)
                {
                    BR = GridPoints[index1];
                }
                else
                    return new Cell(new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 }); ;

                TR = new Point3DUndul { x = GridXlist[index + 1], y = GridYlist[index2 + 1], u = 0 };
                index1 = GridPoints.BinarySearch(new Point3DUndul { x = TR.x, y = TR.y, u = 0 }, new GridPointComparer());
                if (index1 < 0)
                    index1 = ~index1;
                if (index1 < GridPoints.Count)
                {
                    TR = GridPoints[index1];
                }
                else
                    return new Cell(new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 }); ;

                TL = new Point3DUndul { x = GridXlist[index], y = GridYlist[index2 + 1], u = 0 };
                index1 = GridPoints.BinarySearch(new Point3DUndul { x = TL.x, y = TL.y, u = 0 }, new GridPointComparer());
                if (index1 < 0)
                    index1 = ~index1;
                if (index1 < GridPoints.Count)
                {
                    TL = GridPoints[index1];
                }
                else
                    return new Cell(new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 }); ;

                if (CheckBaseRectangle(BL, BR, TR, TL))
                {
                    found = true;
                    return new Cell(BL, BR, TR, TL);
                }

                return new Cell(new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 }); ;

            }
            else
            {
                isEdgeCell = false;
                // GridPoints must be sorted by GridPointComparer, which puts x descending and then
                // y ascending. The complement of a miss is the first node after (xp, yp) in that
                // order: either the node in column xp with the next y at or above yp, or a node in
                // the nearest column with smaller x. A result past the end is clamped to the last
                // node.
                index = GridPoints.BinarySearch(new Point3DUndul { x = xp, y = yp, u = 0 }, new GridPointComparer());

                if (index < 0)
                { // Ikke funnet eksakt match
                    index = ~index;
                }

                if (index == GridPoints.Count)
                    index--;

                Point3DUndul NYtestP = GridPoints[index];

                // If the search landed in another column, that column is searched again at yp, so
                // NYtestP becomes its node with the smallest y at or above yp, the cell's top-left
                // corner. Example with nodes every 10: (13, 17) first lands on (10, 0), and the
                // second search gives (10, 20).
                if (NYtestP.x != xp)
                {
                    index = GridPoints.BinarySearch(new Point3DUndul { x = NYtestP.x, y = yp, u = 0 }, new GridPointComparer());
                    if (index < 0)
                    { // Ikke funnet eksakt match
                        index = ~index;
                    }
                    if (index == GridPoints.Count)
                        index--;

                    NYtestP = GridPoints[index];
                }

                // These are the column to the right of NYtestP and the row below it. At the last
                // column or first row the index is clamped, and the corner is later moved one
                // spacing outward. For (10, 20), the column is 20 and the row is 10.
                int index1 = GridXlist.BinarySearch(NYtestP.x) + 1;
                int index1NyA = (index1 == GridXlist.Count ? GridXlist.Count - 1 : index1);

                int index2 = GridYlist.BinarySearch(NYtestP.y) - 1;
                int index2NyA = (index2 == -1 ? 0 : index2);

                // If NYtestP.y is not among the rows, index2 is below -1, the indexer throws, and
                // the catch falls back to NYtestP's own row.
                try
                {
                    BL = new Point3DUndul { x = NYtestP.x, y = GridYlist[index2NyA], u = 0 };
                }
                catch
                {
                    BL = new Point3DUndul { x = NYtestP.x, y = NYtestP.y, u = 0 };
                }

                // A BL that is not a stored node keeps u = 0 and is moved down one spacing. A
                // stored node is taken from the list and is also moved down when index2 was -1,
                // which extends the cell below the first row.
                index = GridPoints.BinarySearch(BL, new GridPointComparer());
                if (index <= -1)
                {
                    BL.y -= distY;
                }
                else
                {
                    BL = GridPoints[index];
                    if (index2 == -1)
                    {
                        BL.y -= distY;
                    }
                }

                try
                {
                    BR = new Point3DUndul { x = GridXlist[index1NyA], y = GridYlist[index2NyA], u = 0 };
                }
                catch
                {
                    BR = new Point3DUndul { x = GridXlist[index1NyA], y = NYtestP.y, u = 0 };
                }
                index = GridPoints.BinarySearch(BR, new GridPointComparer());
                if (index <= -1)
                {
                    BR.y -= distY;
                }
                else
                {
                    BR = GridPoints[index];
                    if (index2 == -1)
                    {
                        BR.y -= distY;
                    }
                    // At the last column, BR is moved one spacing to the right.
                    if (index1 == GridXlist.Count)
                        BR.x += distX;
                }

                // Local TL sits at the next column in NYtestP's row, the cell's top-right
                // position. If the search misses, the negative index makes the indexer throw, and
                // the catch builds the point from BR's x and NYtestP's y.
                TL = new Point3DUndul { x = 0, y = 0, u = 0 };
                try
                {
                    TL = new Point3DUndul { x = GridXlist[index1NyA], y = NYtestP.y, u = 0 };
                    index = GridPoints.BinarySearch(TL, new GridPointComparer());
                    TL = GridPoints[index];
                    if (index1 == GridXlist.Count)
                        TL.x += distX;
                }
                catch
                {
                    TL = new Point3DUndul { x = BR.x, y = NYtestP.y, u = 0};
                }

                // The corners go to Cell as BL, BR, the next-column node held in TL, and then
                // NYtestP, the same slots the edge path fills with BL, BR, TR and TL. For (13, 17)
                // they are (10,10), (20,10), (20,20) and (10,20).
                if (CheckBaseRectangle(BL, BR, TL, NYtestP))
                {
                    found = true;
                    return new Cell(BL, BR, TL, NYtestP);
                }
                else
                {
                    return new Cell(new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 }, new Point3DUndul { x = 0, y = 0, u = 0 });
                }
            } 
        }

        /// <summary>
        /// Counts how often each x and each y value occurs among the four points. It checks these
        /// counts only, not which point carries which value. Example: (0,0), (10,0), (10,10),
        /// (0,10) passes, while the all-zero cell fails because it has only one distinct x.
        /// </summary>
        private bool CheckBaseRectangle(Point3DUndul p1, Point3DUndul p2, Point3DUndul p3, Point3DUndul p4)
        {
            Dictionary<double, int> Xlist = new Dictionary<double, int>();
            Dictionary<double, int> Ylist = new Dictionary<double, int>();

            List<Point3DUndul> tl = new List<Point3DUndul>();

            tl.Add(p1);
            tl.Add(p2);
            tl.Add(p3);
            tl.Add(p4);

            foreach (Point3DUndul p in tl)
            {
                if (Xlist.ContainsKey(p.x))
                    Xlist[p.x]++;
                else
                    Xlist.Add(p.x, 1);

                if (Ylist.ContainsKey(p.y))
                    Ylist[p.y]++;
                else
                    Ylist.Add(p.y, 1);
            }

            if ((Xlist.Count != 2) || (Ylist.Count != 2))
                return false;
            else
            {   // Ser j om det er 2 av hvt une punkt i basisrektangelet
                // With two distinct values among four points, a count above 2 means a 3+1 split,
                // which is rejected; only a 2+2 split passes.
                foreach (KeyValuePair<double, int> kv in Xlist)
                {
                    if (kv.Value > 2)
                        return false;
                }
                foreach (KeyValuePair<double, int> kv in Ylist)
                {
                    if (kv.Value > 2)
                        return false;
                }

            }
            return true;
        }

        #endregion Methods

        /// <summary>
        /// Supplies TransformationTable7H to Init and FindCell; each clGridAll instance creates its
        /// own clGlobal.
        /// </summary>
        clGlobal Global = new clGlobal();
    }

    /// <summary>
    /// The x comparison is negated, so x sorts descending and equal x values fall through to y
    /// ascending. List.BinarySearch with this comparer gives correct results only on a list sorted
    /// the same way.
    /// </summary>
    public class GridPointComparer : IComparer<Point3DUndul>
    {
        // x followed by y
        public int Compare(Point3DUndul p1, Point3DUndul p2)
        {
            if (p1.x.CompareTo(p2.x) == 0)
            {
                return p1.y.CompareTo(p2.y);
            }
            else
                return -p1.x.CompareTo(p2.x);
        }
    }
}
