/*
 * Contract for one boom link: Calculate takes the previous bolt and returns the next, with Bolt_1
 * and Bolt_2 holding entry and exit. Initialize comes first, then Calculate, then Insert or
 * Update.
 */
using aldenor.GEO;
using obmeno.Excavator.Boom;
using VectorDraw.Professional.vdObjects;
using obmeno.SelectedObjects.View;

namespace obmeno.Excavator
{
    public interface IBoomSegment
    {
        void Initialize(eBoomSegmentType _e_BoomSegmentType, CL_BoomSegmentDimensions _cl_BoomDimensions, vdDocument _vd_Document);

        Cl_Bolt Calculate(obmenoExcavatorPositions _ExcavatorPositions, Cl_Bolt _Bolt);
        void Insert(obmenoExcavatorPositions _ExcavatorPositions, eView _View);
        void Delete();
        void Update(obmenoExcavatorPositions _ExcavatorPositions, eView _View);

        Cl_Bolt Bolt_1 { get; set; }
        Cl_Bolt Bolt_2 { get; }
        double Inclination { get; set; }
    }
}
