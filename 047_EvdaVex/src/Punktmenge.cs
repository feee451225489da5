namespace EvdaVex
{
    #region Using Statements

    using System.Collections.Generic;
    using EvdaVex.Konstrukte.Punktaufnahme;
    using obmeno.PaL;

    #endregion

    public class Punktmenge
    {
        #region Fields

        /// <summary>
        ///Die eindeutige id
        /// </summary>
        private string id;

        /// <summary>
        ///die zugeordneten Punkte
        /// </summary>
        private List<CL_obmenoPoint> punkte;
        #endregion

        #region Properties

        /// <summary>
        ///Gets or sets die id
        /// </summary>
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        ///Gets or sets die zugeordneten Punkte
        /// </summary>
        public List<CL_obmenoPoint> Points
        {
            get { return this.punkte; }
            set { this.punkte = value; }
        }
        #endregion

        #region Constructors Punktmenge

        /// <summary>
        /// Default constructor 
        /// </summary>
        public Punktmenge()
        {
            // A new set starts with an empty id and an empty point list, so AddPunkt can be called
            // right away.
            this.Id = string.Empty;
            this.Points = new List<CL_obmenoPoint>();
        }

        #endregion

        #region Methods Punktmenge

        public void AddPunkt(CL_obmenoPoint punkt)
        {
            // Points are kept in the order they were added; duplicates and null entries are not
            // filtered out.
            this.Points.Add(punkt);
        }
        #endregion
    }
}
