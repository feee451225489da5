/*
 * Builds the block of eight neighbouring grid cells around one centre cell and turns it into
 * corner values and derivatives that are passed to Bicu.bcucof. Neighbours are found by asking
 * clGridAll.FindCell about points half a grid spacing beyond each edge and corner of the centre
 * cell. clGridAll.Init must run first, since it loads the grid and sets the spacing that
 * Initialize copies into the static distX and distY. Complete3x3Grid only reports whether all
 * eight neighbours exist, while the Cell constructor also computes the derivatives and hands them
 * on.
 */
using System.Collections.Generic;

namespace MinoTra
{
   internal class clGrid
    {
       #region Klassvariabler

       /// <summary>
       /// The lookup object belongs to each instance, but the grid data and spacing it searches are
       /// static in clGridAll, so every instance searches the same grid.
       /// </summary>
       clGridAll GridAll = new clGridAll();

       static double distX = 0;
       static double distY = 0;

       #endregion
       
       #region Properties
        
        public double DistXmean
        {
            get { return distX; }
        }
        public double DistYmean
        {
            get { return distY; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// clGridAll.Init calls this with the table's mean spacing; the values then hold for all
        /// instances until the next call.
        /// </summary>
        public static void Initialize(double xDist, double yDist)
        {
            distX = xDist;
            distY = yDist;
        }

        /// <summary>
        /// Looks up each neighbour of a copy of cellP and stores it in the instance fields. Returns
        /// false if any neighbour comes back as FindCell's all-zero "not found" cell, judged by the
        /// x of its four corners only. Example with spacing 10 and a centre cell spanning x and y
        /// from 10 to 20: the left probe is at (5, 15) and the top-right probe at (25, 25).
        /// </summary>
        public bool Complete3x3Grid(Cell cellP)
        {
            bool isEdgeCell = false;
            bool found = false;

            CM = cellP.Clone();

            CL = GridAll.FindCell(CM.BL.x - distX / 2, CM.BL.y + distY / 2, ref isEdgeCell, ref found);
            CR = GridAll.FindCell(CM.BR.x + distX / 2, CM.BR.y + distY / 2, ref isEdgeCell, ref found);
            CB = GridAll.FindCell(CM.BL.x + distX / 2, CM.BL.y - distY / 2, ref isEdgeCell, ref found);
            CT = GridAll.FindCell(CM.TL.x + distX / 2, CM.TL.y + distY / 2, ref isEdgeCell, ref found);
            CLT = GridAll.FindCell(CM.TL.x - distX / 2, CM.TL.y + distY / 2, ref isEdgeCell, ref found);
            CLB = GridAll.FindCell(CM.BL.x - distX / 2, CM.BL.y - distY / 2, ref isEdgeCell, ref found);
            CRT = GridAll.FindCell(CM.TR.x + distX / 2, CM.TR.y + distY / 2, ref isEdgeCell, ref found);
            CRB = GridAll.FindCell(CM.BR.x + distX / 2, CM.BR.y - distY / 2, ref isEdgeCell, ref found);

            List<Cell> cellList = new List<Cell>();

            cellList.Add(CL);
            cellList.Add(CB);
            cellList.Add(CR);
            cellList.Add(CT);
            cellList.Add(CLT);
            cellList.Add(CLB);
            cellList.Add(CRT);
            cellList.Add(CRB);

            foreach(Cell celli in cellList)
            {
                if ((celli.TR.x == 0) && (celli.BR.x == 0) && (celli.BL.x == 0) && (celli.TL.x == 0))
                    return false;
            }
            return true;
        }
        
        #endregion

        #region Constructors

        public clGrid()
        {
        }

        public clGrid(Cell cell)
        {
            bool isEdgeCell = false;
            bool found = false;

            CM = cell.Clone();

            // distX and distY are the grid spacing shared from clGridAll.Init, so each probe lands
            // inside a neighbouring cell, as in Complete3x3Grid.
            CL = GridAll.FindCell(CM.BL.x - distX / 2, CM.BL.y + distY / 2, ref isEdgeCell, ref found);
            CR = GridAll.FindCell(CM.BR.x + distX / 2, CM.BR.y + distY / 2, ref isEdgeCell, ref found);
            CB = GridAll.FindCell(CM.BL.x + distX / 2, CM.BL.y - distY / 2, ref isEdgeCell, ref found);
            CT = GridAll.FindCell(CM.TL.x + distX / 2, CM.TL.y + distY / 2, ref isEdgeCell, ref found);
            CLT = GridAll.FindCell(CM.TL.x - distX / 2, CM.TL.y + distY / 2, ref isEdgeCell, ref found);
            CLB = GridAll.FindCell(CM.BL.x - distX / 2, CM.BL.y - distY / 2, ref isEdgeCell, ref found);
            CRT = GridAll.FindCell(CM.TR.x + distX / 2, CM.TR.y + distY / 2, ref isEdgeCell, ref found);
            CRB = GridAll.FindCell(CM.BR.x + distX / 2, CM.BR.y - distY / 2, ref isEdgeCell, ref found);

            // ComputeDerivatives has to run after all eight neighbours are set, because every
            // difference reads them, and before bcucof, which receives the four arrays it fills.
            ComputeDerivatives();
            Bicu.Init(CM.BL.x, CM.BL.y);
            Bicu.bcucof(values, derivativesX, derivativesY, derivativesXY, distX, distY);
        }
        
        #endregion

        #region Private variables

        /// <summary>
        /// CM holds the centre cell. Each other field holds the cell found by its own probe, for
        /// example CL from the probe left of the bottom-left corner and CRT from the probe above
        /// and right of the top-right corner.
        /// </summary>
        Cell CL = new Cell();
        Cell CM = new Cell();
        Cell CR = new Cell();
        Cell CT = new Cell();
        Cell CB = new Cell();

        Cell CLT = new Cell();
        Cell CLB = new Cell();
        Cell CRT = new Cell();
        Cell CRB = new Cell();

        /// <summary>
        /// Indexed by centre-cell corner: 0 is BL, 1 is BR, 2 is TR and 3 is TL.
        /// </summary>
        double[] values = new double[4];
        double[] derivativesX = new double[4];
        double[] derivativesY = new double[4];
        double[] derivativesXY = new double[4];

        #endregion

        #region Private methods

        /// <summary>
        /// At each centre corner, the x and y derivatives are central differences between the nodes
        /// one spacing on either side, divided by the actual coordinate gap of two spacings. The
        /// cross derivative combines the four diagonal nodes over the product of both gaps.
        /// Example: with CL.BL at x=0, u=3 and CM.BR at x=20, u=5, derivativesX[0] = (3-5)/(0-20) =
        /// 0.1.
        /// </summary>
        private void ComputeDerivatives()
        {
            values[0] = CM.BL.u;
            derivativesX[0] = (CL.BL.u - CM.BR.u) / (CL.BL.x - CM.BR.x);
            derivativesY[0] = (CM.TL.u - CB.BL.u) / (CM.TL.y - CB.BL.y);
            // Cross term at BL: the up-right node (CM.TR) minus the down-right node (CB.BR) minus
            // the up-left node (CL.TL) plus the down-left node (CLB.BL).
            derivativesXY[0] = (CM.TR.u - CB.BR.u - CL.TL.u + CLB.BL.u) / ((CM.BR.x - CL.BL.x) * (CM.TL.y - CB.BL.y));

            values[1] = CM.BR.u;
            derivativesX[1] = (CR.BR.u - CM.BL.u) / (CR.BR.x - CM.BL.x); 
            derivativesY[1] = (CM.TR.u - CB.BR.u) / (CM.TR.y - CB.BR.y);
            derivativesXY[1] = (CR.TR.u - CRB.BR.u - CM.TL.u + CB.BL.u) / ((CR.BR.x - CM.BL.x) * (CM.TR.y - CB.BR.y));

            values[2] = CM.TR.u;
            derivativesX[2] = (CR.TR.u - CM.TL.u) / (CR.TR.x - CM.TL.x);
            derivativesY[2] = (CT.TR.u - CM.BR.u) / (CT.TR.y - CM.BR.y);
            derivativesXY[2] = ( CRT.TR.u - CR.BR.u-CT.TL.u + CM.BL.u) / ( (CR.TR.x-CM.TL.x)*(CT.TR.y-CM.BR.y) );

            values[3] = CM.TL.u;
            derivativesX[3] = (CM.TR.u - CL.TL.u) / (CM.TR.x - CL.TL.x);
            derivativesY[3] = (CT.TL.u - CM.BL.u) / (CT.TL.y - CM.BL.y);
            derivativesXY[3] = (CT.TR.u - CM.BR.u - CLT.TL.u + CL.BL.u) / ((CM.TR.x - CL.TL.x) * (CT.TL.y - CM.BL.y));
        }
        
        #endregion
    }
}
