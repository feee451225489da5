/*
 * Holds the settings for building and showing one DGM: name, selection, border edge, layer names,
 * display switches, colour bands and figure type filters. SetDefaultLayers and
 * SetDefaultContourLinesLayer do nothing until Name is set; SetGradientLayers builds the bands and
 * MoveGradientLayers shifts them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

namespace MideZo.Data
{
    public class DgmInfo
    {
        public DgmInfo()
        {
            // Both filters come from the shared Specifications instance, so border edges may only
            // be lines or polylines.
            BorderEdgeSpec = Specifications.Instance.LineObjects;
            DgmInputObjects = Specifications.Instance.DgmInputObjects;
            Layers = new DgmLayers();
        }

        private string _name;

        public string Name
        {
            get => _name;
            // Null or empty becomes a timestamp, so after any assignment Name is never empty.
            set => _name = string.IsNullOrEmpty(value) ? $"{DateTime.Now:yyyy-MM-dd_HH-mm_ss}" : value;
        }

        public vdSelection Selection;

        public vdFigure BorderEdge;

        public DgmLayers Layers;

        public double ScaleFactor = 1;

        public bool ShowBreakingEdge;

        public bool ShowBorderEdge;

        public Color MeshColor;

        public bool ShowGradientColor;

        public IEnumerable<GradientLayer> GradientLayers;

        public bool ShowPoints;

        public string PointPath;

        public TypeSpecification BorderEdgeSpec;

        public TypeSpecification DgmInputObjects;

        public void SetDefaultLayers()
        {
            if (!string.IsNullOrEmpty(_name))
            {
                Layers = new DgmLayers(_name);
            }
        }

        public void SetDefaultContourLinesLayer()
        {
            if (!string.IsNullOrEmpty(_name))
            {
                Layers.SetDefaultContourLinesLayer(_name);
            }
        }

        public void SetGradientLayers(ElevatedGradientColors elevatedGradientColors)
        {
            GradientLayers = new List<GradientLayer>();
            // Needs at least two elevations; the gap between the first two is the width of every
            // band. E.g. elevations 100, 102, 104 give bands 98–100, 100–102 and 102–104.
            var linesSpacing = elevatedGradientColors.Elevations[1] - elevatedGradientColors.Elevations[0];

            var layers = elevatedGradientColors.Elevations;
            for (int i = 0; i < elevatedGradientColors.Count; i++)
            {
                var distance = layers[i];
                var color = elevatedGradientColors[distance];
                // Each band object is created once here, so MoveGradientLayers edits the stored
                // bands.
                GradientLayers = GradientLayers.Append(new GradientLayer(distance - linesSpacing, distance, color));
            }
        }

        public void MoveGradientLayers(double offset)
        {
            if (GradientLayers == null)
            {
                return;
            }
            foreach (var layer in GradientLayers)
            {
                layer.From = layer.From + offset;
                layer.To = layer.To + offset;
            }
        }

    }
}
