/*
 * Four values; TwoE is first and so is the default value.
 */
namespace FromObmenoNAVIOld
{
    public enum eFabrikat
    {
        TwoE,
        Posital,
        Kübler,
        Vemcon
    }
}
