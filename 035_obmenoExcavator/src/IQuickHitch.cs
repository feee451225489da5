/*
 * Contract for the quick hitch between stick and attachment: Initialize gets dimensions, block
 * name and document; Calculate turns the stick bolt into the exit bolt; DataChange takes one quick
 * hitch value; Insert, Delete and Update handle drawing.
 */
using aldenor.GEO;
using obmeno.Excavator.QuickHitch;
using VectorDraw.Professional.vdObjects;
using obmeno.SelectedObjects.View;

namespace obmeno.Excavator
{
    public interface IQuickHitch
    {
        void Initialize(CL_QuickHitchDimensions _cl_QuickHitchDimensions, string _cs_BlockQuickHitch, vdDocument _vd_Document);

        void DataChange(double _d_QuickHitch);

        Cl_Bolt Bolt_1 { get; set; }
        Cl_Bolt Bolt_2 { get; }
        double Inclination { get; set; }

        Cl_Bolt Calculate(obmenoExcavatorPositions _ExcavatorPositions, Cl_Bolt _StickBolt);
        void Insert(obmenoExcavatorPositions _ExcavatorPositions, eView _View);
        void Delete();
        void Update(obmenoExcavatorPositions _ExcavatorPositions, eView _View);
    }
}
