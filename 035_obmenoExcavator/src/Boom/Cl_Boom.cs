/*
 * Treats a dictionary of boom segments, keyed by index from 0, as one chain. DataChange hands up
 * to five inclinations to the segments by key. Calculate passes a bolt through the segments in key
 * order so each one starts where the previous one ended. Insert, Update and Delete forward the
 * drawing calls to each segment, and Initialize must supply the dictionary before any of these
 * run, because each loop reads its Count.
 */
using aldenor.GEO;
using obmeno.Excavator.Attachment;
using System.Collections.Generic;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using obmeno.SelectedObjects.View;

namespace obmeno.Excavator.Boom
{
    public class Cl_Boom : IBoom
    {
        private string m_cs_BlockBoomSegment_Mono = string.Empty;
        private string m_cs_BlockBoomSegment_Normal = string.Empty;
        
        internal string m_cs_BlockBoomSegment = string.Empty;
        internal string m_cs_LayerName = "OBMENO-Maschine-Excavator-Boom";

        /// <summary>
        /// The loops visit only keys 0 to Count-1, so a segment stored under any other key is
        /// ignored.
        /// </summary>
        internal Dictionary<int, IBoomSegment> m_Dic_Boom = null;

        private int m_n_Transparency = 180;

        private double m_d_Direction = 0;

        private Cl_Bolt m_cl_BoomBolt = null;
        private vdDocument m_vd_Document;

        /// <summary>
        /// Public constructor.
        /// </summary>
        public Cl_Boom()
        {

        }

        /// <summary>
        /// Public initialize.
        /// </summary>
        public void Initialize(Dictionary<int, IBoomSegment> _DicBoom, vdDocument _vd_Document)
        {
            m_Dic_Boom = _DicBoom;
            VD_Document = _vd_Document;
        }

        /// <summary>
        /// Property for the boom collection.
        /// </summary>
        public Dictionary<int, IBoomSegment> Boom { get => m_Dic_Boom; set => m_Dic_Boom = value; }
        private vdDocument VD_Document { get => m_vd_Document; set => m_vd_Document = value; }
        internal double Richtung { get => m_d_Direction; set => m_d_Direction = value; }

        
        /// <summary>
        /// Callback method from DataChange.
        /// </summary>
        public void DataChange(double _dBoom_1, double _dBoom_2, double _dBoom_3, double _dBoom_4, double _dBoom_5)
        {
            // Segment i takes argument i+1, and any segment from index 5 on gets 0. The indexer
            // throws KeyNotFoundException if a key in 0 to Count-1 is missing, unlike the
            // TryGetValue loops below.
            for (int i = 0; i < m_Dic_Boom.Count; i++)
            {
                double _d = 0;
                switch (i)
                {
                    case 0: _d = _dBoom_1; break;
                    case 1: _d = _dBoom_2; break;
                    case 2: _d = _dBoom_3; break;
                    case 3: _d = _dBoom_4; break;
                    case 4: _d = _dBoom_5; break;
                }

                m_Dic_Boom[i].Inclination = _d;
            }
        }

        /// <summary>
        /// Method to calculate the bolt point of each segment.
        /// </summary>
        public Cl_Bolt Calculate(obmenoExcavatorPositions _ExcavatorPositions, Cl_Bolt _BoomBolt)
        {
            // Each segment's returned bolt is the next segment's input; with an empty dictionary
            // the result is a clone of the boom bolt itself.
            Cl_Bolt _Bolt = _BoomBolt.Clone();
            for (int i = 0; i < m_Dic_Boom.Count; i++)
            {
                // A missing key yields null and is skipped, so the chain continues from the last
                // bolt returned.
                m_Dic_Boom.TryGetValue(i, out IBoomSegment boom_Segment);             
                if (boom_Segment != null)
                {
                    _Bolt = boom_Segment.Calculate(_ExcavatorPositions, _Bolt);
                    _Bolt.Clone();
                }
            }
            return _Bolt.Clone();
        }

        /// <summary>
        /// Public insert method.
        /// </summary>
        public void Insert(obmenoExcavatorPositions _ExcavatorPositions, eView _View)
        {
            // Segments are drawn in key order.
            for (int i = 0; i < m_Dic_Boom.Count; i++)
            {
                m_Dic_Boom.TryGetValue(i, out IBoomSegment boom_Segment);

                if (boom_Segment != null)
                {
                    boom_Segment.Insert(_ExcavatorPositions, _View);
                }
            }
        }

        /// <summary>
        /// Public update method.
        /// </summary>
        public void Update(obmenoExcavatorPositions _ExcavatorPositions, eView _View)
        {
            for (int i = 0; i < m_Dic_Boom.Count; i++)
            {
                m_Dic_Boom.TryGetValue(i, out IBoomSegment boom_Segment);

                if (boom_Segment != null)
                {
                    boom_Segment.Update(_ExcavatorPositions, _View);
                }
            }
        }

        /// <summary>
        /// Method to delete the boom and its segments.
        /// </summary>
        public void Delete()
        {
            // Each segment erases its own drawing; the dictionary still holds the segments for a
            // later Insert.
            for (int i = 0; i < m_Dic_Boom.Count; i++)
            {
                m_Dic_Boom.TryGetValue(i, out IBoomSegment boom_Segment); // get the segemnt

                if (boom_Segment != null)                    
                    boom_Segment.Delete(); // delete the segement
            }
        }
        
    }
}
