/*
 * Viewmodel for the height check panel. Its commands let the user type a manual height on the
 * number keypad or go back. Both commands act on the parent work page, which must be set through
 * ParentPage before either one runs. TabControl_SelectedItem and Height_Manual are read by the
 * panel's ReferenceHeight to pick the reference value.
 */
using obmeno.PaL;
using obmeno.Geo;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using BrilaZa.Source.Dialoge;
using BrilaZa.Source;

using VectorDraw.Geometry;
using System.Data;
using OBMENOMessageBoxen;
using System.Security.Policy;
using aldenor.GEO;


namespace obmeno.Geo.Source.Dialoge.CheckHeight
{
    public class CheckHeight_Model : BrilaZa.Source.BrilaZa_ViewmodelBase
    {

        #region "Buttons"

        /// <summary>
        /// Each read builds a new command object; running it opens the keypad for Height_Manual.
        /// </summary>
        public ICommand Height_Manual_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.OnHeight()); }
        }

        /// <summary>
        /// Also rebuilt on every read; it runs OnBack.
        /// </summary>
        public ICommand Zurueck_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.OnBack()); }
        }

        #endregion



        #region "Public Funtions"

        public void Init(global::VectorDraw.Professional.vdObjects.vdDocument _vdDokument)
        {

        }

        #endregion



        #region "Private Funktion"


        /// <summary>
        /// Hides the measure button first, then navigates the parent's menu frame back one page.
        /// </summary>
        private void OnBack()
        {
            ParentPage.SetMessureBTNState(BrilaZa.eMessButtonState.NotVisible);
            ParentPage.frame_menue.NavigationService.GoBack();
        }

        /// <summary>
        /// The keypad opens with the current Height_Manual. Once it returns, the measure button
        /// turns green, even if the value did not change.
        /// </summary>
        private void OnHeight()
        {
            Height_Manual = OBMENO_Number_Keyboard.GetDouble(Height_Manual, false, true);
            ParentPage.SetMessureBTNState(BrilaZa.eMessButtonState.Green);
        }

        #endregion



        #region "Properties"



        public string Text_Height
        {
            get
            {
                // Translated through App.Translate on every read, passing the key and a German
                // default label.
                return BrilaZa.App.Translate("CheckHeight_Height", "Höhe:");
            }
        }


        /// <summary>
        /// Each setter in this region stores the value and raises a change notification only when
        /// it differs from the stored one.
        /// </summary>
        private string _Txt_Titel = "Höhen überprüfung";
        public string Txt_Titel
        {
            get
            {
                return _Txt_Titel;
            }
            set
            {
                if (value != _Txt_Titel)
                {
                    _Txt_Titel = value;
                    this.NotifyPropertyChanged("Txt_Titel");
                }
            }
        }

        /// <summary>
        /// Stays null until a tab is selected; ReferenceHeight reads its Tag.
        /// </summary>
        TabItem _TabControl_SelectedItem = null; 
        public TabItem TabControl_SelectedItem
        {
            get
            {
                return _TabControl_SelectedItem;
            }
            set
            {
                if (_TabControl_SelectedItem != value)
                {
                    _TabControl_SelectedItem = value;
                    this.NotifyPropertyChanged("TabControl_SelectedItem");
                }
            }
        }

        private int _Control_Width = 310;
        public int Control_Width
        {
            get
            {
                return _Control_Width;
            }
            set
            {
                if (_Control_Width != value)
                {
                    _Control_Width = value;
                    this.NotifyPropertyChanged("Control_Width");
                }
            }
        }



        /// <summary>
        /// Starts at 0.0 and is replaced by each keypad entry in OnHeight.
        /// </summary>
        private double _Height_Manual = 0.0;
        public double Height_Manual
        {
            get
            {
                return _Height_Manual;
            }
            set
            {
                if (value != _Height_Manual)
                {
                    _Height_Manual = value;
                    this.NotifyPropertyChanged("Height_Manual");
                }
            }
        }

        /// <summary>
        /// Raises no change notification; the UC_CheckHeight constructor sets it right after Init.
        /// </summary>
        private BrilaZa.BrilaZa_Arbeiten _ParentPage;
        public BrilaZa.BrilaZa_Arbeiten ParentPage
        {
            get
            {
                return _ParentPage;
            }
            set
            {
                _ParentPage = value;
            }
        }



        #endregion
    }
}
