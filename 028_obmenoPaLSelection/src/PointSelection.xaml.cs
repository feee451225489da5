/*
 * Builds a WPF panel for choosing point symbols, with one page of image buttons for each symbol
 * category. On load it fills a cache of symbol lists: four categories come from fixed images, one
 * from the user symbol table, and one from the recently used names. It copies those pictures and
 * names onto the buttons in Master_Grid and adds a drawing definition to the shared point-symbol
 * collection for each built-in symbol. A category click collapses every named grid row and opens
 * one row to a fixed height. A symbol click selects that button, moves its name to the top of the
 * saved history, writes the history to disk and hands the matching symbol to the registered
 * delegate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using obmeno.PaL;
using obmeno.WPF.OBMENO_Button;

namespace obmeno.PaLSelection
{
    /// <summary>
    /// Interaktionslogik für PointSelection.xaml
    /// </summary>
    public partial class PointSelection : UserControl
    {
        #region Membervariablen

        /// <summary>
        /// Category keys for m_AllSymbols. Ring, RingCross, Cross and Square are built from fixed
        /// images. User is built from the user symbol table, and Chronik from the recently used
        /// names.
        /// </summary>
        private enum eSymbolart
        {
            Ring,
            RingCross,
            Cross,
            Square,
            User,
            Chronik
        }

        /// <summary>
        /// A row height of zero, applied to every named row so that only one page is visible at a
        /// time.
        /// </summary>
        GridLength m_NullHeight = new GridLength(0);
        /// <summary>
        /// The height given to the single row that is opened by a category click.
        /// </summary>
        GridLength m_Height = new GridLength(630);
        /// <summary>
        /// Chooses the default history file that DefPointChronikSymbols reloads and the target
        /// passed to SerializeXML on every symbol click.
        /// </summary>
        eProgramm m_eProgramm = eProgramm.None;

        /// <summary>
        /// A cache of symbol lists per category, filled once in UserControl_Loaded. The Count check
        /// there keeps repeated Loaded events from rebuilding it or adding duplicate keys, which
        /// Dictionary.Add would reject.
        /// </summary>
        Dictionary<eSymbolart, List<Symbol>> m_AllSymbols = new Dictionary<eSymbolart, List<Symbol>>();

        /// <summary>
        /// Replaced by the collection passed to the constructor. UserControl_Loaded adds entries to
        /// its Items, and button_Pointsymbol_Click looks symbols up in it by name.
        /// </summary>
        private CL_obmenoPointSymbolCollection m_clPointSymbols = new CL_obmenoPointSymbolCollection();

        /// <summary>
        /// Callback signature for reporting the chosen symbol to the host.
        /// </summary>
        public delegate void SymbolAuswahl_delegate(CL_obmenoPointSymbol obmenoPointSymbol);

        /// <summary>
        /// Set through PointSymbolAuswahl. While it is null, symbol clicks still update and save
        /// the history but report nothing.
        /// </summary>
        SymbolAuswahl_delegate m_SymbolAuswahl = null;

        #endregion

        #region Construction

        /// <summary>
        /// Takes the symbol collection to fill and query, and the program mode used for history
        /// files.
        /// </summary>
        public PointSelection(CL_obmenoPointSymbolCollection clPointSymbol, eProgramm _eProgramm)
        {
            InitializeComponent();

            // A pack URI into another assembly's resource dictionary. It is merged into this
            // control's resources so that styles and templates from that dictionary can be
            // resolved here.
            Uri dicUri = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml",
                UriKind.RelativeOrAbsolute);
            this.Resources.MergedDictionaries.Add(new ResourceDictionary {Source = dicUri});
           
            m_clPointSymbols = clPointSymbol;
            m_eProgramm = _eProgramm;
        }

        /// <summary>
        /// Runs its body only while the cache is empty. The Chronik list is added last on purpose,
        /// because DefPointChronikSymbols looks up history names in m_AllSymbols and can only match
        /// categories that have already been added.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (m_AllSymbols.Count == 0)
            {
                m_AllSymbols.Clear();
                // Each built-in category is built by Internal.ImageList from one bitmap, with the
                // category word passed along.
                m_AllSymbols.Add(eSymbolart.Ring, Internal.ImageList("Ring",Internal.ConvertToBitmap("pack://application:,,,/OBMENO-PaLSelection;component/Images/Point_Ring.png")));
                m_AllSymbols.Add(eSymbolart.RingCross, Internal.ImageList("RingCross", Internal.ConvertToBitmap("pack://application:,,,/OBMENO-PaLSelection;component/Images/Point_RingCross.png")));
                m_AllSymbols.Add(eSymbolart.Cross, Internal.ImageList("Cross", Internal.ConvertToBitmap("pack://application:,,,/OBMENO-PaLSelection;component/Images/Point_Cross.png")));
                m_AllSymbols.Add(eSymbolart.Square, Internal.ImageList("Square", Internal.ConvertToBitmap("pack://application:,,,/OBMENO-PaLSelection;component/Images/Point_Square.png")));
                m_AllSymbols.Add(eSymbolart.User, DefPointUserSymbols());
                m_AllSymbols.Add(eSymbolart.Chronik, DefPointChronikSymbols());
               

                // The foreach casts every child of Master_Grid to StackPanel, so any other kind of
                // child there would throw an InvalidCastException.
                foreach (StackPanel SP in Master_Grid.Children)
                {
                    // Panels whose names match no case keep this empty list, and the Count test
                    // below skips them.
                    List<Symbol> Liste = new List<Symbol>();
                    switch (SP.Name)
                    {
                        case "StackPanel_Point_Ring":
                            Liste = GetSymbolList(eSymbolart.Ring);
                            break;
                        case "StackPanel_Point_Cross":
                            Liste = GetSymbolList(eSymbolart.Cross);
                            break;
                        case "StackPanel_Point_Square":
                            Liste = GetSymbolList(eSymbolart.Square);
                            break;
                        case "StackPanel_Point_RingCross":
                            Liste = GetSymbolList(eSymbolart.RingCross);
                            break;
                        case "StackPanel_Points_User0":
                            Liste = GetSymbolList(eSymbolart.User);
                            break;
                        case "StackPanel_Point_Verlauf":
                            Liste = GetSymbolList(eSymbolart.Chronik);
                            break;
                    }

                    // The history and user panels go to routines that also hide buttons with no
                    // symbol. Built-in panels are filled by index through SetButtonImages.
                    if (Liste.Count > 0 && Liste != null)
                    {
                        switch (SP.Name)
                        {
                            case "StackPanel_Point_Verlauf":
                                SetChronikButtonsImages(Liste);
                                break;
                            case "StackPanel_Points_User0":
                                SetUserButtonImages(Liste);
                                break;
                            default:
                                SetButtonImages(SP, Liste);
                                break;
                        }
                    }
                }



                // Second pass: for each built-in symbol not yet in the collection, it adds a
                // drawing definition keyed by the symbol name. The 1-based position i picks the
                // colour: 1 black, 2 red, 3 blue, 4 green, 5 magenta, 6 orange, 7 Türkis, 8
                // yellow, 9 light green. For example, the third Ring symbol gets "RingBlue" and
                // PS_Ring_Blue.vdcl.
                foreach (KeyValuePair<eSymbolart, List<Symbol>> kvp in m_AllSymbols)
                {
                    // Restarted for each category, so colour positions count from 1 within every
                    // category.
                    int i = 1;
                    switch (kvp.Key)
                    {
                        case eSymbolart.Ring:
                            foreach (Symbol S in kvp.Value)
                            {
                                // A name that is already present keeps its existing definition. i
                                // still advances, so later symbols keep their colour positions.
                                // Positions above 9 match no case and add nothing.
                                if(!m_clPointSymbols.Items.ContainsKey(S.Name))
                                    switch (i)
                                    {
                                        case 1:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingBlack", @"SystemDrawings\PS_Ring_Black.vdcl", 0.25, "OBMENO_PointsRingBlack", m_clPointSymbols));
                                            break;
                                        case 2:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingRed", @"SystemDrawings\PS_Ring_Red.vdcl", 0.25, "OBMENO_PointsRingRed", m_clPointSymbols));
                                            break;
                                        case 3:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingBlue", @"SystemDrawings\PS_Ring_Blue.vdcl", 0.25, "OBMENO_PointsRingBlue", m_clPointSymbols));
                                            break;
                                        case 4:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingGreen", @"SystemDrawings\PS_Ring_Green.vdcl", 0.25, "OBMENO_PointsRingGreen", m_clPointSymbols));
                                            break;
                                        case 5:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingMagenta", @"SystemDrawings\PS_Ring_Magenta.vdcl", 0.25, "OBMENO_PointsRingMagenta", m_clPointSymbols));
                                            break;
                                        case 6:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingOrange", @"SystemDrawings\PS_Ring_Orange.vdcl", 0.25, "OBMENO_PointsRingOrange", m_clPointSymbols));
                                            break;
                                        case 7:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingTürkis", @"SystemDrawings\PS_Ring_Türkis.vdcl", 0.25, "OBMENO_PointsRingTürkis", m_clPointSymbols));
                                            break;
                                        case 8:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingYellow", @"SystemDrawings\PS_Ring_Yellow.vdcl", 0.25, "OBMENO_PointsRingYellow", m_clPointSymbols));
                                            break;
                                        case 9:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingLightGreen", @"SystemDrawings\PS_Ring_LightGreen.vdcl", 0.25, "OBMENO_PointsRingLightGreen", m_clPointSymbols));
                                            break;
                                    }
                                i++;
                            }
                            break;
                        // Same position-to-colour mapping as Ring, using the Cross drawing files
                        // and the value 0.25.
                        case eSymbolart.Cross:
                            foreach (Symbol S in kvp.Value)
                            {
                                if (!m_clPointSymbols.Items.ContainsKey(S.Name))
                                    switch (i)
                                    {
                                        case 1:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("CrossBlack", @"SystemDrawings\PS_Cross_Black.vdcl", 0.25, "OBMENO_PointsCrossBlack", m_clPointSymbols));
                                            break;
                                        case 2:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("CrossRed", @"SystemDrawings\PS_Cross_Red.vdcl", 0.25, "OBMENO_PointsCrossRed", m_clPointSymbols));
                                            break;
                                        case 3:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("CrossBlue", @"SystemDrawings\PS_Cross_Blue.vdcl", 0.25, "OBMENO_PointsCrossBlue", m_clPointSymbols));
                                            break;
                                        case 4:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("CrossGreen", @"SystemDrawings\PS_Cross_Green.vdcl", 0.25, "OBMENO_PointsCrossGreen", m_clPointSymbols));
                                            break;
                                        case 5:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("CrossMagenta", @"SystemDrawings\PS_Cross_Magenta.vdcl", 0.25, "OBMENO_PointsCrossMagenta", m_clPointSymbols));
                                            break;
                                        case 6:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("CrossOrange", @"SystemDrawings\PS_Cross_Orange.vdcl", 0.25, "OBMENO_PointsCrossOrange", m_clPointSymbols));
                                            break;
                                        case 7:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("CrossTürkis", @"SystemDrawings\PS_Cross_Türkis.vdcl", 0.25, "OBMENO_PointsCrossTürkis", m_clPointSymbols));
                                            break;
                                        case 8:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("CrossYellow", @"SystemDrawings\PS_Cross_Yellow.vdcl", 0.25, "OBMENO_PointsCrossYellow", m_clPointSymbols));
                                            break;
                                        case 9:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("CrossLightGreen", @"SystemDrawings\PS_Cross_LightGreen.vdcl", 0.25, "OBMENO_PointsCrossLightGreen", m_clPointSymbols));
                                            break;
                                    }
                                i++;
                            }
                            break;
                        // Same position-to-colour mapping as Ring, using the Square drawing files
                        // and the value 0.25.
                        case eSymbolart.Square:
                            foreach (Symbol S in kvp.Value)
                            {
                                if (!m_clPointSymbols.Items.ContainsKey(S.Name))
                                    switch (i)
                                    {
                                        case 1:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("SquareBlack", @"SystemDrawings\PS_Square_Black.vdcl", 0.25, "OBMENO_PointsSquareBlack", m_clPointSymbols));
                                            break;
                                        case 2:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("SquareRed", @"SystemDrawings\PS_Square_Red.vdcl", 0.25, "OBMENO_PointsSquareRed", m_clPointSymbols));
                                            break;
                                        case 3:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("SquareBlue", @"SystemDrawings\PS_Square_Blue.vdcl", 0.25, "OBMENO_PointsSquareBlue", m_clPointSymbols));
                                            break;
                                        case 4:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("SquareGreen", @"SystemDrawings\PS_Square_Green.vdcl", 0.25, "OBMENO_PointsSquareGreen", m_clPointSymbols));
                                            break;
                                        case 5:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("SquareMagenta", @"SystemDrawings\PS_Square_Magenta.vdcl", 0.25, "OBMENO_PointsSquareMagenta", m_clPointSymbols));
                                            break;
                                        case 6:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("SquareOrange", @"SystemDrawings\PS_Square_Orange.vdcl", 0.25, "OBMENO_PointsSquareOrange", m_clPointSymbols));
                                            break;
                                        case 7:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("SquareTürkis", @"SystemDrawings\PS_Square_Türkis.vdcl", 0.25, "OBMENO_PointsSquareTürkis", m_clPointSymbols));
                                            break;
                                        case 8:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("SquareYellow", @"SystemDrawings\PS_Square_Yellow.vdcl", 0.25, "OBMENO_PointsSquareYellow", m_clPointSymbols));
                                            break;
                                        case 9:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("SquareLightGreen", @"SystemDrawings\PS_Square_LightGreen.vdcl", 0.25, "OBMENO_PointsSquareLightGreen", m_clPointSymbols));
                                            break;
                                    }
                                i++;
                            }
                            break;
                        // Same position-to-colour mapping, but every RingCross definition passes
                        // 0.5 where the other three categories pass 0.25.
                        case eSymbolart.RingCross:
                            foreach (Symbol S in kvp.Value)
                            {
                                if (!m_clPointSymbols.Items.ContainsKey(S.Name))
                                    switch (i)
                                    {
                                        case 1:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingCrossBlack", @"SystemDrawings\PS_RingCross_Black.vdcl", 0.5, "OBMENO_PointsRingCrossBlack",  m_clPointSymbols));
                                            break;
                                        case 2:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingCrossRed", @"SystemDrawings\PS_RingCross_Red.vdcl", 0.5, "OBMENO_PointsRingCrossRed", m_clPointSymbols));
                                            break;
                                        case 3:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingCrossBlue", @"SystemDrawings\PS_RingCross_Blue.vdcl", 0.5, "OBMENO_PointsRingCrossBlue", m_clPointSymbols));
                                            break;
                                        case 4:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingCrossGreen", @"SystemDrawings\PS_RingCross_Green.vdcl", 0.5, "OBMENO_PointsRingCrossGreen", m_clPointSymbols));
                                            break;
                                        case 5:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingCrossMagenta", @"SystemDrawings\PS_RingCross_Magenta.vdcl", 0.5, "OBMENO_PointsRingCrossMagenta", m_clPointSymbols));
                                            break;
                                        case 6:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingCrossOrange", @"SystemDrawings\PS_RingCross_Orange.vdcl", 0.5, "OBMENO_PointsRingCrossOrange", m_clPointSymbols));
                                            break;
                                        case 7:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingCrossTürkis", @"SystemDrawings\PS_RingCross_Türkis.vdcl", 0.5, "OBMENO_PointsRingCrossTürkis", m_clPointSymbols));
                                            break;
                                        case 8:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingCrossYellow", @"SystemDrawings\PS_RingCross_Yellow.vdcl", 0.5, "OBMENO_PointsRingCrossYellow", m_clPointSymbols));
                                            break;
                                        case 9:
                                            m_clPointSymbols.Items.Add(S.Name, new CL_obmenoPointSymbol("RingCrossLightGreen", @"SystemDrawings\PS_RingCross_LightGreen.vdcl", 0.5, "OBMENO_PointsRingCrossLightGreen", m_clPointSymbols));
                                            break;
                                    }
                                i++;
                            }
                            break;
                        // History and user symbols add no definitions here. History entries reuse
                        // the names of built-in or user symbols that are already listed.
                        case eSymbolart.Chronik:
                            break;
                        case eSymbolart.User:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Empty handler, presumably wired up in the XAML; it does nothing when visibility changes.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Linear scan over the cache that returns the stored list itself, not a copy. It returns
        /// null only when the category was never added, which cannot happen after Loaded has added
        /// all six keys.
        /// </summary>
        List<Symbol> GetSymbolList(eSymbolart Art)
        {
            foreach (KeyValuePair<eSymbolart, List<Symbol>> kvp in m_AllSymbols)
            {
                if (kvp.Key == Art)
                {
                    return kvp.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Assigns symbols to the panel's buttons in order, so button k shows Liste[k]. Every child
        /// must be a Button whose Content is an Image. If the panel has more buttons than the list
        /// has entries, Liste[i] throws. Extra list entries are ignored.
        /// </summary>
        void SetButtonImages(StackPanel Panel, List<Symbol> Liste)
        {
            int i = 0;
            foreach (Button button in Panel.Children)
            {
                Image image = (Image)button.Content;
                image.Source = Liste[i].Picture;
                // The Tag holds the symbol name, which button_Pointsymbol_Click later reads back
                // as the lookup key.
                image.Tag = Liste[i].Name;
                i++;
            }
        }

        /// <summary>
        /// Returns an empty list when there is no user symbol table. Each entry is named by its
        /// table key, not by a property of the symbol.
        /// </summary>
        List<Symbol> DefPointUserSymbols()
        {
            List<Symbol> Liste = new List<Symbol>();

            if (m_clPointSymbols.UserSymbolTable != null)
            {
                foreach (KeyValuePair<string, CL_obmenoPointSymbol> kvp in m_clPointSymbols.UserSymbolTable.Items)
                {
                    Symbol s = new Symbol();
                    s.Name = kvp.Key;

                    // File.Exists returns false for a null, empty or missing path. In each of
                    // those cases the button shows the packaged user.png image instead.
                    if (File.Exists(kvp.Value.FullFileName_Pic))
                        s.Picture = new BitmapImage(new Uri(kvp.Value.FullFileName_Pic));
                    else
                        s.Picture =
                            new BitmapImage(new Uri(@"pack://application:,,,/OBMENO-PaLSelection;component/Images/user.png"));

                    Liste.Add(s);
                }
            }

            return Liste;
        }

        /// <summary>
        /// Builds the history list from the stored names in stored order. For each name it collects
        /// every symbol of the same name from all non-history categories. A name found in two
        /// categories therefore appears twice, and a name found nowhere is dropped. Called during
        /// Loaded and again on every "button_Point_Last" click.
        /// </summary>
        List<Symbol> DefPointChronikSymbols()
        {
            //falls nach allen Tests noch ein Symbol fehlt im letztenSym-File 
            string csLogText = string.Empty;
            // An empty history is reloaded from the default file for Geo or Navi. For any other
            // program mode the empty history is left as it is.
            if (Files.cl_LastSymbol.PointSymbol.Symbol.Count == 0)
            {
                switch (m_eProgramm)
                {
                    case eProgramm.Geo:
                         Files.cl_LastSymbol = CL_LastSymbol.DeserializeXML(CL_LastSymbol.m_csDefaultFilePath_Geo,
                    ref csLogText);
                        break;
                    case eProgramm.Navi:
                         Files.cl_LastSymbol = CL_LastSymbol.DeserializeXML(CL_LastSymbol.m_csDefaultFilePath_Navi,
                    ref csLogText);
                        break;
                }
            }

            List<Symbol> Liste = new List<Symbol>();
            if (Files.cl_LastSymbol.PointSymbol != null)
            {
                foreach (string S in Files.cl_LastSymbol.PointSymbol.Symbol)
                {
                    foreach (KeyValuePair<eSymbolart, List<Symbol>> kvp in m_AllSymbols)
                    {
                        // Skipping the Chronik entry prevents a later call from matching against
                        // the previous history list itself.
                        if (kvp.Key != eSymbolart.Chronik)
                        {
                            foreach (Symbol S1 in kvp.Value)
                            {
                                if (S == S1.Name)
                                {
                                    Liste.Add(S1);
                                }
                            }
                        }
                    }
                }
            }

            return Liste;
        }

        /// <summary>
        /// Fills user symbols into the buttons of every panel whose name contains "Points_User",
        /// continuing the index across panels in Master_Grid order. It then shows the page-selector
        /// buttons according to how many symbols there are.
        /// </summary>
        void SetUserButtonImages(List<Symbol> Liste)
        {
            // Everything starts hidden so that a smaller list leaves no selector from an earlier
            // fill still visible.
            button_Auswahl_Down.Visibility = Visibility.Hidden;
            button_Auswahl_Up.Visibility = Visibility.Hidden;
            button_Point_User0.Visibility = Visibility.Hidden;
            button_Point_User1.Visibility = Visibility.Hidden;
            button_Point_User2.Visibility = Visibility.Hidden;
            button_Point_User3.Visibility = Visibility.Hidden;
            button_Point_User4.Visibility = Visibility.Hidden;
            button_Point_User5.Visibility = Visibility.Hidden;
            button_Point_User6.Visibility = Visibility.Hidden;
            button_Point_User7.Visibility = Visibility.Hidden;
            button_Point_User8.Visibility = Visibility.Hidden;
            button_Point_User9.Visibility = Visibility.Hidden;

            // With no user symbols, all the selectors hidden above stay hidden and the panels are
            // not touched.
            if (Liste.Count > 0)
            {
                int i = 0;

                foreach (StackPanel SP in Master_Grid.Children)
                {
                    if (SP.Name.Contains("Points_User"))
                    {
                        foreach (Button button in SP.Children)
                        {
                            // Buttons past the end of the list stay hidden, so an empty slot never
                            // shows an old picture.
                            button.Visibility = Visibility.Hidden;
                            if (i < Liste.Count)
                            {
                                button.Visibility = Visibility.Visible;

                                Image image = (Image)button.Content;
                                image.Source = Liste[i].Picture;
                                image.Tag = Liste[i].Name;
                                i++;
                            }
                        }
                    }
                }

                // Zero-based index of the last page when the symbols are counted in groups of
                // nine. For example, 1 to 9 symbols give 0, 10 gives 1, and 28 gives 3 (27 / 9 =
                // 3). Each page up to that index gets its selector button made visible.
                int rows = Convert.ToInt32(Math.Floor((double) (Liste.Count - 1)/9)); //0-basierend

                if (rows >= 0)
                {
                    button_Point_User0.Visibility = Visibility.Visible;
                    if (rows >= 1)
                    {
                        button_Point_User1.Visibility = Visibility.Visible;
                        if (rows >= 2)
                        {
                            button_Point_User2.Visibility = Visibility.Visible;
                            if (rows >= 3)
                            {
                                // The Auswahl up and down buttons appear only once there are at
                                // least four pages, which means at least 28 symbols.
                                button_Auswahl_Down.Visibility = Visibility.Visible;
                                button_Auswahl_Up.Visibility = Visibility.Visible;
                                button_Point_User3.Visibility = Visibility.Visible;
                                if (rows >= 4)
                                {
                                    button_Point_User4.Visibility = Visibility.Visible;
                                    if (rows >= 5)
                                    {
                                        button_Point_User5.Visibility = Visibility.Visible;
                                        if (rows >= 6)
                                        {
                                            button_Point_User6.Visibility = Visibility.Visible;
                                            if (rows >= 7)
                                            {
                                                button_Point_User7.Visibility = Visibility.Visible;
                                                if (rows >= 8)
                                                {
                                                    button_Point_User8.Visibility = Visibility.Visible;
                                                    if (rows >= 9)
                                                    {
                                                        button_Point_User9.Visibility = Visibility.Visible;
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
        /// Works like the filling loop in SetUserButtonImages, but for panels whose name contains
        /// "Point_Verlauf". Buttons beyond the list length are hidden, so the history grows visibly
        /// as symbols are used.
        /// </summary>
        void SetChronikButtonsImages(List<Symbol> Liste)
        {
            int i = 0;

            foreach (StackPanel SP in Master_Grid.Children)
            {
                if (SP.Name.Contains("Point_Verlauf"))
                {
                    foreach (Button button in SP.Children)
                    {
                        button.Visibility = Visibility.Hidden;
                        if (i < Liste.Count)
                        {
                            button.Visibility = Visibility.Visible;

                            Image image = (Image)button.Content;
                            image.Source = Liste[i].Picture;
                            image.Tag = Liste[i].Name;
                            i++;
                        }
                    }
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// delegate zur Auswahl des Symbols
        /// </summary>
        public SymbolAuswahl_delegate PointSymbolAuswahl
        {
            // Exposes the selection callback so that the host can set or replace it at any time.
            get { return m_SymbolAuswahl; }
            set { m_SymbolAuswahl = value; }
        }

        #endregion

        #region Membermethoden

        //ButtonTypen
        private void button_Select_Click(object sender, EventArgs e)
        {
            // Handles category and page buttons: it resets all rows and selections, then opens the
            // row that belongs to the clicked button's name. Names with no case leave every named
            // row collapsed.
            Button button = (Button)sender;
            // Must run before the switch, because it sets every named row to zero height and would
            // undo the row opened below.
            AllRowToZeroAndDeSelect();

            switch (button.Name)
            {
                case "Point_Auswahl":
                // Both this button and Point_Auswahl open the first Auswahl row, while the down
                // button opens the second one. All three mark Point_Auswahl as selected.
                case "button_Auswahl_Up":
                    Point_Auswahl.SetIsSelected(true);
                    Row_Auswahl_1.Height = m_Height;
                    break;
                case "button_Auswahl_Down":
                    Point_Auswahl.SetIsSelected(true);
                    Row_Auswahl_2.Height = m_Height;
                    break;
                case "Point_Ring":
                    Row_Point_Ring.Height = m_Height;
                    break;
                case "Point_Cross":
                    Row_Point_Cross.Height = m_Height;
                    break;
                case "Point_Square":
                    Row_Point_Square.Height = m_Height;
                    break;
                case "Point_RingCross":
                    Row_Point_RingCross.Height = m_Height;
                    break;
                case "button_Point_Last":
                    Row_Letzte.Height = m_Height;
                    // The history page is rebuilt from the current saved names on every opening,
                    // so symbols picked since load show up here.
                    SetChronikButtonsImages(DefPointChronikSymbols());
                    break;
                case "button_Point_User0":
                    Row_User0.Height = m_Height;
                    break;
                case "button_Point_User1":
                    Row_User1.Height = m_Height;
                    break;
                case "button_Point_User2":
                    Row_User2.Height = m_Height;
                    break;
                case "button_Point_User3":
                    Row_User3.Height = m_Height;
                    break;
                case "button_Point_User4":
                    Row_User4.Height = m_Height;
                    break;
                case "button_Point_User5":
                    Row_User5.Height = m_Height;
                    break;
                case "button_Point_User6":
                    Row_User6.Height = m_Height;
                    break;
                case "button_Point_User7":
                    Row_User7.Height = m_Height;
                    break;
                case "button_Point_User8":
                    Row_User8.Height = m_Height;
                    break;
                case "button_Point_User9":
                    Row_User9.Height = m_Height;
                    break;
            }
        }

        /// <summary>
        /// Rows with an empty Name are never collapsed and keep their own heights. Only named rows
        /// take part in the single-open-row scheme.
        /// </summary>
        private void AllRowToZeroAndDeSelect()
        {
            Point_Auswahl.SetIsSelected(false);
            // Works on a list copy of the row definitions rather than on the collection itself.
            List<RowDefinition> r = Master_Grid.RowDefinitions.ToList();
            foreach (RowDefinition row in r)
            {
                if (row.Name != "")
                    row.Height = m_NullHeight;
            }
            AllDeSelect();
        }

        /// <summary>
        /// Clears the selected state of every button in every panel, including category and page
        /// buttons.
        /// </summary>
        private void AllDeSelect()
        {
            foreach (StackPanel SP in Master_Grid.Children)
            {
                foreach (Button button in SP.Children)
                {
                    button.SetIsSelected(false);
                }
            }
        }

        /// <summary>
        /// Handles a symbol click. The button's Image Tag, set by the fill routines, gives the
        /// symbol name. That name drives the history update and the lookup in m_clPointSymbols.
        /// </summary>
        private void button_Pointsymbol_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            // Only the clicked button remains selected, because SelectPointsymbol clears all
            // buttons first.
            SelectPointsymbol(button);
            Image image = (Image)button.Content;

            Symbol S = new Symbol();
            S.Name = (string)image.Tag;
            S.Picture = image.Source;

            // Linear search of the stored names to decide whether to add the name or move it.
            bool newEntry = true;
            foreach (string entry in Files.cl_LastSymbol.PointSymbol.Symbol)
            {
                if (entry == S.Name)
                {
                    newEntry = false;
                    break;//foreach
                }
            }
            // A new name is pushed to the front of the history and an existing one is moved to the
            // top, so the most recent choice always comes first.
            if (newEntry)
                Files.cl_LastSymbol.PointSymbol.Symbol.PushHard(S.Name); //An den Anfang anstellen 
            else//nach oben verschieben
                Files.cl_LastSymbol.PointSymbol.Symbol.PopToTop(S.Name); 
            
            // The history is written out on every click, to the target given by the program mode,
            // so it survives restarts.
            string strLog = string.Empty;
            Files.cl_LastSymbol.SerializeXML(m_eProgramm, ref strLog);

            // Reports the definition that m_clPointSymbols returns for the symbol name. Nothing is
            // reported when no callback is set.
            if (m_SymbolAuswahl != null)
                m_SymbolAuswahl(m_clPointSymbols.GetSymbolByButton(S.Name));
        }

        /// <summary>
        /// Clears the selection on all buttons in all panels, then selects the given one, so at
        /// most one button stays marked.
        /// </summary>
        private void SelectPointsymbol(Button button)
        {
            foreach (StackPanel SP in Master_Grid.Children)
            {
                foreach (Button button_allg in SP.Children)
                {
                    button_allg.SetIsSelected(false);
                }
            }
            button.SetIsSelected(true);
        }

        /// <summary>
        /// aktiviert/deaktiviert auswählbare Buttons bei Messung
        /// </summary>
        /// <param name="Aktiv"></param>
        public void Messung(bool Aktiv)
        {
            // Passing true disables every button in every panel, including the category and page
            // buttons, so no selection can be made. Passing false enables them all again.
            foreach (StackPanel SP in Master_Grid.Children)
            {
                foreach (Button button in SP.Children)
                {
                    button.IsEnabled = !Aktiv;
                }
            }
        }

        #endregion
    }
}
