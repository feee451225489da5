/*
 * Draws the quick hitch block between stick and attachment in a VectorDraw document. Initialize
 * stores the dimensions, overwrites Depth and Height from B and D, creates blank bolts and derives
 * a tilt offset from B and D. Calculate takes the stick bolt as both bolts and returns Bolt_2 as
 * the start for the next element, and DataChange stores the tilt angle. Insert tilts the block
 * locally, orients it by Bolt_1's torsion and direction and moves it to Bolt_1. Update erases and
 * redraws the block and then refreshes the bolt markers.
 */
using aldenor.GEO;
using aldenor.VDRAW;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using obmeno.Util;
using obmeno.SelectedObjects.View;

namespace obmeno.Excavator.QuickHitch
{
    public class Cl_QuickHitch : IQuickHitch
    {
        /// <summary>
        /// Used as given by Insert, unlike the attachment, which joins a base folder and a file
        /// name.
        /// </summary>
        private string m_cs_BlockQuickHitch = string.Empty;
        internal string m_cs_LayerName = "OBMENO-Maschine-Excavator-QuickHitch";

        internal Cl_Bolt m_Bolt_1 = null;
        internal Cl_Bolt m_Bolt_2 = null;
        
        internal Cl_Bolt m_Bolt_1_Local = null;
        internal Cl_Bolt m_Bolt_2_Local = null;

        /// <summary>
        /// Handle of the latest block; each Insert overwrites it.
        /// </summary>
        internal vdHandle m_vd_HDL = null;
        /// <summary>
        /// Entities drawn by Insert, erased together by Delete.
        /// </summary>
        internal vdEntities m_vd_Ents = null;

        /// <summary>
        /// Marker handles that Delete_Pos_Bolt clears when they are set.
        /// </summary>
        internal vdHandle m_vd_HDL_Pos_Bolt_1 = null;
        internal vdHandle m_vd_HDL_Pos_Bolt_2 = null;

        internal CL_QuickHitchDimensions m_cl_Dimensions;


        /// <summary>
        /// Cast to a byte as the pen alpha in Insert, so it must stay within 0 to 255.
        /// </summary>
        private int m_n_Transparency = 180;

        private double m_d_Inclination = 0;
        private double m_d_Inclination_Offset = 0;

        private vdDocument m_vd_Document;

        /// <summary>
        /// Public constructor.
        /// </summary>
        public Cl_QuickHitch()
        {

        }

        /// <summary>
        /// Public initialize.
        /// </summary>
        public void Initialize(CL_QuickHitchDimensions _cl_QuickHitchDimensions, string _cs_BlockQuickHitch, vdDocument _vd_Document)
        {
            m_cs_BlockQuickHitch = _cs_BlockQuickHitch;
            m_cl_Dimensions = _cl_QuickHitchDimensions;

            // Depth becomes the hypotenuse of B and D, and Height is set to B. The defaults B = 1
            // and D = 1 give a Depth of about 1.414 and a Height of 1. The dimensions object
            // passed in is the same instance the caller holds, so the caller's Depth and Height
            // change too.
            m_cl_Dimensions.Depth = System.Math.Sqrt(System.Math.Pow(m_cl_Dimensions.B, 2) + System.Math.Pow(m_cl_Dimensions.D * -1, 2));
            m_cl_Dimensions.Height = m_cl_Dimensions.B;
            VD_Document = _vd_Document;

            // Placeholder bolts, so Insert can read Bolt_1 before Calculate replaces it.
            Bolt_1 = new Cl_Bolt(new Point3D(), 0, 0, new Point3D());
            Bolt_2 = new Cl_Bolt(new Point3D(), 0, 0, new Point3D());

            // atan(B / D) in degrees, 45 for the defaults. A zero D with positive B makes the
            // ratio infinite and the angle 90; B and D both zero give NaN.
            Inclination_Offset = aldenorGeo.Rad2Angle(System.Math.Atan(m_cl_Dimensions.B / m_cl_Dimensions.D), eAldenorUnitAngle.Degree);
        }

        /// <summary>
        /// Bolt one of the Quickhitch.
        /// </summary>
        public Cl_Bolt Bolt_1 { get => m_Bolt_1; set => m_Bolt_1 = value; }

        /// <summary>
        /// Bolt two of the Quickhitch.
        /// </summary>
        public Cl_Bolt Bolt_2 { get => m_Bolt_2; private set => m_Bolt_2 = value; }
        internal Cl_Bolt Bolt_1_Local { get => m_Bolt_1_Local; private set => m_Bolt_1_Local = value; }
        internal Cl_Bolt Bolt_2_Local { get => m_Bolt_2_Local; private set => m_Bolt_2_Local = value; }
        private vdDocument VD_Document { get => m_vd_Document; set => m_vd_Document = value; }

        /// <summary>
        /// Property Quickhitch dimensions.
        /// </summary>
        internal CL_QuickHitchDimensions Dimensions { get => m_cl_Dimensions; set => m_cl_Dimensions = value; }

        /// <summary>
        /// Property Quickhitch inclination.
        /// </summary>
        public double Inclination { get => m_d_Inclination; set => m_d_Inclination = value; }

        /// <summary>
        /// Property inclination offset.
        /// </summary>
        private double Inclination_Offset { get => m_d_Inclination_Offset; set => m_d_Inclination_Offset = value; }

