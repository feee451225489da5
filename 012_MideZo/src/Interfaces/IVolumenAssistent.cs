/*
 * Contract implemented by VolumenAssistent: settings, layer names and the latest VolumenInfo, the
 * two compared terrain models and an optional clipping ring. It covers the full and repeat volume
 * calculations, grid zoom, and creating and copying the PDF protocol and REB22 files. Name is
 * read-only here. The empty-string path defaults apply to calls made through this interface.
 */
using MideZo.Data;
using VectorDraw.Professional.vdObjects;
using System.Collections.Generic;
using VectorDraw.Geometry;

namespace MideZo.Interfaces
{
    public interface IVolumenAssistent
    {
        string NameSide { get; set; }
        string NameCraft { get; set; }
        string Name { get; }
        IDGMWrapper PlannedDGM { get; }
        IDGMWrapper ActualDGM { get; }

        VolumenSettings VolumenSettings { get; }
        VolumenInfo Info { get; }
        VolumenLayers Layers { get; }
        bool RingDefined { get; }
        vdDocument Document { get; }

        void ChangeDGMVisibility(string name, bool on);
        List<DgmVisibility> GetAllDGMs();
        void GridZoom();
        bool GridZoomCanExecute();

        bool SetRing(gPoints points);
        void DeleteRing();

        void CalculateVolumes(string plannedName, string actualName, string plannedPath = "", string actualPath = "");
        bool RecalculateVolumes();

        void Clear();

        bool CreatePDFProtocol();
        bool CopyREB22Files(string dir);
        bool CopyPDFProtocol(string dir);
    }
}
