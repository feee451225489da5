/*
 * Finds the program's relevant assemblies and reads build times and embedded change logs from
 * them. AssemblyInfo first has GetAssemblyByFile load each matching DLL from the startup folder.
 * It then walks references outward from the entry assembly, collecting matches in refs, and
 * finally merges both sets into a name-sorted result. Aufnehmen is the filter used throughout: a
 * name qualifies when, after leading digits and underscores are stripped, it starts with one of
 * the Suchen prefixes. All collections are static fields, so their contents persist between calls.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;

using aldenor;

namespace ZenlaTo
{
   /// <summary>
   /// Klasse für alle Funktionen, bei denen man  nicht weiss, wo man sie hintun soll.
   /// </summary>
   class Util
   {
      #region Variablen

      /// <summary>
      /// Work queue for the reference walk; items are taken from the front, so references are
      /// followed breadth-first.
      /// </summary>
      internal static List<Assembly> pending = new List<Assembly>();
      /// <summary>
      /// Matching assemblies loaded from the startup folder, used to fill in names the reference
      /// walk does not reach.
      /// </summary>
      internal static List<Assembly> DLLFestplatte =new List<Assembly>();
      /// <summary>
      /// Names already queued, so an assembly referenced by several others is enqueued only once.
      /// </summary>
      internal static List<String> Already = new List<string>();
      /// <summary>
      /// Prefixes tested by Aufnehmen against the lower-cased name, so entries must stay lower-case
      /// to ever match.
      /// </summary>
      internal static List<String> Suchen = new List<string> { "aldenor", "obmeno", "vd", "vector", "test" };
      /// <summary>
      /// Assemblies reached by the reference walk, keyed by simple name with one entry per name.
      /// </summary>
      internal static Dictionary<string, Assembly> refs = new Dictionary<string, Assembly>();
      #endregion

      #region Zeitstempel
      /// <summary>
      /// Reads the first 2048 bytes and takes the 32-bit value at offset 0x3c as a position. It
      /// then reads the 32-bit value 8 bytes past that position as seconds since the 1970 base, so
      /// a value of 86400 adds exactly one day before the local offset is applied.
      /// </summary>
      public static DateTime RetrieveLinkerTimestamp(string filePath)
      {
         byte[] ba = new byte[2048];
         System.IO.Stream s = null;

         try
         {
            s = new System.IO.FileStream(filePath, System.IO.FileMode.Open,
                                         System.IO.FileAccess.Read);
            s.Read(ba, 0, 2048);
         }
         finally
         {
            // The stream is closed even when Read throws; an exception from opening or reading
            // still reaches the caller.
            if (s != null)
            {
               s.Close();
            }
         }

         int i = System.BitConverter.ToInt32(ba, 0x3c);
         int secondsSince1970 = System.BitConverter.ToInt32(ba, i + 8);
         DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
         dt = dt.AddSeconds(secondsSince1970);
         // Only the whole-hour part of the local UTC offset is added, so an offset of +5:30 shifts
         // the result by 5 hours.
         dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);
         return dt;
      }
      #endregion

      #region ChangeLog
      /// <summary>
      /// Holt sich von einer Assembly den Inhalt der Datei ChangeLog.txt.
      /// </summary>
      /// <param name="Asm">Die Assembly aus der der Inhalt geholt werden soll.</param>
      /// <returns>Ein Stream mit dem Inhalt der Datei.</returns>
      public static Stream ChangeLog(Assembly Asm)
      {
         string[] Ressourcen = Asm.GetManifestResourceNames();

         int Index = -1;

         // Every name is checked and the loop never breaks, so when several resource names contain
         // ChangeLog.txt the last one in the array is used.
         for (int i = 0; i < Ressourcen.Length; i++)
         {
            if (Ressourcen[i].Contains("ChangeLog.txt"))
            {
               Index = i;
            }
         }

         // Callers get null when no resource name matches and must check before reading.
         if (Index >= 0)
         {
            return Asm.GetManifestResourceStream(Ressourcen[Index]);
         }
         else
         {
            return null;
         }
      }
      #endregion

      #region Suchen DLLs
      /// <summary>
      /// GetAssemblyByFile runs first so that DLLFestplatte is filled before the walk, and the
      /// entry assembly seeds the queue. The result is keyed by simple name and sorted by that key.
      /// </summary>
      public static SortedDictionary<String, Assembly> AssemblyInfo()
      {
         GetAssemblyByFile();
         pending.Add(Assembly.GetEntryAssembly());

         while (pending.Count > 0)
         {
            Assembly next = pending[0];
            pending.RemoveAt(0);

            // The entry assembly is processed when its name passes the filter or is not yet in
            // refs, so an entry assembly with an unrelated name is still walked.
            if( Aufnehmen(next.GetName().Name) || !refs.ContainsKey(next.GetName().Name))
            {
               try
               {
                  if (DLLFestplatte.Contains(next))
                  {
                     DLLFestplatte.Remove(next);
                  }

                  if (next != null)
                  {
                     refs.Add(next.GetName().Name, next);

                     foreach (AssemblyName a in next.GetReferencedAssemblies())
                     {
                        // Each reference is loaded before the filter is applied, so a reference
                        // that cannot be loaded throws here and ends this round through the catch
                        // below.
                        Assembly LoadedAssembly = Assembly.Load(a);
                        // Only references that pass Aufnehmen are queued; a reference such as
                        // System.Core is loaded but not followed.
                        if (Aufnehmen(a.Name) && !pending.Contains(LoadedAssembly) && !Already.Contains(a.Name))
                        {
                           pending.Add(LoadedAssembly);
                           Already.Add(a.Name);
                        }
                     }
                     // This inner loop drains pending, so references found here are followed and
                     // added to refs here.
                     while (pending.Count > 0)
                     {
                        Assembly next2 = pending[0];
                        pending.RemoveAt(0);
                        // A name that is already present is not added again, but its references
                        // are still scanned, and Already keeps them from being queued twice.
                        if (!refs.ContainsKey(next2.GetName().Name))
                        {
                           refs.Add(next2.GetName().Name, next2);
                        }

                        foreach (AssemblyName a in next2.GetReferencedAssemblies())
                        {
                           if (Aufnehmen(a.Name) && !pending.Contains(Assembly.Load(a)) && !Already.Contains(a.Name))
                           {
                              pending.Add(Assembly.Load(a));
                              Already.Add(a.Name);
                           }
                        }
                     }
                  }
               }
               catch (Exception ex)
               {
                  // Errors are only written to standard error; whatever refs had collected before
                  // the failure is kept, and the method still returns a result.
                  Console.Error.WriteLine(ex.Message);
               }
            }
         }

         // filter DLLFestplatte und refs, damit nur relevante DLLs drin bleiben
         SortedDictionary<String, Assembly> ListeDLLs = new SortedDictionary<String, Assembly>();

         // refs can hold the entry assembly even when its name fails the filter, so the filter is
         // applied again here.
         foreach (KeyValuePair<String, Assembly> entry in refs)
         {
            if (Aufnehmen(entry.Key))
            {
               if (!ListeDLLs.ContainsKey(entry.Key))
                  ListeDLLs.Add(entry.Key, entry.Value);
            }
         }

         // Disk assemblies fill in names that the walk never reached; when a name appears in both,
         // the copy from refs stays.
         foreach (Assembly Ablage in DLLFestplatte)
         {
            // Every DLLFestplatte entry already passed Aufnehmen in GetAssemblyByFile, so this
            // condition holds for each of them and only the inner ContainsKey check decides.
            if (Aufnehmen(Ablage.GetName().Name) || !ListeDLLs.ContainsKey(Ablage.GetName().Name))
            {
               if (!ListeDLLs.ContainsKey(Ablage.GetName().Name))
                  ListeDLLs.Add(Ablage.GetName().Name, Ablage);
            }
         }

         return ListeDLLs;
      }
      #endregion

      #region Filter
      /// <summary>
      /// Case-insensitive prefix match against Suchen, for example "AldenorCore" matches
      /// "aldenor". Any name starting with "vd" or "test" matches as well. A leading folder
      /// number, as the build gives the parts' assemblies ("003_aldenor"), is passed over.
      /// </summary>
      private static bool Aufnehmen(String an)
      {
         bool Aufnahme = false;
         // "12_Vector.Tools" becomes "Vector.Tools", which lower-cases to "vector.tools" and
         // matches the prefix "vector".
         an = an.TrimStart("0123456789_".ToCharArray());

         // Every prefix is tried even after a hit. The result is true when at least one prefix
         // matches, and false for an empty or all-digit name, since the trimmed name is then
         // empty.
         foreach (String s in Suchen)
            if (an.ToLower().StartsWith(s))
            {
               Aufnahme = true;
            }
         return Aufnahme;
      }
      #endregion

      /// <summary>Lädt die DLLs aus dem Programmverzeichnis und merkt sich 
      ///         die relevanten davon.</summary>
      static void GetAssemblyByFile()
      {
         // Only the top level of the startup folder is searched; subfolders are not scanned.
         string[] f = Directory.GetFiles(Application.StartupPath, "*.dll");

         foreach (string s in f)
         {
            try
            {
               // Files that fail to load as assemblies, such as native DLLs, land in the empty
               // catch and are skipped, so the scan continues with the next file.
               Assembly Ablage = Assembly.LoadFile(s);
               if (Aufnehmen(Ablage.GetName().Name))
               {
                  DLLFestplatte.Add(Ablage);
               }
            }
            catch
            {
            }
         }
      }
   }
}
