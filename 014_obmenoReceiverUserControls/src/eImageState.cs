/*
 * Three image statuses, OK, Warning and Fail, visible only inside this assembly.
 */
namespace obmeno.Receiver.UserControls
{
    internal enum eImageState
    {
        OK,Warning,Fail
    }
}
