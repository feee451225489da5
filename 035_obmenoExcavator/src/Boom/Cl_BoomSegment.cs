/*
 * Models one straight boom segment between two bolts: Initialize picks the block file and
 * dimensions, CalcBoomSegment turns the incoming bolt into the outgoing bolt, and Insert draws the
 * block at that pose. Bolt_1 and Bolt_2 are written by the calculation and read by Insert and by
 * the bolt marker spheres, so Calculate must run before Insert or Update for the drawing to sit at
 * the current pose. Drawn entities are tracked in m_vd_Ents and by handles, and Update runs Delete
 * before drawing again.
 */
using aldenor.GEO;
using obmeno.Util;
using System;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using obmeno.SelectedObjects.View;

namespace obmeno.Excavator.Boom
{
    /// <summary>
    /// None selects no block file; Mono and Normal select the two paths given to the constructor.
    /// </summary>
    public enum eBoomSegmentType
    {
        None = 0,
        Mono,
        Normal
    }

    public class Cl_BoomSegment : IBoomSegment
    {
        #region Fields

        /// <summary>
        /// Sizes for the block insert and for the offset from Bolt_1 to Bolt_2; set in Initialize.
        /// </summary>
        internal CL_BoomSegmentDimensions m_cl_BlockBoomDimensions;

        private vdDocument m_vd_Document = null;

        /// <summary>
        /// Full paths built in the constructor; the BoomSegmentType setter copies one of them into
        /// m_cs_BlockBoomSegment.
        /// </summary>
        private string m_cs_BlockBoomSegment_Mono = string.Empty;
        private string m_cs_BlockBoomSegment_Normal = string.Empty;

        /// <summary>
        /// Block path that Insert actually uses; empty when the type is None.
        /// </summary>
        internal string m_cs_BlockBoomSegment = string.Empty;
        /// <summary>
        /// Layer shared by the inserted block and both bolt spheres.
        /// </summary>
        internal string m_cs_LayerName = "OBMENO-Maschine-Excavator-Boom";

        internal eBoomSegmentType m_e_BoomSegmentType = eBoomSegmentType.None;

        internal Cl_Bolt m_Bolt_1 = null;
        internal Cl_Bolt m_Bolt_2 = null;

        internal Cl_Bolt m_Bolt_1_Local = null;
        internal Cl_Bolt m_Bolt_2_Local = null;

        /// <summary>
        /// Handle of the inserted block, replaced on every Insert.
        /// </summary>
        internal vdHandle m_vd_HDL = null;
        /// <summary>
        /// Entities that the rotations and moves in Insert act on; created only when null and
        /// passed by ref to the erase helper in Delete.
        /// </summary>
        internal vdEntities m_vd_Ents = null;

        /// <summary>
        /// Handles of the blue and red marker spheres; Delete_Pos_Bolt skips a handle that is null.
        /// </summary>
        internal vdHandle m_vd_HDL_Pos_Bolt_1 = null;
        internal vdHandle m_vd_HDL_Pos_Bolt_2 = null;

        /// <summary>
        /// Holds the value after AngleHelper.InvertRotation, not the value assigned.
        /// </summary>
        double m_d_Inclination = 0.0;

        /// <summary>
        /// Alpha byte applied to the block's pen color, within the 0 to 255 byte range.
        /// </summary>
        private int m_n_Transparency = 180;

        #endregion Fields

        #region Constructor

        public Cl_BoomSegment
            (
            string _BasePath_Blocks,
            string _cs_BlockBoomSegment_Mono,
            string _cs_BlockBoomSegment_Normal
            )
        {
            // Paths are combined once here; changing BoomSegmentType later only picks between
            // them.
            m_cs_BlockBoomSegment_Mono = System.IO.Path.Combine(_BasePath_Blocks, _cs_BlockBoomSegment_Mono);
            m_cs_BlockBoomSegment_Normal = System.IO.Path.Combine(_BasePath_Blocks, _cs_BlockBoomSegment_Normal);
        }

        #endregion Constructor

        #region IBoomSegment

        /// <summary>
        /// Must run before Calculate or Insert: it sets the block path, dimensions and document,
        /// and gives both bolts default values so Insert has a bolt to read even before a
        /// calculation.
        /// </summary>
        public void Initialize
            (
            eBoomSegmentType _e_BoomSegmentType,
            CL_BoomSegmentDimensions _cl_BoomDimensions,
            vdDocument _vd_Document
            )
        {
            BoomSegmentType = _e_BoomSegmentType;
            BoomSegmentDimensions = _cl_BoomDimensions;
            VD_Document = _vd_Document;

            Bolt_1 = new Cl_Bolt(new Point3D(), 0, 0, new Point3D());
            Bolt_2 = new Cl_Bolt(new Point3D(), 0, 0, new Point3D());
        }

