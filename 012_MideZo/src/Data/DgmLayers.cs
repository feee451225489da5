/*
 * Holds a DGM's layer names; the named constructor derives four of them from the DGM name, and the
 * contour layer is set separately.
 */
namespace MideZo.Data
{
    public class DgmLayers
    {
        public DgmLayers()
        {
        }

        public DgmLayers(string dgmName)
        {
            // A leading "_DGM_" is stripped first, so "_DGM_A" and "A" both give Main "_DGM_A" and
            // BreakingEdge "_DGMBRK_A".
            var name = dgmName.StartsWith("_DGM_") ? dgmName.Substring(5) : dgmName;
            Main = "_DGM_" + name;
            BreakingEdge = "_DGMBRK_" + name;
            BorderEdge = "_DGMRND_" + name;
            Points = "_DGMPKT_" + name;
        }

        public string Main;

        public string BreakingEdge;

        public string BorderEdge;

        public string Points;

        public string ContourLines;

        public void SetDefaultContourLinesLayer(string dgmName)
        {
            var name = dgmName.StartsWith("_DGM_") ? dgmName.Substring(5) : dgmName;
            ContourLines = "_DGMISO_" + name;
        }

        public void SetDynDGMLayer()
        {
            Main = "Dyn" + Main;
        }
    }
}
