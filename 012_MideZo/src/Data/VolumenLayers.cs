/*
 * Default layer names, including a temporary DGM layer; every field is public and writable.
 */
namespace MideZo.Data
{
    public class VolumenLayers
    {
        public string Exacavation = "Abtrag";

        public string Embankment = "Auftrag";

        public string Grid = "Gitter";

        public string TempDgm = "_DGM_Temp";

        public string Main = "VolumenAssistent";
    }
}
