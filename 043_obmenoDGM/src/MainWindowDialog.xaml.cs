/*
 * Runs a WPF dialog window that shows one page at a time in Frame_Anzeige, starting on the
 * selection page, and reports how it was left through the public DialogResult field. The pages
 * receive the window itself and call back into it to switch pages (Navigate_Auswahl,
 * Navigate_Viewer), to close with a result, or to ask for typed input through on-screen keyboards.
 * The constructor's order matters: the version flag, resources, path, model dictionary and
 * language must all be set before the first navigation and before the title is translated. The
 * translation settings are static, so every window and page shares them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;

namespace obmeno.DGM
{
	/// <summary>
	/// Interaktionslogik für MainWindowDialog.xaml
	/// </summary>
	public partial class MELVONO_Window : Window
	{
        public event System.EventHandler<DoAktion> Event_DoAktion;

		#region Member

		/// <summary>
		/// Read by the caller after the window closes; stays None unless Close(eDialogResult) sets
		/// it.
		/// </summary>
		public enum eDialogResult
		{
			None, Cancel, New, Extend, OK
		}

		/// <summary>
		/// Records which page the frame shows; only Auswahl and Viewer are assigned in this class.
		/// </summary>
		internal enum eMenu
		{
			Auswahl, Viewer, Neu, Neu_Ebene, Neu_Ebene_Horizontal,
			Neu_Ebene_Horizontal_Eingeben, Neu_Ebene_Horizontal_Auswählen, Neu_Ebene_Horizontal_Aufnehmen,
			Neu_Ebene_Schief

		}

		private string m_csGewerk_Path = string.Empty;
		private bool m_bShowOK = true;
		private bool m_bIsNavi = false;

		/// <summary>
		/// The selection page is built once and reused on every return, so its state survives
		/// visits to other pages.
		/// </summary>
		internal Auswahl m_clAuswahl = null;
		internal Viewer m_clViewer = null;
		internal Neu m_clNeu = null;
		internal Ebene m_clEbene = null;
		internal Ebene_Horizontal m_clEbeneHorizontal = null;
		internal Ebene_Horizontal_Final m_clEbeneHorizontalFinal = null;
		internal Ebene_Schief m_clEbeneSchief = null;


		internal eMenu m_eMenu = eMenu.Auswahl;
		

		/// <summary>
		/// Models keyed by int, held by reference exactly as the caller passed them.
		/// </summary>
		internal obmeno.Util.SerializableDictionary<int, PaL.CL_melvoNo> m_clDGM = null;

		
		/// <summary>
		/// Hides the inherited Window.DialogResult property, so code typed as this window reads
		/// this enum instead.
		/// </summary>
		public eDialogResult DialogResult = eDialogResult.None;

		public string SelectedPath = string.Empty;
		/// <summary>
		/// -1 marks that no model is selected.
		/// </summary>
		public int Selected_DGM_Index = -1;

		/// <summary>
		/// Static and replaced by SetLanguage, so the most recently constructed window decides what
		/// Translate returns everywhere.
		/// </summary>
		internal static aldenor.Language.CL_aldenorLanguageSettings m_cl_aldenorLanguageSettings = new aldenor.Language.CL_aldenorLanguageSettings();

		internal System.Globalization.CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;
		/// <summary>
		/// Invariant culture with NumberStyles.Any lets numbers parse the same way whatever the
		/// system locale.
		/// </summary>
		internal System.Globalization.NumberStyles NumForm = System.Globalization.NumberStyles.Any;

		#endregion Member

		internal bool m_bIsBRILAZA_Version1 = false;

		[Obsolete("Only for OBMENO-GEO Version 1 - bool BRILAZA_Version1", false)]
		public MELVONO_Window(bool BRILAZA_Version1, string csProgramm, string csGewerk_Path, obmeno.Util.SerializableDictionary<int, obmeno.PaL.CL_melvoNo> clDGM, bool ShowOK, bool IsNavi, aldenor.Language.eAldenorLanguage eSprache)
		{
			InitializeComponent();
			m_bIsBRILAZA_Version1 = BRILAZA_Version1;

			SetStyle();

			m_csGewerk_Path = csGewerk_Path;
			m_clDGM = clDGM;
			m_bShowOK = ShowOK;
			m_bIsNavi = IsNavi;

			// Must run before Navigate_Auswahl and the title line so that the pages and Translate
			// use the chosen language.
			SetLanguage(eSprache);

			// Depends on m_bIsBRILAZA_Version1 already being set, because it chooses the Auswahl
			// constructor.
			Navigate_Auswahl();

			Title = csProgramm + " - " + Translate("ID_Title_Selection", "Fehler");
		}

		/// <summary>
		/// Same as the main constructor, with the version-1 flag and IsNavi both false.
		/// </summary>
		public MELVONO_Window(string csProgramm, string csGewerk_Path, obmeno.Util.SerializableDictionary<int, obmeno.PaL.CL_melvoNo> clDGM, bool ShowOK, aldenor.Language.eAldenorLanguage eSprache)
			: this(false, csProgramm, csGewerk_Path, clDGM, ShowOK, false, eSprache)
		{
		}

		/// <summary>
		/// Needs the template to contain a DockPanel "border_top" and an Image "picOBMENO":
		/// dragging the top bar moves the window, and clicking the image cancels it.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			DockPanel border = this.GetTemplateChild("border_top") as DockPanel;


			border.MouseLeftButtonDown += new MouseButtonEventHandler(lbl_Kopf_MouseLeftButtonDown);

			Image picOBMENO = this.GetTemplateChild("picOBMENO") as Image;
			picOBMENO.MouseLeftButtonDown += new MouseButtonEventHandler(picOBMENO_MouseLeftButtonDown);


		}

		void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			DragMove();
		}

		void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			Close(eDialogResult.Cancel);
		}

		private void SetStyle()
		{
			Uri uri1 = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
			// Loads the shared style dictionary from the OBMENO-WPF assembly into this window's
			// resources.
			Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = uri1 });

			//Nur um es als Application verfügbar zu machen
			Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = uri1 });
		}

		private void SetLanguage(aldenor.Language.eAldenorLanguage eSprache)
		{
			obmeno.Util.ITranslation clTranslation = obmeno.Util.Translation.Instance;
			m_cl_aldenorLanguageSettings = clTranslation.Init("DGM", MELVONO.Properties.Resources.aldenorOBMENO_Resources_DGM, eSprache);
		}

		internal void Navigate_Auswahl()
		{
			if (m_clAuswahl == null)
			{
				if (m_bIsBRILAZA_Version1) m_clAuswahl = new Auswahl(true, this, m_csGewerk_Path, m_bShowOK);
				else m_clAuswahl = new Auswahl(this, m_csGewerk_Path, m_bShowOK);
			}

			m_eMenu = eMenu.Auswahl;
			Frame_Anzeige.Navigate(m_clAuswahl);
		}

		internal void Navigate_Viewer(string FilePath)
		{
			m_clViewer = new Viewer(this, FilePath);

			m_eMenu = eMenu.Viewer;
			Frame_Anzeige.Navigate(m_clViewer);
		}

		/// <summary>
		/// Returns the input unchanged when the keypad is cancelled or left blank; for example
		/// "12.5" followed by Cancel returns "12.5".
		/// </summary>
		internal string EingabeNum(string cs)
		{
			System.Windows.Forms.TextBox tbInput = new System.Windows.Forms.TextBox();
			tbInput.Text = cs;
			using (EvraRio.TastaturNum tastatur = new EvraRio.TastaturNum(tbInput, true))
			{
				tastatur.ShowDialog();
				if (tastatur.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					if (string.IsNullOrWhiteSpace(tbInput.Text) == false)
					{
						cs = tbInput.Text;
					}
				}
			}

			return cs;
		}

		/// <summary>
		/// Same rules as EingabeNum, but shows a full keyboard laid out for the current language.
		/// </summary>
		internal string EingabeAlpha(string cs)
		{
			System.Windows.Forms.TextBox tbInput = new System.Windows.Forms.TextBox();
			tbInput.Text = cs;
			string csLanguage = obmeno.Util.Language.FromBribeliaToSolmevo(m_cl_aldenorLanguageSettings.AktLanguage);
			using (EvraRio.TastaturAlpha tastaturAlpha = new EvraRio.TastaturAlpha(tbInput, obmeno.Util.Language.FromBribeliaToSolmevo(m_cl_aldenorLanguageSettings.AktLanguage)))
			{
				tastaturAlpha.ShowDialog();
				if (tastaturAlpha.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					if (string.IsNullOrWhiteSpace(tbInput.Text) == false)
					{
						cs = tbInput.Text;
					}
				}
			}

			return cs;
		}

		internal void Close(eDialogResult Result)
		{
			// Set before closing so the caller sees the result once the window has closed.
			DialogResult = Result;
			Close();
		}

		/// <summary>
		/// Uses "Fehler" as the not-found marker: a missing key returns Value, and so does a key
		/// whose translation is literally "Fehler".
		/// </summary>
		public static string Translate(string Key, string Value)
		{
			string message = m_cl_aldenorLanguageSettings.Translate(Key, "Fehler");

			if (message == "Fehler")
			{
				return Value;
			}
			else
				return message;
		}

		#region Window

		private void btn_Size_Click(object sender, RoutedEventArgs e)
		{
				
		}

		private void btn_Close_Click(object sender, RoutedEventArgs e)
		{
			Close(eDialogResult.Cancel);
		}

		private void Frame_Anzeige_Navigated(object sender, NavigationEventArgs e)
		{

		}

		#endregion Window

	}
}
