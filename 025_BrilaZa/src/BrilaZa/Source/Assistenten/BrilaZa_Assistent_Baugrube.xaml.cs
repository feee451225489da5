/*
 * Code-behind for the Baugrube assistant control. Nearly all of its work goes to a
 * BrilaZa_Assistent_BaugrubeVM that it looks up as the resource "baugrubevm". The constructor
 * initializes that view model with the drawing document and the parent work page. It then handles
 * the view model's completion and message-box requests, and answers message-box requests with a
 * WPF MessageBox. Properties set from outside write straight through to the view model, or, for
 * SelectionCanOK and FormCanOK, to the matching child view models in its SelectedViewModel.
 * LoadDGM and UnloadDGM draw a DGM file chosen from DGMs onto a temporary layer and remove that
 * layer again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using aldenor.DGM_VD;
using aldenor.VDRAW;
using MideZo.Data;
using MideZo.Interfaces;
using static BrilaZa.Source.Assistenten.BrilaZa_Assistenten_Utility;
using VectorDraw;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using static VectorDraw.Professional.vdObjects.vdDocument;
using Control = System.Windows.Controls.Control;

namespace BrilaZa.Source.Assistenten
{
    public partial class Baugrube : UserControl
    {
        /// <summary>
        /// Looked up on every access, so all members use whichever instance the resource holds at
        /// that moment; TryFindResource returns null when the key cannot be found.
        /// </summary>
        private BrilaZa_Assistent_BaugrubeVM Viewmodel { get => (BrilaZa_Assistent_BaugrubeVM)TryFindResource("baugrubevm"); }

        public Baugrube(vdDocument document, BrilaZa_Arbeiten clParentPage)
        {

            // Runs before Viewmodel is used so that the control's XAML, including its resources,
            // is loaded first.
            InitializeComponent();

            Viewmodel.Init(document, clParentPage);

            // These handlers are attached after Init, so any event raised during Init does not
            // reach them.
            Viewmodel.CompletedEvent += Viewmodel_CompletedEvent;
            Viewmodel.MessageboxEvent += Viewmodel_MessageboxEvent;
        }

        private void Viewmodel_MessageboxEvent(object sender, MessageboxEventArgs e)
        {
            var text = e.Text;
            var title = e.Title;
            var button = e.Button;
            var icon = e.Icon;

            // The answer goes back into the event args, so the view model can read the user's
            // choice right after raising the event; MessageBoxResult.Yes is passed as the default
            // result.
            e.Result = MessageBox.Show(text, title, button, icon, MessageBoxResult.Yes);
        }

        /// <summary>
        /// The assistant has ended (OK after saving, or cancel): the work page shows its main menu
        /// again.
        /// </summary>
        private void Viewmodel_CompletedEvent(object sender, EventArgs e)
        {
            Viewmodel.m_clParentPage.Menue(this, EventArgs.Empty);
        }

        private void CbxAngleType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var index = ((ComboBox)e.OriginalSource).SelectedIndex;
            var eAngle = (EAngle)index;

            var rule = new IntRangeRule();
            switch (eAngle)
            { 
                case EAngle.Grad:
                    rule.Min = 1;
                    rule.Max = 90;
                    break;
                case EAngle.Gon:
                    rule.Min = 1;
                    rule.Max = 100;
                    break;
                case EAngle.Percentage:
                    rule.Min = 1;
                    rule.Max = int.MaxValue;
                    break;
                case EAngle.Ratio:
                    rule.Min = 1;
                    rule.Max = int.MaxValue;
                    break;
                case EAngle.ReverseRatio:
                    rule.Min = 1;
                    rule.Max = int.MaxValue;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void CbxDXFExportType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The combobox index is cast straight to EExportOptions, so the item order in the
            // combobox must follow the enum's declaration order.
            var index = ((ComboBox)e.OriginalSource).SelectedIndex;
            var eExportOptions = (EExportOptions)index;

            Viewmodel.ExportOptions = eExportOptions;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Viewmodel?.Loaded();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            Viewmodel?.Unloaded();
        }

        /// <summary>
        /// The planned and measured reference heights are stored only on the view model; these
        /// properties pass them through for callers that hold the control.
        /// </summary>
        public double Ref_Height
        {
            get => Viewmodel.PlannedHeight;
            set => Viewmodel.PlannedHeight = value;
        }

        public double Ref_Height_Measurement
        {
            get => Viewmodel.MeasuredHeight;
            set => Viewmodel.MeasuredHeight = value;
        }

        public List<string> DGMs { get; set; }

        /// <summary>
        /// Returns the first entry of DGMs that contains name, where that first occurrence ends no
        /// more than five characters before the end of the path; returns null if no entry matches.
        /// Example: for "D:\x\Site1.dgm" (length 14) and name "Site1", IndexOf gives 5 and the name
        /// ends at 10, which is not below 14 - 5 = 9, so the path is returned. If the name's first
        /// occurrence lies further left, for example in a folder part, the entry is skipped.
        /// </summary>
        private string GetFullPath(string name)
        {
            foreach (var path in DGMs)
            {
                var index = path.IndexOf(name);

                if (index < 0) continue;

                if (index + name.Length < path.Length - 5) continue;
                return path;
            }

            return null;
        }

        /// <summary>
        /// Returns false without touching the view model when the name has no matching path or the
        /// file does not exist. On success, a new CL_dorvoVioRAW replaces the view model's
        /// m_clDorvoVio and loads the file. It then draws the data onto m_csLayerDGMTmp1 in the
        /// user configuration's Color_DGM_1, and that layer is frozen.
        /// </summary>
        public bool LoadDGM(string Name)
        {
            var path = GetFullPath(Name);

            if (path == null)
                return false;

            var dgmFile = new FileInfo(path);
            
            if (!dgmFile.Exists)
                return false;

            Viewmodel.m_clDorvoVio = new CL_dorvoVioRAW(Viewmodel.m_clParentPage.m_clDgmApp, Viewmodel._vdContainer._vdDocument);
            Viewmodel.m_clDorvoVio.LoadKomplett(path, false);
            Viewmodel.m_clDorvoVio.DrawAsPNetz(CL_OBMENO_Pilot_Global.m_clUserConfig.Color_DGM_1.GetColor, 125, Viewmodel.m_csLayerDGMTmp1);

            CL_aldenorVDRAW.LayerFreeze(Viewmodel.m_csLayerDGMTmp1, true, Viewmodel._vdContainer._vdDocument);

            return true;
        }

        /// <summary>
        /// Counterpart of LoadDGM: it clears every entity from the temporary DGM layer and then
        /// removes the layer itself; m_clDorvoVio is left as it is.
        /// </summary>
        public void UnloadDGM()
        {
            CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(Viewmodel.m_csLayerDGMTmp1, Viewmodel._vdContainer._vdDocument);
            CL_aldenorVDRAW.DeleteLayer(Viewmodel.m_csLayerDGMTmp1, Viewmodel._vdContainer._vdDocument);
        }

        public vdPolyline Polyline { get => Viewmodel.Polyline; set => Viewmodel.Polyline = value; }

        public vdCircle Circle { get => Viewmodel.Circle; set => Viewmodel.Circle = value; }

        /// <summary>
        /// Write-only. It pushes the value into Selected on each
        /// BrilaZa_Assistent_BaugrubenSelectVM in SelectedViewModel, and Selected is what enables
        /// that step's OK command. Because the comparison uses the exact type, derived types are
        /// not matched.
        /// </summary>
        public bool SelectionCanOK { set 
            {
                foreach (object o in Viewmodel.SelectedViewModel)
                {
                    Type type = o.GetType();
                    if (type == typeof(BrilaZa_Assistent_BaugrubenSelectVM))
                        ((BrilaZa_Assistent_BaugrubenSelectVM)o).Selected = value;
                }
            }
        }

        /// <summary>
        /// Same pattern for the form step: the value goes into IsPolyline, which that view model's
        /// OK command uses as its CanExecute.
        /// </summary>
        public bool FormCanOK
        {
            set
            {
                foreach (object o in Viewmodel.SelectedViewModel)
                {
                    Type type = o.GetType();
                    if (type == typeof(BrilaZa_Assistent_BaugrubenFormVM))
                        ((BrilaZa_Assistent_BaugrubenFormVM)o).IsPolyline = value;
                }
            }
        }
    }

    /// <summary>
    /// Plain holder for a lower and an upper integer bound, filled per angle unit in
    /// CbxAngleType_SelectionChanged.
    /// </summary>
    public class IntRangeRule
    {
        public int Min;
        public int Max;

        public IntRangeRule()
        {
        }
    }
}
