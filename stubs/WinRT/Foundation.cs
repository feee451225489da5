// Stand-in for the Windows Runtime type Windows.Foundation.TypedEventHandler (Windows.winmd).
// Why: the WinRT Bluetooth LE API that 011_obmenoConnectionVS uses is no NuGet package served here
// and does not exist under Mono; this plain stand-in lets the part build and run without Bluetooth.
namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}
