/*
 * Presents a WPF picker for line symbols: image buttons for continuous, hidden, dot and
 * user-defined lines, plus a history of recent picks, sit in StackPanels inside Master_Grid, and
 * only the grid row of the opened category has height. On first load, UserControl_Loaded builds
 * m_AllSymbols per category and paints the buttons, keeping each symbol name in the button image's
 * Tag. It then rebuilds the shared symbol collection with positional colour definitions for the
 * three built-in line styles. button_Select_Click collapses every named row and opens one.
 * button_Linesymbol_Click marks the clicked button, records its name in the history held by
 * Files.cl_LastSymbol, saves that as XML and reports the matching symbol through
 * LineSymbolAuswahl. Messung disables all panel buttons while a measurement runs.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using obmeno.WPF.OBMENO_Button;
using System.Collections.Generic;
using System.Windows.Markup;
using obmeno.PaL;
using System.Windows.Resources;
using System.Windows.Media;
using System.Linq;
using Color = System.Drawing.Color;

namespace obmeno.PaLSelection
{
    /// <summary>
    /// Auswahl von Liniensymbolen
    /// </summary>
    public partial class LineSelection : UserControl, IComponentConnector
    {
        /// <summary>
        /// Delegate der Linienauswahl
        /// </summary>
        /// <param name="obmenoLineSymbol">Gewähltes Liniensymbol</param>
        public delegate void SymbolAuswahl_delegate(CL_obmenoLineSymbol obmenoLineSymbol);

        /// <summary>
        /// Keys of m_AllSymbols; Chronik holds the recently picked symbols and is filled from the
        /// lists of the other categories, so it has no images of its own.
        /// </summary>
        private enum eSymbolart
        {
            Continous = 0,
            Hidden = 1,
            Dot = 2,
            User = 3,
            Chronik = 4,
        }

        /// <summary>
        /// Zero row height; AllRowToZeroAndDeSelect gives it to every named row to collapse that
        /// category.
        /// </summary>
        private GridLength m_NullHeight = new GridLength(0.0);

        /// <summary>
        /// Fixed height of 630 device-independent units, given to the single row that
        /// button_Select_Click opens.
        /// </summary>
        private GridLength m_Height = new GridLength(630.0);

        /// <summary>
        /// Calling program, set in the constructor; it picks which default XML file
        /// DefLineChronikSymbols reads the history from and is passed on when the history is saved.
        /// With None no history file is read.
        /// </summary>
        private eProgramm m_eProgramm = eProgramm.None;

        /// <summary>
        /// Symbol lists per category, filled once in UserControl_Loaded; while it is empty, the
        /// loading work runs.
        /// </summary>
        private Dictionary<eSymbolart, List<Symbol>> m_AllSymbols = new Dictionary<eSymbolart, List<Symbol>>();

        /// <summary>
        /// Replaced by the caller's collection in the constructor, so the clearing and refilling in
        /// UserControl_Loaded change the caller's object. It also supplies the user symbol table
        /// and the lookup used when a symbol is clicked.
        /// </summary>
        private CL_obmenoLineSymbolCollection m_clLineSymbols = new CL_obmenoLineSymbolCollection();

        /// <summary>
        /// Delegate der Auswahl
        /// </summary>
        public SymbolAuswahl_delegate LineSymbolAuswahl { get => m_SymbolAuswahl;  set => m_SymbolAuswahl = value; }
        /// <summary>
        /// Callback for a picked symbol; while it is null, clicks still update and save the history
        /// but notify nobody.
        /// </summary>
        private SymbolAuswahl_delegate m_SymbolAuswahl = null;

        /// <summary>
        /// Auswahl eines Liniensymbols
        /// </summary>
        /// <param name="_eProgramm">Aufrufendes Programm (Navigation/Geo)</param>
        public LineSelection(CL_obmenoLineSymbolCollection clLineSymbols, eProgramm _eProgramm)
        {
            // Builds the XAML tree first, so the named rows, panels and buttons used by the other
            // methods exist; then merges the shared template dictionary into this control's
            // resources.
            InitializeComponent();
            base.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute) });
            m_clLineSymbols = clLineSymbols;
            m_eProgramm = _eProgramm;
        }

        #region Methoden

        /// <summary>
        /// Does its work only on the first Loaded event: m_AllSymbols is empty then and filled
        /// afterwards, so later Loaded events leave the buttons and the collection untouched.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (m_AllSymbols.Count == 0)
            {
                //Grafiken einlesen
                m_AllSymbols.Clear();
                // Each built-in category comes from one packaged image handed to
                // Internal.ImageList with a category name; the resulting Symbols carry the Name
                // and Picture used by the buttons and as collection keys.
                m_AllSymbols.Add(eSymbolart.Continous, Internal.ImageList("Continous", Internal.ConvertToBitmap("pack://application:,,,/OBMENO-PaLSelection;component/Images/Line_Continuous.png")));
                m_AllSymbols.Add(eSymbolart.Hidden, Internal.ImageList("Hidden", Internal.ConvertToBitmap("pack://application:,,,/OBMENO-PaLSelection;component/Images/Line_Hidden.png")));
                m_AllSymbols.Add(eSymbolart.Dot, Internal.ImageList("Dot", Internal.ConvertToBitmap("pack://application:,,,/OBMENO-PaLSelection;component/Images/Line_Dot.png")));
                // User symbols come from the collection's user table. The history must be added
                // last, because DefLineChronikSymbols looks up its names in the lists already
                // stored in m_AllSymbols.
                m_AllSymbols.Add(eSymbolart.User, DefLineUserSymbols());
                m_AllSymbols.Add(eSymbolart.Chronik, DefLineChronikSymbols());
                // Emptied before the rebuild below, so the built-in entries are recreated from the
                // current image lists; User and Chronik symbols get no entries in that rebuild.
                m_clLineSymbols.Entries.Clear();
                //Buttons füllen
                foreach (StackPanel panel in Master_Grid.Children)
                {
                    // Every Master_Grid child must be a StackPanel, or the foreach cast throws
                    // InvalidCastException. Panels whose names match no case keep this empty list
                    // and are skipped by the Count test.
                    List<Symbol> Symbols = new List<Symbol>();
                    switch (panel.Name)
                    {
                        case "StackPanel_Lines_Continuous":
                            Symbols = GetSymbolList(eSymbolart.Continous);
                            break;
                        case "StackPanel_Lines_Hidden":
                            Symbols = GetSymbolList(eSymbolart.Hidden);
                            break;
                        case "StackPanel_Lines_Dot":
                            Symbols = GetSymbolList(eSymbolart.Dot);
                            break;
                        case "StackPanel_Lines_User0":
                            Symbols = GetSymbolList(eSymbolart.User);
                            break;
                        case "StackPanel_Lines_Verlauf":
                            Symbols = GetSymbolList(eSymbolart.Chronik);
                            break;
                    }
                    // User and history panels use their own fill methods, which also hide unused
                    // buttons; the built-in panels get their images in button order.
                    if (Symbols.Count > 0 && Symbols != null)
                    {
                        switch (panel.Name)
                        {
                            case "StackPanel_Lines_Verlauf":
                                SetChronikButtonsImages(Symbols);
                                break;
                            case "StackPanel_Lines_User0":
                                SetUserButtonImages(Symbols);
                                break;
                            default:
                                SetButtonImages(panel, Symbols);
                                break;
                        }
                    }
                }
                //Symbolliste füllen
                foreach (KeyValuePair<eSymbolart, List<Symbol>> item in m_AllSymbols)
                {
                    // Position of the symbol within its category, restarting at 1 for each
                    // category. It picks the colour: the first Continous image becomes SolidBlack
                    // with style SOLID, and the sixth becomes SolidOrange (255, 128, 0). Positions
                    // past 9 get no entry.
                    int internalcounter = 1;
                    switch (item.Key)
                    {
                        case eSymbolart.Continous:
                            foreach (Symbol g in item.Value)
                            {
                                // A name already in Entries is skipped rather than added twice;
                                // the counter still advances, so the later symbols keep their
                                // positional colours.
                                if (!m_clLineSymbols.Entries.ContainsKey(g.Name))
                                {
                                    switch (internalcounter)
                                    {
                                        case 1:
                                            // Each entry gets a colour name, the value 0.05, a
                                            // style word, an OBMENO_Lines resource name, the
                                            // colour packed into an int by
                                            // System.Drawing.Color.ToArgb, the owning collection
                                            // and an upper-case style code; only colour and style
                                            // differ between cases.
                                            m_clLineSymbols.Entries.Add(g.Name, new CL_obmenoLineSymbol("SolidBlack", 0.05, "Solid", "OBMENO_LinesBlack", Color.FromArgb(255, 0, 0, 0).ToArgb(), m_clLineSymbols, "SOLID"));
                                            break;
                                        case 2:
                                            m_clLineSymbols.Entries.Add(g.Name, new CL_obmenoLineSymbol("SolidRed", 0.05, "Solid", "OBMENO_LinesRed", Color.FromArgb(255, 255, 0, 0).ToArgb(), m_clLineSymbols, "SOLID"));
                                            break;
                                        case 3:
                                            m_clLineSymbols.Entries.Add(g.Name, new CL_obmenoLineSymbol("SolidBlue", 0.05, "Solid", "OBMENO_LinesBlue", Color.FromArgb(255, 0, 0, 255).ToArgb(), m_clLineSymbols, "SOLID"));
                                            break;
                                        case 4:
                                            m_clLineSymbols.Entries.Add(g.Name, new CL_obmenoLineSymbol("SolidGreen", 0.05, "Solid", "OBMENO_LinesGreen", Color.FromArgb(255, 0, 255, 0).ToArgb(), m_clLineSymbols, "SOLID"));
                                            break;
                                        case 5:
                                            m_clLineSymbols.Entries.Add(g.Name, new CL_obmenoLineSymbol("SolidMagenta", 0.05, "Solid", "OBMENO_LinesMagenta", Color.FromArgb(255, 255, 0, 255).ToArgb(), m_clLineSymbols, "SOLID"));
                                            break;
                                        case 6:
                                            m_clLineSymbols.Entries.Add(g.Name, new CL_obmenoLineSymbol("SolidOrange", 0.05, "Solid", "OBMENO_LinesOrange", Color.FromArgb(255, 255, 128, 0).ToArgb(), m_clLineSymbols, "SOLID"));
                                            break;
                                        case 7:
                                            m_clLineSymbols.Entries.Add(g.Name, new CL_obmenoLineSymbol("SolidTürkis", 0.05, "Solid", "OBMENO_LinesTürkis", Color.FromArgb(255, 0, 255, 255).ToArgb(), m_clLineSymbols, "SOLID"));
                                            break;
                                        case 8:
                                            m_clLineSymbols.Entries.Add(g.Name, new CL_obmenoLineSymbol("SolidYellow", 0.05, "Solid", "OBMENO_LinesYellow", Color.FromArgb(255, 255, 255, 0).ToArgb(), m_clLineSymbols, "SOLID"));
                                            break;
                                        case 9:
                                            m_clLineSymbols.Entries.Add(g.Name, new CL_obmenoLineSymbol("SolidLightGreen", 0.05, "Solid", "OBMENO_LinesLightGreen", Color.FromArgb(255, 0, 255, 128).ToArgb(), m_clLineSymbols, "SOLID"));
                                            break;
                                    }
                                }
                                internalcounter++;
                            }
                            break;
                        // Same nine colours by position as Continous, with style Hidden and code
                        // HIDDEN; for example, the third image gets SolidBlue with 0, 0, 255.
                        case eSymbolart.Hidden:
                            foreach (Symbol d in item.Value)
                            {
                                if (!m_clLineSymbols.Entries.ContainsKey(d.Name))
                                {
                                    switch (internalcounter)
                                    {
                                        case 1:
                                            m_clLineSymbols.Entries.Add(d.Name, new CL_obmenoLineSymbol("SolidBlack", 0.05, "Hidden", "OBMENO_LinesBlack", Color.FromArgb(255, 0, 0, 0).ToArgb(), m_clLineSymbols, "HIDDEN"));
                                            break;
                                        case 2:
                                            m_clLineSymbols.Entries.Add(d.Name, new CL_obmenoLineSymbol("SolidRed", 0.05, "Hidden", "OBMENO_LinesRed", Color.FromArgb(255, 255, 0, 0).ToArgb(), m_clLineSymbols, "HIDDEN"));
                                            break;
                                        case 3:
                                            m_clLineSymbols.Entries.Add(d.Name, new CL_obmenoLineSymbol("SolidBlue", 0.05, "Hidden", "OBMENO_LinesBlue", Color.FromArgb(255, 0, 0, 255).ToArgb(), m_clLineSymbols, "HIDDEN"));
                                            break;
                                        case 4:
                                            m_clLineSymbols.Entries.Add(d.Name, new CL_obmenoLineSymbol("SolidGreen", 0.05, "Hidden", "OBMENO_LinesGreen", Color.FromArgb(255, 0, 255, 0).ToArgb(), m_clLineSymbols, "HIDDEN"));
                                            break;
                                        case 5:
                                            m_clLineSymbols.Entries.Add(d.Name, new CL_obmenoLineSymbol("SolidMagenta", 0.05, "Hidden", "OBMENO_LinesMagenta", Color.FromArgb(255, 255, 0, 255).ToArgb(), m_clLineSymbols, "HIDDEN"));
                                            break;
                                        case 6:
                                            m_clLineSymbols.Entries.Add(d.Name, new CL_obmenoLineSymbol("SolidOrange", 0.05, "Hidden", "OBMENO_LinesOrange", Color.FromArgb(255, 255, 128, 0).ToArgb(), m_clLineSymbols, "HIDDEN"));
                                            break;
                                        case 7:
                                            m_clLineSymbols.Entries.Add(d.Name, new CL_obmenoLineSymbol("SolidTürkis", 0.05, "Hidden", "OBMENO_LinesTürkis", Color.FromArgb(255, 0, 255, 255).ToArgb(), m_clLineSymbols, "HIDDEN"));
                                            break;
                                        case 8:
                                            m_clLineSymbols.Entries.Add(d.Name, new CL_obmenoLineSymbol("SolidYellow", 0.05, "Hidden", "OBMENO_LinesYellow", Color.FromArgb(255, 255, 255, 0).ToArgb(), m_clLineSymbols, "HIDDEN"));
                                            break;
                                        case 9:
                                            m_clLineSymbols.Entries.Add(d.Name, new CL_obmenoLineSymbol("SolidLightGreen", 0.05, "Hidden", "OBMENO_LinesLightGreen", Color.FromArgb(255, 0, 255, 128).ToArgb(), m_clLineSymbols, "HIDDEN"));
                                            break;
                                    }
                                }
                                internalcounter++;
                            }
                            break;
                        // Same mapping with style Dot and code DOT; for example, the ninth image
                        // gets SolidLightGreen with 0, 255, 128.
                        case eSymbolart.Dot:
                            foreach (Symbol f in item.Value)
                            {
                                if (!m_clLineSymbols.Entries.ContainsKey(f.Name))
                                {
                                    switch (internalcounter)
                                    {
                                        case 1:
                                            m_clLineSymbols.Entries.Add(f.Name, new CL_obmenoLineSymbol("SolidBlack", 0.05, "Dot", "OBMENO_LinesBlack", Color.FromArgb(255, 0, 0, 0).ToArgb(), m_clLineSymbols, "DOT"));
                                            break;
                                        case 2:
                                            m_clLineSymbols.Entries.Add(f.Name, new CL_obmenoLineSymbol("SolidRed", 0.05, "Dot", "OBMENO_LinesRed", Color.FromArgb(255, 255, 0, 0).ToArgb(), m_clLineSymbols, "DOT"));
                                            break;
                                        case 3:
                                            m_clLineSymbols.Entries.Add(f.Name, new CL_obmenoLineSymbol("SolidBlue", 0.05, "Dot", "OBMENO_LinesBlue", Color.FromArgb(255, 0, 0, 255).ToArgb(), m_clLineSymbols, "DOT"));
                                            break;
                                        case 4:
                                            m_clLineSymbols.Entries.Add(f.Name, new CL_obmenoLineSymbol("SolidGreen", 0.05, "Dot", "OBMENO_LinesGreen", Color.FromArgb(255, 0, 255, 0).ToArgb(), m_clLineSymbols, "DOT"));
                                            break;
                                        case 5:
                                            m_clLineSymbols.Entries.Add(f.Name, new CL_obmenoLineSymbol("SolidMagenta", 0.05, "Dot", "OBMENO_LinesMagenta", Color.FromArgb(255, 255, 0, 255).ToArgb(), m_clLineSymbols, "DOT"));
                                            break;
                                        case 6:
                                            m_clLineSymbols.Entries.Add(f.Name, new CL_obmenoLineSymbol("SolidOrange", 0.05, "Dot", "OBMENO_LinesOrange", Color.FromArgb(255, 255, 128, 0).ToArgb(), m_clLineSymbols, "DOT"));
                                            break;
                                        case 7:
                                            m_clLineSymbols.Entries.Add(f.Name, new CL_obmenoLineSymbol("SolidTürkis", 0.05, "Dot", "OBMENO_LinesTürkis", Color.FromArgb(255, 0, 255, 255).ToArgb(), m_clLineSymbols, "DOT"));
                                            break;
                                        case 8:
                                            m_clLineSymbols.Entries.Add(f.Name, new CL_obmenoLineSymbol("SolidYellow", 0.05, "Dot", "OBMENO_LinesYellow", Color.FromArgb(255, 255, 255, 0).ToArgb(), m_clLineSymbols, "DOT"));
                                            break;
                                        case 9:
                                            m_clLineSymbols.Entries.Add(f.Name, new CL_obmenoLineSymbol("SolidLightGreen", 0.05, "Dot", "OBMENO_LinesLightGreen", Color.FromArgb(255, 0, 255, 128).ToArgb(), m_clLineSymbols, "DOT"));
                                            break;
                                    }
                                }
                                internalcounter++;
                            }
                            break;
                    }
                }
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Returns the list stored for Art, or null when that category was never added; the loop
        /// acts as a plain key lookup.
        /// </summary>
        private List<Symbol> GetSymbolList(eSymbolart Art)
        {
            foreach (KeyValuePair<eSymbolart, List<Symbol>> item in m_AllSymbols)
            {
                if (item.Key == Art)
                {
                    return item.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Assigns images by position: the n-th button of Panel gets the n-th symbol, so the list
        /// needs at least as many symbols as the panel has buttons, or the indexing throws
        /// ArgumentOutOfRangeException. Each button's content must be an Image, and its Tag keeps
        /// the symbol name that button_Linesymbol_Click reads back.
        /// </summary>
        private void SetButtonImages(StackPanel Panel, List<Symbol> Liste)
        {
            int internalcounter = 0;
            foreach (Button button in Panel.Children)
            {
                Image img = (Image)button.Content;
                img.Source = Liste[internalcounter].Picture;
                img.Tag = Liste[internalcounter].Name;
                internalcounter++;
            }
        }

        /// <summary>
        /// Builds one Symbol per user table entry, named by the table key. Its picture is the
        /// entry's image file when that file exists on disk, otherwise the packaged user.png.
        /// Without a user table the list is empty, and UserControl_Loaded then leaves the user
        /// panels as the XAML defines them.
        /// </summary>
        private List<Symbol> DefLineUserSymbols()
        {
            List<Symbol> pListe = new List<Symbol>();
            if(m_clLineSymbols.UserSymbolTable != null)
            {
                foreach (KeyValuePair<string, CL_obmenoLineSymbol> entry in m_clLineSymbols.UserSymbolTable.Entries)
                {
                    Symbol symbol = new Symbol();
                    symbol.Name = entry.Key;
                    if (File.Exists(entry.Value.FullFileName_Pic))
                        symbol.Picture = new BitmapImage(new Uri(entry.Value.FullFileName_Pic));
                    else
                        symbol.Picture = new BitmapImage(new Uri("pack://application:,,,/OBMENO-PaLSelection;component/Images/user.png"));
                    pListe.Add(symbol);
                }
            }            
            return pListe;
        }

        /// <summary>
        /// Returns the history as Symbols in history order. When the history in Files.cl_LastSymbol
        /// is empty, it is first replaced by the XML file of the calling program, Geo or Navi; the
        /// message from that read is not looked at.
        /// </summary>
        private List<Symbol> DefLineChronikSymbols()
        {
            string message = string.Empty;
            if (Files.cl_LastSymbol.LineSymbol.Symbol.Count == 0)
            {
                switch (m_eProgramm)
                {
                    case eProgramm.Geo:
                        Files.cl_LastSymbol = CL_LastSymbol.DeserializeXML(CL_LastSymbol.m_csDefaultFilePath_Geo, ref message);
                        break;
                    case eProgramm.Navi:
                        Files.cl_LastSymbol = CL_LastSymbol.DeserializeXML(CL_LastSymbol.m_csDefaultFilePath_Navi, ref message);
                        break;
                }
            }
            // Each stored name is matched against every non-history category, so a name found in
            // two categories yields two entries, and a name found nowhere is left out.
            List<Symbol> pListe = new List<Symbol>();
            if (Files.cl_LastSymbol.LineSymbol != null)
            {
                foreach (string name in Files.cl_LastSymbol.LineSymbol.Symbol)
                {
                    foreach (KeyValuePair<eSymbolart, List<Symbol>> item in m_AllSymbols)
                    {
                        if (item.Key != eSymbolart.Chronik)
                        {
                            foreach (Symbol symbol in item.Value)
                            {
                                if (name == symbol.Name)
                                {
                                    pListe.Add(symbol);
                                }
                            }
                        }
                    }
                }
            }
            return pListe;
        }

        /// <summary>
        /// Fills the user symbol buttons page by page and shows only the page buttons that have
        /// content.
        /// </summary>
        private void SetUserButtonImages(List<Symbol> Liste)
        {
            //Buttons Auf Hidden
            button_Auswahl_Down.Visibility = Visibility.Hidden;
            // All page and Up/Down buttons start hidden, so an empty list leaves them all
            // invisible.
            button_Auswahl_Up.Visibility = Visibility.Hidden;
            button_Line_User0.Visibility = Visibility.Hidden;
            button_Line_User1.Visibility = Visibility.Hidden;
            button_Line_User2.Visibility = Visibility.Hidden;
            button_Line_User3.Visibility = Visibility.Hidden;
            button_Line_User4.Visibility = Visibility.Hidden;
            button_Line_User5.Visibility = Visibility.Hidden;
            button_Line_User6.Visibility = Visibility.Hidden;
            button_Line_User7.Visibility = Visibility.Hidden;
            button_Line_User8.Visibility = Visibility.Hidden;
            button_Line_User9.Visibility = Visibility.Hidden;
            if (Liste.Count > 0)
            {
                int symbolcounter = 0;
                //Liste auffüllen
                foreach (StackPanel panel in Master_Grid.Children)
                {
                    // Symbols are spread over every panel with Lines_User in its name, in
                    // Master_Grid child order, and the count continues from panel to panel;
                    // buttons past the end of the list stay hidden.
                    if (panel.Name.Contains("Lines_User"))
                    {
                        foreach (Button button in panel.Children)
                        {
                            button.Visibility = Visibility.Hidden;
                            if (symbolcounter < Liste.Count)
                            {
                                button.Visibility = Visibility.Visible;
                                Image img = (Image)button.Content;
                                img.Source = Liste[symbolcounter].Picture;
                                img.Tag = Liste[symbolcounter].Name;
                                symbolcounter++;
                            }
                        }
                    }
                }
                //Switcher
                int lastPage = Convert.ToInt32(Math.Floor((double)((Liste.Count - 1) / 9)));
                // lastPage is the index of the last group of nine. (Count - 1) / 9 is integer
                // division, so 9 symbols give 0, 10 give 1 and 20 give 2, which shows User0 to
                // User2. Count is above 0 here, so at least User0 shows.
                if (lastPage >= 0)
                {
                    button_Line_User0.Visibility = Visibility.Visible;
                    if (lastPage >= 1)
                    {
                        button_Line_User1.Visibility = Visibility.Visible;
                        if (lastPage >= 2)
                        {
                            button_Line_User2.Visibility = Visibility.Visible;
                            if (lastPage >= 3)
                            {
                                button_Line_User3.Visibility = Visibility.Visible;
                                if (lastPage >= 4)
                                {
                                    // Up and Down appear only from the fifth page on, that is from
                                    // 37 symbols, since (37 - 1) / 9 = 4 while 36 symbols give 3.
                                    button_Auswahl_Down.Visibility = Visibility.Visible;
                                    button_Auswahl_Up.Visibility = Visibility.Visible;
                                    button_Line_User4.Visibility = Visibility.Visible;
                                    if (lastPage >= 5)
                                    {
                                        button_Line_User5.Visibility = Visibility.Visible;
                                        if (lastPage >= 6)
                                        {
                                            button_Line_User6.Visibility = Visibility.Visible;
                                            if (lastPage >= 7)
                                            {
                                                button_Line_User7.Visibility = Visibility.Visible;
                                                if (lastPage >= 8)
                                                {
                                                    button_Line_User8.Visibility = Visibility.Visible;
                                                    if (lastPage >= 9)
                                                    {
                                                        button_Line_User9.Visibility = Visibility.Visible;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the history panels in order and hides buttons beyond the list. It runs on load and
        /// again each time the history row is opened, so newly picked symbols appear.
        /// </summary>
        private void SetChronikButtonsImages(List<Symbol> Liste)
        {
            int symbolcounter = 0;
            foreach (StackPanel panel in Master_Grid.Children)
            {
                if (panel.Name.Contains("Lines_Verlauf"))
                {
                    foreach (Button button in panel.Children)
                    {
                        button.Visibility = Visibility.Hidden;
                        if (symbolcounter < Liste.Count)
                        {
                            button.Visibility = Visibility.Visible;
                            Image img = (Image)button.Content;
                            img.Source = Liste[symbolcounter].Picture;
                            img.Tag = Liste[symbolcounter].Name;
                            symbolcounter++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens one category: every named row is collapsed and every button deselected first, then
        /// the row matching the sender's name gets m_Height. Line_Auswahl is marked for itself and
        /// for the Up and Down buttons, which open the first or the second Auswahl row. An unknown
        /// name leaves all rows closed.
        /// </summary>
        private void button_Select_Click(object sender, System.EventArgs e)
        {
            var SelectButton = (Button)sender;
            AllRowToZeroAndDeSelect();
            switch (SelectButton.Name)
            {
                case "Line_Auswahl":
                case "button_Auswahl_Up":
                    Line_Auswahl.SetIsSelected(value: true);
                    Row_Auswahl_1.Height = this.m_Height;
                    break;
                case "button_Auswahl_Down":
                    Line_Auswahl.SetIsSelected(value: true);
                    Row_Auswahl_2.Height = this.m_Height;
                    break;
                case "Lines_Continuous":
                    Row_Lines_Continuous.Height = this.m_Height;
                    break;
                case "Lines_Hidden":
                    Row_Lines_Hidden.Height = this.m_Height;
                    break;
                case "Lines_Dot":
                    Row_Lines_Dot.Height = this.m_Height;
                    break;
                case "button_Line_Last":
                    Row_Letzte.Height = this.m_Height;
                    // The history list is rebuilt from Files.cl_LastSymbol before it is shown, so
                    // picks made since loading are included.
                    SetChronikButtonsImages(DefLineChronikSymbols());
                    break;
                case "button_Line_User0":
                    Row_User0.Height = this.m_Height;
                    break;
                case "button_Line_User1":
                    Row_User1.Height = this.m_Height;
                    break;
                case "button_Line_User2":
                    Row_User2.Height = this.m_Height;
                    break;
                case "button_Line_User3":
                    Row_User3.Height = this.m_Height;
                    break;
                case "button_Line_User4":
                    Row_User4.Height = this.m_Height;
                    break;
                case "button_Line_User5":
                    Row_User5.Height = this.m_Height;
                    break;
                case "button_Line_User6":
                    Row_User6.Height = this.m_Height;
                    break;
                case "button_Line_User7":
                    Row_User7.Height = this.m_Height;
                    break;
                case "button_Line_User8":
                    Row_User8.Height = this.m_Height;
                    break;
                case "button_Line_User9":
                    Row_User9.Height = this.m_Height;
                    break;
            }
        }

        /// <summary>
        /// Rows with an empty Name keep their height, so only named category rows collapse; the row
        /// collection is copied to a list before the loop.
        /// </summary>
        private void AllRowToZeroAndDeSelect()
        {
            Line_Auswahl.SetIsSelected(value: false);
            foreach (RowDefinition def in Master_Grid.RowDefinitions.ToList())
            {
                if (def.Name != "")
                    def.Height = this.m_NullHeight;
            }
            AllDeSelect();
        }

        /// <summary>
        /// Clears the selection on every button in every Master_Grid panel; the casts in both
        /// foreach loops require StackPanels holding only Buttons.
        /// </summary>
        private void AllDeSelect()
        {
            foreach (StackPanel panel in Master_Grid.Children)
            {
                foreach (Button button in panel.Children)
                {
                    button.SetIsSelected(value: false);
                }
            }
        }

        /// <summary>
        /// Marks the clicked button, rebuilds a Symbol from the Image's Tag and Source, updates and
        /// saves the history, then reports the picked symbol.
        /// </summary>
        private void button_Linesymbol_Click(object sender, RoutedEventArgs e)
        {
            var button = (Button)sender;
            SelectLinesymbol(button);

            Image img = (Image)button.Content;
            Symbol sym = new Symbol();
            sym.Name = (string)img.Tag;
            sym.Picture = img.Source;
            // A name already in the history goes through PopToTop and a new one through PushHard;
            // the search stops at the first match.
            bool setNew = true;
            foreach (string symbol in Files.cl_LastSymbol.LineSymbol.Symbol)
            {
                if (symbol == sym.Name)
                {
                    setNew = false;
                    break;
                }
            }
            if (setNew == true)
                Files.cl_LastSymbol.LineSymbol.Symbol.PushHard(sym.Name);
            else
                Files.cl_LastSymbol.LineSymbol.Symbol.PopToTop(sym.Name);

            // The history is written at once for the calling program; the message returned by
            // saving is not checked.
            string message = string.Empty;
            Files.cl_LastSymbol.SerializeXML(m_eProgramm, ref message);

            // The caller receives the collection's symbol for this name from GetSymbolByButton,
            // not the Symbol built above.
            if (m_SymbolAuswahl != null) m_SymbolAuswahl(m_clLineSymbols.GetSymbolByButton(sym.Name));
        }

        /// <summary>
        /// Deselects every button in all panels and then marks the given one, so only that button
        /// shows as selected.
        /// </summary>
        private void SelectLinesymbol(Button button)
        {
            foreach (StackPanel panel in Master_Grid.Children)
            {
                foreach (Button b in panel.Children)
                {
                    b.SetIsSelected(value: false);
                }
            }
            button.SetIsSelected(value: true);
        }

        #endregion

        /// <summary>
        /// Call to mark the UI as in measurement
        /// </summary>
        /// <param name="Aktiv">Status: true = in Messung, false = nicht in Messung</param>
        public void Messung(bool Aktiv)
        {
            // While Aktiv is true, every button in every Master_Grid panel is disabled; false
            // enables them all again, whatever their state was before.
            foreach (StackPanel panel in Master_Grid.Children)
            {
                foreach (Button button in panel.Children)
                {
                    button.IsEnabled = !Aktiv;
                }
            }
        }
    }
}
