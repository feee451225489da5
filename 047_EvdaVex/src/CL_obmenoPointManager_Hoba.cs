/*
 * Builds a new CL_obmenoPoint_Hoba at the given position. Its attributes come from the chosen
 * point symbol, the precision and device strings, a WGS84 position and a layer name. The point
 * number and description are left empty, and both timestamps are set to the current local time.
 */
using System;
using System.IO;
using aldenor.GEO;
using obmeno.PaL;
using VectorDraw.Geometry;

namespace EvdaVex
{
    public class CL_obmenoPointManager_Hoba : CL_obmenoPointManager
    {
        public static CL_obmenoPoint_Hoba GetNew_Point(Point3D clPoint, CL_obmenoPointSymbol cl_obmenoPointSymbol, string csPrecision, string csDevice, WGS84Point clWGS84, string csLayer)
        {
            CL_obmenoPoint_Hoba clObmenoPoin = new CL_obmenoPoint_Hoba(clPoint);

            // An empty point number makes Draw_HobA insert the block without a number label.
            clObmenoPoin.Attributes.PointNo = string.Empty;
            clObmenoPoin.Attributes.Code = cl_obmenoPointSymbol.Code;
            clObmenoPoin.Attributes.Scale = cl_obmenoPointSymbol.Scale;
            clObmenoPoin.Attributes.Layername = csLayer;
            clObmenoPoin.Attributes.Symbol = Path.GetFileName(cl_obmenoPointSymbol.PathRelative_Symbol);
            clObmenoPoin.Attributes.Description = string.Empty;
            clObmenoPoin.Attributes.Precision = csPrecision;
            clObmenoPoin.Attributes.DeviceInfo = csDevice;
            clObmenoPoin.Attributes.WGS84 = clWGS84;
            clObmenoPoin.Attributes.CreatedAt = DateTime.Now;
            clObmenoPoin.Attributes.LastChangedAt = DateTime.Now;
            clObmenoPoin.Attributes.obmenoXDataID = (eOBMENO_XDataID)100;                   // Kompfortdokumentations-XDaten

            return clObmenoPoin;
        }

    }
}
