/*
 * A point-symbol picker control. The constructor sizes the control and its button hosts for pad or
 * PC and assigns the resource images. On load, it gathers named symbols from the built-in image
 * strips and the user symbol table, then paints each host whose child name matches a symbol. The
 * category buttons switch pages by hiding every page and showing one, and user symbols are spread
 * over ten sub-panels that back and forward buttons step through. A symbol click highlights the
 * button, moves its name into the last-used history saved as XML, and passes the matching
 * collection symbol to the PointSymbolAuswahl callback; the history page re-reads that file each
 * time it opens.
 */
using obmeno.PaL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TelsaNex;

namespace obmeno.PaLSelection
{
	/// <summary>
	/// Interaktionslogik für PointSelection_CAD.xaml
	/// </summary>
	public partial class PointSelection_CAD
	{
		#region Members

		/// <summary>
		/// Callback signature; Symbol_Click invokes it with the result of GetSymbolByButton for the
		/// clicked button's name.
		/// </summary>
		public delegate void SymbolAuswahl_delegate(CL_obmenoPointSymbol obmenoPointSymbol);
		/// <summary>
		/// While null, symbol clicks still update and save the history but notify no one.
		/// </summary>
		private SymbolAuswahl_delegate m_SymbolAuswahl = null;

		/// <summary>
		/// Chooses between the pad and PC size pairs below, both for the control and for each
		/// button host.
		/// </summary>
		private bool bIsPad = false;
		/// <summary>
		/// Pad size; each host gets an eighth of the height and a third of the width, by integer
		/// division: 324/8 = 40 and 200/3 = 66.
		/// </summary>
		private int HeightPad = 324;
		private int WidthPad = 200;
		/// <summary>
		/// PC size; host cells become 171/8 = 21 high and 126/3 = 42 wide.
		/// </summary>
		private int HeightPc = 171;
		private int WidthPc = 126;
		/// <summary>
		/// Current user page; ToUserIndex shows a sub-panel only for values 0 to 9.
		/// </summary>
		private int UserIndex = 0;
		/// <summary>
		/// Page total computed in SetUserButtons and used only in the page labels.
		/// </summary>
		private int MaxUser = 0;

		/// <summary>
		/// All known symbols by name: built-in ones from UserControl_Loaded, then user ones
		/// appended by SetUserButtons; every lookup matches a host child's name against
		/// Symbol.Name.
		/// </summary>
		private List<Symbol> m_Liste = new List<Symbol>();
		private List<Symbol> m_ListeVerlauf = new List<Symbol>();

		/// <summary>
		/// Replaced by the collection passed to the constructor, which supplies the user table and
		/// GetSymbolByButton.
		/// </summary>
		private CL_obmenoPointSymbolCollection m_clPointSymbol = new CL_obmenoPointSymbolCollection();

		#endregion

		#region Properties

		public SymbolAuswahl_delegate PointSymbolAuswahl
		{
			get { return m_SymbolAuswahl; }
			set { m_SymbolAuswahl = value; }
		}

		#endregion

		#region Construktor

