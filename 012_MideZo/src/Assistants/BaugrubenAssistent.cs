/*
 * Builds an excavation pit model in a VectorDraw document and evaluates it. A user-picked outline
 * becomes the pit form at a base height. It is offset outward into a workspace, and offset again
 * and raised by the depth into a slope head. Terrain models (DGMs) for the top, humus, bottom and
 * form surfaces are then built through DGMWrapper objects and compared to get volumes. All results
 * live in ActualBaugrube's Geometry, Info and Volumes, so the calls build on each other in order:
 * SetInitForm, DrawGrubenForm, DrawModel, DrawEstimatedBaugrube or DrawBaugrube, CalculateVolumes,
 * CreatePDFProtocol and the copy methods. Files are written to the temp directory given at
 * construction, and the copy and export methods read them back from there.
 */
using aldenor.DGM;
using aldenor.GEO;
using MigraDocCore.Rendering;
using MideZo.Data;
using MideZo.Interfaces;
using MideZo.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

namespace MideZo.Assistants
{
    /// <summary>
    /// Holds one pit per instance. ActualBaugrube is created once in the constructor and never
    /// replaced; only its Geometry object is swapped, by DeleteBaugrube.
    /// </summary>
    public class BaugrubenAssistent : IBaugrubenAssistent
    {
        /// <summary>
        /// Every entity, layer, selection and command in this class goes through this document.
        /// Figures created by offset and copy commands are read back as the last entity of its
        /// ActionLayout, so nothing may add entities between such a command and that read.
        /// </summary>
        private readonly vdDocument _vdDocument;

        /// <summary>
        /// Directory where DGM (.dg1), PDF, DXF and REB22 files are written. It is handed to every
        /// DGMWrapper created here, and CopyREB22Files and CopyPDFProtocol look for their source
        /// files in it.
        /// </summary>
        private readonly string _tempDir;

        public BaugrubenAssistent(vdDocument vdDocument, string tempDir)
        {
            _vdDocument = vdDocument;
            _tempDir = tempDir;
            ActualBaugrube = new Baugrube();
        }

        public IBaugrube ActualBaugrube { get; }

        /// <summary>
        /// Candidate outline accepted by SetInitForm. It only becomes part of the pit when
        /// DrawGrubenForm assigns it to Geometry.Form, and DeleteInitForm clears it again.
        /// </summary>
        public vdFigure InitForm { get; private set; }

        public bool FormDefined
        {
            get
            {
                return ActualBaugrube.Geometry.Form != null;
            }
        }

        /// <summary>
        /// True once form, workspace and slope head exist, which is the state DrawModel reaches
        /// when offset, slope angle and depth are all positive.
        /// </summary>
        public bool ModelCompleted
        {
            get
            {
                return FormDefined && ActualBaugrube.Geometry.Workspace != null && ActualBaugrube.Geometry.BoeschungsKopf != null;
            }
        }

        /// <summary>
        /// Also needs the upper and lower DGMs, so it becomes true only after DrawEstimatedBaugrube
        /// or DrawBaugrube. RedrawModel acts only in this state.
        /// </summary>
        public bool BaugrubeCompleted
        {
            get
            {
                return ActualBaugrube.Geometry.Form != null && ActualBaugrube.Geometry.Workspace != null && ActualBaugrube.Geometry.BoeschungsKopf != null && ActualBaugrube.Geometry.UpperDGM != null && ActualBaugrube.Geometry.LowerDGM != null;
            }
        }

