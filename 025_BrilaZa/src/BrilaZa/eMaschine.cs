/*
 * Three values; None is the default, Rover and Excavator the others.
 */
namespace BrilaZa
{
    public enum eMaschine
    {
        None,
        Rover,
        Excavator,
    }
}
