/*
 * Compares a planned and an actual terrain model held in a VectorDraw document and computes cut
 * and fill volumes over a grid raster. It draws the results on their own layers and writes a PDF
 * certificate and a DXF export into the temp directory. The public CalculateVolumes loads the two
 * models, or builds one from the other's outline, then freezes their layers and runs
 * RecalculateVolumes. After that it applies the visibility from the settings and calls
 * CreatePDFProtocol. RecalculateVolumes trims both models to the ring from SetRing, redraws the
 * result layers through the private CalculateVolumes and refills Info. The models, ring, Info and
 * Name are shared instance state: Clear and DeleteRing drop it, and the copy methods read whatever
 * the earlier steps left.
 */
using aldenor;
using aldenor.DGM;
using aldenor.GEO;
using MideZo.Data;
using MideZo.Interfaces;
using MideZo.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

namespace MideZo.Assistants
{
    public class VolumenAssistent : IVolumenAssistent
    {
        private readonly vdDocument _vdDocument;
        /// <summary>
        /// Holds the .dg1 files used when no path is given, the PDF and DXF from CreatePDFProtocol,
        /// and the REB22 files that CopyREB22Files looks for.
        /// </summary>
        private readonly string _tempDir;
        /// <summary>
        /// Closed clipping polygon from SetRing; null means no ring, which RingDefined reports and
        /// Clear restores.
        /// </summary>
        private PolyLine3D _ring;

        /// <summary>
        /// Timestamped base name set by CreatePDFProtocol; CopyPDFProtocol finds the PDF and DXF
        /// through it, so it is null until a protocol has been made.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// NameSide and NameCraft only go into the certificate and stay "-" unless the caller sets
        /// them.
        /// </summary>
        public string NameSide { get; set; } = "-";

        public string NameCraft { get; set; } = "-";

        public IDGMWrapper PlannedDGM { get; private set; }

        public IDGMWrapper ActualDGM { get; private set; }

        public VolumenSettings VolumenSettings { get; }

        public VolumenInfo Info { get; private set; }

        public VolumenLayers Layers { get; }

        public bool RingDefined => _ring != null;

        public vdDocument Document => _vdDocument;

        public VolumenAssistent(vdDocument vdDocument, string tempDir)
        {
            _vdDocument = vdDocument;
            _tempDir = tempDir;
            Info = new VolumenInfo();
            Layers = new VolumenLayers();
            VolumenSettings = new VolumenSettings();
        }

        public VolumenAssistent(vdDocument vdDocument, string tempDir, VolumenSettings volumenSettings) : this(vdDocument, tempDir)
        {
            VolumenSettings = volumenSettings;
        }

        /// <summary>
        /// Loads the named model into a new wrapper on each call instead of using PlannedDGM or
        /// ActualDGM. Its layers are frozen when on is false and thawed when on is true, and its
        /// highlight is always switched off.
        /// </summary>
        public void ChangeDGMVisibility(string name, bool on)
        {
            IDGMWrapper dgmWrapper = new DGMWrapper(_vdDocument, _tempDir);
            dgmWrapper.LoadFromDrawing(name);

            dgmWrapper.FreezeAllLayers(!on);
            dgmWrapper.HighlightDgm(false);
        }

        public List<DgmVisibility> GetAllDGMs()
        {
            var dgmWrapper = new DGMWrapper(_vdDocument, _tempDir);
            return dgmWrapper.FindDGMsInDrawing();
        }

        /// <summary>
        /// Unions the bounding boxes of every entity on the grid layer, switches to top view and
        /// zooms to that window. GridZoomCanExecute reports whether any such entity exists; without
        /// one, nothing is added to the box.
        /// </summary>
        public void GridZoom()
        {
            Box box = new Box();
            foreach (vdFigure p in _vdDocument.ActiveLayOut.Entities)
            {
                if (p.Layer.Name == Layers.Grid)
                {
                    box.AddBox(p.BoundingBox);
                }
            }

            _vdDocument.CommandAction.View3D("VTOP");
            _vdDocument.CommandAction.Zoom("W", box.UpperLeft, box.LowerRight);
        }

