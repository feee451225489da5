using System.IO;

namespace OBMENO_Baugrube.Source
{
    /// <summary>
    /// A terrain model file offered for selection in the assistants: Name is the file name without
    /// extension, FilePath the full path.
    /// </summary>
    public class DGM
    {
        public DGM(string csFilePath)
        {
            FilePath = csFilePath;
            Name = Path.GetFileNameWithoutExtension(csFilePath);
        }

        public string Name { get; }
        public string FilePath { get; }
    }
}
