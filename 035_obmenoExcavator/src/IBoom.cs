/*
 * Contract for the whole boom, built from an index-keyed dictionary of segments: DataChange takes
 * five boom values, and Calculate turns the incoming bolt into the outgoing bolt.
 */
using aldenor.GEO;
using System.Collections.Generic;
using VectorDraw.Professional.vdObjects;
using obmeno.SelectedObjects.View;

namespace obmeno.Excavator
{
    public interface IBoom
    {
        void Initialize(Dictionary<int, IBoomSegment> _Dic_Boom, vdDocument _vd_Document);
        void DataChange(double _d_Boom_1, double _d_Boom_2, double _d_Boom_3, double _d_Boom_4, double _d_Boom_5);

        Cl_Bolt Calculate(obmenoExcavatorPositions _ExcavatorPositions, Cl_Bolt _BoomBolt);
        void Insert(obmenoExcavatorPositions _ExcavatorPositions, eView _View);
        void Delete();
        void Update(obmenoExcavatorPositions _ExcavatorPositions, eView _View);
    }
}
