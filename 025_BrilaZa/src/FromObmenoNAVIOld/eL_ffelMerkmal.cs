/*
 * Three values, with keins as the default zero value.
 */
namespace FromObmenoNAVIOld
{
    public enum eLöffelMerkmal
    {
        keins,
        schwenken,
        rotieren
    }
}
