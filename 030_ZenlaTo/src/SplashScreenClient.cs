using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace SplashScreenClientLib
{
   /// <summary>
   /// Client des Splash-Programms SplashScreenServer.exe: Start zeigt den Wartebildschirm an der
   /// Position, Stop nimmt ihn weg. Die Befehle gehen über die Named Pipe "SplashScreenServer".
   /// Ist das Programm nicht da, geschieht nichts.
   /// </summary>
   public static class SplashScreenClient
   {
      private const string Server = "SplashScreenServer";

      /// <summary>
      /// Startet das Splash-Programm neben dem Programm, falls es da ist und noch nicht läuft, und
      /// lässt es den Wartebildschirm an der Position zeigen.
      /// </summary>
      public static void Start(Point Position)
      {
         if (Process.GetProcessesByName(Server).Length == 0)
         {
            string csServer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Server + ".exe");
            if (!File.Exists(csServer))
               return;
            using (Process.Start(csServer))
            {
            }
         }
         Senden(string.Format("START {0} {1}", Position.X, Position.Y));
      }

      public static void Stop()
      {
         if (Process.GetProcessesByName(Server).Length > 0)
            Senden("STOP");
      }

      private static void Senden(string csBefehl)
      {
         try
         {
            using (NamedPipeClientStream Pipe = new NamedPipeClientStream(".", Server, PipeDirection.Out))
            {
               Pipe.Connect(1000);
               byte[] Daten = Encoding.UTF8.GetBytes(csBefehl + "\n");
               Pipe.Write(Daten, 0, Daten.Length);
            }
         }
         catch (Exception)
         {
            // Ohne Splash-Programm bleibt nur der Wartebildschirm aus.
         }
      }
   }
}
