using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace MelneRen
{
    //Delegaten
    public delegate void Click_delegate(Object sender, EventArgs e);

    //Enumartionen
    public enum DriveType
    {
        /// <summary>
        /// Inside MelneRen this enum hides System.IO.DriveType, despite the System.IO using
        /// directive.
        /// </summary>
        usb,
        normal
    }

    public enum DialogType
    {
        Laden,
        Speichern,
        Import,
        Export

    }

}
