/*
 * Hosts a VectorDraw drawing control that fills the whole frame and lays two small overlay panels
 * on top of it. One is a centred view-selector strip at the bottom. The other, for excavators with
 * a simulator, is a simulator toggle button at the bottom left. Initialize builds both overlays as
 * WPF controls wrapped in ElementHost, according to the configured machine type. Mouse events of
 * the drawing control, view changes from the view panel model and simulator clicks are all
 * re-raised through the frame's own public delegate fields, so callers subscribe here rather than
 * on the inner controls. Load attaches the mouse handlers and Unload detaches them.
 */
using obmeno.Geo.Machine.Excavator;
using obmeno.Geo.Source.Simulator;
using obmeno.PaL.VDTools;
using obmeno.Util;
using obmeno.WPF;
using BrilaZa;
using System;
using System.ComponentModel;
using System.Windows.Forms.Integration;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.vdObjects;
using System.Windows.Forms;

namespace obmeno.Geo.VectorDraw
{
    public class UC_VectorDraw_Frame : UserControl
    {

        #region Declaration

        // EventHandler
        public MouseDownEventHandler Event_vdDoc_vdMouseDown;
        public MouseDownEventHandler Event_vdDoc_vdMouseUp;
        public MouseMoveEventHandler Event_vdDoc_vdMouseMove;
        public MouseClickEventHandler Event_vdDoc_vdMouseClick;
        public EventHandler<e_VectorDraw_View> Event_VectorDraw_ViewChange;

        /// <summary>
        /// Re-raises the simulator button's toggle state. It is wired up in Initialize only when
        /// the simulator option is on.
        /// </summary>
        public EventHandler<BoolEventArgs> Event_ShowSimulator;

        // Grundsteine Zeichnung
        public VectorDrawBaseControl m_vd_BaseControl = new VectorDrawBaseControl();

        // Sonstige
        eMaschine m_e_Maschine = eMaschine.None;

        // Panels
        private System.Windows.Forms.Panel panel_ViewPanel;
        private System.Windows.Forms.Panel panel_Simulator;

        // User Controls
        private UserControl_VectorDraw_ViewPanel m_vd_ViewPanel = null;
        private UserControl_VectorDraw_ViewPanel_Model m_vd_ViewPanel_Model = null;
        private obmeno.Geo.Machine.Excavator.Simulator.Button_Simulator m_Button_Simulator = null;
        /// <summary>
        /// Gives public access to the simulator button model. It stays null unless Initialize
        /// created a simulator button.
        /// </summary>
        public Button_Simulator_Model m_Button_Simulator_Model = null;

        // Zeichnung aktiver Document
        internal vdDocument m_vd_Dokument = null;

        private IContainer components = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Konstruktor
        /// </summary>
        public UC_VectorDraw_Frame()
        {
            InitializeComponent();
            // Adding the drawing control after InitializeComponent gives it a higher index than
            // the two panels in Controls. That places it behind them in z-order, so the overlays
            // stay visible on top of the drawing.
            Controls.Add(m_vd_BaseControl);
            m_vd_BaseControl.Dock = DockStyle.Fill;
        } // Constructor UC_VectorDraw_Frame

        #endregion

        #region Public Members

        #endregion

        #region Private Members

        /// <summary>
        /// Wird beim Initialisieren des UC's aufgerufen
        /// </summary>
        /// <param name="sender">Objekt, das den Event ausgelöst hat.</param>
        /// <param name="e">EventArgs-Klasse, die den Event auslöst.</param>
        private void VectorDraw_Frame_Load(object sender, EventArgs e)
        {
            if (m_vd_BaseControl == null)
            {
                m_vd_BaseControl = new VectorDrawBaseControl();
            }

            // Document from the Basecontrol
            if (m_vd_BaseControl.ActiveDocument != null)
            {
                m_vd_Dokument = m_vd_BaseControl.ActiveDocument;
                m_vd_BaseControl.ActiveDocument.Palette.Background = System.Drawing.Color.White;

                m_vd_Dokument.CommandAction.Zoom("E", 0, 0);

                CL_obmenoVDRAW.SetVisibilityOfAllHatches(m_vd_Dokument, false);

                // Set pick size
                m_vd_Dokument.ActiveLayOut.Render.GlobalProperties.PickSize = 20;
            }
            // The three mouse handlers are attached when the frame loads, and Unload detaches the
            // same three.
            m_vd_BaseControl.vdMouseDown += new MouseDownEventHandler(On_VdDoc_vdMouseDown);
            m_vd_BaseControl.vdMouseUp += new MouseUpEventHandler(On_VdDoc_vdMouseUp);
            m_vd_BaseControl.vdMouseMove += new MouseMoveEventHandler(On_VdDoc_vdMouseMove);

            // Assigned through the type name, so this is a static setting shared by every
            // vdDocument, not only m_vd_Dokument.
            vdDocument.MouseLogic = vdDocument.MouseLogicEnum.ML_SIMPLEPICK;

        } // VectorDraw_Frame_Load

