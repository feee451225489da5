/*
 * Defines four int-backed enum values, numbered 0 to 3 in declaration order.
 */
using System.Xml.Serialization;

namespace ZenlaTo
{
   public enum Fenster : int {PRGChange, DLLListe, DLLChange, Install }
}
