/*
 * Places and draws an excavator attachment block in a VectorDraw document. Initialize stores the
 * type, dimensions and document, creates two blank bolts and derives a tilt offset in degrees.
 * DataChange stores the attachment and quick hitch angles. Calculate then derives the second bolt
 * and the left, mid and right edge points from the quick hitch bolt and the machine pose, and
 * Insert or Update draws the block from Bolt_1 and those angles. Setting any edge point redraws a
 * small reference sphere at the point chosen by m_e_Reference, and all drawn entities are kept in
 * m_vd_Ents so Delete can erase them together.
 */
using aldenor.GEO;
using aldenor.VDRAW;
using obmeno.Excavator.Boom;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using obmeno.Util;
using obmeno.SelectedObjects.View;

namespace obmeno.Excavator.Attachment
{
    /// <summary>
    /// Class for the Attachment.
    /// </summary>
    public class Cl_Attachment : IAttachment
    {
        /// <summary>
        /// Full block path; it stays empty unless the two-argument constructor combines a base
        /// folder and a file name.
        /// </summary>
        internal string m_csBlockAttachment = string.Empty;
        internal string m_cs_LayerName = "OBMENO-Maschine-Excavator-Attachment";

        internal eAttachmentType m_e_AttachmentType = eAttachmentType.Unkown;
        /// <summary>
        /// Chooses which edge point Position_Ref returns, and so where the reference sphere is
        /// drawn; it starts as Mid.
        /// </summary>
        internal eReference m_e_Reference = eReference.Mid;

        internal Cl_Bolt m_Bolt_1 = null;
        internal Cl_Bolt m_Bolt_2 = null;
        
        internal Cl_Bolt m_Bolt_1_Local = null;
        internal Cl_Bolt m_Bolt_2_Local = null;

        /// <summary>
        /// Handle of the most recently inserted block; each Insert overwrites it.
        /// </summary>
        internal vdHandle m_vd_HDL = null;
        /// <summary>
        /// Holds every entity drawn by Insert; it is created on the first Insert and handed by
        /// reference to the erase helper in Delete.
        /// </summary>
        internal vdEntities m_vd_Ents = null;

        /// <summary>
        /// Sphere handles that Delete_RefPoint clears when they are set.
        /// </summary>
        internal vdHandle m_vd_HDL_RefPoint = null;
        internal vdHandle m_vd_HDL_RefPoint_1 = null;

        internal CL_AttachmentDimensions m_cl_AttachmentDimensions;
        
        /// <summary>
        /// Cast to a byte as the pen alpha in Insert, so it must stay within 0 to 255.
        /// </summary>
        private int m_n_Transparency = 180;

        private double m_d_Inclination = 0;
        /// <summary>
        /// Tilt correction in degrees, set once in Initialize and used by both Insert and
        /// Calculate.
        /// </summary>
        private double m_d_Inclination_Offset = 0;

        /// <summary>
        /// Quick hitch angle received through DataChange; it drives the block tilt and Bolt_2,
        /// while Inclination drives the edge points.
        /// </summary>
        private double _QuickHitchInclination = 0;
        private double _QuickHitchInclination_Offset = 0;

        private vdDocument m_vd_Document;

        private Point3D m_Position_Left = new Point3D();
        private Point3D m_Position_Mid = new Point3D();
        private Point3D m_Position_Right = new Point3D();

        /// <summary>
        /// Default Public Constructor.
        /// </summary>
        public Cl_Attachment()
        {

        }

        /// <summary>
        /// Public constructor.
        /// </summary>
        public Cl_Attachment(string _BasePath_Blocks, string _cs_BlockAttachment)
        {
            // Path.Combine joins the folder and the block file name with a directory separator
            // when needed.
            m_csBlockAttachment = System.IO.Path.Combine(_BasePath_Blocks, _cs_BlockAttachment);
        }

        /// <summary>
        /// Public initialize.
        /// </summary>
        public void Initialize(eAttachmentType _e_AttachmentType, CL_AttachmentDimensions _cl_AttachmentDimensions, vdDocument _vd_Document)
        {
            AttachmentType = _e_AttachmentType;

            AttachmentDimensions = _cl_AttachmentDimensions;
            VD_Document = _vd_Document;

            // Placeholder bolts, so Insert can read Bolt_1 before Calculate replaces it.
            Bolt_1 = new Cl_Bolt(new Point3D(), 0, 0, new Point3D());
            Bolt_2 = new Cl_Bolt(new Point3D(), 0, 0, new Point3D());

            // Angle whose sine is Length_GI over Length_GJ, in degrees; the defaults 0.5 and 1
            // give asin(0.5) = 30. A ratio above 1 in magnitude, or a zero Length_GJ, makes
            // Math.Asin return NaN, so Length_GJ must be nonzero and at least as large as
            // Length_GI in magnitude.
            Inclination_Offset = aldenorGeo.Rad2Angle(System.Math.Asin(AttachmentDimensions.Length_GI / AttachmentDimensions.Length_GJ), eAldenorUnitAngle.Degree);
        }

