/*
 * Drives the line bundle tool. It draws parallel copies of a 3D polyline as a preview on the
 * temporary layer "Temp_LineBundel", and on Ok saves them as lines of the work page. Init stores
 * the document, source line, symbol and page. After that, every change of spacing, height, count,
 * side or direction calls Calc_Line, which clears the temporary layer and redraws all copies.
 * Measuring hands capture to the work page, and NoMeasure and Measure_CanExecute stay false,
 * keeping Ok and the minus button disabled. Set_MeasurePoint takes a measured point, derives
 * Position and Height from it and clears that pending state.
 */
using obmeno.Geo;
using obmeno.PaL;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using BrilaZa.Source;

using VectorDraw.Geometry;
using BrilaZa.Source.Dialoge;
using aldenor.GEO;
using aldenor.VDRAW;
using aldenor;
using VectorDraw.Serialize;

namespace obmeno.Geo.Source.Dialoge.LineBundel
{
    public class LineBundel_VM : BrilaZa.Source.BrilaZa_ViewmodelBase
    {
        #region "Buttons"

        /// <summary>
        /// Clears the preview and ends the line menu's measuring flag; it does not navigate.
        /// </summary>
        public ICommand Zurueck_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.Back_Execute()); }
        }

        public ICommand Position_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.Position_Execute()); }
        }

        public ICommand Height_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.Height_Execute()); }
        }

        public ICommand ChangeSide_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.ChangeSide_Execute()); }
        }

        /// <summary>
        /// False from Measure_Execute until Set_MeasurePoint. Measure_Command has no can-execute
        /// delegate, so this is a separate bindable flag.
        /// </summary>
        private bool _Measure_CanExecute = true;
        public bool Measure_CanExecute
        {
            get { return _Measure_CanExecute; }
            set
            {
                if (_Measure_CanExecute != value)
                {
                    _Measure_CanExecute = value;
                    this.NotifyPropertyChanged("Measure_CanExecute");
                }
            }
        }
        public ICommand Measure_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.Measure_Execute()); }
        }

        /// <summary>
        /// Enabled only while Number is above 1 and no measurement is pending.
        /// </summary>
        public ICommand NumberMinus_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.NumberMinus_Execute(), param => this.NumberMinus_CanExecute()); }
        }

        public ICommand Number_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.Number_Execute()); }
        }

        public ICommand NumberPlus_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.NumberPlus_Execute()); }
        }

        /// <summary>
        /// Enabled when at least one offset is non-zero and no measurement is pending, which
        /// matches the early return in Calc_Line.
        /// </summary>
        public ICommand Ok_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.Ok_Execute(), param => this.Ok_CanExecute()); }
        }

        #endregion



        #region "Properties"

        /// <summary>
        /// German default labels; each can be replaced through its property, which notifies on
        /// change.
        /// </summary>
        private string _Text_Titel = "Linienbündel";
        private string _Text_Position = "Abstand Lage";
        private string _Text_Height = "Abstand Höhe";
        private string _Text_Down = "runter";
        private string _Text_Up = "rauf";
        private string _Text_Number = "Anzahl";
        private string _Text_Measure = "Abstand messen";
        private string _Text_Preview = "Vorschau erzeugen";
        private string _Text_Ok = "Speichern und Beenden";


        public string Text_Titel
        {
            get
            {
                return _Text_Titel;
            }
            set
            {
                if (value != _Text_Titel)
                {
                    _Text_Titel = value;
                    this.NotifyPropertyChanged("Text_Titel");
                }
            }
        }

        public string Text_Position
        {
            get
            {
                return _Text_Position;
            }
            set
            {
                if (value != _Text_Position)
                {
                    _Text_Position = value;
                    this.NotifyPropertyChanged("Text_Position");
                }
            }
        }

        public string Text_Height
        {
            get
            {
                return _Text_Height;
            }
            set
            {
                if (value != _Text_Height)
                {
                    _Text_Height = value;
                    this.NotifyPropertyChanged("Text_Height");
                }
            }
        }

        public string Text_Down
        {
            get
            {
                return _Text_Down;
            }
            set
            {
                if (value != _Text_Down)
                {
                    _Text_Down = value;
                    this.NotifyPropertyChanged("Text_Down");
                }
            }
        }

        public string Text_Up
        {
            get
            {
                return _Text_Up;
            }
            set
            {
                if (value != _Text_Up)
                {
                    _Text_Up = value;
                    this.NotifyPropertyChanged("Text_Up");
                }
            }
        }

        public string Text_Number
        {
            get
            {
                return _Text_Number;
            }
            set
            {
                if (value != _Text_Number)
                {
                    _Text_Number = value;
                    this.NotifyPropertyChanged("Text_Number");
                }
            }
        }

        public string Text_Measure
        {
            get
            {
                return _Text_Measure;
            }
            set
            {
                if (value != _Text_Measure)
                {
                    _Text_Measure = value;
                    this.NotifyPropertyChanged("Text_Measure");
                }
            }
        }

        public string Text_Preview
        {
            get
            {
                return _Text_Preview;
            }
            set
            {
                if (value != _Text_Preview)
                {
                    _Text_Preview = value;
                    this.NotifyPropertyChanged("Text_Preview");
                }
            }
        }

        public string Text_Ok
        {
            get
            {
                return _Text_Ok;
            }
            set
            {
                if (value != _Text_Ok)
                {
                    _Text_Ok = value;
                    this.NotifyPropertyChanged("Text_Ok");
                }
            }
        }



        /// <summary>
        /// Horizontal spacing between neighbouring copies; copy i (counting from 0) is offset by
        /// Position * (i + 1).
        /// </summary>
        private double _position = 0.0;
        public double Position
        {
            get
            {
                return _position;
            }
            set
            {
                if (value != _position)
                {
                    _position = value;
                    this.NotifyPropertyChanged("Position");
                }
            }
        }

        /// <summary>
        /// Vertical spacing per copy; Down flips its sign in Calc_Line.
        /// </summary>
        private double _height = 0.0;
        public double Height
        {
            get
            {
                return _height;
            }
            set
            {
                if (value != _height)
                {
                    _height = value;
                    this.NotifyPropertyChanged("Height");
                }
            }
        }

        /// <summary>
        /// Number of copies; the commands keep it at 1 or more, with no upper limit.
        /// </summary>
        private int _number = 1;
        public int Number
        {
            get
            {
                return _number;
            }
            set
            {
                if (value != _number)
                {
                    _number = value;
                    this.NotifyPropertyChanged("Number");
                }
            }
        }

        /// <summary>
        /// Unlike the other value setters, this one redraws the preview itself, but only when the
        /// value actually changes.
        /// </summary>
        private bool _Down = false;
        public bool Down
        {
            get
            {
                return _Down;
            }
            set
            {
                if (value != _Down)
                {
                    _Down = value;
                    this.NotifyPropertyChanged("Down");
                    Calc_Line();
                }
            }
        }

        /// <summary>
        /// True when no measurement is pending; it gates Ok and the minus button.
        /// </summary>
        private bool _NoMeasure = true;
        public bool NoMeasure
        {
            get
            {
                return _NoMeasure;
            }
            set
            {
                if (value != _NoMeasure)
                {
                    _NoMeasure = value;
                    this.NotifyPropertyChanged("NoMeasure");
                }
            }
        }

        #endregion



        /// <summary>
        /// Position, Height and Number are reset without a redraw, so no preview appears until a
        /// value changes. Down and the side choice keep their earlier values.
        /// </summary>
        public void Init(global::VectorDraw.Professional.vdObjects.vdDocument _vdDokument, PolyLine3D Line, CL_obmenoLineSymbol Symbol, BrilaZa.BrilaZa_Arbeiten clParentPage)
        {
            m_vdDokument = _vdDokument;
            m_clLine = Line;
            m_clSymbol = Symbol;
            m_clParentPage = clParentPage;

            Position = 0.0;
            Height = 0.0;
            Number = 1;
        }



        private void Back_Execute()
        {
            Clear_Line();
            m_clParentPage.m_clLinieMenu.Viewmodel.m_bMessungAktiv = false;
        }


        /// <summary>
        /// Opens the number keypad with the current value and redraws with the result.
        /// </summary>
        private void Position_Execute()
        {
            Position = OBMENO_Number_Keyboard.GetDouble(Position, false, true);
            Calc_Line();
        }
        private void Height_Execute()
        {
            Height = OBMENO_Number_Keyboard.GetDouble(Height, false, true);
            Calc_Line();
        }
        /// <summary>
        /// Toggles which side of the source line the copies go to, then redraws.
        /// </summary>
        private void ChangeSide_Execute()
        {
            m_bSideLeft = !m_bSideLeft;
            Calc_Line();
        }


        /// <summary>
        /// Starts a measurement: it blocks Ok and the minus button, sets the instruction text,
        /// loads the measuring time, opens the capture page and turns the measure button green. The
        /// result arrives through Set_MeasurePoint.
        /// </summary>
        private void Measure_Execute()
        {
            Measure_CanExecute = false;
            NoMeasure = false;

            m_clParentPage.SetAnweisung("Abstand messen");
            m_clParentPage.Command_Load_MeasuringTime(false);
            m_clParentPage.NavigateToAufnahme();

            m_clParentPage.SetMessureBTNState(BrilaZa.eMessButtonState.Green);
        }


        private bool NumberMinus_CanExecute()
        {
            return Number > 1 && NoMeasure;
        }
        /// <summary>
        /// The guard repeats the count check of NumberMinus_CanExecute, and the redraw runs even
        /// when Number stays at 1.
        /// </summary>
        private void NumberMinus_Execute()
        {
            if (Number > 1)
                Number--;

            Calc_Line();
        }

        private void Number_Execute()
        {
            // Keypad entries below 1 are raised to 1; for example, 0 or -3 gives one copy.
            Number = OBMENO_Number_Keyboard.GetInt(Number, false);
            if (Number < 1)
                Number = 1;
            Calc_Line();
        }

        /// <summary>
        /// No upper bound; each step adds one more copy further out.
        /// </summary>
        private void NumberPlus_Execute()
        {
            Number++;
            Calc_Line();
        }


        private bool Ok_CanExecute()
        {
            return (Height != 0 || Position != 0) && NoMeasure;
        }

        /// <summary>
        /// Calc_Line(true) clears the layer again itself, then draws the copies once more and saves
        /// each as a line.
        /// </summary>
        private void Ok_Execute()
        {
            Clear_Line();
            Calc_Line(true);
        }



        /// <summary>
        /// Set by Init and used by Calc_Line and the commands without null checks, so Init must run
        /// first.
        /// </summary>
        private BrilaZa.BrilaZa_Arbeiten m_clParentPage = null;
        private global::VectorDraw.Professional.vdObjects.vdDocument m_vdDokument = null;
        private PolyLine3D m_clLine = null;
        private CL_obmenoLineSymbol m_clSymbol = null;

        /// <summary>
        /// Preview layer; Clear_Line deletes it together with all its entities.
        /// </summary>
        private string m_csLineBundel = "Temp_LineBundel";
        /// <summary>
        /// False by default; passed as m_bDoLinksVomPolygon to the offset routine.
        /// </summary>
        private bool m_bSideLeft = false;

        /// <summary>
        /// Removes the entities first, then the layer itself, so each redraw starts from an empty
        /// layer.
        /// </summary>
        private void Clear_Line()
        {
            aldenor.VDRAW.CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(m_csLineBundel, m_vdDokument);
            aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(m_csLineBundel, m_vdDokument);
        }

        /// <summary>
        /// Builds one offset copy per step. For example, Position 2, Height 0.5 and Number 3 give
        /// horizontal offsets 2, 4 and 6 and vertical offsets 0.5, 1.0 and 1.5, or -0.5, -1.0 and
        /// -1.5 with Down set. With Save true, each copy is also stored as a line.
        /// </summary>
        private void Calc_Line(bool Save = false)
        {
            Clear_Line();

            // With both distances zero nothing is drawn, and the old preview is already cleared.
            if (Height == 0 && Position == 0)
                return;

            PolyLine3D PolyNew = null;

            for (int i = 0; i < Number; i++)
            {
                CL_aldenorPolyOffsetParameter LinieOffsetParameter = new CL_aldenorPolyOffsetParameter();
                LinieOffsetParameter.m_bDoLinksVomPolygon = m_bSideLeft;
                LinieOffsetParameter.m_dHorizDist = Position * (i + 1);
                LinieOffsetParameter.m_dVertDist = Height * (i + 1);
                // Down flips the sign of the vertical offset; for example, Height 0.5 with i = 1
                // gives -1.0.
                LinieOffsetParameter.m_dVertDist = Down ? LinieOffsetParameter.m_dVertDist * -1 : LinieOffsetParameter.m_dVertDist; 
                LinieOffsetParameter.m_clPoly = m_clLine;
                // The symbol's width serves as both pen width and line scale, and its ARGB colour
                // is mapped to a colour index of the document.
                LinieOffsetParameter.m_dPenWidth = m_clSymbol.Width;
                LinieOffsetParameter.m_nColorIndex = aldenor.VDRAW.CL_aldenorVDRAW.ColorArgbToIndex(m_vdDokument, m_clSymbol.aldenorColor.Argb);
                LinieOffsetParameter.m_csLineStyle = m_clSymbol.Linetype;
                LinieOffsetParameter.m_dLineScale = m_clSymbol.Width;
                LinieOffsetParameter.m_bAutoHighlight = false;
                LinieOffsetParameter.m_csLayer = m_csLineBundel;

                LinieOffsetParameter.m_eAusduennen = CL_aldenorPolyOffsetParameter.eAusduennen.None;

                // A zero distance is replaced by 0.0001. For example, Position 0 with Height 1
                // still passes a horizontal offset of 0.0001 for each copy.
                LinieOffsetParameter.m_dHorizDist = LinieOffsetParameter.m_dHorizDist == 0 ? 0.0001 : LinieOffsetParameter.m_dHorizDist;
                LinieOffsetParameter.m_dVertDist = LinieOffsetParameter.m_dVertDist == 0 ? 0.0001 : LinieOffsetParameter.m_dVertDist;

                // Creates the offset copy on the temporary layer, returns its handle and puts the
                // new polyline in PolyNew.
                global::VectorDraw.Professional.vdObjects.vdHandle hEnt = PaL.VDTools.CL_obmenoVDRAW.CreatePoly3DOffset(m_vdDokument, LinieOffsetParameter, out PolyNew, new CL_aldenorXData());

                // The new preview entity is shown without highlighting.
                aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(m_clParentPage.m_vd_Frame.m_vd_Dokument, hEnt, false);

                if (Save)
                {
                    // The saved line takes colour, linetype and width from the symbol, and layer,
                    // code and description from the line menu's labels. Its closed flag follows
                    // the new polyline.
                    CL_obmenoLine clOBMENOLine = new CL_obmenoLine();
                    clOBMENOLine.Polyline = PolyNew;
                    clOBMENOLine.Attributes.aldenorColor = m_clSymbol.aldenorColor;
                    ((CL_PaL_BaseAttributes)clOBMENOLine.Attributes).Symbol = m_clSymbol.Linetype;
                    clOBMENOLine.Attributes.Width = m_clSymbol.Width;
                    ((CL_PaL_BaseAttributes)clOBMENOLine.Attributes).Layername = m_clParentPage.m_clLinieMenu.Viewmodel.lbl_Layer;
                    ((CL_PaL_BaseAttributes)clOBMENOLine.Attributes).Code = m_clParentPage.m_clLinieMenu.Viewmodel.lbl_Code;
                    ((CL_PaL_BaseAttributes)clOBMENOLine.Attributes).Description = m_clParentPage.m_clLinieMenu.Viewmodel.lbl_Beschreibung;
                    clOBMENOLine.Attributes.Closed = PolyNew.Closed;
                    clOBMENOLine.Draw(m_clParentPage.m_vd_Frame.m_vd_Dokument, "OBMENO-GEO", "PaL");

                    if (clOBMENOLine != null)
                    {
                        // While m_bDGMaufnahme is set, the page's m_nAktDgmKey is added to the
                        // line's dedicated DGM keys.
                        if (m_clParentPage.m_bDGMaufnahme)
                            clOBMENOLine.KeysOfDedicatedDgms.Add(m_clParentPage.m_nAktDgmKey);

                        clOBMENOLine.UpdateLineDescription(m_clParentPage.m_vd_Frame.m_vd_Dokument);

                        // Adds the line to the page's collection and saves it; the document's last
                        // entity is then shown without highlight.
                        m_clParentPage.m_clPointsAndLines.AddAndSave(clOBMENOLine);

                        global::VectorDraw.Professional.vdObjects.vdHandle handle_Polyline = aldenor.VDRAW.CL_aldenorVDRAW.HandleOfLastEntity(m_clParentPage.m_vd_Frame.m_vd_Dokument);

                        if (handle_Polyline != null)
                            aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(m_clParentPage.m_vd_Frame.m_vd_Dokument, handle_Polyline, false);
                    }
                }
            }

            if (Save)
            {
                // Removes the preview copies made in this pass, redraws the page's document and
                // ends the line menu's measuring flag.
                Clear_Line();

                m_clParentPage.m_vd_Frame.m_vd_Dokument.Redraw(false);

                m_clParentPage.m_clLinieMenu.Viewmodel.m_bMessungAktiv = false;
            }

        }




        #region HandleMeasurePoint

        /// <summary>
        /// Position becomes the 2D distance from the point to the source line, and SchnittPunkt the
        /// matching point on that line.
        /// </summary>
        public void Set_MeasurePoint(Point3D Point)
        {
            Point3D SchnittPunkt = null;
            int LineId = 0;
            bool filteroutsideline = false;
            Position = m_clLine.Distance2D_EX(Point, ref SchnittPunkt, out LineId, out filteroutsideline);

            // A negative difference is stored as its absolute value with Down set. Otherwise Down
            // is cleared, so each measurement sets its own direction.
            Height = Point.Z - SchnittPunkt.Z;
            // For example, a point at Z 98.5 against a line point at Z 100.0 gives -1.5, so Down
            // is set and Height becomes 1.5; Z 102.3 gives Height 2.3 with Down cleared.
            if(Height < 0)
            {
                // Setting Down here redraws once with the still-negative Height; the Calc_Line
                // call below replaces that preview.
                Down = true;
                Height = Math.Abs(Height);
            }
            else
                Down = false;

            Calc_Line();

            // Ends the pending measurement, which re-enables Ok and the minus button.
            Measure_CanExecute = true;
            NoMeasure = true;
        }

        #endregion
    }
}
