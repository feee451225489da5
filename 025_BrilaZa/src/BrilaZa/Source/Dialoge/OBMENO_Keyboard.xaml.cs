/*
 * On-screen keyboard dialog, together with its view model and helpers for binding TextBox state.
 * GetString creates the window, sets the model's character filter, space rule, starting text and
 * caret position, shows it modally and returns the edited text on OK or the default otherwise. The
 * model edits Text, Pos and SelectedText in response to key commands and talks to the window
 * through two events: CompletedEvent sets DialogResult, and RefocusEvent puts focus back on
 * TB_Edit. TextBoxAssist adds CaretIndex and SelectedText attached properties that bind two-way by
 * default. They push values into a TextBox and write the user's caret and selection changes back
 * out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Automation.Peers;



namespace BrilaZa.Source.Dialoge
{
    public partial class OBMENO_Keyboard : Window
    {
        public OBMENO_Keyboard_Model Viewmodel
        {
            // Looks up the model from the window's resources on each access. FindResource throws
            // if the key "keyboardmodel" is missing.
            get { return (OBMENO_Keyboard_Model)this.FindResource("keyboardmodel"); }
        }

        public OBMENO_Keyboard()
        {
            InitializeComponent();
            // Subscribes after InitializeComponent, because the resource only exists once the XAML
            // is loaded.
            Viewmodel.CompletedEvent += new EventHandler<Assistenten.BrilaZa_Assistenten_Utility.CompletedEventArgs>(Viewmodel_CompletedEvent);
            Viewmodel.RefocusEvent += new EventHandler(Viewmodel_RefocusEvent);
        }

        private void Viewmodel_RefocusEvent(object sender, EventArgs e)
        {
            TB_Edit.Focus();
        }

        private void Viewmodel_CompletedEvent(object sender, Assistenten.BrilaZa_Assistenten_Utility.CompletedEventArgs e)
        {
            this.DialogResult = e.Completed;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Both template parts are fetched with "as", so a template without these names gives
            // null and the handler subscription throws.
            DockPanel border_top = GetTemplateChild("border_top") as DockPanel;
            border_top.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.lbl_Kopf_MouseLeftButtonDown);

            Image imgLogo = GetTemplateChild("picOBMENO") as Image;
            imgLogo.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.picOBMENO_MouseLeftButtonDown);

        }

        private void picOBMENO_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DialogResult = false;
        }

        private void lbl_Kopf_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Lets the borderless window be dragged by its top panel.
            this.DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Fixes the box's maximum width to its first rendered width, so long text cannot widen
            // it.
            TB_Edit.MaxWidth = TB_Edit.ActualWidth;
            TB_Edit.Focus();
        }

        public static string GetString(string DefaultValue= "", bool OfferAllChars=false, bool NoSpace=false)
        {
            OBMENO_Keyboard OBMENO_Keyboard = new OBMENO_Keyboard();
            // Order matters because Text is filtered when it is set. OnlyABC is set before Text,
            // so DefaultValue is filtered to the allowed characters. AllowSpace is set afterwards,
            // so at this point spaces in DefaultValue are not removed even when NoSpace is true.
            OBMENO_Keyboard.Viewmodel.OnlyABC = !OfferAllChars;
            OBMENO_Keyboard.Viewmodel.Text = DefaultValue;
            if (!string.IsNullOrEmpty(DefaultValue))
                OBMENO_Keyboard.Viewmodel.Pos = DefaultValue.Length;
            OBMENO_Keyboard.Viewmodel.AllowSpace = !NoSpace;
            if (OBMENO_Keyboard.ShowDialog() == true)
            {
                return OBMENO_Keyboard.Viewmodel.Text;
            }
            // On cancel or a false result, the unfiltered DefaultValue is returned.
            return DefaultValue;
        }
    }
    public static class TextBoxAssist
    {
        #region CaretIndex

        /// <summary>
        /// Attached int property that binds two-way by default and mirrors TextBox.CaretIndex.
        /// </summary>
        public static readonly DependencyProperty CaretIndexProperty = DependencyProperty.RegisterAttached("CaretIndex", typeof(int),
    typeof(TextBoxAssist), new FrameworkPropertyMetadata(CaretIndexPropertyDefault,
    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, CaretIndexChanged));

        /// <summary>
        /// Leaving this default value attaches the SelectionChanged handler, and returning to it
        /// detaches the handler.
        /// </summary>
        private const int CaretIndexPropertyDefault = -485609317;

        /// <summary>
        /// Also gives the box focus. The object must be a TextBox, or the cast throws.
        /// </summary>
        public static void SetCaretIndex(DependencyObject dependencyObject, int i)
        {
            dependencyObject.SetValue(TextBoxAssist.CaretIndexProperty, i);
            ((TextBox)dependencyObject).Focus();
        }

        public static int GetCaretIndex(DependencyObject dependencyObject)
        {
            return (int)dependencyObject.GetValue(TextBoxAssist.CaretIndexProperty);
        }

        private static void CaretIndexChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            var textBox = dependencyObject as TextBox;

            // Other element types and non-int values are ignored.
            if (textBox == null || eventArgs.OldValue is int == false || eventArgs.NewValue is int == false)
            {
                return;
            }

            int oldCaretIndex = (int)eventArgs.OldValue;
            int newCaretIndex = (int)eventArgs.NewValue;

            // The handler is added only on the change away from the default and removed only on
            // the change back to it. A TextBox therefore carries at most one copy of the handler.
            if (oldCaretIndex == CaretIndexPropertyDefault && newCaretIndex != CaretIndexPropertyDefault)
            {
                textBox.SelectionChanged += SelectionChangedForCaretIndex;
            }
            else if (oldCaretIndex != CaretIndexPropertyDefault && newCaretIndex == CaretIndexPropertyDefault)
            {
                textBox.SelectionChanged -= SelectionChangedForCaretIndex;
            }

            // The caret is written only when it differs. This ends the round trip in which
            // SelectionChanged calls SetCaretIndex, which raises this callback again with the same
            // value.
            if (newCaretIndex != textBox.CaretIndex)
            {
                textBox.CaretIndex = newCaretIndex;
            }

        }

        private static void SelectionChangedForCaretIndex(object sender, RoutedEventArgs eventArgs)
        {
            var textBox = sender as TextBox;
            if (textBox != null)
            {
                // Copies the user's caret into the attached property, which a two-way binding
                // passes on to its source. The call also refocuses the box.
                TextBoxAssist.SetCaretIndex(textBox, textBox.CaretIndex);
            }
        }

        #endregion

        #region SelectedText

        public static readonly DependencyProperty SelectedTextProperty = DependencyProperty.RegisterAttached("SelectedText", typeof(string),
            typeof(TextBoxAssist), new FrameworkPropertyMetadata(SelectedTextPropertyDefault,
            FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SelectedTextChanged));

        /// <summary>
        /// Same scheme as CaretIndex: this default value decides when the SelectionChanged handler
        /// is attached or removed.
        /// </summary>
        private const string SelectedTextPropertyDefault = "pxh3949%lm/";

        public static string GetSelectedText(DependencyObject obj)
        {
            return (string)obj.GetValue(TextBoxAssist.SelectedTextProperty);
        }

        public static void SetSelectedText(DependencyObject obj, string value)
        {
            obj.SetValue(TextBoxAssist.SelectedTextProperty, value);
        }

        private static void SelectedTextChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            var textBox = dependencyObject as TextBox;

            if (textBox == null)
            {
                return;
            }

            string oldSelectedText = eventArgs.OldValue as string;
            string newSelectedText = eventArgs.NewValue as string;

            if (oldSelectedText == SelectedTextPropertyDefault && newSelectedText != SelectedTextPropertyDefault)
            {
                textBox.SelectionChanged += SelectionChangedForSelectedText;
            }
            else if (oldSelectedText != SelectedTextPropertyDefault && newSelectedText == SelectedTextPropertyDefault)
            {
                textBox.SelectionChanged -= SelectionChangedForSelectedText;
            }

            // Assigning TextBox.SelectedText replaces the current selection, or inserts at the
            // caret when nothing is selected, with the new string. Null is ignored, and an equal
            // value changes nothing.
            if (newSelectedText != null && newSelectedText != textBox.SelectedText)
            {
                textBox.SelectedText = newSelectedText;
            }

        }

        private static void SelectionChangedForSelectedText(object sender, RoutedEventArgs eventArgs)
        {
            var textBox = sender as TextBox;
            if (textBox != null)
            {
                // Publishes the current selection through the attached property after every
                // selection change.
                TextBoxAssist.SetSelectedText(textBox, textBox.SelectedText);
            }
        }

        #endregion
    }

    internal class OBMENOTextBox: TextBox
    {
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // Returns a plain FrameworkElementAutomationPeer instead of the peer a TextBox would
            // create by default.
            return new FrameworkElementAutomationPeer(this);
        }
    }

    public class OBMENO_Keyboard_Model : BrilaZa_ViewmodelBase
    {
        public OBMENO_Keyboard_Model()
        { }

        string _Text = string.Empty;
        public string Text
        {
            get { return _Text; }
            // The raw value is compared before filtering, and the filtered result is what gets
            // stored.
            set { if (value != _Text) { _Text = Validate(value); NotifyPropertyChanged("Text"); } }
        }
        string Validate(string value)
        {
            // Null and empty both become an empty string.
            if (value == null)
                return string.Empty;
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            if (!AllowSpace)
            {
                value = value.Replace(" ", "");
            }

            // Keeps only ASCII letters, digits, '-', '_' and space. For example, "Grüße 1!"
            // becomes "Gre 1". Spaces were already stripped above when AllowSpace is false.
            if (OnlyABC)
            {
                string s = value;
                value = "";
                for (int i = 0; i < s.Length; i++)
                {
                    char chr = s[i];
                    if ("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz-_ 1234567890".Contains(chr))
                        value += chr;
                }
            }

            return value;
        }
        int _Pos = 0;
        public int Pos
        {
            get { return _Pos; }
            set { if (value != _Pos) { _Pos = value; NotifyPropertyChanged("Pos"); } }
        }

        string _SelectedText = "";
        public string SelectedText
        {
            get { return _SelectedText; }
            set {if (value != _SelectedText) { _SelectedText = value; NotifyPropertyChanged("SelectedText"); } }
        }


        bool _OnlyABC = false;
        public bool OnlyABC
        {
            get { return _OnlyABC; }
            // Raises changes for every visibility property that depends on OnlyABC, so the bound
            // key rows update together.
            set {if (value != _OnlyABC) { _OnlyABC = value; NotifyPropertyChanged("OnlyABC"); NotifyPropertyChanged("ShowOthers"); NotifyPropertyChanged("ShowNoOthers"); 
                    NotifyPropertyChanged("ShowOthersA"); NotifyPropertyChanged("ShowNoOthersA"); NotifyPropertyChanged("ShowOthersShift"); NotifyPropertyChanged("ShowNoOthersShift"); 
                    NotifyPropertyChanged("ShowA");NotifyPropertyChanged("ShowAShift"); } }
        }

        /// <summary>
        /// The visibility properties below form a table over OnlyABC and Shift. For example, with
        /// OnlyABC false and Shift true, ShowOthers is collapsed, ShowOthersShift is visible and
        /// both ShowNoOthers variants are collapsed.
        /// </summary>
        public Visibility ShowOthersA
        {
            get { return OnlyABC ? Visibility.Collapsed : Visibility.Visible; }
        }
        public Visibility ShowNoOthersA
        {
            get { return !OnlyABC ? Visibility.Collapsed : Visibility.Visible; }
        }
        public Visibility ShowOthers
        {
            get { return (OnlyABC || Shift) ? Visibility.Collapsed : Visibility.Visible; }
        }
        public Visibility ShowNoOthers
        {
            get { return (!OnlyABC || Shift) ? Visibility.Collapsed : Visibility.Visible; }
        }
        public Visibility ShowA
        {
            get { return Shift ? Visibility.Collapsed : Visibility.Visible; }
        }
        public Visibility ShowAShift
        {
            get { return !Shift ? Visibility.Collapsed : Visibility.Visible; }
        }
        public Visibility ShowOthersShift
        {
            // Visible only when OnlyABC is false and Shift is true.
            get { return !(!OnlyABC && Shift) ? Visibility.Collapsed : Visibility.Visible; }
        }
        public Visibility ShowNoOthersShift
        {
            // Visible only when OnlyABC and Shift are both true.
            get { return !(OnlyABC && Shift) ? Visibility.Collapsed : Visibility.Visible; }
        }
        
        bool _AllowSpace = true;
        public bool AllowSpace
        {
            get { return _AllowSpace; }
            set { if (_AllowSpace != value) { _AllowSpace = value; NotifyPropertyChanged("AllowSpace"); NotifyPropertyChanged("ShowSpace"); } }
        }
        public Visibility ShowSpace
        {
            get { return AllowSpace ? Visibility.Visible: Visibility.Collapsed; }
        }

        bool _Shift = false;
        public bool Shift
        {
            get { return _Shift; }
            // Raises the same set of dependent visibility changes as OnlyABC.
            set { if (value != _Shift) { _Shift = value; NotifyPropertyChanged("Shift"); NotifyPropertyChanged("ShowOthers"); NotifyPropertyChanged("ShowNoOthers"); NotifyPropertyChanged("ShowOthersA");
                    NotifyPropertyChanged("ShowNoOthersA"); NotifyPropertyChanged("ShowOthersShift"); NotifyPropertyChanged("ShowNoOthersShift");
                    NotifyPropertyChanged("ShowA"); NotifyPropertyChanged("ShowAShift"); } }
        }
        /// <summary>
        /// The key captions are translated again on each read, with fallback texts.
        /// </summary>
        public string Text_Shift { get { return App.Translate("Keyboard_Shift", "Shift"); } }
        public string Text_Spacebar { get { return App.Translate("Keyboard_Spacebar", "Leertaste"); } }
        public string Text_Del { get { return App.Translate("Keyboard_Del", "Entf"); } }

        #region Commands
        //------------------------------------------------------------------------------
        //----                                                                      ----
        //---- Commands ...                                                         ----
        //----                                                                      ----
        //------------------------------------------------------------------------------


        public System.Windows.Input.ICommand KeyCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.KeyCommand_Execute(param));
            }
        }
        public System.Windows.Input.ICommand ShiftCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.ShiftCommand_Execute());
            }
        }
        public System.Windows.Input.ICommand LeftKeyCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.LeftKeyCommand_Execute());
            }
        }
        public System.Windows.Input.ICommand RightKeyCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.RightKeyCommand_Execute());
            }
        }
        public System.Windows.Input.ICommand BackCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.BackCommand_Execute());
            }
        }
        public System.Windows.Input.ICommand DelCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.DelCommand_Execute());
            }
        }
        public System.Windows.Input.ICommand OkCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.OkCommand_Execute());
            }
        }
        public System.Windows.Input.ICommand CancelCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.CancelCommand_Execute());
            }
        }

        /// <summary>
        /// A key passes its characters as a string. With two or more characters, the first is used
        /// without Shift and the second with it, so "aA" with Shift gives "A". Writing SelectedText
        /// stands in for the typed character, and Pos, read beforehand, moves one past the old
        /// caret. Shift is not reset after a key.
        /// </summary>
        void KeyCommand_Execute(object param)
        {
            string t = param as string;
            if (t == null)
                return;
            if (t.Length > 1)
                t = (Shift ? t[1] : t[0]).ToString();
            int _pos = Pos;
            SelectedText = t;
            Pos = _pos + 1;
        }
        void LeftKeyCommand_Execute()
        {
            if (!string.IsNullOrEmpty(SelectedText))
            {
                // With a selection, Pos goes up and back down, which raises two Pos changes that
                // end at the same value.
                Pos += 1;
                Pos -= 1;
            }
            else
            if (Pos > 0)
                Pos--;
        }
        void RightKeyCommand_Execute()
        {
            if (!string.IsNullOrEmpty(SelectedText))
            {
                // move as many to the right as there are characters in the selected string
                int l = SelectedText.Length;
                // Jumps by the selection length: with Pos 2 and "abc" selected, Pos becomes 5. No
                // check against Text.Length is done on this branch.
                Pos += l;
            }
            else
            if (Pos < Text.Length)
                Pos++;
        }
        void ShiftCommand_Execute()
        {
            Shift = !Shift;
            // Raises RefocusEvent with null arguments, and the window handles it by focusing
            // TB_Edit.
            Refocus(null);
        }
        void BackCommand_Execute()
        {
            if (!string.IsNullOrEmpty(SelectedText))
            {
                // With a selection, Backspace only empties SelectedText and leaves Pos unchanged.
                SelectedText = "";
            }
            else
            if (Pos > 0)
            {
                int _pos = Pos;
                // Removes the character before the caret: "abc" with Pos 2 becomes "ac" with Pos
                // 1. Pos is saved first and restored to one less once Text has changed.
                Text = Text.Remove(Pos - 1, 1);
                Pos = _pos - 1;
            }
        }
        void DelCommand_Execute()
        {
            // Nothing happens at the end of the text, even when there is a selection.
            if (Pos < Text.Length)
            {
                if (SelectedText.Length > 0)
                {
                    SelectedText = "";
                }
                else
                {
                    int _pos = Pos;
                    // Removes the character after the caret: "abc" with Pos 1 becomes "ac" with
                    // Pos still 1.
                    Text = Text.Remove(Pos, 1);
                    Pos = _pos;
                }
            }
        }
       
        void OkCommand_Execute()
        {
            // The window maps Completed straight onto its DialogResult, so OK makes ShowDialog
            // return true.
            OnCompleted(new BrilaZa.Source.Assistenten.BrilaZa_Assistenten_Utility.CompletedEventArgs() { Completed = true });
        }
        void CancelCommand_Execute()
        {
            OnCompleted(new BrilaZa.Source.Assistenten.BrilaZa_Assistenten_Utility.CompletedEventArgs() { Completed = false });
        }
        public event EventHandler<BrilaZa.Source.Assistenten.BrilaZa_Assistenten_Utility.CompletedEventArgs> CompletedEvent;

        protected virtual void OnCompleted(BrilaZa.Source.Assistenten.BrilaZa_Assistenten_Utility.CompletedEventArgs e)
        {
            // With no subscriber, nothing happens.
            if (CompletedEvent != null)
                CompletedEvent(this, e);
        }
        /// <summary>
        /// A public delegate field rather than an event, so any code holding the model can replace
        /// or invoke it, not just add handlers.
        /// </summary>
        public EventHandler RefocusEvent;
        protected virtual void Refocus(EventArgs e)
        {
            if (RefocusEvent != null)
                RefocusEvent(this, e);
        }

        #endregion
    }
}
