/*
 * Checkbox that keeps AutoSize off and paints its own check square over the base drawing, sized
 * from the control's client height, with the text aligned right.
 */
using System.Windows.Forms;
using System.Drawing;

namespace TelsaNex
{
    public class HD_Checkbox : CheckBox
    {        
        public HD_Checkbox()
        {
            this.TextAlign = ContentAlignment.MiddleRight;
        }

        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                // Whatever value is assigned, AutoSize is set false, so the control keeps its set
                // height and the square scales with it.
                base.AutoSize = false;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Calculate the size of the box            
            int w = this.ClientSize.Height - 2;

            Rectangle rect = new Rectangle(new Point(0, 1), new Size(w, w));
            ControlPaint.DrawCheckBox(e.Graphics, rect, this.Checked ? ButtonState.Checked : ButtonState.Normal);
        }
    }
}
