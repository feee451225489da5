/*
 * Shows a modal dialog for editing named correction-data profiles kept in
 * Connector.Daten.ParameterListe, whose Liste maps a profile name to a Daten record and whose
 * LetzteAuswahl holds the last chosen name. Each Parameter overload sets the language code, and
 * some set the test port. Most of them then build the form and show it, and NTRIP_Shown fills the
 * name box and displays Connector.Daten.Parameter. Choosing, adding or deleting a name changes
 * Liste, LetzteAuswahl or Connector.Daten.Parameter in memory right away. OK (BTN_Ende) copies the
 * fields through tempParameter into the selected entry and writes the list with
 * DatenListe.Schreiben. Several handlers detach SelectedIndexChanged or CheckedChanged while they
 * set controls from code, so that loading values does not start prompts or write back into the
 * shared data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using static obmeno.Korrekturdatendienst.Kommunikation;
using Connector;
using static Connector.Daten;

using OBMENOMessageBoxen;
using EvraRio;

namespace obmeno.Korrekturdatendienst
{
  #pragma warning disable CA1712
	public partial class NTRIP : System.Windows.Forms.Form
	  #pragma warning restore CA1712
	{
			/// <summary>
			/// Static, so a port set through TCPTestPort or a Parameter overload is shared by every
			/// instance of the form, including one built afterwards.
			/// </summary>
			private static int TCPPortTest = 2011;
			public int TCPTestPort
	    {
	      set { TCPPortTest = value; }
	    }

			// Variablen
			private bool FensterBewegen;
			private List<Color> Verbindungsfarben = new List<Color>
			{
				Color.FromArgb(255, 128, 128),
				Color.Gold,
				Color.LimeGreen
			};
			/// <summary>
			/// Offset of the cursor inside LBL_Kopf at MouseDown; while dragging it is subtracted
			/// from the screen cursor position.
			/// </summary>
			private Point MausPosition;
			/// <summary>
			/// Same colour as the ActiveBackColor the designer gives the buttons.
			/// </summary>
			private Color FarbeButtonAktiv = Color.FromArgb(255, 204, 0);
			private Color FarbeButtonInaktiv = Color.WhiteSmoke;


			/// <summary>
			/// Working record that DatenInTempParameterUebernehmen fills from the controls and
			/// DatenUebernehmen stores under the selected name; BTN_New and the TXT_CBO prompt
			/// replace it with a fresh Daten that they also add to Liste.
			/// </summary>
			private Daten tempParameter = new Daten();
			private string csSelectedItem = string.Empty;

			public NTRIP()
			{
				InitializeComponent();

				//Spracheinstellung
				Laendereinstellung.DLLName = "Korrekturdaten";
				Laendereinstellung.ResourceStream = new MemoryStream(Properties.Resources.aldenorOBMENO_Resources_Korrekturdaten);
				// Translation runs inside the constructor, so Laendereinstellung.Code must already
				// be set before new NTRIP(), which is why the Parameter overloads assign it first.
				SpracheUmstellen();
			}

			public static void Parameter(string Anwendung, Point Startpunkt, string LaenderCode)
			{
				#pragma warning disable CA2000
        Laendereinstellung.Code = LaenderCode;
        NTRIP Fenster = new NTRIP();

				// With an empty Anwendung the window keeps its designer settings. Any other value
				// places it at Startpunkt, and "Navi" also restyles OK and Abbruch: gold, corner
				// radius 5, height 45 instead of the designer's 64, and the OK text "schliessen".
				if (!Anwendung.Equals(string.Empty))
				{
					Fenster.Location = Startpunkt;
					Fenster.FormBorderStyle = FormBorderStyle.Fixed3D;
					if (Anwendung.Equals("Navi"))
					{
						Fenster.BTN_Ende.BackColor = Color.Gold;
						Fenster.BTN_Ende.CornerRadius = 5;
						Fenster.BTN_Ende.Text = "schliessen";
					Fenster.BTN_Ende.Height = 45;

					Fenster.BTN_Abbruch.BackColor = Color.Gold;
						Fenster.BTN_Abbruch.CornerRadius = 5;
						Fenster.BTN_Abbruch.Height = 45;
				}

				}
				Fenster.ShowDialog();
      }

			/// <summary>
			/// Sets up the language resources and the port only; this overload builds and shows no
			/// window.
			/// </summary>
			public static void Parameter(string Anwendung, string LaenderCode, int TCPTestPort)
			{
				Laendereinstellung.DLLName = "Korrekturdaten";
				Laendereinstellung.Code = LaenderCode;
				Laendereinstellung.ResourceStream = new MemoryStream(Properties.Resources.aldenorOBMENO_Resources_Korrekturdaten);
				TCPPortTest = TCPTestPort;
			}

			public static void Parameter(string Anwendung, Point Startpunkt, string LaenderCode, int TCPTestPort)
			{
				#pragma warning disable CA2000
				Laendereinstellung.Code = LaenderCode;
				TCPPortTest = TCPTestPort;
				NTRIP Fenster = new NTRIP();

				if (!Anwendung.Equals(string.Empty))
				{
					Fenster.Location = Startpunkt;
					Fenster.FormBorderStyle = FormBorderStyle.Fixed3D;
					if (Anwendung.Equals("Navi"))
					{
						Fenster.BTN_Ende.BackColor = Color.Gold;
						Fenster.BTN_Ende.CornerRadius = 5;
						Fenster.BTN_Ende.Text = "schliessen";
						Fenster.BTN_Ende.Height = 45;

						Fenster.BTN_Abbruch.BackColor = Color.Gold;
						Fenster.BTN_Abbruch.CornerRadius = 5;
						Fenster.BTN_Abbruch.Height = 45;
					}
				}
        Fenster.ShowDialog();
			}

			public static void Parameter(string Anwendung, Point Startpunkt, string LaenderCode, Verbindungsart Verbindung, string IP_Com)
			{
				#pragma warning disable CA2000
        Laendereinstellung.Code = LaenderCode;
        NTRIP Fenster = new NTRIP();

				if (!Anwendung.Equals(string.Empty))
				{
					Fenster.Location = Startpunkt;
					Fenster.FormBorderStyle = FormBorderStyle.Fixed3D;
					if (Anwendung.Equals("Navi"))
					{
						Fenster.BTN_Ende.BackColor = Color.Gold;
						Fenster.BTN_Ende.CornerRadius = 5;
						Fenster.BTN_Ende.Text = "schliessen";
						Fenster.BTN_Ende.Height = 45;

						Fenster.BTN_Abbruch.BackColor = Color.Gold;
						Fenster.BTN_Abbruch.CornerRadius = 5;
						Fenster.BTN_Abbruch.Height = 45;
					}
				}
        Fenster.ShowDialog();
			}

			public static void Parameter(string Anwendung, Point Startpunkt, string LaenderCode, Verbindungsart Verbindung, string IP_Com, int TCPTestPort)
			{
				Laendereinstellung.Code = LaenderCode;
				NTRIP Fenster = new NTRIP();
				TCPPortTest = TCPTestPort;

				if (!Anwendung.Equals(string.Empty))
				{
					Fenster.Location = Startpunkt;
					Fenster.FormBorderStyle = FormBorderStyle.Fixed3D;
					if (Anwendung.Equals("Navi"))
					{
						Fenster.BTN_Ende.BackColor = Color.Gold;
						Fenster.BTN_Ende.CornerRadius = 5;
						Fenster.BTN_Ende.Text = "schliessen";
						Fenster.BTN_Ende.Height = 45;

						Fenster.BTN_Abbruch.BackColor = Color.Gold;
						Fenster.BTN_Abbruch.CornerRadius = 5;
						Fenster.BTN_Abbruch.Height = 45;
					}
				}
				Fenster.ShowDialog();
			}

			private void NTRIP_Shown(object sender, EventArgs e)
			{
				// DatenPruefen runs before anything is read from Connector.Daten. The selection
				// handler stays detached until the end, so filling the box and restoring
				// LetzteAuswahl neither reloads a record nor opens the new-name prompt.
				Daten.DatenPruefen();
				CBO_Namen.SelectedIndexChanged -= CBO_Namen_SelectedIndexChanged;           
				if (Connector.Daten.ListeNamen != null)
				{
					foreach (var eintrag in Connector.Daten.ListeNamen)
					{
						CBO_Namen.Items.Add(eintrag);
					}

				}

				if (Connector.Daten.ParameterListe != null && Connector.Daten.ParameterListe.Liste.Count > 0)
				{
					if (!string.IsNullOrEmpty(Connector.Daten.ParameterListe.LetzteAuswahl))
					{
						// Restores the last chosen profile name; Delete is enabled only when such
						// a name was stored.
						CBO_Namen.SelectedItem = Connector.Daten.ParameterListe.LetzteAuswahl;
						csSelectedItem = Connector.Daten.ParameterListe.LetzteAuswahl;
						BTN_Delete.Enabled = true;
					}
				}

				// Shows Connector.Daten.Parameter, with its password decoded, whether or not a
				// name was restored.
				DatenAnzeigen(Connector.Daten.Parameter);
        
        CBO_Namen.SelectedIndexChanged += CBO_Namen_SelectedIndexChanged;
			}

			//--------------------------------------------
			//-------  allgemeine Fensterfunktionen

			private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
			{
				// verschieben des Fensters
				FensterBewegen = true;
				// Example: a press at (100, 20) inside the header is kept as the offset.
				MausPosition = new Point(e.X, e.Y);
			}

			private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
			{
				// verschieben des Fensters
				if (FensterBewegen)
				{
					// Continuing the example: with the cursor at screen point (600, 320) the
					// window moves to (500, 300), keeping the grab point under the cursor.
					this.Location = new Point(Control.MousePosition.X - MausPosition.X, Control.MousePosition.Y - MausPosition.Y);
				}
			}

			private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
			{
				// verschieben des Fensters
				FensterBewegen = false;
			}

			private void CHK_Aktiv_CheckedChanged(object sender, EventArgs e)
			{
				if (CHK_Aktiv.Checked == true)
				{
					using (ObmenoMessageBox ShowMsgBox = new ObmenoMessageBox(MsgTitle.Hinweis, ButLayout.OK, Laendereinstellung.UebersetzeText("MLD_DienstAktivieren"), 0, 0, Laendereinstellung.Code))
					{
						// The hint must be confirmed with OK. Any other result unchecks the box,
						// which runs this handler again with the box cleared.
						if (ShowMsgBox.ShowDialog() != DialogResult.OK)
						{
							CHK_Aktiv.Checked = false;
						}
					}
				}

					// Runs for both states, so the shared record's Aktiv and whether the field
					// panel can be edited always follow the box.
					Connector.Daten.Parameter.Aktiv = CHK_Aktiv.Checked;
					PNL_Daten.Enabled = CHK_Aktiv.Checked;
        
      }

			private void CHK_Flatrate_CheckedChanged(object sender, EventArgs e)
			{
				if (CHK_Flatrate.Checked == true)
				{
					using (ObmenoMessageBox ShowMsgBox = new ObmenoMessageBox(MsgTitle.Hinweis, ButLayout.OK, Laendereinstellung.UebersetzeText("MLD_Flatrate"), 0, 0, Laendereinstellung.Code))
					{
						if (ShowMsgBox.ShowDialog() != DialogResult.OK)
						{
							CHK_Flatrate.Checked = false;
						}
					}
				}
        // Written for both states, after the hint may have cleared the box.
        Connector.Daten.Parameter.Flatrate = CHK_Flatrate.Checked;
      }

			private void BTN_Abbruch_Click(object sender, EventArgs e)
			{
				Close();
			}

			private void BTN_Ende_Click(object sender, EventArgs e)
			{
				// An empty password shows an error, but the save is skipped only if that box
				// returns something other than OK.
				if (string.IsNullOrEmpty(TXT_Passwort.Text))
				{
					using(ObmenoMessageBox ShowMsgBox = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OK, Laendereinstellung.UebersetzeText("MLD_Passwort"), 0, 0, Laendereinstellung.Code))
					{
						if (ShowMsgBox.ShowDialog() != DialogResult.OK)
						{
							return;
						}
					}
				}

				// false means the list is also written to file, not just updated in memory.
				DatenUebernehmen(false);
				Close();
			}

			private void DatenInTempParameterUebernehmen()
			{
				tempParameter.Aktiv = CHK_Aktiv.Checked;
				tempParameter.Flatrate = CHK_Flatrate.Checked;
				tempParameter.Mountpoint = TXT_Mountpoint.Text;
				tempParameter.Adresse = TXT_Adresse.Text;
				// An empty or non-numeric port is stored as 0, the value of a profile without a port
				// (DatenPruefen does not accept it).
				tempParameter.Port = int.TryParse(TXT_Port.Text, out int nPort) ? nPort : 0;
				tempParameter.User = TXT_User.Text;
				// Only the form produced by Util.pwdKodieren is kept; DatenAnzeigen turns it back
				// with pwdDekodieren for display.
				tempParameter.Passwort = Util.pwdKodieren(TXT_Passwort.Text);
			}

			private void DatenUebernehmen(bool test)
			{
				DatenInTempParameterUebernehmen();
				// Without a selected name nothing is stored in Liste, but the list is still
				// written to file unless test is set.
				if (CBO_Namen.SelectedItem != null)
				{
					Connector.Daten.ParameterListe.LetzteAuswahl = CBO_Namen.SelectedItem.ToString();
					// Adds the record under a new name or replaces the existing one, so each name
					// keeps a single entry.
					if (!Connector.Daten.ParameterListe.Liste.ContainsKey(Connector.Daten.ParameterListe.LetzteAuswahl))
					{
						Connector.Daten.ParameterListe.Liste.Add(Connector.Daten.ParameterListe.LetzteAuswahl, tempParameter);
					}
					else
					{
						Connector.Daten.ParameterListe.Liste[Connector.Daten.ParameterListe.LetzteAuswahl] = tempParameter;
					}
				}

				if (!test)
				{
					DatenListe.Schreiben();
				}
			}

			private void DatenAnzeigen(Daten EinEintrag)
			{
				//alle Eigegenschaften und Formular updaten
				this.CHK_Aktiv.CheckedChanged -= CHK_Aktiv_CheckedChanged;
				// Both handlers are detached while values are set, so loading a record shows no
				// hint boxes and does not write into Connector.Daten.Parameter; they are attached
				// again at the end.
				this.CHK_Flatrate.CheckedChanged -= CHK_Flatrate_CheckedChanged;

				CHK_Aktiv.Checked = EinEintrag.Aktiv;
				CHK_Flatrate.Checked = EinEintrag.Flatrate;
				TXT_Mountpoint.Text = EinEintrag.Mountpoint;
				TXT_Adresse.Text = EinEintrag.Adresse;
				TXT_Port.Text = EinEintrag.Port.ToString();
				TXT_User.Text = EinEintrag.User;
				// Cleared first, so a record whose Passwort is null shows an empty field instead
				// of the previous record's password.
				TXT_Passwort.Text = string.Empty;

				if (EinEintrag.Passwort != null)
				{
					TXT_Passwort.Text = Util.pwdDekodieren(EinEintrag.Passwort);
				}
				
				// The fields can be edited only for an active record.
				PNL_Daten.Enabled = EinEintrag.Aktiv;

				this.CHK_Aktiv.CheckedChanged += CHK_Aktiv_CheckedChanged;
				this.CHK_Flatrate.CheckedChanged += CHK_Flatrate_CheckedChanged;
			}

			private void TXT_Passwort_Click(object sender, EventArgs e)
			{
				neueTastatur FrmTastatur = new neueTastatur();
				FrmTastatur.MitTextAnzeige = true;
				FrmTastatur.WelchesLayout = neueTastatur.TastaturLayout.TLayoutAlpha2;
				FrmTastatur.Passwort = true;
				FrmTastatur.WelcheTextbox = TXT_Passwort;
				FrmTastatur.ShowDialog();

				// Stores the encoded password as soon as the keyboard closes; DatenUebernehmen
				// encodes the field again on OK.
				tempParameter.Passwort = Util.pwdKodieren(TXT_Passwort.Text);
			}

			private void BTN_Mountpoint_Auswahl_Click(object sender, EventArgs e)
			{
				string csMointpointList = string.Empty;

				// The one fixed host name is asked for a dedicated source-table page, and any
				// other address is queried at its root. Both helpers return null when the request
				// fails.
				if (TXT_Adresse.Text == "www.sapos-ntrip.de")
				{
					csMointpointList = MountpointsSapos();
				}
				else
				{
					csMointpointList = MountpointDefault();
				}

				// The current mountpoint is passed to the chooser, and the field changes only if
				// the chooser returns OK.
				FRM_Mountpoint MyForm = new FRM_Mountpoint(csMointpointList, TXT_Mountpoint.Text);
				MyForm.ShowDialog();

				if (MyForm.DialogResult == DialogResult.OK)
				{
					TXT_Mountpoint.Text = MyForm.GetMountpoint;
				}
			}

			private string MountpointsSapos()
			{
				// The URL is built from the address and port text exactly as typed, joined by a
				// colon, with the raw source table page appended.
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + TXT_Adresse.Text + ":" + TXT_Port.Text + "/RawSourceTable.html");
				request.UserAgent = ".NET Framework Test Client";
				request.Credentials = CredentialCache.DefaultCredentials;
				request.Method = "GET";

				WebResponse response = null;
				try
				{
					response = request.GetResponse();
				}
				catch (Exception)
				{

				}

				// A failed request is caught above and reported here as null.
				if (response == null)
				{
					return null;
				}

				Stream SourceStream = response.GetResponseStream();
				StreamReader SourceReader = new StreamReader(SourceStream);

				string SourceString = SourceReader.ReadToEnd();

				SourceReader.Close();
				SourceStream.Close();

				response.Close();

				return (SourceString);
			}

			private string MountpointDefault()
			{
				string MountpointList = null;

				try
				{
					string strFehlermeldung = string.Empty;
					CUUHP_CS.UseUnsafeHeaderParsing(ref strFehlermeldung);
					WebRequest request = WebRequest.Create("http://" + TXT_Adresse.Text + ":" + TXT_Port.Text);

					request.Credentials = CredentialCache.DefaultCredentials;

					request.Method = "GET";

					// Any exception between building the request and reading the body leaves
					// MountpointList null.
					WebResponse response = request.GetResponse();

					Stream SourceStream = response.GetResponseStream();
					StreamReader SourceReader = new StreamReader(SourceStream);

					MountpointList = SourceReader.ReadToEnd();

					SourceReader.Close();
					SourceStream.Close();

					response.Close();
				}
				catch (Exception)
				{
				}

				return (MountpointList);
			}
			
			//--------------------------------------------
			//-------  Testfunktionen
			private void TmpDatenLöschenInDatei()
			{
				// Records the current selection, removes the entry with key "-1" and writes the
				// list to file.
				Connector.Daten.ParameterListe.LetzteAuswahl = CBO_Namen.SelectedItem.ToString();
				Connector.Daten.ParameterListe.Liste.Remove("-1");
				DatenListe.Schreiben();
			}

			private void NTRIP_Load(object sender, EventArgs e)
			{
				
			}

			private void TXT_Adresse_Click(object sender, EventArgs e)
			{
				TastaturAlpha.Eingabe(TXT_Adresse, Laendereinstellung.Code);
				// Suchen is enabled only when both address and port hold text; the port handler
				// runs the same check after the port is edited.
				if (!string.IsNullOrEmpty(TXT_Adresse.Text) & !string.IsNullOrEmpty(TXT_Port.Text))
				{
					BTN_Mountpoint_Suchen.Enabled = true;
				}
				else
				{
					BTN_Mountpoint_Suchen.Enabled = false;
				}
				
			}

			private void TXT_Port_Click(object sender, EventArgs e)
			{
				// The numeric keyboard is used for the port, while address, user and mountpoint
				// use the alphanumeric one.
				TastaturNum.Eingabe(TXT_Port, Laendereinstellung.Code);
				if (!string.IsNullOrEmpty(TXT_Adresse.Text) & !string.IsNullOrEmpty(TXT_Port.Text))
				{
					BTN_Mountpoint_Suchen.Enabled = true;
				}
				else
				{
					BTN_Mountpoint_Suchen.Enabled = false;
				}
			}

			private void TXT_User_Click(object sender, EventArgs e)
			{
				TastaturAlpha.Eingabe(TXT_User, Laendereinstellung.Code);
			}

			private void TXT_Mountpoint_Click(object sender, EventArgs e)
			{
				TastaturAlpha.Eingabe(TXT_Mountpoint, Laendereinstellung.Code);
			}

			private void SpracheUmstellen()
			{
				//Optische-Übersetzung
				Laendereinstellung.UebersetzeObjekt(BTN_Mountpoint_Suchen);
				Laendereinstellung.UebersetzeObjekt(BTN_Abbruch);
				Laendereinstellung.UebersetzeObjekt(CHK_Aktiv);
				Laendereinstellung.UebersetzeObjekt(CHK_Flatrate);
				Laendereinstellung.UebersetzeObjekt(LBL_Adresse);
				Laendereinstellung.UebersetzeObjekt(LBL_Kopf);
				Laendereinstellung.UebersetzeObjekt(LBL_Mountpoint);
				Laendereinstellung.UebersetzeObjekt(LBL_Passwort);
				Laendereinstellung.UebersetzeObjekt(LBL_Port);
				Laendereinstellung.UebersetzeObjekt(LBL_User);
			}

			#region Ab V3.1 - CBO and Buttons
      
      private void BTN_Delete_Click(object sender, EventArgs e)
      {
				// Detached so that removing the item fires no reload for a name already gone from
				// Liste.
				CBO_Namen.SelectedIndexChanged -= CBO_Namen_SelectedIndexChanged;
				Connector.Daten.ParameterListe.Liste.Remove(CBO_Namen.SelectedItem.ToString());
				CBO_Namen.Items.Remove(CBO_Namen.SelectedItem);
				CBO_Namen.SelectedIndexChanged += CBO_Namen_SelectedIndexChanged;

				// Example: with items A, B, C, deleting B leaves A, C; SelectedIndex becomes 1,
				// selecting C, and the reattached handler loads C's record.
				if (Connector.Daten.ParameterListe.Liste.Count <= 0)
				{
					BTN_Delete.Enabled = false;
					Connector.Daten.ParameterListe.LetzteAuswahl = "";
					CBO_Namen.Text = "";
					// With no profile left, the box is cleared, LetzteAuswahl is emptied and a
					// blank Daten is shown.
					DatenAnzeigen(new Daten());
				}
				else
				{
					CBO_Namen.SelectedIndex = CBO_Namen.Items.Count - 1;
				}
      }

      private void BTN_New_Click(object sender, EventArgs e)
      {
        // Asks for a name on the on-screen keyboard; NameOK rejects empty and existing names.
        string csNeuName = TastaturAlpha.Eingabe(string.Empty, Laendereinstellung.Code);
        if (NameOK(string.Empty, csNeuName))
				{
					tempParameter = new Daten();
					// The new record becomes the current one and is added to Liste in memory; the
					// file is written only on OK.
					Connector.Daten.Parameter = tempParameter;
					DatenAnzeigen(tempParameter);

					// Nicht in Datei schreiben, erst beim übernehmen
          Connector.Daten.ParameterListe.Liste.Add(csNeuName, tempParameter);
          
					//neuen Namen anlegen
          CBO_Namen.SelectedIndexChanged -= CBO_Namen_SelectedIndexChanged;
          CBO_Namen.Items.Add(csNeuName);
          CBO_Namen.SelectedItem = csNeuName;
          CBO_Namen.SelectedIndexChanged += CBO_Namen_SelectedIndexChanged;

          BTN_Delete.Enabled = true;
        }

      }

      private void CBO_Namen_SelectedIndexChanged(object sender, EventArgs e)
			{
          if (Connector.Daten.ParameterListe.Liste.Count > 0) // Keine Änderung, wenn die Liste nur leere dasteht, sonst CBO_Namen.... Fehler
          {
						// The entry whose text equals the translated TXT_CBO acts as a prompt for
						// a new profile rather than a profile to load.
						if (Convert.ToString(CBO_Namen.SelectedItem) != (Laendereinstellung.UebersetzeText("TXT_CBO")))
            {
							Connector.Daten.ParameterListe.LetzteAuswahl = CBO_Namen.SelectedItem.ToString();
							// From here Connector.Daten.Parameter refers to the object stored in
							// Liste, not to tempParameter.
							Connector.Daten.Parameter = Connector.Daten.ParameterListe.Liste[Connector.Daten.ParameterListe.LetzteAuswahl];
							DatenAnzeigen(Connector.Daten.Parameter);
            }
            else
            {
							string csNeuName = TastaturAlpha.Eingabe(string.Empty, Laendereinstellung.Code);
							if (NameOK(string.Empty, csNeuName))
							{
								tempParameter = new Daten();
								Connector.Daten.Parameter = tempParameter;
								DatenAnzeigen(tempParameter);
								Connector.Daten.ParameterListe.Liste.Add(csNeuName, tempParameter);

								//neuen Namen anlegen
								CBO_Namen.SelectedIndexChanged -= CBO_Namen_SelectedIndexChanged;
								CBO_Namen.Items.Add(csNeuName);
								CBO_Namen.SelectedItem = csNeuName;

								// Änderung in CBO nachführe, dazu kurz den Changed-Event abschalten (Tipp: https://stackoverflow.com/questions/183536/how-do-you-temporarily-disable-controls-valuechanged-events-in-c)
								CBO_Namen.SelectedIndexChanged += CBO_Namen_SelectedIndexChanged;
							}
            }
            // Delete is enabled after any selection change while Liste has entries, even when the
            // new-name prompt was rejected.
            BTN_Delete.Enabled = true;
					}
          else
          {
            // With Liste empty, only the selected text in the box is cleared and no record is
            // loaded.
            CBO_Namen.SelectedText = "";
          }
			}

		#endregion

    #region Funktionsdefinitionen

		private void LBL_Name_Click(object sender, EventArgs e)
		{
		}

		private bool NameOK(string alterName, string neuerName)
    {
      bool blOK = true;

      // Example: NameOK("", "") is false; NameOK("", "Basis") is false if "Basis" is already a key
      // in Liste, otherwise true.
      if ((alterName == neuerName) || (string.IsNullOrEmpty(neuerName)))
      {
        blOK = false;
      }

      if (Connector.Daten.ParameterListe.Liste.ContainsKey(neuerName))
      {
        blOK = false;
      }

      // One error box covers every reason a name is rejected.
      if (blOK == false)
      {
        using (ObmenoMessageBox ShowMsgBox = new ObmenoMessageBox(MsgTitle.Fehler, default(ButLayout), Laendereinstellung.UebersetzeText("ERR_NameFalsch"), 0, 0, Laendereinstellung.Code))
        {
          if (ShowMsgBox.ShowDialog() != DialogResult.OK)
          {
            CHK_Aktiv.Checked = false;
          }
        }
      }
      return (blOK);
    }


		#endregion

		private void NTRIP_FormClosing(object sender, FormClosingEventArgs e)
		{
		}
	}
}
