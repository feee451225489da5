using Xunit;

namespace Tests.LogScale036
{
    /// <summary>
    /// The light bar of the vertical display (limits as in obmeno.LogScale.Vertical) for a bar of
    /// 600 pixels: the gray block above, the window and the gray block below.
    /// </summary>
    public class LogScaleTests
    {
        private static obmeno.LogScale.LogScale Lichtbalken() => new obmeno.LogScale.LogScale(0, 600, 0.5, 0.2, 0.01);

        [Fact]
        public void Distance_moves_window_off_centre_and_blocks_fill_the_bar()
        {
            var scale = Lichtbalken();

            // On target the 23-pixel window sits in the middle.
            Assert.Equal(23, scale.g(0), 9);
            Assert.Equal(288.5, scale.getTopRightHeight(0), 9);
            Assert.Equal(288.5, scale.getBottomLeftHeight(0), 9);

            foreach (double d in new[] { 0.005, 0.05, 0.1, 0.3, 0.45 })
            {
                double top = scale.getTopRightHeight(d);
                double bottom = scale.getBottomLeftHeight(d);
                Assert.Equal(600, top + scale.g(d) + bottom, 9);
                Assert.True(top < bottom);
                // A negative distance mirrors the window.
                Assert.Equal(top, scale.getBottomLeftHeight(-d), 9);
                Assert.Equal(bottom, scale.getTopRightHeight(-d), 9);
            }

            // Further away means further off centre.
            Assert.True(scale.getTopRightHeight(0.3) < scale.getTopRightHeight(0.1));
        }

        [Fact]
        public void Beyond_sensitive_limit_bar_stays_at_its_end()
        {
            var scale = Lichtbalken();

            Assert.Equal(0.01, scale.getTopRightHeight(0.5));
            Assert.Equal(480, scale.getBottomLeftHeight(3.0));
            Assert.Equal(480, scale.getTopRightHeight(-0.5));
            Assert.Equal(0.01, scale.getBottomLeftHeight(-3.0));
        }
    }
}
