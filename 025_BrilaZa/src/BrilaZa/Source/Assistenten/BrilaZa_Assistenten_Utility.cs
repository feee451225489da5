using System;
using System.Windows;
using aldenor.VDRAW;
using VectorDraw.Professional.vdObjects;

namespace BrilaZa.Source.Assistenten
{
    /// <summary>
    /// Helpers shared by the assistants (volume, pit, keyboard): the completion event arguments and
    /// the target folder dialog.
    /// </summary>
    public static class BrilaZa_Assistenten_Utility
    {
        /// <summary>
        /// Raised by a view model when its step ends; Completed is true on OK, false on cancel.
        /// </summary>
        public class CompletedEventArgs : EventArgs
        {
            public bool Completed { get; set; }
        }

        /// <summary>
        /// Lets the user pick a folder; an empty start folder falls back to the last working
        /// folder. Returns string.Empty when the dialog is cancelled.
        /// </summary>
        public static string OpenFolder(string csStartDir)
        {
            var dialog = new MelneRen.Transfer();
            dialog.LoadSave = MelneRen.DialogType.Export;
            dialog.GetOnlyDirectory = true;
            dialog.InitialDirectory = string.IsNullOrEmpty(csStartDir) ? BrilaZa_Start.m_WorkingDir : csStartDir;
            dialog.ShowFiles = false;
            dialog.PreviewWindow = false;
            dialog.ShowDialog();
            if (dialog.DialogResult == true)
            {
                BrilaZa_Start.m_WorkingDir = dialog.SelectedPath;
                return dialog.SelectedPath;
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// A message box request from a view model: the view shows it and writes the answer into
    /// Result.
    /// </summary>
    public class MessageboxEventArgs : EventArgs
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public MessageBoxButton Button { get; set; }
        public MessageBoxImage Icon { get; set; }
        public MessageBoxResult Result { get; set; }
    }

    /// <summary>
    /// The drawing an assistant works on, with the few drawing actions the view models call.
    /// </summary>
    public class IVdContainer
    {
        public vdDocument _vdDocument;

        public void Redraw(bool bForce = false)
        {
            _vdDocument?.Redraw(bForce);
        }

        /// <summary>
        /// Ends a running user pick (perimeter, selection) in the drawing.
        /// </summary>
        public void Cancel(bool bRedraw)
        {
            _vdDocument.CommandAction.Cancel();
            if (bRedraw)
                Redraw(true);
        }

        public void AddNewLayer(string csLayer)
        {
            CL_aldenorVDRAW.AddNewLayer(csLayer, _vdDocument);
        }

        /// <summary>
        /// Removes the layer; with bEntities its entities are deleted first.
        /// </summary>
        public void DeleteLayer(string csLayer, bool bEntities)
        {
            if (bEntities)
                CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(csLayer, _vdDocument);
            CL_aldenorVDRAW.DeleteLayer(csLayer, _vdDocument);
        }
    }
}