        /// <summary>
        /// Event on resize from the panel, now we can set the coordinates of the frame in the middle or somewhere if we want.
        /// </summary>
        /// <param name="sender">Object von wo der Event ausgeht</param>
        /// <param name="e">Event Args</param>
        private void VectorDraw_Frame_Resize(object sender, EventArgs e)
        {
            // Take the designer size of 652 x 355 and a 50 x 50 view panel. Then Left = 326 - 25 =
            // 301 and Top = 355 - 50 = 305, so the panel sits centred on the bottom edge.
            panel_ViewPanel.Left = (int)(Width * 0.5f - panel_ViewPanel.Width * 0.5f);  // in Die Mitte
            panel_ViewPanel.Top = Height - panel_ViewPanel.Height;                      // ganz unten

            panel_Simulator.Left = 10; // ganz links
            // Uses the view panel's height rather than its own, so both overlays share the same
            // top edge.
            panel_Simulator.Top = Height - panel_ViewPanel.Height;      // oben Bündig mit dem UC_Panel_Navigation

        } // VectorDraw_Frame_Resize

        /// <summary>
        /// Make initialize if you have finished you calculations  
        /// </summary>
        /// <returns>vdDocument</returns>
        public vdDocument Initialize()
        {
            // Emptying both panels first lets repeated calls rebuild the overlays instead of
            // adding a second host next to the old one.
            if (panel_ViewPanel.HasChildren) panel_ViewPanel.Controls.Clear();
            if (panel_Simulator.HasChildren) panel_Simulator.Controls.Clear();

            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
            {
                case eMaschine.None:
                    break;

                case eMaschine.Excavator:
                    m_vd_ViewPanel = new UserControl_VectorDraw_ViewPanel();
                    m_vd_ViewPanel_Model = new UserControl_VectorDraw_ViewPanel_Model(CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type);
                    // Subscribing after construction means the Start_3D view selected inside the
                    // model's constructor is not forwarded. Only later view changes reach
                    // Event_VectorDraw_ViewChange.
                    m_vd_ViewPanel_Model.Event_ChangeView += On_VdViewPanel_ChangeView;
                    m_vd_ViewPanel.Initialize(m_vd_ViewPanel_Model);

                    ElementHost host_ViewPanel = new ElementHost();
                    host_ViewPanel.Dock = DockStyle.Fill;
                    host_ViewPanel.Child = m_vd_ViewPanel;
                    host_ViewPanel.Name = "VD_ViewPanel";
                    panel_ViewPanel.Visible = true;
                    panel_ViewPanel.Controls.Add(host_ViewPanel);
                    // The size is read after the model is bound, because MyHeight and MyWidth
                    // measure the laid-out StackPanel of the WPF control.
                    panel_ViewPanel.Height = m_vd_ViewPanel.MyHeight;
                    panel_ViewPanel.Width = m_vd_ViewPanel.MyWidth;

                    // Simulator vorhanden ?
                    if (CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.IsSimulator)
                    {
                        m_Button_Simulator_Model = new Button_Simulator_Model();
                        m_Button_Simulator_Model.Event_Simulator_Button_Click += Event_Simulator_Button_Click;
                        m_Button_Simulator = new obmeno.Geo.Machine.Excavator.Simulator.Button_Simulator();
                        m_Button_Simulator.Initialize(m_Button_Simulator_Model);

                        ElementHost host_Simulator = new ElementHost();
                        host_Simulator.Dock = DockStyle.Fill;
                        host_Simulator.Child = m_Button_Simulator;
                        host_Simulator.Name = "SimulatorPanel";
                        panel_Simulator.Visible = true;
                        panel_Simulator.Controls.Add(host_Simulator);
                    }
                    else panel_Simulator.Visible = false;
                    break;
                case eMaschine.Rover:
                    // Rover shows neither overlay. None and other values leave both panels emptied
                    // but keep their previous visibility.
                    panel_ViewPanel.Visible = false;
                    panel_Simulator.Visible = false;
                    break;
                default:
                    break;
            }

            return m_vd_Dokument;
        } // Initialize

