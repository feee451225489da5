using System;
using System.Collections.Generic;
using System.Globalization;
using System.Timers;

namespace obmeno.Receiver.GNSS.RegEx.Parser
{
    /// <summary>
    /// Turns one sentence, as RegEx.CL_GNSS cuts it from the stream (from '$' or '@' to the
    /// checksum), into the data struct of its type. The fields are those before the first '*'.
    /// A sentence whose checksum does not fit, that has too few fields, or a field that is no
    /// number gives the null value of its type. The null values equal default(...), which is what
    /// RegEx.CL_GNSS takes for a failed parse. An empty field is a valid "no value": NaN for
    /// decimals. On success the passed loss timer is started anew.
    /// </summary>
    public static class CL_GNSS
    {
        public static readonly GGA_Data nullGGA = new GGA_Data();
        public static readonly GST_Data nullGST = new GST_Data();
        public static readonly GSV_Data nullGSV = new GSV_Data();
        public static readonly GSA_Data nullGSA = new GSA_Data();
        public static readonly GMP_Data nullGMP = new GMP_Data();
        public static readonly GNPOS_Data nullGNPOS = new GNPOS_Data();
        public static readonly GEINS_Data nullGEINS = new GEINS_Data();
        public static readonly INSNAVI_Data nullINSNAVI = new INSNAVI_Data();
        public static readonly HDT_Data nullHDT = new HDT_Data();

        private static readonly CultureInfo cultInfo = CultureInfo.InvariantCulture;

        /// <summary>
        /// Satellites in view of the running GSV cycles of all constellations.
        /// </summary>
        private static readonly List<SatInfo> m_SatList = new List<SatInfo>();

        //$GPGGA,hhmmss.ss,ddmm.mmmm,a,dddmm.mmmm,a,x,xx,x.x,x.x,M,x.x,M,x.x,xxxx*hh
        public static GGA_Data ParseGGA(string Sentence, Timer Timer)
        {
            return Parse(Sentence, Timer, 15, nullGGA, f => new GGA_Data()
            {
                Dt = Zeit(f[1]),
                Latitude = Zahl(f[2]),
                LatitudeDirection = f[3],
                Longitude = Zahl(f[4]),
                LongitudeDirection = f[5],
                PositionType = (e_POSITION_TYPE)Ganzzahl(f[6]),
                SatelliteCount = Ganzzahl(f[7]),
                HDOP = Zahl(f[8]),
                Altitude = Zahl(f[9]),
                UnitAltitudeHeight = f[10],
                GeoidalSeparation = Zahl(f[11]),
                UnitGeoidalSeparation = f[12],
                correctionAge = Zahl(f[13]),
                BaseStationId = f[14],
                Latitude_Decimal = Grad(f[2], f[3]),
                Longitude_Decimal = Grad(f[4], f[5])
            });
        }

        //$GPGST,hhmmss.ss,rms,smajor,sminor,orient,sd-lat,sd-lon,sd-alt*hh
        public static GST_Data ParseGST(string Sentence, Timer Timer)
        {
            return Parse(Sentence, Timer, 9, nullGST, f =>
            {
                GST_Data Data = new GST_Data()
                {
                    UTC_Time = Zeit(f[1]),
                    RMS_Value = Zahl(f[2]),
                    sdev_majAxis = Zahl(f[3]),
                    sdev_minAxis = Zahl(f[4]),
                    orient_major = Zahl(f[5]),
                    sdev_latitude = Zahl(f[6]),
                    sdev_longitude = Zahl(f[7]),
                    sdev_altitude = Zahl(f[8])
                };
                Data.sdev_horizontal = Math.Sqrt(Data.sdev_latitude * Data.sdev_latitude + Data.sdev_longitude * Data.sdev_longitude);
                Data.sdev_vertical = Data.sdev_altitude;
                return Data;
            });
        }

