using System;
using System.Collections.Generic;

namespace EvdaVex.Konstrukte {
    /// <summary>
    /// Dies ist eine Menge, die bspw. auch Teilmengen besitzt - könnt also im 
    /// Nachhinein schon mal für die Kombinationsbildung bezüglich der Farben
    /// dienlich sein
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Menge<T>
    {
        /// <summary>
        /// Elements is null until it is assigned, and the conversions pass it through as it is.
        /// </summary>
        private List<T> elements;
        public List<T> Elements
        {
            get
            {
                return this.elements;
            }
            set
            {
                this.elements = value;
            }
        }

        //Implizieren des Casts auch in andere Richtung: https://stackoverflow.com/a/1945907
        public static implicit operator List<T>(Menge<T> value)
        {
            // Returns the same list instance, not a copy; a null Menge throws here.
            return value.Elements;
        }
        public static implicit operator Menge<T>(List<T> value)
		{
            return new Menge<T> { Elements = value };
		}

        /// <summary>
        /// This currently always returns a list containing one empty subset, whatever the length.
        /// </summary>
        public List<List<T>> GetSubsets(int length)
        {
            List<List<T>> subsets = new List<List<T>>();
            List<T> subset = new List<T>();
            subsets.Add(subset);

            int index = 0;
            while (index < this.Elements.Count)
            {

                index++;
            }

            return subsets;
        }
    }
}
