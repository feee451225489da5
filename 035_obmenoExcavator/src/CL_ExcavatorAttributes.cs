/*
 * Holds three configuration flags for an excavator: the undercarriage type, and whether a swivel
 * boom and a quick hitch are present. Each property simply reads or writes its field, with no
 * checks. The fields are internal, so code in the same assembly can also change them directly
 * without going through the properties.
 */
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Render;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.ActionUtilities;
using vd_attb = VectorDraw.Professional.vdCollections.vdAttributes;
using VectorDraw.Professional.vdFigures;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using aldenor.GEO;
 
namespace obmeno.Excavator
{
    public class CL_ExcavatorAttributes
    {
        #region Members ------------------------------------------------------------------
        /// <summary>
        /// A new instance describes a crawler excavator with no swivel boom and no quick hitch
        /// until these values are set.
        /// </summary>
        internal eUnderCarriage_Type m_e_UnderCarriage_Type = eUnderCarriage_Type.Crawler;
        internal bool m_b_Swivelboom = false;
        internal bool m_b_QuickHitch = false;
        #endregion

        #region Properties ---------------------------------------------------------------
        public eUnderCarriage_Type UnderCarriage_Type
        {
            get { return m_e_UnderCarriage_Type; }
            set { m_e_UnderCarriage_Type = value;  }
        }

        public bool Swivelboom
        {
            get { return m_b_Swivelboom; }
            set { m_b_Swivelboom = value;  }
        }

        public bool QuickHitch
        {
            get { return m_b_QuickHitch; }
            set { m_b_QuickHitch = value; }
        }
        #endregion
    }
}
