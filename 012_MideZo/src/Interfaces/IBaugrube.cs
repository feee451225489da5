/*
 * Contract for a named Baugrube with layers, geometry, info and volumes; only Name, Estimated and
 * Geometry are settable.
 */
using MideZo.Data;

namespace MideZo.Interfaces
{
    public interface IBaugrube
    {
        string Name { get; set; }
        bool Estimated { get; set; }
        BaugrubeLayers Layers { get; }
        BaugrubeGeometry Geometry { get; set; }
        BaugrubeInfo Info { get; }
        BaugrubeVolumes Volumes { get; }
        void SetDefaultLayers();
    }
}
