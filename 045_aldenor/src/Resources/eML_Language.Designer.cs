using System.Windows.Forms;

namespace aldenor.Resources
{
    public enum eML_Language
    {
        Default = -1,
        NONE = 0,
        DE = 1,
        EN = 2,
        FR = 3,
        IT = 4,
        ES = 5,
        PL = 6,
        CZ = 7,
        RU = 8
    };
}