        //$GPGSV,total,number,in view{,prn,elevation,azimuth,snr}*hh (up to 4 satellites a sentence)
        /// <summary>
        /// The satellites of a cycle come in several sentences; SatList holds those of every
        /// constellation seen so far, and the first sentence of a cycle renews its constellation's
        /// entries.
        /// </summary>
        public static GSV_Data ParseGSV(string Sentence, Timer Timer)
        {
            return Parse(Sentence, Timer, 4, nullGSV, f =>
            {
                eSatelliteTyp Typ = SatellitenTyp(f[0].Substring(1, 2));
                GSV_Data Data = new GSV_Data()
                {
                    TotalNrInCycle = Ganzzahl(f[1]),
                    MessageNumber = Ganzzahl(f[2]),
                    NrSatInView = Ganzzahl(f[3])
                };
                List<SatInfo> Neu = new List<SatInfo>();
                for (int i = 4; i + 3 < f.Length; i += 4)
                    Neu.Add(new SatInfo()
                    {
                        SatelliteType = Typ,
                        SvPrnNumber = Ganzzahl(f[i], -1),
                        Elevation = Zahl(f[i + 1]),
                        Azimuth = Zahl(f[i + 2]),
                        Db = Ganzzahl(f[i + 3]),
                        LastUpdate = DateTime.Now
                    });
                lock (m_SatList)
                {
                    if (Data.MessageNumber == 1) m_SatList.RemoveAll(s => s.SatelliteType == Typ);
                    m_SatList.AddRange(Neu);
                    Data.SatList = new List<SatInfo>(m_SatList);
                }
                return Data;
            });
        }

        //$GPGSA,mode,fix,12 x prn,pdop,hdop,vdop*hh
        public static GSA_Data ParseGSA(string Sentence, Timer Timer)
        {
            return Parse(Sentence, Timer, 18, nullGSA, f =>
            {
                List<int> Satelliten = new List<int>();
                for (int i = 3; i < 15; i++)
                    if (f[i].Length > 0) Satelliten.Add(Ganzzahl(f[i]));
                return new GSA_Data()
                {
                    OutputMode = f[1].Length > 0 ? f[1][0] : default(char),
                    PositionIndicator = Ganzzahl(f[2]),
                    Satellites = Satelliten.ToArray(),
                    PDOP = Zahl(f[15]),
                    HDOP = Zahl(f[16]),
                    VDOP = Zahl(f[17])
                };
            });
        }

        //$GPGMP,hhmmss.ss,projection,zone,x(north),y(east),mode,sats,hdop,altitude,geoid sep,age,station*hh
        public static GMP_Data ParseGMP(string Sentence, Timer Timer)
        {
            return Parse(Sentence, Timer, 13, nullGMP, f => new GMP_Data()
            {
                Dt = Zeit(f[1]),
                MapProjId = f[2],
                MapZone = f[3],
                Hochwert = Zahl(f[4]),
                Rechtswert = Zahl(f[5]),
                ModeIndicator = f[6],
                NrOfSatellites = Ganzzahl(f[7]),
                HDOP = Zahl(f[8]),
                Altitude = Zahl(f[9]),
                GeoidalSeparation = Zahl(f[10]),
                AgeOfDifferentialData = Zahl(f[11]),
                DiffRefStationId = f[12]
            });
        }

        //$GPHDT,heading,T*hh
        public static HDT_Data ParseHDT(string Sentence, Timer Timer)
        {
            return Parse(Sentence, Timer, 2, nullHDT, f => new HDT_Data() { Heading = Zahl(f[1]) });
        }

        //$GNPOS,yyyy-MM-dd:HH-mm-ss-ff,lat,N,lon,E,alt,geoid sep,sd lat,sd lon,sd alt,solution,sats common,sats visible,
        //       pdop,hdop,vdop,latency,base lat,base lon,base alt,base name,base id,tilt lat,tilt lon,tilt alt,init status*hh
        /// <summary>
        /// Positions in decimal degrees as sent, beside their direction letters. Empty base id or
        /// init status give -1.
        /// </summary>
        public static GNPOS_Data Parser_GNPOS(string Sentence, Timer Timer)
        {
            return Parse(Sentence, Timer, 27, nullGNPOS, f => new GNPOS_Data()
            {
                UTC = Zeit(f[1]),
                Latitude = Zahl(f[2]),
                LatitudeDirection = f[3],
                Longitude = Zahl(f[4]),
                LongitudeDirection = f[5],
                Alitude = Zahl(f[6]),
                GeoidSeparation = Zahl(f[7]),
                StgLatidude = Zahl(f[8]),
                StgLongitude = Zahl(f[9]),
                StgAltitude = Zahl(f[10]),
                GNNSolution = Ganzzahl(f[11]),
                SatCommon = Ganzzahl(f[12]),
                SatVisible = Ganzzahl(f[13]),
                PDOP = Zahl(f[14]),
                HDOP = Zahl(f[15]),
                VDOP = Zahl(f[16]),
                Latency = Zahl(f[17]),
                BaseLatitude = Zahl(f[18]),
                BaseLongitude = Zahl(f[19]),
                BaseAlitude = Zahl(f[20]),
                BaseName = f[21],
                BaseID = Ganzzahl(f[22], -1),
                TiltLatitude = Zahl(f[23]),
                TiltLongitude = Zahl(f[24]),
                TiltAltitide = Zahl(f[25]),
                InitStatus = Ganzzahl(f[26], -1)
            });
        }

