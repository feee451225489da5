/*
 * Holds the attributes of one surveyed point on top of the shared base record: a point number, a
 * symbol scale, precision and device text, and a WGS84Point coordinate. The base constructor runs
 * first, so the point's defaults sit alongside the base defaults, and only the kind is overwritten
 * to Point. The update methods stamp LastChangedAt, and both Clone methods build a fresh instance
 * and copy every base and point field across.
 */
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
    /// Klasse obmeno.PaL.CL_PaL_PointAttributes
    /// </summary>
    /// <remarks>
    /// Klasse obmeno.PaL.CL_PaL_PointAttributes
    /// </remarks>
    [Serializable]
    public class CL_PaL_PointAttributes : CL_PaL_BaseAttributes
    {
        /// <summary>
        /// PunktNo für Referenz im Linienzug.
        /// </summary>
        public string PointNo { get; set; }

        /// <summary>
        /// Scale, um Override für Symbolgröße zu erhalten.
        /// </summary>
        public double Scale { get; set; }

        /// <summary>
        /// Precision.
        /// </summary>
        public string Precision { get; set; }

        /// <summary>
        /// Wer hat gemessen.
        /// </summary>
        public string DeviceInfo { get; set; }

        /// <summary>
        /// Koordinatenwert.
        /// </summary>
        public WGS84Point WGS84 { get; set; }

        /// <summary>
        /// Scale starts at 1 while the text fields start empty; WGS84 gets its own (0, 0, 0)
        /// coordinate, so it is not null after construction, and the kind set here replaces the
        /// base's Unkown.
        /// </summary>
        public CL_PaL_PointAttributes()
        {
            PointNo = string.Empty;
            Scale = 1;
            Precision = string.Empty;
            DeviceInfo = string.Empty;
            WGS84 = new WGS84Point();
            obmenoXDataID = eOBMENO_XDataID.Point;
        }

        /// <summary>
        /// Like the base update methods, this stamps LastChangedAt with the local time on every
        /// call, even when the number is unchanged.
        /// </summary>
        public void UpdatePointNo(string csNewPointNo)
        {
            PointNo = csNewPointNo;
            LastChangedAt = DateTime.Now;
        }

        #region update
        /// <summary>
        /// Overloads the base three-argument Update by also setting PointNo; all four values and
        /// the change time are written together, with no check for null or empty input.
        /// </summary>
        public void Update(string csNewCode, string csNewDescription, string csNewLayername, string csNewPointNo)
        {
            this.PointNo = csNewPointNo;
            this.Code = csNewCode;
            this.Description = csNewDescription;
            this.Layername = csNewLayername;
            this.LastChangedAt = DateTime.Now;
        }
        #endregion update

        #region clone
        /// <summary>
        /// clones the actual 'this' and returns the copyied object
        /// </summary>
        public CL_PaL_PointAttributes Clone()
        {
            // The new instance's constructor sets CreatedAt and the other defaults, but every one
            // of them is overwritten below, so the copy keeps the source's timestamps rather than
            // the cloning time.
            CL_PaL_PointAttributes clOutput = new CL_PaL_PointAttributes();
            clOutput.Attachment = Attachment;
            clOutput.Code = Code;
            clOutput.CreatedAt = CreatedAt;
            clOutput.Description = Description;
            clOutput.DeviceInfo = DeviceInfo;
            clOutput.LastChangedAt = LastChangedAt;
            clOutput.Layername = Layername;
            // The handle is copied by reference, so the clone points at the same drawing figure
            // and HighLight on either one affects that same figure.
            clOutput.m_VdHandle = m_VdHandle;
            clOutput.obmenoXDataID = obmenoXDataID;
            clOutput.PointNo = PointNo;
            clOutput.Precision = Precision;
            clOutput.Symbol = Symbol;
            clOutput.SymbolColorValueR = SymbolColorValueR;
            clOutput.SymbolColorValueG = SymbolColorValueG;
            clOutput.SymbolColorValueB = SymbolColorValueB;
            clOutput.Scale = Scale;
            // WGS84 is assigned, not cloned, so the copy and the source share one WGS84Point and a
            // change to its L, B or H shows in both.
            clOutput.WGS84 = WGS84;

            return clOutput;
        }
        /// <summary>
        /// clones the input and returns the copyied object
        /// </summary>
        public CL_PaL_PointAttributes Clone(CL_PaL_PointAttributes clToClone)
        {
            // Unlike the parameterless Clone, this copies from clToClone and ignores the instance
            // it is called on; a null argument throws NullReferenceException on the first read.
            CL_PaL_PointAttributes clOutput = new CL_PaL_PointAttributes();
            clOutput.Attachment = clToClone.Attachment;
            clOutput.Code = clToClone.Code;
            clOutput.CreatedAt = clToClone.CreatedAt;
            clOutput.Description = clToClone.Description;
            clOutput.DeviceInfo = clToClone.DeviceInfo;
            clOutput.LastChangedAt = clToClone.LastChangedAt;
            clOutput.Layername = clToClone.Layername;
            clOutput.m_VdHandle = clToClone.m_VdHandle;
            clOutput.obmenoXDataID = clToClone.obmenoXDataID;
            clOutput.PointNo = clToClone.PointNo;
            clOutput.Precision = clToClone.Precision;
            clOutput.Symbol = clToClone.Symbol;
            clOutput.SymbolColorValueR = clToClone.SymbolColorValueR;
            clOutput.SymbolColorValueG = clToClone.SymbolColorValueG;
            clOutput.SymbolColorValueB = clToClone.SymbolColorValueB;
            clOutput.Scale = clToClone.Scale;
            // As in the parameterless Clone, the coordinate object is shared with clToClone rather
            // than copied.
            clOutput.WGS84 = clToClone.WGS84;

            return clOutput;
        }
        #endregion clone
    }
}
