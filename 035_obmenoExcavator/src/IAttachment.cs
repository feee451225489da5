/*
 * Contract for the tool after the quick hitch: Initialize sets type, dimensions and document;
 * Calculate places it from the quick hitch bolt; Insert, Delete and Update manage the drawing;
 * DataChange takes inclination and quick hitch values.
 */
using aldenor.GEO;
using obmeno.Excavator.Attachment;
using obmeno.Excavator.Boom;
using VectorDraw.Professional.vdObjects;
using obmeno.SelectedObjects.View;

namespace obmeno.Excavator
{
    public interface IAttachment
    {
        void Initialize(eAttachmentType _e_AttachmentType, CL_AttachmentDimensions _cl_AttachmentDimensions, vdDocument _vd_Document);

        Cl_Bolt Bolt_1 { get; set; }
        Cl_Bolt Bolt_2 { get; }
        double Inclination { get; set; }

        /// <summary>
        /// Unlike the boom and quick hitch contracts, Calculate returns no bolt, so the attachment
        /// ends the chain.
        /// </summary>
        void Calculate(obmenoExcavatorPositions _ExcavatorPositions, Cl_Bolt _QuickHitchBolt);
        void Insert(obmenoExcavatorPositions _ExcavatorPositions, eView _View);
        void Delete();
        void Update(obmenoExcavatorPositions _ExcavatorPositions, eView _View);
        void DataChange(double _d_Inclination, double _d_QuickHitch);
        Point3D Position_Ref { get; }


    }
}
