/*
 * Connects the CL_melbeVik engine in _melbeVik with a VectorDraw document: surfaces are
 * triangulated from selected figures, read from files or rebuilt from tagged drawing entities,
 * edited interactively, and drawn back as polyfaces, polylines, blocks, faces and contour texts.
 * Each drawn entity gets XData with the DGM tag, the DGM name and a numeric id, and the search,
 * load and delete routines find it again by these. _dgmInfo holds name, layers and display
 * switches and is replaced by every loader, so later calls act on the last DGM loaded. Redrawing
 * runs DropDgmInDwg, then DrawDGM.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using aldenor.DGM;
using aldenor.GEO;
using aldenor.TG;
using MideZo.Data;
using MideZo.Interfaces;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

namespace MideZo.Utilities;

/// <summary>
/// One instance serves one document; loading another DGM clears and refills the same engine, so the
/// engine state of the DGM held before is lost.
/// </summary>
public class DGMWrapper : IDGMWrapper
{
    private readonly vdDocument _vdDocument;
    private readonly string _tempDir;
    /// <summary>
    /// The engine holds the points (Punkte), triangles (Dreiecke), Bruchkanten and Rand; it is
    /// created once here and reused by every load, so Clear or a loader must run before new data
    /// goes in.
    /// </summary>
    private readonly CL_melbeVik _melbeVik;
    /// <summary>
    /// These three lists sort the figures of CreateAndSaveDGM; AddEntityToList keeps a figure in at
    /// most one of them, and the latest classification wins.
    /// </summary>
    private readonly List<vdFigure> _borderEdgeList;
    private readonly List<vdFigure> _breakingEdgeList;
    private readonly List<vdFigure> _otherEdgeList;
    /// <summary>
    /// Replaced, not merged, by LoadFromDrawing, LoadFromFile, LoadPolyface, Load3DPolyface,
    /// CreateAndSaveDGM and CreateLoadedDgm.
    /// </summary>
    private DgmInfo _dgmInfo;
    /// <summary>
    /// Lower-case extension, dot included, of the last file given to LoadFromFile; CreateLoadedDgm
    /// reads it to choose between grid drawing and normal drawing.
    /// </summary>
    private string _extension;
    private string _FilePath;

    /// <summary>
    /// tempDir holds the .koo file of CreateAndSaveDGM and is the folder for the FileName_Pkt of
    /// DGMs loaded from the drawing or copied vertically.
    /// </summary>
    public DGMWrapper(vdDocument vdDocument, string tempDir)
    {
        _vdDocument = vdDocument;
        _tempDir = tempDir;
        _dgmInfo = new DgmInfo();
        _melbeVik = new CL_melbeVik(new CL_melbeVik_App
        {
                m_dPktFangRadius = 0.001,
        });
        _borderEdgeList = new List<vdFigure>();
        _breakingEdgeList = new List<vdFigure>();
        _otherEdgeList = new List<vdFigure>();
    }

    /// <summary>
    /// Names returned by VdTools.FindPolyfaces for the last .dxf read by LoadFromFile; only the
    /// first is loaded, and LoadPolyface compares such a name with entity layer names.
    /// </summary>
    public List<string> FoundPolyfaces { get; } = new();

    public string Name => _dgmInfo.Name;

    public DgmInfo Info => _dgmInfo;

    /// <summary>
    /// MaxHeight and MinHeight read the engine's current extremes, so they change with every load,
    /// offset or edit.
    /// </summary>
    public double MaxHeight => _melbeVik.Z_max;

    public double MinHeight => _melbeVik.Z_min;

    /// <summary>
    /// LoadFromDrawing takes this layer name from entities with id 9020, PrepareContourLayerName
    /// asks _dgmInfo to fill it, and DeleteContourLines empties it.
    /// </summary>
    public bool HasContourlines => !string.IsNullOrEmpty(_dgmInfo.Layers.ContourLines);

    /// <summary>
    /// Set from the mesh polyface's box in LoadFromDrawing and from the engine's R, H and Z
    /// extremes in LoadFromFile; the other paths leave it unchanged.
    /// </summary>
    public Box BoundingBox { get; private set; }

    public CL_melbeVik MelbeVik => _melbeVik;

    public string FilePath
    {
        get
        {
            return _FilePath;
        }
        set
        {
            _FilePath = value;
        }
    }

    /// <summary>
    /// Builds a new DGM from dgmInfo.Selection: figures are sorted into the three lists, written as
    /// a .koo file into the temp folder, triangulated, saved into saveDir and drawn only if
    /// triangulation succeeded.
    /// </summary>
    public void CreateAndSaveDGM(DgmInfo dgmInfo, string saveDir)
    {
        _dgmInfo = dgmInfo;
        _dgmInfo.SetDefaultLayers();
        for (var i = 0; i < _dgmInfo.Selection.Count; i++)
        {
            var figure = _dgmInfo.Selection[i];
            // The border figure is skipped here and added once after the loop, so it ends up only
            // in the border list even when it is also linear.
            if (figure.Handle == _dgmInfo.BorderEdge?.Handle)
            {
                continue;
            }

            // A figure can pass several of these tests; since AddEntityToList moves it, the last
            // matching test decides its list, e.g. a linear figure that is also a point object
            // ends up in the other list.
            if (Specifications.Instance.LinearObjects.IsSatisfied(figure))
            {
                AddEntityToList(figure, ESelectionType.BreakingEdge);
            }

            // Block references count only when IsPointSymbol matches them against the engine's
            // m_csDGMMatchPS setting with surrounding spaces trimmed.
            if (Specifications.Instance.BlockRefObjects.IsSatisfied(figure) && VdTools.IsPointSymbol(_vdDocument, figure.Handle, _melbeVik.Application.m_csDGMMatchPS.Trim()))
            {
                AddEntityToList(figure, ESelectionType.OtherEdge);
            }

            if (Specifications.Instance.PointObjects.IsSatisfied(figure))
            {
                AddEntityToList(figure, ESelectionType.OtherEdge);
            }
        }

        // With a null handle on the border figure no border entry is made.
        if (_dgmInfo.BorderEdge?.Handle != null)
        {
            AddEntityToList(_dgmInfo.BorderEdge, ESelectionType.BorderEdge);
        }

        // Order matters: SaveSelectedEntities writes the .koo file and clears the engine, and
        // Triangulate then starts from that cleared engine.
        SaveSelectedEntities();
        var success = Triangulate(saveDir);
        if (success)
        {
            Draw();
        }
    }

    /// <summary>
    /// Returns one DgmVisibility per DGM name that has a mesh entity (id 9010 or 9011) in the
    /// drawing; any exception during filtering or reading gives an empty list instead of a partial
    /// one.
    /// </summary>
    public List<DgmVisibility> FindDGMsInDrawing()
    {
        var result = new List<DgmVisibility>();
        // A temporary named selection is used and unregistered again below, so repeated calls
        // leave no selection sets in the document.
        var selection = _vdDocument.Selections.Add("SelectDGMs");
        var filter = new vdFilterObject();
        filter.XProperties.AddItem("GETEC_DGM_AACHEN_VDRAW");

        try
        {
            selection.FilterSelect(filter);
            result = GetDgmsOfSelectionSet(selection);
        }
        catch
        {
            result.Clear();
        }

        selection.RemoveAll();
        _vdDocument.Selections.RemoveItem(selection);

        return result;
    }

    /// <summary>
    /// Compares names exactly and case-sensitively with FindDGMsInDrawing, so a DGM without a mesh
    /// entity is not found.
    /// </summary>
    public bool CheckIfDgmExists(string name)
    {
        return FindDGMsInDrawing().Any(x => x.Name == name);
    }

    /// <summary>
    /// Tries each DGM whose layer is editable, in the order FindDGMsInDrawing lists them, and stops
    /// at the first one that covers the point; height is written only on success.
    /// </summary>
    public bool FindInterpolationHeightOnAllDGMsForPoint(gPoint point, ref double height)
    {
        var dgms = FindDGMsInDrawing();
        foreach (var dgm in dgms)
        {
            if (!dgm.Visibility)
            {
                continue;
            }

            // Loading replaces the wrapper's current DGM, so after this method the wrapper holds
            // the last DGM tried, not the one it held before.
            LoadFromDrawing(dgm.Name);
            // Required ref argument of InterpolPktHoehe; its value is not used afterwards.
            var dummy = 0;
            var p = VdTools.NewPoint3D(point);
            // On success the height is read back from the Z of the copy p; the caller's point
            // object is not changed here.
            if (_melbeVik.InterpolPktHoehe(p, ref dummy))
            {
                height = p.Z;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Rebuilds engine and _dgmInfo from the entities tagged with this name: first each 9010 mesh
    /// polyface becomes points and triangles, then border, Bruchkanten, point blocks and contour
    /// entities set polygons, layer names and show flags. Returns false when nothing is tagged or a
    /// mesh fails to convert.
    /// </summary>
    public bool LoadFromDrawing(string name)
    {
        _dgmInfo = new DgmInfo();
        // The lock method is switched to EnableAddToSelections for the selection below; the
        // finally block puts the previous value back.
        var prevLockLayerMethod = _vdDocument.LockLayerMethod;
        _vdDocument.LockLayerMethod = vdDocument.LockLayerMethodEnum.EnableAddToSelections;
        var selection = SelectAllEntitiesInDrawing(name);

        // With an empty name SelectAllEntitiesInDrawing keeps the elements of every DGM, so Count
        // is 0 only when no accepted tagged entity exists.
        if (selection.Count == 0)
        {
            return false;
        }

        // Clear runs on the fresh, empty DgmInfo, so every delete and show flag it sets starts out
        // false until the entities below switch them on.
        Clear();

        int i;
        vdFigure primary;
        vdXProperties xdata;
        CL_melbeVik_POLYGON polygon = null;
        try
        {
            vdPolyface polyface;

            // Erst das Netz laden, dann die anderen Elemente hinzufügen
            for (i = selection.Count - 1; i >= 0; i--)
            {
                primary = selection[i];
                xdata = primary.XProperties;

                // No name test is needed here because the selection already holds only this DGM's
                // elements.
                if (primary.Deleted || xdata == null || !IsDGM(primary, 9010))
                {
                    continue;
                }

                // ConvertPolyface clears the engine's point list first, so with several meshes
                // under one name the last one converted is the one kept.
                polyface = (vdPolyface) selection[i];
                if (ConvertPolyface(polyface) != DGM_Result.R_OKAY)
                {
                    return false;
                }

                // Removing at i is fine in this backward loop; the converted mesh is then not seen
                // again by the second loop.
                selection.RemoveAt(i);
                // m_bDelLayerNetz makes a later DropDgmInDwg remove the 9010 and 9011 entities
                // from the main layer before redrawing.
                _melbeVik.Application.m_bDelLayerNetz = true;
                _melbeVik.Application.m_bShowNetz = true;

                BoundingBox = new Box(polyface.BoundingBox);
            }

            // This overrides the path ConvertPolyface set from the layer name; with no name, a
            // non-empty FileName_Pkt is replaced by TempDGM in the temp folder and an empty one
            // stays empty.
            if (!string.IsNullOrEmpty(name))
            {
                _melbeVik.FileName_Pkt = Path.Combine(_tempDir, name);
            }
            else if (!string.IsNullOrEmpty(_melbeVik.FileName_Pkt))
            {
                _melbeVik.FileName_Pkt = Path.Combine(_tempDir, "TempDGM");
            }

            // Second pass over the non-mesh entities; each entity matches at most one id, and the
            // last entity of a kind decides the stored layer name.
            for (i = 0; i < selection.Count; i++)
            {
                primary = selection[i];
                xdata = primary.XProperties;

                if (primary.Deleted || xdata == null)
                {
                    continue;
                }

                // 9013 entities go through ConvertToRnd; the layer name is recorded, and the
                // border delete and show flags are set when that name is non-empty.
                if (IsDGM(primary, 9013, name))
                {
                    _melbeVik.ConvertToRnd(VdTools.GetPolyLine3DFromEntity(primary, true), ref polygon);
                    _dgmInfo.Layers.BorderEdge = primary.Layer.Name;
                    _dgmInfo.ShowBorderEdge = !string.IsNullOrEmpty(_dgmInfo.Layers.BorderEdge);
                    _melbeVik.Application.m_bDelLayerRnd = !string.IsNullOrEmpty(_dgmInfo.Layers.BorderEdge);
                    _melbeVik.Application.m_bShowMitRnd = _melbeVik.Application.m_bDelLayerRnd;
                }

                // 9016 and 9012 entities both go through ConvertToBrk and share the breaking-edge
                // layer and flags; they differ only in the last argument, true here and false for
                // 9012.
                if (IsDGM(primary, 9016, name)) // Bruchkante oder Rand
                {
                    _melbeVik.ConvertToBrk(VdTools.GetPolyLine3DFromEntity(primary, true), ref polygon, true);
                    _dgmInfo.Layers.BreakingEdge = primary.Layer.Name;
                    _dgmInfo.ShowBreakingEdge = !string.IsNullOrEmpty(_dgmInfo.Layers.BreakingEdge);
                    _melbeVik.Application.m_bDelLayerBrk = !string.IsNullOrEmpty(_dgmInfo.Layers.BreakingEdge);
                    _melbeVik.Application.m_bShowMitBrk = _melbeVik.Application.m_bDelLayerBrk;
                }

                if (IsDGM(primary, 9012, name))
                {
                    _melbeVik.ConvertToBrk(VdTools.GetPolyLine3DFromEntity(primary, true), ref polygon, false);
                    _dgmInfo.Layers.BreakingEdge = primary.Layer.Name;
                    _dgmInfo.ShowBreakingEdge = !string.IsNullOrEmpty(_dgmInfo.Layers.BreakingEdge);
                    _melbeVik.Application.m_bDelLayerBrk = !string.IsNullOrEmpty(_dgmInfo.Layers.BreakingEdge);
                    _melbeVik.Application.m_bShowMitBrk = _melbeVik.Application.m_bDelLayerBrk;
                }

                // For 9014 point blocks the layer, block name and X scale are recorded, so
                // DrawPoints can insert the same block at the same scale later.
                if (IsDGM(primary, 9014, name))
                {
                    _dgmInfo.Layers.Points = primary.Layer.Name;
                    _dgmInfo.PointPath = ((vdInsert) primary).Block.Name;
                    _dgmInfo.ScaleFactor = ((vdInsert) primary).Xscale;
                    _dgmInfo.ShowPoints = !string.IsNullOrEmpty(_dgmInfo.Layers.Points);
                    _melbeVik.Application.m_bDelLayerPkt = !string.IsNullOrEmpty(_dgmInfo.Layers.Points);
                    _melbeVik.Application.m_bShowMitPunkten = _melbeVik.Application.m_bDelLayerPkt;
                }

                if (IsDGM(primary, 9020, name))
                {
                    _dgmInfo.Layers.ContourLines = primary.Layer.Name;
                }
            }
        }
        finally
        {
            // Runs on every exit, including the early false return after a failed mesh conversion,
            // so the selection is emptied and unregistered and the lock method restored.
            selection.RemoveAll();
            _vdDocument.LockLayerMethod = prevLockLayerMethod;
            _vdDocument.Selections.RemoveItem(selection);
        }

        return true;
    }

    /// <summary>
    /// Loads a DGM file into the engine by lower-case extension; unknown extensions leave success
    /// false. In every case _dgmInfo is then reset to the file name without extension and
    /// BoundingBox taken from the engine's extremes, even after a failed load.
    /// </summary>
    public bool LoadFromFile(string filePath)
    {
        var success = false;
        _extension = Path.GetExtension(filePath).ToLower();

        switch (_extension)
        {
            case ".dg1":
                // .dg1 and .dg4x are read through FileName_Pkt, so it is set before the load call.
                _melbeVik.FileName_Pkt = filePath;
                success = _melbeVik.LoadKomplett(false);
                break;

            case ".dg4x":
                _melbeVik.FileName_Pkt = filePath;
                success = _melbeVik.Load_Dg4xFile();
                break;

            // The DXF is opened in a separate document component, so the user's document is not
            // touched; only the mesh found there is copied into the engine.
            case ".dxf":
                {
                    var doc = new vdDocumentComponent(new Container());

                    if (doc.Document.Open(filePath))
                    {
                        var foundPolyfaces = VdTools.FindPolyfaces(doc.Document);
                        if (foundPolyfaces.Count > 0)
                        {
                            FoundPolyfaces.Clear();
                            FoundPolyfaces.AddRange(foundPolyfaces);
                            // The first name is tried as the layer of polyfaces and, if that does
                            // not load, as the layer of 3D faces.
                            success = LoadPolyface(foundPolyfaces[0], doc.Document);

                            if (!success)
                            {
                                success = Load3DPolyface(foundPolyfaces[0], doc.Document);
                            }

                            if (success)
                            {
                                // Only after a successful DXF load does FileName_Pkt point at the
                                // .dxf file.
                                _melbeVik.FileName_Pkt = filePath;
                            }
                        }
                    }

                    break;
                }

            case ".xml":
                success = _melbeVik.Load_LandXML(filePath, 0);
                break;

            case ".reb":
                success = _melbeVik.Load_REBfile(filePath, string.Empty, string.Empty);
                break;
        }

        // This overwrites the name ConvertPolyface took from the layer, so a DGM loaded here is
        // named after the file, e.g. Site.dxf gives "Site".
        _dgmInfo = new DgmInfo
        {
                Name = Path.GetFileNameWithoutExtension(filePath)
        };

        // The R values are used as x and the H values as y of the box corners.
        BoundingBox = new Box(new gPoint(_melbeVik.R_min, _melbeVik.H_min, _melbeVik.Z_min),
            new gPoint(_melbeVik.R_max, _melbeVik.H_max, _melbeVik.Z_max));

        return success;
    }

    /// <summary>
    /// Loads the named layer from a DXF file like the .dxf case of LoadFromFile, but leaves
    /// FoundPolyfaces, FileName_Pkt and BoundingBox unchanged, and _dgmInfo keeps the name derived
    /// from the layer.
    /// </summary>
    public bool LoadPolyfaceFromDxfFile(string filePath, string name)
    {
        var success = false;

        var doc = new vdDocumentComponent(new Container());
        if (doc.Document.Open(filePath))
        {
            success = LoadPolyface(name, doc.Document);
            if (!success)
            {
                success = Load3DPolyface(name, doc.Document);
            }
        }

        return success;
    }

    /// <summary>
    /// Draws a DGM read by LoadFromFile with the given display settings; it relies on _extension
    /// from that call, so LoadFromFile must come first.
    /// </summary>
    public void CreateLoadedDgm(DgmInfo dgmInfo)
    {
        _dgmInfo = dgmInfo;
        _dgmInfo.SetDefaultLayers();

        if (_extension == ".dg4x")
        {
            // For .dg4x the grid net is drawn as a quad polyface on the main layer, and only
            // afterwards is DynDGM_ConvertDg4xToDg1 run, so the drawing shows the grid.
            _dgmInfo.Layers.SetDynDGMLayer();
            DrawGridNet(_melbeVik.DynDgmGrid, _dgmInfo.Layers.Main, true);
            _melbeVik.DynDGM_ConvertDg4xToDg1();
        }
        else
        {
            Draw();
        }
    }

    /// <summary>
    /// Picks the writer by the target's lower-case extension; .dg4x and any other extension return
    /// false, and version is used only for DXF.
    /// </summary>
    public bool ExportToFile(string path, string version)
    {
        switch (Path.GetExtension(path).ToLower())
        {
            // SaveDgmToFile writes to FileName_Pkt, so setting it here also changes the path later
            // saves use.
            case ".dg1":
                _melbeVik.FileName_Pkt = path;
                return _melbeVik.SaveDgmToFile() == DGM_Result.R_OKAY;

            case ".xml":
                return _melbeVik.ExportToLandXML(path);

            case ".reb":
                return _melbeVik.ExportToREBfile(path);

            case ".dxf":
                return ExportToDxf(path, version);
        }

        return false;
    }

    /// <summary>
    /// Collects the entities of the DGM's layers through AddDgmToSelection, merges them into a new
    /// document and saves that with the requested version; the lock method and selection are
    /// restored afterwards.
    /// </summary>
    private bool ExportToDxf(string path, string version)
    {
        var temp = new vdDocumentComponent(new Container());
        var prevLockLayerMethod = _vdDocument.LockLayerMethod;
        _vdDocument.LockLayerMethod = vdDocument.LockLayerMethodEnum.EnableAddToSelections;
        var selection = _vdDocument.Selections.Add("tmpDGM");
        // RemoveAll makes sure the set starts empty before AddDgmToSelection fills it.
        selection.RemoveAll();
        AddDgmToSelection(ref selection);

        // The file is written only when MergeSelection reports success, and that result is
        // returned.
        var success = temp.Document.MergeSelection(selection);
        if (success)
        {
            VdTools.SaveDocument(temp.Document, path, version);
        }

        _vdDocument.LockLayerMethod = prevLockLayerMethod;
        _vdDocument.Selections.RemoveItem(selection);
        return success;
    }

    /// <summary>
    /// Freezes or thaws each of the five DGM layers that has a name; empty names are skipped, so a
    /// DGM without points or contour lines needs no special case.
    /// </summary>
    public void FreezeAllLayers(bool on)
    {
        if (!string.IsNullOrEmpty(_dgmInfo.Layers.Main))
        {
            VdTools.FreezeLayer(_dgmInfo.Layers.Main, _vdDocument, on);
        }

        if (!string.IsNullOrEmpty(_dgmInfo.Layers.BreakingEdge))
        {
            VdTools.FreezeLayer(_dgmInfo.Layers.BreakingEdge, _vdDocument, on);
        }

        if (!string.IsNullOrEmpty(_dgmInfo.Layers.BorderEdge))
        {
            VdTools.FreezeLayer(_dgmInfo.Layers.BorderEdge, _vdDocument, on);
        }

        if (!string.IsNullOrEmpty(_dgmInfo.Layers.Points))
        {
            VdTools.FreezeLayer(_dgmInfo.Layers.Points, _vdDocument, on);
        }

        if (!string.IsNullOrEmpty(_dgmInfo.Layers.ContourLines))
        {
            VdTools.FreezeLayer(_dgmInfo.Layers.ContourLines, _vdDocument, on);
        }
    }

    /// <summary>
    /// Sets or clears the highlight on every entity of the main, border and breaking-edge layers;
    /// point and contour layers keep their state.
    /// </summary>
    public void HighlightDgm(bool on)
    {
        if (_dgmInfo == null)
        {
            return;
        }

        // Undo recording is switched off so toggling highlights adds no undo steps, and PopEnable
        // after the loop undoes that switch.
        _vdDocument.UndoHistory.PushEnable(false);
        foreach (vdLayer layer in _vdDocument.Layers)
        {
            if (layer.Name != _dgmInfo.Layers.Main && layer.Name != _dgmInfo.Layers.BorderEdge &&
                layer.Name != _dgmInfo.Layers.BreakingEdge)
            {
                continue;
            }

            foreach (vdFigure entity in layer.GetReferenceObjects())
            {
                entity.HighLight = on;
                entity.Invalidate();
            }
        }

        _vdDocument.UndoHistory.PopEnable();
    }

    /// <summary>
    /// Interactive triangle flipping, bracketed by SaveCurrentPlotParameter and
    /// RestoreSavedPlotParameter, so plot parameters changed during editing are put back
    /// afterwards.
    /// </summary>
    public bool ChangeTriangles(bool autoRedraw, bool noConfirmation, bool regenDGM, string prompt1, string prompt2,
        string prompt3)
    {
        _melbeVik.Application.SaveCurrentPlotParameter();
        if (regenDGM)
        {
            // With regenDGM the entities are redrawn first so editing starts from a current
            // drawing.
            GrDraw(CL_melbeVik_App.Defaults.EditColor, false, regenDGM);
        }

        var success = EditTriangles(autoRedraw, noConfirmation, regenDGM, prompt1, prompt2, prompt3);
        _melbeVik.Application.RestoreSavedPlotParameter();
        return success;
    }

    /// <summary>
    /// Same bracket as ChangeTriangles around DeleteTriangles; eDeleteTriangles selects picking by
    /// point, by line or both.
    /// </summary>
    public bool RemoveTriangles(bool autoRedraw, bool noConfirmation, bool regenDGM,
        EDeleteTriangles eDeleteTriangles, string prompt1, string prompt2, string prompt3)
    {
        _melbeVik.Application.SaveCurrentPlotParameter();
        if (regenDGM)
        {
            GrDraw(CL_melbeVik_App.Defaults.EditColor, false, regenDGM);
        }

        var success = DeleteTriangles(autoRedraw, noConfirmation, regenDGM, eDeleteTriangles, prompt1, prompt2, prompt3);
        _melbeVik.Application.RestoreSavedPlotParameter();
        return success;
    }

    /// <summary>
    /// Rebuilds the contour styles from the engine's height range and draws contour polylines for
    /// each height on the contour layer; old styles are cleared first, and the document is redrawn
    /// once at the end.
    /// </summary>
    public void CreateContourLines(Color color, double interval)
    {
        _melbeVik.Application.Contours.Clear();
        PrepareContourLayerName();
        InitContourStyles(color, interval);

        var type = _melbeVik.Application.Contours.ContourDefinitionType;
        switch (type)
        {
            case E_ContourDefType.eContourDefHeight:
                // Heights run from MinContour to MaxContour inclusive; rounding each step to six
                // decimals keeps repeated addition from drifting, as 0.1 + 0.2 would otherwise
                // give 0.30000000000000004 and could drop the last height.
                for (var actualHeight = _melbeVik.Application.Contours.MinContour;
                     actualHeight <= _melbeVik.Application.Contours.MaxContour;
                     actualHeight = Math.Round(actualHeight + _melbeVik.Application.Contours.Step, 6))
                {
                    // IsolinienBerechnen fills ContourLines for one height; DrawContourLines is
                    // called only when segments exist, and a false result ends this loop.
                    _melbeVik.IsolinienBerechnen(actualHeight);
                    if (_melbeVik.ContourLines.Count != 0 &&
                        !DrawContourLines(actualHeight, _melbeVik.Application.Contours))
                    {
                        break;
                    }
                }

                break;

            // Here each height comes from the Step of a style in list order instead of a fixed
            // interval.
            case E_ContourDefType.eContourDef_IsoListeManuell:
            case E_ContourDefType.eContourDef_PetaStep:
             {
                 for (var i = 0; i < _melbeVik.Application.Contours.Count; i++)
                 {
                     var actualHeight = _melbeVik.Application.Contours[i]
                         .Step;

                     _melbeVik.IsolinienBerechnen(actualHeight);

                     if (_melbeVik.ContourLines.Count > 0 &&
                         !DrawContourLines(actualHeight, _melbeVik.Application.Contours))
                     {
                         break;
                     }

                     // For the manual list, and after the last style, nothing is interpolated;
                     // otherwise heights every Step2 are added between this style's height and the
                     // next, e.g. 100 and 101 with Step2 0.25 give 100.25, 100.5 and 100.75.
                     if (_melbeVik.Application.Contours.ContourDefinitionType ==
                         E_ContourDefType.eContourDef_IsoListeManuell ||
                         i == _melbeVik.Application.Contours.Count - 1)
                     {
                         continue;
                     }

                     for (var interpolationHeight = Math
                              .Round(
                                  actualHeight + _melbeVik.Application.Contours[i].Step2, 6);
                          interpolationHeight <
                          _melbeVik.Application.Contours[i + 1].Step;
                          interpolationHeight = Math.Round(
                              interpolationHeight +
                              _melbeVik.Application.Contours[i].Step2, 6))
                     {
                         _melbeVik.IsolinienBerechnen(interpolationHeight);
                         if (_melbeVik.ContourLines.Count != 0 &&
                             !DrawContourLines(interpolationHeight,
                                 _melbeVik.Application.Contours))
                         {
                             break;
                         }
                     }
                 }

                break;
             }
        }

        _vdDocument.Redraw(true);
    }

    /// <summary>
    /// Deletes the whole contour layer and forgets its name, so HasContourlines turns false;
    /// nothing happens when no layer is recorded.
    /// </summary>
    public void DeleteContourLines()
    {
        if (!HasContourlines)
        {
            return;
        }

        VdTools.DeleteLayer(_dgmInfo.Layers.ContourLines, _vdDocument);
        _dgmInfo.Layers.ContourLines = string.Empty;
    }

    /// <summary>
    /// Shifts all engine heights and the gradient colour bands by the same amount, removes the old
    /// entities and draws the DGM again.
    /// </summary>
    public void Offset(double verticalOffset)
    {
        _melbeVik.Translation_Z(verticalOffset);
        _dgmInfo.MoveGradientLayers(verticalOffset);
        DropDgmInDwg();
        DrawDGM();
    }

    /// <summary>
    /// Makes a shifted copy: name, temp file path and default layers change before the shift, and
    /// no DropDgmInDwg runs, so the original entities stay in the drawing beside the new ones.
    /// </summary>
    public void CopyVertically(string dgmName, double verticalOffset)
    {
        _melbeVik.FileName_Pkt = Path.Combine(_tempDir, dgmName);
        _dgmInfo.Name = dgmName;
        _dgmInfo.SetDefaultLayers();
        _melbeVik.Translation_Z(verticalOffset);
        _dgmInfo.MoveGradientLayers(verticalOffset);
        DrawDGM();
    }

    /// <summary>
    /// Computes a slope from a polyline with CL_melbeVik_Boeschung and draws it on
    /// parameter.m_csLayer; returns the handle of the drawn bruchkante polyline, or null when the
    /// computation fails or the bruchkante has fewer than two points.
    /// </summary>
    public vdHandle CreateBoeschungFromPolyline(PolyLine3D polyline, CL_melbeVik_BoeschParameter parameter)
    {
        List<Line3D> boeschungen = default;
        PolyLine3D bruchkante = null;
        if (!CL_melbeVik_Boeschung.Create_BoeschungFromPoly(_melbeVik, polyline, parameter, ref bruchkante, ref boeschungen))
        {
            return null;
        }

        // The layer colour is set only when AddNewLayer returns true; otherwise the layer's colour
        // is left as it is.
        if (VdTools.AddNewLayer(parameter.m_csLayer, _vdDocument))
        {
            vdLayer klasse = _vdDocument.Layers.FindName(parameter.m_csLayer);
            klasse.PenColor = VdTools.ColorIndexToVdColor(_vdDocument, parameter.m_nFarbe);
        }

        if (parameter.m_bPlotHilfslinien)
        {
            //hilfslinien zeichnen
            for (var k = 0; k < boeschungen.Count; k++)
            {
                // Lines flagged bUndef are skipped; each other line becomes a two-point polyline
                // with colour 256 and the "ByLayer" line type.
                if (!boeschungen[k].bUndef)
                {
                    VdTools.CreatePolyline3D(_vdDocument, boeschungen[k].Pkt0, boeschungen[k].Pkt1, parameter.m_csLayer, 256, "ByLayer", 1d, null);
                }
            }
        }

        if (parameter.m_bPlotPolygon)
        {
            // The outline is drawn only when asked for and only with at least two points.
            if (polyline.Count > 1)
            {
                //umring zeichnen
                VdTools.CreatePolyline3D(_vdDocument, polyline, parameter.m_csLayer, 256, "ByLayer", 1d, null);
            }
        }

        if (bruchkante.Count > 1)
        {
            //bruchkante immer zeichnen
            return VdTools.CreatePolyline3D(_vdDocument, bruchkante, parameter.m_csLayer, 256, "ByLayer", 1d, null);
        }

        return null;
    }

    /// <summary>
    /// Returns what InterpolPktHoehe returns for the point; the index it writes is discarded.
    /// </summary>
    public bool InterpolatePointHeight(Point3D point)
    {
        var ideintIndex = -1;
        return _melbeVik.InterpolPktHoehe(point, ref ideintIndex);
    }

    /// <summary>
    /// A point counts as inside when SucheDreieckFuerPkt returns an index of 0 or more.
    /// </summary>
    public bool PointWithinDGM(Point3D point)
    {
        return _melbeVik.SucheDreieckFuerPkt(point, 0) >= 0;
    }

    public bool PointBelowDGM(Point3D point)
    {
        return _melbeVik.PunktUnterhalbVomDGM(point, out _);
    }

    /// <summary>
    /// Samples the polyline, closed by repeating its first vertex, and returns one two-point
    /// Vertexes per run of consecutive samples inside the DGM; each run keeps only its first and
    /// last sample.
    /// </summary>
    public List<Vertexes> FindLinesWithinDGM(vdPolyline polyline, int step)
    {
        var lines = new List<Vertexes>();

        var linePoints = new Vertexes(polyline.VertexList);
        linePoints.Add(polyline.VertexList[0]);

        var pointsInDGM = new List<gPoint>();

        for (var i = 0; i < linePoints.Count - 1; i++)
        {
            var vertex = linePoints[i];
            var nextVertex = linePoints[i + 1];

            // Samples per segment are the rounded 3D length times step, e.g. a segment 10.4 long
            // with step 2 gives 10 × 2 = 20 samples one twentieth of the segment apart.
            var count = Convert.ToInt32(vertex.Distance3D(nextVertex)) * step;

            var vector = new Vector(vertex, nextVertex) / count;
            for (var j = 0; j < count; j++)
            {
                // Samples start at the segment's own vertex; the next vertex is tested separately
                // on the last sample below.
                var testVertex = vertex + j * vector;

                if (PointWithinDGM(VdTools.NewPoint3D(testVertex)))
                {
                    pointsInDGM.Add(testVertex);
                }
                else
                {
                    // A sample outside ends the current run, and runs of a single sample are
                    // dropped.
                    if (pointsInDGM.Count > 1)
                    {
                        // Minimum zwei Punkten in der Liste
                        var vertexes = new Vertexes();
                        vertexes.Add(pointsInDGM.First());
                        vertexes.Add(pointsInDGM.Last());

                        lines.Add(vertexes);
                    }

                    // Liste löschen für die nächsten Punkte
                    pointsInDGM.Clear();
                }

                // Prüfung ob der Punkt w auch im Dgm liegt
                if (j + 1 == count && PointWithinDGM(VdTools.NewPoint3D(nextVertex)))
                {
                    // The end vertex joins the run when inside, so a run can reach the segment end
                    // exactly.
                    pointsInDGM.Add(nextVertex);
                }
            }

            // Each segment closes its own run here, so a stretch inside the DGM across a corner
            // yields one piece per segment.
            if (pointsInDGM.Count > 1)
            {
                var vertexes = new Vertexes();
                vertexes.Add(pointsInDGM.First());
                vertexes.Add(pointsInDGM.Last());

                lines.Add(vertexes);
            }

            pointsInDGM.Clear();
        }

        return lines;
    }

    /// <summary>
    /// Inserts points into the existing triangulation: exact duplicates are skipped, points inside
    /// a triangle go in through PunktInclTriangHinzufuegen, and points outside every triangle are
    /// added with AddPunktAusserhalbVomRand unless IsPunktInOnDgmRand is true. Then the Rand is set
    /// again and the DGM redrawn.
    /// </summary>
    public void AddPoints(List<Point3D> points)
    {
        // Points closest to existing DGM points are handled first.
        var sortedPoints = SortPoints(points);

        var pktIndex = 0;
        var pointIndex = 0;
        foreach (var point in sortedPoints)
        {
            // A match with tolerance 0 skips the point.
            if (_melbeVik.Punkte.PunktExistiert(point, 0d, ref pktIndex))
            {
                continue;
            }

            var triangleIndex = _melbeVik.SucheDreieckFuerPkt(point, 0);
            if (triangleIndex < 0)
            {
                // Points on the border are skipped entirely; only points off the border are added
                // as outside points.
                if (!_melbeVik.IsPunktInOnDgmRand(point))
                {
                    _melbeVik.AddPunktAusserhalbVomRand(point, 0d);
                }

                continue;
            }

            _melbeVik.PunktInclTriangHinzufuegen(point, triangleIndex, ref pointIndex);
            // The Attribut of the newly inserted point is set to 0.
            _melbeVik.Punkte[pointIndex].Attribut = 0d;
        }

        _dgmInfo.SetDefaultLayers();
        _melbeVik.RandSetzen();
        Draw();
    }

    /// <summary>
    /// Returns the result of DelTriangsOutOfPolygon; nothing is redrawn here.
    /// </summary>
    public bool DeleteTrianglesOutOfPolygon(PolyLine3D polygon)
    {
        return _melbeVik.DelTriangsOutOfPolygon(polygon);
    }

    /// <summary>
    /// Loads a .dg3 file through LoadKomplett_DG3; _dgmInfo, BoundingBox and _extension keep their
    /// values.
    /// </summary>
    public bool LoadDG3(string filePath)
    {
        _melbeVik.FileName_Pkt = filePath;
        return _melbeVik.LoadKomplett_DG3(false);
    }

    /// <summary>
    /// Draws one 3D face per valid triangle with Attribut minus terrain height at each corner;
    /// negative DeltaVolumen_DG3 goes to exLayer in colour 0, positive to emLayer in colour 2, zero
    /// is skipped. volume1 to volume3 are passed by ref and not used afterwards.
    /// </summary>
    public void DrawDG3(string exLayer, string emLayer)
    {
        VdTools.AddNewLayer(exLayer, _vdDocument);
        VdTools.AddNewLayer(emLayer, _vdDocument);

        // Reference height, e.g. Z_max 123.4 and Attribute_max 125.6 give Math.Round(125.6) + 10 =
        // 136.
        var referencePoint = Math.Round(Math.Max(_melbeVik.Z_max, _melbeVik.Attribute_max), 0) + 10;
        double volume1 = 0, volume2 = 0, volume3 = 0;

        for (var i = 0; i < _melbeVik.Dreiecke.Count; i++)
        {
            // A first index of -1 marks a triangle to skip; other out-of-range indices are skipped
            // just below.
            if (_melbeVik.Dreiecke[i].m_lIndPkt1 == -1)
            {
                continue;
            }

            var indexP1 = _melbeVik.Dreiecke[i].m_lIndPkt1;
            var indexP2 = _melbeVik.Dreiecke[i].m_lIndPkt2;
            var indexP3 = _melbeVik.Dreiecke[i].m_lIndPkt3;

            if (indexP1 >= _melbeVik.Punkte.Count || indexP1 < 0
                                                || indexP2 >= _melbeVik.Punkte.Count || indexP2 < 0
                                                || indexP3 >= _melbeVik.Punkte.Count || indexP3 < 0)
            {
                continue;
            }

            var volume = _melbeVik.Dreiecke[i].DeltaVolumen_DG3(_melbeVik.Punkte, referencePoint, ref volume1, ref volume2, ref volume3);
            if (volume == 0)
            {
                continue;
            }

            var colorIndex = volume <= 0 ? 0 : 2;

            var point1 = VdTools.NewGPoint(_melbeVik.KoordWcs(indexP1));
            var point2 = VdTools.NewGPoint(_melbeVik.KoordWcs(indexP2));
            var point3 = VdTools.NewGPoint(_melbeVik.KoordWcs(indexP3));

            // Each corner's z becomes the difference Attribut − height, so the faces show
            // differences rather than terrain.
            point1.z = _melbeVik.Punkte[indexP1].Attribut - point1.z;
            point2.z = _melbeVik.Punkte[indexP2].Attribut - point2.z;
            point3.z = _melbeVik.Punkte[indexP3].Attribut - point3.z;

            // The fourth point repeats the third to make a triangular face; 50 is the default
            // blending.
            var face = new vd3DFace(_vdDocument, point1, point2, point3, point3)
            {
                    Layer = _vdDocument.Layers.FindName(volume <= 0 ? exLayer : emLayer),
                    PenColor =
                    {
                            ColorIndex = (short) colorIndex,
                            AlphaBlending = 50
                    }
            };

            // An engine alpha other than 255 replaces the default of 50 and switches on fast
            // transparency.
            if (_melbeVik.Application.m_sDgmAlphaBlending != byte.MaxValue)
            {
                face.PenColor.AlphaBlending = _melbeVik.Application.m_sDgmAlphaBlending;
                face.TransparencyMethod = vdFigure.TransparencyMethodEnum.transmethod_fast;
            }

            // Tagged with the engine's BaseName and id 9040; IstDGMElement does not accept 9040,
            // so SelectAllEntitiesInDrawing leaves these faces out.
            VdTools.AddXDataStandard(face, "GETEC_DGM_AACHEN_VDRAW", _melbeVik.BaseName, 9040);
            VdTools.AddToActiveLayoutEntities(_vdDocument, face);
        }
    }

    /// <summary>
    /// Adds the entities of every named DGM layer to the selection; does nothing when Layers is
    /// null.
    /// </summary>
    private void AddDgmToSelection(ref vdSelection selection)
    {
        if (_dgmInfo.Layers != null)
        {
            if (!string.IsNullOrEmpty(_dgmInfo.Layers.Main))
            {
                VdTools.AddLayerEntitiesToSelectionSet(_dgmInfo.Layers.Main, selection, _vdDocument);
            }

            if (!string.IsNullOrEmpty(_dgmInfo.Layers.BreakingEdge))
            {
                VdTools.AddLayerEntitiesToSelectionSet(_dgmInfo.Layers.BreakingEdge, selection, _vdDocument);
            }

            if (!string.IsNullOrEmpty(_dgmInfo.Layers.BorderEdge))
            {
                VdTools.AddLayerEntitiesToSelectionSet(_dgmInfo.Layers.BorderEdge, selection, _vdDocument);
            }

            if (!string.IsNullOrEmpty(_dgmInfo.Layers.Points))
            {
                VdTools.AddLayerEntitiesToSelectionSet(_dgmInfo.Layers.Points, selection, _vdDocument);
            }

            if (!string.IsNullOrEmpty(_dgmInfo.Layers.ContourLines))
            {
                VdTools.AddLayerEntitiesToSelectionSet(_dgmInfo.Layers.ContourLines, selection, _vdDocument);
            }
        }
    }

    /// <summary>
    /// Empties the engine and sets its delete and show flags from the current _dgmInfo layer names,
    /// with colour display always off; _dgmInfo must therefore be set before this call.
    /// </summary>
    private void Clear()
    {
        _melbeVik.Clear();
        _melbeVik.Application.m_bDelLayerBrk = !string.IsNullOrEmpty(_dgmInfo.Layers.BreakingEdge);
        _melbeVik.Application.m_bDelLayerRnd = !string.IsNullOrEmpty(_dgmInfo.Layers.BorderEdge);
        _melbeVik.Application.m_bDelLayerPkt = !string.IsNullOrEmpty(_dgmInfo.Layers.Points);
        _melbeVik.Application.m_bShowMitBrk = _melbeVik.Application.m_bDelLayerBrk;
        _melbeVik.Application.m_bShowMitRnd = _melbeVik.Application.m_bDelLayerRnd;
        _melbeVik.Application.m_bShowMitFarbe = false;
        _melbeVik.Application.m_bShowMitPunkten = _melbeVik.Application.m_bDelLayerPkt;
    }

    /// <summary>
    /// Puts the figure into the list for eSelType and removes it from the other two, so each figure
    /// is in at most one list and never twice in the same one.
    /// </summary>
    private void AddEntityToList(vdFigure figure, ESelectionType eSelType)
    {
        switch (eSelType)
        {
            case ESelectionType.BorderEdge:
                if (_breakingEdgeList.Contains(figure))
                {
                    _breakingEdgeList.Remove(figure);
                }

                if (_otherEdgeList.Contains(figure))
                {
                    _otherEdgeList.Remove(figure);
                }

                if (!_borderEdgeList.Contains(figure))
                {
                    _borderEdgeList.Add(figure);
                }

                break;

            case ESelectionType.BreakingEdge:
                if (_borderEdgeList.Contains(figure))
                {
                    _borderEdgeList.Remove(figure);
                }

                if (_otherEdgeList.Contains(figure))
                {
                    _otherEdgeList.Remove(figure);
                }

                if (!_breakingEdgeList.Contains(figure))
                {
                    _breakingEdgeList.Add(figure);
                }

                break;

            case ESelectionType.OtherEdge:
                if (_breakingEdgeList.Contains(figure))
                {
                    _breakingEdgeList.Remove(figure);
                }

                if (_borderEdgeList.Contains(figure))
                {
                    _borderEdgeList.Remove(figure);
                }

                if (!_otherEdgeList.Contains(figure))
                {
                    _otherEdgeList.Add(figure);
                }

                break;
        }
    }

    /// <summary>
    /// Feeds the three lists into the engine, writes its data with SaveKooBrkRnd to a .koo file
    /// named after the DGM in the temp folder, and empties the engine again.
    /// </summary>
    private void SaveSelectedEntities()
    {
        AddSelectedPoints();
        AddSelectedPolygons();
        // E.g. the name "Site" writes Site.koo in tempDir.
        _melbeVik.FileName_Pkt = Path.Combine(_tempDir, _dgmInfo.Name + ".koo");
        _melbeVik.SaveKooBrkRnd();
        _melbeVik.Clear();
    }

    /// <summary>
    /// Adds the other-list figures as engine points in two passes; a point is skipped when one
    /// already exists at exactly that spot, so the first pass lets numbered symbols claim their
    /// coordinates before unnumbered symbols, vdPoints and polyline vertices.
    /// </summary>
    private void AddSelectedPoints()
    {
        if (_otherEdgeList.Count == 0)
        {
            return;
        }

        aldenorPointAttr aldenorPointAttr;
        var punktIndex = -1;

        // First pass: only block references whose first attribute is a whole number.
        foreach (var figure in _otherEdgeList)
        {
            if (Specifications.Instance.BlockRefObjects.IsSatisfied(figure) &&
                GetSymbolsCoordPointNr((vdInsert)figure, out aldenorPointAttr)
                && aldenorPointAttr.m_csPunktnr != null &&
                !_melbeVik.Punkte.PunktExistiert(aldenorPointAttr.m_clPoint, 0, ref punktIndex))
            {
                _melbeVik.Punkte.AddNewPunkt(aldenorPointAttr.m_clPoint, aldenorPointAttr.m_csPunktnr, ref punktIndex);
            }
        }

        // Second pass: symbols without a number, vdPoint positions and the vertices of linear
        // figures.
        foreach (var figure in _otherEdgeList)
        {
            if (Specifications.Instance.BlockRefObjects.IsSatisfied(figure))
            {
                if (GetSymbolsCoordPointNr((vdInsert)figure, out aldenorPointAttr)
                    && aldenorPointAttr.m_csPunktnr == null
                    && !_melbeVik.Punkte.PunktExistiert(aldenorPointAttr.m_clPoint, 0, ref punktIndex))
                {
                    _melbeVik.Punkte.AddNewPunkt(aldenorPointAttr.m_clPoint, aldenorPointAttr.m_csPunktnr, ref punktIndex);
                }
            }
            else if (Specifications.Instance.PointObjects.IsSatisfied(figure))
            {
                if (GetVDrawPointPosition((vdPoint) figure, out var clPoint) &&
                    !_melbeVik.Punkte.PunktExistiert(clPoint, 0, ref punktIndex))
                {
                    _melbeVik.Punkte.AddNewPunkt(clPoint, null, ref punktIndex);
                }
            }
            else if (Specifications.Instance.LinearObjects.IsSatisfied(figure))
            {
                // Every vertex of a linear figure becomes an unnumbered point unless one exists at
                // that spot.
                var polyLines = VdTools.GetPolyLine3DFromEntity(figure, false);
                foreach (var point in polyLines)
                {
                    if (!_melbeVik.Punkte.PunktExistiert(point, 0, ref punktIndex))
                    {
                        _melbeVik.Punkte.AddNewPunkt(point, null, ref punktIndex);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Takes the insertion point and, when the first attribute parses as a whole decimal number,
    /// its integer text as point number; always returns true.
    /// </summary>
    private bool GetSymbolsCoordPointNr(vdInsert insert, out aldenorPointAttr aldenorPointAttr)
    {
        aldenorPointAttr = new aldenorPointAttr();

        aldenorPointAttr.m_clPoint.Set(insert.InsertionPoint.x, insert.InsertionPoint.y, insert.InsertionPoint.z);

        // Examples with "." as decimal separator: "12" and "12.0" give "12", while "12.5", "A7" or
        // no attribute leave m_csPunktnr null; parsing follows the current culture.
        if (insert.Attributes.Count > 0 && decimal.TryParse(insert.Attributes[0].ValueString, out var result) &&
            result % 1 == 0)
        {
            aldenorPointAttr.m_csPunktnr = ((int) result).ToString();
        }

        return true;
    }

    /// <summary>
    /// Copies the vdPoint's insertion point into a new Point3D; always returns true.
    /// </summary>
    private bool GetVDrawPointPosition(vdPoint vdPoint, out Point3D clPoint)
    {
        clPoint = new Point3D();
        clPoint.Set(vdPoint.InsertionPoint.x, vdPoint.InsertionPoint.y, vdPoint.InsertionPoint.z);
        return true;
    }

    /// <summary>
    /// Turns every linear breaking-edge figure into an eLinienpolygon Bruchkante, and the first
    /// border figure, if linear, into the Rand, forced closed; further border figures are ignored.
    /// </summary>
    private void AddSelectedPolygons()
    {
        if (_breakingEdgeList.Count == 0 && _borderEdgeList.Count == 0)
        {
            return;
        }

        foreach (var figure in _breakingEdgeList)
        {
            if (!Specifications.Instance.LinearObjects.IsSatisfied(figure))
            {
                continue;
            }

            var polyline = VdTools.GetPolyLine3DFromEntity(figure, false);
            // CheckClosed is applied before building the polygon, unlike the border below, which
            // is closed unconditionally.
            polyline.CheckClosed();
            _melbeVik.Bruchkanten.Add(new CL_melbeVik_POLYGON(polyline, E_melbeVik_Poly.eLinienpolygon, _melbeVik.Punkte, 0d));
            _melbeVik.MitBruchkanten = _melbeVik.Bruchkanten.Count > 0;
        }

        if (_borderEdgeList.Count <= 0)
        {
            return;
        }

        var borderEdge = _borderEdgeList[0];

        if (Specifications.Instance.LinearObjects.IsSatisfied(borderEdge))
        {
            var polyline = VdTools.GetPolyLine3DFromEntity(borderEdge, false);
            polyline.Closed = true;

            // The Rand is built on the same point list as the Bruchkanten; MitAussenrand turns
            // true only when the polygon has points.
            _melbeVik.Rand = new CL_melbeVik_POLYGON(polyline, E_melbeVik_Poly.eRandpolygon, _melbeVik.Punkte, 0d);
            _melbeVik.MitAussenrand = _melbeVik.Rand.Count > 0;
        }
    }

    /// <summary>
    /// Runs LoadAndPrepareData with FileName_Pkt still on the .koo path, then DoTriangulation; only
    /// after both succeed is the result saved to saveDir under the DGM name, and the save result
    /// does not change the return value.
    /// </summary>
    private bool Triangulate(string saveDir)
    {
        var success = _melbeVik.LoadAndPrepareData();

        if (success)
        {
            success = _melbeVik.DoTriangulation(true);

            if (success)
            {
                _melbeVik.FileName_Pkt = Path.Combine(saveDir, _dgmInfo.Name);
                _melbeVik.SaveDgmToFile();
            }
        }

        return success;
    }

    /// <summary>
    /// Copies the show switches from _dgmInfo into the engine, then removes old entities and draws
    /// anew; DrawDGM reads exactly these engine switches.
    /// </summary>
    private void Draw()
    {
        _melbeVik.Application.m_bShowMitBrk = _dgmInfo.ShowBreakingEdge;
        _melbeVik.Application.m_bShowMitRnd = _dgmInfo.ShowBorderEdge;
        _melbeVik.Application.m_bShowMitFarbe = _dgmInfo.ShowGradientColor;
        _melbeVik.Application.m_bShowMitPunkten = _dgmInfo.ShowPoints;
        DropDgmInDwg();
        DrawDGM();
    }

    /// <summary>
    /// Removes the DGM's previous entities per layer, guided by the engine's delete flags and
    /// m_eDelLayerItems; eNichts skips all removal.
    /// </summary>
    private void DropDgmInDwg()
    {
        if (_melbeVik.Application.m_eDelLayerItems == eDgmDelLayerItems.eNichts)
        {
            return;
        }

        if (_melbeVik.Application.m_bDelLayerNetz)
        {
            DropOnLayer(_dgmInfo.Layers.Main, 9010, _melbeVik.Application.m_eDelLayerItems);
            DropOnLayer(_dgmInfo.Layers.Main, 9011, _melbeVik.Application.m_eDelLayerItems);
        }

        if (_melbeVik.Application.m_bDelLayerBrk)
        {
            DropOnLayer(_dgmInfo.Layers.BreakingEdge, 9012, _melbeVik.Application.m_eDelLayerItems);
        }

        // The border layer is cleared twice, for id 9016 and for 9013, the two ids
        // DrawBreakingEdges and DrawBorderEdges put on it.
        if (_melbeVik.Application.m_bDelLayerRnd)
        {
            DropOnLayer(_dgmInfo.Layers.BorderEdge, 9016, _melbeVik.Application.m_eDelLayerItems);
        }

        if (_melbeVik.Application.m_bDelLayerRnd)
        {
            DropOnLayer(_dgmInfo.Layers.BorderEdge, 9013, _melbeVik.Application.m_eDelLayerItems);
        }

        if (_melbeVik.Application.m_bDelLayerPkt)
        {
            DropOnLayer(_dgmInfo.Layers.Points, 9014, _melbeVik.Application.m_eDelLayerItems);
        }
    }

    /// <summary>
    /// eDGMEntities removes only tagged entities with the id, eWhole removes everything on the
    /// layer, and any other value removes nothing.
    /// </summary>
    private void DropOnLayer(string layer, int id, eDgmDelLayerItems eWhatToDo)
    {
        switch (eWhatToDo)
        {
            case eDgmDelLayerItems.eDGMEntities:
                DeleteDgmEntities(layer, id);
                break;
            case eDgmDelLayerItems.eWhole:
                VdTools.DeleteAllLayerEntities(layer, _vdDocument);
                break;
        }
    }

    /// <summary>
    /// Marks entities on the layer with this id as deleted; the DGM name is not checked, so
    /// matching entities of other DGMs on that layer are deleted too.
    /// </summary>
    private void DeleteDgmEntities(string layer, int id)
    {
        var selection = _vdDocument.Selections.Add("DelLayer");
        var filter = new vdFilterObject();
        filter.Layers.AddItem(layer);
        selection.FilterSelect(filter);

        for (var j = 0; j < selection.Count; j++)
        {
            var entity = selection[j];

            if (IsDGM(entity, id))
            {
                entity.Deleted = true;
                entity.Update();
                entity.Invalidate();
            }
        }

        selection.RemoveAll();
        _vdDocument.Selections.RemoveItem(selection);
    }

    /// <summary>
    /// True when the first XData entry carries the DGM tag, its value equals baseName if one is
    /// given, and the second entry's value equals id; the casts expect a string first and an int
    /// second.
    /// </summary>
    private bool IsDGM(vdFigure figure, int id, string baseName = null)
    {
        var xData = figure.XProperties;
        if (xData == null || xData[0].Name != "GETEC_DGM_AACHEN_VDRAW")
        {
            return false;
        }

        if (!string.IsNullOrEmpty(baseName) && !((string) xData[0].PropValue).Equals(baseName))
        {
            return false;
        }

        return ((int) xData[1].PropValue) == id;
    }

    /// <summary>
    /// Looks for mesh entities, ids 9010 or 9011; unlike the figure overload it tests the name of
    /// the second XData entry and needs at least two entries.
    /// </summary>
    private bool IsDGM(vdXProperties xData, string baseName)
    {
        if (xData == null)
        {
            return false;
        }

        if (xData.Count <= 1 || xData[1].Name != "GETEC_DGM_AACHEN_VDRAW" ||
            !string.IsNullOrEmpty(baseName) &&
            !((string) xData[0].PropValue).Equals(baseName))
        {
            return false;
        }

        var id = (int) xData[1].PropValue;

        return id == 9010 || id == 9011;
    }

    /// <summary>
    /// Accepts ids 9010 to 9014, 9016 and 9020; contour texts (9021) and DG3 faces (9040) are not
    /// accepted.
    /// </summary>
    private bool IstDGMElement(vdXProperties xData, string csBaseName)
    {
        if (xData == null)
        {
            return false;
        }

        if (xData.Count <= 1 || xData[1].Name != "GETEC_DGM_AACHEN_VDRAW" || !string.IsNullOrEmpty(csBaseName) &&
            !((string) xData[0].PropValue).Equals(csBaseName))
        {
            return false;
        }

        var i = (int) xData[1].PropValue;

        return i == 9010 || i == 9011 || i == 9012 || i == 9013 || i == 9014 || i == 9016 || i == 9020;
    }

    /// <summary>
    /// The mesh is always drawn on the main layer; Bruchkanten, border and points follow only when
    /// the engine's show flags are set.
    /// </summary>
    private void DrawDGM()
    {
        DrawAsMesh(_dgmInfo.MeshColor, _dgmInfo.Layers.Main, true);
        if (_melbeVik.Application.m_bShowMitBrk)
        {
            DrawBreakingEdges(true);
        }

        if (_melbeVik.Application.m_bShowMitRnd)
        {
            DrawBorderEdges();
        }

        if (_melbeVik.Application.m_bShowMitPunkten)
        {
            DrawPoints();
        }

        _vdDocument.Redraw(true);
    }

    /// <summary>
    /// Builds one polyface from all engine points and the valid triangles and adds it to the active
    /// layout; meterProgress shows the document progress bar and stops it at the end.
    /// </summary>
    public void DrawAsMesh(Color penColor, string layer, bool meterProgress)
    {
        double progress = 0;

        VdTools.AddNewLayer(layer, _vdDocument);

        if (meterProgress)
        {
            _vdDocument.MeterProgress.start("Lade DGM...", 100);
            _vdDocument.MeterProgress.SetProgressBarPercent(progress);
        }

        var polyface = new vdPolyface();
        polyface.SetUnRegisterDocument(_vdDocument);
        polyface.setDocumentDefaults();
        polyface.Layer = _vdDocument.Layers.FindName(layer);

        // Vertices follow engine point order, so engine index i maps to polyface vertex i + 1.
        for (var i = 0; i < _melbeVik.Punkte.Count; i++)
        {
            var pkt = _melbeVik.KoordWcs(i);
            polyface.VertexList.Add(new gPoint(pkt.X, pkt.Y, pkt.Z));
        }

        var faceColorIndex = -1;
        for (var i = 0; i < _melbeVik.Dreiecke.Count; i++)
        {
            if (_melbeVik.Dreiecke[i].m_lIndPkt1 == -1)
            {
                continue;
            }

            var indP1 = _melbeVik.Dreiecke[i].m_lIndPkt1;
            var indP2 = _melbeVik.Dreiecke[i].m_lIndPkt2;
            var indP3 = _melbeVik.Dreiecke[i].m_lIndPkt3;

            if (indP1 >= _melbeVik.Punkte.Count || indP1 < 0
                                              || indP2 >= _melbeVik.Punkte.Count || indP2 < 0
                                              || indP3 >= _melbeVik.Punkte.Count || indP3 < 0)
            {
                continue;
            }

            // Face indices are 1-based and the fourth repeats the first to mark a triangle, e.g.
            // engine triangle (0, 4, 7) becomes face 1, 5, 8, 1; ConvertPolyface reads this layout
            // back.
            polyface.AddFaceItem(indP1 + 1, indP2 + 1, indP3 + 1, indP1 + 1, faceColorIndex);
            if (meterProgress)
            {
                _vdDocument.MeterProgress.SetProgressBarPercent((double) i * 100 / _melbeVik.Punkte.Count);
            }
        }

        polyface.PenColor.SystemColor = penColor;
        // With colour display on, the render mode is switched and each gradient layer's upper
        // height To is paired with its colour.
        if (_melbeVik.Application.m_bShowMitFarbe)
        {
            _vdDocument.RenderMode = vdRender.Mode.Render;

            var elevatedGradientColors = new ElevatedGradientColors();

            foreach (var gradientLayer in _dgmInfo.GradientLayers)
            {
                elevatedGradientColors.Elevations.Add(gradientLayer.To);
                elevatedGradientColors.SetAt(gradientLayer.To, gradientLayer.Color);
            }

            polyface.GradientColors = elevatedGradientColors;
        }

        // Only a colour that is not fully opaque turns on alpha blending.
        if (penColor.A != byte.MaxValue)
        {
            polyface.PenColor.AlphaBlending = penColor.A;
            polyface.TransparencyMethod = vdFigure.TransparencyMethodEnum.transmethod_fast;
        }

        // Tagged with the DGM name and 9010, the id LoadFromDrawing, ChangeMeshColor and
        // DropDgmInDwg look for.
        VdTools.AddXDataStandard(polyface, "GETEC_DGM_AACHEN_VDRAW", _dgmInfo.Name, 9010);
        VdTools.AddToActiveLayoutEntities(_vdDocument, polyface);
        if (!meterProgress)
        {
            return;
        }

        _vdDocument.MeterProgress.stop();
    }

    /// <summary>
    /// Sets the pen colour, alpha included, on the mesh entities of the current DGM name.
    /// </summary>
    public void ChangeMeshColor(Color color)
    {
        var prevLockLayerMethod = _vdDocument.LockLayerMethod;
        _vdDocument.LockLayerMethod = vdDocument.LockLayerMethodEnum.EnableAddToSelections;
        var selection = SelectAllEntitiesInDrawing(_dgmInfo.Name);

        if (selection.Count == 0)
        {
            return;
        }

        try
        {
            for (var i = selection.Count - 1; i >= 0; i--)
            {
                var other = selection[i];
                var xdata = other.XProperties;

                if (other.Deleted || xdata == null)
                {
                    continue;
                }

                // Only 9010 mesh entities are recoloured; the selection also holds the DGM's other
                // elements.
                if (!IsDGM(other, 9010))
                {
                    continue;
                }

                ((vdPolyface) selection[i]).PenColor = new vdColor(color, color.A);
            }
        }
        finally
        {
            selection.RemoveAll();
            _vdDocument.LockLayerMethod = prevLockLayerMethod;
            _vdDocument.Selections.RemoveItem(selection);
        }
    }

    /// <summary>
    /// Draws Bruchkanten as tagged polylines: with on true eLochpolygon entries are skipped, with
    /// on false eLinienpolygon entries are skipped, and entries with fewer than two points are
    /// always skipped.
    /// </summary>
    private void DrawBreakingEdges(bool on)
    {
        if (_melbeVik.Bruchkanten == null || _melbeVik.Bruchkanten.Count < 1)
        {
            // Keine Bruchkanten da
            return;
        }

        double progress = 0;
        _vdDocument.MeterProgress.start("", 100);
        _vdDocument.MeterProgress.SetProgressBarPercent(progress);

        for (var i = 0; i < _melbeVik.Bruchkanten.Count; i++)
        {
            if (_melbeVik.Bruchkanten[i].Count <= 1 || (_melbeVik.Bruchkanten[i].PolyType == E_melbeVik_Poly.eLinienpolygon) & !on ||
                (_melbeVik.Bruchkanten[i].PolyType == E_melbeVik_Poly.eLochpolygon) & on)
            {
                continue;
            }

            int color;
            int id;
            string layer;
            // Line polygons get colour 2 and id 9012 on the breaking-edge layer; all other types
            // get colour 3 and id 9016 on the border layer.
            if (_melbeVik.Bruchkanten[i].PolyType == E_melbeVik_Poly.eLinienpolygon)
            {
                color = 2;
                id = 9012;
                VdTools.AddNewLayer(_dgmInfo.Layers.BreakingEdge, _vdDocument);
                layer = _dgmInfo.Layers.BreakingEdge;
            }
            else
            {
                color = 3;
                id = 9016;
                if (!string.IsNullOrEmpty(_dgmInfo.Layers.BorderEdge))
                {
                    VdTools.AddNewLayer(_dgmInfo.Layers.BorderEdge, _vdDocument);
                }

                layer = _dgmInfo.Layers.BorderEdge;
            }

            DrawBreakingEdge(_melbeVik.Bruchkanten[i], id, layer, color);

            _vdDocument.MeterProgress.SetProgressBarPercent((i * 100) / (double) _melbeVik.Bruchkanten.Count);
        }

        _vdDocument.MeterProgress.stop();
    }

    /// <summary>
    /// Draws one polygon as a polyline through the engine coordinates of its point indices.
    /// </summary>
    private void DrawBreakingEdge(CL_melbeVik_POLYGON polygon, int id, string layer, int color)
    {
        if (polygon.Count < 2)
        {
            return;
        }

        // For a closed polygon the last entry is left out and the CLOSE flag set instead, e.g. a
        // closed polygon with 5 entries yields 4 vertices.
        var count = polygon.Closed ? polygon.Count - 1 : polygon.Count;

        var polyline = new vdPolyline();
        polyline.SetUnRegisterDocument(_vdDocument);
        polyline.setDocumentDefaults();

        for (var ii = 0; ii < count; ii++)
        {
            polyline.AppendVertex(new Vertex(_melbeVik.Punkte[polygon[ii]].Koordinaten.X,
                _melbeVik.Punkte[polygon[ii]].Koordinaten.Y, _melbeVik.Punkte[polygon[ii]].Koordinaten.Z));
        }

        polyline.Layer = _vdDocument.Layers.FindName(layer);
        polyline.PenColor.ColorIndex = (short) color;
        polyline.Flag = polygon.Closed
                ? VdConstPlineFlag.PlFlagCLOSE
                : VdConstPlineFlag.PlFlagOPEN;
        VdTools.AddXDataStandard(polyline, "GETEC_DGM_AACHEN_VDRAW", _dgmInfo.Name, id);
        VdTools.AddToActiveLayoutEntities(_vdDocument, polyline);
    }

    /// <summary>
    /// Draws the Rand with id 9013 and colour 0 on the border layer, then the non-line Bruchkanten
    /// through DrawBreakingEdges(false).
    /// </summary>
    private void DrawBorderEdges()
    {
        VdTools.AddNewLayer(_dgmInfo.Layers.BorderEdge, _vdDocument);
        if (_melbeVik.Rand != null && _melbeVik.Rand.Count > 1)
        {
            DrawBreakingEdge(_melbeVik.Rand, 9013, _dgmInfo.Layers.BorderEdge, 0);
        }

        DrawBreakingEdges(false);
    }

    /// <summary>
    /// Inserts the point block at every point whose Beruecksichtigen flag is set; does nothing when
    /// PointPath is neither a block in the document nor an existing file.
    /// </summary>
    private void DrawPoints()
    {
        if (!VdTools.BlockExist(_dgmInfo.PointPath, _vdDocument) && !File.Exists(_dgmInfo.PointPath))
        {
            return;
        }

        double progress = 0;
        _vdDocument.MeterProgress.start("", 100);
        _vdDocument.MeterProgress.SetProgressBarPercent(progress);

        for (var i = 0; i < _melbeVik.CountPoints; i++)
        {
            if (!_melbeVik.Punkte[i]
                        .Beruecksichtigen)
            {
                continue;
            }

            VdTools.InsertBlock(_vdDocument, _dgmInfo.PointPath, _melbeVik.Punkte[i].Koordinaten, _dgmInfo.ScaleFactor, 0d,
                _dgmInfo.Layers.Points,
                9014, "GETEC_DGM_AACHEN_VDRAW", _melbeVik.BaseName, _melbeVik.Punkte[i].PunktNr);
            _vdDocument.MeterProgress.SetProgressBarPercent((i * 100) / (double) _melbeVik.CountPoints);
        }

        _vdDocument.MeterProgress.stop();
    }

    /// <summary>
    /// Collects DGM names from mesh entities; each name is added once, with the visibility of the
    /// layer of the first such entity found.
    /// </summary>
    private List<DgmVisibility> GetDgmsOfSelectionSet(vdSelection selection)
    {
        var dgmInfos = new List<DgmVisibility>();

        try
        {
            for (var i = 0; i < selection.Count; i++)
            {
                var primary = selection[i];
                var xdata = primary.XProperties;

                if (primary.Deleted || xdata == null)
                {
                    continue;
                }

                if (!IsDGM(xdata, string.Empty))
                {
                    continue;
                }

                var name = (string) xdata[0].PropValue;
                // Skips a name already in the list.
                if (!dgmInfos.All(x => x.Name != name))
                {
                    continue;
                }

                // Visibility is whether that entity's layer counts as editable to
                // VdTools.LayerEditable.
                var visibility = VdTools.LayerEditable(primary.Layer.Name, _vdDocument);
                dgmInfos.Add(new DgmVisibility(name, visibility));
            }
        }
        catch
        {
            dgmInfos.Clear();
        }

        return dgmInfos;
    }

    /// <summary>
    /// Returns a registered selection named SelectDGM holding this DGM's elements; the callers
    /// empty and unregister it.
    /// </summary>
    private vdSelection SelectAllEntitiesInDrawing(string dgmName)
    {
        var selection = _vdDocument.Selections.Add("SelectDGM");
        var filter = new vdFilterObject();
        filter.XProperties.AddItem("GETEC_DGM_AACHEN_VDRAW");

        try
        {
            selection.FilterSelect(filter);

            for (var i = selection.Count - 1; i >= 0; i--)
            {
                var primary = selection[i];
                var xdata = primary.XProperties;
                // Deleted entities and entities without XData are not removed here; the callers
                // skip them.
                if (primary.Deleted || xdata == null)
                {
                    continue;
                }

                // Entities passing IstDGMElement stay and all others are removed; the backward
                // loop keeps RemoveAt from shifting entries not yet visited.
                if (IstDGMElement(xdata, dgmName))
                {
                    continue;
                }

                selection.RemoveAt(i);
            }
        }
        catch
        {
            // After an exception the set is emptied and unregistered but still returned, so
            // callers see a Count of 0.
            selection.RemoveAll();
            _vdDocument.Selections.RemoveItem(selection);
        }

        return selection;
    }

    /// <summary>
    /// Copies a polyface into the engine: each vertex becomes a point, each face one or two
    /// triangles, duplicate points are then removed, and mesh colour, gradient bands, main layer,
    /// name and temp file path are taken from the polyface.
    /// </summary>
    private DGM_Result ConvertPolyface(vdPolyface polyface)
    {
        var punktIndex = -1;
        var indPkt = new[] {0, 0, 0, 0};
        // The point list is cleared first, so the engine holds only this polyface's points.
        _melbeVik.Punkte.Clear();

        for (var i = 0; i < polyface.VertexList.Count; i++)
        {
            _melbeVik.Punkte.AddNewPunkt(VdTools.NewPoint3D(polyface.VertexList[i]), null, ref punktIndex);
        }

        _melbeVik.Punkte.CheckIdentPkt(0d);
        var found = false;
        // FaceList holds five values per face, four 1-based vertex indices and a colour, the
        // layout DrawAsMesh writes.
        for (var i = 0; i < polyface.FaceList.Count; i += 5)
        {
            indPkt[0] = polyface.FaceList[i] - 1;
            indPkt[1] = polyface.FaceList[i + 1] - 1;
            indPkt[2] = polyface.FaceList[i + 2] - 1;
            indPkt[3] = polyface.FaceList[i + 3] - 1;
            for (var j = 0; j < 4; j++)
            {
                // An index of 0 in the face list becomes -1 here and is left unmapped.
                if (indPkt[j] < 0)
                {
                    continue;
                }

                // The vertex is looked up by the text "#" plus its 1-based index; a negative
                // result aborts with KEIN_SPEICHER.
                var pointIndex = _melbeVik.Punkte.IndexNrSorted($"#{indPkt[j] + 1}", out found);
                if (pointIndex < 0)
                {
                    return DGM_Result.KEIN_SPEICHER;
                }

                indPkt[j] = pointIndex;
            }

            _melbeVik.AddDreieck(indPkt[0], indPkt[1], indPkt[2]);
            // A fourth index different from the first marks a quad, split into (0, 1, 2) and (0,
            // 2, 3); e.g. face 1, 2, 3, 4 gives triangles of vertices 1, 2, 3 and 1, 3, 4.
            if (indPkt[3] >= 0 && indPkt[3] != indPkt[0])
            {
                _melbeVik.AddDreieck(indPkt[0], indPkt[2], indPkt[3]);
            }
        }

        // DelDoppeltePunkte runs only when identical points were counted, and its failure also
        // yields KEIN_SPEICHER.
        if (_melbeVik.Punkte.m_lAnzPktIdent > 0 && !_melbeVik.DelDoppeltePunkte())
        {
            return DGM_Result.KEIN_SPEICHER;
        }

        _dgmInfo.MeshColor = polyface.PenColor.SystemColor;

        // Gradient bands are taken over only when the polyface has gradient colours; otherwise
        // ShowGradientColor keeps its value.
        if (polyface.GradientColors.Count != 0)
        {
            _dgmInfo.SetGradientLayers(polyface.GradientColors);

            _dgmInfo.ShowGradientColor = true;
            _melbeVik.Application.m_bShowMitFarbe = _dgmInfo.ShowGradientColor;
        }

        _dgmInfo.Layers.Main = polyface.Layer.Name;
        // The DGM name is taken from the mesh layer. For example, "ALDENOR_DGM_Site" becomes "Site";
        // other layer names are used unchanged.
        _dgmInfo.Name = DgmNameFromLayerName(polyface.Layer.Name);
        _melbeVik.FileName_Pkt = Path.Combine(_tempDir, _dgmInfo.Name);

        return DGM_Result.R_OKAY;
    }

    /// <summary>
    /// A layer named "_DGM_Site" becomes "Site" by the second prefix; only a leading prefix is
    /// stripped, so "X_DGM_Site" stays unchanged.
    /// </summary>
    private string DgmNameFromLayerName(string layerName)
    {
        var layerFirst = "ALDENOR_DGM_";
        var layerSecond = "_DGM_";
        if (layerName.StartsWith(layerFirst))
        {
            return layerName.Substring(layerFirst.Length);
        }

        if (layerName.StartsWith(layerSecond))
        {
            return layerName.Substring(layerSecond.Length);
        }

        return layerName;
    }

    /// <summary>
    /// With regenDGM the entities are really replaced; otherwise the triangle edges are only shown
    /// as temporary graphics in the given colour index.
    /// </summary>
    private void GrDraw(int color, bool highLight, bool regenDGM)
    {
        if (regenDGM)
        {
            DropDgmInDwg();
            DrawDGM();
        }
        else
        {
            GrDraw(color, highLight);
        }
    }

    /// <summary>
    /// Converts the colour index to a system colour through the document.
    /// </summary>
    private void GrDraw(int color, bool highLight)
    {
        _vdDocument.Redraw(true);
        GrDraw(VdTools.ColorIndexToSysColor(_vdDocument, color), highLight);
    }

    /// <summary>
    /// Draws every edge stored at every point as a temporary line from the point to IndexPunkt2(j);
    /// points without edges are skipped.
    /// </summary>
    private void GrDraw(Color sysColor, bool highLight)
    {
        _vdDocument.Redraw(true);
        VdTools.GrDrawInit(_vdDocument);
        for (var i = 0; i < _melbeVik.Punkte.Count; i++)
        {
            if (_melbeVik.Punkte[i].AnzKanten == 0)
            {
                continue;
            }

            for (var j = 0; j < _melbeVik.Punkte[i].AnzKanten; j++)
            {
                var index = _melbeVik.Punkte[i].IndexPunkt2(j);
                VdTools.GrDrawAddLine(_vdDocument, new Point3D(_melbeVik.Punkte[i].Koordinaten.X,
                        _melbeVik.Punkte[i].Koordinaten.Y, _melbeVik.Punkte[i].Koordinaten.Z),
                    new Point3D(_melbeVik.Punkte[index].Koordinaten.X,
                        _melbeVik.Punkte[index].Koordinaten.Y, _melbeVik.Punkte[index].Koordinaten.Z), sysColor);
            }
        }

        VdTools.GrDraw(_vdDocument);
    }

    /// <summary>
    /// Lets the user flip the shared edge of two neighbouring triangles: pick a triangle, then its
    /// neighbour. The swap happens only with noConfirmation, for a convex pair and when the shared
    /// edge is no Bruchkante; returns whether any swap succeeded.
    /// </summary>
    private bool EditTriangles(bool autoRedraw, bool noConfirmation, bool regenDGM, string prompt1, string prompt2,
        string prompt3)
    {
        var somethingChanged = false;
        var csPkt = new Point3D();
        var csPktMarke = new Point3D();
        // Accepted keywords for the first and second prompt; typed results are compared with
        // VdTools.KeyWord of an entry.
        var astrKeyWords1 = new[] {"Exit;X;x"};
        var astrKeyWords2 = new[] {"First;F;f", "Exit;X;x"};
        gPoint point = null;
        var exit = false;

        while (true)
        {
            _vdDocument.Prompt(prompt1);
            _vdDocument.ActionUtility.SetAcceptedStringValues(astrKeyWords1, string.Empty);
            var actionResult = _vdDocument.ActionUtility.getUserPoint();
            _vdDocument.Prompt(null);

            // A null result ends editing.
            if (actionResult == null)
            {
                break;
            }

            // Keyboard input
            if (actionResult is string s)
            {
                // Any other text is ignored and the first prompt shown again.
                if (s.Equals(VdTools.KeyWord(astrKeyWords1[0])))
                {
                    break;
                }

                continue;
            }

            if (!(actionResult is gPoint p))
            {
                continue;
            }

            point = p;
            csPkt.Set(point.x, point.y, point.z);
            // Picks outside the DGM are ignored.
            var triangleIndex = _melbeVik.SucheDreieckFuerPkt(csPkt, 0);
            if (triangleIndex < 0)
            {
                continue;
            }

            var dreieck = _melbeVik.Dreiecke[triangleIndex];
            var lIndPkt1 = dreieck.m_lIndPkt1;
            var lIndPkt2 = dreieck.m_lIndPkt2;
            var lIndPkt3 = dreieck.m_lIndPkt3;
            var pktIndex = -1;

            // pktIndex is still -1, so only the first triangle is outlined.
            GrDrawSelectedTriangles(triangleIndex, pktIndex, Color.Red);

            while (true)
            {
                _vdDocument.Prompt(prompt2);
                _vdDocument.ActionUtility.SetAcceptedStringValues(astrKeyWords2, string.Empty);
                var actionResult2 = _vdDocument.ActionUtility.getUserPoint();
                _vdDocument.Prompt(null);

                // Null or the exit keyword leaves both loops; the first keyword returns to picking
                // a new first triangle.
                if (actionResult2 == null)
                {
                    exit = true;
                    break;
                }

                if (actionResult2 is string s2)
                {
                    if (s2.Equals(VdTools.KeyWord(astrKeyWords2[1])))
                    {
                        exit = true;
                        break;
                    }

                    if (s2.Equals(VdTools.KeyWord(astrKeyWords2[0])))
                    {
                        break;
                    }

                    continue;
                }

                if (!(actionResult2 is gPoint p2))
                {
                    continue;
                }

                point = p2;
                csPktMarke.Set(point.x, point.y, point.z);
                var selected = false;
                // The second pick is searched with the first triangle's index as second argument,
                // and the result is taken as the neighbour's index.
                pktIndex = _melbeVik.SucheDreieckFuerPkt(csPktMarke, triangleIndex);
                if (pktIndex >= 0)
                {
                    var dreieck1 = _melbeVik.Dreiecke[pktIndex];
                    var neighbourPkt1 = dreieck1.m_lIndPkt1;
                    var neighbourPkt2 = dreieck1.m_lIndPkt2;
                    var neighbourPkt3 = dreieck1.m_lIndPkt3;
                    var edgePkt1 = -1;
                    var edgePkt2 = -1;
                    var oppositePkt1 = -1;
                    var oppositePkt2 = -1;
                    // The first triangle's corner missing from the neighbour lies opposite the
                    // shared edge formed by its other two corners; e.g. (1, 2, 3) and (2, 3, 4)
                    // give opposite corner 1 and edge 3 to 2.
                    if (lIndPkt1 != neighbourPkt1 && lIndPkt1 != neighbourPkt2 && lIndPkt1 != neighbourPkt3)
                    {
                        oppositePkt1 = lIndPkt1;
                        edgePkt2 = lIndPkt2;
                        edgePkt1 = lIndPkt3;
                    }
                    else if (lIndPkt2 != neighbourPkt1 && lIndPkt2 != neighbourPkt2 && lIndPkt2 != neighbourPkt3)
                    {
                        oppositePkt1 = lIndPkt2;
                        edgePkt2 = lIndPkt1;
                        edgePkt1 = lIndPkt3;
                    }
                    else if (lIndPkt3 != neighbourPkt1 && lIndPkt3 != neighbourPkt2 && lIndPkt3 != neighbourPkt3)
                    {
                        oppositePkt1 = lIndPkt3;
                        edgePkt2 = lIndPkt2;
                        edgePkt1 = lIndPkt1;
                    }

                    // The neighbour's opposite corner is set only when its other two corners are
                    // exactly the edge ends, in either order; in the example this gives 4.
                    if (oppositePkt1 >= 0)
                    {
                        if (neighbourPkt1 != edgePkt1 && neighbourPkt1 != edgePkt2)
                        {
                            if (neighbourPkt2 == edgePkt1 && neighbourPkt3 == edgePkt2 ||
                                neighbourPkt2 == edgePkt2 && neighbourPkt3 == edgePkt1)
                            {
                                oppositePkt2 = neighbourPkt1;
                            }
                        }
                        else if (neighbourPkt2 != edgePkt1 && neighbourPkt2 != edgePkt2)
                        {
                            if (neighbourPkt1 == edgePkt1 && neighbourPkt3 == edgePkt2 ||
                                neighbourPkt1 == edgePkt2 && neighbourPkt3 == edgePkt1)
                            {
                                oppositePkt2 = neighbourPkt2;
                            }
                        }
                        else if (neighbourPkt3 != edgePkt1 && neighbourPkt3 != edgePkt2)
                        {
                            if (neighbourPkt1 == edgePkt1 && neighbourPkt2 == edgePkt2 ||
                                neighbourPkt1 == edgePkt2 && neighbourPkt2 == edgePkt1)
                            {
                                oppositePkt2 = neighbourPkt3;
                            }
                        }
                    }

                    // A missing opposite corner, a non-convex quadrilateral or a Bruchkante on the
                    // edge rejects the pair with prompt3, and a new neighbour is asked for.
                    if (oppositePkt1 < 0 || oppositePkt2 < 0 ||
                        !_melbeVik.Dreieckspaar_konvex(edgePkt1, edgePkt2, oppositePkt1, oppositePkt2) ||
                        _melbeVik.Punkte.IsBruchkante(edgePkt1, edgePkt2) != E_melbeVik_Poly.eNotDefined)
                    {
                        _vdDocument.Prompt(Environment.NewLine + prompt3);
                        _vdDocument.Prompt(null);
                    }
                    else
                    {
                        selected = true;
                        GrDrawSelectedTriangles(triangleIndex, pktIndex, Color.Red);

                        // Without noConfirmation the pair is only outlined and nothing is swapped.
                        if (noConfirmation)
                        {
                            GrDraw(CL_melbeVik_App.Defaults.EditColor, false, regenDGM);
                            GrDrawSelectedTriangles(triangleIndex, pktIndex, Color.Red);

                            if (_melbeVik.TauscheDreiecke(dreieck, dreieck1, edgePkt1, edgePkt2, oppositePkt1, oppositePkt2))
                            {
                                somethingChanged = true;
                            }
                        }
                    }
                }

                // After a valid pair control returns to the first prompt.
                if (selected)
                {
                    break;
                }
            }

            if (exit)
            {
                break;
            }

            if (autoRedraw)
            {
                GrDraw(CL_melbeVik_App.Defaults.EditColor, false, regenDGM);
            }
        }

        // After any swap the entities are regenerated whatever regenDGM says.
        if (somethingChanged)
        {
            GrDraw(CL_melbeVik_App.Defaults.EditColor, false, true);
        }

        return somethingChanged;
    }

    /// <summary>
    /// A negative index draws no outline for that triangle.
    /// </summary>
    private void GrDrawSelectedTriangles(int trianInd1, int trianInd2, Color sysColor)
    {
        GrDrawSelectedTriangles(trianInd1 < 0 ? null : _melbeVik.Dreiecke[trianInd1],
            trianInd2 < 0 ? null : _melbeVik.Dreiecke[trianInd2], sysColor);
    }

    /// <summary>
    /// Outlines up to two triangles in one GrDrawInit to GrDraw pass, so both appear together.
    /// </summary>
    private void GrDrawSelectedTriangles(CL_melbeVik_TRIANG triangle1, CL_melbeVik_TRIANG triangle2, Color sysColor)
    {
        VdTools.GrDrawInit(_vdDocument);
        if (triangle1 != null)
        {
            var indexP1 = triangle1.m_lIndPkt1;
            var indexP2 = triangle1.m_lIndPkt2;
            var indexP3 = triangle1.m_lIndPkt3;
            VdTools.GrDrawAddLine(_vdDocument, new Point3D(_melbeVik.Punkte[indexP1].Koordinaten.X,
                _melbeVik.Punkte[indexP1].Koordinaten.Y,
                _melbeVik.Punkte[indexP1].Koordinaten.Z), new Point3D(_melbeVik.Punkte[indexP2].Koordinaten.X,
                _melbeVik.Punkte[indexP2].Koordinaten.Y, _melbeVik.Punkte[indexP2].Koordinaten.Z), sysColor);
            VdTools.GrDrawAddLine(_vdDocument, new Point3D(_melbeVik.Punkte[indexP2].Koordinaten.X,
                _melbeVik.Punkte[indexP2].Koordinaten.Y,
                _melbeVik.Punkte[indexP2].Koordinaten.Z), new Point3D(_melbeVik.Punkte[indexP3].Koordinaten.X,
                _melbeVik.Punkte[indexP3].Koordinaten.Y, _melbeVik.Punkte[indexP3].Koordinaten.Z), sysColor);
            VdTools.GrDrawAddLine(_vdDocument, new Point3D(_melbeVik.Punkte[indexP3].Koordinaten.X,
                _melbeVik.Punkte[indexP3].Koordinaten.Y,
                _melbeVik.Punkte[indexP3].Koordinaten.Z), new Point3D(_melbeVik.Punkte[indexP1].Koordinaten.X,
                _melbeVik.Punkte[indexP1].Koordinaten.Y, _melbeVik.Punkte[indexP1].Koordinaten.Z), sysColor);
        }

        if (triangle2 != null)
        {
            var indexP1 = triangle2.m_lIndPkt1;
            var indexP2 = triangle2.m_lIndPkt2;
            var indexP3 = triangle2.m_lIndPkt3;
            VdTools.GrDrawAddLine(_vdDocument, new Point3D(_melbeVik.Punkte[indexP1].Koordinaten.X,
                _melbeVik.Punkte[indexP1].Koordinaten.Y,
                _melbeVik.Punkte[indexP1].Koordinaten.Z), new Point3D(_melbeVik.Punkte[indexP2].Koordinaten.X,
                _melbeVik.Punkte[indexP2].Koordinaten.Y, _melbeVik.Punkte[indexP2].Koordinaten.Z), sysColor);
            VdTools.GrDrawAddLine(_vdDocument, new Point3D(_melbeVik.Punkte[indexP2].Koordinaten.X,
                _melbeVik.Punkte[indexP2].Koordinaten.Y,
                _melbeVik.Punkte[indexP2].Koordinaten.Z), new Point3D(_melbeVik.Punkte[indexP3].Koordinaten.X,
                _melbeVik.Punkte[indexP3].Koordinaten.Y, _melbeVik.Punkte[indexP3].Koordinaten.Z), sysColor);
            VdTools.GrDrawAddLine(_vdDocument, new Point3D(_melbeVik.Punkte[indexP3].Koordinaten.X,
                _melbeVik.Punkte[indexP3].Koordinaten.Y,
                _melbeVik.Punkte[indexP3].Koordinaten.Z), new Point3D(_melbeVik.Punkte[indexP1].Koordinaten.X,
                _melbeVik.Punkte[indexP1].Koordinaten.Y, _melbeVik.Punkte[indexP1].Koordinaten.Z), sysColor);
        }

        VdTools.GrDraw(_vdDocument);
    }

    /// <summary>
    /// Deletes triangles by pick or by line; single picks delete only with noConfirmation, and any
    /// change is followed by KomprimiereDGM and a redraw. Returns whether anything was deleted.
    /// </summary>
    public bool DeleteTriangles(bool autoRedraw, bool noConfirmation, bool regenDGM,
        EDeleteTriangles eDeleteTriangles, string prompt1, string prompt2, string prompt3)
    {
        var somethingChanged = false;
        var csPkt = new Point3D();

        // ByPointOrLine accepts the Line and Exit keywords; the other modes accept only Exit.
        var astrKeyWords1 = new[] {"Line;L;l", "Exit;X;x"};
        var astrKeyWords2 = new[] {"Exit;X;x" };
        gPoint pickedPoint = null;
        object oResult = null;
        while (true)
        {
            switch (eDeleteTriangles)
            {
                case EDeleteTriangles.ByPoint:
                    _vdDocument.Prompt(prompt1);
                    _vdDocument.ActionUtility.SetAcceptedStringValues(astrKeyWords2, string.Empty);
                    oResult = _vdDocument.ActionUtility.getUserPoint();
                    _vdDocument.Prompt(null);
                    break;

                case EDeleteTriangles.ByLine:
                    _vdDocument.Prompt(prompt2);
                    _vdDocument.ActionUtility.SetAcceptedStringValues(astrKeyWords2, string.Empty);
                    oResult = _vdDocument.ActionUtility.getUserPoint();
                    _vdDocument.Prompt(null);
                    break;

                // This mode shows no prompt before asking for a point.
                case EDeleteTriangles.ByPointOrLine:
                    _vdDocument.ActionUtility.SetAcceptedStringValues(astrKeyWords1, string.Empty);
                    oResult = _vdDocument.ActionUtility.getUserPoint();
                    break;
            }

            if (oResult == null)
            {
                break;
            }

            var pointPicked = false;
            // A typed keyword, or any result in ByLine mode, leads to line deletion; in ByLine the
            // first pick itself is the line start.
            if (oResult is string || eDeleteTriangles == EDeleteTriangles.ByLine)
            {
                // Exit or an empty string ends the loop.
                if (oResult is string s && (s.Equals(VdTools.KeyWord(astrKeyWords2[0])) || string.IsNullOrEmpty(s)))
                {
                    break;
                }

                // After a keyword such as Line another point is asked for as the line start.
                if (eDeleteTriangles != EDeleteTriangles.ByLine)
                {
                    oResult = _vdDocument.ActionUtility.getUserPoint();
                }

                if (oResult is gPoint startPoint)
                {
                    pickedPoint = startPoint;
                    var point3D = VdTools.NewPoint3D(pickedPoint);
                    _vdDocument.Prompt(prompt3);
                    // The end point is picked relative to the start; null ends deletion.
                    oResult = _vdDocument.ActionUtility.getUserRefPoint(pickedPoint);
                    _vdDocument.Prompt(null);
                    if (oResult == null)
                    {
                        break;
                    }

                    if (oResult is gPoint endPoint)
                    {
                        pickedPoint = endPoint;
                        var point3D2 = VdTools.NewPoint3D(pickedPoint);
                        // The single | makes DeleteTrianglesByLine run even after an earlier
                        // change; with || it would be skipped once somethingChanged is true.
                        somethingChanged = somethingChanged | _melbeVik.DeleteTrianglesByLine(point3D, point3D2);
                        if (autoRedraw)
                        {
                            GrDraw(CL_melbeVik_App.Defaults.EditColor, false, regenDGM);
                        }
                    }
                }
            }
            else if (oResult is gPoint clickedPoint)
            {
                pickedPoint = clickedPoint;
                pointPicked = true;
            }

            // Line deletion never sets pointPicked, so it returns to the prompt here.
            if (!pointPicked)
            {
                continue;
            }

            csPkt.Set(pickedPoint.x, pickedPoint.y, pickedPoint.z);
            var triangleIndex = _melbeVik.SucheDreieckFuerPkt(csPkt, 0);
            if (triangleIndex < 0)
            {
                // On a miss the view is redrawn only when autoRedraw is off; the continue also
                // skips the autoRedraw redraw at the end of the loop.
                if (!autoRedraw)
                {
                    GrDraw(CL_melbeVik_App.Defaults.EditColor, false, regenDGM);
                }

                continue;
            }

            // Outlines the hit triangle in colour index 1.
            GrDrawTriangle(triangleIndex, 1);

            // UpdateBrksAndDelTriang runs only with noConfirmation; otherwise the triangle is just
            // outlined.
            if (noConfirmation)
            {
                _melbeVik.UpdateBrksAndDelTriang(triangleIndex);
                somethingChanged = true;
            }

            if (autoRedraw)
            {
                GrDraw(CL_melbeVik_App.Defaults.EditColor, false, regenDGM);
            }
        }

        // KomprimiereDGM runs once after all deletions.
        if (somethingChanged)
        {
            _melbeVik.KomprimiereDGM(true);
            GrDraw(CL_melbeVik_App.Defaults.EditColor, false, regenDGM);
        }

        return somethingChanged;
    }

    private void GrDrawTriangle(int triangleIndex, int color)
    {
        var sysColor = VdTools.ColorIndexToSysColor(_vdDocument, color);
        GrDrawTriangle(_melbeVik.Dreiecke[triangleIndex], sysColor);
    }

    private void GrDrawTriangle(CL_melbeVik_TRIANG triangle, Color sysColor)
    {
        var indPkt1 = triangle.m_lIndPkt1;
        var indPkt2 = triangle.m_lIndPkt2;
        var indPkt3 = triangle.m_lIndPkt3;
        VdTools.GrDrawInit(_vdDocument);
        VdTools.GrDrawAddLine(_vdDocument, new Point3D(_melbeVik.Punkte[indPkt1].Koordinaten.X,
            _melbeVik.Punkte[indPkt1].Koordinaten.Y,
            _melbeVik.Punkte[indPkt1].Koordinaten.Z), new Point3D(_melbeVik.Punkte[indPkt2].Koordinaten.X,
            _melbeVik.Punkte[indPkt2].Koordinaten.Y, _melbeVik.Punkte[indPkt2].Koordinaten.Z), sysColor);
        VdTools.GrDrawAddLine(_vdDocument, new Point3D(_melbeVik.Punkte[indPkt2].Koordinaten.X,
            _melbeVik.Punkte[indPkt2].Koordinaten.Y,
            _melbeVik.Punkte[indPkt2].Koordinaten.Z), new Point3D(_melbeVik.Punkte[indPkt3].Koordinaten.X,
            _melbeVik.Punkte[indPkt3].Koordinaten.Y, _melbeVik.Punkte[indPkt3].Koordinaten.Z), sysColor);
        VdTools.GrDrawAddLine(_vdDocument, new Point3D(_melbeVik.Punkte[indPkt3].Koordinaten.X,
            _melbeVik.Punkte[indPkt3].Koordinaten.Y,
            _melbeVik.Punkte[indPkt3].Koordinaten.Z), new Point3D(_melbeVik.Punkte[indPkt1].Koordinaten.X,
            _melbeVik.Punkte[indPkt1].Koordinaten.Y, _melbeVik.Punkte[indPkt1].Koordinaten.Z), sysColor);
        VdTools.GrDraw(_vdDocument);
    }

    /// <summary>
    /// Builds one contour style per multiple of interval covering the engine's height range, then
    /// stores range, step and the eContourDefHeight type; e.g. Z_min 101.3, Z_max 104.8 and
    /// interval 0.5 give nine styles from 101.0 to 105.0.
    /// </summary>
    private void InitContourStyles(Color color, double interval)
    {
        var startHeight = Math.Round(Convert.ToInt32(Math.Floor(_melbeVik.Z_min / interval)) * interval, 6);
        var endHeight = Math.Round(Convert.ToInt32(Math.Ceiling(_melbeVik.Z_max / interval)) * interval, 6);

        // Six-decimal rounding keeps repeated additions on the grid, so the end height is still
        // reached.
        for (var height = startHeight; height <= endHeight; height = Math.Round(height + interval, 6))
        {
            var contourStyle = new CL_melbeVik_ContourStyle(height, color, _dgmInfo.Layers.ContourLines, 0d)
            {
                    FullLayer = _dgmInfo.Layers.ContourLines
            };

            _melbeVik.Application.Contours.Add(contourStyle);
        }

        _melbeVik.Application.Contours.MinContour = startHeight;
        _melbeVik.Application.Contours.MaxContour = endHeight;
        _melbeVik.Application.Contours.Step = interval;
        _melbeVik.Application.Contours.ContourDefinitionType = E_ContourDefType.eContourDefHeight;
    }

    /// <summary>
    /// SetDefaultContourLinesLayer supplies the name, and AddNewLayer runs only when that name is
    /// not null.
    /// </summary>
    private void PrepareContourLayerName()
    {
        _dgmInfo.SetDefaultContourLinesLayer();

        if (_dgmInfo.Layers.ContourLines != null)
        {
            VdTools.AddNewLayer(_dgmInfo.Layers.ContourLines, _vdDocument);
        }
    }

    /// <summary>
    /// Draws the ContourLines segments of one height as 2D polylines at that height, grouped into
    /// chains, optionally smoothed and broken for height labels; always returns true.
    /// </summary>
    private bool DrawContourLines(double actualHeight, CL_melbeVik_Contours contourStyles)
    {
        if (contourStyles == null || _melbeVik.ContourLines.Count < 1)
        {
            return true;
        }

        var style =
                contourStyles.GetStyle(actualHeight);

        if (style == null)
        {
            return true;
        }

        // The style's colour index is derived from its ARGB value before drawing.
        style.Color.ColorIndex = (short) VdTools.ColorArgbToIndex(_vdDocument, style.Color.Argb);
        var text = "";
        double textLength = 0;
        var isoHeight = Math.Round(actualHeight, 3);
        // A negative StepSpline selects the FITTING flag, 0 selects QUADRATIC, and a positive
        // value densifies the points first and then uses STANDARD.
        var hasSpline = style.DoSpline && style.StepSpline < 0;

        if (style.WithText)
        {
            // E.g. height 102.5 with CountDezimal 1 and TextHeight 0.5 gives "102.5" and
            // textLength 0.5 × 6 = 3.0, which raises DistanceText to at least 6.0.
            text = actualHeight.ToString("F" + style.CountDezimal);
            textLength = style.TextHeight * (text.Length + 1);
            if (textLength * 2 >= style.DistanceText)
                style.DistanceText = textLength * 2;
        }

        // A single segment without labels is drawn directly as a two-point polyline.
        if (_melbeVik.ContourLines.Count == 1 && style.WithText == false)
        {
            VdTools.CreatePolyline2D(_vdDocument, _melbeVik.ContourLines[0].Pkt0, _melbeVik.ContourLines[0].Pkt1, isoHeight,
                style.LineWidth,
                style.FullLayer,
                style.Color.SysColor, 9020, "GETEC_DGM_AACHEN_VDRAW", _melbeVik.BaseName);
            VdTools.FreezeLayer(style.FullLayer, _vdDocument, false);
            return true;
        }

        // Segments are grouped into chains where each starts at the 2D position where the previous
        // one ends; e.g. A→B, B→C, D→E gives the chains A, B, C and D, E.
        var lineEnd = 0;
        do
        {
            var lineStart = lineEnd;
            lineEnd++;
            if (lineEnd < _melbeVik.ContourLines.Count)
            {
                while (_melbeVik.ContourLines[lineEnd].Pkt0.IDENT_2D(_melbeVik.ContourLines[lineEnd - 1]
                           .Pkt1))
                {
                    lineEnd++;
                    if (lineEnd == _melbeVik.ContourLines.Count)
                    {
                        break;
                    }
                }
            }

            // A chain of n segments has n + 1 points.
            var pointCount = lineEnd - lineStart + 1;

            Point3D[] polyPoints = new Point3D[pointCount];
            if (polyPoints != null)
            {
                polyPoints[0] = new Point3D(_melbeVik.ContourLines[lineStart]
                    .Pkt0);
                for (var ii = lineStart; ii < lineEnd; ii++)
                {
                    polyPoints[ii - lineStart + 1] = new Point3D(_melbeVik.ContourLines[ii]
                        .Pkt1);
                }

                // A positive StepSpline densifies the points through CL_aldenorGeo_Spline before
                // drawing. On failure the raw points are kept.
                if (style.DoSpline && style.StepSpline > 0.0)
                {
                    var spline = new CL_aldenorGeo_Spline();
                    // A chain whose first and last points coincide in 2D is splined as closed.
                    var isClosed = polyPoints[0].IDENT_2D(polyPoints[pointCount - 1]);
                    Point3D[] UnterstuetzungsStellen;
                    int UnterstuetzungsStellenCount;
                    if (spline.Spline(polyPoints, pointCount, out UnterstuetzungsStellen,
                            out UnterstuetzungsStellenCount,
                            isClosed, style.StepSpline, style.SplineGewicht, false, 2, 0.4))
                    {
                        polyPoints = UnterstuetzungsStellen;
                        pointCount = UnterstuetzungsStellenCount;
                        UnterstuetzungsStellen = null;
                    }
                }

                // Without labels the whole chain becomes one polyline.
                if (!style.WithText)
                {
                    if (style.DoSpline && style.StepSpline == 0.0)
                    {
                        var splineFlag = VdConstSplineFlag.SFlagQUADRATIC;
                        VdTools.CreatePolyline2D(_vdDocument, polyPoints, 0, pointCount, isoHeight,
                            splineFlag, style.LineWidth, style.FullLayer, style.Color.SysColor, 9020,
                            "GETEC_DGM_AACHEN_VDRAW", _melbeVik.BaseName);
                    }
                    else
                    {
                        var splineFlag = hasSpline
                                ? VdConstSplineFlag.SFlagFITTING
                                : VdConstSplineFlag.SFlagSTANDARD;
                        VdTools.CreatePolyline2D(_vdDocument, polyPoints, 0, pointCount, isoHeight, splineFlag, style.LineWidth,
                            style.FullLayer,
                            style.Color.SysColor, 9020, "GETEC_DGM_AACHEN_VDRAW", _melbeVik.BaseName);
                    }
                }
                else
                {
                    // With labels the chain is cut into pieces: each piece runs up to a label gap,
                    // the label sits in the gap, and drawing resumes at the gap's end.
                    var csPktAkt = new Point3D();
                    var csPktAkt2 = new Point3D();
                    var csPktNeu = new Point3D();
                    var startIndex = 0;
                    var endIndex = 0;
                    var textIndex = 0;
                    var isIsoBeginning = true;
                    while (true)
                    {
                        // On true, endIndex is the segment where the gap starts, csPktNeu the gap
                        // start, csPktAkt the gap end and textIndex the point after the gap end.
                        var isTextPossible = IsTextPossible(polyPoints, pointCount, startIndex, ref endIndex, ref textIndex,
                            isIsoBeginning, csPktNeu,
                            csPktAkt, textLength, style.DistanceText);

                        if (isTextPossible)
                        {
                            // From the second label on the full spacing applies; point endIndex +
                            // 1 is swapped for the gap start while the piece is drawn and restored
                            // afterwards, so the piece ends exactly at the gap.
                            isIsoBeginning = false;
                            csPktAkt2.Set(polyPoints[endIndex + 1]);
                            polyPoints[endIndex + 1]
                                .Set(csPktNeu);

                            if (style.DoSpline && style.StepSpline == 0.0)
                            {
                                var splineFlag = VdConstSplineFlag.SFlagQUADRATIC;
                                VdTools.CreatePolyline2D(_vdDocument, polyPoints, startIndex, endIndex - startIndex + 2, isoHeight,
                                    splineFlag,
                                    style.LineWidth, style.FullLayer, style.Color.SysColor, 9020,
                                    "GETEC_DGM_AACHEN_VDRAW", _melbeVik.BaseName);
                            }
                            else
                            {
                                var splineFlag = hasSpline
                                        ? VdConstSplineFlag.SFlagFITTING
                                        : VdConstSplineFlag.SFlagSTANDARD;
                                VdTools.CreatePolyline2D(_vdDocument, polyPoints, startIndex, endIndex - startIndex + 2, isoHeight, splineFlag,
                                    style.LineWidth,
                                    style.FullLayer, style.Color.SysColor, 9020, "GETEC_DGM_AACHEN_VDRAW",
                                    _melbeVik.BaseName);
                            }

                            polyPoints[endIndex + 1]
                                .Set(csPktAkt2);
                            // The label runs along the gap from its start to its end, centred
                            // between them at the contour height.
                            var angle = Math.Atan2(csPktAkt.Y - csPktNeu.Y, csPktAkt.X - csPktNeu.X);
                            csPktAkt2.X = (csPktAkt.X + csPktNeu.X) * 0.5;
                            csPktAkt2.Y = (csPktAkt.Y + csPktNeu.Y) * 0.5;
                            csPktAkt2.Z = polyPoints[startIndex].Z;
                            csPktAkt2.Z = isoHeight;
                            // Unless DrawIsoTextNorm is set, the angle is brought into the range
                            // from 0 up to a full turn and turned by π when it lies above π/2 up
                            // to the literal bound; e.g. a gap from (10, 0) to (0, 0) gives
                            // atan2(0, −10) = π, which becomes 2π and then 0.
                            if (CL_melbeVik_App.Defaults
                                .DrawIsoTextNorm == false)
                            {
                                while (angle < 0.0)
                                {
                                    angle += Math.PI * 2.0;
                                }

                                if (Math.PI / 2.0 < angle && angle <= 4.71238898038469)
                                {
                                    angle += Math.PI;
                                }

                                while (angle >= Math.PI * 2.0)
                                {
                                    angle -= Math.PI * 2.0;
                                }
                            }

                            // Labels carry id 9021 instead of the 9020 of the lines.
                            VdTools.CreateText(_vdDocument, csPktAkt2, text, (VdConstVerJust) 100,
                                (VdConstHorJust) 6, style.TextHeight, angle, style.FullLayer,
                                style.Color.SysColor,
                                9021, "GETEC_DGM_AACHEN_VDRAW", _melbeVik.BaseName);

                            // The point before textIndex is overwritten with the gap end, so the
                            // next piece starts right after the label.
                            startIndex = textIndex - 1;
                            polyPoints[startIndex].Set(csPktAkt);
                            endIndex = startIndex;
                        }
                        else
                        {
                            // No room for a further label: the points from startIndex to endIndex
                            // are drawn as a plain piece.
                            if (style.DoSpline && style.StepSpline == 0.0)
                            {
                                var splineFlag = VdConstSplineFlag.SFlagQUADRATIC;
                                VdTools.CreatePolyline2D(_vdDocument, polyPoints, startIndex, endIndex - startIndex, isoHeight,
                                    splineFlag, style.LineWidth, style.FullLayer, style.Color.SysColor,
                                    9020,
                                    "GETEC_DGM_AACHEN_VDRAW", _melbeVik.BaseName);
                            }
                            else
                            {
                                var splineFlag = hasSpline
                                        ? VdConstSplineFlag.SFlagFITTING
                                        : VdConstSplineFlag.SFlagSTANDARD;
                                VdTools.CreatePolyline2D(_vdDocument, polyPoints, startIndex, endIndex - startIndex, isoHeight, splineFlag,
                                    style.LineWidth,
                                    style.FullLayer, style.Color.SysColor, 9020, "GETEC_DGM_AACHEN_VDRAW",
                                    _melbeVik.BaseName);
                            }

                            startIndex = endIndex;
                        }

                        // IsTextPossible sets endIndex to pointCount once the chain is used up,
                        // which ends the loop.
                        if (endIndex >= pointCount)
                        {
                            break;
                        }
                    }
                }
            }
        } while (lineEnd < _melbeVik.ContourLines.Count);

        // FreezeLayer is called with false for the contour layer after drawing, as on the early
        // return for a single segment.
        VdTools.FreezeLayer(style.FullLayer, _vdDocument, false);
        return true;
    }

    /// <summary>
    /// Searches from ia for the next label place: about isoStepText along the line, where the line
    /// then keeps within IsoDiffWinkel of its direction for more than textLength. On true,
    /// startPoint is the gap start, nextPoint the gap end, ie the gap's segment and it the point
    /// after the gap end; otherwise ie is moved on or past the last point.
    /// </summary>
    private bool IsTextPossible(Point3D[] polyPoints, int polyPointsCount, int ia, ref int ie, ref int it,
        bool isIsoBeginning, Point3D startPoint, Point3D nextPoint, double textLength, double isoStepText)
    {
        var midPoint = new Point3D();
        var point = new Point3D();
        var point2 = new Point3D();
        var circle_ = new CIRCLE_2D();

        double distance;
        if (isIsoBeginning)
        {
            // Starting at 0.9 times the spacing puts the first label a tenth of the spacing along,
            // e.g. 2 units with spacing 20.
            distance = isoStepText * 0.9;
        }
        else
        {
            // A first segment longer than 50 spacings is returned as a plain piece without a
            // label.
            if (polyPoints[ia].Distance2D(polyPoints[ia + 1]) / isoStepText > 50)
            {
                ie = ia + 1;
                return false;
            }

            distance = 0.0;
        }

        var j = ia + 1;
        while (distance < isoStepText)
        {
            if (j >= polyPointsCount)
            {
                break;
            }

            distance += polyPoints[j - 1].Distance2D(polyPoints[j]);
            j++;
        }

        // The chain ended before the spacing was reached, so no label and the rest is drawn
        // plainly.
        if (j >= polyPointsCount && distance <= isoStepText)
        {
            ie = polyPointsCount;
            return false;
        }

        // ie is the segment on which the spacing is reached and distanceRest the part of it still
        // needed; e.g. segments 8 and 15 with spacing 20 from 0 put ie on the second segment, 12
        // along it.
        ie = j - 2;
        var distanceCurrent = polyPoints[ie].Distance2D(polyPoints[ie + 1]);
        var distanceBefore = distance - distanceCurrent;
        var distanceRest = isoStepText - distanceBefore;
        CutEdge(polyPoints[ie], polyPoints[ie + 1], startPoint, distanceRest);
        do
        {
            it = ie + 1;
            midPoint.Set(polyPoints[ie]);
            // polyPoints[ie] is temporarily replaced by the gap start so lengths are measured from
            // there; midPoint holds the original and is put back on every exit.
            polyPoints[ie].Set(startPoint);

            double lengthAlong = 0;
            var reachedEnd = false;
            var directionChanged = false;
            while (true)
            {
                lengthAlong += polyPoints[it - 1].Distance2D(polyPoints[it]);
                var lengthDirect = polyPoints[ie].Distance2D(polyPoints[it]);
                // There is room when both the length along the line and the straight distance from
                // the gap start exceed textLength.
                if (lengthAlong > textLength && lengthDirect > textLength)
                {
                    break;
                }

                // Reaching the last point without room means no label fits on the rest of this
                // chain.
                if (it == polyPointsCount - 1)
                {
                    reachedEnd = true;
                    break;
                }

                // When the direction from the gap start to the next point differs from the first
                // segment's by IsoDiffWinkel or more, the search moves one segment on and starts
                // again at its start point.
                if (!(Math.Abs(aldenorGeo.DiffRichtungswinkel(aldenorGeo.Richtungswinkel(polyPoints[ie],
                                polyPoints[ie + 1]),
                            aldenorGeo.Richtungswinkel(polyPoints[ie], polyPoints[it + 1]))) <
                      CL_melbeVik_App.Defaults.IsoDiffWinkel))
                {
                    directionChanged = true;
                    break;
                }

                it++;
            }

            if (reachedEnd)
            {
                polyPoints[ie].Set(midPoint);
                ie = polyPointsCount;
                return false;
            }

            if (directionChanged)
            {
                polyPoints[ie].Set(midPoint);
                ie++;
                startPoint.Set(polyPoints[ie]);
                continue;
            }

            // A gap inside one segment ends textLength along it; otherwise the gap end is where a
            // circle of radius textLength around the gap start crosses segment it − 1 to it, with
            // the straight cut as fallback.
            if (ie == it - 1)
            {
                CutEdge(polyPoints[ie], polyPoints[it], nextPoint, textLength);
            }
            else
            {
                circle_.rad = textLength;
                circle_.cp.Set(polyPoints[ie]);
                if (!CLgtcTG.intcircleln_ls(circle_, polyPoints[it - 1], polyPoints[it], point, point2, out _))
                {
                    CutEdge(polyPoints[ie], polyPoints[it], nextPoint, textLength);
                }
                else
                {
                    nextPoint.Set(point);
                    nextPoint.Z = polyPoints[ie].Z;
                }
            }

            polyPoints[ie].Set(midPoint);
            return true;
        } while (ie < polyPointsCount);

        ie = polyPointsCount;
        return false;
    }

    /// <summary>
    /// Writes into point3 the point length along point1 to point2, measured in 2D, with Z
    /// interpolated by the same factor; e.g. (0, 0, 10) to (3, 4, 20) with length 2.5 gives factor
    /// 0.5 and (1.5, 2, 15).
    /// </summary>
    private void CutEdge(Point3D point1, Point3D point2, Point3D point3, double length)
    {
        var factor = length / point1.Distance2D(point2);
        var deltaX = point2.X - point1.X;
        point3.X = point1.X + deltaX * factor;
        var deltaY = point2.Y - point1.Y;
        point3.Y = point1.Y + deltaY * factor;
        var deltaZ = point2.Z - point1.Z;
        point3.Z = point1.Z + deltaZ * factor;
    }

    /// <summary>
    /// Converts every polyface whose layer name equals name; because ConvertPolyface clears the
    /// points first, the last match is kept. Returns false when nothing matches or a conversion
    /// fails.
    /// </summary>
    private bool LoadPolyface(string name, vdDocument vdDocument)
    {
        _dgmInfo = new DgmInfo();
        _dgmInfo.SetDefaultLayers();

        var selection = vdDocument.Selections.Add("3D_Faces");
        var filter = new vdFilterObject();
        filter.Types.AddItem("vdPolyface");

        selection.FilterSelect(filter);

        var success = false;
        try
        {
            // Clear runs on the fresh DgmInfo, so every engine delete and show flag starts false.
            Clear();
            for (var i = 0; i < selection.Count; i++)
            {
                var vdPold = (vdPolyface) selection[i];
                if (!vdPold.Layer.Name.Equals(name))
                {
                    continue;
                }

                if (ConvertPolyface(vdPold) != DGM_Result.R_OKAY)
                {
                    return false;
                }

                success = true;
            }
        }
        finally
        {
            selection.RemoveAll();
            vdDocument.Selections.RemoveItem(selection);
        }

        return success;
    }

    /// <summary>
    /// Builds the engine from 3D faces on the named layer: the first three corners of each face
    /// form a triangle, and a corner that PunktExistiert finds with tolerance 0.01 reuses that
    /// point, so neighbouring faces share points. The fourth corner is not read.
    /// </summary>
    private bool Load3DPolyface(string name, vdDocument vdDocument)
    {
        _dgmInfo = new DgmInfo();
        _dgmInfo.SetDefaultLayers();

        var selection = vdDocument.Selections.Add("3D_Faces");
        var filter = new vdFilterObject();
        filter.Types.AddItem("vd3DFace");

        selection.FilterSelect(filter);

        var success = false;
        try
        {
            Clear();
            int punktIndex = -1;
            var indPkt = new[] {0, 0, 0, 0};

            for (var i = 0; i < selection.Count; i++)
            {
                var vdPold = (vd3DFace) selection[i];
                if (!vdPold.Layer.Name.Equals(name))
                {
                    continue;
                }

                for (var j = 0; j < 3; j++)
                {
                    var point = new Point3D(vdPold.VertexList[j].x,
                        vdPold.VertexList[j].y, vdPold.VertexList[j].z);
                    if (_melbeVik.Punkte.PunktExistiert(point, 0.01, ref punktIndex))
                    {
                        indPkt[j] = punktIndex;
                    }
                    else
                    {
                        _melbeVik.Punkte.AddNewPunkt(point, null, ref punktIndex);
                        indPkt[j] = punktIndex;
                    }
                }

                _melbeVik.AddDreieck(indPkt[0], indPkt[1], indPkt[2]);
                success = true;
            }
        }
        finally
        {
            selection.RemoveAll();
            vdDocument.Selections.RemoveItem(selection);
        }

        return success;
    }

    /// <summary>
    /// Draws a grid net as one quad polyface on the layer and returns its handle; vertices are
    /// added row by row, with Y outer and X inner.
    /// </summary>
    private vdHandle DrawGridNet(aldenorGridNetExtended gridNet, string layer, bool meterProgress)
    {
        _melbeVik.Application.m_bShowMitFarbe = _dgmInfo.ShowGradientColor;

        var point3D = new Point3D();
        var progress = 0;
        double startPercent = 0;

        VdTools.AddNewLayer(layer, _vdDocument);

        if (meterProgress)
        {
            _vdDocument.MeterProgress.start("", 100);
            _vdDocument.MeterProgress.SetProgressBarPercent(startPercent);
        }

        var vdPolyface = new vdPolyface(_vdDocument);
        vdPolyface.Layer = _vdDocument.Layers.FindName(layer);
        var maxProgress = gridNet.Count_HY * gridNet.Count_RX;

        for (var iY = 0; iY < gridNet.Count_HY; iY++)
        {
            for (var iX = 0; iX < gridNet.Count_RX; iX++)
            {
                gridNet.PunktKoordinaten(point3D, iX, iY);
                point3D.Z = gridNet.Data[iX][iY].Value;
                // Heights are scaled about the bottom-left height, then offset; e.g. value 110,
                // bottom-left 100, ScaleZ 2 and OffsetZ 5 give 100 + 20 + 5 = 125, and with ScaleZ
                // 1.0 only the offset applies.
                if (gridNet.ScaleZ != 1.0)
                {
                    point3D.Z -= gridNet.Point_BottomLeft.Z;
                    point3D.Z *= gridNet.ScaleZ;
                    point3D.Z += gridNet.Point_BottomLeft.Z;
                }

                point3D.Z += gridNet.OffsetZ;

                progress++;
                vdPolyface.VertexList.Add(new gPoint(point3D.X, point3D.Y, point3D.Z));
            }

            if (meterProgress)
            {
                // The vertex phase fills the first half of the progress bar and the face phase the
                // second.
                _vdDocument.MeterProgress.SetProgressBarPercent(progress * 100 / (double) maxProgress / 2);
            }
        }

        var current = -1;
        var count = gridNet.Count_HY * gridNet.Count_RX;
        var iFarbIndex = -1;
        for (var jj = 0; jj < gridNet.Count_HY - 1; jj++)
        {
            for (var ii = 0; ii < gridNet.Count_RX - 1; ii++)
            {
                // Cell (ii, jj) links the vertices of (ii, jj), (ii+1, jj), (ii+1, jj+1) and (ii,
                // jj+1), 1-based; with Count_RX 3, cell (0, 0) becomes 1, 2, 5, 4.
                var index1 = jj * gridNet.Count_RX + ii + 1;
                var index2 = jj * gridNet.Count_RX + ii + 1 + 1;
                var index3 = (jj + 1) * gridNet.Count_RX + ii + 1 + 1;
                var index4 = (jj + 1) * gridNet.Count_RX + ii + 1;

                // With colour display on, every face gets the colour index of the mesh colour;
                // otherwise -1.
                if (_melbeVik.Application.m_bShowMitFarbe)
                {
                    iFarbIndex = VdTools.SysColorToColorIndex(_vdDocument, _dgmInfo.MeshColor);
                }

                current++;
                vdPolyface.AddFaceItem(index1, index2, index3, index4, iFarbIndex);
            }

            if (meterProgress)
            {
                _vdDocument.MeterProgress.SetProgressBarPercent((count + current) * 100 / (double) count / 2);
            }
        }

        // Unlike DrawAsMesh, alpha and fast transparency are set unconditionally from the mesh
        // colour, and no XData tag is added here.
        vdPolyface.PenColor.SystemColor = _dgmInfo.MeshColor;
        vdPolyface.PenColor.AlphaBlending = _dgmInfo.MeshColor.A;
        vdPolyface.TransparencyMethod = vdFigure.TransparencyMethodEnum.transmethod_fast;
        if (_melbeVik.Application.m_bShowMitFarbe)
        {
            _vdDocument.RenderMode = vdRender.Mode.Render;
            var gradientColors = new ElevatedGradientColors();
            foreach (var gradientLayer in _dgmInfo.GradientLayers)
            {
                gradientColors.Elevations.Add(gradientLayer.To);
                gradientColors.SetAt(gradientLayer.To, gradientLayer.Color);
            }

            vdPolyface.GradientColors = gradientColors;
        }

        VdTools.AddToActiveLayoutEntities(_vdDocument, vdPolyface);

        if (meterProgress)
        {
            _vdDocument.MeterProgress.stop();
        }

        _vdDocument.Redraw(true);

        return vdPolyface.Handle;
    }

    /// <summary>
    /// Orders points by their 2D distance to the nearest existing DGM point, closest first.
    /// </summary>
    private List<Point3D> SortPoints(List<Point3D> points)
    {
        var listPointDist = new List<Tuple<Point3D, double>>();
        foreach (var point in points)
        {
            var nearestPoint = new Point3D();
            _melbeVik.GetNearestPoint(point, nearestPoint);

            var dist = point.Distance2D(nearestPoint);
            listPointDist.Add(new Tuple<Point3D, double>(point, dist));
        }

        // Distances are rounded to three decimals and OrderBy is stable, so points with the same
        // rounded distance keep their input order; e.g. 1.2344 and 1.2341 both count as 1.234.
        var sortedPoints = listPointDist.OrderBy(x => Math.Round(x.Item2, 3)).Select(x => x.Item1).ToList();
        return sortedPoints;
    }
}