        /// <summary>
        /// Bolt one of the Attachment.
        /// </summary>
        public Cl_Bolt Bolt_1 { get => m_Bolt_1; set => m_Bolt_1 = value; }

        /// <summary>
        /// Bolt two of the Attachment.
        /// </summary>
        public Cl_Bolt Bolt_2 { get => m_Bolt_2; private set => m_Bolt_2 = value; }
        internal Cl_Bolt Bolt_1_Local { get => m_Bolt_1_Local; private set => m_Bolt_1_Local = value; }
        internal Cl_Bolt Bolt_2_Local { get => m_Bolt_2_Local; private set => m_Bolt_2_Local = value; }
        private vdDocument VD_Document { get => m_vd_Document; set => m_vd_Document = value; }

        /// <summary>
        /// Property Attachment type.
        /// </summary>
        internal eAttachmentType AttachmentType { get => m_e_AttachmentType; set => m_e_AttachmentType = value; }

        /// <summary>
        /// Property Attachment Dimensions.
        /// </summary>
        internal CL_AttachmentDimensions AttachmentDimensions { get => m_cl_AttachmentDimensions; set => m_cl_AttachmentDimensions = value; }

        /// <summary>
        /// Property Attachment inclination.
        /// </summary>
        public double Inclination { get => m_d_Inclination; set => m_d_Inclination = value; }

        /// <summary>
        /// Property inclination offset.
        /// </summary>
        private double Inclination_Offset { get => m_d_Inclination_Offset; set => m_d_Inclination_Offset = value; }

        /// <summary>
        /// Property QuickHitch inclination.
        /// </summary>
        private double QuickHitch_Inclination { get => _QuickHitchInclination; set => _QuickHitchInclination = value; }

        /// <summary>
        /// Property inclination offset.
        /// </summary>
        private double QuickHitch_Inclination_Offset { get => _QuickHitchInclination_Offset; set => _QuickHitchInclination_Offset = value; }

