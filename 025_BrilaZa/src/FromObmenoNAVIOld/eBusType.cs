/*
 * Selects MODBUS, CANBUS or BOTH; a default value is MODBUS.
 */
using System.Collections.Concurrent;

namespace FromObmenoNAVIOld
{
    public enum eBusType
    {
        MODBUS,
        CANBUS,
        BOTH,
    }
}
