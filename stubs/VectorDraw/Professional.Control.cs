// Stand-in for the CAD library's control namespace (VectorDraw.Professional.Control): the library is a
// whole CAD system that no registry serves. The canvas is a plain WinForms control that owns a
// document and shows nothing; it works under Mono.
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.Control
{
    public delegate void MouseDownEventHandler(MouseEventArgs e, ref bool cancel);
    public delegate void MouseUpEventHandler(MouseEventArgs e, ref bool cancel);
    public delegate void MouseMoveEventHandler(MouseEventArgs e, ref bool cancel);
    public delegate void MouseClickEventHandler(MouseEventArgs e, ref bool cancel);

    public class VectorDrawBaseControl : UserControl
    {
        public VectorDrawBaseControl() { ActiveDocument = new vdDocument(); }

        public vdDocument ActiveDocument { get; }
        public bool DisableVdrawDxf { get; set; }
        public bool EnableAutoGripOn { get { return ActiveDocument.EnableAutoGripOn; } set { ActiveDocument.EnableAutoGripOn = value; } }

        public event MouseDownEventHandler vdMouseDown;
        public event MouseUpEventHandler vdMouseUp;
        public event MouseMoveEventHandler vdMouseMove;

        protected override void OnMouseDown(MouseEventArgs e) { bool c = false; vdMouseDown?.Invoke(e, ref c); if (!c) base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { bool c = false; vdMouseUp?.Invoke(e, ref c); if (!c) base.OnMouseUp(e); }
        protected override void OnMouseMove(MouseEventArgs e) { bool c = false; vdMouseMove?.Invoke(e, ref c); if (!c) base.OnMouseMove(e); }
        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            foreach (var l in ActiveDocument.AllLayouts()) { l.DisplayWidth = System.Math.Max(1, Width); l.DisplayHeight = System.Math.Max(1, Height); }
        }
    }
}
