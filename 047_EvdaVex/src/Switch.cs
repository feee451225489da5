/*
 * Holds two static methods, Up and Down, whose bodies are empty.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace EvdaVex
{
    class Switch
    {
        internal static void Up()
        {
        }

        internal static void Down()
        {
        }
    }
}
