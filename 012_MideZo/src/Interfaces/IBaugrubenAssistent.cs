/*
 * Contract for a Baugrube assistant built around ActualBaugrube and InitForm. It sets the initial
 * figure and draws form, workspace, slope head, model, slope and the estimated or loaded upper,
 * humus, lower and form DGMs. It also checks humus depth and coverage against a wrapper, computes
 * volumes, and exports the protocol, REB22 files and the Baugrube. FormDefined, ModelCompleted and
 * BaugrubeCompleted report how far it has got.
 */
using MideZo.Data;
using VectorDraw.Professional.vdPrimaries;

namespace MideZo.Interfaces
{
    public interface IBaugrubenAssistent
    {
        IBaugrube ActualBaugrube { get; }
        vdFigure InitForm { get; }
        bool FormDefined { get; }
        bool ModelCompleted { get; }
        bool BaugrubeCompleted { get; }

        bool SetInitForm(vdFigure figure);
        void DrawGrubenForm(double baseHeight);
        void UpdateGrubenForm(double baseHeight);
        void DrawWorkspace(double offset);
        void DrawBoeschungsKopf(SlopeAngle slopeAngle, double depth);
        void DrawModel(double offset, SlopeAngle slopeAngle, double depth);
        void RedrawModel(double offset, SlopeAngle slopeAngle, double depth, double baseHeight);
        void DrawEstimatedUpperDGM();
        bool CheckHumusDepth(IDGMWrapper dgmWrapper, double humusDepth);
        /// <summary>
        /// The nullable result leaves room for a third answer besides covered and not covered.
        /// </summary>
        bool? IsBaugrubeCovered(IDGMWrapper dgmWrapper);
        void SetUpperDGM(IDGMWrapper dgmWrapper, double baseHeight, SlopeAngle slopeAngle);
        void DrawBoeschung(SlopeAngle slopeAngle);
        void DrawEstimatedHumusDGM(double depth, double humusDepth);
        void DrawHumusDGM(double humusDepth);
        void DrawLowerDGM();
        void DrawFormDGM();
        void DrawEstimatedBaugrube(double depth, SlopeAngle slopeAngle, double humusDepth);
        void DrawBaugrube(IDGMWrapper dgmWrapper, SlopeAngle slopeAngle, double humusDepth);
        void DeleteInitForm();
        void DeleteModel();
        void DeleteBaugrube();
        bool CalculateVolumes();
        /// <summary>
        /// Takes baustelle, gewerk and an EExportOptions value directly, where IVolumenAssistent
        /// uses its NameSide and NameCraft properties.
        /// </summary>
        bool CreatePDFProtocol(string baustelle, string gewerk, EExportOptions eExportOptions);
        bool CopyREB22Files(string dir);
        bool CopyPDFProtocol(string dir);
        bool ExportBaugrube(string dir, EExportOptions exportOptions);
    }
}