        /// <summary>
        /// Public setter lets the caller assign the entry bolt directly; CalcBoomSegment also
        /// overwrites it.
        /// </summary>
        public Cl_Bolt Bolt_1
        {
            get { return m_Bolt_1; }
            set { m_Bolt_1 = value; }
        }
        public Cl_Bolt Bolt_2
        {
            get { return m_Bolt_2; }
            private set { m_Bolt_2 = value; }
        }

        internal Cl_Bolt Bolt_1_Local
        {
            get { return m_Bolt_1_Local; }
            private set { m_Bolt_1_Local = value; }
        }
        internal Cl_Bolt Bolt_2_Local
        {
            get { return m_Bolt_2_Local; }
            private set { m_Bolt_2_Local = value; }
        }

        #endregion IBoomSegment

        #region Properties

        private vdDocument VD_Document
        {
            get { return m_vd_Document; }
            set { m_vd_Document = value; }
        }

        internal eBoomSegmentType BoomSegmentType
        {
            get { return m_e_BoomSegmentType; }
            set
            {
                // An enum value outside these cases keeps the previous block path, but the value
                // is still stored below.
                switch (value)
                {
                    case eBoomSegmentType.None:
                        m_cs_BlockBoomSegment = string.Empty;
                        break;
                    case eBoomSegmentType.Mono:
                        m_cs_BlockBoomSegment = m_cs_BlockBoomSegment_Mono;
                        break;
                    case eBoomSegmentType.Normal:
                        m_cs_BlockBoomSegment = m_cs_BlockBoomSegment_Normal;
                        break;
                }
                m_e_BoomSegmentType = value;
            }
        }

        internal CL_BoomSegmentDimensions BoomSegmentDimensions
        {
            get { return m_cl_BlockBoomDimensions; }
            set { m_cl_BlockBoomDimensions = value; }
        }

        public double Inclination
        {
            get { return m_d_Inclination; }
            // The getter returns this stored, inverted value; CalcBoomSegment applies
            // InvertRotation to it once more, while Insert uses it as stored.
            set { m_d_Inclination = AngleHelper.InvertRotation(value); }
        }
        #endregion Properties

        #region Methods


        #region Insert, Delete, Update

        public void Insert
            (
            obmenoExcavatorPositions _ExcavatorPositions,
            eView _View
            )
        {
            // Lengthwise draws nothing; the listed views and any view not listed go on to draw.
            switch (_View)
            {
                case eView.Start_3D:
                case eView.Top:
                case eView.Top_Forward:
                case eView.Crosswise:
                    break;

                case eView.Lengthwise:
                    return;
            }

            // Created only when null, so the new insert is added to the collection that Delete
            // left in place.
            if (m_vd_Ents == null) m_vd_Ents = new vdEntities();

            try
            {
                // The block is placed at the origin, with Depth, the fixed middle value and
                // Height/0.5 passed as insert parameters; a height of 1.0 gives 2.0.
                m_vd_HDL = obmenoExcavatorUtil.Insert_Element_PosZero(VD_Document, m_cs_BlockBoomSegment,
                                                                          BoomSegmentDimensions.Depth_BoomSegment,
                                                                          2.7027027027027026,
                                                                          BoomSegmentDimensions.Height_BoomSegment / 0.5,
                                                                          m_cs_LayerName,
                                                                          null);
                // If no vdInsert is found for the handle, the next line throws and the catch below
                // logs it.
                vdInsert insert_Element = (vdInsert)VD_Document.FindFromHandle(m_vd_HDL, typeof(vdInsert));
                // Black pen, alpha 180 and the alpha-blending method make the segment see-through.
                insert_Element.PenColor.FromSystemColor(System.Drawing.Color.Black);
                insert_Element.PenColor.AlphaBlending = (byte)m_n_Transparency;
                insert_Element.TransparencyMethod = vdFigure.TransparencyMethodEnum.vdAlphaBlending;

                m_vd_Ents.AddItem(insert_Element);

                // The order is fixed: inclination rotation, move to origin, torsion and direction
                // rotation, then move to Bolt_1; swapping the rotations changes the result because
                // 3D rotations do not commute.
                obmenoRotations.RotateElements_XYZ(0,
                                               Inclination,
                                               0,
                                               m_vd_Ents,
                                               VD_Document);

                Point3D clZeroPoint = new Point3D(0, 0, 0);

                // Resets the position between the two rotations, so the final move places the
                // block at Bolt_1 from a known start.
                obmenoMove.MoveToPoint(clZeroPoint, m_vd_Ents, VD_Document);

                // Torsion is inverted before use, as Inclination is in its setter.
                obmenoRotations.RotateElements_XYZ(AngleHelper.InvertRotation(Bolt_1.Torsion),
                                                0,
                                                Bolt_1.Direction,
                                                m_vd_Ents,
                                                VD_Document);

                // Bolt_1 comes from the last CalcBoomSegment, or from the default set in
                // Initialize if none ran.
                obmenoMove.MoveToPoint(Bolt_1.Position_Global, m_vd_Ents, VD_Document);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed insert keeps whatever items were
                // already added to m_vd_Ents.
                Logger.writeToLogFile("OBMENO-Excavator: Exception caught: Insert_UpperCarrage: " + ex.Message);
            }
        }