        //@GEINS,hhmmss.ss,ddmm.mmmm,dddmm.mmmm,alt,vn,ve,vd,pitch,roll,yaw,sd lat,sd lon,sd alt,sd vn,sd ve,sd vd,
        //       sd pitch,sd roll,sd yaw,status bits[,height L1 phase centre]*hh
        /// <summary>
        /// The positions are turned into decimal degrees; the status bits, from bit 0 up, set the
        /// flags of InitSate in their order.
        /// </summary>
        public static GEINS_Data Parser_GEINS(string Sentence, Timer Timer)
        {
            return Parse(Sentence, Timer, 21, nullGEINS, f =>
            {
                int Status = Ganzzahl(f[20]);
                return new GEINS_Data()
                {
                    UTC = Zeit(f[1]),
                    Latitude = Grad(f[2], "N"),
                    Longitude = Grad(f[3], "E"),
                    Alitude = Zahl(f[4]),
                    GNSS_Speed_North = Zahl(f[5]),
                    GNSS_Speed_East = Zahl(f[6]),
                    GNSS_Speed_Down = Zahl(f[7]),
                    GNSS_Pitch = Zahl(f[8]),
                    GNSS_Roll = Zahl(f[9]),
                    GNSS_Yaw = Zahl(f[10]),
                    Stg_Latitude = Zahl(f[11]),
                    Stg_Longitude = Zahl(f[12]),
                    Stg_Altitude = Zahl(f[13]),
                    Stg_GNSS_Speed_North = Zahl(f[14]),
                    Stg_GNSS_Speed_East = Zahl(f[15]),
                    Stg_GNSS_Speed_Down = Zahl(f[16]),
                    Stg_GNSS_Pitch = Zahl(f[17]),
                    Stg_GNSS_Roll = Zahl(f[18]),
                    Stg_GNSS_Yaw = Zahl(f[19]),
                    InitSate = new GEINS_Data.cl_InitSate()
                    {
                        FInit = (Status & 0x001) != 0,
                        Ready = (Status & 0x002) != 0,
                        Inaccurate = (Status & 0x004) != 0,
                        TiltReject = (Status & 0x008) != 0,
                        GnssReject = (Status & 0x010) != 0,
                        GyrOverRange = (Status & 0x020) != 0,
                        NeedMoving = (Status & 0x040) != 0,
                        GnssLost = (Status & 0x080) != 0,
                        AccOverRange = (Status & 0x100) != 0,
                        MemsOnly = (Status & 0x200) != 0,
                        MagEnvChange = (Status & 0x400) != 0
                    },
                    Height_L1PhaseCenter = f.Length > 21 ? Zahl(f[21]) : double.NaN
                };
            });
        }

        //$INS.NAVI,time,lat,lon,alt,vn,ve,vd,roll,pitch,course,steering,acc x,acc y,acc z,gyro x,gyro y,gyro z,steering z,status*hh
        /// <summary>
        /// Positions in decimal degrees as sent.
        /// </summary>
        public static INSNAVI_Data Parser_INSNAVI(string Sentence, Timer Timer)
        {
            return Parse(Sentence, Timer, 20, nullINSNAVI, f => new INSNAVI_Data()
            {
                UTC = Zeit(f[1]),
                Latitude = Zahl(f[2]),
                Longitude = Zahl(f[3]),
                Alitude = Zahl(f[4]),
                GNSS_Speed_North = Zahl(f[5]),
                GNSS_Speed_East = Zahl(f[6]),
                GNSS_Speed_Down = Zahl(f[7]),
                Roll_Angle = Zahl(f[8]),
                Pitch_Angle = Zahl(f[9]),
                Course_Angle = Zahl(f[10]),
                Steering_Angle = Zahl(f[11]),
                Accelerometer_X_axis = Zahl(f[12]),
                Accelerometer_Y_axis = Zahl(f[13]),
                Accelerometer_Z_axis = Zahl(f[14]),
                Gyroscope_X_axis = Zahl(f[15]),
                Gyroscope_Y_axis = Zahl(f[16]),
                Gyroscope_Z_axis = Zahl(f[17]),
                Steering_Angle_Z_axis = Zahl(f[18]),
                Status = Ganzzahl(f[19])
            });
        }

