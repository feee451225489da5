/*
 * Holds a cross-section polyline as an ordered list of numbered points, each with an original flag
 * and an interpolated Z. It reads and writes whitespace-separated text files whose separators and
 * number format follow a given culture, and it can ask for file names through standard dialogs.
 * Measuring methods sum 2D distances along the points, find the Z and slope range of the
 * interpolated heights while skipping a sentinel value, and locate a point to get the length and
 * direction up to it. Extend densifies the points, IntpolExtentsOrgZ spreads Z linearly between
 * points flagged original, and SetIntpolAsZ copies Z into the interpolated height.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.IO;

using System.Globalization;

using aldenor.Matrix;
using aldenor.TG;

namespace aldenor.GEO
{
   /// <summary>
   /// The list order is the order along the section, and every length method depends on it.
   /// </summary>
   public class CL_aldenorProfilePoly : List<aldenorPointCut3D>
   {
      public string m_csName;
      public string m_csFileName;

      public CL_aldenorProfilePoly()
      {
         m_csName = string.Empty;
         m_csFileName = string.Empty;
      }

      /// <summary>
      /// Marks each point taken from the polyline as original, so Save keeps its number.
      /// </summary>
      public CL_aldenorProfilePoly(PolyLine3D clPoly)
      {
         m_csName = string.Empty;
         m_csFileName = string.Empty;

         for (int k = 0; k < clPoly.Count; k++)
         {
            aldenorPointCut3D clPkt = new aldenorPointCut3D(clPoly[k]);
            clPkt.m_bOrgPkt = true;
            this.Add(clPkt);
         }

      }


      /// <summary>
      /// Copies the name and file name and clones each point through its own Clone, so the elements
      /// are not shared with the original list.
      /// </summary>
      public CL_aldenorProfilePoly Clone()
      {
         CL_aldenorProfilePoly clRet = new CL_aldenorProfilePoly();

         clRet.m_csName = this.m_csName;
         clRet.m_csFileName = this.m_csFileName;

         for (int k = 0; k < this.Count; k++)
            clRet.Add(this[k].Clone());

         return clRet;
      }


      public void Initialize()
      {
         this.Clear();

         m_csName = string.Empty;
         m_csFileName = string.Empty;
      }


      /// <summary>
      /// Appends to the current contents without clearing them. Each line must have a point number
      /// and three coordinates. A short or unparsable line stops reading and returns false, and the
      /// points read before it remain in the list.
      /// </summary>
      public bool LoadFile(CultureInfo clIO_CultureInfo)
      {
         string l_strLin = "";

         // Auftrennen
         char[] sep_SPACE = new char[3] { (char)32, (char)9, (char)59 };
         char[] sep_POINT = new char[4] { (char)32, (char)9, (char)59, (char)44 };

         // Sepchar
         char[] myChar = sep_SPACE;

         // The second separator set has one extra character and is used only for the invariant or
         // English culture. With other cultures that character can be a decimal separator, so it
         // must not split fields.
         if (clIO_CultureInfo.Equals(CultureInfo.InvariantCulture) ||
               clIO_CultureInfo.TwoLetterISOLanguageName.Equals("en"))
            myChar = sep_POINT;

         string[] sp;
         bool bRet = false;

         if (!File.Exists(this.m_csFileName))
            return bRet;

         StreamReader dtIn = new StreamReader(this.m_csFileName);
         if (dtIn == null)
            return bRet;


         try
         {
            while (dtIn.Peek() > -1)
            {
               aldenorPointCut3D clPkt = new aldenorPointCut3D();

               l_strLin = dtIn.ReadLine();

               // RemoveEmptyEntries lets runs of separators act as one, so column alignment with
               // spaces is accepted.
               sp = l_strLin.Split(myChar, StringSplitOptions.RemoveEmptyEntries);


               clPkt.m_csPunktnr = sp[0].Trim();

               clPkt.m_clPoint.X = Double.Parse(sp[1], clIO_CultureInfo);
               clPkt.m_clPoint.Y = Double.Parse(sp[2], clIO_CultureInfo);
               clPkt.m_clPoint.Z = Double.Parse(sp[3], clIO_CultureInfo);

               clPkt.m_bOrgPkt = true;

               this.Add(clPkt);
            }
            bRet = true;
         }
         catch
         {
         }
         finally
         {
            dtIn.Close();
         }
         return bRet;
      }

      /// <summary>
      /// Writes X, Y and Z of all points to m_csFileName, replacing any existing file.
      /// </summary>
      public bool Save(CultureInfo clIO_CultureInfo)
      {
         string l_strLin;
         int numOrg = 0;
         StreamWriter dtOut = new StreamWriter(this.m_csFileName);
         if (dtOut == null)
            return false;

         for (int k = 0; k < this.Count; k++)
         {
            // Points not flagged original are renamed P_1, P_2, and so on in list order before
            // writing, and this renaming stays in the list after saving.
            if (!this[k].m_bOrgPkt)
            {
               numOrg++;
               this[k].m_csPunktnr = "P_" + numOrg.ToString();
            }

            // The name is left-aligned in 15 characters, and each value is right-aligned in 24
            // characters with 18 significant digits, formatted in the given culture.
            l_strLin = string.Format(clIO_CultureInfo,
               "{0,-15}  {1, 24:G18}  {2, 24:G18}  {3, 24:G18}",
                this[k].m_csPunktnr,
                this[k].m_clPoint.X, this[k].m_clPoint.Y, this[k].m_clPoint.Z);

            dtOut.WriteLine(l_strLin);
         }

         dtOut.Close();
         return true;
      }

      /// <summary>
      /// Writes Z from the point when bOrg is true, otherwise the interpolated height.
      /// </summary>
      public bool Save(bool bOrg, CultureInfo clIO_CultureInfo)
      {
         string l_strLin;
         int numOrg = 0;
         double d = 0.0;

         StreamWriter dtOut = new StreamWriter(this.m_csFileName);
         if (dtOut == null)
            return false;

         for (int k = 0; k < this.Count; k++)
         {
            if (!this[k].m_bOrgPkt)
            {
               numOrg++;
               this[k].m_csPunktnr = "P_" + numOrg.ToString();
            }

            if(bOrg)
               d = this[k].m_clPoint.Z;
            else
               d = this[k].m_dZinterpoliert;

            l_strLin = string.Format(clIO_CultureInfo,
               "{0,-15}  {1, 24:G18}  {2, 24:G18}  {3, 24:G18}",
                this[k].m_csPunktnr,
                this[k].m_clPoint.X, this[k].m_clPoint.Y, d);

            dtOut.WriteLine(l_strLin);
         }

         dtOut.Close();
         return true;
      }

      /// <summary>
      /// Writes the interpolated height, or the text *undef* when it is at or above
      /// dNotInterpoliert, so a large sentinel marks a missing height.
      /// </summary>
      public bool Save(double dNotInterpoliert, CultureInfo clIO_CultureInfo)
      {
         string l_strLin;
         int numOrg = 0;
         

         StreamWriter dtOut = new StreamWriter(this.m_csFileName);
         if (dtOut == null)
            return false;

         for (int k = 0; k < this.Count; k++)
         {
            if (!this[k].m_bOrgPkt)
            {
               numOrg++;
               this[k].m_csPunktnr = "P_" + numOrg.ToString();
            }

            if (this[k].m_dZinterpoliert >= dNotInterpoliert)
            {
               l_strLin = string.Format(clIO_CultureInfo,
                  "{0,-15}  {1, 24:G18}  {2, 24:G18}  {3}",
                   this[k].m_csPunktnr,
                   this[k].m_clPoint.X, this[k].m_clPoint.Y, "*undef*");
            }
            else
            {
               l_strLin = string.Format(clIO_CultureInfo,
               "{0,-15}  {1, 24:G18}  {2, 24:G18}  {3, 24:G18}",
                this[k].m_csPunktnr,
                this[k].m_clPoint.X, this[k].m_clPoint.Y, this[k].m_dZinterpoliert);
            }
            
               dtOut.WriteLine(l_strLin);
            
         }

         dtOut.Close();
         return true;
      }


      /// <summary>
      /// Stores the file name before loading, so later saves without a name write to this file.
      /// </summary>
      public bool LoadFile(string csFilename, CultureInfo clIO_CultureInfo)
      {
         this.m_csFileName = csFilename;
         return this.LoadFile(clIO_CultureInfo);
      }

      bool Save(string csFilename, CultureInfo clIO_CultureInfo)
      {
         this.m_csFileName = csFilename;
         return this.Save(clIO_CultureInfo);
      }

      public bool Save(string csFilename, bool bOrg, CultureInfo clIO_CultureInfo)
      {
         this.m_csFileName = csFilename;
         return this.Save(bOrg, clIO_CultureInfo);
      }

      public bool Save(string csFilename, double dNotInterpoliert, CultureInfo clIO_CultureInfo)
      {
         this.m_csFileName = csFilename;
         return this.Save(dNotInterpoliert, clIO_CultureInfo);
      }


      /// <summary>
      /// The dialog opens with the current file name. Only OK replaces m_csFileName; cancel returns
      /// false and leaves it unchanged.
      /// </summary>
      public bool DlgQueryInputFileName(string csTitle,
         string csDefaultExt,
         string csFilter, string csInitialDirectory)
      {
         OpenFileDialog loadDA = new OpenFileDialog();

         loadDA.Title = csTitle;
         loadDA.Multiselect = false;
         loadDA.AddExtension = true;
         loadDA.DefaultExt = csDefaultExt;
         loadDA.Filter = csFilter;
         loadDA.InitialDirectory = csInitialDirectory;
         loadDA.CheckFileExists = true;
         loadDA.FileName = m_csFileName;

         if (loadDA.ShowDialog() != DialogResult.OK) return false;

         m_csFileName = loadDA.FileName;

         return true;
      }



      /// <summary>
      /// Same as the input dialog, except the chosen file does not need to exist.
      /// </summary>
      public bool DlgQueryOutputFileName(string csTitle,
         string csDefaultExt,
         string csFilter, string csInitialDirectory)
      {
         SaveFileDialog saveDA;

         saveDA = new SaveFileDialog();
         saveDA.Title = csTitle;
         saveDA.CheckFileExists = false;
         saveDA.AddExtension = true;
         saveDA.DefaultExt = csDefaultExt;
         saveDA.Filter = csFilter;
         saveDA.InitialDirectory = csInitialDirectory;
         saveDA.FileName = m_csFileName;

         if (saveDA.ShowDialog() != DialogResult.OK) return false;

         m_csFileName = saveDA.FileName;

         return true;
      }


      /// <summary>
      /// Finds the first point that matches clPunkt in 2D and returns the 2D path length up to it.
      /// The direction comes from aldenorGeo.Richtungswinkel for the segment starting there, or for
      /// the last segment when the match is the last point. It returns false when the list is empty
      /// or no point matches.
      /// </summary>
      public bool GetSchnittDaten(Point3D clPunkt, out double dLaengeRet, out double dRichtungRet)
      {
         dLaengeRet = 0.0;
         dRichtungRet = 0.0;
         if (this.Count <= 0) return false;

         double l = 0;
         double d = clPunkt.Distance2D(this[0].m_clPoint);

         int idx = 0;

         // first point?
         if (CLgtcTG.PARMZERO(d))
         {
            // only one point
            if (this.Count == 1) return true;
         }
         else
         {
            // -1 marks "not found" until a later point matches within the tolerance of
            // CLgtcTG.PARMZERO.
            idx = -1;
            // suchen ab 2. punkt
            for (int k = 1; k < this.Count; k++)
            {
               d = this[k - 1].m_clPoint.Distance2D(this[k].m_clPoint);
               l += d;

               d = clPunkt.Distance2D(this[k].m_clPoint);
               if (CLgtcTG.PARMZERO(d))
               {
                  idx = k;
                  break;
               }
            }
         }

         if (idx == -1) return false;

         // last point
         if (idx == this.Count - 1) idx--;

         int e1 = idx + 1;

         dLaengeRet = l;
         dRichtungRet = aldenorGeo.Richtungswinkel(this[idx].m_clPoint,
                   this[e1].m_clPoint);

         return true;
      }

      /// <summary>
      /// Returns the 2D length along the points up to the first one matching clPunkt, or -1 when
      /// the list is empty or nothing matches.
      /// </summary>
      public double SchnittLaengeBis(Point3D clPunkt)
      {
         if (this.Count <= 0) return -1;

         double dLaengeRet = 0.0;
         double d = clPunkt.Distance2D(this[0].m_clPoint);

         // first point?
         if (CLgtcTG.PARMZERO(d))
         {
            return dLaengeRet;
         }

         // suchen ab 2. punkt
         for (int k = 1; k < this.Count; k++)
         {
            d = this[k - 1].m_clPoint.Distance2D(this[k].m_clPoint);
            dLaengeRet += d;

            d = clPunkt.Distance2D(this[k].m_clPoint);
            if (CLgtcTG.PARMZERO(d))
            {
               return dLaengeRet;
            }
         }

         return -1;
      }


      /// <summary>
      /// Same as the point version, but matches by point number.
      /// </summary>
      public double SchnittLaengeBis(string csPktNr)
      {
         if (this.Count <= 0) return -1;

         double dLaengeRet = 0.0;

         if (csPktNr.CompareTo(this[0].m_csPunktnr) == 0)
            return dLaengeRet;

         // suchen ab 2. punkt
         for (int k = 1; k < this.Count; k++)
         {
            double d = this[k - 1].m_clPoint.Distance2D(this[k].m_clPoint);
            dLaengeRet += d;

            if (csPktNr.CompareTo(this[k].m_csPunktnr) == 0)
            {
               return dLaengeRet;
            }
         }

         return -1.0;
      }

      /// <summary>
      /// Sums segments up to lBisIndex, stopping at the last point, so an index beyond the end
      /// returns the full length.
      /// </summary>
      public double SchnittLaengeBis(int lBisIndex)
      {
         double dLaengeRet = 0.0;

         if (this.Count <= 1) return dLaengeRet;

         if (lBisIndex == 0)
            return dLaengeRet;

         // suchen ab 2. punkt
         for (int k = 1; k <= lBisIndex; k++)
         {
            if (k >= this.Count)
               break;

            double d = this[k - 1].m_clPoint.Distance2D(this[k].m_clPoint);
            dLaengeRet += d;
         }

         return dLaengeRet;
      }


      /// <summary>
      /// Sums the 2D lengths of all segments; fewer than two points give 0.
      /// </summary>
      public double GesamtLaenge()
      {
         double dLaengeRet = 0.0;

         if (this.Count <= 1) return dLaengeRet;

         // suchen ab 2. punkt
         for (int k = 1; k < this.Count; k++)
         {
            double d = this[k - 1].m_clPoint.Distance2D(this[k].m_clPoint);
            dLaengeRet += d;
         }

         return dLaengeRet;
      }

      /// <summary>
      /// Considers only interpolated heights that are not exactly equal to the sentinel. When every
      /// height is the sentinel, both outputs stay 0.
      /// </summary>
      public void Extrema(out double dZmin, out double dZmax, double dNotInterpoliert)
      {
         bool bFirst = true;
         dZmin = 0.0;
         dZmax = 0.0;

         if (this.Count <= 0) return;

         for (int k = 0; k < this.Count; k++)
         {
            if (this[k].m_dZinterpoliert == dNotInterpoliert)
               continue;

            if (bFirst)
            {
               dZmin = this[k].m_dZinterpoliert;
               dZmax = this[k].m_dZinterpoliert;
               bFirst = false;
               continue;
            }

            dZmin = Math.Min(dZmin, this[k].m_dZinterpoliert);
            dZmax = Math.Max(dZmax, this[k].m_dZinterpoliert);

         }
      }

      public void Extrema(out Point3D clPktMin,
                           out Point3D clPktMax,
                           double dNotInterpoliert)
      {
         // The start values are extremes, so the first point replaces them. When every
         // interpolated height is the sentinel, Z keeps these extremes while X and Y still cover
         // all points.
         clPktMin = new Point3D(Double.MaxValue, Double.MaxValue, Double.MaxValue);
         clPktMax = new Point3D(Double.MinValue, Double.MinValue, Double.MinValue);

         if (this.Count <= 0) return;

         for (int k = 0; k < this.Count; k++)
         {
            clPktMin.X = Math.Min(clPktMin.X, this[k].m_clPoint.X);
            clPktMin.Y = Math.Min(clPktMin.Y, this[k].m_clPoint.Y);
            clPktMax.X = Math.Max(clPktMax.X, this[k].m_clPoint.X);
            clPktMax.Y = Math.Max(clPktMax.Y, this[k].m_clPoint.Y);

            if (this[k].m_dZinterpoliert == dNotInterpoliert)
               continue;

            clPktMin.Z = Math.Min(clPktMin.Z, this[k].m_dZinterpoliert);
            clPktMax.Z = Math.Max(clPktMax.Z, this[k].m_dZinterpoliert);

         }
      }





      /// <param name="dHmin">Querneigung unten (Punktfolge)</param>
      /// <param name="dHmax">Querneigung oben (Punktfolge)</param>
      /// <param name="dNotInterpoliert">not interpolated height value</param>
      public void ExtremaNeigung(out double dHmin, out double dHmax, double dNotInterpoliert)
      {
         // Slope is the rise over 2D distance in percent; for example, 0.5 rise over 25 gives 2.
         // Pairs with a sentinel height or zero distance are skipped, and if no pair qualifies,
         // both outputs stay 0.
         bool bFirst = true;
         dHmin = 0.0;
         dHmax = 0.0;

         if (this.Count <= 1) return;

         for (int k = 0; k < this.Count - 1; k++)
         {
            if (this[k].m_dZinterpoliert == dNotInterpoliert)
            {
               continue;
            }

            if (this[k + 1].m_dZinterpoliert == dNotInterpoliert)
            {
               continue;
            }

            double h;
            double d = this[k].m_clPoint.Distance2D(this[k + 1].m_clPoint);
            if (d > 0)
            {
               h = this[k + 1].m_dZinterpoliert - this[k].m_dZinterpoliert;
               h = h / d;
               h = h * 100;
               if (bFirst)
               {
                  dHmin = h;
                  dHmax = h;
                  bFirst = false;
                  continue;
               }

               dHmin = Math.Min(dHmin, h);
               dHmax = Math.Max(dHmax, h);
            }
         }
      }

      /// <summary>
      /// Inserts points every dStep between neighbouring points, measured in 2D or 3D depending on
      /// b2D. The new points are flagged original and named EX_1, EX_2, and so on across the whole
      /// call.
      /// </summary>
      public bool Extend(double dStep, bool b2D)
      {
         if (this.Count < 2) return true;

         double xD, yD, zD;
         int e1 = 0;
         int e2 = 0;
         int anzF = 0;

         for (e2 = 0; e2 < this.Count - 1; e2++)
         {
            e1 = e2 + 1;
            xD = this[e1].m_clPoint.X - this[e2].m_clPoint.X;
            yD = this[e1].m_clPoint.Y - this[e2].m_clPoint.Y;
            zD = this[e1].m_clPoint.Z - this[e2].m_clPoint.Z;

            double d;
            if (b2D)
               d = Math.Sqrt(xD * xD + yD * yD);
            else
               d = Math.Sqrt(xD * xD + yD * yD + zD * zD);

            xD = xD * dStep / d;
            yD = yD * dStep / d;
            zD = zD * dStep / d;

            // Subtracting one on an exact multiple keeps a new point from landing on the next
            // point. For example, d = 10 and dStep = 3 insert points at 3, 6 and 9, while d = 9
            // inserts points only at 3 and 6. A zero-length segment gives −1 and inserts nothing.
            int z = (int)((double)d / dStep);
            if (z * dStep >= d)
               z--;

            for (int k = 1; k <= z; k++)
            {
               // Each new point steps from this[e2], and after Insert and e2++ this[e2] is the
               // previously inserted point. The outer e2++ then lands on the next point that was
               // already in the list.
               aldenorPointCut3D clPt = new aldenorPointCut3D(
                  this[e2].m_clPoint, 0.0, true);

               clPt.m_clPoint.X += xD;
               clPt.m_clPoint.Y += yD;
               clPt.m_clPoint.Z += zD;

               anzF++;
               clPt.m_csPunktnr = "EX_" + anzF.ToString();

               clPt.m_bOrgPkt = true;

               this.Insert(e2 + 1, clPt);
               e2++;
            }
         }

         return true;
      }


      /// <summary>
      /// Between each anchor and the next point flagged original, it sets Z of the points in
      /// between by linear interpolation over their straight 2D distance from the anchor. For
      /// example, anchor Z 10, next Z 14 and distance 8 give Z 11 at distance 2. Index 0 serves as
      /// the first anchor whatever its flag.
      /// </summary>
      public bool IntpolExtentsOrgZ()
      {
         int nextIdx = -1;
         int gevi = -1;
         int i = 0;

         while (i <= this.Count)
         {
            gevi = i; // aktueller punkt
            // A value past Count means no further original point was found, which ends the outer
            // loop.
            i = this.Count + 1;   // ungueltig
            for (nextIdx = gevi + 1; nextIdx < this.Count; nextIdx++)
            {
               if (this[nextIdx].m_bOrgPkt)
               {
                  i = nextIdx;
                  break;
               }
            }

            if (i > this.Count)
            {
               break;
            }

            double xW, yW, zW, d, d0;
            xW = this[i].m_clPoint.X - this[gevi].m_clPoint.X;
            yW = this[i].m_clPoint.Y - this[gevi].m_clPoint.Y;
            zW = this[i].m_clPoint.Z - this[gevi].m_clPoint.Z;
            d = Math.Sqrt(xW * xW + yW * yW);

            // When the two anchors coincide in 2D, the points between them take the anchor's Z.
            for (nextIdx = gevi + 1; nextIdx < i; nextIdx++)
            {
               double xW0, yW0;
               xW0 = this[nextIdx].m_clPoint.X - this[gevi].m_clPoint.X;
               yW0 = this[nextIdx].m_clPoint.Y - this[gevi].m_clPoint.Y;
               d0 = Math.Sqrt(xW0 * xW0 + yW0 * yW0);

               this[nextIdx].m_clPoint.Z = this[gevi].m_clPoint.Z;
               if (d != 0)
                  this[nextIdx].m_clPoint.Z += zW / d * d0;
            }
         }
         return true;
      }

      /// <summary>
      /// Copies each point's Z into its interpolated height, so the extrema, slope and Save methods
      /// that read the interpolated height see the current Z.
      /// </summary>
      public bool SetIntpolAsZ()
      {
         for (int i = 0; i < this.Count; i++)
         {
            this[i].m_dZinterpoliert = this[i].m_clPoint.Z;
         }
         return true;
      }
   }
}
