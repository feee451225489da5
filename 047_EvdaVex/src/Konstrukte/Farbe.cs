/*
 * Models an RGB colour whose three channel setters clamp every value into 0..255, so each Farbe,
 * including any built by the constructors, holds a channel set that System.Drawing.Color accepts.
 * Equality is by channel values, and IsInList and GetAmountInList scan a list with IsEqual. Two
 * generators produce colour lists. CreateFarblisteFix returns a fixed palette of 20 colours.
 * CreateFarblisteFlex permutes given channel values over the channel layouts from
 * GetPositionsliste. The two ByIndex getters rebuild their list on each call and pick one entry,
 * and Factorial is a standalone helper.
 */
using System.Collections.Generic;
using System.Drawing;

namespace EvdaVex.Konstrukte {
    public class Farbe
	{
        /// <summary>
        /// Backing fields for the channels; in this class they are written only by the clamping
        /// setters below.
        /// </summary>
        private int r;
        private int g;
        private int b;

        public int R
        {
            get
            {
                return this.r;
            }
            set
            {
                // Out-of-range values are clamped rather than rejected, so -20 becomes 0 and 300
                // becomes 255; G and B follow the same rule.
                if (value < 0)
                    this.r = 0;
                else if (value > 255)
                    this.r = 255;
                else
                    this.r = value;
            }
        }
        public int G
        {
            get
            {
                return this.g;
            }
            set
            {
                if (value < 0)
                    this.g = 0;
                else if (value > 255)
                    this.g = 255;
                else
                    this.g = value;
            }
        }
        public int B
        {
            get
            {
                return this.b;
            }
            set
            {
                if (value < 0)
                    this.b = 0;
                else if (value > 255)
                    this.b = 255;
                else
                    this.b = value;
            }
        }

        //------------ Konstruktoren ------------
        public Farbe()
		{
            // Default colour is white (255, 255, 255).
            R = 255;
            G = 255;
            B = 255;
		}
        public Farbe(int r, int g, int b)
		{
            // Goes through the clamping setters, so new Farbe(-5, 300, 10) yields (0, 255, 10).
            R = r;
            G = g;
            B = b;
		}
        //------------ You know ------------
        public bool IsEqual(Farbe farbe)
        {
            bool farbeIstGleich = false;
            // Compares only the three channel values, not references; a null argument throws a
            // NullReferenceException.
            if(R == farbe.R && G == farbe.G && B == farbe.B)
            {
                farbeIstGleich = true;
            }
            return farbeIstGleich;
        }

        //------------ Spezielle DBs ------------
        public System.Drawing.Color GetFarbeAsColor()
        {
            // Alpha is 255, and because the setters clamp, FromArgb never receives an out-of-range
            // channel.
            return System.Drawing.Color.FromArgb(R, G, B);
        }

        public bool IsInList(List<Farbe> farbliste)
        {
            bool istDrin = false;
            // Stops at the first equal colour; an empty list returns false and a null list throws.
            foreach(Farbe farbe in farbliste)
            {
                if(this.IsEqual(farbe))
                {
                    istDrin = true;
                    break;
                }
            }
            return istDrin;
        }
        public int GetAmountInList(List<Farbe> farbliste)
        {
            int anzahl = 0;
            // Counts every equal entry, so each duplicate adds one; an empty list gives 0.
            foreach(Farbe farbe in farbliste)
            {
                if(this.IsEqual(farbe))
                {
                    anzahl++;
                }
            }
            return anzahl;
        }

//------------ Hilfsmethoden ------------
        /// <summary>
        /// Gibt die Farbe einer Reihe anhand der angegebenen Farbwerte & des
        /// angegebenen Indexes zurück
        /// </summary>
        /// <param name="farbwerte"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public Farbe GetFarbeFromFarblisteFlexByIndex(List<int> farbwerte,
            int index)
        {
            // The full list is rebuilt on each call; an index outside 0..Count-1 throws
            // ArgumentOutOfRangeException.
            List<Farbe> farbliste = this.CreateFarblisteFlex(farbwerte);
            return farbliste[index];
        }

        public Farbe GetFarbeFromFarblisteFixByIndex(int index)
        {
            // The fixed palette has 20 entries, so valid indexes run from 0 to 19.
            List<Farbe> farbliste = this.CreateFarblisteFix();
            return farbliste[index];
        }

