/*
 * Describes excavator geometry: three 3D reference points, a boom-to-GNSS offset, quick-hitch
 * measurements, upper and lower carriage boxes, and a boom made of typed segment lengths. Each
 * class has a parameterless constructor that sets defaults. Each also has a copy constructor that
 * rebuilds nested parts, so the copy holds its own objects. The defaults are zero points and
 * offset, 0.001 for each quick-hitch dimension, and 1.0 for each carriage width, length and
 * height.
 */
using System;
using System.Collections.Generic;

using aldenor.GEO;
using obmeno.Util;

namespace obmeno.Geo.Machines
{
    public class CL_ExcavatorDimensions
    {
        public Point3D Pos_GNSS { get; set; }
        public Point3D Pos_BoomBolt { get; set; }
        public Point3D Pos_SwivelBoomBolt { get; set; }
        public Double Offset_Boom_GNSS { get; set; }

        public CL_ExcavatorDimensionsQuickHitch QuickHitch { get; set; }
        public CL_ExcavatorDimensionsCarriage UpperCarriage { get; set; }
        public CL_ExcavatorDimensionsCarriage UnderCarriage { get; set; }

        public CL_ExcavatorDimensionsBoom Boom { get; set; }

        public CL_ExcavatorDimensions()
        {
            Pos_GNSS = new Point3D(0.0, 0.0, 0.0);
            Pos_BoomBolt = new Point3D(0.0, 0.0, 0.0);
            Pos_SwivelBoomBolt = new Point3D(0.0, 0.0, 0.0);
            Offset_Boom_GNSS = 0.0;
            QuickHitch = new CL_ExcavatorDimensionsQuickHitch();
            UpperCarriage = new CL_ExcavatorDimensionsCarriage();
            UnderCarriage = new CL_ExcavatorDimensionsCarriage();
            Boom = new CL_ExcavatorDimensionsBoom();
        }/* End Constructor() */

        public CL_ExcavatorDimensions(CL_ExcavatorDimensions _CL_ExcavatorDimensions)
        {
            // Clone is called on each source point, so none of the three may be null. The nested
            // parts below are rebuilt through their own copy constructors.
            Pos_GNSS = _CL_ExcavatorDimensions.Pos_GNSS.Clone();
            Pos_BoomBolt = _CL_ExcavatorDimensions.Pos_BoomBolt.Clone();
            Pos_SwivelBoomBolt = _CL_ExcavatorDimensions.Pos_SwivelBoomBolt.Clone();
            Offset_Boom_GNSS = _CL_ExcavatorDimensions.Offset_Boom_GNSS;
            QuickHitch = new CL_ExcavatorDimensionsQuickHitch(_CL_ExcavatorDimensions.QuickHitch);
            UpperCarriage = new CL_ExcavatorDimensionsCarriage(_CL_ExcavatorDimensions.UpperCarriage);
            UnderCarriage = new CL_ExcavatorDimensionsCarriage(_CL_ExcavatorDimensions.UnderCarriage);
            Boom = new CL_ExcavatorDimensionsBoom(_CL_ExcavatorDimensions.Boom);
        }/* End Constructor() */

    }/* End Class CL_ExcavatorDimensions() */

    public class CL_ExcavatorDimensionsBoom
    {
        /// <summary>
        /// Lengths are keyed by segment type, so the dictionary keeps one length per type.
        /// </summary>
        public SerializableDictionary<eSegmentTyp, Double> BoomSegments { get; set; }

        public CL_ExcavatorDimensionsBoom()
        {
            BoomSegments = new SerializableDictionary<eSegmentTyp, Double>();
        }/* End Constructor() */

        /// <summary>
        /// Stores the length under its segment type through the dictionary's Add. Changing an
        /// existing length means going through BoomSegments directly.
        /// </summary>
        public void AddBoomSegment(eSegmentTyp _e_Segment, Double _d_Lenght)
        {
            BoomSegments.Add(_e_Segment, _d_Lenght);
        }/* End Method void AddBoomSegment() */

        public CL_ExcavatorDimensionsBoom(CL_ExcavatorDimensionsBoom _CL_ExcavatorDimensionsBoom)
        {
            BoomSegments = new SerializableDictionary<eSegmentTyp, Double>();

            // Keys are enums and values are doubles, so copying each pair gives an independent
            // dictionary with the same segments and lengths.
            foreach (KeyValuePair<eSegmentTyp, Double> segment in _CL_ExcavatorDimensionsBoom.BoomSegments)
            {
                BoomSegments.Add(segment.Key, segment.Value);
            }
        }/* End Constructor() */

    }/* End Class CL_ExcavatorDimensionsBoom() */

    public class CL_ExcavatorDimensionsQuickHitch
    {
        public Double Dimension_A { get; set; }
        public Double Dimension_B { get; set; }
        public Double Dimension_C { get; set; }
        public Double Dimension_D { get; set; }

        public CL_ExcavatorDimensionsQuickHitch()
        {
            // Every quick-hitch dimension starts at 0.001 rather than zero. The copy constructor
            // carries the four values over unchanged.
            Dimension_A = 0.001;
            Dimension_B = 0.001;
            Dimension_C = 0.001;
            Dimension_D = 0.001;
        }/* End Constructor() */

        public CL_ExcavatorDimensionsQuickHitch(CL_ExcavatorDimensionsQuickHitch _CL_ExcavatorDimensionsQuickHitch)
        {
            Dimension_A = _CL_ExcavatorDimensionsQuickHitch.Dimension_A;
            Dimension_B = _CL_ExcavatorDimensionsQuickHitch.Dimension_B;
            Dimension_C = _CL_ExcavatorDimensionsQuickHitch.Dimension_C;
            Dimension_D = _CL_ExcavatorDimensionsQuickHitch.Dimension_D;
        }/* End Constructor() */

    }/* End Class CL_ExcavatorDimensionsQuickHitch() */

    public class CL_ExcavatorDimensionsCarriage
    {
        public Double Width { get; set; }
        public Double Length { get; set; }
        public Double Height { get; set; }

        public CL_ExcavatorDimensionsCarriage()
        {
            // A new carriage starts as a 1.0 by 1.0 by 1.0 box. Both UpperCarriage and
            // UnderCarriage get these values until set.
            Width = 1.0;
            Length = 1.0;
            Height = 1.0;
        }/* End Constructor() */

        public CL_ExcavatorDimensionsCarriage(CL_ExcavatorDimensionsCarriage _CL_ExcavatorDimensionsCarriage)
        {
            Width = _CL_ExcavatorDimensionsCarriage.Width;
            Length = _CL_ExcavatorDimensionsCarriage.Length;
            Height = _CL_ExcavatorDimensionsCarriage.Height;
        }/* End Constructor() */

    }/* End Class CL_ExcavatorDimensionsCarriage() */
}/* End Namespace obmeno.Geo.Machines */
