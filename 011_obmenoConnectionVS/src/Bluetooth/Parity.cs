namespace obmeno.ConnectionVS.Bluetooth
{
    /// <summary>
    /// Represents the different types of Parity of the port.
    /// </summary>
    public enum Parity
    {
        /// <summary>
        /// No parity check occurs.
        /// </summary>
        None,
        /// <summary>
        /// Set the parity bit so the count of 1 bits is odd.
        /// </summary>
        Odd,
        /// <summary>
        /// Set the parity bit so the count of 1 bits is even.
        /// </summary>
        Even,
        /// <summary>
        /// Leave the parity bit set to 1.
        /// </summary>
        Mark,
        /// <summary>
        /// Leave the parity bit set to 0.
        /// </summary>
        Space
    }
}