        /// <summary>
        /// Accepts any circle, or a polyline with at least three vertices that does not cross
        /// itself. Every other figure returns false and leaves InitForm as it was. Layer properties
        /// are applied before the type check, so rejected figures receive them too.
        /// </summary>
        public bool SetInitForm(vdFigure figure)
        {
            figure.SetPropertiesFromLayer(_vdDocument);

            if (figure is vdCircle circle)
            {
                InitForm = circle;
                return true;
            }
            else if (figure is vdPolyline polyline)
            {
                if (polyline.VertexList.Count < 3)
                {
                    return false;
                }

                // An open polyline is closed on the caller's own figure, so later offsets treat
                // the outline as an area. This happens before the self-intersection test, so a
                // rejected polyline stays closed.
                if (polyline.Flag == VdConstPlineFlag.PlFlagOPEN)
                {
                    polyline.Flag = VdConstPlineFlag.PlFlagCLOSE;
                    polyline.Update();
                    polyline.Invalidate();
                }

                // The crossing test runs on a helper polyline that repeats the first vertex at the
                // end, so the closing segment is checked too, with z set to 0 so the test works in
                // the plane.
                vdPolyline p = new vdPolyline();
                p.VertexList.AddRange(polyline.VertexList);
                p.VertexList.Add(polyline.VertexList[0]);
                foreach (Vertex vertex in p.VertexList) vertex.z = 0;

                if (p.VertexList.SelfIntersect())
                {
                    return false;
                }

                InitForm = polyline;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Does nothing while InitForm is null. Otherwise it makes sure the model layer exists and
        /// adds the figure to the active layout if the document does not yet hold it. It then makes
        /// the figure the pit form on the model layer, drawn dashed, and moves it to baseHeight.
        /// </summary>
        public void DrawGrubenForm(double baseHeight)
        {
            if (InitForm != null)
            {
                VdTools.AddNewLayer(ActualBaugrube.Layers.Model, _vdDocument);

                // A figure already registered with the document is reused as it is, so it is never
                // added to the layout twice.
                if (!InitForm.IsDocumentRegister)
                {
                    InitForm.Layer = _vdDocument.Layers.FindName(ActualBaugrube.Layers.Model);
                    InitForm.SetUnRegisterDocument(_vdDocument);
                    InitForm.setDocumentDefaults();
                    _vdDocument.ActiveLayOut.Entities.Add(InitForm);
                }

                ActualBaugrube.Geometry.Form = InitForm;
                ActualBaugrube.Geometry.Form.Layer = _vdDocument.Layers.FindName(ActualBaugrube.Layers.Model);
                ActualBaugrube.Geometry.Form.SetPropertiesFromLayer(_vdDocument);
                ActualBaugrube.Geometry.Form.LineType = _vdDocument.LineTypes.DPIDash;

                UpdateGrubenForm(baseHeight);
            }
        }

        /// <summary>
        /// Requires Geometry.Form to be set. It moves the whole outline to one height: the circle
        /// center's z, or the z of every polyline vertex. For example, baseHeight 98.5 puts all
        /// vertices at z = 98.5. The value is stored in Info.BaseHeight, which DrawBaugrube and
        /// DrawBoeschung read later.
        /// </summary>
        public void UpdateGrubenForm(double baseHeight)
        {
            // Invalidating before and after the change repaints both the old and the new position
            // of the figure.
            ActualBaugrube.Geometry.Form.Invalidate();
            if (ActualBaugrube.Geometry.Form is vdCircle circle)
            {
                circle.Center.z = baseHeight;
            }
            else if (ActualBaugrube.Geometry.Form is vdPolyline polyline)
            {
                foreach (Vertex vertex in polyline.VertexList) vertex.z = baseHeight;
            }
            ActualBaugrube.Geometry.Form.Update();
            ActualBaugrube.Geometry.Form.Invalidate();
            ActualBaugrube.Info.BaseHeight = baseHeight;
        }

        /// <summary>
        /// Any previous workspace is marked deleted first. On success, the entity the offset
        /// command added last becomes the workspace, and the offset is recorded in Info.Workspace.
        /// </summary>
        public void DrawWorkspace(double offset)
        {
            if (ActualBaugrube.Geometry.Workspace != null)
            {
                DeleteForm(ActualBaugrube.Geometry.Workspace);
            }

            // The side point sits at the largest possible x and y, which lies outside any closed
            // outline, so the offset copy grows outward from the form.
            if (_vdDocument.CommandAction.CmdOffset(ActualBaugrube.Geometry.Form, offset, new gPoint(double.MaxValue, double.MaxValue, 0d)))
            {
                ActualBaugrube.Geometry.Workspace = _vdDocument.ActionLayout.Entities.Last;
                ActualBaugrube.Geometry.Workspace.SetPropertiesFromLayer(_vdDocument);
                ActualBaugrube.Geometry.Workspace.Update();
                ActualBaugrube.Geometry.Workspace.Invalidate();
                ActualBaugrube.Info.Workspace = offset;
            }
        }

        /// <summary>
        /// Needs a workspace. The horizontal offset is depth divided by the tangent of the slope
        /// angle: depth 3 at 45° gives 3 / 1 = 3, and at 60° about 3 / 1.732 = 1.73. The copy is
        /// then raised by depth, so the head lies that far above the workspace. DrawModel calls
        /// this only with a positive angle and depth, which keeps the tangent away from zero.
        /// </summary>
        public void DrawBoeschungsKopf(SlopeAngle slopeAngle, double depth)
        {
            if (ActualBaugrube.Geometry.BoeschungsKopf != null)
            {
                DeleteForm(ActualBaugrube.Geometry.BoeschungsKopf);
            }

            double offset = depth / Math.Tan(slopeAngle.GetRadian());
            if (_vdDocument.CommandAction.CmdOffset(
                ActualBaugrube.Geometry.Workspace,
                offset,
                new gPoint(double.MaxValue, double.MaxValue, 0d)))
            {
                vdFigure newForm = _vdDocument.ActionLayout.Entities.Last;
                // Raising happens after the offset, so the workspace stays at base height and only
                // the new head is lifted by depth.
                if (newForm is vdCircle circle)
                {
                    circle.Center.z += depth;
                }
                else if (newForm is vdPolyline polyLine)
                {
                    foreach (Vertex vertex in polyLine.VertexList) vertex.z += depth;
                }

                ActualBaugrube.Geometry.BoeschungsKopf = newForm;
                ActualBaugrube.Geometry.BoeschungsKopf.Update();
                ActualBaugrube.Geometry.BoeschungsKopf.Invalidate();
            }
        }

        /// <summary>
        /// Draws nothing unless offset &gt; 0. The slope head is added only when the slope angle
        /// and depth are both positive; otherwise ModelCompleted stays false.
        /// </summary>
        public void DrawModel(double offset, SlopeAngle slopeAngle, double depth)
        {
            if (offset > 0)
            {
                DrawWorkspace(offset);

                if (slopeAngle.Value > 0 && depth > 0)
                {
                    DrawBoeschungsKopf(slopeAngle, depth);
                }
            }
        }

        /// <summary>
        /// Acts only on a complete pit. DeleteBaugrube removes the DGM layers, slope head and
        /// workspace but keeps the form. The form is then moved to the new height and workspace and
        /// head are redrawn. The DGMs are not rebuilt here, so BaugrubeCompleted is false
        /// afterwards.
        /// </summary>
        public void RedrawModel(double offset, SlopeAngle slopeAngle, double depth, double baseHeight)
        {
            if (BaugrubeCompleted)
            {
                DeleteBaugrube();
                UpdateGrubenForm(baseHeight);
                DrawModel(offset, slopeAngle, depth);
            }
        }

        /// <summary>
        /// Estimates a terrain when no survey is given. The slope head's bounding box is widened by
        /// 10, its four corners become points of a selection, and CreateAndSaveDGM meshes and saves
        /// them under the temp directory. Needs a slope head. The DGM layer is frozen afterwards,
        /// which hides the mesh.
        /// </summary>
        public void DrawEstimatedUpperDGM()
        {
            ActualBaugrube.Geometry.UpperDGM = new DGMWrapper(_vdDocument, _tempDir);

            // The DGM name is the layer name without its first five characters; the humus, lower
            // and form DGMs use the same Substring(5). The color's alpha is 150 out of 255.
            DgmInfo info = new DgmInfo()
            {
                Name = ActualBaugrube.Layers.DGMOben.Substring(5),
                MeshColor = Color.FromArgb(150, 50, 205, 50),
                Selection = _vdDocument.Selections.Add("tmpUpperDGM")
            };
            // The named selection is fetched by the same name on every call, so RemoveAll drops
            // points left over from an earlier run.
            info.Selection.RemoveAll();
            // The box is widened before its corners are taken, so the estimated surface reaches
            // past the slope head on every side.
            ActualBaugrube.Geometry.BoeschungsKopf.BoundingBox.AddWidth(10d);
            info.Selection.Add(new vdPoint(_vdDocument, ActualBaugrube.Geometry.BoeschungsKopf.BoundingBox.UpperLeft));
            info.Selection.Add(new vdPoint(_vdDocument, ActualBaugrube.Geometry.BoeschungsKopf.BoundingBox.LowerRight));
            info.Selection.Add(new vdPoint(_vdDocument, ActualBaugrube.Geometry.BoeschungsKopf.BoundingBox.Max));
            info.Selection.Add(new vdPoint(_vdDocument, ActualBaugrube.Geometry.BoeschungsKopf.BoundingBox.Min));

            ActualBaugrube.Geometry.UpperDGM.CreateAndSaveDGM(info, _tempDir);

            VdTools.FreezeLayer(ActualBaugrube.Layers.DGMOben, _vdDocument, true);
        }

        /// <summary>
        /// Returns true for humusDepth ≤ 0 without looking at the terrain. Otherwise it finds the
        /// lowest terrain height over the workspace and requires it to lie more than humusDepth
        /// above the workspace height. The candidates are DGM points inside the outline and heights
        /// interpolated at its vertices; a circle is approximated by 100 points. Example: lowest
        /// terrain 101.2, workspace 98.5, humus 0.3 gives 2.7 &gt; 0.3, so true.
        /// </summary>
        public bool CheckHumusDepth(IDGMWrapper dgmWrapper, double humusDepth)
        {
            if (humusDepth <= 0)
            {
                return true;
            }

            // Starting from the DGM's maximum means any lower sample replaces it. If no point lies
            // inside the outline and no vertex can be interpolated, the maximum itself is
            // compared. For a workspace that is neither circle nor polyline, formHeight stays 0.
            double minHeight = dgmWrapper.MaxHeight;
            double formHeight = 0;

            if (ActualBaugrube.Geometry.Workspace is vdPolyline polyline)
            {
                // UpdateGrubenForm and the offset give all workspace vertices one height, so the
                // first vertex stands for the whole outline.
                formHeight = polyline.VertexList[0].z;
                foreach (CL_melbeVik_Punkt punkt in dgmWrapper.MelbeVik.Punkte.m_alPunkte)
                {
                    if (VdTools.InsidePolygon(VdTools.NewGPoint(punkt.Koordinaten), polyline.VertexList))
                    {
                        if (punkt.Koordinaten.Z < minHeight)
                        {
                            minHeight = punkt.Koordinaten.Z;
                        }
                    }
                }
                foreach (Vertex vertex in polyline.VertexList)
                {
                    Point3D p = VdTools.NewPoint3D(vertex);
                    // The height is read from p.Z after the call, and vertices for which the call
                    // returns false are left out of the minimum.
                    if (dgmWrapper.InterpolatePointHeight(p))
                    {
                        if (p.Z < minHeight)
                        {
                            minHeight = p.Z;
                        }
                    }
                }
            }
            else if (ActualBaugrube.Geometry.Workspace is vdCircle circle)
            {
                formHeight = circle.Center.z;
                // The 100 division points serve as the polygon for the inside test and as the
                // sample points for interpolation.
                Vertexes divided = new Vertexes(circle.Divide(100));
                foreach (CL_melbeVik_Punkt punkt in dgmWrapper.MelbeVik.Punkte.m_alPunkte)
                {
                    if (VdTools.InsidePolygon(VdTools.NewGPoint(punkt.Koordinaten), divided))
                    {
                        if (punkt.Koordinaten.Z < minHeight)
                        {
                            minHeight = punkt.Koordinaten.Z;
                        }
                    }
                }
                foreach (Vertex vertex in divided)
                {
                    Point3D p = VdTools.NewPoint3D(vertex);
                    if (dgmWrapper.InterpolatePointHeight(p))
                    {
                        if (p.Z < minHeight)
                        {
                            minHeight = p.Z;
                        }
                    }
                }
            }
            // The difference must strictly exceed humusDepth, so a terrain exactly humusDepth
            // above the workspace returns false.
            return (minHeight - formHeight) > humusDepth;
        }

        /// <summary>
        /// Returns one of three results. It gives false at the first DGM point inside the workspace
        /// that lies at or below the workspace height, or at the first workspace vertex inside the
        /// DGM that is not below it. It gives true when at least one sample was found and all of
        /// them lie above. It gives null when no sample touched the DGM, for example when the
        /// terrain lies entirely beside the pit, or when the workspace is neither a circle nor a
        /// polyline.
        /// </summary>
        public bool? IsBaugrubeCovered(IDGMWrapper dgmWrapper)
        {
            int isBelow = 0;
            double formHeight;
            if (ActualBaugrube.Geometry.Workspace is vdPolyline polyline)
            {
                formHeight = polyline.VertexList[0].z;
                foreach (CL_melbeVik_Punkt punkt in dgmWrapper.MelbeVik.Punkte.m_alPunkte)
                {
                    if (VdTools.InsidePolygon(VdTools.NewGPoint(punkt.Koordinaten), polyline.VertexList))
                    {
                        // Points at exactly the workspace height count as not covering, so they
                        // return false at once.
                        if (punkt.Koordinaten.Z <= formHeight)
                        {
                            return false;
                        }
                        isBelow++;
                    }
                }
                foreach (Vertex vertex in polyline.VertexList)
                {
                    Point3D p = VdTools.NewPoint3D(vertex);
                    // Vertices outside the DGM's area are ignored instead of failing the check;
                    // only those within it are counted or rejected.
                    if (dgmWrapper.PointWithinDGM(p))
                    {
                        if (dgmWrapper.PointBelowDGM(p))
                        {
                            isBelow++;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else if (ActualBaugrube.Geometry.Workspace is vdCircle circle)
            {
                formHeight = circle.Center.z;
                Vertexes divided = new Vertexes(circle.Divide(100));
                foreach (CL_melbeVik_Punkt punkt in dgmWrapper.MelbeVik.Punkte.m_alPunkte)
                {
                    if (VdTools.InsidePolygon(VdTools.NewGPoint(punkt.Koordinaten), divided))
                    {
                        if (punkt.Koordinaten.Z <= formHeight)
                        {
                            return false;
                        }
                        isBelow++;
                    }
                }
                foreach (Vertex vertex in divided)
                {
                    Point3D p = VdTools.NewPoint3D(vertex);
                    if (dgmWrapper.PointWithinDGM(p))
                    {
                        if (dgmWrapper.PointBelowDGM(p))
                        {
                            isBelow++;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            // The cast to bool? lets the conditional have a type that can hold null.
            return isBelow > 0 ? (bool?)true : null;
        }

        /// <summary>
        /// Uses a surveyed terrain as the upper DGM. First, workspace points outside the mesh are
        /// collected. Then the slope head is redrawn with a depth taken from the terrain's height
        /// range, and its outside points are collected too. If any were found, a gray temporary DGM
        /// is loaded from the same file and widened toward them, so the slope can later be cut
        /// against terrain that covers the whole pit.
        /// </summary>
        public void SetUpperDGM(IDGMWrapper dgmWrapper, double baseHeight, SlopeAngle slopeAngle)
        {
            ActualBaugrube.Geometry.UpperDGM = dgmWrapper;

            PolyLine3D pl = null;
            List<Point3D> additionalPoints = new List<Point3D>();
            if (ActualBaugrube.Geometry.Workspace is vdCircle circle)
            {
                pl = circle.GetPolyLine3DFromEntity(true);
            }
            else if (ActualBaugrube.Geometry.Workspace is vdPolyline polyline)
            {
                pl = polyline.GetPolyLine3DFromEntity(true);
            }
            foreach (Point3D p in pl)
            {
                // Each outline point off the mesh takes the height of the nearest DGM point, so it
                // can later extend the terrain at a plausible level.
                if (!ActualBaugrube.Geometry.UpperDGM.PointWithinDGM(p))
                {
                    Point3D modifiedPoint = new Point3D();
                    ActualBaugrube.Geometry.UpperDGM.MelbeVik.GetNearestPoint(p, modifiedPoint);
                    p.Z = modifiedPoint.Z;
                    additionalPoints.Add(p);
                }
            }

            // The midpoint of the terrain's height range minus the base height. Example: heights
            // from 100 to 104 and base height 98 give 102 − 98 = 4.
            double depth = (dgmWrapper.MaxHeight + dgmWrapper.MinHeight) / 2 - baseHeight;
            if (ActualBaugrube.Geometry.BoeschungsKopf != null)
            {
                ActualBaugrube.Geometry.BoeschungsKopf.Invalidate();
                ActualBaugrube.Geometry.BoeschungsKopf.Deleted = true;
            }
            DrawBoeschungsKopf(slopeAngle, depth);
            if (ActualBaugrube.Geometry.BoeschungsKopf is vdCircle circle2)
            {
                pl = circle2.GetPolyLine3DFromEntity(true);
            }
            else if (ActualBaugrube.Geometry.BoeschungsKopf is vdPolyline polyline2)
            {
                pl = polyline2.GetPolyLine3DFromEntity(true);
            }
            foreach (Point3D p in pl)
            {
                if (!ActualBaugrube.Geometry.UpperDGM.PointWithinDGM(p))
                {
                    Point3D modifiedPoint = new Point3D();
                    ActualBaugrube.Geometry.UpperDGM.MelbeVik.GetNearestPoint(p, modifiedPoint);
                    p.Z = modifiedPoint.Z;
                    additionalPoints.Add(p);
                }
            }
            if (additionalPoints.Count > 0)
            {
                ActualBaugrube.Geometry.TempDGM = new DGMWrapper(_vdDocument, _tempDir);
                ActualBaugrube.Geometry.TempDGM.LoadFromFile(ActualBaugrube.Geometry.UpperDGM.FilePath);
                // RandSetzen is called only when the loaded DGM has no border yet; the loop below
                // needs the border's point indices.
                if (ActualBaugrube.Geometry.TempDGM.MelbeVik.Rand.Count == 0)
                {
                    ActualBaugrube.Geometry.TempDGM.MelbeVik.RandSetzen();
                }

                Vertexes vertexes = new Vertexes();
                for (int i = 0; i < ActualBaugrube.Geometry.TempDGM.MelbeVik.Rand.Count; i++)
                {
                    // Rand holds indices into Punkte, so each border entry is looked up to get its
                    // coordinates.
                    CL_melbeVik_Punkt punkt = ActualBaugrube.Geometry.TempDGM.MelbeVik.Punkte[ActualBaugrube.Geometry.TempDGM.MelbeVik.Rand[i]];
                    vertexes.Add(VdTools.NewGPoint(punkt.Koordinaten));
                }
                vdPolyline tmpPolyLine = new vdPolyline(_vdDocument, vertexes);
                // The DGM border is offset toward the first outside point, by the largest distance
                // of any outside point from the DGM (CalculateOffset). On success the vertices of
                // that offset line replace the collected points, so the added points form a band
                // along the whole border instead of isolated spots.
                if (_vdDocument.CommandAction.CmdOffset(
                    tmpPolyLine,
                    CalculateOffset(ActualBaugrube.Geometry.TempDGM, additionalPoints),
                    VdTools.NewGPoint(additionalPoints.First())))
                {
                    additionalPoints.Clear();
                    tmpPolyLine = (vdPolyline)_vdDocument.ActionLayout.Entities.Last;
                    foreach (Vertex vertex in tmpPolyLine.VertexList)
                    {
                        additionalPoints.Add(VdTools.NewPoint3D(vertex));
                    }
                }
                // Whichever polyline tmpPolyLine holds at this point, the helper or its offset
                // copy, only supplied coordinates and is marked deleted.
                tmpPolyLine.Invalidate();
                tmpPolyLine.Deleted = true;
                ActualBaugrube.Geometry.TempDGM.Info.Name = ActualBaugrube.Layers.Temp;
                ActualBaugrube.Geometry.TempDGM.Info.MeshColor = Color.Gray;
                ActualBaugrube.Geometry.TempDGM.Info.ShowBorderEdge = false;
                ActualBaugrube.Geometry.TempDGM.Info.ShowBreakingEdge = false;
                // The temporary DGM gets the extra points only after its name, color and edge
                // display are set.
                ActualBaugrube.Geometry.TempDGM.AddPoints(additionalPoints);
                VdTools.FreezeLayer(ActualBaugrube.Geometry.TempDGM.Info.Layers.Main, _vdDocument, true);
            }
        }

        /// <summary>
        /// Cuts the slope from the workspace outline into the terrain. TempDGM is used when it
        /// exists, UpperDGM otherwise. The angle is passed in gon: radians × 200 / π, so 45° =
        /// 0.785 rad becomes 50 gon. If a handle comes back, a closed clone of that entity replaces
        /// the slope head on the model layer. Info.Depth and Info.SlopeAngle are updated only in
        /// that case.
        /// </summary>
        public void DrawBoeschung(SlopeAngle slopeAngle)
        {
            var melbeVikBoeschParameter = new CL_melbeVik_BoeschParameter()
            {
                m_bAbwaerts = false,
                m_bDoLinksVomPolygon = true,
                m_bPlotHilfslinien = true,
                m_bPlotPolygon = true,
                m_csLayer = ActualBaugrube.Layers.Boeschung,
                m_dStep = 1,
                m_nFarbe = 7,
                WinkelGon = slopeAngle.GetRadian() * 200 / Math.PI
            };

            PolyLine3D pl = null;
            if (ActualBaugrube.Geometry.Workspace is vdCircle circle)
            {
                pl = circle.GetPolyLine3DFromEntity(true);
            }
            else if (ActualBaugrube.Geometry.Workspace is vdPolyline polyline)
            {
                pl = polyline.GetPolyLine3DFromEntity(true);
            }
            // pl stays null for a workspace of any other type, and then nothing is drawn or
            // recorded.
            if (pl != null)
            {
                vdHandle boeschungsId = ActualBaugrube.Geometry.TempDGM == null
                    ? ActualBaugrube.Geometry.UpperDGM.CreateBoeschungFromPolyline(pl, melbeVikBoeschParameter)
                    : ActualBaugrube.Geometry.TempDGM.CreateBoeschungFromPolyline(pl, melbeVikBoeschParameter);

                if (boeschungsId != null)
                {
                    ActualBaugrube.Geometry.BoeschungsKopf.Invalidate();
                    ActualBaugrube.Geometry.BoeschungsKopf.Deleted = true;
                    // The clone, not the returned entity itself, becomes the head. The cast
                    // requires the returned entity to be a polyline.
                    vdPolyline bk = (vdPolyline)((vdPrimary)_vdDocument.FindFromHandle(boeschungsId, typeof(vdPrimary))).Clone(_vdDocument);
                    bk.Flag = VdConstPlineFlag.PlFlagCLOSE;
                    ActualBaugrube.Geometry.BoeschungsKopf = bk;
                    ActualBaugrube.Geometry.BoeschungsKopf.Layer = _vdDocument.Layers.FindName(ActualBaugrube.Layers.Model);
                    ActualBaugrube.Geometry.BoeschungsKopf.SetPropertiesFromLayer(_vdDocument);
                    _vdDocument.ActionLayout.Entities.AddItem(ActualBaugrube.Geometry.BoeschungsKopf);

                    if (ActualBaugrube.Geometry.BoeschungsKopf is vdCircle bkC)
                    {
                        pl = bkC.GetPolyLine3DFromEntity(true);
                    }
                    else if (ActualBaugrube.Geometry.BoeschungsKopf is vdPolyline bkPl)
                    {
                        pl = bkPl.GetPolyLine3DFromEntity(true);
                    }
                    // Depth is the mean head height, rounded to two decimals, minus the base
                    // height. Example: vertex heights 101.2 and 101.4 with base 98.5 give 101.3 −
                    // 98.5 = 2.8.
                    ActualBaugrube.Info.Depth = Math.Round(pl.Sum(x => x.Z) / pl.Count, 2) - ActualBaugrube.Info.BaseHeight;
                    ActualBaugrube.Info.SlopeAngle = slopeAngle;
                }
            }
        }

        /// <summary>
        /// Builds an estimated humus surface humusDepth below the estimated terrain. A copy of the
        /// workspace is raised by depth − humusDepth, and a copy of the slope head is lowered by
        /// humusDepth and used as the border edge. Example: depth 3 and humus 0.3 put the workspace
        /// copy 2.7 above base height. Both copies are marked deleted once the DGM is saved.
        /// </summary>
        public void DrawEstimatedHumusDGM(double depth, double humusDepth)
        {
            ActualBaugrube.Geometry.HumusDGM = new DGMWrapper(_vdDocument, _tempDir);

            DgmInfo info = new DgmInfo()
            {
                Name = ActualBaugrube.Layers.DGMHumus.Substring(5),
                MeshColor = Color.FromArgb(100, 50, 205, 50),
                Selection = _vdDocument.Selections.Add("tmpHumusDGM")
            };
            info.Selection.RemoveAll();

            vdSelection tmp = _vdDocument.Selections.Add("tmp");
            tmp.RemoveAll();
            tmp.Add(ActualBaugrube.Geometry.Workspace);
            // CmdCopy from the origin to (0, 0, dz) moves the copy straight up or down by dz.
            _vdDocument.CommandAction.CmdCopy(tmp, new gPoint(0d, 0d, 0d), new gPoint(0d, 0d, depth - humusDepth));
            vdFigure humus = _vdDocument.ActionLayout.Entities.Last;
            info.Selection.Add(humus);

            tmp.RemoveAll();
            tmp.Add(ActualBaugrube.Geometry.BoeschungsKopf);
            _vdDocument.CommandAction.CmdCopy(tmp, new gPoint(0d, 0d, 0d), new gPoint(0d, 0d, -1 * humusDepth));
            // Each copy is read back as the last entity of the action layout right after its
            // command, before anything else is added.
            vdFigure boeschung = _vdDocument.ActionLayout.Entities.Last;
            info.Selection.Add(boeschung);

            tmp.RemoveAll();
            // The lowered slope head limits the mesh, so the humus surface ends where the lowered
            // head runs.
            info.BorderEdge = boeschung;

            ActualBaugrube.Geometry.HumusDGM.CreateAndSaveDGM(info, _tempDir);

            humus.Invalidate();
            humus.Deleted = true;
            boeschung.Invalidate();
            boeschung.Deleted = true;

            VdTools.FreezeLayer(ActualBaugrube.Layers.DGMHumus, _vdDocument, true);
            ActualBaugrube.Info.HumusDepth = humusDepth;
        }

        /// <summary>
        /// Surveyed case. The upper DGM's file is loaded into a new wrapper, CopyVertically shifts
        /// it down by humusDepth under the humus name, and the result is exported as a .dg1 file
        /// into the temp directory, where CopyPDFProtocol expects to find it.
        /// </summary>
        public void DrawHumusDGM(double humusDepth)
        {
            ActualBaugrube.Geometry.HumusDGM = new DGMWrapper(_vdDocument, _tempDir);
            ActualBaugrube.Geometry.HumusDGM.LoadFromFile(ActualBaugrube.Geometry.UpperDGM.FilePath);
            ActualBaugrube.Geometry.HumusDGM.Info.MeshColor = Color.FromArgb(100, 50, 205, 50);

            if (ActualBaugrube.Geometry.BoeschungsKopf is vdCircle circle)
            {
                circle.GetPolyLine3DFromEntity(true);
            }
            else if (ActualBaugrube.Geometry.BoeschungsKopf is vdPolyline polyLine)
            {
                polyLine.GetPolyLine3DFromEntity(true);
            }

            ActualBaugrube.Geometry.HumusDGM.CopyVertically(ActualBaugrube.Layers.DGMHumus.Substring(5), -1 * humusDepth);
            ActualBaugrube.Geometry.HumusDGM.ExportToFile(Path.Combine(_tempDir, ActualBaugrube.Geometry.HumusDGM.Name + ".dg1"), string.Empty);

            VdTools.FreezeLayer(ActualBaugrube.Layers.DGMHumus, _vdDocument, true);
            ActualBaugrube.Info.HumusDepth = humusDepth;
        }

        /// <summary>
        /// Meshes the pit's lower surface from the form, workspace and slope head, bounded by the
        /// slope head, whose border edge is not shown. For a circular form, the center is added as
        /// a point as well.
        /// </summary>
        public void DrawLowerDGM()
        {
            ActualBaugrube.Geometry.LowerDGM = new DGMWrapper(_vdDocument, _tempDir);

            DgmInfo info = new DgmInfo()
            {
                Name = ActualBaugrube.Layers.DGMUnten.Substring(5),
                MeshColor = Color.FromArgb(150, 255, 165, 0),
                Selection = _vdDocument.Selections.Add("tmpLowerDGM")
            };
            info.Selection.RemoveAll();

            if (ActualBaugrube.Geometry.Form is vdCircle cFrom)
            {
                info.Selection.Add(new vdPoint(_vdDocument, cFrom.Center));
            }
            info.Selection.Add(ActualBaugrube.Geometry.Form);
            info.Selection.Add(ActualBaugrube.Geometry.Workspace);
            info.Selection.Add(ActualBaugrube.Geometry.BoeschungsKopf);
            info.ShowBorderEdge = false;
            info.BorderEdge = ActualBaugrube.Geometry.BoeschungsKopf;

            ActualBaugrube.Geometry.LowerDGM.CreateAndSaveDGM(info, _tempDir);

            VdTools.FreezeLayer(ActualBaugrube.Layers.DGMUnten, _vdDocument, true);
        }

        /// <summary>
        /// Meshes a surface over the form alone, bounded by the form. CalculateVolumes compares the
        /// upper DGM against it to get the backfill.
        /// </summary>
        public void DrawFormDGM()
        {
            ActualBaugrube.Geometry.FormDGM = new DGMWrapper(_vdDocument, _tempDir);

            DgmInfo info = new DgmInfo()
            {
                Name = ActualBaugrube.Layers.DGMForm.Substring(5),
                MeshColor = Color.Gray,
                Selection = _vdDocument.Selections.Add("tmpFormDGM")
            };
            info.Selection.RemoveAll();

            if (ActualBaugrube.Geometry.Form is vdCircle cFrom)
            {
                info.Selection.Add(new vdPoint(_vdDocument, cFrom.Center));
            }
            info.Selection.Add(ActualBaugrube.Geometry.Form);
            info.ShowBorderEdge = false;
            info.BorderEdge = ActualBaugrube.Geometry.Form;

            ActualBaugrube.Geometry.FormDGM.CreateAndSaveDGM(info, _tempDir);

            VdTools.FreezeLayer(ActualBaugrube.Layers.DGMForm, _vdDocument, true);
        }

        /// <summary>
        /// The order matters. The upper DGM must exist before DrawBoeschung cuts the slope against
        /// it. The humus step copies the slope head that DrawBoeschung has just replaced. The lower
        /// DGM uses that final head as its border. With humusDepth 0, only the depth is recorded
        /// and no humus DGM is built.
        /// </summary>
        public void DrawEstimatedBaugrube(double depth, SlopeAngle slopeAngle, double humusDepth)
        {
            DrawEstimatedUpperDGM();
            DrawBoeschung(slopeAngle);
            if (humusDepth != 0)
            {
                DrawEstimatedHumusDGM(depth, humusDepth);
            }
            else
            {
                ActualBaugrube.Info.HumusDepth = humusDepth;
            }
            DrawLowerDGM();
            DrawFormDGM();
            _vdDocument.Redraw(false);
            ActualBaugrube.Estimated = true;
        }

        /// <summary>
        /// Same sequence against a surveyed terrain. SetUpperDGM reads the base height that
        /// UpdateGrubenForm stored in Info.BaseHeight. Estimated is set to false so later steps can
        /// tell the two cases apart.
        /// </summary>
        public void DrawBaugrube(IDGMWrapper dgmWrapper, SlopeAngle slopeAngle, double humusDepth)
        {
            SetUpperDGM(dgmWrapper, ActualBaugrube.Info.BaseHeight, slopeAngle);
            DrawBoeschung(slopeAngle);
            if (humusDepth != 0)
            {
                DrawHumusDGM(humusDepth);
            }
            else
            {
                ActualBaugrube.Info.HumusDepth = humusDepth;
            }
            DrawLowerDGM();
            DrawFormDGM();
            _vdDocument.Redraw(false);
            ActualBaugrube.Estimated = false;
        }

        public void DeleteInitForm()
        {
            if (InitForm != null)
            {
                DeleteForm(InitForm);
                InitForm = null;
            }
        }

        /// <summary>
        /// Unlike DeleteBaugrube, this also removes the form and clears all three outline
        /// references, so FormDefined becomes false.
        /// </summary>
        public void DeleteModel()
        {
            DeleteForm(ActualBaugrube.Geometry.Form);
            DeleteForm(ActualBaugrube.Geometry.Workspace);
            DeleteForm(ActualBaugrube.Geometry.BoeschungsKopf);
            ActualBaugrube.Geometry.Form = null;
            ActualBaugrube.Geometry.Workspace = null;
            ActualBaugrube.Geometry.BoeschungsKopf = null;
        }

        /// <summary>
        /// Removes the temporary, form, lower, humus and upper DGM layers, the slope layer, the
        /// slope head and the workspace. The Geometry object is then replaced by a new one that
        /// keeps only the form, so the DGM references are dropped as well.
        /// </summary>
        public void DeleteBaugrube()
        {
            if (ActualBaugrube.Geometry.TempDGM != null)
            {
                DeleteLayer(ActualBaugrube.Geometry.TempDGM.Info.Layers.Main);
            }
            DeleteLayer(ActualBaugrube.Layers.DGMForm);
            DeleteLayer(ActualBaugrube.Layers.DGMUnten);
            DeleteLayer(ActualBaugrube.Layers.DGMHumus);
            DeleteLayer(ActualBaugrube.Layers.DGMOben);
            DeleteLayer(ActualBaugrube.Layers.Boeschung);
            DeleteForm(ActualBaugrube.Geometry.BoeschungsKopf);
            DeleteForm(ActualBaugrube.Geometry.Workspace);
            ActualBaugrube.Geometry = new BaugrubeGeometry() { Form = ActualBaugrube.Geometry.Form };
        }

        /// <summary>
        /// Runs up to three comparisons and returns false at the first failed one. With humus:
        /// humus vs lower gives Trench, upper vs lower gives the total cut, and HumusRemoval is
        /// total minus trench. Without humus: Trench is the total cut and HumusRemoval is 0. Upper
        /// vs form gives the backfill. Example: total cut 500, humus cut 450, form cut 120 give
        /// trench 450, humus 50 and backfill 450 + 50 − 120 = 380.
        /// </summary>
        public bool CalculateVolumes()
        {
            double summeAuftrag = 0;
            double summeAbtrag;
            double flaecheAbtrag;
            double flaecheAuftrag;

            // DGMs mit dem DGM vom Boden vergleichen
            CL_melbeVik_Parameter_Massen parameter = new CL_melbeVik_Parameter_Massen
            {
                m_bCreateDG3 = false,
                m_bCreateREB22 = true,
                m_bDrawAufAbtrag = false,
                m_bDrawRaster = true,
                m_bMitRaster = false
            };

            if (ActualBaugrube.Geometry.HumusDGM != null)
            {
                // The same parameter object is reused, so DefineDefaultGrid runs again before each
                // comparison to fit the grid to that pair of DGMs.
                parameter.DefineDefaultGrid(
                    ActualBaugrube.Geometry.HumusDGM.MelbeVik,
                    ActualBaugrube.Geometry.LowerDGM.MelbeVik);
                // A failed comparison ends the calculation with false.
                if (!CalculateVolumes(
                    ActualBaugrube.Geometry.HumusDGM.MelbeVik,
                    ActualBaugrube.Geometry.LowerDGM.MelbeVik,
                    parameter,
                    string.Empty,
                    string.Empty,
                    out summeAuftrag,
                    out summeAbtrag,
                    out flaecheAuftrag,
                    out flaecheAbtrag))
                {
                    return false;
                }
                ActualBaugrube.Volumes.Trench = summeAbtrag;
            }

            // The areas from this upper vs lower comparison give TotalArea; the later form
            // comparison overwrites the out values but not TotalArea.
            parameter.DefineDefaultGrid(
                ActualBaugrube.Geometry.UpperDGM.MelbeVik,
                ActualBaugrube.Geometry.LowerDGM.MelbeVik);
            if (!CalculateVolumes(
                ActualBaugrube.Geometry.UpperDGM.MelbeVik,
                ActualBaugrube.Geometry.LowerDGM.MelbeVik,
                parameter,
                string.Empty,
                string.Empty,
                out summeAuftrag,
                out summeAbtrag,
                out flaecheAuftrag,
                out flaecheAbtrag))
            {
                return false;
            }
            ActualBaugrube.Volumes.TotalArea = flaecheAbtrag + flaecheAuftrag;

            if (ActualBaugrube.Geometry.HumusDGM != null)
            {
                ActualBaugrube.Volumes.HumusRemoval = summeAbtrag - ActualBaugrube.Volumes.Trench;
            }
            else
            {
                ActualBaugrube.Volumes.HumusRemoval = 0;
                ActualBaugrube.Volumes.Trench = summeAbtrag;
            }

            double resWorkspaceFlaeche, resWorkspaceUmfang;
            // Math.Abs keeps the bottom area non-negative whatever sign CmdArea reports for the
            // workspace.
            _vdDocument.CommandAction.CmdArea("E", ActualBaugrube.Geometry.Workspace, out resWorkspaceFlaeche, out resWorkspaceUmfang);
            ActualBaugrube.Volumes.BottomArea = Math.Abs(resWorkspaceFlaeche);

            parameter.DefineDefaultGrid(
                ActualBaugrube.Geometry.UpperDGM.MelbeVik,
                ActualBaugrube.Geometry.FormDGM.MelbeVik);
            if (!CalculateVolumes(
                ActualBaugrube.Geometry.UpperDGM.MelbeVik,
                ActualBaugrube.Geometry.FormDGM.MelbeVik,
                parameter,
                string.Empty,
                string.Empty,
                out summeAuftrag,
                out summeAbtrag,
                out flaecheAuftrag,
                out flaecheAbtrag))
            {
                return false;
            }
            // summeAbtrag now holds the cut of the upper DGM against the form DGM, which is
            // subtracted from trench plus humus removal.
            ActualBaugrube.Volumes.Backfill = ActualBaugrube.Volumes.Trench + ActualBaugrube.Volumes.HumusRemoval - summeAbtrag;

            return true;
        }

        /// <summary>
        /// Dimensions are added on their own layer first. The text height is the larger side of the
        /// slope head's box divided by 40, so a 20 × 12 box gives 0.5. Then the view is switched to
        /// 2D wireframe, extra boundary lines are drawn if needed, other layers are hidden, an
        /// image is captured, and the view is restored. Next the PDF is written to the temp
        /// directory as the pit name plus .pdf, and a DXF is exported there.
        /// </summary>
        public bool CreatePDFProtocol(string baustelle, string gewerk, EExportOptions eExportOptions = EExportOptions.Model)
        {
            VdTools.AddNewLayer(ActualBaugrube.Layers.Bemassung, _vdDocument);
            vdLayer dimLayer = _vdDocument.Layers.FindName(ActualBaugrube.Layers.Bemassung);
            double textHeight = Math.Max(ActualBaugrube.Geometry.BoeschungsKopf.BoundingBox.Height, ActualBaugrube.Geometry.BoeschungsKopf.BoundingBox.Width) / 40;
            if (ActualBaugrube.Geometry.Form is vdCircle)
            {
                // A circular form gives a circular workspace: it is dimensioned across itself, and
                // the slope head against it.
                CreateDimension((vdCircle)ActualBaugrube.Geometry.Workspace, dimLayer, textHeight);
                CreateDimension((vdPolyline)ActualBaugrube.Geometry.BoeschungsKopf, (vdCircle)ActualBaugrube.Geometry.Workspace, dimLayer, textHeight);
            }
            else if (ActualBaugrube.Geometry.Form is vdPolyline)
            {
                vdPolyline formPolyline = (vdPolyline)ActualBaugrube.Geometry.Workspace;
                vdPolyline boeschungPolyLine = (vdPolyline)ActualBaugrube.Geometry.BoeschungsKopf;

                CreateDimensions(formPolyline, dimLayer, textHeight, false);
                // Workspace dimensions go on one side of each edge and slope head dimensions on
                // the other. The corner filter is used only when the head has more than three
                // vertices more than the workspace, as happens when the head comes from a terrain
                // cut.
                CreateDimensions(boeschungPolyLine, dimLayer, textHeight, true, boeschungPolyLine.VertexList.Count - formPolyline.VertexList.Count > 3);
            }
            // Changes recorded between this call and the Undo below are grouped, so one Undo
            // reverts them. The dimensions were created before the group opened, so they remain,
            // and their layer is frozen afterwards.
            _vdDocument.UndoHistory.StoreUndoGroup(true);

            vdRender.Mode renderMode = _vdDocument.RenderMode;
            vdCommandAction.View3D_Wire2d(_vdDocument);
            if (ActualBaugrube.Geometry.TempDGM != null)
            {
                GenerateBoundary();
            }

            ShowOnlyBaugrube();
            _vdDocument.Palette.Background = Color.White;
            _vdDocument.Palette.Forground = Color.Black;

            // The model's current view is saved first, so SetFromView can restore it after the
            // image is captured.
            vdView view = new vdView(_vdDocument, "ActualView");
            _vdDocument.Views.AddItem(view);
            view.SetFromLayout(_vdDocument.Model);
            Bitmap image;
            image = VdTools.SaveView(_vdDocument, "VISW", null);
            _vdDocument.Model.SetFromView(view);
            // Rendering is switched back only when the document was not already in 2D wireframe
            // before.
            if (renderMode != vdRender.Mode.Wire2d)
            {
                vdCommandAction.View3D_Render(_vdDocument);
            }
            _vdDocument.UndoHistory.StoreUndoGroup(false);
            _vdDocument.UndoHistory.Undo();
            VdTools.FreezeLayer(ActualBaugrube.Layers.Bemassung, _vdDocument, true);

            // The PDF is built from ActualBaugrube and the captured image, so volumes and info
            // should be computed before this call.
            MeasurementCertPDF pdf = new MeasurementCertPDF("Messurkunde", ActualBaugrube, image);
            pdf.GenerateDocument(baustelle, gewerk);
            pdf.SaveFile(Path.Combine(_tempDir, ActualBaugrube.Name + ".pdf"));

            return ExportBaugrube(_tempDir, eExportOptions);
        }

        /// <summary>
        /// Draws red lines on the temp layer. They show the parts of the slope head that lie within
        /// the upper DGM, and the parts of the upper DGM's border that lie within the lower DGM, so
        /// both are visible in the protocol image. Needs the slope head to be a polyline.
        /// </summary>
        private void GenerateBoundary()
        {
            vdPolyline lower = ActualBaugrube.Geometry.BoeschungsKopf as vdPolyline;
            List<Vertexes> allLines = ActualBaugrube.Geometry.UpperDGM.FindLinesWithinDGM(lower, 10);
            // The upper DGM's border is computed only if missing; its point indices are turned
            // into a polyline below.
            if (ActualBaugrube.Geometry.UpperDGM.MelbeVik.Rand.Count == 0)
            {
                ActualBaugrube.Geometry.UpperDGM.MelbeVik.RandSetzen();
            }

            Vertexes vertexes = new Vertexes();
            for (int i = 0; i < ActualBaugrube.Geometry.UpperDGM.MelbeVik.Rand.Count; i++)
            {
                CL_melbeVik_Punkt punkt = ActualBaugrube.Geometry.UpperDGM.MelbeVik.Punkte[ActualBaugrube.Geometry.UpperDGM.MelbeVik.Rand[i]];
                vertexes.Add(VdTools.NewGPoint(punkt.Koordinaten));
            }
            vdPolyline upper = new vdPolyline(_vdDocument, vertexes);
            allLines.AddRange(ActualBaugrube.Geometry.LowerDGM.FindLinesWithinDGM(upper, 10));

            foreach (Vertexes vs in allLines)
            {
                // Only lines with at least two points are drawn, and only when AddNewLayer returns
                // true for the temp layer.
                if (vs.Count > 1 && VdTools.AddNewLayer(ActualBaugrube.Layers.Temp, _vdDocument))
                {
                    vdPolyline polyLine = new vdPolyline(_vdDocument, vs);
                    polyLine.Layer = _vdDocument.Layers.FindName(ActualBaugrube.Layers.Temp);
                    polyLine.PenColor = new vdColor(Color.Red);
                    polyLine.LineWeight = VdConstLineWeight.LW_100;
                    _vdDocument.ActiveLayOut.Entities.AddItem(polyLine);
                }
            }
        }

        /// <summary>
        /// Divide(2) gives two points that split the circle into two equal arcs. The dimension
        /// measures between them, with its line through the center.
        /// </summary>
        private void CreateDimension(vdCircle circle, vdLayer layer, double scale)
        {
            gPoints points = circle.Divide(2);
            vdDimension dimension = new vdDimension(_vdDocument)
            {
                ReferenceObj = circle,
                DefPoint1 = points[0],
                DefPoint2 = points[1],
                LinePosition = circle.Center,
                DecimalPrecision = 2,
                LineWeight = VdConstLineWeight.LW_0,
                TextHeight = scale,
                ArrowSize = scale,
                Layer = layer
            };
            dimension.PenColor.ByLayer = true;
            dimension.TextBackGroundMask = true;
            dimension.TextBackGroundMaskColor = new vdColor(vdColor.ColorType.BackGroundColor);
            _vdDocument.ActiveLayOut.Entities.AddItem(dimension);
        }

        /// <summary>
        /// The measured points are the head's closest points to the workspace circle's two division
        /// points, so the dimension spans the slope head across the same direction. The dimension
        /// line sits at their midpoint.
        /// </summary>
        private void CreateDimension(vdPolyline polyline, vdCircle circle, vdLayer layer, double scale)
        {
            gPoints points = circle.Divide(2);
            vdDimension dimension = new vdDimension(_vdDocument)
            {
                ReferenceObj = polyline,
                DefPoint1 = polyline.getClosestPointTo(points[0]),
                DefPoint2 = polyline.getClosestPointTo(points[1]),
                LineWeight = VdConstLineWeight.LW_0,
                TextHeight = scale,
                ArrowSize = scale,
                Layer = layer,
            };
            dimension.LinePosition = (dimension.DefPoint1 + dimension.DefPoint2) * 0.5;
            dimension.DecimalPrecision = 2;
            dimension.PenColor.ByLayer = true;
            dimension.TextBackGroundMask = true;
            dimension.TextBackGroundMaskColor = new vdColor(vdColor.ColorType.BackGroundColor);
            dimension.TextStyle.Bold = false;
            _vdDocument.ActiveLayOut.Entities.AddItem(dimension);
        }

        /// <summary>
        /// Coordinates are rounded to three decimals, and one dimension is created per edge,
        /// including the closing edge from the last point back to the first. The over flag chooses
        /// the side of the edge where the text goes.
        /// </summary>
        private void CreateDimensions(vdPolyline polyline, vdLayer layer, double scale, bool over, bool analyse = false)
        {
            PolyLine3D pl = polyline.GetPolyLine3DFromEntity(true);
            foreach (Point3D p in pl)
            {
                p.X = Math.Round(p.X, 3);
                p.Y = Math.Round(p.Y, 3);
                p.Z = Math.Round(p.Z, 3);
            }
            // With analyse set, a point is kept only when the direction of its outgoing edge
            // differs from its incoming edge by more than 20 in Richtungswinkel's units. Indices
            // wrap around: for 5 points, point 0 compares edge 4→0 with 0→1. Smooth runs of many
            // short edges are reduced to their corners this way.
            if (analyse)
            {
                PolyLine3D analysedPoints = new PolyLine3D();
                for (int i = 0; i < pl.Count; i++)
                {
                    int j = i - 1;
                    if (i == 0)
                    {
                        j = pl.Count - 1;
                    }
                    int k = i + 1;
                    if (k == pl.Count)
                    {
                        k = 0;
                    }
                    double angle1 = aldenorGeo.Richtungswinkel(pl[j], pl[i]);
                    double angle2 = aldenorGeo.Richtungswinkel(pl[i], pl[k]);
                    if (Math.Abs(angle2 - angle1) > 20)
                    {
                        analysedPoints.Add(pl[i]);
                    }
                }
                pl = analysedPoints;
            }

            for (int i = 0; i < pl.Count; i++)
            {
                Point3D p1 = pl[i];
                int endIndex = i + 1;
                if (endIndex == pl.Count)
                {
                    endIndex = 0;
                }
                Point3D p2 = pl[endIndex];
                vdDimension dimension = new vdDimension(_vdDocument)
                {
                    ReferenceObj = polyline,
                    LineIsInvisible = true,
                    ExtLineVisible = false,
                    DecimalPrecision = 2,
                    LineWeight = VdConstLineWeight.LW_0,
                    TextHeight = scale,
                    ArrowSize = scale,
                    Layer = layer
                };
                dimension.PenColor.ByLayer = true;
                dimension.TextBackGroundMask = true;
                dimension.TextBackGroundMaskColor = new vdColor(vdColor.ColorType.BackGroundColor);
                dimension.DefPoint1 = new gPoint(p1.X, p1.Y, p1.Z);
                dimension.DefPoint2 = new gPoint(p2.X, p2.Y, p2.Z);
                // The text box height is TextHeight plus TextDist, so the offset keeps the text
                // clear of the edge.
                dimension.LinePosition = SetTextPosition(p1, p2, dimension.TextHeight + dimension.TextDist, over);
                _vdDocument.ActiveLayOut.Entities.AddItem(dimension);
            }
        }

        /// <summary>
        /// Returns the text position beside the midpoint of an edge. The unit direction is turned
        /// by 90° to one side, (−y, x) when over and (y, −x) otherwise, and the position is shifted
        /// by 0.5 or 1.5 text box heights. Example: an edge from (0,0) to (10,0) with over set
        /// moves along (0,1) away from (5,0).
        /// </summary>
        private gPoint SetTextPosition(Point3D start, Point3D end, double textBoxHeight, bool over)
        {
            Vector normal = new Vector(end.X - start.X, end.Y - start.Y, end.Z - start.Z);
            normal.Normalize();

            Vector move;
            if (over)
            {
                move = new Vector(-1.0 * normal.y, normal.x, normal.z);
            }
            else
            {
                move = new Vector(normal.y, -1.0 * normal.x, normal.z);
            }

            Vector up;
            // The shift depends on the edge direction, angle below 200 or not, and on the side.
            // This mixes 0.5 and 1.5 box heights, so text on either side of edges running in
            // opposite directions still sits off the edge.
            double angle = aldenorGeo.Richtungswinkel(normal.x, normal.y);
            if (over)
            {
                if (angle < 200)
                {
                    up = move * (textBoxHeight * 0.5);
                }
                else
                {
                    up = move * (textBoxHeight * 1.5);
                }
            }
            else
            {
                if (angle < 200)
                {
                    up = move * (textBoxHeight * 1.5);
                }
                else
                {
                    up = move * (textBoxHeight * 0.5);
                }
            }

            return new gPoint()
            {
                x = 0.5 * (start.X + end.X) + up.x,
                y = 0.5 * (start.Y + end.Y) + up.y,
                z = 0.5 * (start.Z + end.Z) + up.z
            };
        }

        /// <summary>
        /// Copies the three REB22 result files named after the lower DGM from the temp directory
        /// into dir. Each target is named with the pit name and a timestamp taken separately for
        /// each file. It returns false at the first missing file, and copies already made stay in
        /// place. Existing targets are overwritten.
        /// </summary>
        public bool CopyREB22Files(string dir)
        {
            string filePath = Path.Combine(_tempDir, ActualBaugrube.Geometry.LowerDGM.Name + ".REB22.dat");
            if (File.Exists(filePath))
            {
                File.Copy(
                    filePath,
                    Path.Combine(dir, "OBMENO_Baugrube_" + ActualBaugrube.Name + "_" + string.Format("{0:yyyy-MM-dd_HH-mm_ss}", DateTime.Now) + ".dat"),
                    true);
            }
            else
            {
                return false;
            }

            filePath = Path.Combine(_tempDir, ActualBaugrube.Geometry.LowerDGM.Name + ".REB22.lst");
            if (File.Exists(filePath))
            {
                File.Copy(
                    filePath,
                    Path.Combine(dir, "OBMENO_Baugrube_" + ActualBaugrube.Name + "_" + string.Format("{0:yyyy-MM-dd_HH-mm_ss}", DateTime.Now) + ".lst"),
                    true);
            }
            else
            {
                return false;
            }

            filePath = Path.Combine(_tempDir, ActualBaugrube.Geometry.LowerDGM.Name + ".REB22_Result.pdf");
            if (File.Exists(filePath))
            {
                File.Copy(
                    filePath,
                    Path.Combine(dir, "OBMENO_Baugrube_" + ActualBaugrube.Name + "_" + string.Format("{0:yyyy-MM-dd_HH-mm_ss}", DateTime.Now) + ".pdf"),
                    true);
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the PDF, DXF and lower DGM file; each is required, and the method returns false
        /// at the first one missing, leaving earlier copies in dir. The upper DGM is copied if its
        /// file exists, otherwise exported directly into dir. The humus DGM is required only when
        /// one exists. The form DGM's points are saved as a .koo file.
        /// </summary>
        public bool CopyPDFProtocol(string dir)
        {
            string filePath = Path.Combine(_tempDir, ActualBaugrube.Name + ".pdf");
            if (!File.Exists(filePath))
            {
                return false;
            }
            else
            {
                File.Copy(filePath, Path.Combine(dir, ActualBaugrube.Name + ".pdf"), true);
            }

            filePath = Path.Combine(_tempDir, ActualBaugrube.Name + ".dxf");
            if (!File.Exists(filePath))
            {
                return false;
            }
            else
            {
                File.Copy(filePath, Path.Combine(dir, ActualBaugrube.Name + ".dxf"), true);
            }

            filePath = Path.Combine(_tempDir, ActualBaugrube.Geometry.LowerDGM.Name + ".dg1");
            if (!File.Exists(filePath))
            {
                return false;
            }
            else
            {
                File.Copy(filePath, Path.Combine(dir, ActualBaugrube.Geometry.LowerDGM.Name + ".dg1"), true);
            }

            filePath = Path.Combine(_tempDir, ActualBaugrube.Geometry.UpperDGM.Name + ".dg1");
            if (File.Exists(filePath))
            {
                File.Copy(filePath, Path.Combine(dir, ActualBaugrube.Geometry.UpperDGM.Name + ".dg1"), true);
            }
            else
            {
                ActualBaugrube.Geometry.UpperDGM.ExportToFile(Path.Combine(dir, ActualBaugrube.Geometry.UpperDGM.Name + ".dg1"), string.Empty);
            }

            if (ActualBaugrube.Geometry.HumusDGM != null)
            {
                filePath = Path.Combine(_tempDir, ActualBaugrube.Geometry.HumusDGM.Name + ".dg1");
                if (!File.Exists(filePath))
                {
                    return false;
                }
                else
                {
                    File.Copy(filePath, Path.Combine(dir, ActualBaugrube.Geometry.HumusDGM.Name + ".dg1"), true);
                }
            }

            if (ActualBaugrube.Geometry.FormDGM != null)
            {
                // Setting FileName_Pkt changes the form DGM's own point file path to the target
                // directory, and SaveKoo writes there.
                ActualBaugrube.Geometry.FormDGM.MelbeVik.FileName_Pkt = Path.Combine(dir, ActualBaugrube.Name + ".koo");
                ActualBaugrube.Geometry.FormDGM.MelbeVik.SaveKoo();
            }

            return true;
        }

        /// <summary>
        /// The file is always dir plus the pit name plus .dxf. Model and DGMs export a new document
        /// that holds only the copied pit entities; DGMs also includes the DGM layers, and nothing
        /// is written if the merge fails. All, Backup and every other value export the whole
        /// working document, whose external file version is set to DXF2010 for good.
        /// </summary>
        public bool ExportBaugrube(string dir, EExportOptions exportOptions)
        {
            string filePath = Path.Combine(dir, ActualBaugrube.Name + ".dxf");

            switch (exportOptions)
            {
                case EExportOptions.Model:
                case EExportOptions.DGMs:
                    vdDocumentComponent exportComponent = new vdDocumentComponent(new Container());
                    exportComponent.Document.FileProperties.ExternalFileVersion = "DXF2010";
                    bool res = CopyBaugrube(_vdDocument, exportComponent.Document, exportOptions == EExportOptions.DGMs);
                    if (res)
                    {
                        exportComponent.Document.ExportToFile(filePath);
                    }
                    return res;

                case EExportOptions.All:
                case EExportOptions.Backup:
                default:
                    _vdDocument.FileProperties.ExternalFileVersion = "DXF2010";
                    return _vdDocument.ExportToFile(filePath);
            }
        }

        /// <summary>
        /// Null is ignored. The figure is only marked deleted after being invalidated, so it stays
        /// in its entity collection.
        /// </summary>
        private void DeleteForm(vdFigure figure)
        {
            if (figure != null)
            {
                figure.Invalidate();
                figure.Deleted = true;
            }
        }

        /// <summary>
        /// Undo recording is switched off while the layer's objects and the layer are removed, so
        /// the removal is not undoable. PopEnable restores the previous setting.
        /// </summary>
        private void DeleteLayer(string name)
        {
            _vdDocument.UndoHistory.PushEnable(false);
            VdTools.DeleteAllObjectsOnLayer(name, _vdDocument);
            VdTools.RemoveLayerWithBlocks(_vdDocument.Layers.FindName(name), _vdDocument);
            _vdDocument.UndoHistory.PopEnable();
        }

        /// <summary>
        /// Makes the model layer active, then switches off and freezes every layer not in the list,
        /// so only the pit's layers appear in the protocol image. The form DGM's layer is not in
        /// the list.
        /// </summary>
        private void ShowOnlyBaugrube()
        {
            _vdDocument.ActiveLayer = _vdDocument.Layers.FindName(ActualBaugrube.Layers.Model);
            foreach (vdLayer layer in _vdDocument.Layers)
            {
                if (layer.Name != ActualBaugrube.Layers.Temp &&
                    layer.Name != "_DGM_" + ActualBaugrube.Layers.Temp &&
                    layer.Name != ActualBaugrube.Layers.Model &&
                    layer.Name != ActualBaugrube.Layers.Bemassung &&
                    layer.Name != ActualBaugrube.Layers.Boeschung &&
                    layer.Name != ActualBaugrube.Layers.DGMHumus &&
                    layer.Name != ActualBaugrube.Layers.DGMOben &&
                    layer.Name != ActualBaugrube.Layers.DGMUnten)
                {
                    layer.On = false;
                    layer.Frozen = true;
                }
            }
        }

        /// <summary>
        /// Returns the largest 3D distance from any given point to its nearest DGM point. Example:
        /// distances 2.1, 4.7 and 3.0 give 4.7. Max throws on an empty list, and SetUpperDGM calls
        /// this only when points were collected. pointP2 is reused as the output for every lookup.
        /// </summary>
        private double CalculateOffset(IDGMWrapper dgmWrapper, List<Point3D> points)
        {
            List<double> temp = new List<double>();
            Point3D pointP2 = new Point3D();
            foreach (Point3D point in points)
            {
                dgmWrapper.MelbeVik.GetNearestPoint(point, pointP2);
                temp.Add(point.Distance3D(pointP2));
            }
            return temp.Max();
        }

        /// <summary>
        /// The out values are zeroed first so they are defined even when Massenbilanz fails. With a
        /// raster, the cut and fill sums are recomputed cell by cell from the raster. The drawing
        /// blocks run only when their flags are set; the public CalculateVolumes clears
        /// m_bDrawAufAbtrag and m_bMitRaster, so there only the balance itself runs.
        /// </summary>
        private bool CalculateVolumes(
            CL_melbeVik dgm1,
            CL_melbeVik dgm2,
            CL_melbeVik_Parameter_Massen parameter,
            string layer1,
            string layer2,
            out double summeAuftrag,
            out double summeAbtrag,
            out double grundflaecheAuftrag,
            out double grundflaecheAbtrag)
        {
            CL_melbeVik_AufAbtragRaster aufAbtragRaster = null;
            summeAuftrag = 0d;
            summeAbtrag = 0d;
            grundflaecheAuftrag = 0d;
            grundflaecheAbtrag = 0d;
            if (!dgm1.Massenbilanz(dgm2, parameter, ref aufAbtragRaster, ref summeAuftrag, ref summeAbtrag, ref grundflaecheAuftrag, ref grundflaecheAbtrag))
            {
                return false;
            }

            if (parameter.m_bMitRaster)
            {
                summeAuftrag = 0d;
                summeAbtrag = 0d;
                for (int y = 0; y < parameter.m_clGridNet.Count_HY; y++)
                {
                    for (int x = 0; x < parameter.m_clGridNet.Count_RX; x++)
                    {
                        summeAuftrag += aufAbtragRaster.Auftrag(x, y);
                        summeAbtrag += aufAbtragRaster.Abtrag(x, y);
                    }
                }
            }

            if (parameter.m_bDrawAufAbtrag)
            {
                IDGMWrapper boden = new DGMWrapper(_vdDocument, _tempDir);
                if (boden.LoadDG3(dgm2.FileName_Pkt))
                {
                    boden.DrawDG3(layer1, layer1);
                }

                // The DG3 file used for drawing is deleted afterwards unless DG3 creation was
                // requested.
                if (!parameter.m_bCreateDG3 && File.Exists(boden.MelbeVik.FileName_Dg3))
                {
                    File.Delete(boden.MelbeVik.FileName_Dg3);
                }
            }

            if (parameter.m_bMitRaster && parameter.m_bDrawRaster)
            {
                DrawFlatGridNet(dgm1.BaseName, parameter.m_clGridNet, 9041, 9042, parameter.m_dTextHoehe, layer2);
                Point3D p1 = parameter.m_clGridNet.PunktKoordinaten(0, 0);
                Point3D p2 = parameter.m_clGridNet.PunktKoordinaten(1, 0);
                // The grid's rotation comes from its first row (cell 0,0 to 1,0) and is used for
                // all labels.
                double angle = Math.Atan2(p2.Y - p1.Y, p2.X - p1.X);
                Color auftragColor = Color.Green;
                Color abtragColor = Color.Red;
                if (_vdDocument.RenderMode == vdRender.Mode.Render && parameter.m_bDrawAufAbtrag)
                {
                    auftragColor = Color.DarkGreen;
                    abtragColor = Color.DarkRed;
                }
                for (int y = 0; y < parameter.m_clGridNet.Count_HY; y++)
                {
                    for (int x = 0; x < parameter.m_clGridNet.Count_RX; x++)
                    {
                        Point3D a = parameter.m_clGridNet.PunktKoordinaten(x, y + 1);
                        Point3D a2 = parameter.m_clGridNet.PunktKoordinaten(x, y);
                        // Moves each label corner inward by half a text height scaled by how far
                        // the side runs along one grid step. For a side spanning exactly one
                        // Step_RX in x, a and a2 each shift by half a text height toward each
                        // other.
                        double offset = ((a.X - a2.X) / parameter.m_clGridNet.Step_RX * parameter.m_dTextHoehe) / 2;
                        double offsetH = ((a.Y - a2.Y) / parameter.m_clGridNet.Step_HY * parameter.m_dTextHoehe) / 2;
                        a.X -= offset;
                        a.Y -= offsetH;
                        a2.X += offset;
                        a2.Y += offsetH;
                        double h1 = Math.Round(aufAbtragRaster.Auftrag(x, y), 3);
                        double h2 = Math.Round(aufAbtragRaster.Abtrag(x, y), 3);
                        // Cut and fill are rounded to three decimals, and a value that rounds to
                        // zero gets no label.
                        if (h1 != 0)
                        {
                            string text = string.Format(CultureInfo.InvariantCulture, " {0:F3}", h1);
                            VdTools.CreateMText(
                                _vdDocument,
                                a,
                                text,
                                ETextAusrichtung.OLINKS,
                                parameter.m_dTextHoehe,
                                angle,
                                string.Empty,
                                layer2,
                                auftragColor,
                                new XData("GETEC_DGM_AACHEN_VDRAW", dgm1.BaseName, 9042));
                        }
                        if (h2 != 0)
                        {
                            string text = string.Format(CultureInfo.InvariantCulture, " {0:F3}", h2);
                            VdTools.CreateMText(
                                _vdDocument,
                                a2,
                                text,
                                ETextAusrichtung.ULINKS,
                                parameter.m_dTextHoehe,
                                angle,
                                string.Empty,
                                layer2,
                                abtragColor,
                                new XData("GETEC_DGM_AACHEN_VDRAW", dgm1.BaseName, 9042));
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Draws Count_HY + 1 lines in one direction and Count_RX + 1 in the other, so a grid of 3
        /// × 2 cells gets 3 lines one way and 4 the other. XData is attached only for positive ids.
        /// Unless textHeight ≤ 0, each cell gets a 1-based "x/y" label at its center.
        /// </summary>
        private void DrawFlatGridNet(string baseName, aldenorGridNet gridNet, int gridId, int textId, double textHeight, string layer)
        {
            XData xData = null;
            if (gridId > 0)
            {
                xData = new XData("GETEC_DGM_AACHEN_VDRAW", baseName, gridId);
            }
            for (int y = 0; y <= gridNet.Count_HY; y++)
            {
                VdTools.CreatePolyline3D(
                    _vdDocument,
                    gridNet.PunktKoordinaten(0, y),
                    gridNet.PunktKoordinaten(gridNet.Count_RX, y),
                    layer,
                    256,
                    "ByLayer",
                    1,
                    xData);
            }

            for (int x = 0; x <= gridNet.Count_RX; x++)
            {
                VdTools.CreatePolyline3D(
                    _vdDocument,
                    gridNet.PunktKoordinaten(x, 0),
                    gridNet.PunktKoordinaten(x, gridNet.Count_HY),
                    layer,
                    256,
                    "ByLayer",
                    1,
                    xData);
            }

            if (textHeight <= 0)
            {
                return;
            }

            Point3D p1 = gridNet.PunktKoordinaten(0, 0);
            Point3D p2 = gridNet.PunktKoordinaten(1, 0);
            double angle = Math.Atan2(p2.Y - p1.Y, p2.X - p1.X);
            XData xDataText = textId > 0 ? new XData("GETEC_DGM_AACHEN_VDRAW", baseName, textId) : null;
            for (int y = 0; y < gridNet.Count_HY; y++)
            {
                for (int x = 0; x < gridNet.Count_RX; x++)
                {
                    Point3D p1Quad = gridNet.PunktKoordinaten(x, y);
                    Point3D p2Quad = gridNet.PunktKoordinaten(x + 1, y + 1);
                    // Only X and Y are averaged, so the label keeps the z of the cell's first
                    // corner.
                    p1Quad.X = (p1Quad.X + p2Quad.X) * 0.5;
                    p1Quad.Y = (p1Quad.Y + p2Quad.Y) * 0.5;
                    string text = string.Format("{0}/{1}", x + 1, y + 1);
                    VdTools.CreateMText(
                        _vdDocument,
                        p1Quad,
                        text,
                        ETextAusrichtung.ZENTRIERT,
                        textHeight,
                        angle,
                        string.Empty,
                        layer,
                        6,
                        xDataText);
                }
            }
        }

        /// <summary>
        /// Switches both documents to their model layout. It selects the source entities on the
        /// model layer, plus the lower, upper and humus DGM layers when withDGMs is set, and merges
        /// them into the target. While selecting, the source lock method is set to OnAllEdits and
        /// then restored. All target layers are unlocked, thawed and switched on, so the exported
        /// file shows everything.
        /// </summary>
        private bool CopyBaugrube(vdDocument vdDocumentFrom, vdDocument vdDocumentTo, bool withDGMs)
        {
            if (!vdDocumentFrom.Model.IsActive)
            {
                vdDocumentFrom.ActiveLayOut = vdDocumentFrom.Model;
            }
            if (!vdDocumentTo.Model.IsActive)
            {
                vdDocumentTo.ActiveLayOut = vdDocumentTo.Model;
            }

            vdDocument.LockLayerMethodEnum lockMethod = vdDocumentFrom.LockLayerMethod;
            vdDocumentFrom.LockLayerMethod = vdDocument.LockLayerMethodEnum.OnAllEdits;
            vdSelection selection = vdDocumentFrom.Selections.Add("tmpCopy");
            selection.RemoveAll();
            foreach (vdFigure vdFigure in vdDocumentFrom.ActiveLayOut.Entities)
            {
                if (vdFigure.Layer.Name == ActualBaugrube.Layers.Model)
                {
                    selection.AddItem(vdFigure, true);
                }
            }
            if (withDGMs)
            {
                foreach (vdFigure vdFigure in vdDocumentFrom.ActiveLayOut.Entities)
                {
                    if (vdFigure.Layer.Name == ActualBaugrube.Layers.DGMUnten ||
                        vdFigure.Layer.Name == ActualBaugrube.Layers.DGMOben ||
                        vdFigure.Layer.Name == ActualBaugrube.Layers.DGMHumus)
                    {
                        selection.AddItem(vdFigure, true);
                    }
                }
            }
            vdDocumentFrom.LockLayerMethod = lockMethod;

            // The method's result is the merge's result, and ExportBaugrube writes the file only
            // when it is true.
            bool checkResult = vdDocumentTo.MergeSelection(selection);
            vdDocumentTo.ActiveLayer.On = true;
            foreach (vdLayer layer in vdDocumentTo.Layers)
            {
                layer.Lock = false;
                layer.Frozen = false;
                layer.On = true;
            }

            return checkResult;
        }
    }
}
