/*
 * Shows a modal licence notice whose texts and button states depend on one of four dialog types,
 * translated through Global_Controller after the constructor sets its language. For an expired
 * demo, a one-second DispatcherTimer starts once the window becomes visible, counts down on screen
 * and only then enables the OK button. Pressing Alt+F4 adds time to that countdown and cancels the
 * next close. The buttons close the window through DialogResult, or open the licence overview
 * first.
 */
using aldenor.Language;
using obmeno.LizenzServer.Controller;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace obmeno.LizenzServer.View
{
    /// <summary>
    /// Interaktionslogik für LizenzDialog_View.xaml
    /// </summary>
    public partial class LizenzDialog_View : Window
	{
		#region Enumarationen
		/// <summary>
		/// Selects which text keys and button states TranslateDialog applies.
		/// </summary>
		public enum eDialogTyp
		{
			DemoStart,
			DemoExpired,
			LizenzExpired, 
			LizenzUpdate
		}

		#endregion
		#region Membervariablen
		eDialogTyp	m_eDialogType;	

		eAldenorLanguage m_eAldenorLanguage = eAldenorLanguage.DE;
		DispatcherTimer m_tiSec = new DispatcherTimer();
		/// <summary>
		/// Countdown in timer ticks; the label shows it plus one, so the texts run from 10 down to
		/// 1.
		/// </summary>
		int m_nZähler = 10;
		/// <summary>
		/// Set by Alt+F4 and consumed by Window_Closing to cancel exactly one close.
		/// </summary>
		bool m_bAltF4 = false;

		/// <summary>
		/// Only the DemoStart and LizenzUpdate texts use this date, as the format argument of their
		/// wait text.
		/// </summary>
		DateTime	m_DtLizenzBis = new DateTime();

		#endregion

		#region Konstruktor / Destruktor
		public LizenzDialog_View(eDialogTyp _eDialogTyp, DateTime _DtLizenzBis, eAldenorLanguage _eLanguage)
		{
			InitializeComponent();

			// The pack URI loads a resource dictionary from the OBMENO-WPF assembly; that assembly
			// must be loadable or this constructor throws.
			Uri uri = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
			this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = uri });

			m_eAldenorLanguage = _eLanguage;
			// The language must be set before TranslateDialog so that every Translate call
			// resolves in it.
			Global_Controller.SetLanguage(m_eAldenorLanguage);

			m_eDialogType = _eDialogTyp;
			m_DtLizenzBis = _DtLizenzBis;

			TranslateDialog();
		}

		private void TranslateDialog()
		{
			lbl_Header.Content = Global_Controller.Translate("ID_Header");
			lbl_Hotline.Content = Global_Controller.Translate("ID_Hotline");
			lbl_Tel.Text = Global_Controller.Translate("ID_Tel");
			lbl_Support.Content = Global_Controller.Translate("ID_Support");
			lbl_Email.Text = Global_Controller.Translate("ID_Email");

			switch (m_eDialogType)
			{
				case eDialogTyp.DemoStart://Dialogtext für den Demoanfang.
					lbl_Titel.Content = Global_Controller.Translate("ID_Demo_Titel");
					txt_Info.Text = Global_Controller.Translate("ID_Demo_Info");
					txt_Text.Text = Global_Controller.Translate("ID_Demo_Text");
					txt_Tel.Text = Global_Controller.Translate("ID_Demo_Tel");
					txt_Tel_Wert.Text = Global_Controller.Translate("ID_Demo_Telnummer");
					txt_Email.Text = Global_Controller.Translate("ID_Demo_Email");
					txt_Email_Wert.Text = Global_Controller.Translate("ID_Demo_Emailadress");
					lbl_Warten.Text = String.Format(Global_Controller.Translate("ID_Demo_Start"), m_DtLizenzBis);
					btn_OK.Content = Global_Controller.Translate("ID_Demo_TestStart");
					btn_OK.IsEnabled = true;
					btn_Abbruch.Content = Global_Controller.Translate("ID_Demo_TestAbbruch");
					btn_Abbruch.Visibility = Visibility.Visible;
					btn_Abbruch.IsEnabled = true;
					btn_Lizenz.Content= Global_Controller.Translate("ID_Demo_LizenzInfo");
					btn_Lizenz.Visibility = Visibility.Visible;
					btn_Lizenz.IsEnabled = true;
					break;
				case eDialogTyp.DemoExpired: //Dialogtext wenn die Demo abgelaufen ist.
					lbl_Titel.Content = Global_Controller.Translate("ID_Demo_Titel");
					txt_Info.Text = Global_Controller.Translate("ID_Demo_Info");
					txt_Text.Text = Global_Controller.Translate("ID_Demo_Text");
					txt_Tel.Text = Global_Controller.Translate("ID_Demo_Tel");
					txt_Tel_Wert.Text = Global_Controller.Translate("ID_Demo_Telnummer");
					txt_Email.Text = Global_Controller.Translate("ID_Demo_Email");
					txt_Email_Wert.Text = Global_Controller.Translate("ID_Demo_Emailadress");
					// Shows the starting count (10) before the timer runs; OK stays disabled until
					// M_tiSec_Tick re-enables it.
					lbl_Warten.Text = String.Format(Global_Controller.Translate("ID_Demo_Warten"), m_nZähler);
					btn_OK.Content = Global_Controller.Translate("ID_Demo_Testen");
					btn_OK.IsEnabled = false;
					break;
				case eDialogTyp.LizenzExpired: //Dialogtext wenn die Lizenz abgelaufen ist.
					lbl_Titel.Content = Global_Controller.Translate("ID_Lizenz_Titel");
					txt_Info.Text = Global_Controller.Translate("ID_Lizenz_Info");
					txt_Text.Text = Global_Controller.Translate("ID_Lizenz_Text");
					txt_Tel.Text = Global_Controller.Translate("ID_Lizenz_Tel");
					txt_Tel_Wert.Text = Global_Controller.Translate("ID_Lizenz_Telnummer");
					txt_Email.Text = Global_Controller.Translate("ID_Lizenz_Email");
					txt_Email_Wert.Text = Global_Controller.Translate("ID_Lizenz_Emailadress");
					lbl_Warten.Text = "";
					btn_OK.Content = Global_Controller.Translate("ID_Lizenz_OK");
					btn_OK.IsEnabled = true;
					btn_Lizenz.Content = Global_Controller.Translate("ID_Demo_LizenzInfo");
					btn_Lizenz.Visibility = Visibility.Visible;
					btn_Lizenz.IsEnabled = true;
					break;
				case eDialogTyp.LizenzUpdate: //Dialogtext wenn die Lizenzfile übernommen wurde
					lbl_Titel.Content = Global_Controller.Translate("ID_LizenzUpdate_Titel");
					txt_Info.Text = Global_Controller.Translate("ID_LizenzUpdate_Info");
					txt_Text.Text = Global_Controller.Translate("ID_LizenzUpdate_Text");
					txt_Tel.Text = Global_Controller.Translate("ID_LizenzUpdate_Tel");
					txt_Tel_Wert.Text = Global_Controller.Translate("ID_LizenzUpdate_Telnummer");
					txt_Email.Text = Global_Controller.Translate("ID_LizenzUpdate_Email");
					txt_Email_Wert.Text = Global_Controller.Translate("ID_LizenzUpdate_Emailadress");
					lbl_Warten.Text = String.Format(Global_Controller.Translate("ID_LizenzUpdate_Warten"), m_DtLizenzBis);
					btn_OK.Content = Global_Controller.Translate("ID_Lizenz_OK");
					btn_OK.IsEnabled = true;
					break;
			}
		}

		#endregion
		#region Eventhandler

		#region sonstige Controls
		private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			DragMove();
		}
		#endregion
		#region Buttons
		private void btn_OK_Click(object sender, RoutedEventArgs e)
		{
			// Setting DialogResult throws InvalidOperationException when the window was not opened
			// with ShowDialog; the catch then closes it directly.
			try { DialogResult = true; } catch { Close(); }
		}

		private void btn_Abbruch_Click(object sender, RoutedEventArgs e)
		{
			try { DialogResult = false; } catch { Close(); }
		}

		private void btn_Lizenz_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Hidden rather than closed so this dialog can still set its own DialogResult
				// after the overview returns.
				this.Visibility = Visibility.Hidden;
				LizenzOverview_View lizenz = new LizenzOverview_View(m_eAldenorLanguage);
				lizenz.ShowDialog();
				// Any exception, including from the overview, is swallowed and leaves this window
				// hidden.
				DialogResult = false;
			}
			catch {}
		}


		#endregion
		#endregion

		private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// NewValue is true only when the window becomes visible; hiding it does not stop the
			// timer.
			if ((bool)e.NewValue)
			{
				if (m_eDialogType == eDialogTyp.DemoExpired)
				{
					// Every second advances the countdown in M_tiSec_Tick.
					m_tiSec.Interval = new TimeSpan(0, 0, 1);
					m_tiSec.IsEnabled = true;
					m_tiSec.Tick += M_tiSec_Tick;
					m_tiSec.Start();
				}
			}
		}

		private void M_tiSec_Tick(object sender, EventArgs e)
		{
			// With a start of 10, the first tick makes it 9 and shows 10; the tenth makes it 0 and
			// shows 1; the eleventh makes it -1, hides the label, enables OK and stops the timer.
			m_nZähler--;
			if (m_nZähler<0)
			{
				lbl_Warten.Visibility = Visibility.Hidden;
				btn_OK.IsEnabled = true;
				m_tiSec.Stop();
			}
			else
			{
				lbl_Warten.Visibility = Visibility.Visible;
				lbl_Warten.Text = String.Format(Global_Controller.Translate("ID_Demo_Warten"), m_nZähler+1);
			}
			
		}

		private void Window_KeyDown(object sender, KeyEventArgs e)
		{
			// The key state is read directly so that both Alt keys count together with F4.
			if((Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt)) && Keyboard.IsKeyDown(Key.F4))
			{
				m_bAltF4 = true;
				// Adds ten ticks to a running countdown, for example 3 becomes 13; a value of 10
				// or more stays unchanged.
				if (m_nZähler < 10)	m_nZähler += 10;
			}
		}

		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancels the close that Alt+F4 triggers, then clears the flag so a later close from a
			// button goes through.
			if (m_bAltF4)
			{
				m_bAltF4 = false;
				e.Cancel = true;
			}
		}
	}
}
