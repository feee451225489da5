using System;
using System.Collections.Generic;
using aldenor.GEO;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using obmeno.Util;

namespace obmeno.Geo.Machines.Excavator.Sensors.Calibration
{
    /// <summary>
    /// Holds the calibration points of one angle sensor and derives from them its reference
    /// directions, rotation sense and deviation figures. The upper carriage and tilt bucket sensors
    /// take their own simpler paths.
    /// </summary>
    public class Cl_AngleCalibrationContainer
    {
        /// <summary>
        /// The items are kept in insertion order here, and the calibration and serialization work
        /// from this list.
        /// </summary>
        private List<Cl_AngleCalibration> m_clOrgItems;
        /// <summary>
        /// The same item objects as the original list, but re-sorted by the various comparers.
        /// Indices from FirstActive, SecondActive and NextActive refer to this list and not to the
        /// original one.
        /// </summary>
        private List<Cl_AngleCalibration> m_clItems;
        private double m_dLength;
        private double m_dWinkelVerticalRad;
        private double m_dWinkelHorizontalRad;
        private bool m_bClockwise;
        internal bool m_bModified;
        internal double m_dStdAbweichungWklVertical = 0.0;
        internal double m_dStdAbweichungHoehe = 0.0;
        internal double m_dAvrgAbweichungHoehe = 0.0;

        private bool m_bIsTiltBucketSensor;
        private bool m_bIsUpperCarriageSensor;

        private Cl_AngleCalibrationUpperCarriage m_clUpperCarriageCalibration; 

