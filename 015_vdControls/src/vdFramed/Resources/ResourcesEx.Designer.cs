namespace vdFramed.Resources {
    using VectorDraw.Serialize;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal static class ResourcesEx
    {
      private const string ResorcePath = "vdFramed.Resources";
      internal static System.Drawing.Bitmap Grid = vdResourceManager.GetResourceBitmap(typeof(ResourcesEx), "Grid.Image.png", ResorcePath, "", false);

      internal static System.Drawing.Bitmap Ortho = vdResourceManager.GetResourceBitmap(typeof(ResourcesEx), "Ortho.Image.png", ResorcePath, "", false);

      internal static System.Drawing.Bitmap Osnap = vdResourceManager.GetResourceBitmap(typeof(ResourcesEx), "Osnap.Image.png", ResorcePath, "", false);

      internal static System.Drawing.Bitmap Paper = vdResourceManager.GetResourceBitmap(typeof(ResourcesEx), "Paper.Image.png", ResorcePath, "", false);

      internal static System.Drawing.Bitmap Snap = vdResourceManager.GetResourceBitmap(typeof(ResourcesEx), "Snap.Image.png", ResorcePath, "", false);
    }
}
