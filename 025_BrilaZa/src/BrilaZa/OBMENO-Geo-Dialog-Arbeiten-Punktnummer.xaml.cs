/*
 * Lets the user edit a point's name and number in a modal window, starting from the values held by
 * the parent page's point manager. The number lives in the PunktIndex dependency property, while
 * the name is kept in PunktName and shown in the txt_name label. Each edit goes through
 * Check_PointNo, which passes a name and the current number to the point manager's VerifyPointNo
 * and writes back whatever number comes out. The caller reads PunktName and PunktIndex after the
 * dialog closes with a true result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using OBMENOMessageBoxen;

namespace BrilaZa
{
  /// <summary>
  /// Interaction-Logik für BrilaZa_Dialog_Arbeiten_Punktnummer.xaml
  /// </summary>
  public partial class Window_Arbeiten_Punktnummer : Window
  {
    #region Dependency Properties
    /// <summary>
    /// PunktIndex goes to VerifyPointNo by reference, and the number that comes back replaces
    /// PunktIndex in every case. The warning box appears only when verification fails and
    /// Check_Only_No is true, so a failed check after a name edit changes the number without any
    /// message.
    /// </summary>
    private void Check_PointNo(string PointName, bool Check_Only_No)
    {
      int PointNo = this.PunktIndex;
      bool PointNoOK = this.m_clParentPage.m_obmenoPointManager.VerifyPointNo(PointName, ref PointNo);
      if (!PointNoOK && Check_Only_No)
      {
        using (OBMENOMessageBoxen.ObmenoMessageBox frm = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Information, OBMENOMessageBoxen.ButLayout.Ok, App.Translate("WARN_PunktnummerExistiertSchon", "Punktnummer existiert bereits!"), new System.Drawing.Point(0, 300), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
        {
          frm.ShowDialog();
        }
      }
      this.PunktIndex = PointNo;
    }

    public int PunktIndex {
      get { return (int)GetValue(PunktIndexProperty); }
      set { SetValue(PunktIndexProperty, value); }
    }

    /// <summary>
    /// The default of 0 holds only until the constructor copies in the point manager's number.
    /// </summary>
    public static readonly DependencyProperty PunktIndexProperty = DependencyProperty.Register("PunktIndex", typeof(int), typeof(Window_Arbeiten_Punktnummer), new PropertyMetadata(0));
    #endregion

    internal BrilaZa_Arbeiten m_clParentPage = null;
    internal string PunktName = string.Empty;

    public Window_Arbeiten_Punktnummer(BrilaZa_Arbeiten clParentPage)
    {
      InitializeComponent();
      this.Translate();
      this.m_clParentPage = clParentPage;
      // Name and number come from the point manager after the labels and title have been
      // translated, so the translated texts are not overwritten.
      this.PunktName = clParentPage.m_obmenoPointManager.PointName;
      this.PunktIndex = clParentPage.m_obmenoPointManager.PunktNo;
      this.txt_name.Content = this.PunktName;
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      DockPanel topPanel = this.GetTemplateChild("border_top") as DockPanel;
      topPanel.MouseLeftButtonDown += lbl_Kopf_MouseLeftButtonDown;

      Image obmenoImage = this.GetTemplateChild("picOBMENO") as Image;
      obmenoImage.MouseLeftButtonDown += picOBMENO_MouseLeftButtonDown;
    }

    #region Events
    #region Buttons

    private void txt_name_Click(object sender, RoutedEventArgs e)
    {
			// The on-screen keyboard edits this TextBox, and its Text is read back once the
			// keyboard dialog returns OK.
			var textBox = new System.Windows.Forms.TextBox();
			textBox.Text = this.txt_name.Content.ToString();

			using (var kDialog = new EvraRio.TastaturAlpha(textBox, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
			{
				kDialog.ShowDialog();

				if (kDialog.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// Blank input is ignored and leaves both name and number unchanged. The check
					// runs with the text as typed, while the stored name is trimmed.
					if (!string.IsNullOrWhiteSpace(textBox.Text))
					{
						Check_PointNo(textBox.Text, false);
						PunktName = textBox.Text.Trim();
						this.txt_name.Content = PunktName;
					}
				}
			}
    }

    private void txt_index_Click(object sender, RoutedEventArgs e)
    {
      // The number keyboard starts from the current number. Its result is then checked against the
      // current name with the warning enabled.
      this.PunktIndex = BrilaZa.Source.Dialoge.OBMENO_Number_Keyboard.GetInt(this.PunktIndex, false);
      Check_PointNo(PunktName, true);
    }

    private void btn_OK_Click(object sender, RoutedEventArgs e)
    {
      // The name is read back from the label, so the caller gets exactly the text that was
      // displayed.
      this.PunktName = this.txt_name.Content.ToString();
      this.DialogResult = true;
    }

    private void btn_Cancel_Click(object sender, RoutedEventArgs e)
    {
      this.DialogResult = false;
    }
    #endregion

    private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      this.DialogResult = false;
    }

    private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      //Drag ermöglichen...
      this.DragMove();
    }
    #endregion

    private void Translate()
    {
      //Titel
      this.Title = App.Translate("BrilaZa_Label_Punktnummer", this.Title.ToString());
      this.lbl_name.Content = App.Translate("Glossar_Punktname", lbl_name.Content.ToString());
      this.lbl_index.Content = App.Translate("Glossar_Index", lbl_index.Content.ToString());
      this.btn_OK.Content = App.Translate("Glossar_OK", btn_OK.Content.ToString());
    }
  }
}
