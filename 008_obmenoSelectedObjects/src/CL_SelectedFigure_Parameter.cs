using System.Windows;

using aldenor.VDRAW;

namespace obmeno.SelectedObjects
{
	/// <summary>
	/// Member-Variablen zur Defintion / Speicherung der Parameter des SelectedFigure
	/// </summary>
	public class CL_SelectedFigure_Parameter
	{
        /// <summary>
        /// Defaults for drawing the selection copy: selection layer, colour index 239, pen 0.1,
        /// style DOT2 scaled 1.5, and no auto highlight.
        /// </summary>
        public CL_SelectedFigure_Parameter()
		{
			this.m_csLayer = CL_SelectedFigure.csLayerOfSelectedFigure;
            this.m_nColorIndex = 239;
            this.m_dPenWidth = 0.1;	
            this.m_csLineStyle = "DOT2";
            this.m_dLineScale = 1.5;
            this.m_bAutoHighlight = false;
        } //public CL_SelectedFigure_Parameter()

        /// <summary>
        /// Layer der selektierten Figure
        /// </summary>
		public string  m_csLayer;
        /// <summary>
        /// Farbe für Selected-Figure
        /// </summary>
        public int m_nColorIndex;
        /// <summary>
        /// Strichbreite der SelectedFigure
        /// </summary>
        public double m_dPenWidth; 
        /// <summary>
        /// Layerstyle der SelectedFigure
        /// </summary>
        public string m_csLineStyle; 
        /// <summary>
        /// Layerskalierung der SelectedFigure
        /// </summary>
        public double m_dLineScale; 
        /// <summary>
        /// Autohighlight
        /// </summary>
        public bool m_bAutoHighlight; 

		#region OBMENO-Member und Methoden zum Clonen 

		/// <summary>
		/// All fields are value types or strings, so this member-wise copy shares no mutable state
		/// with the source.
		/// </summary>
		public CL_SelectedFigure_Parameter Clone()
		{
			return new CL_SelectedFigure_Parameter()
			{
				m_csLayer = this.m_csLayer,
				m_nColorIndex = this.m_nColorIndex,
				m_dPenWidth = this.m_dPenWidth,
				m_csLineStyle = this.m_csLineStyle,
				m_dLineScale = this.m_dLineScale,
				m_bAutoHighlight = this.m_bAutoHighlight
			};
		} //public CL_SelectedFigure_Parameter Clone()

		/// <summary>
		/// Overwrites every field of the target; the target must not be null.
		/// </summary>
		public void CopyTo(CL_SelectedFigure_Parameter clTargetItem)
		{
			clTargetItem.m_csLayer = this.m_csLayer;
			clTargetItem.m_nColorIndex = this.m_nColorIndex;
			clTargetItem.m_dPenWidth = this.m_dPenWidth;
			clTargetItem.m_csLineStyle = this.m_csLineStyle;
			clTargetItem.m_dLineScale = this.m_dLineScale;
			clTargetItem.m_bAutoHighlight = this.m_bAutoHighlight;
		} //public void CopyTo(CL_SelectedFigure_Parameter clTargetItem)

		#endregion //OBMENO-Member und Methoden zum Clonen

	} //public class CL_SelectedFigure_Parameter
} //namespace obmeno.SelectedObjects