        #region Hilfen

        /// <summary>
        /// What every parser shares: the fields of the sentence (Felder), the data struct Lesen
        /// builds from them and the restarted loss timer; Null when the sentence or a field does
        /// not fit.
        /// </summary>
        private static T Parse<T>(string Sentence, Timer Timer, int MinFelder, T Null, Func<string[], T> Lesen)
        {
            string[] f = Felder(Sentence, MinFelder);
            if (f == null) return Null;
            try
            {
                T Data = Lesen(f);
                Restart(Timer);
                return Data;
            }
            catch (Exception e) when (e is FormatException || e is OverflowException)
            {
                return Null;
            }
        }

        /// <summary>
        /// The fields before the first '*' (field 0 is the sentence name), or null when the
        /// checksum (XOR of the characters between the start sign and '*', as hex) does not fit or
        /// there are fewer than MinFelder fields. A checksum cut to its first digit is compared on
        /// that digit.
        /// </summary>
        private static string[] Felder(string Sentence, int MinFelder)
        {
            if (string.IsNullOrEmpty(Sentence)) return null;
            int Stern = Sentence.IndexOf('*');
            if (Stern < 1) return null;

            int Summe = 0;
            for (int i = 1; i < Stern; i++) Summe ^= Sentence[i];
            string Pruefsumme = Sentence.Substring(Stern + 1, Math.Min(2, Sentence.Length - Stern - 1)).ToUpperInvariant();
            if (Pruefsumme.Length == 0 || !Summe.ToString("X2").StartsWith(Pruefsumme, StringComparison.Ordinal)) return null;

            string[] f = Sentence.Substring(0, Stern).Split(',');
            return f.Length < MinFelder ? null : f;
        }

        private static double Zahl(string Feld)
        {
            if (Feld.Length == 0) return double.NaN;
            return double.Parse(Feld, NumberStyles.Float, cultInfo);
        }

        private static int Ganzzahl(string Feld, int Leer = 0)
        {
            if (Feld.Length == 0) return Leer;
            return int.Parse(Feld, NumberStyles.Integer, cultInfo);
        }

        /// <summary>
        /// ddmm.mmmm (or dddmm.mmmm) to decimal degrees, negative for S and W: 4807.038 gives
        /// 48 + 7.038 / 60 = 48.1173.
        /// </summary>
        private static double Grad(string Feld, string Richtung)
        {
            double Wert = Zahl(Feld);
            double Grad = Math.Floor(Wert / 100.0);
            double Dezimal = Grad + (Wert - Grad * 100.0) / 60.0;
            return (Richtung == "S" || Richtung == "W") ? -Dezimal : Dezimal;
        }

        /// <summary>
        /// hhmmss.ss (UTC of today), or the receivers' own form with date, e.g. 2024-05-17:10-15-30-20.
        /// </summary>
        private static DateTime Zeit(string Feld)
        {
            DateTime Datum;
            if (DateTime.TryParseExact(Feld, "yyyy-MM-dd:HH-mm-ss-ff", cultInfo, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out Datum)) return Datum;
            if (Feld.Length == 0) return default(DateTime);

            decimal t = decimal.Parse(Feld, NumberStyles.AllowDecimalPoint, cultInfo);
            int hh = (int)(t / 10000);
            int mm = (int)(t / 100) % 100;
            decimal ss = t % 100;
            if (hh > 23 || mm > 59 || ss >= 60) throw new FormatException();
            return DateTime.UtcNow.Date.AddHours(hh).AddMinutes(mm).AddMilliseconds((double)(ss * 1000));
        }

        private static eSatelliteTyp SatellitenTyp(string Talker)
        {
            switch (Talker)
            {
                case "GP": return eSatelliteTyp.GPS;
                case "GL": return eSatelliteTyp.GLONASS;
                case "GA": return eSatelliteTyp.Galileo;
                case "GB":
                case "BD": return eSatelliteTyp.BeiDou;
                case "GQ": return eSatelliteTyp.QZSS;
                default: return eSatelliteTyp.Undef;
            }
        }

        private static void Restart(Timer Timer)
        {
            if (Timer == null) return;
            Timer.Stop();
            Timer.Start();
        }

        #endregion
    }
}
