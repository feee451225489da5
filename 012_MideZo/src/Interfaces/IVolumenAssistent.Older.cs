/*
 * Declares the contract for a volume workflow over two DGM wrappers, planned and actual:
 * visibility control, a ring set from points, volume calculation and recalculation, clearing, and
 * PDF protocol and file export.
 */
using aldenor.GEO;
using MideZo.Data;
using System.Collections.Generic;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;

namespace MideZo.Interfaces
{ 
    public interface IVolumenAssistent
    {
        string NameSide { get; set; }
        string NameCraft { get; set; }
        IDGMWrapper PlannedDGM { get; }
        IDGMWrapper ActualDGM { get; }
        VolumenSettings VolumenSettings { get; }
        VolumenInfo Info { get; }
        VolumenLayers Layers { get; }
        bool RingDefined { get; }

        void ChangeDGMVisibility(string name, bool on);
        List<DgmVisibility> GetAllDGMs();
        void GridZoom();
        bool SetRing(gPoints points);
        void DeleteRing();
        /// <summary>
        /// Both full paths default to empty strings, so callers may pass only the two names.
        /// </summary>
        void CalculateVolumes(string plannedName, string actualName, string plannedFullPath = "", string actualFullPath = "");
        void RecalculateVolumes();
        void Clear();
        bool CreatePDFProtocol();
        bool CopyREB22Files(string dir);
        bool CopyPDFProtocol(string dir);
    }
}
