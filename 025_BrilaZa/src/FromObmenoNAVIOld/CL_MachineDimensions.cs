/*
 * Holds the measured geometry of an old-format machine (antenna and pin points, quick-hitch pin
 * distances, width and the boom parts). It converts that geometry into the newer excavator
 * dimensions object. The constructor sets every point to the origin and every boom part to a fresh
 * Cl_BoomDimensions, so ConvertToNew can read them without null checks unless a caller or
 * deserializer replaced them with null. ConvertToNew builds the new boom as an ordered list of
 * segments. Optional segments are included only when their length differs from the default.
 */
using aldenor.GEO;
using System;

namespace FromObmenoNAVIOld
{
    /// <summary>
    /// Maßdatensatz einer Maschine
    /// </summary>
    public class CL_MachineDimensions
    {

        /// <summary>
        /// Anlagedatum
        /// </summary>
        public DateTime Created { get; set; }

        /// <summary>
        /// Letzte Änderung
        /// </summary>
        public DateTime Changed { get; set; }


        /// <summary>
        /// GNSS-Antenne Mittelpunkt des Empfängers sauber gestellt
        /// </summary>
        public aldenor.GEO.Point3D AntennenReceiverPunkt { get; set; }
        /// <summary>
        /// Mittelpunkt Bolzen Hauptausleger
        /// </summary>
        public aldenor.GEO.Point3D AuslegerbolzenMitte { get; set; }
        /// <summary>
        /// Drehpunkt Schwenkausleger
        /// </summary>
        public aldenor.GEO.Point3D SchwenkauslegerDrehpunkt { get; set; }
        /// <summary>
        /// Maßdatensatz der eingelesenen Maschine
        /// Coordinaten: X = Abstand zum nächsten Bolzen
        /// Coordinaten: Y = Abstand zum oberen Bolzen
        /// Coordinaten: Z = Abstand zum unteren Bolzen
        /// </summary>
        public aldenor.GEO.Point3D BolzenAbstaendeSchnellwechsler { get; set; }
        public aldenor.GEO.Point3D SchildUntenRechts { get { return _schildUntenRechts; } set { _schildUntenRechts = value; } }
        /// <summary>
        /// The field initializer gives a zero point even when the XML serializer fills other
        /// members.
        /// </summary>
        private Point3D _schildUntenRechts = new Point3D(0d, 0d, 0d);
        public double Hoehe { get; set; }
        public double Breite { get; set; }
        //Dimensionen
        public Cl_BoomDimensions DimAusleger { get; set; }
        public Cl_BoomDimensions DimVerstellausleger { get; set; }
        public Cl_BoomDimensions DimStiel { get; set; }
        public Cl_BoomDimensions DimStielverlaengerung { get; set; }
        /// <summary>
        /// This angle goes to Offset_Boom_GNSS during conversion.
        /// </summary>
        public double WinkelAntennenAuslegerachse { get; set; }

        public CL_MachineDimensions()
        {
            AntennenReceiverPunkt = new aldenor.GEO.Point3D(0, 0, 0);
            AuslegerbolzenMitte = new aldenor.GEO.Point3D(0, 0, 0);
            SchwenkauslegerDrehpunkt = new aldenor.GEO.Point3D(0, 0, 0);
            BolzenAbstaendeSchnellwechsler = new aldenor.GEO.Point3D(0, 0, 0);
            SchildUntenRechts = new Point3D(0, 0, 0);
            Hoehe = 0;
            Breite = 0;
            DimAusleger = new Cl_BoomDimensions();
            DimVerstellausleger = new Cl_BoomDimensions();
            DimStiel = new Cl_BoomDimensions();
            DimStielverlaengerung = new Cl_BoomDimensions();
            WinkelAntennenAuslegerachse = 0;
            // Changed keeps DateTime.MinValue.
            Created = System.DateTime.Now;
        }

        internal obmeno.Geo.Machines.CL_ExcavatorDimensions ConvertToNew()
        {
            obmeno.Geo.Machines.CL_ExcavatorDimensions _NewDim = new obmeno.Geo.Machines.CL_ExcavatorDimensions();

            // Each point is converted through its Clone method rather than assigned directly.
            _NewDim.Pos_GNSS = AntennenReceiverPunkt.Clone();
            _NewDim.Pos_BoomBolt = AuslegerbolzenMitte.Clone();
            _NewDim.Pos_SwivelBoomBolt = SchwenkauslegerDrehpunkt.Clone();
            _NewDim.Offset_Boom_GNSS = WinkelAntennenAuslegerachse;
            // The quick-hitch A measure comes from the stick's Length_DF. B, C and D come from the
            // X, Y and Z of the pin distances, in that order.
            _NewDim.QuickHitch = new obmeno.Geo.Machines.CL_ExcavatorDimensionsQuickHitch()
            {
                Dimension_A = DimStiel.Length_DF,
                Dimension_B = BolzenAbstaendeSchnellwechsler.X,
                Dimension_C = BolzenAbstaendeSchnellwechsler.Y,
                Dimension_D = BolzenAbstaendeSchnellwechsler.Z
            };
            // Both the upper and the lower carriage get the same width, Breite.
            _NewDim.UpperCarriage = new obmeno.Geo.Machines.CL_ExcavatorDimensionsCarriage()
            {
                Width = this.Breite
            };
            _NewDim.UnderCarriage = new obmeno.Geo.Machines.CL_ExcavatorDimensionsCarriage()
            {
                Width = this.Breite
            };
            // Segments are added in this order: Boom, then AdjustableBoom, then BoomExtention,
            // then Stick.
            _NewDim.Boom = new obmeno.Geo.Machines.CL_ExcavatorDimensionsBoom();
            _NewDim.Boom.AddBoomSegment(obmeno.Geo.Machines.eSegmentTyp.Boom, DimAusleger.Length);
            // Cl_BoomDimensions starts with Length 1.0, so an adjustable boom still at 1.0 is
            // treated as absent and skipped. A length of 2.35, for example, is added. The test is
            // an exact double comparison.
            if (DimVerstellausleger.Length != new Cl_BoomDimensions().Length)
                _NewDim.Boom.AddBoomSegment(obmeno.Geo.Machines.eSegmentTyp.AdjustableBoom, DimVerstellausleger.Length);
            if (DimStielverlaengerung.Length != new Cl_BoomDimensions().Length)
                _NewDim.Boom.AddBoomSegment(obmeno.Geo.Machines.eSegmentTyp.BoomExtention, DimStielverlaengerung.Length);
            // The stick is always added last, even when it still has its default length.
            _NewDim.Boom.AddBoomSegment(obmeno.Geo.Machines.eSegmentTyp.Stick, DimStiel.Length);
            return _NewDim;
        }
    }

}
