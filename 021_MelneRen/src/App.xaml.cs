/*
 * Starts the WPF application; its constructor adds no setup.
 */
using System.Windows;

namespace MelneRen
{
    public partial class App : Application
    {
        public App()
        {
        }
    }
}
