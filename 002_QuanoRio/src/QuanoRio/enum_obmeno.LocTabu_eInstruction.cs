/*
 * Kinds of user instruction passed to Instruction_delegate, from none through measurement.
 */
namespace QuanoRio
{
    public enum eInstruction { None, SelectPoint, DriveToPoint, Measurement}
}
