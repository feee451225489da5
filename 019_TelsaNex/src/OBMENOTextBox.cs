/*
 * Filters typed keys for a TextBox according to WelcherTyp. In numeric mode the method rewrites
 * the code-44 key to code 46 and prefixes "0" when the box is empty. It also toggles a leading '-'
 * on sign keys, rejects a second code-46 character, and lets through digits and the culture's
 * separators. Backspace clears the whole box, and every other key is swallowed. In alpha mode the
 * only filtering is on spaces, depending on AllowSpace. IntValue and DecimalValue parse the
 * current text only in numeric mode and return 0 otherwise.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TelsaNex
{
	public class OBMENOTextBox : TextBox
	{
		
		private System.ComponentModel.IContainer components = null;
		
		public OBMENOTextBox()
		{
           InitializeComponent();
		}

        /// <summary>
        /// Chooses both the key filter in OnKeyPress and whether IntValue and DecimalValue parse
        /// the text.
        /// </summary>
        public enum Typ
        {
            Alpha,
            Numerisch
        }
		 

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // KeyPress subscribers run first and see the key before any rewrite below.
            base.OnKeyPress(e);

            if (WelcherTyp == Typ.Numerisch)
            {
                System.Globalization.NumberFormatInfo numInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;

                string decSep = numInfo.NumberDecimalSeparator;
                string groupSep = numInfo.NumberGroupSeparator;
                string negativeSign = numInfo.NegativeSign;


                // A char-160 group separator is compared as an ordinary space, so typing a space
                // matches it in the separator test.
                if (groupSep == System.Convert.ToChar(160).ToString())
                {
                    groupSep = " ";
                }

                // Captured before the rewrite, so the separator test compares the key as typed,
                // not its replacement.
                string keyInput = e.KeyChar.ToString();

                if (e.KeyChar == System.Convert.ToChar(44))
                {
                    e.KeyChar = System.Convert.ToChar(46);
                }

                // Pressing the code-46 key in an empty box first sets the text to "0" with the
                // caret after it. The key is then inserted behind it, giving "0" followed by the
                // mark.
                if (e.KeyChar == System.Convert.ToChar(46) && this.TextLength == 0)
                {
                    this.Text = "0";
                    this.SelectionStart = 1;
                }

                // With PositiveValue set, sign keys are dropped outright and never toggle the
                // sign.
                if (PositiveValue && (e.KeyChar == '+' || e.KeyChar == '-'))
                {
                    e.Handled = true;
                }
                else if (e.KeyChar == '-' || e.KeyChar == '+')
                {
                    // The sign is toggled on the whole text. For "12", '-' gives "-12", then '-'
                    // or '+' gives "12" by dropping the first character, and '+' on "12" changes
                    // nothing. The caret goes to the end, and the key itself is never inserted.
                    if (this.Text.Contains('-'))
                    {
                        this.Text = this.Text.Substring(1, this.TextLength - 1);
                    }
                    else
                    {
                        if (e.KeyChar == '-')
                        {
                            this.Text = '-' + this.Text.Substring(0, this.TextLength); ;
                        }
                    }
                    this.SelectionStart = this.TextLength;
                    e.Handled = true;
                }
                else if (e.KeyChar == System.Convert.ToChar(46) && this.Text.Contains('.'))
                {
                    e.Handled = true;
                }
                else
                {
                    // Digits and keys equal to the culture's decimal separator, group separator or
                    // negative sign are left for the base TextBox to insert.
                    if (Char.IsDigit(e.KeyChar))
                    {
                    }
                    else if (keyInput.Equals(decSep) || keyInput.Equals(groupSep) || keyInput.Equals(negativeSign))
                    {
                    }
                    else if (e.KeyChar == Convert.ToChar(8))
                    {
                        // The code-8 key empties the whole box rather than deleting one character.
                        this.Text = "";
                        this.SelectionStart = 0;
                    }
                    else
                    {
                        // Any key not accepted above is swallowed.
                        e.Handled = true;
                    }
                }
            }
            else
            {
                // Alpha mode blocks nothing but the space key, and that only when AllowSpace is
                // false.
                if (!AllowSpace && e.KeyChar == ' ')
                {
                    e.Handled = true;
                }
            }
        }
		
		protected override void OnClick(EventArgs e)
		{
			// Rufen Sie die OnClick-Methode der Basisklasse auf
			base.OnClick(e);
			
		}

        #region Eigenschaften
        /// <summary>
        /// In numeric mode this throws on empty text or on text with a decimal mark, since
        /// int.Parse accepts only whole numbers in the current culture.
        /// </summary>
        [System.ComponentModel.Category("OBMENO"),
        System.ComponentModel.DefaultValue(0),
        System.ComponentModel.Description("Integer Value.")]       
        public int IntValue
        {
            get
            {
                if (WelcherTyp == Typ.Numerisch)
                {
                    return int.Parse(this.Text);
                }
                else
                {                   
                    return 0;
                }
            }
        }

        [System.ComponentModel.Category("OBMENO"),
       System.ComponentModel.DefaultValue(0),
       System.ComponentModel.Description("Decimal Value.")]
        public decimal DecimalValue
        {
            get
            {
                if (WelcherTyp == Typ.Numerisch)
                {
                    // The box stores '.' as the decimal mark; it is mapped to the current culture's
                    // decimal separator before parsing. Throws on empty text.
                    return decimal.Parse(this.Text.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
                }
                else
                {
                    return 0;                    
                }
            }
        }

        /// <summary>
        /// Read only in alpha mode; numeric mode ignores it.
        /// </summary>
        [System.ComponentModel.Category("OBMENO"),
        System.ComponentModel.DefaultValue(false),
        System.ComponentModel.Description("Spaces allowed.")]        
        public bool AllowSpace { get; set; }

        /// <summary>
        /// Read only in numeric mode, where it stops sign keys.
        /// </summary>
        [System.ComponentModel.Category("OBMENO"),
        System.ComponentModel.DefaultValue(false),
        System.ComponentModel.Description("Only positive values allowed.")]
        public bool PositiveValue { get; set; }

        [System.ComponentModel.Category("OBMENO"),
        System.ComponentModel.DefaultValue(Typ.Alpha),
        System.ComponentModel.Description("alpha / numeric.")]
        public Typ WelcherTyp { get; set; }

        [System.ComponentModel.Category("OBMENO"),
        System.ComponentModel.DefaultValue(false),
        System.ComponentModel.Description("multiple Dots allowd.")]
        public bool MultipleDot { get; set; }

        [System.ComponentModel.Category("OBMENO"),
        System.ComponentModel.DefaultValue(false),
        System.ComponentModel.Description("Only Integer allowd.")]
        public bool Integer { get; set; } 
        #endregion

        /// <summary>
        /// Disposes the container created in InitializeComponent before the TextBox itself.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
            
		}

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
	}
}
