using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using MideZo.Interfaces;
using MideZo.Utilities;
using OBMENO_Baugrube.Source;
using static BrilaZa.Source.Assistenten.BrilaZa_Assistenten_Utility;

namespace BrilaZa.Source.Assistenten
{
    /// <summary>
    /// Sub-step of an assistant: the user picks one of the trade's terrain models; it is loaded and
    /// handed to the assistant through the given callback. Cancel reports Completed = false.
    /// </summary>
    public class BrilaZa_Assistent_DGMChooseVM : BrilaZa_ViewmodelBase
    {
        private readonly IVdContainer _vdContainer;
        private readonly Func<IDGMWrapper, Task> _dgmChosen;
        private readonly string _csAssistent;
        private DGM _selectedDGM;

        public BrilaZa_Assistent_DGMChooseVM(IVdContainer vdContainer, Func<IDGMWrapper, Task> dgmChosen, BrilaZa_Arbeiten clParentPage, string csAssistent)
        {
            _vdContainer = vdContainer;
            _dgmChosen = dgmChosen;
            _csAssistent = csAssistent;

            DGMs = new ObservableCollection<DGM>();
            foreach (string file in CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGMs())
                DGMs.Add(new DGM(file));
        }

        public ObservableCollection<DGM> DGMs { get; }

        public DGM SelectedDGM
        {
            get { return _selectedDGM; }
            set
            {
                if (value != _selectedDGM)
                {
                    _selectedDGM = value;
                    NotifyPropertyChanged(nameof(SelectedDGM));
                    CommandManager.InvalidateRequerySuggested();
                }
            }
        }

        public string Text_DGMWaehlen { get { return App.Translate("Baugrube_DGMWaehlen", "DGM wählen"); } }

        public ICommand OkCommand => new BrilaZa_RelayCommand(param => OkCommand_Execute(), param => SelectedDGM != null);
        public ICommand CancelCommand => new BrilaZa_RelayCommand(param => OnCompleted(new CompletedEventArgs { Completed = false }));

        /// <summary>
        /// The model is loaded from its file into the assistant's own temp folder; a file that
        /// cannot be loaded leaves the step open.
        /// </summary>
        private async void OkCommand_Execute()
        {
            string csTempDir = Path.Combine(CL_OBMENO_Pilot_Global.Geo_FolderPath_Temp, _csAssistent);
            Directory.CreateDirectory(csTempDir);

            IDGMWrapper dgmWrapper = new DGMWrapper(_vdContainer._vdDocument, csTempDir);
            if (!dgmWrapper.LoadFromFile(SelectedDGM.FilePath))
                return;
            // The pit's helper and topsoil surfaces load the chosen model again from this path.
            dgmWrapper.FilePath = SelectedDGM.FilePath;

            await _dgmChosen(dgmWrapper);
        }

        public event EventHandler<CompletedEventArgs> CompletedEvent;
        protected virtual void OnCompleted(CompletedEventArgs e)
        {
            CompletedEvent?.Invoke(this, e);
        }
    }
}
