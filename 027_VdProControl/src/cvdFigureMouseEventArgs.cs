/*
 * Adapts a VectorDraw figure mouse event to the IxveVo figure-mouse interface so a COM host can
 * handle it. The two-argument constructor stores the original args and document and hands the
 * event's render to a wrapper object. Most properties read straight through to the stored args,
 * casting enums by numeric value. Cancel is the only property that writes back, so a host's cancel
 * reaches the .NET code that raised the event.
 */
using IxveVo;


namespace VdProControl
{   
    /// <summary>
    /// Wraps the .NET figure mouse event so a COM host receives it through the IxveVo interface,
    /// and host changes reach the original args.
    /// </summary>
    public class cvdFigureMouseEventArgs : IxveVo.vdFigureMouseEventArgs
    {
        private VectorDraw.Professional.vdPrimaries.vdFigure.FigureMouseEventArgs m_inArgs;
        private VectorDraw.Professional.vdObjects.vdDocument mDocument;
        /// <summary>
        /// Created once per instance and returned by every read of ActionRender.
        /// </summary>
        private IxreNia.cvdRender render = new IxreNia.cvdRender();

         /// <summary>
         /// Leaves m_inArgs unset, while every property except ActionRender reads it.
         /// </summary>
         internal cvdFigureMouseEventArgs()
         {
         
         }
        
        internal cvdFigureMouseEventArgs(VectorDraw.Professional.vdObjects.vdDocument document, VectorDraw.Professional.vdPrimaries.vdFigure.FigureMouseEventArgs inArgs)
        {
            m_inArgs=inArgs;
            mDocument=document;
            // Passes this event's ActionRender and the document to the wrapper before any host
            // code can read ActionRender.
            render.SelectWrapper(m_inArgs.ActionRender,mDocument);
        }
        public IxveVo.vdRender ActionRender
        {
            get
            {
                return render;
            }
        }

        public bool Cancel
        {
            get
            {
                return m_inArgs.Cancel;
            }
            set
            {
                // Writes straight into the original args, so the raiser sees the host's cancel
                // after the handler returns.
                m_inArgs.Cancel=value;
            }
        }

        public IxveVo.vdFigureMouseAction MouseAction
        {
            get
            {
                // The cast converts by numeric value, so it depends on both enums using matching
                // numbers for each action.
                return (IxveVo.vdFigureMouseAction)m_inArgs.MouseAction;
            }
        }
        
        public IxveVo.vdFigureMouseButtons MouseButtons
        {
            get
            {
                return (IxveVo.vdFigureMouseButtons)m_inArgs.MouseButtons;
            }
        }

        public IxveVo.vdFigure entity
        {
            get
            {
                // Wraps the entity anew on each read instead of caching the result.
                return IxreNia.cvdFigure.CreateEx(m_inArgs.Entity);
            }
        }

        public int x
        {
            get
            {
                return m_inArgs.X;
            }
        }

        public int y
        {
            get
            {
                return m_inArgs.Y;
            }
        }
    }
}
