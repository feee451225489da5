/*
 * Holds one lazily created shared instance, reached through Daten, that carries the language
 * settings object and a flag for PC operation. Both are plain read/write values. They start as a
 * new FRM_Sprache and false until a caller assigns them.
 */
namespace TelsaNex
{
    internal class Maincontroller
    {
        private static Maincontroller Instance;

        public static Maincontroller Daten
        {
            get
            {
                if (Instance == null)
                {
                    Instance = new Maincontroller();
                }

                return Instance;
            }
        }

        private OBMENO_Sprache.FRM_Sprache m_Laendereinstellung = new OBMENO_Sprache.FRM_Sprache();
        private bool m_IstEinPC = false;

        public OBMENO_Sprache.FRM_Sprache Laendereinstellung
        {
            get
            {
                return this.m_Laendereinstellung;
            }
            set
            {
                this.m_Laendereinstellung = value;
            }
        }

        public bool IstEinPC
        {
            get
            {
                return this.m_IstEinPC;
            }
            set
            {
                this.m_IstEinPC = value;
            }
        }
    }
}
