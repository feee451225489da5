/*
 * Holds the old machine attribute record: name, type and equipment flags, with a timestamp. It
 * converts into the newer excavator attributes. ConvertToNew copies the flags one to one and maps
 * the old type enum to the new one. Excavator kinds get an excavator type, and all other machine
 * kinds become None.
 */
using aldenor.GEO;
using obmeno.Geo.Machines;
using BrilaZa;
using System;

namespace FromObmenoNAVIOld
{
    public class CL_MachineAttributes
    {
        /// <summary>
        /// The explicit numbers fix each member's integer value, so the order of the members can
        /// change without changing those values.
        /// </summary>
        public enum MaschinenTyp
        {
            Radbagger = 0,
            Kettenbagger = 1,
            Rover = 2,
            BaggerSimulator = 3,
            RoverSimulator = 4,
            HybridBagger = 5,
            Schiffsbagger = 6,
            Mäher = 7,
            MäherSimulator = 8,
            SchiffsbaggerSimulator = 9,
            RadbaggerSimulator = 10,
            Lader = 11,
            LaderSimulator = 12,
            RaupeSimulator = 13,
            Raupe = 14,
            RaupeAutomatisiert = 15,
            None = 16
        }

        /// <summary>
        /// Anlagedatum
        /// </summary>
        public DateTime Created { get; set; }

        /// <summary>
        /// Letzte Änderung
        /// </summary>
        public DateTime Changed { get; set; }

        public string Name { get; set; }

        private MaschinenTyp m_typ = MaschinenTyp.None;

        /// <summary>
        /// Auto-property with its own hidden backing field. The constructor sets it to None.
        /// </summary>
        public MaschinenTyp Typ { get; set; }

        /// <summary>
        /// Maschine hat einen Verstellausleger
        /// </summary>
        public bool Verstellausleger { get; set; }

        /// <summary>
        /// Maschine hat einen Schwenkausleger (z.B. Sortiergreifer)
        /// </summary>
        public bool Schwenkausleger { get; set; }
        
        /// <summary>
        /// Maschine hat Stielverlängerung (für den Ausleger)
        /// </summary>
        public bool Stielverlaengerung { get; set; }

        /// <summary>
        /// Maschine hat hydraulischen Schnellwechsler für das Anbaugerät
        /// </summary>
        public bool Schnellwechsler { get; set; }

        /// <summary>
        /// Maschine kann Löffelbagger und Anbaugeräte (ohne Verstellausleger)
        /// </summary>
        public bool LoeffelBaggerunabhaengig { get; set; }

        /// <summary>
        /// By the XmlSerializer naming convention, a bool called LoeffelBaggerunabhaengigSpecified
        /// decides whether LoeffelBaggerunabhaengig is written. The constructor leaves it false, so
        /// that flag is left out of the XML unless this is set.
        /// </summary>
        public bool LoeffelBaggerunabhaengigSpecified { get; set; }

        
        public CL_MachineAttributes()
        {
            this.Name = string.Empty;
            this.Typ = MaschinenTyp.None;
            this.Verstellausleger = false;
            this.Schwenkausleger = false;
            this.Stielverlaengerung = false;
            this.Schnellwechsler = false;
            this.LoeffelBaggerunabhaengig = false;
            // Changed is not set and keeps DateTime.MinValue.
            this.Created = DateTime.Now;
        }

        /// <summary>
        /// The flags are copied directly, with Stielverlaengerung going to StickExtension. Only Typ
        /// needs translation through the switch below.
        /// </summary>
        internal CL_ExcavatorAttributes ConvertToNew()
        {
            CL_ExcavatorAttributes _NewAtt = new CL_ExcavatorAttributes();
            _NewAtt.Name = this.Name;
            _NewAtt.Verstellausleger = this.Verstellausleger;
            _NewAtt.Schwenkausleger = this.Schwenkausleger;
            _NewAtt.StickExtension = this.Stielverlaengerung;
            _NewAtt.Schnellwechsler = this.Schnellwechsler;
            _NewAtt.LoeffelBaggerunabhaengig = this.LoeffelBaggerunabhaengig;
            switch (this.Typ)
            {
                case MaschinenTyp.Radbagger:
                    _NewAtt.Typ = obmeno.Geo.Machines.MaschinenTyp.Radbagger;
                    break;
                case MaschinenTyp.Kettenbagger:
                    _NewAtt.Typ = obmeno.Geo.Machines.MaschinenTyp.Kettenbagger;
                    break;
                // A hybrid excavator is mapped to the wheeled excavator type of the new model.
                case MaschinenTyp.HybridBagger:
                    _NewAtt.Typ = obmeno.Geo.Machines.MaschinenTyp.Radbagger;
                    break;
                case MaschinenTyp.Schiffsbagger:
                    _NewAtt.Typ = obmeno.Geo.Machines.MaschinenTyp.Schiffsbagger;
                    break;
                case MaschinenTyp.RadbaggerSimulator:
                    _NewAtt.Typ = obmeno.Geo.Machines.MaschinenTyp.RadbaggerSimulator;
                    break;
                // The generic excavator simulator becomes the tracked excavator simulator.
                case MaschinenTyp.BaggerSimulator:
                    _NewAtt.Typ = obmeno.Geo.Machines.MaschinenTyp.KettenbaggerSimulator;
                    break;
                case MaschinenTyp.SchiffsbaggerSimulator:
                    _NewAtt.Typ = obmeno.Geo.Machines.MaschinenTyp.SchiffsbaggerSimulator;
                    break;
                // Machines that are not excavators, including their simulators, have no
                // counterpart and get None.
                case MaschinenTyp.Rover:
                case MaschinenTyp.RoverSimulator:
                case MaschinenTyp.Mäher:
                case MaschinenTyp.MäherSimulator:
                case MaschinenTyp.Lader:
                case MaschinenTyp.LaderSimulator:
                case MaschinenTyp.RaupeSimulator:
                case MaschinenTyp.Raupe:
                case MaschinenTyp.RaupeAutomatisiert:
                    _NewAtt.Typ = obmeno.Geo.Machines.MaschinenTyp.None;
                    break;
                // This covers None and any integer value cast into the enum that has no named
                // member.
                default:
                    _NewAtt.Typ = obmeno.Geo.Machines.MaschinenTyp.None;
                    break;
            }
            return _NewAtt;
        }
    }
}
