/*
 * Builds a Baugrube's layer names from its name; the four DGM names get the "_DGM_" prefix plus a
 * suffix, the rest only a suffix.
 */
namespace MideZo.Data
{
    public class BaugrubeLayers
    {
        public string Temp;

        public string Model;

        public string DGMOben;

        public string DGMHumus;

        public string DGMUnten;

        public string DGMForm;

        public string Boeschung;

        public string Bemassung;

        /// <summary>
        /// E.g. name "P1" gives "_DGM_P1_Oben" and "P1_Temp"; a null name acts as empty.
        /// </summary>
        public BaugrubeLayers(string name)
        {
            Temp = name + "_Temp";
            Model = name + "_Modell";
            DGMOben = "_DGM_" + name + "_Oben";
            DGMHumus = "_DGM_" + name + "_Humus";
            DGMUnten = "_DGM_" + name + "_Unten";
            DGMForm = "_DGM_" + name + "_Form";
            Boeschung = name + "_Boeschung";
            Bemassung = name + "_Bemassung";
        }
    }
}