		/// <summary>
		/// Initializes a new instance of the PointSelection_CAD class.
		/// </summary>
		public PointSelection_CAD(bool IsPad, CL_obmenoPointSymbolCollection clPointSymbol)
		{
			// Must run first, because the named hosts and panels used below are created by it.
			InitializeComponent();
			bIsPad = IsPad;
			m_clPointSymbol = clPointSymbol;

			if (bIsPad)
			{
				Height = HeightPad;
				Width = WidthPad;
			}
			else
			{
				Height = HeightPc;
				Width = WidthPc;
			}

			// Host sizes come from the same constants as the control size, so the grid scales
			// together with the window.
			SetElementSize();

			// A mirrored copy of the back arrow serves the forward buttons, while the back buttons
			// below read the resource property again.
			var rueckpfeil = Properties.Resources.rueckpfeil;
			rueckpfeil.RotateFlip(System.Drawing.RotateFlipType.RotateNoneFlipX);

			WFH_Auswahl_Ring.Child.BackgroundImage = Properties.Resources.Point_Ring;
			WFH_Auswahl_RingCross.Child.BackgroundImage = Properties.Resources.Point_RingCross;
			WFH_Auswahl_User.Child.BackgroundImage = Properties.Resources.user;
			WFH_Auswahl_Square.Child.BackgroundImage = Properties.Resources.Point_Square;
			WFH_Auswahl_Cross.Child.BackgroundImage = Properties.Resources.Point_Cross;
			WFH_Auswahl_Verlauf.Child.BackgroundImage = Properties.Resources.Uhr;
			WFH_Ring_Back.Child.BackgroundImage = Properties.Resources.rueckpfeil;
			WFH_RingCross_Back.Child.BackgroundImage = Properties.Resources.rueckpfeil;
			WFH_Cross_Back.Child.BackgroundImage = Properties.Resources.rueckpfeil;
			WFH_Square_Back.Child.BackgroundImage = Properties.Resources.rueckpfeil;
			WFH_Verlauf_Back.Child.BackgroundImage = Properties.Resources.rueckpfeil;

			WFH_User0_Back.Child.BackgroundImage = Properties.Resources.rueckpfeil;
			WFH_User1_Back.Child.BackgroundImage = Properties.Resources.rueckpfeil;
			WFH_User2_Back.Child.BackgroundImage = Properties.Resources.rueckpfeil;
			WFH_User3_Back.Child.BackgroundImage = Properties.Resources.rueckpfeil;
			WFH_User4_Back.Child.BackgroundImage = Properties.Resources.rueckpfeil;
			WFH_User5_Back.Child.BackgroundImage = Properties.Resources.rueckpfeil;
			WFH_User6_Back.Child.BackgroundImage = Properties.Resources.rueckpfeil;
			WFH_User7_Back.Child.BackgroundImage = Properties.Resources.rueckpfeil;
			WFH_User8_Back.Child.BackgroundImage = Properties.Resources.rueckpfeil;
			WFH_User9_Back.Child.BackgroundImage = Properties.Resources.rueckpfeil;

			WFH_User0_Forword.Child.BackgroundImage = rueckpfeil;
			WFH_User1_Forword.Child.BackgroundImage = rueckpfeil;
			WFH_User2_Forword.Child.BackgroundImage = rueckpfeil;
			WFH_User3_Forword.Child.BackgroundImage = rueckpfeil;
			WFH_User4_Forword.Child.BackgroundImage = rueckpfeil;
			WFH_User5_Forword.Child.BackgroundImage = rueckpfeil;
			WFH_User6_Forword.Child.BackgroundImage = rueckpfeil;
			WFH_User7_Forword.Child.BackgroundImage = rueckpfeil;
			WFH_User8_Forword.Child.BackgroundImage = rueckpfeil;
		}

		#endregion

		//################################################################################################
		#region UserControl-Events

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			// Cleared first so that a repeated Loaded event does not append the built-in symbols
			// twice.
			m_Liste.Clear();
			foreach(Symbol sym in Internal.ImageList("button_pkt_Ring", Properties.Resources.Point_Ring))
			{
				m_Liste.Add(sym);
			}
			foreach(Symbol sym in Internal.ImageList("button_pkt_RingCross", Properties.Resources.Point_RingCross))
			{
				m_Liste.Add(sym);
			}
			foreach(Symbol sym in Internal.ImageList("button_pkt_Square", Properties.Resources.Point_Square))
			{
				m_Liste.Add(sym);
			}
			foreach(Symbol sym in Internal.ImageList("button_pkt_Cross", Properties.Resources.Point_Cross))
			{
				m_Liste.Add(sym);
			}