     /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public Cl_AngleCalibrationContainer()
        {
            m_clOrgItems = new List<Cl_AngleCalibration>();
            m_clItems = new List<Cl_AngleCalibration>();
            m_dLength = 0.0;
            m_bClockwise = false;
            m_bModified = false;
            m_bIsTiltBucketSensor = false;
            m_bIsUpperCarriageSensor = false;
            m_clUpperCarriageCalibration = new Cl_AngleCalibrationUpperCarriage();
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="bIsTiltBucketSensor">Flag, wenn es sich "um den Sensor am Schaufelkippzylinder" handelt.<br>
        /// Bei diesem Sensor darf das Kalibriertool nicht die Aufzeichnung bei 360Grad beenden, (siehe AngleCalibrationContainer::Isfinisch())</br></param>
        public Cl_AngleCalibrationContainer(bool bIsTiltBucketSensor)
        {
            m_clOrgItems = new List<Cl_AngleCalibration>();
            m_clItems = new List<Cl_AngleCalibration>();
            m_dLength = 0.0;
            m_bClockwise = false;
            m_bModified = false;
            m_bIsTiltBucketSensor = bIsTiltBucketSensor;
            m_bIsUpperCarriageSensor = false;
            m_clUpperCarriageCalibration = new Cl_AngleCalibrationUpperCarriage();
        }

        /// <summary>
        /// Kopie der Objektinstanz, mit vollständigen klonen aller Container
        /// </summary>
        /// <returns>die Kopie der Instanz</returns>
        public Cl_AngleCalibrationContainer Clone()
        {
            Cl_AngleCalibrationContainer _clAngleCalibrationContainer = new Cl_AngleCalibrationContainer();
            for (int i = 0; i < m_clOrgItems.Count; i++)
            {
                Cl_AngleCalibration _clAngleCalibration = m_clOrgItems[i].Clone();
                _clAngleCalibrationContainer.m_clOrgItems.Add(_clAngleCalibration);
                // One clone is added to both lists, so the copy keeps the rule that both lists
                // share the same objects.
                _clAngleCalibrationContainer.m_clItems.Add(_clAngleCalibration);
            }

            // The sort is skipped for the tilt bucket sensor because its calibration reads items 0
            // and 1 in recording order.
            if (!m_bIsTiltBucketSensor
                && !m_bIsUpperCarriageSensor)
                _clAngleCalibrationContainer.m_clItems.Sort(new Cl_CalibrationAngle_Comparer());

            _clAngleCalibrationContainer.m_dLength = m_dLength;
            _clAngleCalibrationContainer.m_dWinkelVerticalRad = m_dWinkelVerticalRad;
            _clAngleCalibrationContainer.m_dWinkelHorizontalRad = m_dWinkelHorizontalRad;
            _clAngleCalibrationContainer.m_dStdAbweichungWklVertical = m_dStdAbweichungWklVertical;
            _clAngleCalibrationContainer.m_dStdAbweichungHoehe = m_dStdAbweichungHoehe;
            _clAngleCalibrationContainer.m_dAvrgAbweichungHoehe = m_dAvrgAbweichungHoehe;
            _clAngleCalibrationContainer.m_bClockwise = m_bClockwise;
            _clAngleCalibrationContainer.m_bModified = m_bModified;
            _clAngleCalibrationContainer.m_bIsTiltBucketSensor = m_bIsTiltBucketSensor;
            _clAngleCalibrationContainer.m_bIsUpperCarriageSensor = m_bIsUpperCarriageSensor;

            _clAngleCalibrationContainer.m_clUpperCarriageCalibration = this.m_clUpperCarriageCalibration.Clone();

            return _clAngleCalibrationContainer;
        }

        /// <summary>
        /// Die Sammlung der Kalibrationswerte
        /// </summary>
        public List<Cl_AngleCalibration> Items
        {
            get { return m_clOrgItems; }
            // The setter is what XML deserialization uses. It appends to the sorted list without
            // clearing it first, so setting it twice leaves duplicates there. Calculate rebuilds
            // that list when the counts differ.
            set
            {
                m_clOrgItems = value;
                for (int i = 0; i < m_clOrgItems.Count; i++)
                {
                    m_clItems.Add(m_clOrgItems[i]);
                }
                if (!m_bIsTiltBucketSensor)
                    m_clItems.Sort(new Cl_CalibrationAngle_Comparer());
            }
        }

        /// <summary>
        /// Länge des Sensorarms
        /// </summary>
        public double Length
        {
            get { return m_dLength; }
            set
            {
                m_dLength = value;
                m_bModified = true;
            }
        }

        /// <summary>
        /// Flag, wenn es sich "um den Sensor am Schaufelkippzylinder" handelt.<br>
        /// Bei diesem Sensor darf das Kalibriertool nicht die Aufzeichnung bei 360Grad beenden, (siehe AngleCalibrationContainer::Isfinisch())</br>
        /// Es genügt, die Position bei winken 0Grad und 180Grad aufzuzeichnen.<bt>
        /// Es werden zwei Winkel aufgezeichnet:<br></br>
        /// 1. Winkel zum Winkel 0Grad (Hydraulikzylinder eingefahren), sprich der Winkel bezüglich des Nullindikators des Sensors<br>
        /// 2. Winkel zum Winkel 180Grad (Hydraulikzylinder ausgefahren), sprich der Winkel bezüglich des 180Grad-Indikators des Sensors (auf der Gehäuserückseite)</br>
        /// Es findet keine Prüfung auf einen Höchst- und Tiefstwert des Hydraulikzylinders statt.<br></br>
        /// Der Winkeldurchlauf zwischen den Positionen der Zylinderausfahrt von 0Grad und 180Grad wird linear interpoliert, da es keine Möglichkeit gibt, den ermittelten Winkeldurchlauf
        /// sinnvoll auf Plausibilität prüfen zu können.<br></br>
        /// Die Prüfung sollte im Rahmen der Baggerkalibration durchgeführt werden.
        /// </summary>
        public bool IsTiltBucketSensor
        {
            get { return m_bIsTiltBucketSensor; }
            set
            {
                m_bIsTiltBucketSensor = value;
                // The tilt bucket and upper carriage flags exclude each other; setting one to true
                // clears the other.
                if(m_bIsTiltBucketSensor)
                    m_bIsUpperCarriageSensor = false;
            }
        }

        public bool IsUpperCarriageSensor
        {
            get { return m_bIsUpperCarriageSensor; }
            set 
            { 
                m_bIsUpperCarriageSensor = value;
                if(m_bIsUpperCarriageSensor)
                    m_bIsTiltBucketSensor = false;
            }
        }

        public Cl_AngleCalibrationUpperCarriage UpperCarriageCalibration
        {
            get { return m_clUpperCarriageCalibration;  }
            set { m_clUpperCarriageCalibration = value; }
        }

        [XmlIgnore]
        public bool Modified
        {
            get 
            {
                // For the upper carriage sensor the modified state lives in its own calibration
                // object, so both reading and writing are redirected there.
                if (m_bIsUpperCarriageSensor)
                    return m_clUpperCarriageCalibration.m_bModified;
                else
                    return m_bModified; 
            }
            set 
            {
                if (m_bIsUpperCarriageSensor)
                    m_clUpperCarriageCalibration.m_bModified = value;
                else
                    m_bModified = value;
            }
        }

        public bool Clockwise
        {
            get { return m_bClockwise; }
        }

        public double AverageDeltaHeight
        {
            get 
            {
                if (m_bIsUpperCarriageSensor
                   || m_bIsTiltBucketSensor)
                    return 0.0;
                else
                    return m_dAvrgAbweichungHoehe;
            }
        }

        public double StandardDeviationHeight
        {
            get 
            {
                if (m_bIsUpperCarriageSensor
                   || m_bIsTiltBucketSensor)
                    return 0.0;
                else
                    return m_dStdAbweichungHoehe;
            }
        }

        public double StandardDeviationHeightVertical
        {
            get 
            {
                if (m_bIsUpperCarriageSensor
                   || m_bIsTiltBucketSensor)
                    return 0.0;
                else
                    return m_dStdAbweichungWklVertical;
            }
        }

        /// <summary>
        /// Die Höhenabweichung im Mittel
        /// </summary>
        public double AvrgAbweichungHoehe
        {
            get 
            {
                if (m_bIsUpperCarriageSensor
                   || m_bIsTiltBucketSensor)
                    return 0.0;
                else
                    return m_dAvrgAbweichungHoehe;
            }
        }

        /// <summary>
        /// Anzahl der Items die "UseForCalibration==true" gesetzt ist
        /// </summary>
        internal int CountActiveItems
        {
            get
            {
                // The upper carriage sensor does not use the point list, so it reports no active
                // items and every index lookup returns -1.
                if (m_bIsUpperCarriageSensor)
                    return 0;
                else
                {
                    int count = 0;
                    for (int i = 0; i < m_clItems.Count; i++)
                    {
                        if (m_clItems[i].Use)
                            count++;
                    }
                    return count;
                }
            }
        }

        /// <summary>
        /// Index des ersten Items mit "UseForCalibration==true" zurückgeben
        /// </summary>
        internal int FirstActive
        {
            get
            {
                if (m_bIsUpperCarriageSensor)
                    return -1;
                else
                {
                    for (int i = 0; i < m_clItems.Count; i++)
                    {
                        if (m_clItems[i].Use)
                            return i;
                    }
                    return -1;
                }
            }
        }

        /// <summary>
        /// Index des zweiten Items mit "UseForCalibration==true" zurückgeben.<br>
        /// Kann für die Feststellung der Drehrichtung (im oder gegen den Uhrzeigersinn) genutzt werden.</br>
        /// </summary>
        public int SecondActive
        {
            get
            {
                if (m_bIsUpperCarriageSensor)
                    return -1;
                else
                {
                    // If no item is active, -1 is passed straight through. NextActive(-1) would
                    // otherwise start at index 0 and return the first active item instead.
                    int index = FirstActive;
                    if (index < 0)
                        return index;
                    index = NextActive(index);
                    return index;
                }
            }
        }

        /// <summary>
        /// Den nächsten Index nach dem Index "nAfterIndex" zurückgeben, bei dem das Item "UseForCalibration==true" gesetzt ist
        /// </summary>
        /// <param name="nAfterIndex">Index</param>
        /// <returns>Index des gefundenen Items (-1 bei nicht gefundenem Item)</returns>
        internal int NextActive(int nAfterIndex)
        {
            if (m_bIsUpperCarriageSensor)
                return -1;
            else
            {
                for (int i = nAfterIndex + 1; i < m_clItems.Count; i++)
                {
                    if (m_clItems[i].Use)
                        return i;
                }
                return -1;
            }
        }

        /// <summary>
        /// Die Differenz zwischen den maximalen und minimalen Winkel ermitteln
        /// </summary>
        /// <param name="eUnitAngle">Winkeleinheit in den die Items gespeichert werden soll</param>
        /// <returns>Die Differenz zwischen maximalen und minimalen Winkel zurückgeben</returns>
        internal double MaxAbsDelta(eAldenorUnitAngle eUnitAngle)
        {
            if (m_bIsUpperCarriageSensor)
                return 0.0;
            else
            {
                double dDelta = 0.0;
                double dVgl = 0.0;

                // This compares every pair, O(n²), and takes the largest absolute difference of
                // the calibration angles. The angles are not wrapped, so 350° and 10° give 340 and
                // not 20.
                for (int i = 0; i < m_clItems.Count - 1; i++)
                {
                    for (int j = i + 1; j < m_clItems.Count; j++)
                    {
                        dVgl = Math.Abs(m_clItems[i].CalibrAngle(eUnitAngle) - m_clItems[j].CalibrAngle(eUnitAngle));
                        if (dVgl > dDelta)
                            dDelta = dVgl;
                    }
                }
                return dDelta;
            } 
        }

        /// <summary>
        /// Löscht die Sammlung der Items
        /// </summary>
        public void Clear()
        {
            m_clOrgItems.Clear();
            m_clItems.Clear();
            m_bClockwise = false;
            m_bModified = false;
            // The upper carriage calibration is cleared too, but the length and the derived
            // directions stay as they were until the next Calculate.
            m_clUpperCarriageCalibration.Clear();
        }

        /// <summary>
        /// Neuer Kalibrationspunkt zur Sammlung hinzufügen
        /// </summary>
        /// <param name="clNewItem">Punkt für die Kalibration</param>
        public void Add(Cl_AngleCalibration clNewItem)
        {
            if (m_bIsUpperCarriageSensor)
                return;
            m_clOrgItems.Add(clNewItem);
            m_clItems.Add(clNewItem);
            // The tilt bucket sensor keeps recording order, because Calculate_TiltBucketSensor
            // treats item 0 as the 0° position and item 1 as the 180° position.
            if (!m_bIsTiltBucketSensor)
                m_clItems.Sort(new Cl_CalibrationAngle_Comparer());
            m_bModified = true;
        }

        public void Add_Position0(double dAngle, eAldenorUnitAngle eUnit)
        {
            // Positions 0 and 180 apply only to the upper carriage sensor; on any other sensor the
            // call is ignored.
            if (!m_bIsUpperCarriageSensor)
                return;

            m_clUpperCarriageCalibration.Add_Position0(dAngle, eUnit);
            m_bModified = true;
        }

        public void Add_Position180(double dAngle, eAldenorUnitAngle eUnit)
        {
            if (!m_bIsUpperCarriageSensor)
                return;

            m_clUpperCarriageCalibration.Add_Position180(dAngle, eUnit);
            m_bModified = true;
        }


        /// <summary>
        /// Sortieren der Kalibrationseinträge
        /// </summary>
        public void SortAngle()
        {
            if (m_bIsUpperCarriageSensor
                || m_bIsTiltBucketSensor)
                return;

            m_clItems.Sort(new Cl_CalibrationAngle_Comparer());
        }

        /// <summary>
        /// Sortieren der Kalibrationseinträge
        /// </summary>
        internal void SortCalibrAngle()
        {
            if (m_bIsUpperCarriageSensor
                || m_bIsTiltBucketSensor)
                return;

            m_clItems.Sort(new Cl_CalibrationAngleRadian_Comparer());
        }

        /// <summary>
        /// Sortieren der Kalibrationseinträge
        /// </summary>
        internal void SortCalibrAngleSinus()
        {
            if (m_bIsUpperCarriageSensor
                || m_bIsTiltBucketSensor)
                return;

            m_clItems.Sort(new Cl_CalibrationAngleSinus_Comparer());
        }

        /// <summary>
        /// Sortieren der Kalibrationseinträge
        /// </summary>
        public void SortHeight()
        {
            if (m_bIsUpperCarriageSensor
                || m_bIsTiltBucketSensor)
                return;

            m_clItems.Sort(new Cl_CalibrationHeight_Comparer());
        }

        /// <summary>
        /// Sortieren der Kalibrationseinträge
        /// </summary>
        internal void SortCalibrHeight()
        {
            if (m_bIsUpperCarriageSensor
                || m_bIsTiltBucketSensor)
                return;
            m_clItems.Sort(new Cl_CalibrationHeight2_Comparer());
        }

        /// <summary>
        /// Kalibrationseintrag aus Sammlung entfernen
        /// </summary>
        /// <param name="clItem">Zu entfernender Kalibrationseintrag</param>
        public void Remove(Cl_AngleCalibration clItem)
        {
            if (m_bIsUpperCarriageSensor)
                return;

            m_clOrgItems.Remove(clItem);
            m_clItems.Remove(clItem);
            m_bModified = true;
        }

        /// <summary>
        /// Kalibrationseintrag aus Sammlung entfernen
        /// </summary>
        /// <param name="nIndex">Index des Eintrages welcher gelöscht werden soll</param>
        public void RemoveAt(int nIndex)
        {
            if (m_bIsUpperCarriageSensor)
                return;

            // The index refers to the insertion-ordered list, not to the sorted one.
            Cl_AngleCalibration clItem = m_clOrgItems[nIndex];
            Remove(clItem);
            m_bModified = true;
        }

        /// <summary>
        /// Kalibrationseintrag für die Kalibration aktivieren/deaktivieren
        /// </summary>
        /// <param name="nIndex">Index des Eintrages der genutzt/nicht genutzt für die Kalibration werden soll</param>
        /// <param name="bUse">true, wenn der Eintrag für die Kalibration verwendet werden soll</param>
        public void Set(int nIndex, bool bUse)
        {
            if (m_bIsUpperCarriageSensor)
                return;

            // The index refers to the insertion-ordered list. Because the same object sits in the
            // sorted list, the flag shows up there too.
            m_clOrgItems[nIndex].Use = bUse;
            m_bModified = true;
        }

        /// <summary>
        /// Normalisierte Winkel ermitteln
        /// </summary>
        /// <param name="dMeasuredAngle">Gemessener Winkel</param>
        /// <param name="dNeigungY">Y-Neigung</param>
        /// <param name="eUnitAngle">Winkeleinheit</param>
        /// <returns>Der normalisierte Winkel in Grad</returns>
        public double NormalizedAngleDegree(double dMeasuredAngle, double dNeigungY, eAldenorUnitAngle eUnitAngle)
        {
            if (m_bIsUpperCarriageSensor)
                return 0.0;
            else
            {
                double dWklKorrigiert = 0.0;
                double dNeigungYRad;
                double dWinkelVertikaleRadGrad;
                double dGemessenerWinkelGrad;
                double dHorWkl;

                // For the tilt bucket sensor the angle is the wrapped distance from the horizontal
                // reference, counted in the recorded rotation sense. Before any calibration point
                // exists, the raw reading is only converted to degrees.
                if (m_bIsTiltBucketSensor)
                {
                    if (m_clItems.Count < 1)
                        return aldenorGeo.ConvertAngle(eUnitAngle, dMeasuredAngle, eAldenorUnitAngle.Degree);
                    else
                    {
                        // HorizontalCalibrationAngle is asked for in the input unit here, so the
                        // local name's "Rad" holds only when the input is in radians.
                        double horizWklRad = HorizontalCalibrationAngle(eUnitAngle);

                        // Example in degrees, clockwise: horizontal 30, measured 10 gives 20,
                        // while measured 50 gives -20, which wraps to 340.
                        double diff = m_bClockwise ? horizWklRad - dMeasuredAngle : dMeasuredAngle - horizWklRad;
                        diff = aldenorGeo.AngleGeZeroLtMax(diff, eUnitAngle);
                        switch (eUnitAngle)
                        {
                            case eAldenorUnitAngle.Radian: diff = aldenorGeo.Rad2Angle(diff, eAldenorUnitAngle.Degree);
                                break;
                            case eAldenorUnitAngle.Grad: diff = aldenorGeo.Gon2Grad(diff);
                                break;
                        }
                        return diff;
                    }
                }
                else
                {
                    dWklKorrigiert = 0.0;
                    dNeigungYRad = aldenorGeo.Angle2Rad(dNeigungY, eUnitAngle);
                    dWinkelVertikaleRadGrad = aldenorGeo.Rad2Angle(m_dWinkelVerticalRad, eAldenorUnitAngle.Degree);

                    switch (eUnitAngle)
                    {
                        case eAldenorUnitAngle.Radian: dGemessenerWinkelGrad = aldenorGeo.Rad2Angle(dMeasuredAngle, eAldenorUnitAngle.Degree);
                            break;
                        case eAldenorUnitAngle.Grad: dGemessenerWinkelGrad = aldenorGeo.Gon2Grad(dMeasuredAngle);
                            break;
                        default: dGemessenerWinkelGrad = dMeasuredAngle;
                            break;
                    }

                    // The reading is taken relative to the vertical reference. Anything above 180
                    // is folded to a negative value, so a reading of 10 with a vertical of 300
                    // gives -290 and not 70.
                    dHorWkl = dGemessenerWinkelGrad - dWinkelVertikaleRadGrad;
                    if (dHorWkl > 180.0)
                        dHorWkl -= 360.0;
                    // 90 lies on the vertical reference, and the sign follows the rotation sense.
                    // Example with a vertical of 100, counterclockwise, measured 130: 90 + 30 =
                    // 120. The same reading clockwise gives 60.
                    dWklKorrigiert = m_bClockwise ? 90.0 - dHorWkl : 90.0 + dHorWkl;
                    while (dWklKorrigiert < 0.0) dWklKorrigiert += 360.0;
                    while (dWklKorrigiert >= 360.0) dWklKorrigiert -= 360.0;
                    return dWklKorrigiert;
                }
            }
        }

        /// <summary>
        /// Normalisierte Winkel ermitteln in der vorgegebenen Winkeleinheit
        /// </summary>
        /// <param name="dMeasuredAngle">Gemessener Winkel</param>
        /// <param name="dNeigungY">Y-Neigung</param>
        /// <param name="eUnitAngle">Winkeleinheit</param>
        /// <returns>Der normalisierte Winkel in der vorgegebenen Winkeleinheit</returns>
        public double NormalizedAngle(double dMeasuredAngle, double dNeigungY, eAldenorUnitAngle eUnitAngle)
        {
            double dAngle = NormalizedAngleDegree(dMeasuredAngle, dNeigungY, eUnitAngle);

            // NormalizedAngleDegree always returns degrees, so here the result is converted back
            // to the caller's unit.
            switch (eUnitAngle)
            {
                case eAldenorUnitAngle.Radian: dAngle = aldenorGeo.Angle2Rad(dAngle, eAldenorUnitAngle.Degree);
                    break;
                case eAldenorUnitAngle.Grad: dAngle = aldenorGeo.Grad2Gon(dAngle);
                    break;
            }
            return dAngle;
        }

        /// <summary>
        /// Normalisierte Winkel ermitteln ohne Berücksichtigung einer Y-Neigung
        /// </summary>
        /// <param name="dMeasuredAngle">Gemessener Winkel</param>
        /// <param name="eUnitAngle">Winkeleinheit</param>
        /// <returns>Der normalisierte Winkel in der vorgegebenen Winkeleinheit</returns>
        public double NormalizedAngle(double dMeasuredAngle, eAldenorUnitAngle eUnitAngle)
        {
            if (m_bIsUpperCarriageSensor)
                return 0.0;
            else
                return NormalizedAngle(dMeasuredAngle, 0.0, eUnitAngle);
        }

        /// <summary>
        /// Normalisierte Winkel ermitteln ohne Berücksichtigung einer Y-Neigung und Umrechnung in Radianen
        /// </summary>
        /// <param name="dMeasuredAngle">Gemessener Winkel</param>
        /// <param name="eUnitAngle">Winkeleinheit</param>
        /// <returns>Der normalisierte Winkel in Radianen</returns>
        public double NormalizedAngleRad(double dMeasuredAngle, eAldenorUnitAngle eUnitAngle)
        {
            double dAngle = NormalizedAngle(dMeasuredAngle, 0.0, eUnitAngle);
            double dAngleRad = aldenorGeo.Angle2Rad(dAngle, eUnitAngle);
            return dAngleRad;
        }

        /// <summary>
        /// XYZ-Koordinaten für einen Gelenkmittelpunkt (Stiel, Löffel, Ausleger, Oberwagen) aus Winkel und Neigungen berechnen
        /// </summary>
        /// <param name="dMeasuredAngleX">X-Winkel</param>
        /// <param name="dNeigungY">Y-Neigung</param>
        /// <param name="dLength">Länge des zu berechnenden Arms</param>
        /// <param name="eUnitAngle">Winkeleinheit</param>
        /// <returns>XYZ-Koordinaten des resultierenden Gelenks</returns>
        public Point3D DeltaXYZ(double dMeasuredAngleX, double dNeigungY, double dLength, eAldenorUnitAngle eUnitAngle)
        {
            if (m_bIsUpperCarriageSensor)
                return new Point3D();
            else
            {
                Point3D clP0 = new Point3D();
                Point3D clP = new Point3D();
                // The tilt is converted from the caller's unit, but the angle is converted with
                // that same unit after NormalizedAngle has already returned it in that unit. Both
                // angles therefore have to be passed in the same unit.
                double dNeigungYRad = aldenorGeo.Angle2Rad(dNeigungY, eUnitAngle);
                double dWinkelRad = aldenorGeo.Angle2Rad(NormalizedAngle(dMeasuredAngleX, dNeigungY, eUnitAngle), eUnitAngle);
                // The arm is projected in the vertical plane: X = L·cos, Z = L·sin. Example with L
                // = 2 and 30°: X ≈ 1.732 and Z = 1.
                clP.X += dLength * Math.Cos(dWinkelRad);

                double dd = dLength * Math.Sin(dWinkelRad);
                clP.Z += dd;

                // 2·cos(t/2)·sin(t/2) = sin t and 2·sin²(t/2) = 1 − cos t. Tilting about X moves
                // the vertical part z to Y = −z·sin t and Z = z·cos t. Example with z = 1 and t =
                // 90°: Y = −1, Z = 0.
                double dsx = dd * 2.0 * Math.Cos(dNeigungYRad * 0.5) * Math.Sin(dNeigungYRad * 0.5);
                dd = dd * 2.0 * Math.Sin(dNeigungYRad * 0.5) * Math.Sin(dNeigungYRad * 0.5);
                clP.Y -= dsx;
                clP.Z -= dd;

                return clP;
            }
        }

        /// <summary>
        /// XYZ-Koordinaten für einen Gelenkmittelpunkt (Stiel, Löffel, Ausleger, Oberwagen) aus Winkel und Neigungen berechnen
        /// </summary>
        /// <param name="dMeasuredAngleX">X-Winkel</param>
        /// <param name="dNeigungY">Y-Neigung</param>
        /// <param name="eUnitAngle">Winkeleinheit</param>
        /// <returns>XYZ-Koordinaften des resultierenden Gelenks</returns>
        public Point3D DeltaXYZ(double dMeasuredAngleX, double dNeigungY, eAldenorUnitAngle eUnitAngle)
        {
            if(m_bIsUpperCarriageSensor)
                return new Point3D();
            else
            {
                Point3D clP0 = DeltaXYZ(dMeasuredAngleX, dNeigungY, m_dLength, eUnitAngle);
                return clP0;
            }
        }

        /// <summary>
        /// Berechnung der vertikalen und horizontalen Hauptrichtungen aus den Kalibrationspunkten<br></br>
        /// Kalibrationspunkte, deren Höhe außerhalb von -Armlänge bis +Armlänge liegt, werden nicht verwendet.<br></br>
        /// Zusätzlich werden die Standardabweichung der vertikalen Winkel sowie die mittlere Höhenabweichung und deren Standardabweichung ermittelt.
        /// </summary>
        public void Calculate()
        {
            if (m_bIsUpperCarriageSensor)
            {
                m_clUpperCarriageCalibration.Calculate();
                // The modified state is taken over from the upper carriage calibration, so the
                // Modified property reports what that Calculate left behind.
                m_bModified = m_clUpperCarriageCalibration.m_bModified;
            }
            else if (m_bIsTiltBucketSensor)
            {
                Calculate_TiltBucketSensor();
                m_bModified = false;
            }
            else
            {
                // Null entries, which can come from XML, are dropped from both lists before any
                // index is used.
                for (int i = m_clOrgItems.Count - 1; i >= 0; i--)
                {
                    if (m_clOrgItems[i] == null)
                        m_clOrgItems.RemoveAt(i);
                }
                for (int i = m_clItems.Count - 1; i >= 0; i--)
                {
                    if (m_clItems[i] == null)
                        m_clItems.RemoveAt(i);
                }

                // When the lists have drifted apart, for example after the Items setter appended
                // twice, the sorted list is rebuilt from the original one.
                if (m_clItems.Count != m_clOrgItems.Count)
                {
                    m_clItems.Clear();
                    for (int i = 0; i < m_clOrgItems.Count; i++)
                    {
                        m_clItems.Add(m_clOrgItems[i]);
                    }
                    m_clItems.Sort(new Cl_CalibrationAngle_Comparer());
                }

                SortAngle();

                m_dStdAbweichungWklVertical = 0.0;
                m_dStdAbweichungHoehe = 0.0;
                m_dAvrgAbweichungHoehe = 0.0;

                // The flag is reset before the early return, so a calibration without active
                // points still counts as unmodified.
                m_bModified = false;

                if (this.CountActiveItems == 0)
                    return;

                double dKalWinkel;
                double dWinkelAktuell;
                double dHoehenwinkelDiff;
                double dVerthWkl;
                double dSum;
                double dSumM2;
                int nCount;
                int nMax;
                int nMin;

                dKalWinkel = 0.0;
                dWinkelAktuell = 0.0;
                dHoehenwinkelDiff = 0.0;
                dVerthWkl = 0.0;
                dSum = 0.0;
                dSumM2 = 0.0;
                nCount = 0;
                nMax = FirstActive;
                nMin = -1;
                // With one point there is no second height to take the rotation sense from, so the
                // rotation sense kept from before decides the formula. Asin needs |CalibrHeight| ≤ Length,
                // otherwise it gives NaN, and a zero length divides by zero.
                if (this.CountActiveItems == 1)
                {
                    dKalWinkel = m_clItems[nMax].CalibrAngle(eAldenorUnitAngle.Degree);
                    dWinkelAktuell = aldenorGeo.Rad2Angle(Math.Asin(m_clItems[nMax].CalibrHeight / m_dLength), eAldenorUnitAngle.Degree);
                    dHoehenwinkelDiff = 90.0 - dWinkelAktuell;
                    dVerthWkl = m_bClockwise ? dKalWinkel - dHoehenwinkelDiff : dKalWinkel + dHoehenwinkelDiff;
                    m_clItems[nMax].m_dVerticalWinkel = dVerthWkl;
                }
                else
                {
                    // If the calibration angles span more than 180°, sorting by raw angle is
                    // unreliable, so the points are sorted by sine instead.
                    if (MaxAbsDelta(eAldenorUnitAngle.Degree) <= 180.0)
                    {
                        SortCalibrAngle();
                    }
                    else
                    {
                        SortCalibrAngleSinus();
                    }

                    nMax = FirstActive;
                    nMin = SecondActive;
            
                    // The two leading points are compared after the angle sort: if the second one
                    // lies lower, the sensor turns clockwise. This has to happen before the list
                    // is sorted again in the next step.
                    m_bClockwise = m_clItems[nMin].CalibrHeight < m_clItems[nMax].CalibrHeight;

                    SortAngle();
                    nMax = FirstActive;
                    nMin = SecondActive;

                    for (int i = 0; i < m_clItems.Count; i++ )
                    {
                        if (!m_clItems[i].Use)
                            continue;

                        // Points higher than the arm length are disabled for good, because Asin is
                        // only defined on [-1, 1]. The comparison uses Height, but the angle below
                        // is computed from CalibrHeight.
                        if (Math.Abs(m_clItems[i].Height) > m_dLength)
                        {
                            m_clItems[i].Use = false;
                            continue;
                        }
                        dKalWinkel = m_clItems[i].CalibrAngle(eAldenorUnitAngle.Degree);
                        dWinkelAktuell = aldenorGeo.Rad2Angle(Math.Asin(m_clItems[i].CalibrHeight / m_dLength), eAldenorUnitAngle.Degree);
                        dHoehenwinkelDiff = 90.0 - dWinkelAktuell;

                        // Each point gives its own estimate of the vertical direction: the reading
                        // minus (or plus) the angle between that point and vertical. Example,
                        // counterclockwise, reading 40 and height/length = 0.5: 40 + (90 − 30) =
                        // 120.
                        dVerthWkl = m_bClockwise ? dKalWinkel - dHoehenwinkelDiff : dKalWinkel + dHoehenwinkelDiff;
                        while (dVerthWkl >= 360.0) dVerthWkl -= 360.0;
                        while (dVerthWkl < 0.0) dVerthWkl += 360.0;

                        nCount++;

                        m_clItems[i].m_dVerticalWinkel = dVerthWkl;
                        // The mean is taken arithmetically, so estimates that straddle 0°/360°
                        // (359 and 1) average to 180.
                        dSum += dVerthWkl;
                        dSumM2 += dVerthWkl * dVerthWkl;
                    }

                    if (nCount > 0)
                        dVerthWkl = dSum / nCount;

                    if (nCount > 1)
                        m_dStdAbweichungWklVertical = Math.Sqrt((dSumM2 - dSum * dSum / nCount) / (nCount - 1));
                }

                m_dWinkelVerticalRad = aldenorGeo.Angle2Rad(dVerthWkl, eAldenorUnitAngle.Degree);
                // The horizontal reference sits 90° from the vertical one, on the side given by
                // the rotation sense. It is not wrapped here; Rad2AngleGeZero wraps it when it is
                // read.
                if (m_bClockwise)
                    dVerthWkl = 90.0 + dVerthWkl;
                else
                    dVerthWkl = dVerthWkl - 90.0;

                m_dWinkelHorizontalRad = aldenorGeo.Angle2Rad(dVerthWkl, eAldenorUnitAngle.Degree);

                nCount = 0;
                dSum = 0.0;
                dSumM2 = 0.0;
                Point3D clKoord;
                // This needs m_dWinkelVerticalRad and m_bClockwise from above, because DeltaXYZ
                // uses NormalizedAngle. The residual is the measured height minus the height
                // predicted from the calibrated directions.
                for (int i = 0; i < m_clItems.Count; i++)
                {
                    if (!m_clItems[i].Use)
                        continue;
                    clKoord = DeltaXYZ(m_clItems[i].AngleRadian, 0.0, eAldenorUnitAngle.Radian);

                    m_clItems[i].m_dHoeheKalibriert = clKoord.Z;
                    m_clItems[i].m_dDeltaHoehe = m_clItems[i].Height - m_clItems[i].m_dHoeheKalibriert;

                    nCount++;
                    dSum += m_clItems[i].m_dDeltaHoehe;
                    dSumM2 += m_clItems[i].m_dDeltaHoehe * m_clItems[i].m_dDeltaHoehe;
                }

                // With only one point the average is left at 0, even though a single residual
                // exists.
                if (nCount > 1)
                    m_dAvrgAbweichungHoehe = dSum / nCount;

                if (nCount > 1)
                    m_dStdAbweichungHoehe = Math.Sqrt((dSumM2 - dSum * dSum / nCount) / (nCount - 1));
            }
        }

        /// <summary>
        /// Berechnung der vertikalen und horizontalen Hauptrichtungen aus den Kalibrationspunkten mit vorgegebener Armlänge
        /// </summary>
        /// <param name="dLength">Armlänge</param>
        public void Calculate(double dLength)
        {
            m_dLength = dLength;
            Calculate();
        }

        /// <summary>
        /// Berechnung der vertikalen und horizontalen Hauptrichtungen aus den Kalibrationspunkten im vereinfachten Verfahren für den Schaufelkippzylindersensor.
        /// Die Berechnung bezieht sich auf die Winkel zur Position 0 und Position 180.<br></br>
        /// ! Koordinaten werden nicht berechnet!</br>
        /// </summary>
        public void Calculate_TiltBucketSensor()
        {
            m_dStdAbweichungWklVertical = 0.0;
            m_dStdAbweichungHoehe = 0.0;
            m_dAvrgAbweichungHoehe = 0.0;
            // The length is set to 0 on purpose: this sensor produces no coordinates, and DeltaXYZ
            // would give a zero vector.
            m_dLength = 0.0;
            m_dWinkelHorizontalRad = 0.0;
            m_dWinkelVerticalRad = 0.0;
            m_bClockwise = true;

            if (m_clItems.Count < 1)
                return;

            // Item 0 is the 0° position (cylinder retracted), taken in recording order, and
            // becomes the horizontal reference.
            m_dWinkelHorizontalRad = m_clItems[0].AngleRad;

            if (m_clItems.Count < 2)
                return;

            double diff = m_clItems[1].AngleDegree - m_clItems[0].AngleDegree;
            double absDiff = Math.Abs(diff);
            // The sense is the shorter way from 0° to 180°. Example: 10 → 200 gives 190, which is
            // over 180, so diff ≥ 0 makes it clockwise. 10 → 350 gives 340, so it is
            // counterclockwise. Exactly 180 (10 → 190) gives clockwise.
            if (absDiff < 180.0)
                m_bClockwise = diff < 0.0;
            else
                m_bClockwise = diff >= 0.0;

            double verticalWinkelDegree = m_bClockwise ? m_clItems[0].AngleDegree + 90.0 : m_clItems[0].AngleDegree - 90.0;
            verticalWinkelDegree = aldenorGeo.AngleGeZeroLtMax(verticalWinkelDegree, eAldenorUnitAngle.Degree);
            m_dWinkelVerticalRad = aldenorGeo.Angle2Rad(verticalWinkelDegree, eAldenorUnitAngle.Degree);

        }

        #region Properties RL
        internal double VerticalCalibrationAngleRad
        {
            get
            {
                if (m_bIsUpperCarriageSensor)
                    return 0.0;
                else
                    return m_dWinkelVerticalRad;
            }
        }

        /// <summary>
        /// Die ermittelte vertikale Hauptrichtung in der gewünschten Winkeleinheit
        /// </summary>
        /// <param name="eUnit"> Winkeleinheit</param>
        /// <returns> Winkel in der gewünschten Einheit</returns>
        public double VerticalCalibrationAngle(eAldenorUnitAngle eUnit)
        {
            if (m_bIsUpperCarriageSensor)
                return 0.0;
            else
                return aldenorGeo.Rad2AngleGeZero(m_dWinkelVerticalRad, eUnit);
        }

        internal double HorizontalCalibrationAngleRad
        {
            get
            {
                if (m_bIsUpperCarriageSensor)
                    return 0.0;
                else
                    return m_dWinkelHorizontalRad;
            }
        }

        /// <summary>
        /// Die ermittelte horizontale Hauptrichtung in der gewünschten Winkeleinheit
        /// </summary>
        /// <param name="eUnit"> Winkeleinheit</param>
        /// <returns> Winkel in der gewünschten Einheit</returns>
        public double HorizontalCalibrationAngle(eAldenorUnitAngle eUnit)
        {
            if (m_bIsUpperCarriageSensor)
                return 0.0;
            else
                return aldenorGeo.Rad2AngleGeZero(m_dWinkelHorizontalRad, eUnit);
        }

        /// <summary>
        /// Der minimale Winkel in Abhängigkeit der vertikalen oder horizontalen Hauptrichtung in der gewünschten Winkeleinheit
        /// </summary>
        /// <param name="eUnit"> Winkeleinheit</param>
        /// <param name="dLimitMin">Mindestausfahrwinkel</param>
        /// <param name="dLimitMax">Maximalausfahrwinkel</param>
        /// <param name="bVertical">true, wenn der Winkel auf die vertikale Hauptrichtung bezogen werden soll, ansonsten wird der Winkel in Abhängigkeit
        /// der horizontalen Hauptrichtung ermittelt</param>
        /// <returns> Winkel in der gewünschten Einheit</returns>
        public double SimulationMinAngle(eAldenorUnitAngle eUnit, double dLimitMin, double dLimitMax, bool bVertical)
        {
            if(m_bIsUpperCarriageSensor)
                return 0.0;
            else
            {
                // In clockwise mode the readings run the other way, so the minimum reading comes
                // from the maximum limit, and the reverse holds as well.
                double dAktWinkel = bVertical ? VerticalCalibrationAngle(eUnit) : HorizontalCalibrationAngle(eUnit);

                dAktWinkel += Clockwise ? dLimitMax : -dLimitMin;

                dAktWinkel = aldenorGeo.AngleGeZeroLtMax(dAktWinkel, eUnit);

                return dAktWinkel;
            }
        }

        /// <summary>
        /// Der maximale Winkel in Abhängigkeit der vertikalen oder horizontalen Hauptrichtung in der gewünschten Winkeleinheit
        /// </summary>
        /// <param name="eUnit"> Winkeleinheit</param>
        /// <param name="dLimitMin">Mindestausfahrwinkel</param>
        /// <param name="dLimitMax">Maximalausfahrwinkel</param>
        /// <param name="bVertical">true, wenn der Winkel auf die vertikale Hauptrichtung bezogen werden soll, ansonsten wird der Winkel in Abhängigkeit
        /// der horizontalen Hauptrichtung ermittelt</param>
        /// <returns> Winkel in der gewünschten Einheit</returns>
        public double SimulationMaxAngle(eAldenorUnitAngle eUnit, double dLimitMin, double dLimitMax, bool bVertical)
        {
            if(m_bIsUpperCarriageSensor)
                return 0.0;
            else
            {
                double dAktWinkel = bVertical ? VerticalCalibrationAngle(eUnit) : HorizontalCalibrationAngle(eUnit);

                dAktWinkel += Clockwise ? dLimitMin : -dLimitMax;

                dAktWinkel = aldenorGeo.AngleGeZeroLtMax(dAktWinkel, eUnit);

                return dAktWinkel;
            }
        }

        /// <summary>
        /// Ermittelten des Startwinkels für die Simulation
        /// </summary>
        /// <param name="eUnit">Winkeleinheit</param>
        /// <param name="dStartProzent">Prozentualer Wert des Sensorwertebereiches, ueber den der Startwinkel ermittelt werden soll</param>
        /// <param name="dLimitMin">Mindestausfahrwinkel</param>
        /// <param name="dLimitMax">Maximalausfahrwinkel</param>
        /// <param name="dStep"> Winkelinkrement in der entsprechenden Einheit</param>
        /// <returns>Der Startwinkel in der gewünschten Einheit</returns>
        public double SimulationStartAngle(eAldenorUnitAngle eUnit, double dStartProzent, double dLimitMin, double dLimitMax, ref double dStep)
        {
            if(m_bIsUpperCarriageSensor)
                return 0.0;
            else
            {
                // When min > max, the range crosses 0°/360°, and its width is max + (full circle −
                // min). Example in degrees: min 300, max 60 is 120 wide, so 50 % starts at 360,
                // which wraps to 0.
                if (dLimitMin <= dLimitMax)
                {
                    double dDelta = (dLimitMax - dLimitMin) * dStartProzent;
                    double dStart = dLimitMin + dDelta;
                    double dStep2 = Math.Abs(dStep);

                    // The start is found by stepping once from 0 within a window of ±dStep around
                    // the target. This returns a raw reading, not a normalized angle, and the
                    // local copy keeps the caller's step from being reversed.
                    double dRueck = SimulationStepAngle(eUnit, 0.0, dStart - dStep, dStart + dStep, ref dStep2);
                    return dRueck;
                }
                else
                {
                    double f = aldenorGeo.Rad2Angle(2 * Math.PI, eUnit);
                    double dDelta = (dLimitMax + (aldenorGeo.Rad2Angle(2 * Math.PI, eUnit) - dLimitMin)) * dStartProzent;
                    double dStart = aldenorGeo.AngleGeZeroLtMax(dLimitMin + dDelta, eUnit);
                    double dStep2 = Math.Abs(dStep);

                    double dRueck = SimulationStepAngle(eUnit, 0.0, dStart - dStep, dStart + dStep, ref dStep2);
                    return dRueck;
                }
            }
        }

        /// <summary>
        /// Ermittelten des nächsten Winkels für die Simulation
        /// </summary>
        /// <param name="eUnit">Winkeleinheit</param>
        /// <param name="dAktWkl">Aktueller Winkleinkrement in der entsprechenden Einheit</param>
        /// <param name="dLimitMin">Mindestausfahrwinkel</param>
        /// <param name="dLimitMax">Maximalausfahrwinkel</param>
        /// <param name="dStep">Winkelinkrement in der entsprechenden Einheit</param>
        /// <returns>Der nächste Winkel in der gewünschten Einheit</returns>
        public double SimulationStepAngle(eAldenorUnitAngle eUnit, double dAktWkl, double dLimitMin, double dLimitMax, ref double dStep)
        {
            if(m_bIsUpperCarriageSensor)
                return 0.0;
            else
            {
                double dAgkWkl = dAktWkl + dStep;
                double dNormAkt = NormalizedAngle(dAgkWkl, eUnit);

                // Limits apply to normalized angles. When the next step lands outside them, the
                // direction is reversed for the caller through ref and the walk continues until it
                // is back inside. If the range is narrower than a step, or the limits can never be
                // reached, the loop does not end.
                if (dLimitMin < dLimitMax)
                {
                    // The lower limit is exclusive on the first check but inclusive in the loop,
                    // so landing exactly on the minimum turns the direction once and then the walk
                    // stays there.
                    if (dNormAkt <= dLimitMin || dNormAkt > dLimitMax)
                    {
                        dStep = -dStep;
                        dAgkWkl += dStep;
                        dNormAkt = NormalizedAngle(dAgkWkl, eUnit);

                        while (dNormAkt < dLimitMin || dNormAkt > dLimitMax)
                        {
                            dAgkWkl += dStep;
                            dNormAkt = NormalizedAngle(dAgkWkl, eUnit);
                        }
                    }
                }
                else
                {
                    // For a range that wraps, "outside" means between max and min.
                    if (dNormAkt < dLimitMin && dNormAkt > dLimitMax)
                    {
                        dStep = -dStep;
                        dAgkWkl += dStep;
                        dNormAkt = NormalizedAngle(dAgkWkl, eUnit);

                        while (dNormAkt <dLimitMin && dNormAkt >  dLimitMax)
                        {
                            dAgkWkl += dStep;
                            dNormAkt = NormalizedAngle(dAgkWkl, eUnit);
                        }
                    }
                }
                return dAgkWkl;
            }
        }
        #endregion


        #region XML Serialisierung
        /// <summary>
        /// Serialisiert diese Klasseninstanz und alle im Bezug stehenden Angaben in eine XML-Datei
        /// </summary>
        /// <param name="strFileName">Dateiname</param>
        /// <returns>true, wenn die Serialisierung erfolgreich durchgeführt wurde</returns>
        public bool SerializeXML(string strFileName)
        {
            bool bRueckgabe = false;

            // A null or empty file name fails without any message in the log.
            if (String.IsNullOrEmpty(strFileName))
                return bRueckgabe;

            TextWriter writer = null;

            try
            {
                writer = new StreamWriter(strFileName);

                // Every public read/write property is written. Modified carries XmlIgnore, and the
                // derived directions are private fields that are not saved, so a loaded container
                // needs Calculate before it can be used.
                XmlSerializer serializer = new XmlSerializer(typeof(Cl_AngleCalibrationContainer));
                serializer.Serialize(writer, this);
                bRueckgabe = true;
            }
            catch (Exception ex)
            {
                String strException = ex.Message;
                if (ex.InnerException != null)
                {
                    strException = strException + "\n" + ex.InnerException.Message;
                }
                Logger.writeToLogFile("ExcavatorLib: Exception in Cl_AngleCalibrationContainer.SerializeXML : " + strException);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }

            return bRueckgabe;
        }

        /// <summary>
        /// Serialisiert diese Klasseninstanz und alle im Bezug stehenden Angaben aus einer XML-Datei
        /// </summary>
        /// <param name="strFileName">Dateiname</param>
        /// <returns>Klasseninstanz</returns>
        public static Cl_AngleCalibrationContainer DeserializeXML(string strFileName)
        {
            Cl_AngleCalibrationContainer clCont = null;

            // Every failure path, including an empty name, returns a new empty container and never
            // null. Callers cannot tell a failed load from an empty calibration.
            if (String.IsNullOrEmpty(strFileName))
            {
                clCont = new Cl_AngleCalibrationContainer();
                return clCont;
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Cl_AngleCalibrationContainer));
                // When Deserialize succeeds, the stream is closed by hand and not by a using
                // block.
                FileStream fileStream = new FileStream(strFileName, FileMode.Open);
                try
                {
                    clCont = (Cl_AngleCalibrationContainer)serializer.Deserialize(fileStream);
                    fileStream.Close();
                    return clCont;
                }
                catch (Exception innerException)
                {
                    Logger.writeToLogFile("ExcavatorLib: Inner Exception in Cl_AngleCalibrationContainer-Deserialisierung \r\n" + innerException.Message);
                    for (Exception inner = innerException.InnerException; inner != null; inner = inner.InnerException)
                    {
                        Logger.writeToLogFile("ExcavatorLib: " + inner.Message);
                    }

                    if (fileStream != null)
                        fileStream.Close();

                    clCont = new Cl_AngleCalibrationContainer();
                    return clCont;
                }
            }
            catch (Exception outerException)
            {
                Logger.writeToLogFile("ExcavatorLib: Outer Exception in Cl_AngleCalibrationContainer-Deserialisierung \r\n" + outerException.Message);
                for (Exception inner = outerException.InnerException; inner != null; inner = inner.InnerException)
                {
                    Logger.writeToLogFile("ExcavatorLib: " + inner.Message);
                }
                
                clCont = new Cl_AngleCalibrationContainer();

                return clCont;
            }
        }


        #endregion
    }

}
