/*
 * Contract for a terrain model wrapper that pairs a CL_melbeVik triangulation, exposed as
 * MelbeVik, with its drawing in a VectorDraw document. It covers loading from the drawing, a file
 * or a DXF polyface, and creating, saving and exporting. It also draws as a mesh or from a DG3
 * file, handles layer freezing, highlight, mesh colour and contour lines, offsets and copies
 * vertically, builds slopes from polylines, edits triangles and answers point queries.
 * VolumenAssistent uses the loading, freezing, DG3, colour, bounding box and export members, and
 * reads MelbeVik directly for clipping and the mass balance.
 */
using aldenor.DGM;
using aldenor.GEO;
using MideZo.Data;
using System.Collections.Generic;
using System.Drawing;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace MideZo.Interfaces
{
    public interface IDGMWrapper
    {
        string Name { get; }
        DgmInfo Info { get; }
        double MaxHeight { get; }
        double MinHeight { get; }
        bool HasContourlines { get; }
        List<string> FoundPolyfaces { get; }
        VectorDraw.Geometry.Box BoundingBox { get; }
        CL_melbeVik MelbeVik { get; }
        string FilePath { get; set; }

        void CreateAndSaveDGM(DgmInfo dgmInfo, string saveDir);
        List<DgmVisibility> FindDGMsInDrawing();
        bool CheckIfDgmExists(string name);
        /// <summary>
        /// The height comes back through the ref argument, with the bool as the result flag.
        /// </summary>
        bool FindInterpolationHeightOnAllDGMsForPoint(VectorDraw.Geometry.gPoint point, ref double height);
        bool LoadFromDrawing(string name);
        bool LoadFromFile(string filePath);
        bool LoadPolyfaceFromDxfFile(string filePath, string name);
        void CreateLoadedDgm(DgmInfo dgmInfo);
        bool ExportToFile(string path, string version);
        void FreezeAllLayers(bool on);
        void HighlightDgm(bool on);
        /// <summary>
        /// Both triangle edits take redraw, confirmation and regeneration flags plus three prompt
        /// strings; removal also takes an EDeleteTriangles mode.
        /// </summary>
        bool ChangeTriangles(bool autoRedraw, bool noConfirmation, bool regenDGM, string prompt1, string prompt2, string prompt3);
        bool RemoveTriangles(bool autoRedraw, bool noConfirmation, bool regenDGM, EDeleteTriangles eDeleteTriangles, string prompt1, string prompt2, string prompt3);
        void CreateContourLines(Color color, double interval);
        void DeleteContourLines();
        void Offset(double verticalOffset);
        void CopyVertically(string dgmName, double verticalOffset);
        vdHandle CreateBoeschungFromPolyline(PolyLine3D polyline, CL_melbeVik_BoeschParameter parameter);
        bool InterpolatePointHeight(Point3D point);
        bool PointWithinDGM(Point3D point);
        bool PointBelowDGM(Point3D point);
        List<VectorDraw.Geometry.Vertexes> FindLinesWithinDGM(vdPolyline polyline, int step);
        void AddPoints(List<Point3D> points);
        bool DeleteTrianglesOutOfPolygon(PolyLine3D polygon);
        bool LoadDG3(string filePath);
        void DrawDG3(string exLayer, string emLayer);
        void DrawAsMesh(System.Drawing.Color penColor, string layer, bool meterProgress);
        void ChangeMeshColor(System.Drawing.Color color);
    }
}
