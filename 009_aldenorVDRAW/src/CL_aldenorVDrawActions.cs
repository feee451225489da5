/*
 * Places text interactively in a VectorDraw document. The user picks a start point, then types
 * into a floating label form that follows the cursor, and a vdText entity at that point is created
 * and updated as they type. All state lives in static fields shared by CMD_Text and the event
 * handlers, so one command run owns them at a time and they are cleared when it ends. CMD_Text
 * hooks the mouse and text handlers, pumps messages until the label form has a dialog result, then
 * unhooks them. On OK the text is rotated and scaled interactively about the picked point;
 * otherwise the entity is marked deleted.
 */
using System;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using VectorDraw.Professional.Control;
using VectorDraw.Actions;
using aldenor.VDRAW;
using VectorDraw.Professional.Constants;
using System.Windows.Forms;
using System.Drawing;
using aldenor.GEO;

namespace aldenor.VDRAW
{
    public class CL_aldenorVDrawActions
    {
        #region Private - variables
        /// <summary>
        /// True only while text input is running; the mouse handlers and Doc_ActionFinish do
        /// nothing when it is false.
        /// </summary>
        internal static Boolean m_bIsOnActionGetString = false;
        internal static Point3D m_clStartPunkt = new Point3D();
        internal static vdText m_clVdText = null;
        /// <summary>
        /// Handle of the entity created on the first non-empty keystroke; it stays null until then,
        /// so an empty input creates no entity.
        /// </summary>
        internal static vdHandle m_clVdTextHndl = null;
        internal static Color m_Color = Color.Black;
        internal static Double m_dTextHeight = 1.0;
        internal static String m_csLayer = "0";
		
        internal static VectorDrawBaseControl m_clVdBaseControl;
        internal static vdDocument m_vdDocument;
        internal static Timer m_TxtBX_Timer;
        internal static FRM_MouseLabel m_MouseLabel;
		
        #endregion

        #region EventListener
        //Event TEXTBOX
        private static void BaseControl_vdMouseMove(MouseEventArgs e, ref Boolean cancel)
        {
            if (m_bIsOnActionGetString)
            {
                // Cursor.Position is in screen coordinates, which the top-level label form
                // uses directly.
                m_MouseLabel.Location = new Point(Cursor.Position.X , Cursor.Position.Y );
            }
        }
        private static void BaseControl_vdMouseDown(MouseEventArgs e, ref Boolean cancel)
        {
            if (m_bIsOnActionGetString)
            {
                // A right click hands control to the label form's PerformReturn, but only during
                // text input.
                if (e.Button == MouseButtons.Right) m_MouseLabel.PerformReturn();
            }
        }
        private static void Doc_ActionParse(object sender, string actionName, string parseString, ref bool cancel)
        {
            // Only the get-string action is handled: the typed input "cancel" aborts the running
            // command action, and "hello" is swallowed and replaced by the coordinate string
            // "5,5".
            if (actionName == "BaseAction_ActionGetString")
            {
                vdDocument doc = m_clVdBaseControl.ActiveDocument;
                if (parseString == "cancel")
                {
                    cancel = true;
                    doc.CommandAction.Cancel();
                }
                if (parseString == "hello")
                {
                    cancel = true;
                    doc.SendCommandActionString("5,5");
                }
            }
        }

        private static void Doc_ActionStart(object sender, string actionName, ref bool cancel)
        {
            if (actionName == "BaseAction_ActionGetString")
            {
                m_TxtBX_Timer.Start();
                // Places the label 5 pixels right of and below the cursor, converted into the
                // drawing control's client coordinates.
                m_MouseLabel.Location = (m_clVdBaseControl as Control).PointToClient(new Point(Cursor.Position.X + 5, Cursor.Position.Y + 5));
                m_bIsOnActionGetString = true;
                // The handler is hooked here and unhooked in Doc_ActionFinish; removing it with a
                // new delegate works because delegates to the same static method compare equal.
                m_MouseLabel.m_TxtBX.TextChanged += new EventHandler(UserText_TextChanged);
            }
        }
        private static void Doc_ActionFinish(object sender, object action)
        {
            if (m_bIsOnActionGetString)
            {
                m_TxtBX_Timer.Stop();
                m_MouseLabel.Hide();
                m_MouseLabel.m_TxtBX.Text = "";
                m_MouseLabel.m_TxtBX.Invalidate();
                m_bIsOnActionGetString = false;
                m_MouseLabel.m_TxtBX.TextChanged -= new EventHandler(UserText_TextChanged);
            }
        }
        #endregion

