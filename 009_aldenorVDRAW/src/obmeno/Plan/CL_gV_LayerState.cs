namespace obmeno.Plan
{
    /// <summary>
    /// State of one layer of a drawing, by name: locked, frozen, on.
    /// </summary>
    public class CL_gV_LayerState
    {
        public CL_gV_LayerState()
        {
            LayerName = string.Empty;
            On = true;
        }

        public CL_gV_LayerState(string csLayerName, bool bLocked, bool bFrozen)
            : this(csLayerName, bLocked, bFrozen, true)
        {
        }

        public CL_gV_LayerState(string csLayerName, bool bLocked, bool bFrozen, bool bOn)
        {
            LayerName = csLayerName;
            Locked = bLocked;
            Frozen = bFrozen;
            On = bOn;
        }

        public string LayerName { get; set; }
        public bool Locked { get; set; }
        public bool Frozen { get; set; }
        public bool On { get; set; }

        public CL_gV_LayerState Clone()
        {
            return new CL_gV_LayerState(LayerName, Locked, Frozen, On);
        }
    }
}