			// Every child of Master_Grid and of its panels is cast to StackPanel or
			// WindowsFormsHost; any other element type there would throw an InvalidCastException.
			foreach(System.Windows.Controls.StackPanel Master_SP in Master_Grid.Children)
			{
				switch(Master_SP.Name)
				{
					case "SP_Ring":
						foreach(System.Windows.Controls.StackPanel SP in Master_SP.Children)
						{
							foreach(System.Windows.Forms.Integration.WindowsFormsHost Host in SP.Children)
							{
								// A host gets its picture only if its child's name equals a symbol
								// name; the Tag keeps that name, and hosts without a match keep
								// their constructor image.
								Symbol sym = m_Liste.Find(x => x.Name == Host.Child.Name);
								if(sym != null)
								{
									Host.Child.BackgroundImage = Internal.ConvertWpfImageToImage(sym.Picture);
									Host.Child.Tag = sym.Name;
								}
							}
						}
						break;

					case "SP_RingCross":
						foreach(System.Windows.Controls.StackPanel SP in Master_SP.Children)
						{
							foreach(System.Windows.Forms.Integration.WindowsFormsHost Host in SP.Children)
							{
								Symbol sym = m_Liste.Find(x => x.Name == Host.Child.Name);
								if(sym != null)
								{
									Host.Child.BackgroundImage = Internal.ConvertWpfImageToImage(sym.Picture);
									Host.Child.Tag = sym.Name;
								}
							}
						}
						break;

					case "SP_Square":
						foreach(System.Windows.Controls.StackPanel SP in Master_SP.Children)
						{
							foreach(System.Windows.Forms.Integration.WindowsFormsHost Host in SP.Children)
							{
								Symbol sym = m_Liste.Find(x => x.Name == Host.Child.Name);
								if(sym != null)
								{
									Host.Child.BackgroundImage = Internal.ConvertWpfImageToImage(sym.Picture);
									Host.Child.Tag = sym.Name;
								}
							}
						}
						break;

					case "SP_Cross":
						foreach(System.Windows.Controls.StackPanel SP in Master_SP.Children)
						{
							foreach(System.Windows.Forms.Integration.WindowsFormsHost Host in SP.Children)
							{
								Symbol sym = m_Liste.Find(x => x.Name == Host.Child.Name);
								if(sym != null)
								{
									Host.Child.BackgroundImage = Internal.ConvertWpfImageToImage(sym.Picture);
									Host.Child.Tag = sym.Name;
								}
							}
						}
						break;

					// The selection, user and history panels are not filled here; user buttons are
					// handled by SetUserButtons and history buttons by SetVerlaufButtons.
					default:
						break;
				}
			}

			// Runs after the built-in list is built, so user symbols are appended to it; then only
			// the selection page is left visible.
			SetUserButtons();
			AllStackPanelsHidden();
			SP_Auswahl.Visibility = Visibility.Visible;
		}

		#endregion

		//################################################################################################
		#region private Methods

		private void SetElementSize()
		{
			// Panels whose name contains "User" hold one more level of StackPanels, so their hosts
			// sit one loop deeper.
			foreach(System.Windows.Controls.StackPanel Master_SP in Master_Grid.Children)
			{
				foreach(System.Windows.Controls.StackPanel SP in Master_SP.Children)
				{
					if(SP.Name.Contains("User"))
					{
						foreach(System.Windows.Controls.StackPanel SP1 in SP.Children)
						{
							foreach(System.Windows.Forms.Integration.WindowsFormsHost Host in SP1.Children)
							{
								Host.Height = (bIsPad ? HeightPad : HeightPc) / 8;
								Host.Width = (bIsPad ? WidthPad : WidthPc) / 3;
							}
						}
					}
					else
					{
						foreach(System.Windows.Forms.Integration.WindowsFormsHost Host in SP.Children)
						{
							Host.Height = (bIsPad ? HeightPad : HeightPc) / 8;
							Host.Width = (bIsPad ? WidthPad : WidthPc) / 3;
						}
					}
				}
			}
		}

		#endregion

		//################################################################################################
		#region Buttons-Events

		private void Auswahl_Click(object sender, System.EventArgs e)
		{
			// Hiding every page first ensures that only the page chosen below stays visible.
			AllStackPanelsHidden();

			// The sender must be a CustomButton whose Name equals a category; any other name
			// leaves all pages hidden.
			CustomButton Button = ((CustomButton) sender);

			switch(Button.Name)
			{
				case "Ring":
					SP_Ring.Visibility = Visibility.Visible;
					break;
				case "Cross":
					SP_Cross.Visibility = Visibility.Visible;
					break;
				case "Square":
					SP_Square.Visibility = Visibility.Visible;
					break;
				case "RingCross":
					SP_RingCross.Visibility = Visibility.Visible;
					break;
				// The user view always opens at page 0, after collapsing every user sub-panel.
				case "User":
					AllUserHidden();
					UserIndex = 0;
					ToUserIndex(UserIndex);
					break;
				case "Verlauf":
					// The history buttons are rebuilt from the saved file each time the page
					// opens.
					SetVerlaufButtons();
					SP_Verlauf.Visibility = Visibility.Visible;
					break;
			}
		}

