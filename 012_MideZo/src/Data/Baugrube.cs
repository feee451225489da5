/*
 * Holds one Baugrube's name, estimation flag, layer names, geometry, input values and computed
 * volumes; SetDefaultLayers rebuilds the layer names from Name.
 */
using System;
using MideZo.Interfaces;

namespace MideZo.Data
{
    public class Baugrube : IBaugrube
    {
        public Baugrube()
        {
            // Name is still null here, so each layer name gets only its fixed part, e.g. "_Temp";
            // call SetDefaultLayers after setting Name.
            Layers = new BaugrubeLayers(Name);
            Geometry = new BaugrubeGeometry();
            Info = new BaugrubeInfo();
            Volumes = new BaugrubeVolumes();
        }

        public string Name { get; set; }

        public bool Estimated { get; set; }

        public BaugrubeLayers Layers { get; private set; }

        public BaugrubeGeometry Geometry { get; set; }

        public BaugrubeInfo Info { get; }

        public BaugrubeVolumes Volumes { get; }

        public void SetDefaultLayers()
        {
            if (string.IsNullOrEmpty(Name))
            {
                Name = $"{DateTime.Now:yyyy-MM-dd_HH-mm_ss}";
            }
            Layers = new BaugrubeLayers(Name);
        }
    }
}
