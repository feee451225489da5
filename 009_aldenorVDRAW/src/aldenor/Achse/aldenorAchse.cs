/*
 * Describes one diagram axis, either a value scale or a date scale, and draws it into a VectorDraw
 * document as lines and texts. The drawn parts are the baseline, ticks, tick labels, legend,
 * point-number marks, grid lines and a horizon line. Every entity is created with extended data
 * from CreateXData and then put into a group named after m_nId, so GetExtData can later rebuild
 * the axis settings from any one of those entities. The drawing methods share state: Draw and the
 * point-number methods fill m_liGrid with absolute label positions, and DrawGrid later turns that
 * list into grid lines or marks. Prepare must run before DrawHorizont, because the horizon length
 * comes from m_dGesamtLaengePlt. SetApplikation, or at least the application name, must be set
 * before GetExtData, because decoding looks for that name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.Constants;
using VectorDraw.Geometry;

using aldenor.GEO;
using aldenor.Tools;
using aldenor.VDRAW;

namespace aldenor.Achse
{
    /// <summary>
    /// Holds the settings of one axis, where it is placed, and the grid positions collected while
    /// drawing. Drawing only adds entities and never removes any. Draw appends to m_liGrid without
    /// clearing it, so drawing twice doubles both the entities and the grid positions.
    /// </summary>
    public class aldenorAchse
    {
        /// <summary>
        /// Bit flags for m_nGridTyp, combined with | and tested with &amp;. DrawGrid draws grid
        /// lines for a vertical axis only when GRID_H is set, and for a horizontal axis only when
        /// GRID_R is set. GRID_MARKS switches from full lines to short marks. GRID_PKTNR makes the
        /// point-number methods replace m_liGrid with their own positions. GRID_PKTNR is also
        /// passed to CreateXData as the part code of point-number entities.
        /// </summary>
        public const int ALDENOR_DIAGRAMM_GRID_NO = (0x0000);
        public const int ALDENOR_DIAGRAMM_GRID_R = (0x0001);
        public const int ALDENOR_DIAGRAMM_GRID_H = (0x0002);
        public const int ALDENOR_DIAGRAMM_GRID_PKTNR = (0x0004);
        public const int ALDENOR_DIAGRAMM_GRID_LINE = (0x0010);
        public const int ALDENOR_DIAGRAMM_GRID_MARKS = (0x0020);

        /// <summary>
        /// ALDENOR_ACHSE_XED is written as the third extended-data item, and IstAchsElement checks
        /// for it to recognise an axis entity. The following codes are passed to CreateXData as the
        /// part code in the seventh item: baseline, grid, ticks, tick text and legend.
        /// </summary>
        public const int ALDENOR_ACHSE_XED = 20000;
        public const int ALDENOR_ACHSE_XED_BASIS = 20001;
        public const int ALDENOR_ACHSE_XED_GRID = 20002;
        public const int ALDENOR_ACHSE_XED_TICKS = 20003;
        public const int ALDENOR_ACHSE_XED_TICKS_TEXT = 20004;
        public const int ALDENOR_ACHSE_XED_LEGENDE = 20005;
        public const int ALDENOR_ACHSE_XED_TICKS_PKT = 20006;
        public const int ALDENOR_ACHSE_XED_PKT_TEXT = 20007;
        public const int ALDENOR_ACHSE_XED_LINE = 20008;
        public const int XED_BG_ACHSLINIE_OLD = 9970;
        public const int XED_BG_ACHSLINIE_DYN = 9971;
        public const int XED_BG_ACHSLINIE = 9972;
        public const int DGM_XDKZ_ACHSLINIE = 9000;
        public const int DGM_XDKZ_ACHSE_0 = 9001;

        //** Textausrichtungen:
        private const VdConstVerJust VERJUST_MITTE = (VdConstVerJust)100;
        /// <summary>
        /// Justification values built by casting integers to the VectorDraw enums. They are used
        /// for tick labels, legends and point numbers alongside the named enum members.
        /// </summary>
        private const VdConstVerJust VERJUST_MITTE_BASIS = (VdConstVerJust)8;
        private const VdConstHorJust HORJUST_TEXTMITTE = (VdConstHorJust)6;

        /// <summary>
        /// Chooses which group of fields Draw, Prepare, CreateXData and GetExtData use: the value
        /// fields or the date fields.
        /// </summary>
        internal eAchsTyp m_eTyp;
        internal eAchsVersion m_eVersion;

        //** Datums-Graphdaten:
        internal string m_szMaske;
        /// <summary>
        /// The minimum date sits at the base point. A date's position is its TotalDays after
        /// m_dtMinDate times m_dMasstab, so a time of day adds a fractional day.
        /// </summary>
        internal DateTime m_dtMinDate;
        internal DateTime m_dtMaxDate;
        /// <summary>
        /// Number of units between unlabelled ticks; m_nStepTxt is the same for labelled ticks. A
        /// value of zero or less turns off the matching loop in DrawDatumTickMarks or DrawDatum.
        /// </summary>
        internal int m_nStep; // Mögliche Intervalltimmungen: Tag | Monat | Jahr
        internal int m_nStepTxt; // Mögliche Intervalltimmungen: Tag | Monat | Jahr
        /// <summary>
        /// Unit for m_nStep and m_nStepTxt: day, month or year. The tick unit and the label unit
        /// are independent, so ticks every 10 days can sit between labels every month.
        /// </summary>
        internal eTicksEvery m_eDoStep;
        internal eTicksEvery m_eDoStepTxt;
        
        //** Werte-Graphdaten:
        internal double m_dMin;
        /// <summary>
        /// m_dMin is drawn at the base point and m_dMax at (m_dMax - m_dMin) * m_dMasstab along the
        /// axis. With 0 and 100 at scale 2 the axis is 200 units long.
        /// </summary>
        internal double m_dMax;
        /// <summary>
        /// When m_bDoNoMarke is true, the tick whose computed value is exactly equal to m_dNoMarke
        /// is skipped completely: no line, no label and no grid entry.
        /// </summary>
        internal bool m_bDoNoMarke; // = false -> die Marke für m_dNoMarke wird nicht ausgegeben
        internal double m_dNoMarke; // z.B. die Marke 0.0 kann verdeckt werden.
        /// <summary>
        /// m_dStep is the spacing of ticks in value units. A tick is labelled when its value is a
        /// multiple of m_dStepTxt, within the tolerance in iDoMarkierungText. DrawWerte needs both
        /// to be positive.
        /// </summary>
        internal double m_dStep;
        internal double m_dStepTxt;
        /// <summary>
        /// m_szFormat is a composite format string with placeholder {0}, applied with the invariant
        /// culture. m_dFaktorFmt scales the tick value before formatting: with factor 1000, a tick
        /// at 0.5 prints as 500.00 under the default format.
        /// </summary>
        internal string m_szFormat;
        internal double m_dFaktorFmt;

        /// <summary>
        /// Color index, cast to short for every created entity.
        /// </summary>
        internal int m_nFarbe;
        /// <summary>
        /// Text height for all labels. The legend uses 1.5 times this value. When m_dLenMarks is
        /// zero or less, ticks default to twice this height, and most label offsets are multiples
        /// of it.
        /// </summary>
        internal double m_dTextHoehe;
        /// <summary>
        /// Length of labelled ticks when positive; unlabelled ticks are half as long. The sign is
        /// chosen by m_bTextLinksUnten, not by this value.
        /// </summary>
        internal double m_dLenMarks;
        /// <summary>
        /// When true, DrawWerte and DrawDatum append the absolute coordinate of each labelled tick
        /// to m_liGrid. A tick lying exactly on the base point is left out, so no grid line is
        /// drawn over the axis itself.
        /// </summary>
        internal bool m_bSaveGrid;
        internal eAchsRichtung m_eRichtung;
        internal eAchsAusrichtung m_eAusrichtung;
        internal bool m_bTextLinksUnten;
        /// <summary>
        /// Every Nth drawn point number gets a text label; zero makes the point-number methods
        /// return at once. The count uses only points that were actually drawn, after duplicates
        /// are skipped.
        /// </summary>
        internal int m_nJedenNtenPunkt;
        /// <summary>
        /// Drawing units per value unit, or per day on a date axis.
        /// </summary>
        internal double m_dMasstab;
        internal string m_szLegende;
        /// <summary>
        /// m_clBasePoint is where the axis is drawn. m_clBasePointOrg is the point written into the
        /// extended data and shown by Info. GetExtData reads that stored point back into
        /// m_clBasePoint, not into m_clBasePointOrg.
        /// </summary>
        internal Point3D m_clBasePoint;
        internal Point3D m_clBasePointOrg; // für Monogaphie kann die Achse auch gedreht aufgetragen werden, deswegen brauchen wir 
        // BasePoint und den unverändert aufgetragenen BasePointOrg
        // die aufgetragene Achse ist gedreht und verschoben worden!
        internal bool m_bOldBasePoint;
        /// <summary>
        /// m_nGridTyp holds the flags read by DrawGrid and the point-number methods. m_liGrid holds
        /// absolute X positions for a horizontal axis or Y positions for a vertical one, and
        /// DrawGrid consumes it.
        /// </summary>
        internal int m_nGridTyp;
        internal List<double> m_liGrid;

        //** Parallele Parameter:
        internal double m_dGesamtLaenge; // z.B. min/max-Entfernung bzw. min/max-Anzahl Tage
        internal double m_dGesamtLaengePlt; // z.B. min/max-Entfernung bzw. min/max-Anzahl Tage
        /// <summary>
        /// Layer name given to every created entity; it is null until set through Layer or
        /// GetExtData.
        /// </summary>
        internal string m_szLayer;
        /// <summary>
        /// Application name, used as the extended-data owner and first item, and as the heading
        /// that GetExtData decodes with.
        /// </summary>
        internal string m_szApplikation;
        /// <summary>
        /// Id of the diagram; it forms the group name in AddEntityToGroup and is written into the
        /// extended data. It is -1 until set.
        /// </summary>
        internal int m_nId;
        internal int m_nAppXED;
        internal int m_nAppKennung;


        /// <summary>
        /// The type defaults come from SetTyp. Vertical axes start with grid flags GRID_H |
        /// GRID_LINE = 0x12 and horizontal ones with GRID_R | GRID_LINE = 0x11, so DrawGrid's
        /// direction check passes by default.
        /// </summary>
        public aldenorAchse(eAchsTyp eTyp, eAchsRichtung eRichtung)
        {
            m_eVersion = eAchsVersion.VERSION_1;
            SetTyp(eTyp);
            m_nFarbe = 7;
            m_dTextHoehe = 5.0;
            m_dLenMarks = 0.0;
            m_eRichtung = eRichtung;
            if (m_eRichtung == eAchsRichtung.Vertikal)
                m_nGridTyp = ALDENOR_DIAGRAMM_GRID_H | ALDENOR_DIAGRAMM_GRID_LINE;
            else
                m_nGridTyp = ALDENOR_DIAGRAMM_GRID_R | ALDENOR_DIAGRAMM_GRID_LINE;

            m_eAusrichtung = eAchsAusrichtung.Horizontal;
            m_bTextLinksUnten = true;
            m_nJedenNtenPunkt = 1;
            m_bSaveGrid = true;
            m_liGrid = new List<double>();
            m_szApplikation = "";
            m_nId = -1;
            m_nAppXED = -1;
            m_nAppKennung = -1;
            m_clBasePoint = new Point3D(0, 0, 0);
            m_clBasePointOrg = new Point3D(0, 0, 0);
            m_bOldBasePoint = false;
        }
        //***  externe public Methoden  ***************************************
        #region public_property
        public eAchsVersion Version
        {
            get { return m_eVersion; }
            set { m_eVersion = value; }
        }
        public eAchsTyp Typ
        {
            get { return m_eTyp; }
            set { m_eTyp = value; }
        }
        public string Applikation
        {
            get { return m_szApplikation; }
            set { m_szApplikation = value; }
        }
        public int AppKennung
        {
            get { return m_nAppKennung; }
            set { m_nAppKennung = value; }
        }
        /// <summary>
        /// Read-only. It is changed only through SetApplikation or GetExtData.
        /// </summary>
        public int AppXEDKennung
        {
            get { return m_nAppXED; }
        }
        public string Layer
        {
            get { return m_szLayer; }
            set {m_szLayer = value; }
        }

        //** Datums-Graphdaten:
        public DateTime MinDate
        {
            get { return m_dtMinDate; }
            set { m_dtMinDate = value; }
        }
        public DateTime MaxDate
        {
            get { return m_dtMaxDate; }
            set { m_dtMaxDate = value; }
        }
        public string DateFormat
        {
            get { return m_szMaske; }
            set { m_szMaske = value; }
        }
        public int StepTicksDate
        {
            get { return m_nStep; }
            set { m_nStep = value; }
        }
        public int StepTextDate
        {
            get { return m_nStepTxt; }
            set { m_nStepTxt = value; }
        }
        public eTicksEvery DoStepTicksDate
        {
            get { return m_eDoStep; }
            set { m_eDoStep = value; }
        }
        public eTicksEvery DoStepTextDate
        {
            get { return m_eDoStepTxt; }
            set { m_eDoStepTxt = value; }
        }
        //** Werte-Graphdaten:
        public double MinValue
        {
            get { return m_dMin; }
            set { m_dMin = value; }
        }
        public double MaxValue
        {
            get { return m_dMax; }
            set { m_dMax = value; }
        }
        public bool DoNoMarkeValue
        {
            get { return m_bDoNoMarke; }
            set { m_bDoNoMarke = value; }
        }
        public double NoMarkeAtValue
        {
            get { return m_dNoMarke; }
            set { m_dNoMarke = value; }
        }
        public double StepTicksValue
        {
            get { return m_dStep;  }
            set { m_dStep = value;  }
        }

        public double StepTextValue
        {
            get { return m_dStepTxt; }
            set { m_dStepTxt = value; }
        }

        public string FormatValue
        {
            get { return m_szFormat; }
            set { m_szFormat =  value; }
        }
        public double FaktorFormatValue
        {
            get { return m_dFaktorFmt;  }
            set { m_dFaktorFmt = value; }
        }
        public double Massstab
        {
            get { return m_dMasstab; }
            set { m_dMasstab = value; }
        }

        public string Legende
        {
            get { return m_szLegende; }
            set { m_szLegende = value; }
        }
        public double LengthMarks
        {
            get { return m_dLenMarks; }
            set { m_dLenMarks = value; }
        }
        public int Farbe
        {
            get { return m_nFarbe; }
            set { m_nFarbe = value; }
        }
        public double TextHeight
        {
            get { return m_dTextHoehe; }
            set { m_dTextHoehe = value; }
        }
        public eAchsRichtung Richtung
        {
            get { return m_eRichtung; }
            set { m_eRichtung = value; }
        }

        //** Jetzt nicht mehr unterstützt oder bedeutungslos: 
        //** geht nur horizontal
        public eAchsAusrichtung AchsAusrichtung
        {
            // None of the drawing methods read this value. It is only reported by Info and
            // Get_InfoText and written to and read from the extended data.
            get { return m_eAusrichtung; }
            set { m_eAusrichtung = value; }
        }
        public bool TextLinksUnten
        {
            // Read by DrawWerte and DrawDatum. When true, tick and label offsets are negated, so
            // ticks and text go left of a vertical axis or below a horizontal one.
            get { return m_bTextLinksUnten; }
            set { m_bTextLinksUnten = value; }
        }

        //** nur bei Vertikalachse relevant
        public int JedenNtenPunkt
        {
            // Used as the modulus in the point-number methods. Zero makes them return before
            // drawing; a negative value is not checked.
            get { return m_nJedenNtenPunkt; }
            set { m_nJedenNtenPunkt = value; }
        }
        //** nur bei gedrehten Diagrammen (Einzel-Monographie) interessant:
        public Point3D BasePoint
        {
            get { return m_clBasePoint; }
            // Stores a new Point3D built from the given point, rather than keeping the caller's
            // instance.
            set { m_clBasePoint = new Point3D(value); }
        }
        //** für die normale Achse = BasePoint, aber für Einzel-Monographie für das Gitter von Bedeutung!
        public Point3D BasePointOrg
        {
            get { return m_clBasePointOrg; }
            set { m_clBasePointOrg = new Point3D(value); }
        }
        public bool OldBasePoint
        {
            get { return m_bOldBasePoint; }
            set { m_bOldBasePoint = value; }
        }
        public double GesamtLaenge
        {
            // Prepare overwrites whatever is set here.
            get { return m_dGesamtLaenge; }
            set { m_dGesamtLaenge = value; }
        }
        public double GesamtLaengePlt
        {
            get { return m_dGesamtLaengePlt; }
            set { m_dGesamtLaengePlt = value; }
        }

        #endregion

        #region public_ueberladene_Methoden
        /// <summary>
        /// Rounds range / targetSteps to a step of 1, 2.5, 5 or 10 times a power of ten. The
        /// logarithm needs a positive quotient, so both arguments must be positive.
        /// </summary>
        public static double CalcStepSize(double range, double targetSteps)
        {
            // Calculate an initial guess at step size
            //
            double tempStep = range / targetSteps;

            // Get the magnitude of the step size
            //
            double mag = Math.Floor(Math.Log10(tempStep));
            // magPow is the largest power of ten not above the rough step. The rough step divided
            // by it, plus 0.5 and truncated to int, gives the leading digit. A digit of 6 to 9
            // becomes 10, 3 to 5 becomes 5, 2 becomes 2.5, and 1 stays 1. Example: range 73 with
            // 10 steps gives 7.3, magPow 1, digit 7, so the step is 10. Range 0.9 with 5 steps
            // gives 0.18, magPow 0.1, digit 2, so the step is 0.25.
            double magPow = Math.Pow(10.0, mag);

            // Calculate the most significant digit of the new step size
            //
            double magMsd = (double)((int)(tempStep / magPow + 0.5));

            // Promote the MSD to either 1, 2.5, 5 or 10
            //
            if (magMsd > 5.0) magMsd = 10.0F;
            else if (magMsd > 2.5F) magMsd = 5.0F;
            else if (magMsd > 1.0f) magMsd = 2.5F;

            // Calculate the final step size
            //
            return (magMsd * magPow);
        }
        //**
        //**
        public void Info(vdDocument clVdDocument, bool bKurzInfo)
        {
            // Writes the settings to the document's command prompt, with Prompt(null) after every
            // line. With bKurzInfo only direction and scale are written, and the method returns
            // early.
            switch (m_eRichtung)
            {
                case eAchsRichtung.Horizontal:
                    clVdDocument.Prompt("\r\nRichtung:          Rechtsachse");
                    clVdDocument.Prompt(null);
                    break;
                case eAchsRichtung.Vertikal:
                    clVdDocument.Prompt("\r\nRichtung:          Hochachse");
                    clVdDocument.Prompt(null);
                    break;
            }
            if (bKurzInfo)
            {
                clVdDocument.Prompt(string.Format("\r\nMaßstab:           {0:F2}\n", m_dMasstab));
                clVdDocument.Prompt(null);
                return;
            }
            switch (m_eTyp)
            {
                case eAchsTyp.Date:
                    clVdDocument.Prompt("\r\nTyp:               Datum");
                    clVdDocument.Prompt(null);
                    break;
                case eAchsTyp.Value:
                    clVdDocument.Prompt("\r\nTyp:               Wert");
                    clVdDocument.Prompt(null);
                    break;
            }
            switch (m_eAusrichtung)
            {
                case eAchsAusrichtung.Vertikal:
                    clVdDocument.Prompt("\r\nAusrichtung:       vertikal");
                    clVdDocument.Prompt(null);
                    break;
                case eAchsAusrichtung.Horizontal:
                    clVdDocument.Prompt("\r\nAusrichtung:       horizontal");
                    clVdDocument.Prompt(null);
                    break;
            }
            // Shows the version enum by name and the raw id; the id is -1 until SetApplikation or
            // GetExtData sets it.
            clVdDocument.Prompt(string.Format("\r\nVersion:           {0}", m_eVersion)); clVdDocument.Prompt(null);
            clVdDocument.Prompt(string.Format("\r\nId:                {0}", m_nId)); clVdDocument.Prompt(null);

            clVdDocument.Prompt(string.Format("\r\nFarbe:             {0}", m_nFarbe)); clVdDocument.Prompt(null);
            clVdDocument.Prompt(string.Format("\r\nTexthöhe:          {0:F2}", m_dTextHoehe)); clVdDocument.Prompt(null);
            clVdDocument.Prompt(string.Format("\r\nTextposition uli:  {0}", m_bTextLinksUnten)); clVdDocument.Prompt(null);
            clVdDocument.Prompt(string.Format("\r\nGitter:            {0}, {1}", m_nGridTyp, m_bSaveGrid)); clVdDocument.Prompt(null);
            // Shows m_clBasePointOrg, the point stored in the extended data, not the point the
            // axis is drawn at.
            clVdDocument.Prompt(string.Format("\r\nBasis:             {0:F3}, {1:F3}", m_clBasePointOrg.X, m_clBasePointOrg.Y)); clVdDocument.Prompt(null);
            clVdDocument.Prompt(string.Format("\r\nLänge:             {0:F3}, {1:F3}", m_dGesamtLaenge, m_dGesamtLaengePlt)); clVdDocument.Prompt(null);

            switch (m_eTyp)
            {
                case eAchsTyp.Date:
                    clVdDocument.Prompt(string.Format("\r\nMaske:             {0}", m_szMaske)); clVdDocument.Prompt(null);
                    // The dates are formatted with the label mask m_szMaske, not with the fixed
                    // day.month.year format used in the extended data.
                    clVdDocument.Prompt(string.Format("\r\nmin. Datum:        {0}", m_dtMinDate.ToString(m_szMaske))); clVdDocument.Prompt(null);
                    clVdDocument.Prompt(string.Format("\r\nmax. Datum:        {0}", m_dtMaxDate.ToString(m_szMaske))); clVdDocument.Prompt(null);
                    clVdDocument.Prompt(string.Format("\r\nSchrittweite:      {0}, {1}", m_nStep, m_eDoStep)); clVdDocument.Prompt(null);
                    clVdDocument.Prompt(string.Format("\r\nSchrittweite Text: {0}, {1}", m_nStepTxt, m_eDoStepTxt)); clVdDocument.Prompt(null);
                    break;
                case eAchsTyp.Value:
                    clVdDocument.Prompt(string.Format("\r\nmin. Wert:         {0:F2}", m_dMin)); clVdDocument.Prompt(null);
                    clVdDocument.Prompt(string.Format("\r\nmax. Wert:         {0:F2}", m_dMax)); clVdDocument.Prompt(null);
                    clVdDocument.Prompt(string.Format("\r\nno Marke:          {0}, {1:F2}", m_bDoNoMarke, m_dNoMarke)); clVdDocument.Prompt(null);
                    clVdDocument.Prompt(string.Format("\r\nSchrittweite:      {0:F2}", m_dStep)); clVdDocument.Prompt(null);
                    clVdDocument.Prompt(string.Format("\r\nSchrittweite Text: {0:F2}", m_dStepTxt)); clVdDocument.Prompt(null);
                    clVdDocument.Prompt(string.Format("\r\nFormat:            {0}", m_szFormat)); clVdDocument.Prompt(null);
                    break;
            }
            clVdDocument.Prompt(string.Format("\r\nMaßstab:           {0:F2}", m_dMasstab)); clVdDocument.Prompt(null);
            clVdDocument.Prompt(string.Format("\r\nLegende:           {0}", m_szLegende)); clVdDocument.Prompt(null);
            clVdDocument.Prompt(string.Format("\r\nLayer:             {0}", m_szLayer)); clVdDocument.Prompt(null);


        }
        //**
        //**
        public string Get_InfoText(bool bKurzInfo)
        {
            // Builds the same content as Info as one tab-aligned string, for use in a message box.
            // Each direction, type or alignment value outside its switch cases simply leaves its
            // line out.
            string szInfo = string.Empty;

            switch (m_eRichtung)
            {
                case eAchsRichtung.Horizontal:
                    szInfo = ("Richtung:\t\tRechtsachse");
                    break;
                case eAchsRichtung.Vertikal:
                    szInfo = ("Richtung:\t\tHochachse");
                    break;
            }
            if (bKurzInfo)
            {
                szInfo +=(string.Format("\r\nMaßstab:\t\t{0:F2}", m_dMasstab));
                return szInfo;
            }
            switch (m_eTyp)
            {
                case eAchsTyp.Date:
                    szInfo += ("\r\nTyp:\t\tDatum");
                    break;
                case eAchsTyp.Value:
                    szInfo += ("\r\nTyp:\t\tWert");
                    break;
            }
            switch (m_eAusrichtung)
            {
                case eAchsAusrichtung.Vertikal:
                    szInfo += ("\r\nAusrichtung:\tvertikal");
                    break;
                case eAchsAusrichtung.Horizontal:
                    szInfo += ("\r\nAusrichtung:\thorizontal");
                    break;
            }
            // Version, id, color, text settings, grid settings, base point and lengths follow in
            // the same order as in Info.
            szInfo += string.Format("\r\nVersion:\t\t{0}", m_eVersion) + string.Format("\r\nId:\t\t{0}", m_nId);

            szInfo += string.Format("\r\nFarbe:\t\t{0}", m_nFarbe) + string.Format("\r\nTexthöhe:\t\t{0:F2}", m_dTextHoehe) + string.Format("\r\nTextposition uli:\t{0}", m_bTextLinksUnten)
                 + string.Format("\r\nGitter:\t\t{0}, {1}", m_nGridTyp, m_bSaveGrid) + string.Format("\r\nBasis:\t\t{0:F3}, {1:F3}", m_clBasePointOrg.X, m_clBasePointOrg.Y)
                 + string.Format("\r\nLänge:\t\t{0:F3}, {1:F3}", m_dGesamtLaenge, m_dGesamtLaengePlt);

            switch (m_eTyp)
            {
                case eAchsTyp.Date:
                    szInfo += "\r\nMaske:\t\t" + m_szMaske + "\r\nmin. Datum:\t" + m_dtMinDate.ToString(m_szMaske)
                        + "\r\nmax. Datum:\t" + m_dtMaxDate.ToString(m_szMaske) + string.Format("\r\nSchrittweite:\t{0}, {1}", m_nStep, m_eDoStep)
                        + string.Format("\r\nSchrittweite Text:\t{0}, {1}", m_nStepTxt, m_eDoStepTxt);
                    break;
                case eAchsTyp.Value:
                    szInfo += string.Format("\r\nmin. Wert:\t\t{0:F2}", m_dMin) + string.Format("\r\nmax. Wert:\t{0:F2}", m_dMax)
                        + string.Format("\r\nno Marke:\t\t{0}, {1:F2}", m_bDoNoMarke, m_dNoMarke) + string.Format("\r\nSchrittweite:\t{0:F2}", m_dStep)
                        + string.Format("\r\nSchrittweite Text:\t{0:F2}", m_dStepTxt) + "\r\nFormat:\t\t" + m_szFormat;
                    break;
            }
            szInfo += string.Format("\r\nMaßstab:\t\t{0:F2}", m_dMasstab) + "\r\nLegende:\t\t" + m_szLegende + "\r\nLayer:\t\t" + m_szLayer;

            return szInfo;
        }
        //**
        //**
        public void Info_ByMessageBox(bool bKurzInfo)
        {
            // Shows the text from Get_InfoText in a modal message box and returns after it is
            // closed.
            string szInfo = Get_InfoText(bKurzInfo);
            MessageBox.Show(szInfo, "Achse Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;

        }

        /// <summary>
        /// Sets the type and resets only that type's fields to defaults; the other type's fields
        /// keep their values. Both branches reset the scale to 1 and the legend text.
        /// </summary>
        public void SetTyp(eAchsTyp eTyp)
        {
            m_eTyp = eTyp;
            // Value defaults: range 0 to 100 with tick step 100 and label step 500. DrawWerte then
            // draws ticks at 0 and 100, and only 0 is labelled, because 100 is not a multiple of
            // 500.
            if (m_eTyp == eAchsTyp.Value)
            {
                m_dMin = 0.0;
                m_dMax = 100.0;
                m_bDoNoMarke = false;
                m_dNoMarke = 0.0;
                m_dStep = 100;
                m_dStepTxt = 500;
                m_dMasstab = 1.0;
                m_szLegende = "Werte-Achse";
                m_szFormat = "{0:F2}";
                m_dFaktorFmt = 1.0;
            }
            else
            {
                // Date defaults: one year from 1 Jan 2007, so Prepare gives 365 days. There is a
                // tick every 10 days and a label every 30 days.
                m_szMaske = "dd.MM.yyyy";
                m_dtMinDate = new DateTime(2007, 1, 1);
                m_dtMaxDate = new DateTime(2008, 1, 1);
                m_nStep = 10;
                m_nStepTxt = 30;
                m_eDoStep = eTicksEvery.Day;
                m_eDoStepTxt = eTicksEvery.Day;
                m_dMasstab = 1.0;
                m_szLegende = "Zeit-Achse";
            }
        }

        /// <summary>
        /// Sets application name, id, and the two application codes. All four end up in every
        /// CreateXData result, and the id also names the group.
        /// </summary>
        public void SetApplikation(string szAppl, int nId, int nAppXED, int nAppKennung)
        {
            m_szApplikation = szAppl;
            m_nId = nId;
            m_nAppXED = nAppXED;
            m_nAppKennung = nAppKennung;
        }
        #endregion

        #region interne_Methoden
        /// <summary>
        /// Draws the half-length unlabelled ticks after dLastDate and strictly before dMaxDate,
        /// stepping by m_nStep units of m_eDoStep. dLenMarke carries the side chosen by the caller.
        /// </summary>
        internal void DrawDatumTickMarks(vdDocument clVdDocument, DateTime dLastDate, DateTime dMaxDate, double dLenMarke)
        {
            double dPos;
            Point3D ptAt = new Point3D();
            Point3D ptTo = new Point3D();
            // Only the coordinate along the axis changes inside the loop. The tick runs across the
            // axis from the baseline for half of dLenMarke.
            if (m_eRichtung == eAchsRichtung.Vertikal)
            {
                ptAt.Set(m_clBasePoint.X, m_clBasePoint.Y, 0.0);
                ptTo.Set(m_clBasePoint.X + dLenMarke * 0.5, m_clBasePoint.Y, 0.0);
            }
            else
            {
                ptAt.Set(m_clBasePoint.X, m_clBasePoint.Y, 0.0);
                ptTo.Set(m_clBasePoint.X, m_clBasePoint.Y + dLenMarke * 0.5, 0.0);
            }
            // Steps once before the loop, so dLastDate itself gets no tick here; DrawDatum has
            // already drawn a labelled tick there.
            switch (m_eDoStep)
            {
                case eTicksEvery.Day: dLastDate = dLastDate.AddDays(m_nStep); break;
                case eTicksEvery.Month: dLastDate = dLastDate.AddMonths(m_nStep); break;
                case eTicksEvery.Year: dLastDate = dLastDate.AddYears(m_nStep); break;
            }
            // Example: from 1 Jan 2007 up to 31 Jan with m_nStep 10 and unit day, ticks go at 11
            // and 21 Jan. 31 Jan is not before dMaxDate, so it gets none.
            while (m_nStep > 0 && dLastDate < dMaxDate)
            {
                // Position counts from m_dtMinDate, not from dLastDate, so ticks line up with the
                // labels. On 11 Jan at scale 2 the position is 20.
                dPos = (dLastDate - m_dtMinDate).TotalDays * m_dMasstab;

                if (m_eRichtung == eAchsRichtung.Vertikal)
                {
                    ptAt.Y = m_clBasePoint.Y + dPos;
                    ptTo.Y = m_clBasePoint.Y + dPos;
                }
                else
                {
                    ptAt.X = m_clBasePoint.X + dPos;
                    ptTo.X = m_clBasePoint.X + dPos;
                }
                vdHandle VdHandle;
                CL_aldenorXData ext = CreateXData(ALDENOR_ACHSE_XED_TICKS);
                VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, ptAt, ptTo, 0.0, m_szLayer, (short)m_nFarbe, ext);
                AddEntityToGroup(clVdDocument, VdHandle);

                switch (m_eDoStep)
                {
                    case eTicksEvery.Day: dLastDate = dLastDate.AddDays(m_nStep); break;
                    case eTicksEvery.Month: dLastDate = dLastDate.AddMonths(m_nStep); break;
                    case eTicksEvery.Year: dLastDate = dLastDate.AddYears(m_nStep); break;
                }
            }


        }
        //**
        //**
        internal void DrawDatum(vdDocument clVdDocument)
        {
            double dPos, dMarke;
            Point3D ptAt, ptTo, ptTxt;
            double dLenTick, dLenTxt, dLenMarke, dRotAngle;
            VdConstHorJust eTxtJust;
            VdConstVerJust eTxtAlign;
            // Sets sizes and alignment. In this method dLenMarke is the tick length, dLenTick the
            // label offset and dLenTxt the legend offset. Example with height 5, no m_dLenMarks,
            // text left or below, horizontal axis: tick -10, label -12.5, legend -30. On a
            // vertical axis the label is at -15 and the legend at -70.
            if (m_bTextLinksUnten)
            {
                if (m_dLenMarks <= 0.0) dLenMarke = -m_dTextHoehe * 2.0;
                else dLenMarke = (-m_dLenMarks);

                if (m_eRichtung == eAchsRichtung.Vertikal)
                {
                    dLenTick = dLenMarke - m_dTextHoehe;
                    dLenTxt = -m_dTextHoehe * 2.0 * 7.0;
                    eTxtAlign = VERJUST_MITTE;
                    eTxtJust = VdConstHorJust.VdTextHorRight;
                }
                else
                {
                    dLenTick = dLenMarke - m_dTextHoehe * 0.5;
                    dLenTxt = -m_dTextHoehe * 2.0 * 3.0;
                    eTxtAlign = VdConstVerJust.VdTextVerBaseLine;
                    eTxtJust = HORJUST_TEXTMITTE;
                }
            }
            else
            {
                if (m_dLenMarks <= 0.0) dLenMarke = m_dTextHoehe * 2.0;
                else dLenMarke = m_dLenMarks;
                if (m_eRichtung == eAchsRichtung.Vertikal)
                {
                    dLenTick = dLenMarke + m_dTextHoehe;
                    dLenTxt = m_dTextHoehe * 2.0 * 7.0;
                    eTxtAlign = VERJUST_MITTE;
                    eTxtJust = VdConstHorJust.VdTextHorLeft;

                }
                else
                {
                    dLenTick = dLenMarke + m_dTextHoehe * 0.5;
                    dLenTxt = m_dTextHoehe * 2.0 * 3.0;
                    eTxtAlign = VERJUST_MITTE;
                    eTxtJust = HORJUST_TEXTMITTE;
                }
            }
            // Axis length in drawing units, for example 365 days at scale 1 gives 365.
            dPos = (m_dtMaxDate - m_dtMinDate).TotalDays * m_dMasstab;

            ptAt = new Point3D(m_clBasePoint);
            ptTo = new Point3D(m_clBasePoint);
            ptTxt = new Point3D();

            if (m_eRichtung == eAchsRichtung.Vertikal) ptTo.Y += dPos;
            else ptTo.X += dPos;

            DateTime dDate, dLastDate;
            vdHandle VdHandle;
            // The baseline runs from the base point along the axis for dPos.
            CL_aldenorXData ext = CreateXData(ALDENOR_ACHSE_XED_BASIS);
            VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, ptAt, ptTo, 0.0, m_szLayer, (short)m_nFarbe, ext);
            AddEntityToGroup(clVdDocument, VdHandle);

            dDate = m_dtMinDate;
            dLastDate = dDate;

            // Places the first labelled tick and its label at the base point, which corresponds to
            // m_dtMinDate.
            ptAt.Set(m_clBasePoint.X, m_clBasePoint.Y, 0.0);

            if (m_eRichtung == eAchsRichtung.Vertikal)
            {
                ptTo.Set(ptAt.X + dLenMarke, ptAt.Y, 0.0);
                ptTxt.Set(ptAt.X + dLenTick, ptAt.Y, 0.0);
            }
            else
            {
                ptTo.Set(ptAt.X, ptAt.Y + dLenMarke, 0.0);
                ptTxt.Set(ptAt.X, ptAt.Y + dLenTick, 0.0);
            }

            // Draws labelled ticks from m_dtMinDate up to and including m_dtMaxDate. A label lands
            // on the maximum only if the label steps reach it exactly.
            while (m_nStepTxt > 0 && dDate <= m_dtMaxDate)
            {

                ext = CreateXData(ALDENOR_ACHSE_XED_TICKS);
                VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, ptAt, ptTo, 0.0, m_szLayer, (short)m_nFarbe, ext);
                AddEntityToGroup(clVdDocument, VdHandle);
                ext = CreateXData(ALDENOR_ACHSE_XED_TICKS_TEXT);
                VdHandle = CL_aldenorVDRAW.CreateText(clVdDocument, ptTxt, dDate.ToString(m_szMaske), eTxtAlign, eTxtJust, m_dTextHoehe, 0.0, m_szLayer, (short)m_nFarbe, ext);
                AddEntityToGroup(clVdDocument, VdHandle);

                // Only grid positions off the base point are kept, so the first label at
                // m_dtMinDate adds nothing to m_liGrid.
                if (m_bSaveGrid)
                {
                    if (m_eRichtung == eAchsRichtung.Vertikal)
                    {
                        if (ptTxt.Y != BasePoint.Y) m_liGrid.Add(ptTxt.Y);
                    }
                    else
                    {
                        if (ptTxt.X != BasePoint.X) m_liGrid.Add(ptTxt.X);
                    }
                }
                // Fills the unlabelled ticks between the previous label and this one. On the first
                // pass both dates are equal, and the tick step moves past the end at once, so
                // nothing is drawn.
                DrawDatumTickMarks(clVdDocument, dLastDate, dDate, dLenMarke);

                dLastDate = dDate;

                // The labelled dates advance by m_nStepTxt in the unit (day, month or year) given
                // by m_eDoStepTxt.
                switch (m_eDoStepTxt)
                {
                    case eTicksEvery.Day: dDate = dDate.AddDays(m_nStepTxt); break;
                    // AddMonths limits the day to the target month's length, and the result is
                    // stepped again. So labels starting on 31 Jan go to 28 Feb and then to 28 Mar.
                    case eTicksEvery.Month: dDate = dDate.AddMonths(m_nStepTxt); break;
                    case eTicksEvery.Year: dDate = dDate.AddYears(m_nStepTxt); break;
                }
                dMarke = (dDate - m_dtMinDate).TotalDays * m_dMasstab;
                if (m_eRichtung == eAchsRichtung.Vertikal)
                {
                    ptAt.Y = m_clBasePoint.Y + dMarke;
                    ptTo.Y = m_clBasePoint.Y + dMarke;
                    ptTxt.Y = m_clBasePoint.Y + dMarke;
                }
                else
                {
                    ptAt.X = m_clBasePoint.X + dMarke;
                    ptTo.X = m_clBasePoint.X + dMarke;
                    ptTxt.X = m_clBasePoint.X + dMarke;
                }
            }
            // Fills unlabelled ticks after the last label up to the maximum date.
            DrawDatumTickMarks(clVdDocument, dLastDate, m_dtMaxDate, dLenMarke);

            // Places the legend at the far end of the axis, 1.5 times the text height tall. On a
            // vertical axis it is rotated 90 degrees and pushed out by dLenTxt. On a horizontal
            // axis it is right-justified at the end, dLenTxt below or above.
            if (m_szLegende.Length > 0)
            {
                if (m_eRichtung == eAchsRichtung.Vertikal)
                {
                    eTxtAlign = VERJUST_MITTE;
                    eTxtJust = VdConstHorJust.VdTextHorRight;
                    dRotAngle = Math.PI / 2.0;

                    ptTxt.X = m_clBasePoint.X + dLenTxt;
                    ptTxt.Y = m_clBasePoint.Y + dPos;
                }
                else
                {
                    eTxtAlign = VERJUST_MITTE;
                    eTxtJust = VdConstHorJust.VdTextHorRight;
                    dRotAngle = 0.0;

                    ptTxt.X = m_clBasePoint.X + dPos;
                    ptTxt.Y = m_clBasePoint.Y + dLenTxt;
                }
                ext = CreateXData(ALDENOR_ACHSE_XED_LEGENDE);
                VdHandle = CL_aldenorVDRAW.CreateText(clVdDocument, ptTxt, m_szLegende, eTxtAlign, eTxtJust, m_dTextHoehe * 1.5, dRotAngle, m_szLayer, (short)m_nFarbe, ext);
                AddEntityToGroup(clVdDocument, VdHandle);
            }

        }
        //**
        //**
        internal bool iDoMarkierungText(double dMarke, double dStepText)
        {
            double dText, dFkt;

            // eps and epf scale with the label step, so the tolerance is relative. For step 500
            // they are 5e-6 and 5.5e-6.
            double eps = dStepText * 10.0e-09;
            double epf = dStepText * 11.0e-09;

            dText = dStepText;
            dFkt = Math.Abs(dMarke) + eps;

            // Adding eps before the remainder and removing it afterwards makes a value just below
            // a multiple count as the multiple. With step 500, 499.9999999 becomes 500.0000049,
            // remainder about 4.9e-6, minus eps gives about 0. The absolute value of the mark is
            // used, so -500 is treated like 500.
            dFkt = Math.Abs(Tools.CL_aldenorTools.fmod(dFkt, dText) - eps);

            // For mark 100 and step 500 the result is about 100, far above epf, so 100 is not
            // labelled. For mark 0 it is 0, so 0 is labelled.
            if (dFkt < epf)
                return true;
            else
                return false;
        }
        //**
        //**
        internal void DrawWerte(vdDocument clVdDocument)
        {
            // Draws the value axis with ticks on multiples of m_dStep, counted from zero. The
            // longest label length is tracked so that a vertical legend clears the labels.
            double dPos, dMarke, dMaxVert, dRotAng;
            Point3D ptAt, ptTo, ptTxt;
            double dLenTick, dLenTxt, dLenMarke;
            int nMaxDigits;
            string sText;
            bool DoText;
            VdConstHorJust eTxtJust;
            VdConstVerJust eTxtAlign;
            // Konstantenversion:
            if (m_bTextLinksUnten)
            {
                // Same layout rules as DrawDatum, but here dLenTick is the tick length and
                // dLenMarke is the label offset. A vertical legend offset is taken from dLenTick
                // below instead of dLenTxt.
                if (m_dLenMarks <= 0.0) dLenTick = -m_dTextHoehe * 2.0;
                else dLenTick = -m_dLenMarks;

                if (m_eRichtung == eAchsRichtung.Vertikal)
                {
                    dLenMarke = dLenTick - m_dTextHoehe;
                    dLenTxt = -m_dTextHoehe * 2.0;
                    eTxtAlign = VERJUST_MITTE;
                    eTxtJust = VdConstHorJust.VdTextHorRight;
                }
                else
                {
                    dLenMarke = dLenTick - m_dTextHoehe * 0.5;
                    dLenTxt = -m_dTextHoehe * 2.0 * 3.0;
                    eTxtAlign = VdConstVerJust.VdTextVerBaseLine;
                    eTxtJust = HORJUST_TEXTMITTE;
                }
            }
            else
            {
                if (m_dLenMarks <= 0.0) dLenTick = m_dTextHoehe * 2.0;
                else dLenTick = m_dLenMarks;

                if (m_eRichtung == eAchsRichtung.Vertikal)
                {
                    dLenMarke = dLenTick + m_dTextHoehe;
                    dLenTxt = m_dTextHoehe * 2.0;
                    eTxtAlign = VERJUST_MITTE;
                    eTxtJust = VdConstHorJust.VdTextHorLeft;

                }
                else
                {
                    dLenMarke = dLenTick + m_dTextHoehe * 0.5;
                    dLenTxt = m_dTextHoehe * 2.0 * 3.0;
                    eTxtJust = HORJUST_TEXTMITTE;
                    eTxtAlign = VERJUST_MITTE;
                }
            }
            // Axis length in drawing units. The baseline, the bounds check for ticks, and the
            // legend all use it.
            dPos = (m_dMax - m_dMin) * m_dMasstab;

            ptAt = new Point3D(m_clBasePoint);
            ptTo = new Point3D(m_clBasePoint);
            ptTxt = new Point3D();

            if (m_eRichtung == eAchsRichtung.Vertikal) ptTo.Y += dPos;
            else ptTo.X += dPos;

            vdHandle VdHandle;
            // Baseline from the base point, the same as for the date axis.
            CL_aldenorXData ext = CreateXData(ALDENOR_ACHSE_XED_BASIS);
            VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, ptAt, ptTo, 0.0, m_szLayer, (short)m_nFarbe, ext);
            AddEntityToGroup(clVdDocument, VdHandle);

            // alle Marken zeichnen, also gesamten Wertebereich abdecken:
            // mindesten 1*m_dStep belegt, also von 23.5 bis 27.5 kleinste Einteilung 2*m_dStep, 


            // Ich brauche wegen der vertikalen Ausrichtung schon den betragmäßig grössten Wert nMaxDigits, deswegen 
            // muss ich die Marken schon vorher zeichnen:

            double d_min, d_max;
            // d_min truncates m_dMin to a multiple of the step toward zero, and d_max is one step
            // past the multiple below m_dMax. Example: min 23.5, max 27.5, step 1 gives candidates
            // 23 to 28.
            d_min = (int)(m_dMin / m_dStep) * m_dStep;
            d_max = ((int)(m_dMax / m_dStep) + 1) * m_dStep;

            // dMaxVert is the offset of the first candidate from m_dMin; it is -0.5 in the
            // example. n_MaxVert = 5 gives six candidates.
            dMaxVert = d_min - m_dMin;
            int n_MaxVert = (int)((d_max - d_min) / m_dStep);

            ptTo.Z = 0.0;
            ptAt.Z = 0.0;
            ptTxt.Z = 0.0;
            nMaxDigits = 0;
            int n;
            // Each candidate at value d_min + n * step is placed at (dMaxVert + n * step) *
            // m_dMasstab. The exact comparison with m_dNoMarke only matches if that sum lands
            // exactly on the value.
            for (n = 0; n <= n_MaxVert; n++)
            {
                // anzuzeigende Marke:
                dMarke = d_min + n * m_dStep;

                // falls diese Marke nicht an der falschen Stelle gezeichnet wird:
                if (m_bDoNoMarke && dMarke == m_dNoMarke) continue;

                // Soll die Marke hinter dieser Nummer beschriftet werden?
                DoText = iDoMarkierungText(dMarke, m_dStepTxt);

                // Die Marke wird zuerst quasi am Nullpunkt gezeichnet 
                // anschliessend wird das Zeichenteil je nach Ausrichtung verschoben
                if (m_eRichtung == eAchsRichtung.Vertikal)
                {
                    ptAt.X = m_clBasePoint.X;
                    // In the example, n = 0 gives -0.5 and n = 5 gives 4.5 on an axis of length 4.
                    // The bounds check drops both, leaving ticks 24 to 27.
                    ptAt.Y = m_clBasePoint.Y + (dMaxVert + (n * m_dStep)) * m_dMasstab;
                    ptTo.Y = ptAt.Y;

                    // Labelled ticks are full length and unlabelled ones half length; the sign of
                    // dLenTick puts both on the label side.
                    if (DoText) ptTo.X = m_clBasePoint.X + dLenTick;
                    else ptTo.X = m_clBasePoint.X + dLenTick * 0.5;

                    // Ticks before the base point or past the axis end are skipped entirely. This
                    // trims the extra candidates added by the truncation above.
                    if (ptAt.Y < m_clBasePoint.Y || ptAt.Y > m_clBasePoint.Y + dPos) continue;

                    ptTxt.X = m_clBasePoint.X + dLenMarke;
                    ptTxt.Y = ptAt.Y;
                }
                else
                {
                    ptAt.X = m_clBasePoint.X + (dMaxVert + (n * m_dStep)) * m_dMasstab;
                    ptAt.Y = m_clBasePoint.Y;
                    ptTo.X = ptAt.X;

                    if (DoText) ptTo.Y = m_clBasePoint.Y + dLenTick;
                    else ptTo.Y = m_clBasePoint.Y + dLenTick * 0.5;

                    if (ptAt.X < m_clBasePoint.X || ptAt.X > m_clBasePoint.X + dPos) continue;

                    ptTxt.X = ptAt.X;
                    ptTxt.Y = m_clBasePoint.Y + dLenMarke;
                }

                ext = CreateXData(ALDENOR_ACHSE_XED_TICKS);
                VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, ptAt, ptTo, 0.0, m_szLayer, (short)m_nFarbe, ext);
                AddEntityToGroup(clVdDocument, VdHandle);

                if (DoText)
                {
                    // The invariant culture gives a decimal point whatever the system culture is.
                    // With format {0:F2} and factor 1, tick 25 prints as 25.00, five characters
                    // for nMaxDigits.
                    sText = string.Format(CultureInfo.InvariantCulture, m_szFormat, (dMarke * m_dFaktorFmt));
                    nMaxDigits = Math.Max(nMaxDigits, sText.Length);

                    ext = CreateXData(ALDENOR_ACHSE_XED_TICKS_TEXT);
                    VdHandle = CL_aldenorVDRAW.CreateText(clVdDocument, ptTxt, sText, eTxtAlign, eTxtJust, m_dTextHoehe, 0.0, m_szLayer, (short)m_nFarbe, ext);
                    AddEntityToGroup(clVdDocument, VdHandle);

                    // Stores the absolute label coordinate; a label exactly on the base point is
                    // not stored.
                    if (m_bSaveGrid)
                    {
                        if (m_eRichtung == eAchsRichtung.Vertikal)
                        {
                            if (ptTxt.Y != BasePoint.Y) m_liGrid.Add(ptTxt.Y);
                        }
                        else
                        {
                            if (ptTxt.X != BasePoint.X) m_liGrid.Add(ptTxt.X);
                        }
                    }
                }
            }
            if (m_szLegende.Length > 0)
            {
                if (m_eRichtung == eAchsRichtung.Vertikal)
                {
                    eTxtAlign = VERJUST_MITTE;
                    eTxtJust = VdConstHorJust.VdTextHorRight;
                    dRotAng = Math.PI / 2.0;

                    // Integer division: a longest label of 6 characters gives (7/2 + 2) = 5 tick
                    // lengths. With text height 5 on the left side that is -50 from the axis. A
                    // horizontal legend goes 3 tick lengths away.
                    ptTxt.X = m_clBasePoint.X + (((nMaxDigits + 1) / 2 + 2) * dLenTick);
                    ptTxt.Y = m_clBasePoint.Y + dPos;
                }
                else
                {
                    eTxtAlign = VERJUST_MITTE;
                    eTxtJust = VdConstHorJust.VdTextHorRight;
                    dRotAng = 0.0;
                    ptTxt.X = m_clBasePoint.X + dPos;
                    ptTxt.Y = m_clBasePoint.Y + (3 * dLenTick);
                }
                ext = CreateXData(ALDENOR_ACHSE_XED_LEGENDE);
                VdHandle = CL_aldenorVDRAW.CreateText(clVdDocument, ptTxt, m_szLegende, eTxtAlign, eTxtJust, m_dTextHoehe * 1.5, dRotAng, m_szLayer, (short)m_nFarbe, ext);
                AddEntityToGroup(clVdDocument, VdHandle);
            }
        }

        //**
        //**
        internal void DrawWerte(vdDocument clVdDocument, double dTickBasePoint)
        {
            // Value axis whose ticks are aligned to dTickBasePoint instead of multiples from zero.
            // Labels show the distance from that point, and labelling is tested on the distance.
            double dPos, the_BasePoint, dMarke, dMaxVert, dRotAngle;
            Point3D ptAt, ptTo, ptTxt;
            double dLenMark, dLenTick, dLenTxt;
            int nMaxDigits;
            string szText;
            bool DoText;
            VdConstHorJust eTxtJust;
            VdConstVerJust eTxtAlign;
            // Konstantenversion:
            if (m_bTextLinksUnten)
            {
                if (m_dLenMarks <= 0.0) dLenTick = -m_dTextHoehe * 2.0;
                else dLenTick = m_dLenMarks * (-1.0);

                if (m_eRichtung == eAchsRichtung.Vertikal)
                {
                    dLenMark = dLenTick - m_dTextHoehe;
                    dLenTxt = -m_dTextHoehe * 2.0;
                    eTxtAlign = VERJUST_MITTE;
                    eTxtJust = VdConstHorJust.VdTextHorRight;
                }
                else
                {
                    dLenMark = dLenTick - m_dTextHoehe * 0.5;
                    dLenTxt = -m_dTextHoehe * 2.0 * 3.0;
                    eTxtAlign = VdConstVerJust.VdTextVerBaseLine;
                    eTxtJust = HORJUST_TEXTMITTE;
                }
            }
            else
            {
                if (m_dLenMarks <= 0.0) dLenTick = m_dTextHoehe * 2.0;
                else dLenTick = m_dLenMarks;

                if (m_eRichtung == eAchsRichtung.Vertikal)
                {
                    dLenMark = dLenTick + m_dTextHoehe;
                    dLenTxt = m_dTextHoehe * 2.0;
                    eTxtAlign = VERJUST_MITTE;
                    eTxtJust = VdConstHorJust.VdTextHorLeft;

                }
                else
                {
                    dLenMark = dLenTick + m_dTextHoehe * 0.5;
                    dLenTxt = m_dTextHoehe * 2.0 * 3.0;
                    eTxtJust = HORJUST_TEXTMITTE;
                    eTxtAlign = VERJUST_MITTE;
                }
            }
            dPos = (m_dMax - m_dMin) * m_dMasstab;

            ptAt = new Point3D(m_clBasePoint);
            ptTo = new Point3D(m_clBasePoint);
            ptTxt = new Point3D();

            if (m_eRichtung == eAchsRichtung.Vertikal) ptTo.Y += dPos;
            else ptTo.X += dPos;

            vdHandle VdHandle;
            CL_aldenorXData ext = CreateXData(ALDENOR_ACHSE_XED_BASIS);
            VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, ptAt, ptTo, 0.0, m_szLayer, (short)m_nFarbe, ext);
            AddEntityToGroup(clVdDocument, VdHandle);

            // alle Marken zeichnen, also gesamten Wertebereich abdecken:
            // mindesten 1*m_dStep belegt, also von 23.5 bis 27.5 kleinste Einteilung 2*m_dStep, 

            // Ich brauche wegen der vertikalen Ausrichtung schon den betragmäßig grössten Wert nMaxDigits, deswegen 
            // muss ich die Marken schon vorher zeichnen:

            the_BasePoint = dTickBasePoint;
            while (the_BasePoint - m_dStep >= m_dMin) the_BasePoint -= m_dStep;
            double d_max = dTickBasePoint;
            while (d_max + m_dStep <= m_dMax) d_max += m_dStep;

            // The two loops before this walk from dTickBasePoint down while still at least m_dMin,
            // and up while still at most m_dMax. m_dStep must be positive for them to end.
            // Example: min 10, max 30, base 17, step 5 gives the_BasePoint 12, d_max 27, dMaxVert
            // 2 and n_MaxVert 3. The ticks are 12, 17, 22 and 27, at positions 2, 7, 12 and 17
            // times the scale.
            dMaxVert = the_BasePoint - m_dMin;
            int n_MaxVert = (int)((d_max - the_BasePoint) / m_dStep);

            ptTo.Z = 0.0;
            ptAt.Z = 0.0;
            ptTxt.Z = 0.0;
            nMaxDigits = 0;
            int n;
            for (n = 0; n <= n_MaxVert; n++)
            {
                // anzuzeigende Marke:
                dMarke = the_BasePoint + n * m_dStep;

                // falls diese Marke nicht an der falschen Stelle gezeichnet wird:
                if (m_bDoNoMarke && dMarke == m_dNoMarke) continue;

                // Soll die Marke hinter dieser Nummer beschriftet werden?
                DoText = iDoMarkierungText(dMarke - dTickBasePoint, m_dStepTxt);

                // Die Marke wird zuerst quasi am Nullpunkt gezeichnet 
                // anschliessend wird das Zeichenteil je nach Ausrichtung verschoben
                if (m_eRichtung == eAchsRichtung.Vertikal)
                {
                    // The tick geometry and the bounds check match DrawWerte without a base point.
                    // Here the marks already lie inside the range, so the check seldom drops one.
                    ptAt.X = m_clBasePoint.X;
                    ptAt.Y = m_clBasePoint.Y + (dMaxVert + (n * m_dStep)) * m_dMasstab;
                    ptTo.Y = ptAt.Y;

                    if (DoText) ptTo.X = m_clBasePoint.X + dLenTick;
                    else ptTo.X = m_clBasePoint.X + dLenTick * 0.5;

                    if (ptAt.Y < m_clBasePoint.Y || ptAt.Y > m_clBasePoint.Y + dPos) continue;

                    ptTxt.X = m_clBasePoint.X + dLenMark;
                    ptTxt.Y = ptAt.Y;
                }
                else
                {
                    ptAt.X = m_clBasePoint.X + (dMaxVert + (n * m_dStep)) * m_dMasstab;
                    ptAt.Y = m_clBasePoint.Y;
                    ptTo.X = ptAt.X;

                    if (DoText) ptTo.Y = m_clBasePoint.Y + dLenTick;
                    else ptTo.Y = m_clBasePoint.Y + dLenTick * 0.5;

                    if (ptAt.X < m_clBasePoint.X || ptAt.X > m_clBasePoint.X + dPos) continue;

                    ptTxt.X = ptAt.X;
                    ptTxt.Y = m_clBasePoint.Y + dLenMark;
                }

                ext = CreateXData(ALDENOR_ACHSE_XED_TICKS);
                VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, ptAt, ptTo, 0.0, m_szLayer, (short)m_nFarbe, ext);
                AddEntityToGroup(clVdDocument, VdHandle);

                if (DoText)
                {
                    // The label is the distance from dTickBasePoint. In the example the labels
                    // would read -5, 0, 5 and 10. With label step 10 only 0 and 10 pass
                    // iDoMarkierungText.
                    szText = string.Format(CultureInfo.InvariantCulture, m_szFormat, ((dMarke - dTickBasePoint) * m_dFaktorFmt));
                    nMaxDigits = Math.Max(nMaxDigits, szText.Length);

                    ext = CreateXData(ALDENOR_ACHSE_XED_TICKS_TEXT);
                    VdHandle = CL_aldenorVDRAW.CreateText(clVdDocument, ptTxt, szText, eTxtAlign, eTxtJust, m_dTextHoehe, 0.0, m_szLayer, (short)m_nFarbe, ext);
                    AddEntityToGroup(clVdDocument, VdHandle);

                    if (m_bSaveGrid)
                    {
                        if (m_eRichtung == eAchsRichtung.Vertikal)
                        {
                            if (ptTxt.Y != BasePoint.Y) m_liGrid.Add(ptTxt.Y);
                        }
                        else
                        {
                            if (ptTxt.X != BasePoint.X) m_liGrid.Add(ptTxt.X);
                        }
                    }
                }
            }
            if (m_szLegende.Length > 0)
            {
                if (m_eRichtung == eAchsRichtung.Vertikal)
                {
                    eTxtAlign = VERJUST_MITTE;
                    eTxtJust = VdConstHorJust.VdTextHorRight;
                    dRotAngle = Math.PI / 2.0;

                    // Legend placement follows the same longest-label rule as the other DrawWerte.
                    ptTxt.X = m_clBasePoint.X + (((nMaxDigits + 1) / 2 + 2) * dLenTick);
                    ptTxt.Y = m_clBasePoint.Y + dPos;
                }
                else
                {
                    eTxtAlign = VERJUST_MITTE;
                    eTxtJust = VdConstHorJust.VdTextHorRight;
                    dRotAngle = 0.0;
                    ptTxt.X = m_clBasePoint.X + dPos;
                    ptTxt.Y = m_clBasePoint.Y + (3 * dLenTick);
                }
                ext = CreateXData(ALDENOR_ACHSE_XED_LEGENDE);
                VdHandle = CL_aldenorVDRAW.CreateText(clVdDocument, ptTxt, m_szLegende, eTxtAlign, eTxtJust, m_dTextHoehe * 1.5, dRotAngle, m_szLayer, (short)m_nFarbe, ext);
                AddEntityToGroup(clVdDocument, VdHandle);
            }
        }
        //***************************************************************
        //***  erzeugt einen Achsen-Parallelen für ein Gittersystem ...
        internal void DrawAchsParallele(vdDocument clVdDocument, double dAtPoint)
        {
            // Draws one line parallel to the axis, with the same length, offset sideways by
            // dAtPoint. The offset is in X for a vertical axis and in Y for a horizontal one. It
            // is tagged as grid.
            double dLen;
            if (m_eTyp == eAchsTyp.Value)
                dLen = (m_dMax - m_dMin) * m_dMasstab;
            else
            {
                dLen = (m_dtMaxDate - m_dtMinDate).TotalDays;
                dLen = dLen * m_dMasstab;
            }

            // die Parallele zeichnen:
            Point3D BasePointAt = new Point3D(m_clBasePoint);
            Point3D BasePointTo = new Point3D(m_clBasePoint);

            // A vertical axis runs along Y, so the offset goes into X and the length into Y; a
            // horizontal axis is the other way round.
            if (m_eRichtung == eAchsRichtung.Vertikal)
            {
                BasePointAt.X += dAtPoint;
                BasePointTo.X += dAtPoint;
                BasePointTo.Y += dLen;
            }
            else
            {
                BasePointTo.X += dLen;
                BasePointAt.Y += dAtPoint;
                BasePointTo.Y += dAtPoint;
            }
            vdHandle VdHandle;
            CL_aldenorXData ext = CreateXData(ALDENOR_ACHSE_XED_GRID);
            VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, BasePointAt, BasePointTo, 0.0, m_szLayer, (short)m_nFarbe, ext);
            AddEntityToGroup(clVdDocument, VdHandle);

        }
        //**
        //**
        public void Prepare()
        {
            // Fills the two length fields from the current range and scale. It must run after min,
            // max and scale are set, and before DrawHorizont. Example: 1 Jan 2007 to 1 Jan 2008 at
            // scale 0.5 gives 365 and 182.5.
            if (m_eTyp == eAchsTyp.Value)
            {
                m_dGesamtLaenge = m_dMax - m_dMin;
                m_dGesamtLaengePlt = m_dGesamtLaenge * m_dMasstab;
            }
            else
            {
                m_dGesamtLaenge = ((m_dtMaxDate - m_dtMinDate).TotalDays);
                m_dGesamtLaengePlt = m_dGesamtLaenge * m_dMasstab;
            }

        }
        public void Draw(vdDocument clVdDocument)
        {
            // Chooses the value or date drawing by the axis type.
            if (m_eTyp == eAchsTyp.Value)
                DrawWerte(clVdDocument);
            else
                DrawDatum(clVdDocument);
        }
        public void Draw(vdDocument clVdDocument, double dTickBasePoint)
        {
            // Only value axes use a tick base point; on a date axis this overload draws nothing.
            if (m_eTyp == eAchsTyp.Value)
                DrawWerte(clVdDocument, dTickBasePoint);
        }
        //**
        //**
        public void DrawPunktNrVertikal(vdDocument clVdDocument, aldenorPunktLinie clLine, bool bRechts, double dMaxX)
        {
            // Marks each point of clLine at its height along a vertical axis. With bRechts the
            // marks start at base X plus dMaxX and point right; otherwise they start at the axis
            // and point left. Texts are justified away from the axis.
            Point3D ptAt = new Point3D();
            Point3D ptTo = new Point3D();
            double dR, dLenText, dTxtTo;
            int n, c;
            VdConstVerJust eTxtAlign = VERJUST_MITTE;
            VdConstHorJust eTxtJust = VdConstHorJust.VdTextHorLeft;
            if (m_nJedenNtenPunkt == 0) return;
            // With the GRID_PKTNR flag, the grid positions saved by Draw are discarded and
            // replaced by the heights of labelled points.
            if ((m_nGridTyp & ALDENOR_DIAGRAMM_GRID_PKTNR) == ALDENOR_DIAGRAMM_GRID_PKTNR) m_liGrid.Clear();

            if (bRechts)
            {
                eTxtAlign = VERJUST_MITTE;
                eTxtJust = VdConstHorJust.VdTextHorLeft;
            }
            else
            {
                eTxtAlign = VERJUST_MITTE;
                eTxtJust = VdConstHorJust.VdTextHorRight;
            }
            dLenText = m_dTextHoehe * 2.0;
            dTxtTo = m_dTextHoehe * 2.5;

            c = 0;
            // Shifts heights so that m_dMin falls on the base point. With m_dMin 200, height 215
            // and scale 2, the mark is 30 above the base.
            dR = 0.0 - m_dMin;
            for (n = 0; n < clLine.Count; n++)
            {

                // A point with the same coordinates as the one before it is skipped and does not
                // advance c, so duplicates neither get a mark nor shift the every-Nth labelling.
                if (n > 0 && clLine[n].m_clKoordinaten.IDENT_3D(clLine[n - 1].m_clKoordinaten)) continue;
                if (bRechts)
                {
                    ptAt.Set(m_clBasePoint.X + dMaxX, m_clBasePoint.Y + (clLine[n].m_dH + dR) * m_dMasstab, 0.0);
                    ptTo.Set(ptAt.X + dLenText, ptAt.Y, 0.0);
                }
                else
                {
                    ptAt.Set(m_clBasePoint.X, m_clBasePoint.Y + (clLine[n].m_dH + dR) * m_dMasstab, 0.0);
                    ptTo.Set(ptAt.X - dLenText, ptAt.Y, 0.0);
                }

                vdHandle VdHandle;
                CL_aldenorXData ext = CreateXData(ALDENOR_DIAGRAMM_GRID_PKTNR);
                VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, ptAt, ptTo, 0.0, m_szLayer, (short)m_nFarbe, ext);
                AddEntityToGroup(clVdDocument, VdHandle);

                // With m_nJedenNtenPunkt 3, the first, fourth, seventh and so on of the drawn
                // points get a text. The text sits 2.5 text heights from the mark start, beyond
                // the 2-height mark.
                if (c % m_nJedenNtenPunkt == 0)
                {
                    if (bRechts)
                        ptTo.X = ptAt.X + dTxtTo;
                    else
                        ptTo.X = ptAt.X - dTxtTo;

                    ext = CreateXData(ALDENOR_DIAGRAMM_GRID_PKTNR);
                    VdHandle = CL_aldenorVDRAW.CreateText(clVdDocument, ptTo, clLine[n].m_csPunktnr, eTxtAlign, eTxtJust, m_dTextHoehe, 0.0, m_szLayer, (short)m_nFarbe, ext);
                    AddEntityToGroup(clVdDocument, VdHandle);

                    // Stores the absolute Y of the labelled point for DrawGrid.
                    if ((m_nGridTyp & ALDENOR_DIAGRAMM_GRID_PKTNR) == ALDENOR_DIAGRAMM_GRID_PKTNR)
                        m_liGrid.Add(ptAt.Y);

                }
                c++;

            }
        }
        //**
        //**
        public void DrawPunktNr(vdDocument clVdDocument, aldenorPunktLinie clLine, double dMaxY)
        {

            // Horizontal counterpart for a point line: a mark at each point's m_dR, starting at
            // base Y plus dMaxY and pointing up by two text heights. Labels are rotated 90
            // degrees.
            Point3D ptAt = new Point3D();
            Point3D ptTo = new Point3D();
            if (m_nJedenNtenPunkt == 0) return;
            if ((m_nGridTyp & ALDENOR_DIAGRAMM_GRID_PKTNR) == ALDENOR_DIAGRAMM_GRID_PKTNR) m_liGrid.Clear();
            double dLenText = m_dTextHoehe * 2.0;
            double dTxtTo = m_dTextHoehe * 2.5;
            int c = 0;
            double dR;
            // The position is (m_dR + clLine.Rmin - m_dMin) * scale. With Rmin 0 and m_dMin 0 that
            // is simply m_dR times the scale.
            dR = clLine.Rmin - m_dMin;
            for (int n = 0; n < clLine.Count; n++)
            {

                if (n > 0 && clLine[n].m_clKoordinaten.IDENT_3D(clLine[n - 1].m_clKoordinaten)) continue;

                // Both ends of the mark share X; only Y grows by the mark length.
                ptAt.Set(m_clBasePoint.X + (clLine[n].m_dR + dR) * m_dMasstab, m_clBasePoint.Y + dMaxY, 0.0);
                ptTo.Set(ptAt.X, ptAt.Y + dLenText, 0.0);

                vdHandle VdHandle;
                CL_aldenorXData ext = CreateXData(ALDENOR_DIAGRAMM_GRID_PKTNR);
                VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, ptAt, ptTo, 0.0, m_szLayer, (short)m_nFarbe, ext);
                AddEntityToGroup(clVdDocument, VdHandle);

                if (c % m_nJedenNtenPunkt == 0)
                {
                    ptTo.Y = ptAt.Y + dTxtTo;
                    ext = CreateXData(ALDENOR_DIAGRAMM_GRID_PKTNR);
                    // The text starts 2.5 heights above the mark start and reads upward because of
                    // the 90-degree rotation.
                    VdHandle = CL_aldenorVDRAW.CreateText(clVdDocument, ptTo, clLine[n].m_csPunktnr, VERJUST_MITTE, VdConstHorJust.VdTextHorLeft, m_dTextHoehe, Math.PI / 2.0, m_szLayer, (short)m_nFarbe, ext);
                    AddEntityToGroup(clVdDocument, VdHandle);

                    if ((m_nGridTyp & ALDENOR_DIAGRAMM_GRID_PKTNR) == ALDENOR_DIAGRAMM_GRID_PKTNR)
                        m_liGrid.Add(ptAt.X);

                }
                c++;

            }
        }
        //**
        //**
        public void DrawPunktNr(vdDocument clVdDocument, CL_aldenorProfilePoly clSpur, double dBaseY, double dHoehe, bool bPunktnrOben)
        {
            // Marks the points of clSpur at clSpur.SchnittLaengeBis(n) along the axis, at the
            // absolute height dBaseY, not relative to the base point.
            Point3D ptAt = new Point3D();
            Point3D ptTo = new Point3D();
            double dR, dLen;
            double dTxtOff, dTxtHig;
            int n, c;
            VdConstVerJust eTxtAlign = VERJUST_MITTE;
            VdConstHorJust eTxtJust = VdConstHorJust.VdTextHorLeft;
            dTxtOff = 0.0;
            if (m_nJedenNtenPunkt == 0) return;
            if ((m_nGridTyp & ALDENOR_DIAGRAMM_GRID_PKTNR) == ALDENOR_DIAGRAMM_GRID_PKTNR) m_liGrid.Clear();

            // With bPunktnrOben the mark is two text heights long and the label starts 2.5 heights
            // up. Otherwise the mark spans dHoehe, and the label starts half a height up and half
            // a height to the left.
            if (bPunktnrOben)
            {
                dLen = m_dTextHoehe * 2.0;
                dTxtOff = 0.0;
                dTxtHig = m_dTextHoehe * 2.5;
                eTxtAlign = VERJUST_MITTE;
                eTxtJust = VdConstHorJust.VdTextHorLeft;

            }
            else
            {
                dLen = dHoehe;
                dTxtOff = m_dTextHoehe * 0.5;
                dTxtHig = m_dTextHoehe * 0.5;
                eTxtAlign = VERJUST_MITTE_BASIS;
                eTxtJust = VdConstHorJust.VdTextHorLeft;

            }

            c = 0;
            dR = 0.0 - m_dMin;
            for (n = 0; n < clSpur.Count; n++)
            {

                // Only points with m_bOrgPkt set that differ from the point before them are drawn
                // and counted.
                if (n > 0 && clSpur[n].m_clPoint.IDENT_3D(clSpur[n - 1].m_clPoint)) continue;
                if (clSpur[n].m_bOrgPkt == false) continue;

                // The along-axis position subtracts m_dMin like the other point-number methods;
                // the Y coordinate is dBaseY as given.
                ptAt.Set(m_clBasePoint.X + (clSpur.SchnittLaengeBis(n) + dR) * m_dMasstab, dBaseY, 0.0);
                ptTo.Set(ptAt.X, ptAt.Y + dLen, 0.0);

                vdHandle VdHandle;

                CL_aldenorXData ext = CreateXData(ALDENOR_DIAGRAMM_GRID_PKTNR);
                VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, ptAt, ptTo, 0.0, m_szLayer, (short)m_nFarbe, ext);
                AddEntityToGroup(clVdDocument, VdHandle);

                if (c % m_nJedenNtenPunkt == 0)
                {
                    // The label is rotated 90 degrees, so the left shift of half a height moves it
                    // sideways off the mark.
                    ptTo.X = ptAt.X - dTxtOff;
                    ptTo.Y = ptAt.Y + dTxtHig;

                    ext = CreateXData(ALDENOR_DIAGRAMM_GRID_PKTNR);
                    VdHandle = CL_aldenorVDRAW.CreateText(clVdDocument, ptTo, clSpur[n].m_csPunktnr, eTxtAlign, eTxtJust, m_dTextHoehe, Math.PI / 2.0, m_szLayer, (short)m_nFarbe, ext);
                    AddEntityToGroup(clVdDocument, VdHandle);

                    if ((m_nGridTyp & ALDENOR_DIAGRAMM_GRID_PKTNR) == ALDENOR_DIAGRAMM_GRID_PKTNR)
                        m_liGrid.Add(ptAt.X);

                }
                c++;

            }
        }
        //*************************************************************************
        //***  erzeugt in einem vorhandenen Gittersystem einen Grid-Parrallelen ...
        public void DrawGrid(vdDocument clVdDocument, Point3D clMaxPoint, List<double> liZweiteAchse)
        {
            // Draws the diagram's closing edge and then the grid from m_liGrid. clMaxPoint is the
            // far corner of the frame, in absolute coordinates.
            Point3D From = new Point3D();
            Point3D To = new Point3D();
            Point3D Mark = new Point3D();

            // A vertical axis gets the top edge from base X to the corner. A horizontal axis gets
            // the right edge from the corner down to base Y. This edge is drawn even when the grid
            // is switched off below.
            if (m_eRichtung == eAchsRichtung.Vertikal)
            {
                From.Set(m_clBasePoint.X, clMaxPoint.Y, 0.0);
                To.Set(clMaxPoint.X, clMaxPoint.Y, 0.0);
            }
            else
            {
                From.Set(clMaxPoint.X, clMaxPoint.Y, 0.0);
                To.Set(clMaxPoint.X, m_clBasePoint.Y, 0.0);
            }
            double dOffMark;
            vdHandle VdHandle;
            CL_aldenorXData ext = CreateXData(ALDENOR_ACHSE_XED_GRID);
            VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, From, To, 0.0, m_szLayer, (short)m_nFarbe, ext);
            AddEntityToGroup(clVdDocument, VdHandle);

            // Stops after the edge when no grid flag is set, or when the flag for this direction
            // is missing.
            if (m_nGridTyp == ALDENOR_DIAGRAMM_GRID_NO ||
                (m_eRichtung == eAchsRichtung.Vertikal && (m_nGridTyp & ALDENOR_DIAGRAMM_GRID_H) != ALDENOR_DIAGRAMM_GRID_H) ||
                (m_eRichtung == eAchsRichtung.Horizontal && (m_nGridTyp & ALDENOR_DIAGRAMM_GRID_R) != ALDENOR_DIAGRAMM_GRID_R))
                return;


            dOffMark = m_dTextHoehe * 0.5;
            // In marks mode every saved position is crossed with every coordinate in
            // liZweiteAchse. Each crossing gets a short segment one text height long, clamped to
            // the frame. Example: height 5, vertical axis, grid Y 120 and second-axis X 40 give a
            // segment from 37.5 to 42.5 at Y 120.
            if ((m_nGridTyp & ALDENOR_DIAGRAMM_GRID_MARKS) == ALDENOR_DIAGRAMM_GRID_MARKS)
            {
                foreach (double dGrid in m_liGrid)
                    foreach (double dHoehe in liZweiteAchse)
                    {

                        if (m_eRichtung == eAchsRichtung.Vertikal)
                        {
                            Mark.X = dHoehe;
                            Mark.Y = dGrid;
                            From.X = Mark.X - dOffMark;
                            From.Y = Mark.Y;
                            if (From.X < m_clBasePoint.X) From.X = m_clBasePoint.X;
                            To.X = Mark.X + dOffMark;
                            To.Y = Mark.Y;
                            if (To.X > clMaxPoint.X) To.X = clMaxPoint.X;
                        }
                        else
                        {
                            Mark.X = dGrid;
                            Mark.Y = dHoehe;
                            From.X = Mark.X;
                            From.Y = Mark.Y - dOffMark;
                            if (From.Y < m_clBasePoint.Y) From.Y = m_clBasePoint.Y;
                            To.X = Mark.X;
                            To.Y = Mark.Y + dOffMark;
                            if (To.Y > clMaxPoint.Y) To.Y = clMaxPoint.Y;
                        }

                        ext = CreateXData(ALDENOR_ACHSE_XED_GRID);
                        VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, From, To, 0.0, m_szLayer, (short)m_nFarbe, ext);
                        AddEntityToGroup(clVdDocument, VdHandle);
                    }
            }
            else
                foreach (double dGrid in m_liGrid)
                {

                    // Without GRID_MARKS, whatever other bits are set, each saved position becomes
                    // a full line across the frame, and liZweiteAchse is not used.
                    if (m_eRichtung == eAchsRichtung.Vertikal)
                    {
                        From.X = m_clBasePoint.X;
                        From.Y = dGrid;
                        To.X = clMaxPoint.X;
                        To.Y = From.Y;
                    }
                    else
                    {
                        From.X = dGrid;
                        From.Y = m_clBasePoint.Y;
                        To.X = From.X;
                        To.Y = clMaxPoint.Y;
                    }

                    ext = CreateXData(ALDENOR_ACHSE_XED_GRID);
                    VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, From, To, 0.0, m_szLayer, (short)m_nFarbe, ext);
                    AddEntityToGroup(clVdDocument, VdHandle);

                }


        }
        // *****************************************************************
        // ***  erzeugt den Horizont am Lagel  *****************************
        internal void DrawHorizont(vdDocument clVdDocument, Point3D BasePoint, double dHoehe, string szLegende)
        {
            // Draws a horizon line for a horizontal axis at the given point; vertical axes return
            // at once. The parameter BasePoint hides the property of the same name here.
            Point3D ptFrom, ptTo, ptLeft, ptRight;
            ptFrom = new Point3D();
            ptTo = new Point3D();
            ptLeft = new Point3D();
            ptRight = new Point3D();

            // wenn Vertikalachse:
            if (m_eRichtung == eAchsRichtung.Vertikal) return;


            // Horizontale Achse zeichnen
            ptFrom.Set(BasePoint);
            ptTo.Set(BasePoint);
            // The line starts 25 text heights left of the point and ends m_dGesamtLaengePlt to the
            // right, which is why Prepare must run first. With height 5 it starts 125 to the left.
            ptFrom.X -= m_dTextHoehe * 25.0;
            ptTo.X += m_dGesamtLaengePlt;
            ptLeft.Set(ptFrom);
            ptRight.Set(ptTo);
            ptLeft.Y += dHoehe;
            ptRight.Y += dHoehe;
            vdHandle VdHandle;
            CL_aldenorXData ext = CreateXData(ALDENOR_ACHSE_XED_LEGENDE);
            VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, ptFrom, ptTo, 0.0, m_szLayer, (short)m_nFarbe, ext);
            AddEntityToGroup(clVdDocument, VdHandle);

            // With zero height only the horizontal line is drawn. Otherwise both ends and the base
            // point get vertical lines of height dHoehe.
            if (dHoehe == 0) return;

            // linke Begrenzung
            ext = CreateXData(ALDENOR_ACHSE_XED_LEGENDE);
            VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, ptLeft, ptFrom, 0.0, m_szLayer, (short)m_nFarbe, ext);
            AddEntityToGroup(clVdDocument, VdHandle);

            // rechte Begrenzung
            ext = CreateXData(ALDENOR_ACHSE_XED_LEGENDE);
            VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, ptRight, ptTo, 0.0, m_szLayer, (short)m_nFarbe, ext);
            AddEntityToGroup(clVdDocument, VdHandle);

            // vertikale Linie am Basispunkt
            ptFrom.Set(BasePoint);
            ptTo.Set(BasePoint);
            ptTo.Y += dHoehe;
            ext = CreateXData(ALDENOR_ACHSE_XED_LEGENDE);
            VdHandle = CL_aldenorVDRAW.CreateLine(clVdDocument, ptFrom, ptTo, 0.0, m_szLayer, (short)m_nFarbe, ext);
            AddEntityToGroup(clVdDocument, VdHandle);

            // Wenn wir nun einen String zur Beschriftung der Horizontalen haben, ...
            if (szLegende != null && szLegende.Length > 0)
            {
                // The label starts half a text height inside the left end and a quarter height
                // above the line. With height 5 that is 122.5 left of the point and 1.25 up.
                ptFrom.Set(BasePoint);
                ptFrom.X -= m_dTextHoehe * 25.0;
                ptFrom.X += m_dTextHoehe * 0.50;
                ptFrom.Y += m_dTextHoehe * 0.25;
                ext = CreateXData(ALDENOR_ACHSE_XED_LEGENDE);
                VdHandle = CL_aldenorVDRAW.CreateText(clVdDocument, ptFrom, szLegende, VERJUST_MITTE_BASIS, VdConstHorJust.VdTextHorLeft, m_dTextHoehe, 0.0, m_szLayer, (short)m_nFarbe, ext);
                AddEntityToGroup(clVdDocument, VdHandle);
            }


        }

        internal CL_aldenorXData CreateXData(int nKzXEDAchse)
        {
            // Builds the extended data in a fixed order that GetExtData reads by index. The items
            // are: 0 application name, 1 {, 2 ALDENOR_ACHSE_XED, 3 type, 4 id, 5 version, 6 part
            // code, 7 and 8 application codes, 9 color, 10 direction, 11 alignment, 12 grid
            // saving, 13 grid flags, 14 text side, 15 N, 16 text height. Then come the
            // type-specific items 17 to 22, 23 scale, 24 base point, 25 format or mask, and 26 }.
            // Booleans are stored as 1 or 0.
            CL_aldenorXData Data = new CL_aldenorXData(m_szApplikation);
            // The stored point is m_clBasePointOrg, not the point the axis was drawn at.
            gPoint vdPt = new gPoint(m_clBasePointOrg.X, m_clBasePointOrg.Y, m_clBasePointOrg.Z);
            if (m_eTyp == eAchsTyp.Value)
            {
                Data.Add((object)m_szApplikation);
                Data.Add((object)"{");
                Data.Add((object)ALDENOR_ACHSE_XED);
                Data.Add((object)(int)m_eTyp);
                Data.Add((object)m_nId);
                Data.Add((object)(int)m_eVersion);
                Data.Add((object)nKzXEDAchse);
                Data.Add((object)m_nAppXED);
                Data.Add((object)m_nAppKennung);
                Data.Add((object)m_nFarbe);
                Data.Add((object)(int)m_eRichtung);
                Data.Add((object)(int)m_eAusrichtung);
                Data.Add((object)(m_bSaveGrid ? 1 : 0));
                Data.Add((object)m_nGridTyp);
                Data.Add((object)(m_bTextLinksUnten ? 1 : 0));
                Data.Add((object)m_nJedenNtenPunkt);
                Data.Add((object)m_dTextHoehe);
                Data.Add((object)m_dMin);
                Data.Add((object)m_dMax);
                Data.Add((object)(m_bDoNoMarke ? 1 : 0));
                Data.Add((object)m_dNoMarke);
                Data.Add((object)m_dStep);
                Data.Add((object)m_dStepTxt);
                Data.Add((object)m_dMasstab);
                Data.Add((object)vdPt);
                Data.Add((object)m_szFormat);
                Data.Add((object)"}");
            }
            else
            {
                Data.Add((object)m_szApplikation);
                Data.Add((object)"{");
                Data.Add((object)ALDENOR_ACHSE_XED);
                Data.Add((object)(int)m_eTyp);
                Data.Add((object)m_nId);
                Data.Add((object)(int)m_eVersion);
                Data.Add((object)nKzXEDAchse);
                Data.Add((object)m_nAppXED);
                Data.Add((object)m_nAppKennung);
                Data.Add((object)m_nFarbe);
                Data.Add((object)(int)m_eRichtung);
                Data.Add((object)(int)m_eAusrichtung);
                Data.Add((object)(m_bSaveGrid ? 1 : 0));
                Data.Add((object)m_nGridTyp);
                Data.Add((object)(m_bTextLinksUnten ? 1 : 0));
                Data.Add((object)m_nJedenNtenPunkt);
                Data.Add((object)m_dTextHoehe);
                // Dates are stored in a fixed day.month.year text that GetExtData parses back with
                // the invariant culture, so the time of day is lost. The label mask is stored
                // separately at the end.
                Data.Add((object)m_dtMinDate.ToString("dd.MM.yyyy"));
                Data.Add((object)m_dtMaxDate.ToString("dd.MM.yyyy"));
                Data.Add((object)m_nStep);
                Data.Add((object)m_nStepTxt);
                Data.Add((object)(int)m_eDoStep);
                Data.Add((object)(int)m_eDoStepTxt);
                Data.Add((object)m_dMasstab);
                Data.Add((object)vdPt);
                Data.Add((object)m_szMaske);
                Data.Add((object)"}");
            }
            return Data;
        }

        public bool GetLegendeText(vdFigure vdObj)
        {
            // Only an object whose runtime type is exactly vdText matches. Its text, trimmed,
            // replaces the legend.
            if (vdObj.GetType() == typeof(vdText))
            {
                vdText vdTxt = (vdText)vdObj;
                m_szLegende = vdTxt.TextString.Trim();
                return true;
            }
            else return false;
        }




        public void AddEntityToGroup(vdDocument clVdDocument, vdFigure vdObj)
        {
            // The group name is the fixed prefix plus the id: id 3 gives ALDENOR_DIAGRAMM3, and
            // the default -1 gives ALDENOR_DIAGRAMM-1.
            string szGroup = string.Format("ALDENOR_DIAGRAMM{0}", m_nId);
            CL_aldenorVDRAW.AddToGroup(clVdDocument, szGroup, vdObj);
        }
        public void AddEntityToGroup(vdDocument clVdDocument, vdHandle VdHandle)
        {
            // Looks the handle up in the document; if no figure is found, nothing is added.
            vdFigure vdObj = (vdFigure)clVdDocument.FindFromHandle(VdHandle, typeof(vdFigure));
            if (vdObj != null)
                AddEntityToGroup(clVdDocument, vdObj);
        }




        private bool IstAchsElement_Obsolete(vdXProperties xData)
        {

            // Older check working directly on the VectorDraw properties: the third entry must have
            // the name 1070 and hold the axis marker.
            if (xData[2].Name != "1070") return false;
            int nBez = (int)xData[2].PropValue;
            if (nBez != aldenorAchse.ALDENOR_ACHSE_XED) return false;

            return true;

        }

        private bool IstAchsElement(CL_aldenorXData clXData)
        {
            // The third entry must hold an int equal to ALDENOR_ACHSE_XED. A cast that fails is
            // caught and treated as not an axis entity.
            if ((clXData[2].Value is int) == false) return false;
            int nBez = 0;

            try
            {
                nBez = (int)clXData[2].m_Value;
            }
            catch
            {
                return false;
            }

            if (nBez != aldenorAchse.ALDENOR_ACHSE_XED) return false;

            return true;


        }

        public bool GetExtData(vdFigure vdObj)
        {
            // Restores the axis settings from an entity drawn by this class. It returns false when
            // the data is missing, not an axis, or does not cast. Fields assigned before a failing
            // cast keep their new values.
            bool RetVal = false;

            int nAchsVersion;
            // Decoding uses m_szApplikation, so the application name must match the one used when
            // drawing.
            CL_aldenorXData clX = CL_aldenorXData.Decode_XPropertiesWithDefaultHeading(vdObj, m_szApplikation);

            if (clX == null) return RetVal;
            if (IstAchsElement(clX) == false) return RetVal;

            // Achtung: Reden wir hier nicht von Version einer Achse, sondern von der Level
            // - es wird der Level als fixer Wert aus XED-Liste verwendet (XED_Bg)
            // - ist der Level zu positiv so werden nicht bekannte Daten ignoriert
            //   dieses muß isbesondere zur lesenden Rückwärts-Kompatibilität bei erhöhten Level-Zahlen bedacht werden
            // - ist der Level zu negativ, so sollen nicht mehr ignorierbare Strukturen nicht richtig verstandene Daten gelesen 
            //   werden, hier kann die Mindest-Level-Anforderung an die Achse geknüpft werden
            // - eigentlich wird der "Level" zwar für nicht mehr ignorierbare Strukturen eingeführt, in der Praxis dient er aber auch für 
            //   bekannte Strukturen (XDKZ), die gelesen werden

            // Eine nachträgliche Structurveränderung ist mit Absicht nur mit dem Code XED möglich
            // sonst können z.B. die Kompatibilität mit dem Annotationspfeil nicht beachtet werden

            try
            {
                m_eTyp = (eAchsTyp)clX[3].m_Value;
                m_nId = (int)clX[4].m_Value;
                m_eVersion = (eAchsVersion)clX[5].m_Value;
                // Index 6 holds the part code from CreateXData, read here into a local only.
                nAchsVersion = (int)clX[6].m_Value;
                m_nAppXED = (int)clX[7].m_Value;
                m_nAppKennung = (int)clX[8].m_Value;
                m_nFarbe = (int)clX[9].m_Value;
                m_eRichtung = (eAchsRichtung)clX[10].m_Value;
                m_eAusrichtung = (eAchsAusrichtung)clX[11].m_Value;
                m_bSaveGrid = ((int)clX[12].m_Value == 1);
                m_nGridTyp = (int)clX[13].m_Value;
                m_bTextLinksUnten = ((int)clX[14].m_Value == 1);
                m_nJedenNtenPunkt = (int)clX[15].m_Value;
                m_dTextHoehe = (double)clX[16].m_Value;

                if (m_eTyp == eAchsTyp.Value)
                {
                    m_dMin = (double)clX[17].m_Value;
                    m_dMax = (double)clX[18].m_Value;
                    m_bDoNoMarke = ((int)clX[19].m_Value == 1);
                    m_dNoMarke = (double)clX[20].m_Value;
                    m_dStep = (double)clX[21].m_Value;
                    m_dStepTxt = (double)clX[22].m_Value;
                    m_dMasstab = (double)clX[23].m_Value;
                    // The stored point, which CreateXData took from m_clBasePointOrg, is loaded
                    // into m_clBasePoint; m_clBasePointOrg is left unchanged.
                    m_clBasePoint = new Point3D(((gPoint)clX[24].m_Value).x, ((gPoint)clX[24].m_Value).y, ((gPoint)clX[24].m_Value).z);
                    // The format item is read only when present, so shorter data keeps the current
                    // m_szFormat. The date branch treats the mask the same way.
                    if (clX.Count > 25) m_szFormat = (string)clX[25].m_Value;
                }
                else
                {
                    // ParseExact throws on text that is not in day.month.year form, and the catch
                    // then returns false.
                    m_dtMinDate = DateTime.ParseExact((string)clX[17].m_Value, "dd.MM.yyyy", CultureInfo.InvariantCulture);
                    m_dtMaxDate = DateTime.ParseExact((string)clX[18].m_Value, "dd.MM.yyyy", CultureInfo.InvariantCulture);
                    m_nStep = (int)clX[19].m_Value;
                    m_nStepTxt = (int)clX[20].m_Value;
                    m_eDoStep = (eTicksEvery)clX[21].m_Value;
                    m_eDoStepTxt = (eTicksEvery)clX[22].m_Value;
                    m_dMasstab = (double)clX[23].m_Value;
                    m_clBasePoint = new Point3D(((gPoint)clX[24].m_Value).x, ((gPoint)clX[24].m_Value).y, ((gPoint)clX[24].m_Value).z);
                    if (clX.Count > 25) m_szMaske = (string)clX[25].m_Value;
                }

            }
            catch
            {
                return RetVal;
            }
            // die bekommen wir nicht in den XData damit, daher holen wir uns die Daten aus dem Objekt selbst:
            m_szLayer = vdObj.Layer.Name;
            return true;
        }
        #endregion

    }

}
