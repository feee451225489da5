using System;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Serialize;
using VectorDraw.Professional.Constants;
using VectorDraw.Render;
using aldenor.GEO.aldenorTools;

namespace obmeno.PaL
{
    /// <summary>
    /// Klasse obmeno.PaL.CL_PaL_BaseAttributes
    /// </summary>
    /// <remarks>
    /// Klasse obmeno.PaL.CL_PaL_BaseAttributes
    /// </remarks>
    [Serializable]
    public class CL_PaL_BaseAttributes
    {
        /// <summary>
        /// Element Handle
        /// </summary>
        [NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        public vdHandle m_VdHandle;

        /// <summary>
        /// Punktcode.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Punkt- bzw. Linienbezeichnung.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Layerzuweisung.
        /// </summary>
        public string Layername { get; set; }

        /// <summary>
        /// Anhängezuweisung.
        /// </summary>
        public string Attachment { get; set; }

        /// <summary>
        /// Symbol.
        /// </summary>
        public string Symbol { get; set; }

        /// <summary>
        /// Color.
        /// </summary>
        public int SymbolColorValueR { get; set; }
        public int SymbolColorValueG { get; set; }
        public int SymbolColorValueB { get; set; }

        /// <summary>
        /// Punktart aus Codierung.
        /// </summary>
        public eOBMENO_XDataID obmenoXDataID { get; set; }

        /// <summary>
        /// Anlegedatum.
        /// </summary>
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// Datum letzter Änderung.
        /// </summary>
        public DateTime LastChangedAt { get; set; }

        /// <summary>
        /// Every text field starts as an empty string rather than null, except Layername, which
        /// defaults to "BrilaZa". Both timestamps take the same construction time, and the
        /// record is not linked to any figure until m_VdHandle is set.
        /// </summary>
        public CL_PaL_BaseAttributes()
        {
            Code = string.Empty;
            Description = string.Empty;
            Layername = "BrilaZa";
            Attachment = string.Empty;
            Symbol = string.Empty;
            SymbolColorValueR = 0;
            SymbolColorValueG = 0;
            SymbolColorValueB = 0;
            this.CreatedAt = DateTime.Now;
            this.LastChangedAt = DateTime.Now;
            obmenoXDataID = eOBMENO_XDataID.Unkown;

            // The handle is [NonSerialized], so a deserialized record always comes back with it
            // null. VdrawFigure and HighLight then do nothing until the handle is assigned again.
            m_VdHandle = null;
        }
        /// <summary>
        /// Zeigt auf vdFigure.
        /// </summary>
        public vdHandle VdrawHandle
        {
            get
            {
                return m_VdHandle;
            }
        }
        /// <summary>
        /// Returns null when no handle is set. Otherwise it resolves the handle in the given
        /// document as a vdFigure, so the result depends on which document is passed in.
        /// </summary>
        public vdFigure VdrawFigure(vdDocument clVdDocument)
        {
            vdFigure clFigure = null;
            if (m_VdHandle != null)
                clFigure = (vdFigure)clVdDocument.FindFromHandle(m_VdHandle, typeof(vdFigure));
            return clFigure;
        }
        /// <summary>
        /// Highlits Vektor-Figur
        /// </summary>
        /// <param name="clVdDocument">Dokumenten Context.</param>
        /// <param name="bOn">Highlit Ein-/Ausschalten.</param>
        public void HighLight(vdDocument clVdDocument, bool bOn)
        {
            // With no linked figure this call does nothing, and it does not touch LastChangedAt.
            vdFigure clFigure = VdrawFigure(clVdDocument);

            if (clFigure != null)
            {
                // The flag is set before Invalidate and Update so that the redraw shows the new
                // highlight state.
                clFigure.HighLight = bOn;
                clFigure.Invalidate();
                clFigure.Update();
            }
        }


        // Update
        public void UpdateCode(string csNewCode)
        {
            // Each Update method stamps LastChangedAt with local time. Assigning the property
            // directly leaves the timestamp unchanged.
            Code = csNewCode;
            LastChangedAt = DateTime.Now;
        }
        public void UpdateDescription(string csNewDescription)
        {
            Description = csNewDescription;
            LastChangedAt = DateTime.Now;
        }
        public void UpdateLayername(string csNewLayername)
        {
            Layername = csNewLayername;
            LastChangedAt = DateTime.Now;
        }
        public void UpdateAttachment(string csNewAttachment)
        {
            Attachment = csNewAttachment;
            LastChangedAt = DateTime.Now;
        }
        /// <summary>
        /// The values are stored as passed, with no clamping to 0..255.
        /// </summary>
        public void UpdateSymbolColor(int newSymbolColorValueR, int newSymbolColorValueG, int newSymbolColorValueB)
        {
            SymbolColorValueR = newSymbolColorValueR;
            SymbolColorValueG = newSymbolColorValueG;
            SymbolColorValueB = newSymbolColorValueB;
            LastChangedAt = DateTime.Now;
        }
        /// <summary>
        /// This method changes only Code, Description and Layername, and writes one shared
        /// timestamp for all three.
        /// </summary>
        public void Update(string csNewCode, string csNewDescription, string csNewLayername)
        {
            this.Code = csNewCode;
            this.Description = csNewDescription;
            this.Layername = csNewLayername;
            this.LastChangedAt = DateTime.Now;
        }
    }
}
