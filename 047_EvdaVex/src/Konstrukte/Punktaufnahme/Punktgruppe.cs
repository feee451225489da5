/*
 * Holds a named, identified group of captured points in an ordered list, compares groups field by
 * field and point by point, and removes points by index or from the end.
 */
using System;
using System.Collections.Generic;
using obmeno.PaL;
using aldenor.GEO;

namespace EvdaVex.Konstrukte.Punktaufnahme {
    public class Punktgruppe
    {
        public string Bezeichnung { get; set; }
        public string Identifikator { get; set; }

        public List<CL_obmenoPoint_Hoba> Punktliste { get; set; }

        //------------ Konstruktoren ------------
        public Punktgruppe()
        {
            // Non-null defaults let IsEqual and the delete methods work on a freshly created
            // group.
            this.Bezeichnung = string.Empty;
            this.Identifikator = string.Empty;
            this.Punktliste = new List<CL_obmenoPoint_Hoba>();
        }

        //------------ You know ------------
        public bool IsEqual(Punktgruppe punktgruppe)
        {
            if (this.Bezeichnung != punktgruppe.Bezeichnung)
                return false;
            if (this.Identifikator != punktgruppe.Identifikator)
                return false;

            if (this.Punktliste.Count !=
                punktgruppe.Punktliste.Count)
                return false;
            else
                for (int i = 0;
                     i < this.Punktliste.Count;
                     i++)
                {
                    // Order matters, so the same points in a different order compare unequal; each
                    // pair of points is checked with IDENT_3D.
                    if(!this.Punktliste[i].obmenoPoint.IDENT_3D(
                        punktgruppe.Punktliste[i].obmenoPoint))
                        return false;
                }

            return true;
        }
        public void DeletePointByIndex(int index)
        {
            // Out-of-range indexes are ignored, so DeleteLastPoint on an empty list passes -1 and
            // does nothing.
            if(index >= 0 && index < this.Punktliste.Count)
            {
                this.Punktliste.RemoveAt(index);
            }
        }
        public void DeleteLastPoint()
        {
            this.DeletePointByIndex(this.Punktliste.Count - 1);
        }
    }
}
