namespace EvdaVex
{
    #region Using Statements


    using obmeno.PaL;

    #endregion

    /// <summary> 
    ///Der Obere und Untere Bereich
    /// </summary>
    public class Punktmengenbereich
    {
        #region Properties

        /// <summary>
        ///Für den oberen Teil
        /// </summary>
        public Punktmenge Oben { get; set; }

        /// <summary> 
        ///Für den unteren Teil
        /// </summary>
        public Punktmenge Unten { get; set; }

        #endregion

        #region Constructors Punktmengenbereich

        /// <summary>
        /// Default constructor 
        /// </summary>
        public Punktmengenbereich()
        {
            // Both parts start with empty point sets, so callers never meet null parts.
            this.Oben = new Punktmenge();
            this.Unten = new Punktmenge();
        }
        #endregion
    }
}