        /// <summary>
        /// Fängt die Koordinaten abhängig von gedrückte maustaste
        /// </summary>
        /// <param name="e">Mausababhängige Sensordaten</param>
        /// <param name="cancel">cancelling setzen</param>
        private void On_VdDoc_vdMouseDown(MouseEventArgs e, ref bool cancel)
        {
            // cancel is passed by reference, so a subscriber's decision flows back to the drawing
            // control.
            if (Event_vdDoc_vdMouseDown != null)
                Event_vdDoc_vdMouseDown(e, ref cancel);
        } // On_VdDoc_vdMouseDown

        /// <param name="e">Mausababhängige Sensordaten</param>
        /// <param name="cancel">cancelling setzen</param>
        private void On_VdDoc_vdMouseUp(MouseEventArgs e, ref bool cancel)
        {
            if (Event_vdDoc_vdMouseUp != null)
                Event_vdDoc_vdMouseUp(e, ref cancel);
        } // On_VdDoc_vdMouseUp

        /// <summary>
        /// View wurde geändert
        /// </summary>
        /// <param name="sender">Object von wo der Event ausgeht</param>
        /// <param name="_VectorDraw_View">enum des neuen Views</param>
        private void On_VdViewPanel_ChangeView(object sender, e_VectorDraw_View _VectorDraw_View)
        {
            // Passes on the view panel model as sender together with the newly chosen view.
            if (Event_VectorDraw_ViewChange != null)
                Event_VectorDraw_ViewChange(sender, _VectorDraw_View);
        }

        private void On_VdDoc_vdMouseMove(MouseEventArgs e, ref bool cancel)
        {
            if (Event_vdDoc_vdMouseMove != null)
                Event_vdDoc_vdMouseMove(e, ref cancel);
        } // On_VdDoc_vdMouseMove

        private void On_VdDoc_vdMouseClick(MouseEventArgs e, ref bool cancel)
        {
            if (Event_vdDoc_vdMouseClick != null)
                Event_vdDoc_vdMouseClick(e, ref cancel);
        }

        /// <summary>
        /// Detaches what Load and Initialize attached. The new delegate instances still remove the
        /// handlers, because delegate equality compares target and method.
        /// </summary>
        public void Unload()
        {
            m_vd_BaseControl.vdMouseDown -= new MouseDownEventHandler(On_VdDoc_vdMouseDown);
            m_vd_BaseControl.vdMouseUp -= new MouseUpEventHandler(On_VdDoc_vdMouseUp);
            m_vd_BaseControl.vdMouseMove -= new MouseMoveEventHandler(On_VdDoc_vdMouseMove);
            if (m_vd_ViewPanel_Model != null)
                m_vd_ViewPanel_Model.Event_ChangeView -= On_VdViewPanel_ChangeView;
        }

        /// <summary>
        /// Public because it serves as the handler for the model's click event. It forwards the
        /// null sender and the toggle state to Event_ShowSimulator.
        /// </summary>
        public void Event_Simulator_Button_Click(object sender, BoolEventArgs e)
        {
            if (Event_ShowSimulator != null)
                Event_ShowSimulator(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Both panels start as 50 x 50 transparent panels. The Load and Resize handlers that drive
        /// document setup and overlay placement are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_ViewPanel = new System.Windows.Forms.Panel();
            this.panel_Simulator = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel_ViewPanel
            // 
            this.panel_ViewPanel.AutoSize = true;
            this.panel_ViewPanel.BackColor = System.Drawing.Color.Transparent;
            this.panel_ViewPanel.Location = new System.Drawing.Point(232, 209);
            this.panel_ViewPanel.Margin = new System.Windows.Forms.Padding(0);
            this.panel_ViewPanel.Name = "panel_ViewPanel";
            this.panel_ViewPanel.Size = new System.Drawing.Size(50, 50);
            this.panel_ViewPanel.TabIndex = 0;
            // 
            // panel_Simulator
            // 
            this.panel_Simulator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel_Simulator.AutoSize = true;
            this.panel_Simulator.BackColor = System.Drawing.Color.Transparent;
            this.panel_Simulator.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel_Simulator.Location = new System.Drawing.Point(0, 0);
            this.panel_Simulator.Margin = new System.Windows.Forms.Padding(20);
            this.panel_Simulator.Name = "Panel_Simulator";
            this.panel_Simulator.Size = new System.Drawing.Size(50, 50);
            this.panel_Simulator.TabIndex = 1;
            
            // 
            // UC_VectorDraw_Frame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel_Simulator);
            this.Controls.Add(this.panel_ViewPanel);
            this.Name = "UC_VectorDraw_Frame";
            this.Size = new System.Drawing.Size(652, 355);
            this.Load += new System.EventHandler(this.VectorDraw_Frame_Load);
            this.Resize += new System.EventHandler(this.VectorDraw_Frame_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }




        #endregion //Private Members


    } // class UC_VectorDraw_Frame

} // namespace obmeno.Geo.VectorDraw
