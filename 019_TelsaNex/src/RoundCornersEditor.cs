/*
 * Edits a Corners value in the property grid through a drop-down list of four checkable corner
 * names. GetEditStyle reports DropDown, which matches the DropDownControl call. Each check starts
 * from the matching flag in the edited CustomButton's RoundCorners. When the list closes, the
 * checked names are parsed and OR'd into the returned value.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelsaNex
{
    public class RoundCornersEditor : System.Drawing.Design.UITypeEditor
    {
        // Override GetEditStyle method.
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        // Override EditValue method.
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // A value of another type, or no provider, is passed back untouched.
            if (value.GetType() != typeof(Corners) || provider == null)
            {
                return value;
            }

            IWindowsFormsEditorService windowsEditorService;

            // Access the Property Browser's UI display service.
            windowsEditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (windowsEditorService != null)
            {
                CheckedListBox FormBorderCorner = new CheckedListBox();
                FormBorderCorner.BorderStyle = System.Windows.Forms.BorderStyle.None;
                FormBorderCorner.CheckOnClick = true;

                // The starting state is read from the CustomButton behind context.Instance rather
                // than from the value argument. For example, RoundCorners = TopRight checks only
                // the second item.
                FormBorderCorner.Items.Add("TopLeft", (((CustomButton)context.Instance).RoundCorners & Corners.TopLeft) == Corners.TopLeft);
                FormBorderCorner.Items.Add("TopRight", (((CustomButton)context.Instance).RoundCorners & Corners.TopRight) == Corners.TopRight);
                FormBorderCorner.Items.Add("BottomLeft", (((CustomButton)context.Instance).RoundCorners & Corners.BottomLeft) == Corners.BottomLeft);
                FormBorderCorner.Items.Add("BottomRight", (((CustomButton)context.Instance).RoundCorners & Corners.BottomRight) == Corners.BottomRight);

                // This call returns only once the drop-down has closed, so the checked items
                // afterwards are the final selection.
                windowsEditorService.DropDownControl(FormBorderCorner);

                Corners RoundCorner = Corners.None;

                foreach (object ch in FormBorderCorner.CheckedItems)
                {
                    // Each checked text is an exact member name and is parsed case-sensitively.
                    // TopLeft plus BottomRight gives TopLeft|BottomRight, and no checks give
                    // Corners.None.
                    RoundCorner |= (Corners)Enum.Parse(typeof(Corners), ch.ToString(), false);
                }

                FormBorderCorner.Dispose();
                windowsEditorService.CloseDropDown();

                return RoundCorner;

            }
            // With no editor service available, the original value is returned.
            return value;
        }
    }
}
