/*
 * Counts how often one character occurs in a string by a linear scan; an empty string gives 0 and
 * a null string throws.
 */
namespace obmeno.Util
{
    public static class CountChar
    {
        public static int getCountofChar(string _string, char search)
        {
            int SearchCount = 0;
            for (int i = 0; i < _string.Length; i++)
            {
                if (_string[i] == search)
                    SearchCount++;
            }

            return SearchCount;
        } // e.o.void
    }
}