		private void Symbol_Click(object sender, System.EventArgs e)
		{
			// Every other button returns to white before the clicked one gets the highlight
			// colour, so only one button appears selected.
			DeselectAllButton();
			CustomButton Button = ((CustomButton) sender);
			Button.BackColor = System.Drawing.Color.FromArgb(255, 204, 0);

			// If the name is already in the history, it is passed to PopToTop; otherwise it is
			// passed to PushHard, so a name is not added twice by this method.
			bool b_Exit = true;
			foreach(string str in Files.cl_LastSymbol.PointSymbol.Symbol)
			{
				if(str == Button.Name)
				{
					b_Exit = false;
					break;
				}
			}
			if(b_Exit) Files.cl_LastSymbol.PointSymbol.Symbol.PushHard(Button.Name);
			else Files.cl_LastSymbol.PointSymbol.Symbol.PopToTop(Button.Name);

			string csError = string.Empty;
			// Saved immediately, so the next SetVerlaufButtons call, which reloads this file,
			// shows the click.
			Files.cl_LastSymbol.SerializeXML(eProgramm.Cad, ref csError);

			// The callback runs last, after the history has been saved.
			if(m_SymbolAuswahl != null) m_SymbolAuswahl(m_clPointSymbol.GetSymbolByButton(Button.Name));
		}