        #region Private Functions
        private static void TxtBX_Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                m_MouseLabel.Show();
            }
            catch { }
        }
        private static void UserText_TextChanged(object sender, EventArgs e)
        {
            m_MouseLabel.Show();
            // Empty text leaves the entity as it is, so deleting every character keeps the last
            // non-empty string in the drawing.
            if (m_MouseLabel.m_TxtBX.Text.Length > 0)
            {
                if (m_clVdTextHndl == null)
                {
                    // The text is created at the start point, baseline-left justified, with the
                    // height, colour and layer that CMD_Text captured and a rotation of 0; the
                    // real angle comes later from CmdRotate.
                    m_clVdTextHndl = CL_aldenorVDRAW.CreateText(m_vdDocument, m_clStartPunkt, m_MouseLabel.m_TxtBX.Text, VdConstVerJust.VdTextVerBaseLine, VdConstHorJust.VdTextHorLeft, m_dTextHeight, 0.0, m_csLayer, m_Color, null);
                    if (m_clVdTextHndl != null)
                    {
                        // The handle is resolved to the entity object so that later keystrokes can
                        // change its TextString in place.
                        m_clVdText = (vdText)m_vdDocument.FindFromHandle(m_clVdTextHndl, typeof(vdText));
                        m_clVdText.Update();
                        m_clVdText.Invalidate();
                    }
                }
                else
                {
                    m_clVdText = (vdText)m_vdDocument.FindFromHandle(m_clVdTextHndl, typeof(vdText));
                    m_clVdText.TextString = m_MouseLabel.m_TxtBX.Text;
                    m_clVdText.Update();
                    m_clVdText.Invalidate();
                }
            }
        }
        #endregion

        public static StatusCode CMD_Text(VectorDrawBaseControl clVdBaseControl)
        {
            m_clVdBaseControl = clVdBaseControl;
            m_vdDocument = clVdBaseControl.ActiveDocument;
            // These settings are read once per run, so changing the active style, pen or layer
            // during input does not affect this text.
            m_dTextHeight = m_vdDocument.ActiveTextStyle.Height;
            m_Color = m_vdDocument.ActivePenColor.SystemColor;
            m_csLayer = m_vdDocument.ActiveLayer.Name;

            //Erster Punkt
            StatusCode iStatCode = StatusCode.Error;
            gPoint clPoint = new gPoint();
            iStatCode = CL_aldenorVDRAW.GetPoint(m_vdDocument, out clPoint, "Startpunkt: ");
            // Every non-success result from point picking is returned as Cancel, before any form
            // or handler is set up.
            if (iStatCode != StatusCode.Success)
            {
                return StatusCode.Cancel;
            }
            m_clStartPunkt = CL_aldenorVDRAW.New_Point3D(clPoint);

            m_MouseLabel = new FRM_MouseLabel();
            m_MouseLabel.Hide();
            m_TxtBX_Timer = new Timer();
            m_TxtBX_Timer.Interval = 150;
            m_bIsOnActionGetString = false;

            //Texteingabe
            m_bIsOnActionGetString = true;
            m_MouseLabel.m_TxtBX.TextChanged += new EventHandler(UserText_TextChanged);
            clVdBaseControl.vdMouseMove += new MouseMoveEventHandler(BaseControl_vdMouseMove);
            clVdBaseControl.vdMouseDown += new MouseDownEventHandler(BaseControl_vdMouseDown);

            m_MouseLabel.Show();
            // The loop keeps the UI processing events while it blocks this method until the label
            // form sets a DialogResult.
            while (m_MouseLabel != null && m_MouseLabel.DialogResult == DialogResult.None)
            {
                Application.DoEvents();

            }
            if (m_MouseLabel != null) m_MouseLabel.m_TxtBX.TextChanged -= new EventHandler(UserText_TextChanged);
            clVdBaseControl.vdMouseMove -= new MouseMoveEventHandler(BaseControl_vdMouseMove);
            clVdBaseControl.vdMouseDown -= new MouseDownEventHandler(BaseControl_vdMouseDown);
            m_bIsOnActionGetString = false;
            // Any result other than OK discards the text; if nothing was typed no entity exists
            // and nothing is deleted.
            if (m_MouseLabel.DialogResult != DialogResult.OK)
            {
                iStatCode = StatusCode.Cancel;
                if (m_clVdText != null)
                {
                    m_clVdText.Deleted = true;
                    m_clVdText.Update();
                    m_clVdText.Invalidate();
                }
            }
            else
            {
                m_clVdText = (vdText)(m_vdDocument.FindFromHandle(m_clVdTextHndl, typeof(vdText)));
                //Rotation
                iStatCode = StatusCode.Success;
                if (m_clVdText != null)
                {
                    // The temporary selection holds only the new text, so rotate and scale act on
                    // it alone about the picked point. It is removed from the document's
                    // selections however the steps end.
                    vdSelection TmpSet = m_vdDocument.Selections.Add("SS_Rotate");
                    Boolean bRet = TmpSet.AddItem(m_clVdText, false, vdSelection.AddItemCheck.Nochecking);
                    // Scaling runs only after a successful rotate; if either fails, the text is
                    // marked deleted and Cancel is returned.
                    if (bRet) bRet = m_vdDocument.CommandAction.CmdRotate(TmpSet, clPoint, "USER");
                    if (bRet) bRet = m_vdDocument.CommandAction.CmdScale(TmpSet, clPoint, "USER");                    
                    m_vdDocument.Selections.RemoveItem(TmpSet);
                    if (!bRet)
                    {
                        iStatCode = StatusCode.Cancel;
                        m_clVdText.Deleted = true;
                        m_clVdText.Update();
                        m_clVdText.Invalidate();
                    } 
                }
            }
            // The handle must be cleared so that the next CMD_Text run creates a new entity
            // instead of editing this one.
            m_clVdTextHndl = null;
            m_clVdText = null;
            m_TxtBX_Timer = null;
            m_MouseLabel = null;

            // A full redraw shows the final state, whether the text was rotated, scaled or
            // deleted.
            m_vdDocument.Redraw(true);
            return iStatCode;
        }
    }
}
