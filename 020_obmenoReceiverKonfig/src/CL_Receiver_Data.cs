/*
 * Defines the value types that hold a receiver's read-out state and requested settings, along with
 * placeholder values and copy helpers. Every type is a struct, so assignment copies the fields but
 * still shares reference members such as the Kanalliste list; the Clone overloads rebuild that
 * list. Each Equals override unboxes obj with a cast, so an argument of another type throws
 * InvalidCastException and null throws NullReferenceException. Fields are compared with ==, and
 * nested structs through their own Equals. The static constructor fills the placeholders with -1,
 * NaN, empty strings and Unknown-style enum values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace obmeno.Receiver.Konfig
{
    public class CL_Receiver_Data
    {
        #region class-defintions

        /// <summary>
        /// Holds one receiver's state as read, plus ToSet_Data with the values wanted. Because this
        /// is a struct, a method that changes a copy must hand that copy back, as the MiraQLX3G
        /// parser's array handlers do.
        /// </summary>
        public struct Receiver_Data
        {
            public eReceiverType Receivertyp;
            public eReceiverHersteller Hersteller;
            public string FW_Version;
            public eKorrekturdaten Empfang_Korrekturdaten;
            public Receiver_Korrekturdatendienst Einstellungen_Korrekturdatendienst;
            public Receiver_Funkmodemeinstellungen Einstellungen_Funkmodem;
            public Receiver_Akku Akku;
            public Receiver_Libelle Libelle;
            public bool OnlyForAltus_Funkmodem;
            public ePositionMode Position_Mode;
            public string SN_Receiver;
            public bool ConfigInProzess;
            private bool readoutInProzess;
            public bool ReadoutInProzess { get { return readoutInProzess; } set { readoutInProzess = value; } }

            /// <summary>
            /// The MiraQLX3G parser compares e_PositionMode and e_Korrekturdaten here against the
            /// read values and requests a change when they differ.
            /// </summary>
            public Set_Data ToSet_Data;

            #region Equals

            /// <summary>
            /// Compares every field of the struct, with nested values going through their own
            /// Equals. That carries the Libelle NaN rule along: a value whose Libelle.X is NaN, as
            /// in nullReceiver_Daten, is never equal to anything, not even to a copy of itself.
            /// </summary>
            public override bool Equals(object obj)
            {
                Receiver_Data ToCompare = (Receiver_Data)obj;
                if (
                        Receivertyp == ToCompare.Receivertyp &&
                        Hersteller == ToCompare.Hersteller &&
                        FW_Version == ToCompare.FW_Version &&
                        Empfang_Korrekturdaten == ToCompare.Empfang_Korrekturdaten &&
                        OnlyForAltus_Funkmodem == ToCompare.OnlyForAltus_Funkmodem &&
                        Position_Mode == ToCompare.Position_Mode &&
                        SN_Receiver == ToCompare.SN_Receiver &&
                        ConfigInProzess == ToCompare.ConfigInProzess &&
                        ReadoutInProzess == ToCompare.ReadoutInProzess &&
                        Einstellungen_Korrekturdatendienst.Equals(ToCompare.Einstellungen_Korrekturdatendienst) &&
                        Einstellungen_Funkmodem.Equals(ToCompare.Einstellungen_Funkmodem) &&
                        Akku.Equals(ToCompare.Akku) &&
                        Libelle.Equals(ToCompare.Libelle) &&
                        ToSet_Data.Equals(ToCompare.ToSet_Data)
                        )
                {
                    return true;
                }
                else
                    return false;
            }

            #endregion
        }

        /// <summary>
        /// Holds connection settings for a correction data service together with its SIM data.
        /// Equals compares all of the fields, including Password, and compares Sim through
        /// Receiver_Sim.Equals.
        /// </summary>
        public struct Receiver_Korrekturdatendienst
        {
            public Receiver_Sim Sim;
            public string Adresse;
            public int Port;
            public string Login;
            public string Password;
            public string Mountpoint;
            #region Equals

            public override bool Equals(object obj)
            {
                CL_Receiver_Data.Receiver_Korrekturdatendienst ToCompare = (CL_Receiver_Data.Receiver_Korrekturdatendienst)obj;
                if (
                    Adresse== ToCompare.Adresse &&
                        Port == ToCompare.Port &&
                        Login == ToCompare.Login &&
                        Password == ToCompare.Password &&
                        Mountpoint == ToCompare.Mountpoint &&
                        Sim.Equals(ToCompare.Sim)
                    )
                {
                    return true;
                }
                else
                    return false;
            }

            #endregion
        }

        /// <summary>
        /// Equals and Clone both cover APN and Pin. The placeholder sets Pin to -1.
        /// </summary>
        public struct Receiver_Sim
        {
            public string APN;
            public int Pin;

            #region Equals

            public override bool Equals(object obj)
            {
                Receiver_Sim ToCompare = (Receiver_Sim)obj;
                if (
                        APN == ToCompare.APN &&
                        Pin == ToCompare.Pin
                    )
                {
                    return true;
                }
                else
                    return false;
            }

            #endregion
        }

        /// <summary>
        /// The nullable backing fields distinguish a value that was never set from one that was
        /// set. The properties report an unset channel as -1 and an unset protocol as None.
        /// </summary>
        public struct Receiver_Funkmodemeinstellungen
        {
            public string Typ;
            private eRadioProtocol? protokoll;
            private int? aktiverKanal;
            public eSensitivity Sensitivity;
            public eModulation Modulation;
            /// <summary>
            /// Stays null until a parser stores the first channel; entries are kept in the order
            /// they were found.
            /// </summary>
            public List<Receiver_Funkmodemkanal> Kanalliste;
            public int AktiverKanal { get { return aktiverKanal != null ? (int)aktiverKanal : -1; } set { aktiverKanal = value; } }
            public eRadioProtocol Protokoll { get { return protokoll != null ? (eRadioProtocol)protokoll : eRadioProtocol.None; } set { protokoll = value; } }

            #region Equals

            /// <summary>
            /// Kanalliste is compared entry by entry, so a clone equals its source. A null list
            /// equals only a null list.
            /// </summary>
            public override bool Equals(object obj)
            {
                Receiver_Funkmodemeinstellungen ToCompare = (Receiver_Funkmodemeinstellungen)obj;
                // Protokoll is compared through its property, so an unset protocol equals None.
                // aktiverKanal is compared as the raw field, so unset and -1 differ, even though
                // AktiverKanal reads -1 for both.
                if (
                        Typ == ToCompare.Typ &&
                        Protokoll == ToCompare.Protokoll &&
                        aktiverKanal == ToCompare.aktiverKanal &&
                        Sensitivity == ToCompare.Sensitivity &&
                        Modulation == ToCompare.Modulation &&
                        (Kanalliste == ToCompare.Kanalliste || (Kanalliste != null && ToCompare.Kanalliste != null && Kanalliste.SequenceEqual(ToCompare.Kanalliste)))
                    )
                {
                    return true;
                }
                else
                    return false;
            }

            #endregion
        }

        /// <summary>
        /// One radio channel as parsed. Kanal is its number and RX and TX are frequencies in MHz;
        /// the parser stores TX as 0 when it is 448 or more.
        /// </summary>
        public struct Receiver_Funkmodemkanal
        {
            public int Kanal;
            public double RX;
            public double TX;

            #region Equals

            /// <summary>
            /// SequenceEqual on Kanalliste reaches this override through the default equality
            /// comparer, so list entries are compared by these three fields using exact double
            /// equality.
            /// </summary>
            public override bool Equals(object obj)
            {
                Receiver_Funkmodemkanal ToCompare = (Receiver_Funkmodemkanal)obj;
                if (
                        Kanal == ToCompare.Kanal &&
                        RX == ToCompare.RX &&
                        TX == ToCompare.TX
                    )
                {
                    return true;
                }
                else
                    return false;
            }

            #endregion
        }

        /// <summary>
        /// Equals and Clone both cover all three fields.
        /// </summary>
        public struct Receiver_Akku
        {
            public int AkkuInVerwendung;
            public int Akku_1;
            public int Akku_2;

            #region Equals

            public override bool Equals(object obj)
            {
                Receiver_Akku ToCompare = (Receiver_Akku)obj;
                if (
                        AkkuInVerwendung == ToCompare.AkkuInVerwendung &&
                        Akku_1 == ToCompare.Akku_1 &&
                        Akku_2 == ToCompare.Akku_2
                    )
                {
                    return true;
                }
                else
                    return false;
            }

            #endregion
        }

        /// <summary>
        /// Holds level and tilt readings together with the last GNPOS position.
        /// </summary>
        public struct Receiver_Libelle
        {
            public bool HasEBM;
            public double X;
            public double Y;
            public bool HasTilt;
            public double Tilt;
            public double Azimuth;
            public eEMBInitializationStatus InitStatus;
            public eEMBDataAvailableStatus DataStatus;
            public clGNPOS GNPOS;
            public DateTime EBM_KalibDate;

            #region Equals

            /// <summary>
            /// GNPOS is not compared, so two values with different positions can still be equal. X,
            /// Y, Tilt and Azimuth are compared with ==, so a NaN in any of them, as in the
            /// placeholder, makes the result false even against an identical copy.
            /// </summary>
            public override bool Equals(object obj)
            {
                Receiver_Libelle ToCompare = (Receiver_Libelle)obj;
                if (
                        HasEBM == ToCompare.HasEBM &&
                        X == ToCompare.X &&
                        Y == ToCompare.Y &&
                        HasTilt == ToCompare.HasTilt &&
                        Tilt == ToCompare.Tilt &&
                        Azimuth == ToCompare.Azimuth &&
                        InitStatus == ToCompare.InitStatus &&
                        DataStatus == ToCompare.DataStatus &&
                        EBM_KalibDate == ToCompare.EBM_KalibDate
                    )
                {
                    return true;
                }
                else
                    return false;
            }

            #endregion
        }

        /// <summary>
        /// Holds the fields of a position solution. The placeholder sets every double to NaN and
        /// every integer to -1.
        /// </summary>
        public struct clGNPOS
        {
            public DateTime UTC;
            public double Latitude;
            public string LatitudeDirection;
            public double Longitude;
            public string LongitudeDirection;
            public double Alitude;
            public double GeoidSeparation;
            public double StgLatidude;
            public double StgLongitude;
            public double StgAltitude;
            public int GNNSolution;
            public int SatCommon;
            public int SatVisible;
            public double PDOP;
            public double HDOP;
            public double VDOP;
            public double Latency;
            public double BaseLatitude;
            public double BaseLongitude;
            public double BaseAlitude;
            public string BaseName;
            public int BaseID;
            public double TiltLatitude;
            public double TiltLongitude;
            public double TiltAltitide;
            public int InitStatus;

            #region Equals

            /// <summary>
            /// Compares every field with ==. Since each double in nullclGNPOS is NaN, that
            /// placeholder never equals itself.
            /// </summary>
            public override bool Equals(object obj)
            {
                clGNPOS ToCompare = (clGNPOS)obj;
                if (UTC == ToCompare.UTC &&
                        Latitude == ToCompare.Latitude &&
                        LatitudeDirection == ToCompare.LatitudeDirection &&
                        Longitude == ToCompare.Longitude &&
                        LongitudeDirection == ToCompare.LongitudeDirection &&
                        Alitude == ToCompare.Alitude &&
                        GeoidSeparation == ToCompare.GeoidSeparation &&
                        StgLatidude == ToCompare.StgLatidude &&
                        StgLongitude == ToCompare.StgLongitude &&
                        StgAltitude == ToCompare.StgAltitude &&
                        GNNSolution == ToCompare.GNNSolution &&
                        SatCommon == ToCompare.SatCommon &&
                        SatVisible == ToCompare.SatVisible &&
                        PDOP == ToCompare.PDOP &&
                        HDOP == ToCompare.HDOP &&
                        VDOP == ToCompare.VDOP &&
                        Latency == ToCompare.Latency &&
                        BaseLatitude == ToCompare.BaseLatitude &&
                        BaseLongitude == ToCompare.BaseLongitude &&
                        BaseAlitude == ToCompare.BaseAlitude &&
                        BaseName == ToCompare.BaseName &&
                        BaseID == ToCompare.BaseID &&
                        TiltLatitude == ToCompare.TiltLatitude &&
                        TiltLongitude == ToCompare.TiltLongitude &&
                        TiltAltitide == ToCompare.TiltAltitide &&
                        InitStatus == ToCompare.InitStatus
                    )
                    return true;
                else
                    return false;
            }

            #endregion
        }

        /// <summary>
        /// Holds the values requested for the receiver. The parser treats Unkown in e_PositionMode
        /// and Unknown in e_Korrekturdaten as "nothing requested".
        /// </summary>
        public struct Set_Data
        {
            public ePositionMode e_PositionMode;
            public eKorrekturdaten e_Korrekturdaten;
            public int UHF_Channel;
            public int UHF_Protokol;

            #region Equals

            public override bool Equals(object obj)
            {
                Set_Data ToCompare = (Set_Data)obj;
                if (
                        e_PositionMode == ToCompare.e_PositionMode &&
                        e_Korrekturdaten == ToCompare.e_Korrekturdaten
                    )
                {
                    // The UHF fields count only when both values request Funkmodem. For example,
                    // two values requesting Verbindung with UHF_Channel 1 and 2 are equal, but two
                    // requesting Funkmodem with those channels are not.
                    if (ToCompare.e_Korrekturdaten == eKorrekturdaten.Funkmodem)
                    {
                        if (UHF_Channel == ToCompare.UHF_Channel &&
                            UHF_Protokol == ToCompare.UHF_Protokol)
                            return true;
                        else
                            return false;
                    }
                    else
                        return true;
                }
                else
                    return false;
            }

            #endregion

            /// <summary>
            /// Copies the same four fields as the static Clone(Set_Data).
            /// </summary>
            public Set_Data Clone()
            {
                return new Set_Data()
                {
                    UHF_Protokol = this.UHF_Protokol,
                    UHF_Channel = this.UHF_Channel,
                    e_Korrekturdaten = this.e_Korrekturdaten,
                    e_PositionMode = this.e_PositionMode
                };
            }
        }

        #endregion

        #region static-member

        static System.Globalization.CultureInfo cultInfo;
        /// <summary>
        /// Reading a placeholder gives a copy. However, the fields are public and writable, so a
        /// change made to a field of the static value itself is seen by every later reader.
        /// </summary>
        public static Receiver_Data nullReceiver_Daten;
        public static Receiver_Korrekturdatendienst nullReceiver_Korrekturdatendienst;
        public static Receiver_Sim nullReceiver_Sim;
        public static Receiver_Funkmodemeinstellungen nullReceiver_Funkmodemeinstellungen;
        public static Receiver_Akku nullReceiver_Akku;
        public static Receiver_Libelle nullReceiver_Libelle;
        public static clGNPOS nullclGNPOS;
        public static Set_Data nullReceiver_SetData;

        #endregion

        #region Static-Konstructor

        /// <summary>
        /// Order matters: the placeholders are structs, so each initializer copies the current
        /// value of the fields it reads. The nested placeholders are therefore copied again into
        /// nullReceiver_Daten, nullReceiver_Korrekturdatendienst and nullReceiver_Libelle at the
        /// end, once all of them are set.
        /// </summary>
        static CL_Receiver_Data()
        {
            cultInfo = System.Globalization.CultureInfo.InvariantCulture;

            // The nested placeholders read here are still at their default values; the final block
            // of the constructor replaces them.
            nullReceiver_Daten = new Receiver_Data()
            {
                Receivertyp = eReceiverType.Unknown,
                Hersteller = eReceiverHersteller.Unkown,
                FW_Version = String.Empty,
                Empfang_Korrekturdaten = eKorrekturdaten.NichtAbgerufen,
                Einstellungen_Korrekturdatendienst = nullReceiver_Korrekturdatendienst,
                Einstellungen_Funkmodem = nullReceiver_Funkmodemeinstellungen,
                Akku = nullReceiver_Akku,
                Libelle = nullReceiver_Libelle,
                OnlyForAltus_Funkmodem = false,
                Position_Mode = ePositionMode.Unkown,
                SN_Receiver = String.Empty,
                ReadoutInProzess = false,
                ConfigInProzess = false,
                ToSet_Data = nullReceiver_SetData
            };

            // Sim receives a default Receiver_Sim here, because nullReceiver_Sim is assigned only
            // further down.
            nullReceiver_Korrekturdatendienst = new Receiver_Korrekturdatendienst()
            {
                Adresse = String.Empty,
                Login = String.Empty,
                Mountpoint = String.Empty,
                Password = String.Empty,
                Port = -1,
                Sim = nullReceiver_Sim
            };

            nullReceiver_Sim = new Receiver_Sim() { APN = String.Empty, Pin = -1 };

            // Kanalliste stays null and Modulation keeps its default value.
            nullReceiver_Funkmodemeinstellungen = new Receiver_Funkmodemeinstellungen()
            {
                Typ = String.Empty,
                AktiverKanal = -1,
                Protokoll = eRadioProtocol.None,
                Sensitivity = eSensitivity.OFF
            };

            nullReceiver_Akku = new Receiver_Akku() { AkkuInVerwendung = -1, Akku_1 = -1, Akku_2 = -2 };

            // GNPOS copies nullclGNPOS while it is still at its default value.
            nullReceiver_Libelle = new Receiver_Libelle()
            {
                HasEBM = false,
                X = double.NaN,
                Y = double.NaN,
                HasTilt = false,
                Tilt = double.NaN,
                Azimuth = double.NaN,
                InitStatus = eEMBInitializationStatus.None,
                DataStatus = eEMBDataAvailableStatus.None,
                GNPOS = nullclGNPOS,
                EBM_KalibDate = default(DateTime)
            };

            // UTC takes the local time at type initialization, so this placeholder differs from
            // one run to the next.
            nullclGNPOS = new clGNPOS()
            {
                UTC = DateTime.Now,
                Latitude = double.NaN,
                LatitudeDirection = String.Empty,
                Longitude = double.NaN,
                LongitudeDirection = String.Empty,
                Alitude = double.NaN,
                GeoidSeparation = double.NaN,
                StgLatidude = double.NaN,
                StgLongitude = double.NaN,
                StgAltitude = double.NaN,
                GNNSolution = -1,
                SatCommon = -1,
                SatVisible = -1,
                PDOP = double.NaN,
                HDOP = double.NaN,
                VDOP = double.NaN,
                Latency = double.NaN,
                BaseLatitude = double.NaN,
                BaseLongitude = double.NaN,
                BaseAlitude = double.NaN,
                BaseName = String.Empty,
                BaseID = -1,
                TiltLatitude = double.NaN,
                TiltLongitude = double.NaN,
                TiltAltitide = double.NaN,
                InitStatus = -1
            };

            nullReceiver_SetData = new Set_Data()
            {
                e_Korrekturdaten = eKorrekturdaten.Unknown,
                e_PositionMode = ePositionMode.Unkown,
                UHF_Channel = -1,
                UHF_Protokol = -1
            };

            // These two lines must run before the copies into nullReceiver_Daten; otherwise
            // nullReceiver_Daten would receive a Sim and a GNPOS still at their default values.
            nullReceiver_Korrekturdatendienst.Sim = nullReceiver_Sim;
            nullReceiver_Libelle.GNPOS = nullclGNPOS;
            nullReceiver_Daten.Einstellungen_Korrekturdatendienst = nullReceiver_Korrekturdatendienst;
            nullReceiver_Daten.Einstellungen_Funkmodem = nullReceiver_Funkmodemeinstellungen;
            nullReceiver_Daten.Akku = nullReceiver_Akku;
            nullReceiver_Daten.Libelle = nullReceiver_Libelle;
            nullReceiver_Daten.ToSet_Data = nullReceiver_SetData;
        }

        #endregion

        #region Eigenschaften
        #endregion

        #region Methoden

        #region Clone

        /// <summary>
        /// Builds the copy field by field, passing each nested struct through its matching overload
        /// so that Kanalliste gets a new list.
        /// </summary>
        public static Receiver_Data Clone(Receiver_Data ToClone)
        {
            Receiver_Data NewReceiverData = new Receiver_Data();

            NewReceiverData.Receivertyp = ToClone.Receivertyp;
            NewReceiverData.Hersteller = ToClone.Hersteller;
            NewReceiverData.FW_Version = ToClone.FW_Version;
            NewReceiverData.Empfang_Korrekturdaten = ToClone.Empfang_Korrekturdaten;
            NewReceiverData.OnlyForAltus_Funkmodem = ToClone.OnlyForAltus_Funkmodem;
            NewReceiverData.Position_Mode = ToClone.Position_Mode;
            NewReceiverData.SN_Receiver = ToClone.SN_Receiver;
            NewReceiverData.Einstellungen_Korrekturdatendienst = CL_Receiver_Data.Clone(ToClone.Einstellungen_Korrekturdatendienst);
            NewReceiverData.Einstellungen_Funkmodem = CL_Receiver_Data.Clone(ToClone.Einstellungen_Funkmodem);
            NewReceiverData.Akku = CL_Receiver_Data.Clone(ToClone.Akku);
            NewReceiverData.Libelle = CL_Receiver_Data.Clone(ToClone.Libelle);
            NewReceiverData.ToSet_Data = CL_Receiver_Data.Clone(ToClone.ToSet_Data);
            NewReceiverData.ReadoutInProzess = ToClone.ReadoutInProzess;
            // ConfigInProzess is not copied and stays false in the new value, so a source with it
            // set does not equal its copy.
            return NewReceiverData;
        }

        /// <summary>
        /// Port and the strings are copied as they are; Sim goes through its own Clone.
        /// </summary>
        public static Receiver_Korrekturdatendienst Clone(Receiver_Korrekturdatendienst ToClone)
        {
            Receiver_Korrekturdatendienst New_Receiver_Korrekturdatendienst = new Receiver_Korrekturdatendienst();
            New_Receiver_Korrekturdatendienst.Adresse = ToClone.Adresse;
            New_Receiver_Korrekturdatendienst.Port = ToClone.Port;
            New_Receiver_Korrekturdatendienst.Login = ToClone.Login;
            New_Receiver_Korrekturdatendienst.Password = ToClone.Password;
            New_Receiver_Korrekturdatendienst.Mountpoint = ToClone.Mountpoint;
            New_Receiver_Korrekturdatendienst.Sim = CL_Receiver_Data.Clone(ToClone.Sim);
            return New_Receiver_Korrekturdatendienst;
        }

        public static Receiver_Sim Clone(Receiver_Sim ToClone)
        {
            Receiver_Sim New_Receiver_Sim = new Receiver_Sim();
            New_Receiver_Sim.APN = ToClone.APN;
            New_Receiver_Sim.Pin = ToClone.Pin;
            return New_Receiver_Sim;
        }

        public static Receiver_Funkmodemeinstellungen Clone(Receiver_Funkmodemeinstellungen ToClone)
        {
            Receiver_Funkmodemeinstellungen NewFunkmodemeinstellungen=new Receiver_Funkmodemeinstellungen();
            NewFunkmodemeinstellungen.Typ = ToClone.Typ;
            NewFunkmodemeinstellungen.Protokoll = ToClone.Protokoll;
            // Copying through the properties turns unset values into set ones. An unset protocol
            // becomes None, which still compares equal. An unset channel becomes a stored -1, and
            // because Equals compares the raw aktiverKanal field, the copy then differs from its
            // source.
            NewFunkmodemeinstellungen.AktiverKanal = ToClone.AktiverKanal;
            NewFunkmodemeinstellungen.Sensitivity = ToClone.Sensitivity;
            NewFunkmodemeinstellungen.Modulation = ToClone.Modulation;
            // A null source list gives a null list in the clone, an empty one an empty one. The
            // list is rebuilt with copies of the entries.
            if (ToClone.Kanalliste != null)
            {
                NewFunkmodemeinstellungen.Kanalliste = new List<Receiver_Funkmodemkanal>();
                foreach (Receiver_Funkmodemkanal FKK in ToClone.Kanalliste)
                {
                    NewFunkmodemeinstellungen.Kanalliste.Add(Clone(FKK));
                }
            }
            return NewFunkmodemeinstellungen;
        }

        public static Receiver_Akku Clone(Receiver_Akku ToClone)
        {
            Receiver_Akku New_Receiver_Akku = new Receiver_Akku();
            New_Receiver_Akku.AkkuInVerwendung = ToClone.AkkuInVerwendung;
            New_Receiver_Akku.Akku_1 = ToClone.Akku_1;
            New_Receiver_Akku.Akku_2 = ToClone.Akku_2;
            return New_Receiver_Akku;
        }

        /// <summary>
        /// GNPOS and EBM_KalibDate are copied as well.
        /// </summary>
        public static Receiver_Libelle Clone(Receiver_Libelle ToClone)
        {
            Receiver_Libelle New_Receiver_Libelle = new Receiver_Libelle();
            New_Receiver_Libelle.HasEBM = ToClone.HasEBM;
            New_Receiver_Libelle.X = ToClone.X;
            New_Receiver_Libelle.Y = ToClone.Y;
            New_Receiver_Libelle.HasTilt = ToClone.HasTilt;
            New_Receiver_Libelle.Tilt = ToClone.Tilt;
            New_Receiver_Libelle.Azimuth = ToClone.Azimuth;
            New_Receiver_Libelle.InitStatus = ToClone.InitStatus;
            New_Receiver_Libelle.DataStatus = ToClone.DataStatus;
            // The struct assignment copies every field of GNPOS.
            New_Receiver_Libelle.GNPOS = ToClone.GNPOS;
            New_Receiver_Libelle.EBM_KalibDate = ToClone.EBM_KalibDate;
            return New_Receiver_Libelle;
        }

        public static Receiver_Funkmodemkanal Clone(Receiver_Funkmodemkanal ToClone)
        {
            Receiver_Funkmodemkanal NewReceiverFunkmodemkanal = new Receiver_Funkmodemkanal();
            NewReceiverFunkmodemkanal.Kanal = ToClone.Kanal;
            NewReceiverFunkmodemkanal.RX = ToClone.RX;
            NewReceiverFunkmodemkanal.TX = ToClone.TX;
            return NewReceiverFunkmodemkanal;
        }

        /// <summary>
        /// Gives the same result as Set_Data.Clone().
        /// </summary>
        public static Set_Data Clone(Set_Data ToClone)
        {
            Set_Data NewSetData = new Set_Data();
            NewSetData.e_Korrekturdaten = ToClone.e_Korrekturdaten;
            NewSetData.e_PositionMode = ToClone.e_PositionMode;
            NewSetData.UHF_Channel = ToClone.UHF_Channel;
            NewSetData.UHF_Protokol = ToClone.UHF_Protokol;
            return NewSetData;
        }

        #endregion

        #endregion

        #region events
        #endregion
    }
}