        /// <summary>
        /// Public Insert method.
        /// </summary>
        public void Insert(obmenoExcavatorPositions _ExcavatorPositions, eView _View)
        {
            // Check if the entities are null and allocate
            if (m_vd_Ents == null) m_vd_Ents = new vdEntities();

            // The block is inserted at the origin with B, Width and B as size arguments. It is
            // tilted about Y with 180 minus the offset as reference (135 for the defaults), moved
            // back to the origin, rotated by the inverted Bolt_1 torsion and its direction, then
            // moved to Bolt_1's world position. Exceptions are only logged, and anything already
            // added to m_vd_Ents stays there for Delete.
            try
            {
                // Insert element at 0,0,0
                m_vd_HDL = obmenoExcavatorUtil.Insert_Element_PosZero(VD_Document, m_cs_BlockQuickHitch,
                    Dimensions.B, Dimensions.Width, Dimensions.B, m_cs_LayerName, null);

                // Get the Insert
                vdInsert vd_Insert = VD_Document.FindFromHandle(m_vd_HDL) as vdInsert;

                // Set block color
                vd_Insert.PenColor.FromSystemColor(System.Drawing.Color.Black);
                vd_Insert.PenColor.AlphaBlending = (byte)m_n_Transparency;
                vd_Insert.TransparencyMethod = vdFigure.TransparencyMethodEnum.WholeDrawing;

                // Add element to entities
                m_vd_Ents.AddItem(vd_Insert);

                // Rotate entity in Y and Z
                obmenoRotations.RotateElements_XYZ(0, AngleHelper.NormalizeAngle(Inclination, 180 - Inclination_Offset), 0, m_vd_Ents, VD_Document);

                //Move element to 0,0,0
                obmenoMove.MoveToPoint(new Point3D(), m_vd_Ents, VD_Document);

                // Rotate entity in X
                obmenoRotations.RotateElements_XYZ(AngleHelper.InvertRotation(Bolt_1.Torsion), 0, Bolt_1.Direction, m_vd_Ents, VD_Document);

                // Move element to global position
                obmenoMove.MoveToPoint(Bolt_1.Position_Global, m_vd_Ents, VD_Document);
            }
            catch (System.Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("OBMENO-Excavator: Exception caught: Insert_UpperCarrage: " + ex.Message);
            }
        }

        /// <summary>
        /// Method to delete the quickhitch.
        /// </summary>
        public void Delete()
        {
            // The shared helper takes the entity list by reference, so it can erase the objects
            // and replace or clear the list.
            obmenoExcavatorUtil.EraseAndRemove_VDEntities(this, ref m_vd_Ents);
        }

        /// <summary>
        /// Public update method.
        /// </summary>
        public void Update(obmenoExcavatorPositions _ExcavatorPositions, eView _View)
        {
            // Erasing before inserting leaves only the new block in m_vd_Ents.
            Delete();
            Insert(_ExcavatorPositions, _View);

            // The bolt markers are refreshed after the block is redrawn.
            Update_Pos_Bolt();
        }

        /// <summary>
        /// Method to insert the bolt position.
        /// </summary>
        private void Insert_Pos_Bolt()
        {
        }

        /// <summary>
        /// Method to delete the bolt position.
        /// </summary>
        private void Delete_Pos_Bolt()
        {
            // Marks the marker deleted and refreshes it. The handle is cleared even if the lookup
            // finds nothing, so a second call does nothing.
            if (m_vd_HDL_Pos_Bolt_1 != null)
            {
                vdPolyface vd_Pos = (vdPolyface)VD_Document.FindFromHandle(m_vd_HDL_Pos_Bolt_1, typeof(vdPolyface));
                if (vd_Pos != null)
                {
                    vd_Pos.Deleted = true;
                    vd_Pos.Update();
                    vd_Pos.Invalidate();
                }
                m_vd_HDL_Pos_Bolt_1 = null;
            }

            // Same steps for the second marker.
            if (m_vd_HDL_Pos_Bolt_2 != null)
            {
                vdPolyface vd_Pos = (vdPolyface)VD_Document.FindFromHandle(m_vd_HDL_Pos_Bolt_2, typeof(vdPolyface));
                if (vd_Pos != null)
                {
                    vd_Pos.Deleted = true;
                    vd_Pos.Update();
                    vd_Pos.Invalidate();
                }
                m_vd_HDL_Pos_Bolt_2 = null;
            }
        }

        /// <summary>
        /// Method to update the bolt position.
        /// </summary>
        private void Update_Pos_Bolt()
        {
            Delete_Pos_Bolt();
            Insert_Pos_Bolt();
        }
        
        /// <summary>
        /// Public method to calculate the position for the next element.
        /// </summary>
        public Cl_Bolt Calculate(obmenoExcavatorPositions _ExcavatorPositions, Cl_Bolt _StickBolt)
        {
            // Both bolts take the stick bolt, so the quick hitch adds no offset here and the next
            // element starts at the stick pin.
            Bolt_1 = _StickBolt.Clone();
            Bolt_2 = _StickBolt.Clone();

            // The bolt is returned directly, so the caller and this object hold the same Bolt_2
            // instance.
            return Bolt_2;
        }

        /// <summary>
        /// Callback function from Excavators DataChange.
        /// </summary>
        public void DataChange(double _d_QuickHitch)
        {
            // Only stores the angle; it takes effect on the next Insert or Update.
            Inclination = _d_QuickHitch;
        }
    }
}
