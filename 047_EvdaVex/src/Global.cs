/*
 * Holds application-wide state shared by the selection screens: the list of all Homogenbereich
 * controls, the recently used list, the controls in the upper and lower sidebar fields, and the
 * grid and control currently being chosen for. It puts a new entry at the front of the recent
 * list, removes duplicates and trims the list. It also sorts the full list by name and builds
 * folder and file paths below a fixed data root for each Baustelle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace EvdaVex
{
    public static class Global
    {
        public static string Tool { get; set; } = string.Empty;
        public static List<SerializationNHBA> xmlAll = new List<SerializationNHBA>();
        public static List<Homogenbereich_ansicht> hba = new List<Homogenbereich_ansicht>();
        private static readonly string hbaPath = @"C:\Program Files (x86)\OBMENO\OBMENO-HBA\OBMENO-HBA.exe";
        public static SerializationNHBA actAll;
        public static Homogenbereich_ansicht HbaOben { get; set; }
        public static Homogenbereich_ansicht HbaUnten { get; set; }
        /// <summary>
        /// SelectedGrid is the grid whose field is being chosen and SelectedControl the control it
        /// held; HbaSelection compares SelectedGrid's name with "gdhbaOben" to tell the upper field
        /// from the lower.
        /// </summary>
        public static Homogenbereich_ansicht SelectedControl { get; set; }
        public static Grid SelectedGrid { get; set; }
        public static List<Homogenbereich_ansicht> HbaZuletztVerwendet { get; set; }
        public static string Gewerkname { get; set; }
        public static bool MiniansichtOpen { get; set; }
        public static string HBAPath { get => hbaPath; }

        public static void InsertHbaZuletztVerwendet(Homogenbereich_ansicht homogenbereichAnsicht)
        {
            // am Anfang einfuegen
            HbaZuletztVerwendet.Insert(0, homogenbereichAnsicht);

            int groesse = 10;
            // Starts at 1 so the new entry at index 0 is never compared with itself; a match on
            // both Benennung and Path is removed without advancing. Example: [A, B, C] with B
            // inserted gives [B, A, B, C], then index 2 is removed, leaving [B, A, C].
            int i = 1;
            while (i < HbaZuletztVerwendet.Count && i < groesse)
            {
                Homogenbereich_ansicht tmp = HbaZuletztVerwendet[i];
                if (tmp.Benennung == homogenbereichAnsicht.Benennung && tmp.Path == homogenbereichAnsicht.Path) { HbaZuletztVerwendet.RemoveAt(i); }
                else { i++; }
            }

            // die letzen paar Eintraege entfernen
            for (i = 10; i < HbaZuletztVerwendet.Count; i++)
            {
                HbaZuletztVerwendet.RemoveAt(i);
            }
        }
        public static void SortHbaAlle()
        {
            List<Homogenbereich_ansicht> sortedList = new List<Homogenbereich_ansicht>();
            // Insertion sort by Benennung ignoring case: each item goes before the first entry
            // that compares equal or greater, so items with equal names end up in reverse of their
            // order in hba. Example: b, A, c gives A, b, c.
            foreach (var nextItem in hba)
            {
                for (int i = 0; i <= sortedList.Count; i++)
                {
                    if (i < sortedList.Count)
                    {
                        if (string.Compare(nextItem.Benennung, sortedList[i].Benennung, true) <= 0)
                        {
                            sortedList.Insert(i, nextItem);
                            break;
                        }
                    }
                    else
                    {
                        sortedList.Insert(i, nextItem);
                        break;
                    }
                }
            }
            // A new list is assigned, so any holder of the old list reference still sees the
            // unsorted list.
            hba = sortedList;
        }
        public static string GetHomogenbereichsassistentPath(string baustelle)
        {
            return "C:\\obmeno-pilot-data\\current\\Baustelle\\" + baustelle + "\\Homogenbereichsassistent";
        }
        public static string GetHomogenbereichePath(string baustelle)
        {
            return GetHomogenbereichsassistentPath(baustelle) + "\\Homogenbereiche";
        }
        public static string GetHomogenbereichFolderPath(string baustelle, string homogenbereichName)
        {
            return GetHomogenbereichePath(baustelle) + "\\" + homogenbereichName;
        }
        public static string GetHomogenbereichXmlPath(string baustelle, string homogenbereichName)
        {
            // Example: baustelle "B1" and name "HB2" end in
            // ...\Baustelle\B1\Homogenbereichsassistent\Homogenbereiche\HB2\HB2.xml.
            return GetHomogenbereichFolderPath(baustelle, homogenbereichName) + "\\" + homogenbereichName + ".xml";
        }
        public static string GetHomogenbereichBilderPath(string baustelle, string homogenbereichName)
        {
            return GetHomogenbereichFolderPath(baustelle, homogenbereichName) + "\\Bilder";
        }
        public static string GetGrenzflaechenPath(string baustelle)
        {
            return GetHomogenbereichsassistentPath(baustelle) + "\\Grenzflaechen";
        }
    }
}