        /// <summary>
        /// Erstellt eine Farbliste (Farbreihen) anhand der angegebenen
        /// Farbwerte (zu den Farbkanälen)
        /// </summary>
        /// <param name="farbwerte"></param>
        /// <returns></returns>
        public List<Farbe> CreateFarblisteFlex(List<int> farbwerte)
        {
            /*
             * Beispiel einer Farbreihe
             * 1,2 1,3 2,3 1 2 3
            */

            List<Farbe> farblisteFlex = new List<Farbe>();
            // With n values the result holds n * (n - 1) * 3 colours: one for each ordered pair of
            // distinct indexes and each of three channel layouts.
            int anzahlFarben = farbwerte.Count;

            List<List<List<int>>> positionsliste = this.GetPositionsliste();
            
            // Example with [0, 255]: pair (0, 1) yields (0, 0, 255), (0, 255, 0), (255, 0, 0), and
            // pair (1, 0) yields (255, 255, 0), (255, 0, 255), (0, 255, 255).
            for (int index1 = 0; index1 < anzahlFarben; index1++)
            {
                for (int index2 = 0; index2 < anzahlFarben; index2++)
                {
                    // Only a value paired with itself at the same index is skipped; equal values
                    // at different indexes still pair, so [128, 128] produces (128, 128, 128)
                    // entries.
                    if (index1 != index2)
                    {
                        // Layouts 0 to 2 are read; each gives two channels the first value and the
                        // remaining channel the second.
                        for (int i = 0; i < 3;
                            i++)
                        {
                            // Starts from black, and every channel is then overwritten by one of
                            // the two values of the pair.
                            Farbe farbe = new Farbe(0, 0, 0);
                            List<List<int>> positionen = positionsliste[i];

                            foreach (List<int> position in positionen)
                            {
                                for (int stelle = 0; stelle < position.Count;
                                    stelle++)
                                {
                                    // A two-element position list marks the channels that take
                                    // farbwerte[index1]; channel numbers 1, 2 and 3 map to R, G
                                    // and B.
                                    if (position[stelle] == 1 &&
                                        position.Count == 2)
                                        farbe.R = farbwerte[index1];//normal
                                    if (position[stelle] == 2 &&
                                        position.Count == 2)
                                        farbe.G = farbwerte[index1];//normal
                                    if (position[stelle] == 3 &&
                                        position.Count == 2)
                                        farbe.B = farbwerte[index1];//normal

                                    // A one-element position list marks the single channel that
                                    // takes farbwerte[index2].
                                    if (position[stelle] == 1 &&
                                        position.Count == 1)
                                        farbe.R = farbwerte[index2];//normal
                                    if (position[stelle] == 2 &&
                                        position.Count == 1)
                                        farbe.G = farbwerte[index2];//normal
                                    if (position[stelle] == 3 &&
                                        position.Count == 1)
                                        farbe.B = farbwerte[index2];//normal
                                }
                            }

                            farblisteFlex.Add(farbe);
                        }
                    }
                }
            }
            return farblisteFlex;
        }

        /// <summary>
        /// Erstellt eine Farbliste (Farbreihen) anhand der angegebenen
        /// Farbwerte (zu den Farbkanälen) - die Reihenfolge ist jedoch statisch
        /// </summary>
        /// <returns></returns>
        public List<Farbe> CreateFarblisteFix()
        {
            // Entries are added in a fixed order, so index 0 is always (65, 110, 182); reordering
            // changes what GetFarbeFromFarblisteFixByIndex returns.
            List<Farbe> farblisteFix = new List<Farbe>();

            Farbe farbe = new Farbe(65, 110, 182);
            farblisteFix.Add(farbe);

            farbe = new Farbe(255, 103, 69);
            farblisteFix.Add(farbe);

            farbe = new Farbe(16, 164, 74);
            farblisteFix.Add(farbe);

            farbe = new Farbe(254, 183, 93);
            farblisteFix.Add(farbe);

            farbe = new Farbe(18, 111, 128);
            farblisteFix.Add(farbe);

            farbe = new Farbe(154, 184, 120);
            farblisteFix.Add(farbe);

            farbe = new Farbe(152, 40, 39);
            farblisteFix.Add(farbe);

            farbe = new Farbe(255, 221, 0);
            farblisteFix.Add(farbe);

            farbe = new Farbe(31, 23, 98);
            farblisteFix.Add(farbe);

            farbe = new Farbe(95, 173, 70);
            farblisteFix.Add(farbe);

            farbe = new Farbe(187, 73, 107);
            farblisteFix.Add(farbe);

            farbe = new Farbe(242, 243, 175);
            farblisteFix.Add(farbe);

            farbe = new Farbe(80, 160, 195);
            farblisteFix.Add(farbe);

            farbe = new Farbe(243, 143, 58);
            farblisteFix.Add(farbe);

            farbe = new Farbe(113, 35, 51);
            farblisteFix.Add(farbe);

            farbe = new Farbe(188, 199, 79);
            farblisteFix.Add(farbe);

            farbe = new Farbe(26, 188, 189);
            farblisteFix.Add(farbe);

            farbe = new Farbe(187, 119, 72);
            farblisteFix.Add(farbe);

            farbe = new Farbe(237, 24, 107);
            farblisteFix.Add(farbe);

            farbe = new Farbe(113, 92, 168);
            farblisteFix.Add(farbe);

            return farblisteFix;
        }

        /// <summary>
        /// Gibt die Positionenliste zu der Farbliste für die Farbnutzung
        /// zurück
        /// </summary>
        /// <returns></returns>
        private List<List<List<int>>> GetPositionsliste()
        {
            // Builds fresh lists on every call; each of the first three layouts pairs a
            // two-channel list with the complementary single channel, such as {1, 2} with {3}.
            List<List<List<int>>> positionsliste = new List<List<List<int>>>();
            List<int> pos12 = new List<int>();
            pos12.Add(1);
            pos12.Add(2);
            List<int> pos13 = new List<int>();
            pos13.Add(1);
            pos13.Add(3);
            List<int> pos23 = new List<int>();
            pos23.Add(2);
            pos23.Add(3);
            List<int> pos1 = new List<int>();
            pos1.Add(1);
            List<int> pos2 = new List<int>();
            pos2.Add(2);
            List<int> pos3 = new List<int>();
            pos3.Add(3);

            positionsliste.Add(new List<List<int>>()
                { pos12, pos3 }
                    );
            positionsliste.Add(new List<List<int>>()
                { pos13, pos2 }
                    );
            positionsliste.Add(new List<List<int>>()
                { pos23, pos1 }
                    );
            positionsliste.Add(new List<List<int>>()
                { pos1, pos2, pos3 }
                    );
            return positionsliste;
        }

        /// <summary>
        /// Errechnet die Fakultät
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public int Factorial(int number)
        {
            // An input of 0, 1 or any negative number returns 1 because the loop never runs, and 5
            // gives 2*3*4*5 = 120. Results above 12! exceed int and wrap around unless checked
            // arithmetic is enabled.
            int factorial = 1;
            for(int index = 2; index <= number; index++)
            {
                factorial *= index;
            }
            return factorial;
        }
    }
}