        public void Delete()
        {
            // Removes the block first, then the marker spheres, whose handles are null-checked.
            obmenoExcavatorUtil.EraseAndRemove_VDEntities(this, ref m_vd_Ents);
            Delete_Pos_Bolt();
        }


        public void Update
            (
            obmenoExcavatorPositions _ExcavatorPositions,
            eView _View
            )
        {
            // Old entities go first so Insert does not stack a second block. Spheres are drawn
            // even in Lengthwise view, because only Insert returns early, and the extra
            // Delete_Pos_Bolt inside Update_Pos_Bolt finds null handles and does nothing.
            Delete();
            Insert(_ExcavatorPositions, _View);
            Update_Pos_Bolt(_ExcavatorPositions);
        }

        private void Insert_Pos_Bolt
            (
            obmenoExcavatorPositions _ExcavatorPositions
            )
        {
            // Blue marks the entry bolt and red the exit bolt, each a sphere of radius 0.1 at its
            // global position.
            m_vd_HDL_Pos_Bolt_1 = aldenor.VDRAW.CL_aldenorVDRAW.CreateSphere
                (
                VD_Document,
                Bolt_1.Position_Global,
                0.1,
                m_cs_LayerName,
                System.Drawing.Color.Blue,
                null
                );

            m_vd_HDL_Pos_Bolt_2 = aldenor.VDRAW.CL_aldenorVDRAW.CreateSphere
                (
                VD_Document,
                Bolt_2.Position_Global,
                0.1,
                m_cs_LayerName,
                System.Drawing.Color.Red,
                null
                );
        }

        private void Delete_Pos_Bolt()
        {
            // Each handle is cleared even when its entity is no longer found, so a stale handle is
            // not looked up again.
            if (m_vd_HDL_Pos_Bolt_1 != null)
            {
                vdPolyface ent = (vdPolyface)VD_Document.FindFromHandle(m_vd_HDL_Pos_Bolt_1, typeof(vdPolyface));
                if (ent != null)
                {
                    // Flags the sphere as deleted, then updates and invalidates it so the change
                    // shows.
                    ent.Deleted = true;
                    ent.Update();
                    ent.Invalidate();
                }

                m_vd_HDL_Pos_Bolt_1 = null;
            }

            if (m_vd_HDL_Pos_Bolt_2 != null)
            {
                vdPolyface ent = (vdPolyface)VD_Document.FindFromHandle(m_vd_HDL_Pos_Bolt_2, typeof(vdPolyface));
                if (ent != null)
                {
                    ent.Deleted = true;
                    ent.Update();
                    ent.Invalidate();
                }

                m_vd_HDL_Pos_Bolt_2 = null;
            }
        }

        private void Update_Pos_Bolt
            (
            obmenoExcavatorPositions _ExcavatorPositions
            )
        {
            // Deleting first keeps at most one pair of spheres per segment.
            Delete_Pos_Bolt();

            Insert_Pos_Bolt(_ExcavatorPositions);
        }

        #endregion Insert, Delete, Update

        #region Calculation

        public Cl_Bolt Calculate
            (
            obmenoExcavatorPositions _ExcavatorPositions,
            Cl_Bolt _Bolt
            )
        {
            return CalcBoomSegment(_Bolt);
        }

        /// <summary>
        /// Example: with Depth 1.0 the exit bolt gets local position (1.0, 0, 0); its global
        /// position comes from Cl_Excavator.TransformOffset using the previous global position, the
        /// re-inverted inclination, the previous torsion and direction, and that vector.
        /// </summary>
        public Cl_Bolt CalcBoomSegment
            (
            Cl_Bolt previousBolt
            )
        {
            // Bolt_1 becomes a clone of the incoming bolt and serves as the anchor for Insert and
            // the blue sphere.
            Bolt_1 = previousBolt.Clone();

            // Torsion and direction pass through unchanged; only the position moves along the
            // segment.
            Cl_Bolt BoomSegmentBolt = new Cl_Bolt() { Position_Local = new Point3D(BoomSegmentDimensions.Depth_BoomSegment, 0.0, 0.0), Torsion = previousBolt.Torsion, Direction = previousBolt.Direction };

            Point3D trans_BoomSegment_Point = new Point3D(BoomSegmentDimensions.Depth_BoomSegment, 0, 0);

            BoomSegmentBolt.Position_Global = Cl_Excavator.TransformOffset(previousBolt.Position_Global,
                                                                              AngleHelper.InvertRotation(Inclination),
                                                                              previousBolt.Torsion,
                                                                              previousBolt.Direction,
                                                                              trans_BoomSegment_Point);

            // Bolt_2 holds a clone, while the caller receives BoomSegmentBolt itself.
            Bolt_2 = BoomSegmentBolt.Clone();

            return BoomSegmentBolt;
        }

        #endregion Calculation

        #endregion Methods
    }
}
