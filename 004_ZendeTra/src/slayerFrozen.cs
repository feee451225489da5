namespace ZendeTra
{
    /// <summary>
    /// enthält Daten eines eingefrorenen Layers
    /// </summary>
    public struct slayerFrozen
    {
        /// <summary>
        /// Identifies the layer whose frozen state is held in frozen.
        /// </summary>
        public string name;
        public bool frozen;
    }
}
