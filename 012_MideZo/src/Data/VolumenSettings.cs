/*
 * Settings with defaults: flags on, 10 by 10 resolution, text height 0.5; ExEmDiff may also be
 * null.
 */
namespace MideZo.Data
{
    public class VolumenSettings
    {
        public bool? ExEmDiff { get; set; } = true;

        public bool RasterActive { get; set; } = true;

        public double ResWidth { get; set; } = 10;

        public double ResHeight { get; set; } = 10;

        public double TextHeight { get; set; } = 0.5;
    }
}
