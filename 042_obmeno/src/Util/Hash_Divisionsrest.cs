/*
 * Hashes an int by taking its absolute value modulo a divisor chosen by HashLength, and can format
 * the result as a string zero-padded to HashLength digits. Each divisor for length n is at most
 * 10^n, so every hash fits in n digits.
 */
namespace obmeno.Util
{
    public class Hash_Divisionsrest : IHash
    {
        private const int divisorHashLength01 = 10;
        private const int divisorHashLength02 = 97;
        private const int divisorHashLength03 = 997;
        private const int divisorHashLength04 = 9973;
        private const int divisorHashLength05 = 99991;
        private const int divisorHashLength06 = 999983;
        private const int divisorHashLength07 = 9999991;
        private const int divisorHashLength08 = 99999989;
        private const int divisorHashLength09 = 999999937;

		private int hashLength; 
        public int HashLength
        {
            get { return hashLength; }
            set { hashLength = value; }
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public Hash_Divisionsrest()
        {
            // Length 0 selects divisor 1 in GetDivisor, so every hash is 0 until HashLength is
            // set.
            HashLength = 0;
        }

        /// <summary>
        /// constructor wit hash length parameter
        /// </summary>
        /// <param name="hashLength"></param>
        public Hash_Divisionsrest(int hashLength)
        {
			HashLength = hashLength;
		}

        /// <param name="value"></param>
        /// <returns></returns>
        public int GetHash(int value)
        {
			int divisor = GetDivisor();

            // create only positive hash codes
            if (value < 0)
            {
                // In the default unchecked context, negating int.MinValue gives int.MinValue
                // again, so that one input yields a remainder that is zero or negative.
                value = -1*value;
            }
            // Example: HashLength 3 and value -12345 give 12345 % 997 = 381.
            return value % divisor;
		}

        /// <param name="value"></param>
        /// <returns></returns>
        public string GetHashAsString(int value)
        {
			return ConvertHashToString(GetHash(value));
		}

        /// <returns></returns>
		private int GetDivisor()
        {
            switch (HashLength)
            {
				    case 1:
                    return divisorHashLength01; 
				    case 2:
                    return divisorHashLength02; 
				    case 3:
                    return divisorHashLength03;
				    case 4:
                    return divisorHashLength04;
				    case 5:
                    return divisorHashLength05;
				    case 6:
                    return divisorHashLength06;
				    case 7:
                    return divisorHashLength07;
				    case 8:
                    return divisorHashLength08;
				    case 9:
                    return divisorHashLength09;
			        // Any length outside 1 to 9, including the default 0 and negatives, uses
			        // divisor 1, so the hash is always 0.
			        default:
                    return 1;
            }
		}

        /// <summary>
        /// format hash with leading '0' and corresponding hash length
        /// returns as string
        /// </summary>
        /// <param name="hash">hash codes as int</param>
        /// <returns></returns>
        private string ConvertHashToString(int hash)
        {
            string hashString = hash.ToString();

            // fill gap with leading zeros
            string insertString = new string('0', System.Math.Max(0, HashLength - hashString.Length));
            hashString = hashString.Insert(0, insertString);

            return hashString;
		}

    }
}
