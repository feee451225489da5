/*
 * Plain settable input values of a Baugrube, with no range checks or derived values.
 */
namespace MideZo.Data
{
    public class BaugrubeInfo
    {
        public double Depth { get; set; }

        public double BaseHeight { get; set; }

        public double Workspace { get; set; }

        public SlopeAngle SlopeAngle { get; set; }

        public double HumusDepth { get; set; }
    }
}
