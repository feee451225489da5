/*
 * Property-grid editor for the Corners flags of a CustomButton: it shows one checkbox per corner
 * in a drop-down, preset from the button's RoundCorners, and combines the checked ones into the
 * new value.
 */
namespace obmeno.Korrekturdatendienst
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    public class MarkCornersEditor : UITypeEditor
    {
        //Indicates whether the UITypeEditor provides 
        //a form-based (modal) dialog, drop down dialog, 
        //or no UI outside of the property grid. 
        public override UITypeEditorEditStyle GetEditStyle(
            ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        //Displays the UI for value selection.     
        public override object EditValue(
            ITypeDescriptorContext context,
            IServiceProvider provider, object value)
        {
            // Values of any other type come back unchanged, as does the value when no provider or
            // editor service is available.
            if (value.GetType() != typeof(Corners))
            {
                return value;
            }
            if (provider != null)
            {
                //Uses the IWindowsFormsEditorService to display a 
                //drop-down UI in the Properties window.
                IWindowsFormsEditorService svc = provider.GetService(typeof(
                       IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (svc != null)
                {
                    using (CheckedListBox corners = new CheckedListBox())
                    {
                        corners.BorderStyle = BorderStyle.None;
                        corners.CheckOnClick = true;
                        // The checks come from the edited button's RoundCorners, not from value,
                        // so context.Instance must be a CustomButton or the cast throws.
                        corners.Items.Add(Corners.TopLeft.ToString(),
                           (((CustomButton)context.Instance).RoundCorners & Corners.TopLeft) == Corners.TopLeft);
                        corners.Items.Add(Corners.TopRight.ToString(),
                           (((CustomButton)context.Instance).RoundCorners & Corners.TopRight) == Corners.TopRight);
                        corners.Items.Add(Corners.BottomLeft.ToString(),
                           (((CustomButton)context.Instance).RoundCorners & Corners.BottomLeft) == Corners.BottomLeft);
                        corners.Items.Add(Corners.BottomRight.ToString(),
                           (((CustomButton)context.Instance).RoundCorners & Corners.BottomRight) == Corners.BottomRight);
                        // Blocks until the drop-down is closed, so the checked items read below
                        // are the final choice.
                        svc.DropDownControl(corners);
                        Corners newValue = Corners.None;
                        // Each checked name is parsed back to its flag and OR-ed in; TopLeft and
                        // BottomRight checked give TopLeft | BottomRight, and none checked gives
                        // Corners.None.
                        foreach (var item in corners.CheckedItems)
                        {
                            newValue |= (Corners)System.Enum.Parse(typeof(Corners), item.ToString());
                        }
                        corners.Dispose();
                        svc.CloseDropDown();
                        return newValue;
                    }
                }
            }
            return value;
        }
    }
}
