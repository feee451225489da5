using VectorDraw.Professional.vdObjects;

namespace aldenor.VDRAW
{
    public partial class CL_VdView
    {
        /// <summary>
        /// Reads the view of the document's active layout into this object; the name stays.
        /// </summary>
        public void GetActiveLayOut(vdDocument vdDocument)
        {
            GetLayOut(vdDocument.ActiveLayOut);
        }

        /// <summary>
        /// Applies the stored view to the document's active layout.
        /// </summary>
        public void SetActiveLayOut(vdDocument vdDocument)
        {
            SetLayout(vdDocument.ActiveLayOut);
        }
    }
}
