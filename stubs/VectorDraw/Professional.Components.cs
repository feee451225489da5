// Stand-in for the CAD library's components namespace (VectorDraw.Professional.Components): the
// library is a whole CAD system that no registry serves. A document without a control.
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.Components
{
    /// <summary>A component that owns a document without a control.</summary>
    public class vdDocumentComponent : System.ComponentModel.Component
    {
        public vdDocumentComponent(System.ComponentModel.IContainer container) { Document = new vdDocument(); container?.Add(this); }
        public vdDocument Document { get; }
    }
}
