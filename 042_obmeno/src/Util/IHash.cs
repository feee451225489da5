namespace obmeno.Util
{
    /// <summary>
    /// Hash of an integer with a fixed number of digits.
    /// </summary>
    public interface IHash
    {
        int HashLength { get; set; }

        int GetHash(int value);

        string GetHashAsString(int value);
    }
}
