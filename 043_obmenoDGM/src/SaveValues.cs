/*
 * Stores a value, a selected index and a direction flag. CheckIsChange returns true if any of the
 * three differs from the stored ones, comparing the doubles exactly.
 */
namespace obmeno.DGM
{
    internal struct SaveValues
    {
        public double Value;
        public int SelectedIndex;
        public bool IsUp;

        public bool CheckIsChange(double CheckValue, int CheckIndex, bool CheckIsUp)
        {
            if (Value == CheckValue && SelectedIndex == CheckIndex && IsUp == CheckIsUp) return false;
            else return true;
        }
    }
}
