namespace vdControls
{
  /// <summary>
  /// Debug utilities
  /// </summary>
  public static class Dump {
    /// <summary>
    /// The getter always returns true and the setter discards any value, so assignments have no
    /// effect.
    /// </summary>
    public static bool StartUp { get { return true; } set { } }
  }
}
