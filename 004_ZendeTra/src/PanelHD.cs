/*
 * Panel that keeps its vertical scrollbar visible and its horizontal one hidden whenever
 * scrollbars are adjusted.
 */
using System.Windows.Forms;

namespace ZendeTra
	{
	internal class PanelHD : Panel
		{
		public PanelHD()
			{
			AdjustFormScrollbars(true);
			}

		protected override void AdjustFormScrollbars(bool displayScrollbars)
			{
			base.AdjustFormScrollbars(displayScrollbars);
			// Set after the base call so these settings override what the base adjustment decided.
			VerticalScroll.Visible = true;
			HorizontalScroll.Visible = false;
			}
		}
	}