        /// <summary>
        /// The grid zoom has something to show once a calculation has drawn the grid layer.
        /// </summary>
        public bool GridZoomCanExecute()
        {
            foreach (vdFigure p in _vdDocument.ActiveLayOut.Entities)
            {
                if (p.Layer.Name == Layers.Grid)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// When IsRingValid fails, the polygon is rejected and any previous ring is kept. Otherwise
        /// the points are stored as a closed 3D polyline, which takes effect on the next
        /// RecalculateVolumes.
        /// </summary>
        public bool SetRing(gPoints points)
        {
            var isValid = IsRingValid(points);
            if (!isValid)
                return isValid;

            var zValue = FindMaxZ();
            var pl = new PolyLine3D();
            foreach (var p in points)
            {
                pl.Add(VdTools.NewPoint3D(p));
                p.z = zValue;
            }
            pl.Closed = true;

            _ring = pl;

            return true;
        }

        /// <summary>
        /// Thaws both models and then calls Clear, so besides the ring it also drops both models,
        /// the result layers and Info; a new CalculateVolumes is needed afterwards.
        /// </summary>
        public void DeleteRing()
        {
            PlannedDGM?.FreezeAllLayers(false);
            ActualDGM?.FreezeAllLayers(false);
            Clear();
        }

        /// <summary>
        /// When a full path is given, the wrapper works in that file's folder. With both names set,
        /// both files are loaded; with one name empty, that model is built from the outline of the
        /// other.
        /// </summary>
        public void CalculateVolumes(string plannedName, string actualName, string plannedFullPath = "", string actualFullPath = "")
        {
            string plannedDir = string.Empty;
            string actualDir = string.Empty;
            // With no file path, the model is expected under the temp directory as <name>.dg1.
            if (string.IsNullOrEmpty(plannedFullPath))
            {
                plannedDir = _tempDir;
                plannedFullPath = System.IO.Path.Combine(_tempDir, plannedName + ".dg1");
            }
            else
            {
                plannedDir = System.IO.Path.GetDirectoryName(plannedFullPath);
            }
            if (string.IsNullOrEmpty(actualFullPath))
            {
                actualDir = _tempDir;
                actualFullPath = System.IO.Path.Combine(_tempDir, actualName + ".dg1");
            }
            else
            {
                actualDir = System.IO.Path.GetDirectoryName(actualFullPath);
            }
            VdTools.AddNewLayer(Layers.Main, _vdDocument);

            if (!string.IsNullOrEmpty(plannedName) && !string.IsNullOrEmpty(actualName))
            {
                PlannedDGM = new DGMWrapper(_vdDocument, plannedDir);
                if (!string.IsNullOrEmpty(plannedFullPath))
                {
                    PlannedDGM.LoadFromFile(plannedFullPath);
                }

                ActualDGM = new DGMWrapper(_vdDocument, actualDir);
                if (!string.IsNullOrEmpty(actualFullPath))
                {
                    ActualDGM.LoadFromFile(actualFullPath);
                }
            }
            else if (string.IsNullOrEmpty(plannedName))
            {
                // create planned layer from Border edge of actual layer
                ActualDGM = new DGMWrapper(_vdDocument, plannedDir);
                if (!string.IsNullOrEmpty(actualFullPath))
                {
                    ActualDGM.LoadFromFile(actualFullPath);
                }

                PlannedDGM = CreateDGMFromBorderEdge(ActualDGM);
            }
            else if (string.IsNullOrEmpty(actualName))
            {
                // create actual layer from Border edge of planned layer
                PlannedDGM = new DGMWrapper(_vdDocument, actualDir);
                if (!string.IsNullOrEmpty(plannedFullPath))
                {
                    PlannedDGM.LoadFromFile(plannedFullPath);
                }

                ActualDGM = CreateDGMFromBorderEdge(PlannedDGM);
            }

            // Each wrapper is built from its own Info, and its layers are then frozen so that only
            // the result layers stay in view after the run.
            PlannedDGM?.CreateLoadedDgm(PlannedDGM.Info);
            ActualDGM?.CreateLoadedDgm(ActualDGM.Info);

            PlannedDGM?.FreezeAllLayers(true);
            ActualDGM?.FreezeAllLayers(true);

            // A failed mass balance ends the run here: visibility is left unchanged, no PDF or DXF
            // is written, and Name and Info keep their earlier values.
            if (!RecalculateVolumes()) return;

            // ExEmDiff picks which of cut and fill stay visible; RasterActive shows or hides the
            // grid.
            ApplyVisibility(VolumenSettings.ExEmDiff, VolumenSettings.RasterActive);

            CreatePDFProtocol();
        }

        /// <summary>
        /// Can be rerun after SetRing without reloading files. It trims both models to the ring if
        /// one is set and wipes the three result layers so that repeated runs don't stack up. It
        /// then takes the grid from the planned model at the settings' resolution and balances
        /// actual (first) against planned (second). Info is overwritten only on success, and both
        /// models must be set because their MelbeVik is read without a null check.
        /// </summary>
        public bool RecalculateVolumes()
        {
            double summeAuftrag;
            double summeAbtrag;
            double grundflaecheAuftrag;
            double grundflaecheAbtrag;
            double oberflaecheAuftrag1, oberflaecheAbtrag1;
            double oberflaecheAuftrag2, oberflaecheAbtrag2;

            // Enables REB22 output, cut and fill drawing and the drawn raster, and leaves DG3
            // creation off, which makes the private CalculateVolumes delete the DG3 file after
            // drawing from it.
            var parameter = new CL_melbeVik_Parameter_Massen
            {
                m_bCreateREB22 = true,
                m_bDrawAufAbtrag = true,
                m_bDrawRaster = true,
                m_bMitRaster = true,
                m_dTextHoehe = VolumenSettings.TextHeight,
                m_bCreateDG3 = false
            };

            if (RingDefined)
            {
                PlannedDGM?.MelbeVik.DelTriangsOutOfPolygon(_ring);
                ActualDGM?.MelbeVik.DelTriangsOutOfPolygon(_ring);
            }

            DeleteAllObjectsOnLayer(Layers.Exacavation);
            DeleteAllObjectsOnLayer(Layers.Embankment);
            DeleteAllObjectsOnLayer(Layers.Grid);

            parameter.DefineDefaultGrid(PlannedDGM.MelbeVik, VolumenSettings.ResWidth, VolumenSettings.ResHeight);
            if (!CalculateVolumes(
                ActualDGM.MelbeVik,
                PlannedDGM.MelbeVik,
                parameter,
                Layers.Exacavation,
                Layers.Embankment,
                Layers.Grid,
                out summeAuftrag,
                out summeAbtrag,
                out grundflaecheAuftrag,
                out grundflaecheAbtrag,
                out oberflaecheAuftrag1,
                out oberflaecheAbtrag1,
                out oberflaecheAuftrag2,
                out oberflaecheAbtrag2))
            {
                return false;
            }

            // Auftrag values go to the embankment fields and Abtrag values to the excavation
            // fields; Area is the sum of both base areas, e.g. 120 fill plus 80 cut gives 200.
            Info.Area = grundflaecheAuftrag + grundflaecheAbtrag;
            Info.ExArea = grundflaecheAbtrag;
            Info.ExArea1 = oberflaecheAbtrag1;
            Info.ExArea2 = oberflaecheAbtrag2;
            Info.EmArea = grundflaecheAuftrag;
            Info.EmArea1 = oberflaecheAuftrag1;
            Info.EmArea2 = oberflaecheAuftrag2;
            Info.Embankment = summeAuftrag;
            Info.Excavation = summeAbtrag;
            return true;
        }

        /// <summary>
        /// Returns to the state after construction, except for settings, layer names and Name. The
        /// models are thawed before being set to null, because once nulled their layers can no
        /// longer be reached through them.
        /// </summary>
        public void Clear()
        {
            DeleteAllObjectsOnLayer(Layers.Exacavation);
            DeleteAllObjectsOnLayer(Layers.Embankment);
            DeleteAllObjectsOnLayer(Layers.Grid);
            DeleteAllObjectsOnLayer(Layers.TempDgm);
            PlannedDGM?.FreezeAllLayers(false);
            ActualDGM?.FreezeAllLayers(false);
            _ring = null;
            PlannedDGM = null;
            ActualDGM = null;
            Info = new VolumenInfo();
        }

        /// <summary>
        /// Takes two snapshots inside an undo group: a top view framed on the grid, and an
        /// isometric view showing only the two models in semi-transparent orange (planned) and
        /// green (actual). The group is then closed, undone and the saved view restored. After that
        /// the run is named, the certificate PDF is saved and the drawing is exported as DXF into
        /// the temp directory. The return value is the result of that export.
        /// </summary>
        public bool CreatePDFProtocol()
        {
            _vdDocument.UndoHistory.StoreUndoGroup(true);
            _vdDocument.Palette.Background = System.Drawing.Color.White;
            _vdDocument.Palette.Forground = System.Drawing.Color.Black;

            //Create View with current state
            VectorDraw.Professional.vdPrimaries.vdView view = new VectorDraw.Professional.vdPrimaries.vdView(_vdDocument, "ActualView");
            _vdDocument.Views.AddItem(view);
            view.SetFromLayout(_vdDocument.Model); //Take the x,y,z of current layout.

            Box box = new Box();
            foreach (vdFigure p in _vdDocument.ActiveLayOut.Entities)
            {
                if (p.Layer.Name == Layers.Grid)
                {
                    box.AddBox(p.BoundingBox);
                }
            }
            // This top view becomes the certificate's second image; the isometric view is passed
            // first.
            System.Drawing.Bitmap image1 = VdTools.SaveView(_vdDocument, "VTOP", box);

            // Freezes every layer except main, including the result and grid layers, and then
            // thaws only the two models.
            FreezeAllLayers();
            PlannedDGM?.FreezeAllLayers(false);
            ActualDGM?.FreezeAllLayers(false);
            // Alpha 100 of 255 makes both meshes partly transparent.
            PlannedDGM?.ChangeMeshColor(System.Drawing.Color.FromArgb(100, 255, 165, 0));
            ActualDGM?.ChangeMeshColor(System.Drawing.Color.FromArgb(100, 50, 205, 50));
            System.Drawing.Bitmap image2 = VdTools.SaveView(_vdDocument, "VISW", PlannedDGM?.BoundingBox);
            _vdDocument.Model.SetFromView(view);
            _vdDocument.UndoHistory.StoreUndoGroup(false);
            _vdDocument.UndoHistory.Undo();

            // The name is "OBMENO_Volumen_" plus the local time as
            // year-month-day_hour-minute-second, so runs made in the same second share PDF and DXF
            // names.
            Name = "OBMENO_Volumen_" + string.Format("{0:yyyy-MM-dd_HH-mm-ss}", DateTime.Now); 
            var certificate = new VolumeCertPDF("Mengennachweis", Info, image2, image1, VolumenSettings.ExEmDiff);
            certificate.GenerateDocument(Name, NameSide, NameCraft, ActualDGM?.Name, PlannedDGM?.Name);
            certificate.SaveFile(System.IO.Path.Combine(_tempDir, Name + ".pdf"));

            _vdDocument.FileProperties.ExternalFileVersion = "DXF2010";
            return _vdDocument.ExportToFile(System.IO.Path.Combine(_tempDir, Name + ".dxf"));
        }

        /// <summary>
        /// Copies the planned model's .REB22.dat, .REB22.lst and .REB22_Result.pdf from the temp
        /// directory into dir under timestamped names, overwriting existing files. The first
        /// missing file returns false and leaves any earlier copies in dir. PlannedDGM must be set.
        /// </summary>
        public bool CopyREB22Files(string dir)
        {
            string filepath;
            filepath = System.IO.Path.Combine(_tempDir, PlannedDGM.Name + ".REB22.dat");
            if (System.IO.File.Exists(filepath))
            {
                System.IO.File.Copy(
                    filepath,
                    System.IO.Path.Combine(dir, "OBMENO_Volumen_" + PlannedDGM.Name + "_" + string.Format("{0:yyyy-MM-dd_HH-mm_ss}", DateTime.Now) + ".dat"),
                    true);
            }
            else
            {
                return false;
            }
            filepath = System.IO.Path.Combine(_tempDir, PlannedDGM.Name + ".REB22.lst");
            if (System.IO.File.Exists(filepath))
            {
                System.IO.File.Copy(
                    filepath,
                    System.IO.Path.Combine(dir, "OBMENO_Volumen_" + PlannedDGM.Name + "_" + string.Format("{0:yyyy-MM-dd_HH-mm_ss}", DateTime.Now) + ".lst"),
                    true);
            }
            else
            {
                return false;
            }

            filepath = System.IO.Path.Combine(_tempDir, PlannedDGM.Name + ".REB22_Result.pdf");
            if (System.IO.File.Exists(filepath))
            {
                System.IO.File.Copy(
                    filepath,
                    System.IO.Path.Combine(dir, "OBMENO_Volumen_" + PlannedDGM.Name + "_" + string.Format("{0:yyyy-MM-dd_HH-mm_ss}", DateTime.Now) + ".pdf"),
                    true);
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the PDF and DXF named by Name into dir, then exports both models there as .dg1
        /// with an empty version string; the planned model is exported only if the actual one
        /// succeeds. Returns false at the first missing file or failed export, and needs a prior
        /// CreatePDFProtocol and both models.
        /// </summary>
        public bool CopyPDFProtocol(string dir)
        {
            var filepath = System.IO.Path.Combine(_tempDir, Name + ".pdf");
            if (!System.IO.File.Exists(filepath))
            {
                return false;
            }
            System.IO.File.Copy(filepath, System.IO.Path.Combine(dir, Name + ".pdf"), true);

            filepath = System.IO.Path.Combine(_tempDir, Name + ".dxf");
            if (!System.IO.File.Exists(filepath))
            {
                return false;
            }
            System.IO.File.Copy(filepath, System.IO.Path.Combine(dir, Name + ".dxf"), true);

            var exportActual = ActualDGM.ExportToFile(System.IO.Path.Combine(dir, ActualDGM.Name + ".dg1"), string.Empty);
            if (exportActual)
            {
                return PlannedDGM.ExportToFile(System.IO.Path.Combine(dir, PlannedDGM.Name + ".dg1"), string.Empty);
            }

            return exportActual;
        }

        private void DeleteAllObjectsOnLayer(string name)
        {
            VdTools.DeleteAllObjectsOnLayer(name, _vdDocument);
        }

        /// <summary>
        /// Builds a model from the outline of the given one. All its points become gPoints, their
        /// outline boundary is taken, and the boundary points with their heights form the new
        /// model. That model is de-duplicated, triangulated and drawn as a mesh on its main layer.
        /// </summary>
        private IDGMWrapper CreateDGMFromBorderEdge(IDGMWrapper actualDgm)
        {
            gPoints Punkte = new gPoints();
            foreach (CL_melbeVik_Punkt p in actualDgm.MelbeVik.Punkte.m_alPunkte)
            {
                Punkte.Add(VdTools.NewGPoint(p.Koordinaten));
            };
            var outline = Punkte.GetOutlineBoundary();

            IDGMWrapper result = new DGMWrapper(_vdDocument, _tempDir);

            int punkt_id = 0;

            for (int i = 0; i < outline.Count - 1; i++)
            {
                result.MelbeVik.Punkte.AddNewPunkt(VdTools.NewPoint3D(outline[i]), null, ref punkt_id);
            }

            result.MelbeVik.DelDoppeltePunkte();
            // The name is the temp layer name minus its first five characters; a layer name
            // shorter than five characters throws ArgumentOutOfRangeException.
            result.Info.Name = Layers.TempDgm.Substring(5);
            // The private CalculateVolumes loads the DG3 from the second model's FileName_Pkt, so
            // a derived planned model needs this path.
            result.MelbeVik.FileName_Pkt = System.IO.Path.Combine(_tempDir, result.Info.Name);
            result.Info.SetDefaultLayers();
            result.MelbeVik.DoTriangulation(true);
            result.DrawAsMesh(VdTools.ColorIndexToSysColor(_vdDocument, 7), result.Info.Layers.Main, true);

            return result;
        }

        /// <summary>
        /// True only when both models are loaded and every ring point gets an interpolated height
        /// on both. A single model, or any point outside either model, gives false; an empty point
        /// list with both models loaded passes.
        /// </summary>
        private bool IsRingValid(gPoints points)
        {
            if (PlannedDGM == null && ActualDGM == null)
            {
                return false;
            }

            if (PlannedDGM != null && ActualDGM != null)
            {
                int triangle_Id;
                foreach (var p in points)
                {
                    Point3D point = VdTools.NewPoint3D(p);
                    // Reset before each lookup because the same variable serves both models.
                    triangle_Id = -1;
                    if (!ActualDGM.MelbeVik.InterpolPktHoehe(point, ref triangle_Id))
                    { return false; }
                    triangle_Id = -1;
                    if (!PlannedDGM.MelbeVik.InterpolPktHoehe(point, ref triangle_Id))
                    { return false; }
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// all true shows both cut and fill, null shows only the embankment layer, and false shows
        /// only the excavation layer; grid thaws or freezes the grid layer. Main is made active and
        /// switched on first.
        /// </summary>
        private void ApplyVisibility(bool? all, bool grid)
        {
            _vdDocument.ActiveLayer = _vdDocument.Layers.FindName(Layers.Main);
            _vdDocument.ActiveLayer.On = true;
            if (all == true)
            {
                VdTools.FreezeLayer(Layers.Embankment, _vdDocument, false);
                VdTools.FreezeLayer(Layers.Exacavation, _vdDocument, false);
            }
            else if (all == null)
            {
                VdTools.FreezeLayer(Layers.Embankment, _vdDocument, false);
                VdTools.FreezeLayer(Layers.Exacavation, _vdDocument, true);
            }
            else if (all == false)
            {
                VdTools.FreezeLayer(Layers.Embankment, _vdDocument, true);
                VdTools.FreezeLayer(Layers.Exacavation, _vdDocument, false);
            }

            VdTools.FreezeLayer(Layers.Grid, _vdDocument, !grid);
        }

        /// <summary>
        /// Makes main the active layer and freezes every other layer in the document, not only this
        /// assistant's.
        /// </summary>
        private void FreezeAllLayers()
        {
            _vdDocument.ActiveLayer = _vdDocument.Layers.FindName(Layers.Main);
            foreach (vdLayer l in _vdDocument.Layers)
            {

                if (l.Name != Layers.Main)
                {
                    l.Frozen = true;
                }
            }
        }

        /// <summary>
        /// Scans non-deleted 3D faces on the embankment and excavation layers for the highest
        /// vertex z; with no such face, e.g. before any calculation, it returns double.MinValue.
        /// </summary>
        private double FindMaxZ()
        {
            double result = double.MinValue;
            foreach (vdFigure p in _vdDocument.ActiveLayOut.Entities)
            {
                if (!p.Deleted)
                {
                    if (p.Layer.Name == Layers.Embankment || p.Layer.Name == Layers.Exacavation)
                    {
                        var face3D = p as vd3DFace;
                        if (face3D != null)
                        {
                            foreach (gPoint v in face3D.VertexList)
                            {
                                if (v.z > result)
                                {
                                    result = v.z;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Balances dgm1 against dgm2 on the grid in parameter. With the raster on, the totals from
        /// Massenbilanz are replaced by per-cell sums, e.g. cells with fill 2.0 and 3.5 give
        /// summeAuftrag 5.5. It then draws cut and fill from dgm2's DG3 and, when the raster is
        /// drawn, adds grid lines, cell numbers and per-cell values. Only a failed Massenbilanz
        /// returns false.
        /// </summary>
        private bool CalculateVolumes(
            CL_melbeVik dgm1,
            CL_melbeVik dgm2,
            CL_melbeVik_Parameter_Massen parameter,
            string exLayer,
            string emLayer,
            string gridLayer,
            out double summeAuftrag,
            out double summeAbtrag,
            out double grundflaecheAuftrag,
            out double grundflaecheAbtrag,
            out double oberflaecheAuftrag1,
            out double oberflaecheAbtrag1,
            out double oberflaecheAuftrag2,
            out double oberflaecheAbtrag2)
        {
            CL_melbeVik_AufAbtragRaster aufAbtragRaster = null;

            if (!dgm1.Massenbilanz(
                    dgm2, 
                    parameter, 
                    ref aufAbtragRaster, 
                    out summeAuftrag, 
                    out summeAbtrag, 
                    out grundflaecheAuftrag, 
                    out grundflaecheAbtrag, 
                    out oberflaecheAuftrag1, 
                    out oberflaecheAbtrag1, 
                    out oberflaecheAuftrag2, 
                    out oberflaecheAbtrag2))
            {
                return false;
            }

            if (parameter.m_bMitRaster)
            {
                summeAuftrag = 0.0;
                summeAbtrag = 0.0;
                for (int iy = 0; iy < parameter.m_clGridNet.Count_HY; iy++)
                {
                    for (int ix = 0; ix < parameter.m_clGridNet.Count_RX; ix++)
                    {
                        summeAuftrag += aufAbtragRaster.Auftrag(ix, iy);
                        summeAbtrag += aufAbtragRaster.Abtrag(ix, iy);
                    }
                }
            }

            if (parameter.m_bDrawAufAbtrag)
            {
                IDGMWrapper dgmWrapper = new DGMWrapper(_vdDocument, _tempDir);
                if (dgmWrapper.LoadDG3(dgm2.FileName_Pkt))
                {
                    dgmWrapper.DrawDG3(exLayer, emLayer);
                }

                if (!parameter.m_bCreateDG3 && System.IO.File.Exists(dgmWrapper.MelbeVik.FileName_Dg3))
                    System.IO.File.Delete(dgmWrapper.MelbeVik.FileName_Dg3);
            }

            if (parameter.m_bMitRaster && parameter.m_bDrawRaster)
            {
                // Grid lines and cell numbers go to the grid layer, tagged with the two ids as
                // XData.
                DrawFlatGridNet(dgm1.BaseName, parameter.m_clGridNet, 9041, 9042, parameter.m_dTextHoehe, gridLayer);

                aldenor.GEO.Point3D P1 = parameter.m_clGridNet.PunktKoordinaten(0, 0);
                aldenor.GEO.Point3D P2 = parameter.m_clGridNet.PunktKoordinaten(1, 0);

                // Grid rotation comes from the first edge along RX, e.g. P1 (0,0) and P2 (10,10)
                // give π/4, so the labels follow a rotated grid.
                double dWinkel = Math.Atan2(P2.Y - P1.Y, P2.X - P1.X);

                System.Drawing.Color auftragMeshColor = System.Drawing.Color.Green;
                System.Drawing.Color abtragMeshColor = System.Drawing.Color.Red;
                if (_vdDocument.RenderMode == vdRender.Mode.Render && parameter.m_bDrawAufAbtrag)
                {
                    auftragMeshColor = System.Drawing.Color.DarkGreen;
                    abtragMeshColor = System.Drawing.Color.DarkRed;
                }

                for (int iy = 0; iy < parameter.m_clGridNet.Count_HY; iy++)
                {
                    for (int ix = 0; ix < parameter.m_clGridNet.Count_RX; ix++)
                    {
                        aldenor.GEO.Point3D P2a = parameter.m_clGridNet.PunktKoordinaten(ix, iy + 1);
                        aldenor.GEO.Point3D P1a = parameter.m_clGridNet.PunktKoordinaten(ix, iy);

                        Double dDeltaX2;
                        Double dDeltaY2;

                        // Moves each label half a text height into the cell. For an unrotated grid
                        // with Step_HY 10 and text height 0.5, P2a − P1a is (0,10), so dDeltaX2 is
                        // 0 and dDeltaY2 is 0.25. The fill label then sits 0.25 below the upper
                        // corner and the cut label 0.25 above the lower corner.
                        dDeltaX2 = (P2a.X - P1a.X) / parameter.m_clGridNet.Step_RX * parameter.m_dTextHoehe / 2.0;
                        dDeltaY2 = (P2a.Y - P1a.Y) / parameter.m_clGridNet.Step_HY * parameter.m_dTextHoehe / 2.0;

                        P2a.X -= dDeltaX2;
                        P2a.Y -= dDeltaY2;
                        P1a.X += dDeltaX2;
                        P1a.Y += dDeltaY2;

                        // Values are rounded to three decimals, and a value that rounds to 0 gets
                        // no label, e.g. 0.0004 becomes 0.000 and is skipped.
                        double dAuftragZeichnen = Math.Round(aufAbtragRaster.Auftrag(ix, iy), 3);
                        double dAbtragZeichnen = Math.Round(aufAbtragRaster.Abtrag(ix, iy), 3);

                        if (dAuftragZeichnen != 0.0)
                        {
                            // Invariant culture keeps a decimal point whatever the system locale;
                            // the leading space pads the label.
                            var str = string.Format(System.Globalization.CultureInfo.InvariantCulture, " {0:F3}", dAuftragZeichnen);
                            VdTools.CreateMText(_vdDocument, P2a, str, ETextAusrichtung.OLINKS, parameter.m_dTextHoehe, dWinkel, "", gridLayer, auftragMeshColor, new XData("GETEC_DGM_AACHEN_VDRAW", dgm1.BaseName, 9042));
                        }
                        if (dAbtragZeichnen != 0.0)
                        {
                            var str = string.Format(System.Globalization.CultureInfo.InvariantCulture, " {0:F3}", dAbtragZeichnen);
                            VdTools.CreateMText(_vdDocument, P1a, str, ETextAusrichtung.ULINKS, parameter.m_dTextHoehe, dWinkel, "", gridLayer, abtragMeshColor, new XData("GETEC_DGM_AACHEN_VDRAW", dgm1.BaseName, 9042));
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Draws Count_HY + 1 lines along RX and Count_RX + 1 lines along HY, e.g. 3 × 2 cells give
        /// 3 + 4 = 7 polylines. With a positive textHeight, each cell also gets its 1-based "ix/iy"
        /// number at its centre, rotated with the grid. XData is attached only for ids above zero.
        /// </summary>
        private void DrawFlatGridNet(string baseName, aldenorGridNet gridNet, int gridId, int textId, double textHeight, string layer)
        {
            XData gridData = null;
            XData data = null;
            if (gridId > 0)
            {
                gridData = new XData("GETEC_DGM_AACHEN_VDRAW", baseName, gridId);
            }

            for (int i = 0; i <= gridNet.Count_HY; i++)
            {
                VdTools.CreatePolyline3D(_vdDocument, gridNet.PunktKoordinaten(0, i), gridNet.PunktKoordinaten(gridNet.Count_RX, i), layer, 256, "ByLayer", 1, gridData);
            }
            for (int i = 0; i <= gridNet.Count_RX; i++)
            {
                VdTools.CreatePolyline3D(_vdDocument, gridNet.PunktKoordinaten(i, 0), gridNet.PunktKoordinaten(i, gridNet.Count_HY), layer, 256, "ByLayer", 1, gridData);
            }

            if (textHeight <= 0.0)
            {
                return;
            }

            var p1 = gridNet.PunktKoordinaten(0, 0);
            var p2 = gridNet.PunktKoordinaten(1, 0);
            double winkel = Math.Atan2(p2.Y - p1.Y, p2.X - p1.X);

            if (textId > 0)
            {
                data = new XData("GETEC_DGM_AACHEN_VDRAW", baseName, textId);
            }

            for (int iy = 0; iy < gridNet.Count_HY; iy++)
            {
                for (int ix = 0; ix < gridNet.Count_RX; ix++)
                {
                    Point3D P1 = gridNet.PunktKoordinaten(ix, iy);
                    Point3D P2 = gridNet.PunktKoordinaten(ix + 1, iy + 1);
                    // The cell centre is the midpoint of opposite corners, e.g. (0,0) and (10,10)
                    // give (5,5) for label "1/1".
                    P1.X = (P1.X + P2.X) * 0.5;
                    P1.Y = (P1.Y + P2.Y) * 0.5;
                    var str = string.Format("{0}/{1}", ix + 1, iy + 1);
                    VdTools.CreateMText(_vdDocument, P1, str, ETextAusrichtung.ZENTRIERT, textHeight, winkel, "", layer, 6, data);
                }
            }
        }
    }
}
