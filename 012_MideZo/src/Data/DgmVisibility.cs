/*
 * Read-only pairing of a name with a visibility flag, both fixed at construction.
 */
namespace MideZo.Data
{
    public class DgmVisibility
    {
        public DgmVisibility(string name, bool visibility)
        {
            Name = name;
            Visibility = visibility;
        }

        public string Name { get; }

        public bool Visibility { get; }
    }
}
