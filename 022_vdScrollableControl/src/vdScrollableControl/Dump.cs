/*
 * StartUp always reads true, and any value assigned to it is discarded.
 */
namespace vdScrollableControl
{
    public static class Dump
    {
        public static bool StartUp
        { get { return true; } set {; } }
    }
}
