/*
 * Plain holder for Area, the ExArea and EmArea groups of three, and the Excavation and Embankment
 * values; it computes nothing.
 */
namespace MideZo.Data
{
    public class VolumenInfo
    {
        public double Area { get; set; }

        public double ExArea { get; set; }

        public double ExArea1 { get; set; }

        public double ExArea2 { get; set; }

        public double EmArea { get; set; }

        public double EmArea1 { get; set; }

        public double EmArea2 { get; set; }

        public double Excavation { get; set; }

        public double Embankment { get; set; }
    }
}