        /// <summary>
        /// Public Insert method.
        /// </summary>
        public void Insert(obmenoExcavatorPositions _ExcavatorPositions, eView _View)
        {
            // Check if the entities are null and allocate
            if (m_vd_Ents == null) m_vd_Ents = new vdEntities();

            // Exceptions are only logged. The block is added to m_vd_Ents before the rotations
            // run, so a block inserted before a later step fails can still be erased by Delete.
            try
            {
                // Insert element at 0,0,0
                m_vd_HDL = obmenoExcavatorUtil.Insert_Element_PosZero(VD_Document, m_csBlockAttachment,
                    AttachmentDimensions.Length_GJ, AttachmentDimensions.Width, AttachmentDimensions.Length_GJ, m_cs_LayerName, null);

                // Get the Insert
                vdInsert vd_Insert = VD_Document.FindFromHandle(m_vd_HDL) as vdInsert;

                // Set block color
                vd_Insert.PenColor.FromSystemColor(System.Drawing.Color.Black);
                vd_Insert.PenColor.AlphaBlending = (byte)m_n_Transparency;
                // The alpha applies through the WholeDrawing transparency method set on the same
                // insert.
                vd_Insert.TransparencyMethod = vdFigure.TransparencyMethodEnum.WholeDrawing;

                // Add element to entities
                m_vd_Ents.AddItem(vd_Insert);

                // Tilts the block about Y. The call receives the quick hitch angle and 180 minus
                // the offset, which is 150 for the default 30 degree offset. This local tilt comes
                // before the move back to the origin, the inverted Bolt_1 torsion and direction
                // rotations, and the final move to Bolt_1's world position.
                obmenoRotations.RotateElements_XYZ(0, AngleHelper.NormalizeAngle(QuickHitch_Inclination, 180 - Inclination_Offset), 0, m_vd_Ents, VD_Document);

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
        /// Method to delete the attachment.
        /// </summary>
        public void Delete()
        {
            // The entity list is passed by reference so the helper can erase the drawing objects
            // and replace or clear the list itself.
            obmenoExcavatorUtil.EraseAndRemove_VDEntities(this, ref m_vd_Ents);
        }

        /// <summary>
        /// Public update method.
        /// </summary>
        public void Update(obmenoExcavatorPositions _ExcavatorPositions, eView _View)
        {
            // Erasing first keeps the old block from staying in the same entity list next to the
            // new one.
            Delete();
            Insert(_ExcavatorPositions, _View);

        }

        /// <summary>
        /// Method to insert the ref point.
        /// </summary>
        private void Insert_RefPoint()
        {
            // Draws a blue sphere of radius 0.1 at the current reference point on the attachment
            // layer; this fills only the first handle.
            m_vd_HDL_RefPoint = CL_aldenorVDRAW.CreateSphere(VD_Document, Position_Ref, 0.1, m_cs_LayerName, System.Drawing.Color.Blue, null);
        }

        /// <summary>
        /// Method to delete the ref point.
        /// </summary>
        private void Delete_RefPoint()
        {
            // Marks the sphere deleted and refreshes it. The handle is cleared even when the
            // lookup finds nothing, so a second call does nothing.
            if (m_vd_HDL_RefPoint != null)
            {
                vdPolyface vd_Ref = (vdPolyface)VD_Document.FindFromHandle(m_vd_HDL_RefPoint, typeof(vdPolyface));
                if (vd_Ref != null)
                {
                    vd_Ref.Deleted = true;
                    vd_Ref.Update();
                    vd_Ref.Invalidate();
                }
                m_vd_HDL_RefPoint = null;
            }

            // Same steps for the second sphere handle.
            if (m_vd_HDL_RefPoint_1 != null)
            {
                vdPolyface vd_Ref = (vdPolyface)VD_Document.FindFromHandle(m_vd_HDL_RefPoint_1, typeof(vdPolyface));
                if (vd_Ref != null)
                {
                    vd_Ref.Deleted = true;
                    vd_Ref.Update();
                    vd_Ref.Invalidate();
                }
                m_vd_HDL_RefPoint_1 = null;
            }
        }
        
        /// <summary>
        /// Method to update the ref point.
        /// </summary>
        private void Update_RefPoint()
        {
            // Every edge-point setter calls this, so the sphere follows the latest Position_Ref.
            Delete_RefPoint();
            Insert_RefPoint();
        }
        
        /// <summary>
        /// Public method to calculate the position for the next element.
        /// </summary>
        public void Calculate(obmenoExcavatorPositions _ExcavatorPositions, Cl_Bolt _QuickHitchBolt)
        {
            // Bolt_1 becomes a copy of the quick hitch bolt; Insert later draws the block from its
            // world position, torsion and direction.
            Bolt_1 = _QuickHitchBolt.Clone();
            Bolt_1 = _QuickHitchBolt.Clone();
                        
            // The second bolt sits Length_GJ along local X from the first and takes the quick
            // hitch bolt's torsion and direction.
            Cl_Bolt _Bolt_2 = new Cl_Bolt()
            {
                Position_Local = new Point3D(AttachmentDimensions.Length_GJ, 0, 0),                
                Torsion = _QuickHitchBolt.Torsion,
                Direction = _QuickHitchBolt.Direction
            };
                        
            Point3D _LocalPosition = new Point3D(AttachmentDimensions.Length_GJ, 0, 0);

            // Turns that local offset into world coordinates from the quick hitch bolt. It uses
            // the inverted, normalized quick hitch angle, with 90 minus the offset as reference
            // (60 for the default 30 degree offset), plus the bolt's torsion and direction.
            _Bolt_2.Position_Global = Cl_Excavator.TransformOffset(_QuickHitchBolt.Position_Global, AngleHelper.InvertRotation(AngleHelper.NormalizeAngle(QuickHitch_Inclination, 90 - Inclination_Offset)), 
                _QuickHitchBolt.Torsion, _QuickHitchBolt.Direction, _LocalPosition);

            
            Bolt_2 = _Bolt_2.Clone();
            // The mid point is Bolt_2's world position; assigning it through the setter can redraw
            // the reference sphere.
            Position_Mid = Bolt_2.Position_Global.Clone();


            // The left edge starts at (Length_GJ, Width/2, 0), which is (1, 1, 0) with the default
            // dimensions, and is tilted about Y by the attachment inclination in radians.
            Point3D _Position = new Point3D(0, 0, 0);            
            _Position.X = AttachmentDimensions.Length_GJ;
            _Position.Y = AttachmentDimensions.Width / 2;
            _Position.Rotation_Y_Axis(obmenoExcavatorUtil.Pos_Zero, aldenorGeo.Angle2Rad(Inclination, eAldenorUnitAngle.Degree));
            // Shifts the point by Bolt_1's local position, then rotates it about X, Y and Z by the
            // machine torsion, inclination and heading in that order. Rotations do not commute, so
            // reordering them gives a different point.
            _Position.Add(Bolt_1.Position_Local);
                        
            _Position.Rotation_X_Axis(obmenoExcavatorUtil.Pos_Zero, aldenorGeo.Angle2Rad(_ExcavatorPositions.Torsion, eAldenorUnitAngle.Degree));
            _Position.Rotation_Y_Axis(obmenoExcavatorUtil.Pos_Zero, aldenorGeo.Angle2Rad(_ExcavatorPositions.Inclination, eAldenorUnitAngle.Degree));
            _Position.Rotation_Z_Axis(obmenoExcavatorUtil.Pos_Zero, aldenorGeo.Angle2Rad(_ExcavatorPositions.Heading, eAldenorUnitAngle.Degree));

            // Translates the point to world coordinates at the machine's rotation center before
            // storing it through the redrawing setter.
            _Position.Add(_ExcavatorPositions.RotationCenter.Position_Global);
            Position_Left = _Position.Clone();

            // The right edge mirrors the left edge at -Width/2. Its torsion rotation uses the
            // same angle as the left edge.
            Point3D _Position_1 = new Point3D(0, 0, 0);
            _Position_1.X = AttachmentDimensions.Length_GJ;
            // Width / -2 gives -1 with the default width of 2.
            _Position_1.Y = AttachmentDimensions.Width / -2;
            _Position_1.Rotation_Y_Axis(obmenoExcavatorUtil.Pos_Zero, aldenorGeo.Angle2Rad(Inclination, eAldenorUnitAngle.Degree));
            _Position_1.Add(Bolt_1.Position_Local);

            _Position_1.Rotation_X_Axis(obmenoExcavatorUtil.Pos_Zero, aldenorGeo.Angle2Rad(_ExcavatorPositions.Torsion, eAldenorUnitAngle.Degree));
            _Position_1.Rotation_Y_Axis(obmenoExcavatorUtil.Pos_Zero, aldenorGeo.Angle2Rad(_ExcavatorPositions.Inclination, eAldenorUnitAngle.Degree));
            _Position_1.Rotation_Z_Axis(obmenoExcavatorUtil.Pos_Zero, aldenorGeo.Angle2Rad(_ExcavatorPositions.Heading, eAldenorUnitAngle.Degree));

            _Position_1.Add(_ExcavatorPositions.RotationCenter.Position_Global);
            // This is the third edge-point setter call in Calculate, so the sphere can be redrawn
            // up to three times per call.
            Position_Right = _Position_1.Clone();
            
        }
        
        /// <summary>
        /// Callback function from Excavators DataChange.
        /// </summary>
        public void DataChange(double _d_Inclination, double _d_QuickHitch)
        {
            // Both angles are only stored; nothing is redrawn until Calculate and Insert or Update
            // run.
            _QuickHitchInclination = _d_QuickHitch;
            Inclination = _d_Inclination;
        }

        /// <summary>
        /// Property Position Left.
        /// </summary>
        public Point3D Position_Left { 
            get => m_Position_Left;
            
            set
            {
                // Assigning a value equal to the current one under Point3D's != comparison skips
                // the sphere redraw.
                if (value != m_Position_Left)
                {
                    m_Position_Left = value;
                    Update_RefPoint();
                }
            }
        }
        
        /// <summary>
        /// Property Position Mid.
        /// </summary>
        public Point3D Position_Mid
        {
            get => m_Position_Mid;
            
            set
            {
                if (value != m_Position_Mid)
                {
                    m_Position_Mid = value;
                    Update_RefPoint();
                }
            }
        }

        /// <summary>
        /// Property Position Right.
        /// </summary>
        public Point3D Position_Right
        {
            get => m_Position_Right;

            set
            {
                if (value != m_Position_Right)
                {
                    m_Position_Right = value;
                    Update_RefPoint();
                }
            }
        }

        /// <summary>
        /// Property for the reference.
        /// </summary>
        public Point3D Position_Ref { 
            get
            {
                // Enum values not listed fall to default and return the mid point.
                switch (m_e_Reference)
                {
                    case eReference.Left:
                        return Position_Left;

                    default:
                    case eReference.Mid:
                        return Position_Mid;

                    case eReference.Right:
                        return Position_Right;
                }
            } 
        }
    }
}