		/// <summary>
		/// On user pages, Back steps one page down, for example from page 2 to page 1; from page 0,
		/// and from any other page, it returns to the selection page.
		/// </summary>
		private void Back_Click(object sender, System.EventArgs e)
		{
			CustomButton Button = ((CustomButton) sender);

			if(Button.Name.Contains("User"))
			{
				AllUserHidden();
				if(UserIndex == 0)
				{
					AllStackPanelsHidden();
					SP_Auswahl.Visibility = Visibility.Visible;
				}
				else
				{
					UserIndex = UserIndex - 1;
					ToUserIndex(UserIndex);
				}
			}
			else
			{
				AllStackPanelsHidden();
				SP_Auswahl.Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// Only raises the page number; whether a forward button is reachable is decided in
		/// SetUserButtons from the next page's first symbol.
		/// </summary>
		private void Forword_Click(object sender, System.EventArgs e)
		{
			CustomButton Button = ((CustomButton) sender);

			AllUserHidden();
			UserIndex = UserIndex + 1;
			ToUserIndex(UserIndex);
		}

		#endregion

		//################################################################################################
		#region Pages

		private void AllStackPanelsHidden()
		{
			// Hidden keeps each page's layout space. The user sub-panels below use Collapsed, so a
			// hidden page takes no space inside SP_User.
			SP_Auswahl.Visibility = Visibility.Hidden;
			SP_Ring.Visibility = Visibility.Hidden;
			SP_Cross.Visibility = Visibility.Hidden;
			SP_Square.Visibility = Visibility.Hidden;
			SP_RingCross.Visibility = Visibility.Hidden;
			SP_User.Visibility = Visibility.Hidden;
			SP_Verlauf.Visibility = Visibility.Hidden;
		}

		private void AllUserHidden()
		{
			SP_User0.Visibility = Visibility.Collapsed;
			SP_User1.Visibility = Visibility.Collapsed;
			SP_User2.Visibility = Visibility.Collapsed;
			SP_User3.Visibility = Visibility.Collapsed;
			SP_User4.Visibility = Visibility.Collapsed;
			SP_User5.Visibility = Visibility.Collapsed;
			SP_User6.Visibility = Visibility.Collapsed;
			SP_User7.Visibility = Visibility.Collapsed;
			SP_User8.Visibility = Visibility.Collapsed;
			SP_User9.Visibility = Visibility.Collapsed;
		}

		/// <summary>
		/// Also makes the user container visible; an index outside 0 to 9 shows the container with
		/// no sub-panel.
		/// </summary>
		private void ToUserIndex(int Index)
		{
			SP_User.Visibility = Visibility.Visible;
			switch(Index)
			{
				case 0:
					SP_User0.Visibility = Visibility.Visible;
					break;
				case 1:
					SP_User1.Visibility = Visibility.Visible;
					break;
				case 2:
					SP_User2.Visibility = Visibility.Visible;
					break;
				case 3:
					SP_User3.Visibility = Visibility.Visible;
					break;
				case 4:
					SP_User4.Visibility = Visibility.Visible;
					break;
				case 5:
					SP_User5.Visibility = Visibility.Visible;
					break;
				case 6:
					SP_User6.Visibility = Visibility.Visible;
					break;
				case 7:
					SP_User7.Visibility = Visibility.Visible;
					break;
				case 8:
					SP_User8.Visibility = Visibility.Visible;
					break;
				case 9:
					SP_User9.Visibility = Visibility.Visible;
					break;
			}
		}

		#endregion

		//################################################################################################
		#region Users and Verlauf

		private void SetUserButtons()
		{
			// Each user entry becomes a symbol named by its table key, with its picture loaded
			// from FullFileName_Pic as a file Uri.
			if(m_clPointSymbol.UserSymbolTableExists)
			{
				foreach(KeyValuePair<String, CL_obmenoPointSymbol> kvp in m_clPointSymbol.UserSymbolTable.Items)
				{
					Symbol sym = new Symbol();
					sym.Name = kvp.Key;
					sym.Picture = new System.Windows.Media.Imaging.BitmapImage(new Uri(kvp.Value.FullFileName_Pic));
					m_Liste.Add(sym);
				}
			}

			// The user category button stays collapsed unless at least one user host finds a
			// matching symbol below.
			WFH_Auswahl_User.Visibility = Visibility.Collapsed;
			// First pass hides every user host except those whose child name contains "Back";
			// hosts without a child are hidden too.
			foreach(System.Windows.Controls.StackPanel Master_SP in SP_User.Children)
			{
				foreach(System.Windows.Controls.StackPanel SP in Master_SP.Children)
				{
					foreach(System.Windows.Forms.Integration.WindowsFormsHost Host in SP.Children)
					{
						if(Host.Child != null)
						{
							if(!Host.Child.Name.Contains("Back"))
							{
								Host.Visibility = Visibility.Hidden;
							}
						}
						else
						{
							Host.Visibility = Visibility.Hidden;
						}
					}
				}
			}

			// Second pass shows hosts with a matching symbol, forward buttons whose next page has
			// a first symbol, and the page labels.
			foreach(System.Windows.Controls.StackPanel Master_SP in SP_User.Children)
			{
				foreach(System.Windows.Controls.StackPanel SP in Master_SP.Children)
				{
					foreach(System.Windows.Forms.Integration.WindowsFormsHost Host in SP.Children)
					{
						if(Host.Child != null)
						{
							Symbol sym = m_Liste.Find(x => x.Name == Host.Child.Name);
							if(sym != null)
							{
								WFH_Auswahl_User.Visibility = Visibility.Visible;
								Host.Visibility = Visibility.Visible;
								Host.Child.BackgroundImage = Internal.ConvertWpfImageToImage(sym.Picture);
								Host.Child.Tag = sym.Name;
							}
							if(Host.Name.Contains("Forword"))
							{
								// Example: WFH_User2_Forword yields "2", page 3, and the name
								// button_pkt_User31, so this forward button shows only if page 3
								// has its first button.
								string extractID = Host.Name.Replace("WFH_User", "").Replace("_Forword", "");
								int nPage = -1;
								int.TryParse(extractID, out nPage);
								if(nPage != -1)
								{
									nPage++;
									extractID = nPage.ToString() + "1";
									Symbol symonext = m_Liste.Find(x => x.Name == "button_pkt_User" + extractID);
									if(symonext != null)
									{
										Host.Visibility = Visibility.Visible;
									}
								}
							}
							if(Host.Name.Contains("LBL"))
							{
								Host.Visibility = Visibility.Visible;
								// Labels use a 20-point font on pad and a 10-point font on PC.
								Host.Child.Font = new System.Drawing.Font("Microsoft Sans Serif", bIsPad ? 20 : 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
							}
						}
					}
				}
			}
			// Nine symbols per page, plus one: 20 user symbols give 20/9 = 2, plus 1, which is 3,
			// so the labels read "1 / 3" and so on.
			MaxUser = (m_clPointSymbol.UserSymbolTable.Items.Count / 9) + 1;
			LBL_User0.Child.Text = "1 / " + MaxUser.ToString();
			LBL_User1.Child.Text = "2 / " + MaxUser.ToString();
			LBL_User2.Child.Text = "3 / " + MaxUser.ToString();
			LBL_User3.Child.Text = "4 / " + MaxUser.ToString();
			LBL_User4.Child.Text = "5 / " + MaxUser.ToString();
			LBL_User5.Child.Text = "6 / " + MaxUser.ToString();
			LBL_User6.Child.Text = "7 / " + MaxUser.ToString();
			LBL_User7.Child.Text = "8 / " + MaxUser.ToString();
			LBL_User8.Child.Text = "9 / " + MaxUser.ToString();
			LBL_User9.Child.Text = "10 / " + MaxUser.ToString();
		}

		private void SetVerlaufButtons()
		{
			m_ListeVerlauf.Clear();
			string csError = string.Empty;
			// Replaces the shared Files.cl_LastSymbol with the copy on disk at the CAD default
			// path.
			Files.cl_LastSymbol = CL_LastSymbol.DeserializeXML(CL_LastSymbol.m_csDefaultFilePath_Cad, ref csError);
			foreach(System.Windows.Controls.StackPanel SP in SP_Verlauf.Children)
			{
				foreach(System.Windows.Forms.Integration.WindowsFormsHost Host in SP.Children)
				{
					if(!Host.Name.Contains("Back"))
						Host.Visibility = Visibility.Hidden;
				}
			}

			// History names fill the non-back hosts in enumeration order; hosts beyond the history
			// count stay hidden, and names beyond the host count are not shown.
			if(Files.cl_LastSymbol.PointSymbol != null)
			{
				int nSymbolIndex = 0;
				foreach(System.Windows.Controls.StackPanel SP in SP_Verlauf.Children)
				{
					foreach(System.Windows.Forms.Integration.WindowsFormsHost Host in SP.Children)
					{
						if(!Host.Name.Contains("Back"))
						{
							if(nSymbolIndex < Files.cl_LastSymbol.PointSymbol.Symbol.Count)
							{
								Host.Visibility = Visibility.Visible;
								// The symbol collection is turned into a list on each pass to
								// reach the nth name by index.
								string csSymbol = Files.cl_LastSymbol.PointSymbol.Symbol.ToList()[nSymbolIndex];
								Symbol sym = m_Liste.Find(x => x.Name == csSymbol);
								if(sym != null)
								{
									Host.Child.BackgroundImage = Internal.ConvertWpfImageToImage(sym.Picture);
									// The child's Name, not its Tag, is overwritten with the
									// symbol name; Symbol_Click keys on Button.Name.
									Host.Child.Name = sym.Name;
								}
								nSymbolIndex++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks the same nesting as SetElementSize and resets every host child to white, skipping
		/// hosts without a child.
		/// </summary>
		private void DeselectAllButton()
		{
			foreach(System.Windows.Controls.StackPanel Master_SP in Master_Grid.Children)
			{
				foreach(System.Windows.Controls.StackPanel SP in Master_SP.Children)
				{
					if(SP.Name.Contains("User"))
					{
						foreach(System.Windows.Controls.StackPanel SP1 in SP.Children)
						{
							foreach(System.Windows.Forms.Integration.WindowsFormsHost Host in SP1.Children)
							{
								if(Host.Child != null)
									Host.Child.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
							}
						}
					}
					else
					{
						foreach(System.Windows.Forms.Integration.WindowsFormsHost Host in SP.Children)
						{
							if(Host.Child != null)
								Host.Child.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
						}
					}
				}
			}
		}

		#endregion
	}
}
