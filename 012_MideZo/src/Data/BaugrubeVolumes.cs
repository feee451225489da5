/*
 * Stores a Baugrube's areas and its humus removal, trench and backfill figures; nothing is
 * computed here.
 */
namespace MideZo.Data
{
    public class BaugrubeVolumes
    {
        public double TotalArea { get; set; }

        public double BottomArea { get; set; }

        public double HumusRemoval { get; set; }

        public double Trench { get; set; }

        public double Backfill { get; set; }
    }
}
