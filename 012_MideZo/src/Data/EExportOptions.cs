/*
 * Export choices Model, DGMs, All and Backup, valued 0 to 3; IBaugrubenAssistent takes them.
 */
namespace MideZo.Data
{
    public enum EExportOptions
    {
        Model,
        DGMs,
        All,
        Backup
    }
}
