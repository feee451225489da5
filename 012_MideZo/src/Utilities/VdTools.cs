using aldenor.GEO;
using MideZo.Data;
using MideZo.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

namespace MideZo.Utilities
{
    /// <summary>Useful functions for vectordraw</summary>
    public static class VdTools
    {
        #region Layouts

        /// <summary>
        /// Copies selected or visible objects of a source document into a destination document. Only elements on the active layout of the source document are considered.
        /// </summary>
        /// <param name="vdDocumentFrom">Source vdDocument</param>
        /// <param name="vdDocumentTo">Destination vdDocument</param>
        /// <param name="selectionType">Type of selection.</param>
        /// <param name="gripSelection">Optional grip selection</param>
        /// <returns>True if operation successful, otherwise false</returns>
        public static bool CopyDocument(vdDocument vdDocumentFrom, vdDocument vdDocumentTo, EExpSelection selectionType, vdSelection gripSelection = null)
        {
            // Both documents are switched to model space so that the source entities and the merge
            // target refer to the same layout kind.
            if (!vdDocumentFrom.Model.IsActive)
            {
                vdDocumentFrom.ActiveLayOut = vdDocumentFrom.Model;
            }
            if (!vdDocumentTo.Model.IsActive)
            {
                vdDocumentTo.ActiveLayOut = vdDocumentTo.Model;
            }

            vdSelection selection;
            // The layer-lock method is widened so that figures on locked layers can still be added
            // to the temporary selection. It is restored below before the merge.
            vdDocument.LockLayerMethodEnum lockLayerMethod = vdDocumentFrom.LockLayerMethod;
            vdDocumentFrom.LockLayerMethod = vdDocument.LockLayerMethodEnum.EnableAddToSelections;
            // A selection named "tmpCopy" is reused if it exists, so RemoveAll clears items left
            // from an earlier call.
            selection = vdDocumentFrom.Selections.Add("tmpCopy");
            selection.RemoveAll();
            //
            if (selectionType == EExpSelection.Selected)
            {
                //A copy but only the selected ones.
                foreach (vdFigure vdFigure in gripSelection)
                {
                    if (
                        //We only consider non hidden elements...
                        vdFigure.visibility != vdFigure.VisibilityEnum.Invisible &&
                        //... and Visible elements if selectionType is set to Visible option.
                        (selectionType != EExpSelection.Visible || !vdFigure.Layer.Frozen))
                    {
                        selection.AddItem(vdFigure, true);
                    }
                }
            }
            else
            {
                //A copy of all objects on the active layout of document.
                foreach (vdFigure vdFigure in vdDocumentFrom.ActiveLayOut.Entities)
                {
                    if (
                        //We only consider non hidden elements...
                        vdFigure.visibility != vdFigure.VisibilityEnum.Invisible &&
                        (
                            //... and select only visible elements depending on options (selectionType set to Visible)...
                            selectionType != EExpSelection.Visible ||
                            vdFigure.Layer.On) &&
                        (
                            //... and check that frozen layers are ignored depending on options (selectionType set to Visible)...
                            !(selectionType == EExpSelection.Visible && vdFigure.Layer.Frozen)
                        )
                    )
                    {
                        selection.AddItem(vdFigure, true);
                    }
                }
            }
            vdDocumentFrom.LockLayerMethod = lockLayerMethod;

            // Merge into the destination document
            bool merged = vdDocumentTo.MergeSelection(selection);
            // The destination's active layer is switched on after the merge so the merged content
            // shows up.
            vdDocumentTo.ActiveLayer.On = true;
            return merged;
        }
        #endregion Layouts

        #region File/Document management

        /// <summary>Saves a vdDocument to file</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="filePath">The file path</param>
        /// <param name="version">The file version</param>
        /// <returns>True if operation was successful, otherwise false</returns>
        public static bool SaveDocument(vdDocument vdDocument, string filePath, string version)
        {
            // An external version is set only for DXF or DWG targets. Other formats save with the
            // document's current file properties.
            if (version.StartsWith("DXF") || version.StartsWith("DWG"))
            {
                vdDocument.FileProperties.ExternalFileVersion = version;
            }

            return vdDocument.SaveAs(filePath);
        }

        /// <summary>Saves the view to a bitmap</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="type">The type of view (top, left, right, front, back, unit iso, left iso, right iso)</param>
        /// <param name="boundingBox">The bounding box to frame, when null alle entities are framed.</param>
        /// <returns>The bitmap</returns>
        public static Bitmap SaveView(vdDocument vdDocument, string type, Box boundingBox = null)
        {
            // The box is copied so that the transforms below do not alter the caller's box or the
            // layout extents.
            Box bb = new Box(boundingBox ?? vdDocument.ActiveLayOut.GetExtents());

            //set current view
            vdDocument.CommandAction.View3D(type);
            //zoom to the bounding box
            vdDocument.CommandAction.Zoom("W", bb.UpperLeft, bb.LowerRight);
            //transform the given bounding box to screen units
            bb.TransformBy(vdDocument.World2ViewMatrix);

            // The pixel-space box is used only for the bitmap size. Rendering is given the
            // view-space box.
            Box b2 = new Box(bb);
            b2.TransformBy(vdDocument.View2PixelMatrix);
            Bitmap bitmap = new Bitmap((int)b2.Width, (int)b2.Height);
            // The Graphics object is not disposed here, so it lives until it is collected.
            Graphics gx = Graphics.FromImage(bitmap);

            gx.CompositingQuality = CompositingQuality.HighQuality;
            gx.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            vdDocument.ActionLayout.RenderToGraphics(gx, bb, (int)b2.Width, (int)b2.Height);

            return bitmap;
        }
        #endregion File/Document management

        #region Insert block methods

        /// <summary>Insert block by name or path</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="blockNameOrPath">The block name or path.
        /// <para>Give a block name when you want to find the block in the blocktable of the document.</para>
        /// <para>Give a block path to insert a block from an external file.</para>
        /// <para>If the block can't be found in the block table and no external file with that name exists the method will return null.</para></param>
        /// <param name="insertionPoint">The insertion point</param>
        /// <param name="scale">The scale</param>
        /// <param name="rotation">The rotation</param>
        /// <param name="layer">The layer on which to insert block</param>
        /// <param name="attribute">The text for the block's tag (in the attribute)</param>
        /// <returns>The handle to the inserted block</returns>
        public static vdHandle InsertBlock(vdDocument vdDocument, string blockNameOrPath, gPoint insertionPoint,
            double scale, double rotation, string layer, string attribute)
        {
            if (!string.IsNullOrEmpty(layer)) AddNewLayer(layer, vdDocument);

            // in case the block is already in the document get it
            string blockName = Path.GetFileNameWithoutExtension(blockNameOrPath);
            vdBlock vdBlock = vdDocument.Blocks.FindName(blockName);

            //if not let it in case a file exits
            if (vdBlock == null || vdBlock.Deleted || vdBlock.Entities.GetNotDeletedItems().Length == 0)
                if (!File.Exists(blockNameOrPath) || vdDocument.Blocks.AddFromFile(blockNameOrPath, true) == null)
                    return null;

            // create the insert
            vdInsert vdInsert = new vdInsert();
            // The insert is tied to the document without being registered, so it takes on document
            // defaults before it is added to the entities.
            vdInsert.SetUnRegisterDocument(vdDocument);
            vdInsert.setDocumentDefaults();

            // set properties
            vdInsert.Block = vdDocument.Blocks.FindName(blockName);
            vdInsert.InsertionPoint = insertionPoint;
            vdInsert.Rotation = rotation;
            vdInsert.Xscale = scale;
            vdInsert.Yscale = scale;

            if (!string.IsNullOrEmpty(layer))
                vdInsert.Layer = vdDocument.Layers.FindName(layer);

            // add attribute
            vdInsert.CreateDefaultAttributes();
            // Only the first attribute receives the text. Blocks without attribute definitions
            // ignore the attribute argument.
            if (vdInsert.Attributes.Count > 0)
                vdInsert.Attributes[0].ValueString = attribute;

            // add insert to entities
            AddToActiveLayoutEntities(vdDocument, vdInsert);

            // return handle
            return vdInsert.Handle;
        }

        /// <summary>Insert block by name or path</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="blockNameOrPath">The block name or path.
        /// <para>Give a block name when you want to find the block in the blocktable of the document.</para>
        /// <para>Give a block path to insert a block from an external file.</para>
        /// <para>If the block can't be found in the block table and no external file with that name exists the method will return null.</para></param>
        /// <param name="insertionPoint">The insertion point</param>
        /// <param name="scale">The scale</param>
        /// <param name="rotation">The rotation</param>
        /// <param name="layer">The layer on which to insert block</param>
        /// <param name="id">The id for the block's xdata record</param>
        /// <param name="applicationName">The application name for the xdata record</param>
        /// <param name="baseName">The base name for the xdata record</param>
        /// <param name="attribute">The text for the block's tag (in the attribute)</param>
        /// <returns>The handle to the inserted block</returns>
        public static vdHandle InsertBlock(vdDocument vdDocument, string blockNameOrPath, Point3D insertionPoint, double scale, double rotation,
            string layer, int id, string applicationName, string baseName, string attribute)
        {
            if (!string.IsNullOrEmpty(layer)) AddNewLayer(layer, vdDocument);

            // in case the block is already in the document get it
            string blockName = Path.GetFileNameWithoutExtension(blockNameOrPath);
            vdBlock vdBlock = vdDocument.Blocks.FindName(blockName);

            //if not let it in case a file exits
            if (vdBlock == null || vdBlock.Deleted || vdBlock.Entities.GetNotDeletedItems().Length == 0)
                if (!File.Exists(blockNameOrPath) || vdDocument.Blocks.AddFromFile(blockNameOrPath, true) == null)
                    return null;

            // create the insert
            vdInsert vdInsert = new vdInsert();
            vdInsert.SetUnRegisterDocument(vdDocument);
            vdInsert.setDocumentDefaults();

            // set properties
            vdInsert.Block = vdDocument.Blocks.FindName(blockName);
            vdInsert.InsertionPoint = new gPoint(insertionPoint.X, insertionPoint.Y, insertionPoint.Z);
            vdInsert.Rotation = rotation;
            vdInsert.Xscale = scale;
            vdInsert.Yscale = scale;

            if (!string.IsNullOrEmpty(layer))
                vdInsert.Layer = vdDocument.Layers.FindName(layer);

            // XData is written only for positive ids, so an id of 0 or below means no XData at
            // all.
            if (id > 0) AddXDataStandard(vdInsert, applicationName, baseName, id);

            // add attribute
            vdInsert.CreateDefaultAttributes();
            if (vdInsert.Attributes.Count > 0)
                vdInsert.Attributes[0].ValueString = attribute;

            // add insert to entities
            AddToActiveLayoutEntities(vdDocument, vdInsert);

            // return handle
            return vdInsert.Handle;
        }

        /// <summary>Generate a preview for block</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="blockName">The block name</param>
        /// <returns>The bitmap</returns>
        public static Bitmap GenerateBlockPreview(vdDocument vdDocument, string blockName)
        {
            vdBlock vdBlockToPreview = vdDocument.Blocks.FindName(blockName);
            // A throwaway insert at the origin, with unit scale and no rotation, is used only to
            // render a 50×50 white-background thumbnail. It is never added to the document.
            vdInsert vdInsert1 = new vdInsert(vdDocument, vdBlockToPreview, new gPoint(), 0.0, 1.0, 1.0, 1.0);
            vdSelection vdSelection = new vdSelection();
            vdSelection.SetUnRegisterDocument(vdDocument);
            vdSelection.AddItem(vdInsert1);
            return vdSelection.ToImage(Color.White, null, new Size(50, 50));
        }
        #endregion Insert
        #region Properties

        /// <summary>Set visibility of a vdHandle</summary>
        /// <param name="handle">The vdHandle</param>
        /// <param name="visible">The visibility</param>
        /// <param name="vdDocument">The vdDocument</param>
        public static void SetFigureVisibility(vdHandle handle, bool visible, vdDocument vdDocument)
        {
            vdFigure vdFigure = (vdFigure)vdDocument.FindFromHandle(handle, typeof(vdFigure));
            if (vdFigure != null)
                vdFigure.visibility = visible ? vdFigure.VisibilityEnum.Visible : vdFigure.VisibilityEnum.Invisible;
        }

        /// <summary>Set default temporary properties</summary>
        /// <param name="figure">The vdFigure</param>
        /// <param name="color">The temporary color</param>
        /// <param name="vdDocument">The vdDocument</param>
        public static void SetDefaultTempProperties(vdFigure figure, Color color, vdDocument vdDocument)
        {
            figure.LineType = vdDocument.LineTypes.Solid;
            figure.LineWeight = VdConstLineWeight.LW_0;
            figure.PenColor = new vdColor(color);
        }

        /// <summary>Set properties from layer</summary>
        /// <param name="figure">The vdFigure</param>
        /// <param name="vdDocument">The vdDocument</param>
        public static void SetPropertiesFromLayer(vdFigure figure, vdDocument vdDocument)
        {
            figure.PenColor.ByLayer = true;
            figure.LineType = vdDocument.LineTypes.ByLayer;
            figure.LineWeight = VdConstLineWeight.LW_BYLAYER;
        }
        #endregion Properties

        #region Layer Management
        /// <summary>Add new layer</summary>
        /// <param name="layerName">The name of the layer</param>
        /// <param name="vdDocument">The vdDocument</param>
        /// <returns>True if it was possible to add new layer</returns>
        public static bool AddNewLayer(string layerName, vdDocument vdDocument)
        {
            // This returns true when the layer already exists. A deleted layer with the same name
            // counts as absent and leads to a new Add.
            return LayerExists(layerName, vdDocument) || vdDocument.Layers.Add(layerName) != null;
        }

        /// <summary>Check if layer exists</summary>
        /// <param name="layerName">The layer name</param>
        /// <param name="vdDocument">The vdDocument</param>
        /// <returns>True if layer exist otherwise false</returns>
        public static bool LayerExists(string layerName, vdDocument vdDocument)
        {
            vdLayer vdLayer = vdDocument.Layers.FindName(layerName);
            return vdLayer != null && !vdLayer.Deleted;
        }

        /// <summary>Check if layer can be edited</summary>
        /// <param name="layerName">The layer's name</param>
        /// <param name="vdDocument">The vdocument</param>
        /// <returns>True if layer is not frozen and switched on</returns>
        public static bool LayerEditable(string layerName, vdDocument vdDocument)
        {
            vdLayer vdLayer = vdDocument.Layers.FindName(layerName);
            // A layer is editable only when it exists, is not deleted, is not frozen and is
            // switched on.
            return !(vdLayer == null || vdLayer.Deleted || vdLayer.Frozen || !vdLayer.On);
        }

        /// <summary>Change the frozen state of the layer</summary>
        /// <param name="layerName">The layer name</param>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="on">The wanted state</param>
        /// <returns>True if operation was successful</returns>
        public static bool FreezeLayer(string layerName, vdDocument vdDocument, bool on)
        {
            vdLayer vdLayer = vdDocument.Layers.FindName(layerName);
            if (vdLayer == null) return false;
            vdLayer.Frozen = on;
            return true;
        } 
        #endregion Layers

        #region Delete methods

        /// <summary>Delete a layer including entities inside</summary>
        /// <param name="layerName">The the name of the layer without the document prefix</param>
        /// <param name="vdDocument">The vdDocument</param>
        /// <returns>Always true</returns>
        public static bool DeleteLayer(string layerName, vdDocument vdDocument)
        {
            var vdLayer = vdDocument.Layers.FindName(layerName);
            // Only model-space entities are marked deleted. A null layer from FindName matches no
            // figure, since Equals(null) is false.
            foreach (vdFigure figure in vdDocument.Model.Entities)
                if (figure.Layer.Equals(vdLayer)) figure.Deleted = true;
            if (vdLayer != null) vdLayer.Deleted = true;

            // This always returns true, even when no such layer exists.
            return true;
        }

        /// <summary>Sets deleted property to true for entities with layer</summary>
        /// <param name="layerName">The layer name</param>
        /// <param name="vdDocument">The vdDocument</param>
        public static void DeleteAllObjectsOnLayer(string layerName, vdDocument vdDocument)
        {
            vdLayer vdLayer = vdDocument.Layers.FindName(layerName);
            foreach (vdFigure vdFigure in vdDocument.Model.Entities)
                if (vdFigure.Layer.Equals(vdLayer))
                    vdFigure.Deleted = true;
        }
        /// <summary>
        /// This tries to delete and rename the layer directly. If that throws, every object
        /// referencing the layer is deleted, the layer deletion is retried, and every block used by
        /// the deleted inserts is deleted too.
        /// </summary>
        public static void RemoveLayerWithBlocks(vdLayer layer, vdDocument vdDocument)
        {
            if (layer == null) return;
            var dependendBlock = new List<string>();
            try
            {
                layer.Deleted = true;
                // Renaming with a random suffix frees the name, so a new layer with the original
                // name can be created later.
                layer.Name = layer.Name + "_" + Guid.NewGuid();
            }
            catch
            {
                // find blocks dependent on layer
                foreach (object referenceObject in layer.GetReferenceObjects())
                {
                    if (referenceObject is vdInsert vdInsert) dependendBlock.Add(vdInsert.Block.Name);
                    ((vdPrimary)referenceObject).Deleted = true;
                }

                // delete layer
                layer.Deleted = true;
                layer.Name = layer.Name + "_" + Guid.NewGuid();

                foreach (vdBlock vdBlock in vdDocument.Blocks)
                {
                    // The two dimension blocks are never deleted, even when an insert referenced
                    // them.
                    if (vdBlock.Name == "VDDIM_DEFAULT" || vdBlock.Name == "VDDIM_NONE")
                        continue;
                    if (dependendBlock.Contains(vdBlock.Name))
                    {
                        vdBlock.Deleted = true;
                        vdBlock.Name = vdBlock.Name + "_" + Guid.NewGuid();
                    }
                }
            }
        }
        #endregion Delete

        #region Selection Management

        /// <summary>Add all entities on layer to the selection set</summary>
        /// <param name="layer">The layer</param>
        /// <param name="selection">The selection</param>
        /// <param name="vdDocument">The vdDocument</param>
        public static void AddLayerEntitiesToSelectionSet(string layer, vdSelection selection, vdDocument vdDocument)
        {
            foreach (vdFigure figure in vdDocument.ActiveLayOut.Entities)
                if (figure.Layer.Name == layer)
                    selection.AddItem(figure);
        }
        public static void AddToActiveLayoutEntities(vdDocument vdDocument, vdFigure vdFigure)
        {
            // Split layouts keep entities in model space, so figures go to the Model collection
            // instead.
            if (vdDocument.ActiveLayOut is vdLayoutSplit)
                vdDocument.Model.Entities.AddItem(vdFigure);
            else
                vdDocument.ActiveLayOut.Entities.AddItem(vdFigure);
        }

        /// <summary>Switch the highlighting of an entity on or off</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="vdHandle">The handle of the entity</param>
        /// <param name="on">True to highlight the entity</param>
        public static void HighLightEntity(vdDocument vdDocument, vdHandle vdHandle, bool on)
        {
            // Highlighting is excluded from undo history. Push and Pop must stay paired. A handle
            // that resolves to null throws before PopEnable, and undo then stays disabled.
            vdDocument.UndoHistory.PushEnable(false);
            vdFigure vdFigure = (vdFigure)vdDocument.FindFromHandle(vdHandle, typeof(vdFigure));
            vdFigure.HighLight = on;
            vdFigure.Invalidate();
            vdDocument.UndoHistory.PopEnable();
        }

        /// <summary>Get Selected Grip(s)</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <returns>The vdSelection</returns>
        public static vdSelection GetGripSelection(vdDocument vdDocument)
        {
            vdSelection vdSelection = vdDocument.GetGripSelection();
            // Deleted figures are filtered out. An empty result is returned as null, never as an
            // empty selection.
            vdFilterObject vdFilterObject = new vdFilterObject { Deleted = 0 };
            vdSelection.ApplyFilter(vdFilterObject);

            return vdSelection.Count > 0 ? vdSelection : null;
        }

        /// <summary>Init a new selection</summary>
        /// <param name="name">The selection name</param>
        /// <param name="vdDocument">The vdDocument</param>
        /// <returns>The vdSelection</returns>
        public static vdSelection InitSelection(string name, vdDocument vdDocument)
        {
            // The selection is created and registered in the document's Selections by name.
            // Callers must pick names that do not collide with existing ones.
            vdSelection vdSelection = new vdSelection(name);
            vdSelection.SetUnRegisterDocument(vdDocument);
            vdDocument.Selections.AddItem(vdSelection);
            return vdSelection;
        }

        /// <summary>Add to or remove figure figure from a selection</summary>
        /// <param name="vdFigure">The figure</param>
        /// <param name="selection">The selection set</param>
        /// <returns>True if figure was added to selection, false if it was removed</returns>
        public static bool AddOrRemoveFigureFromSelection(vdFigure vdFigure, vdSelection selection)
        {
            if (selection.FindItem(vdFigure))
            {
                selection.RemoveItem(vdFigure);
                return false;
            }

            selection.AddItem(vdFigure);
            return true;
        }

        /// <summary>Filter pickAndEditSelection with specification object</summary>
        /// <param name="selection">The selection</param>
        /// <param name="specification">The specification</param>
        public static void FilterSelection(vdSelection selection, ISpecification<vdFigure> specification)
        {
            // Failing figures are collected first and removed afterwards, because removing items
            // while enumerating the selection would invalidate the enumeration.
            var toEdit = new List<vdFigure>();
            foreach (vdFigure vdFigure in selection)
                if (!specification.IsSatisfied(vdFigure))
                    toEdit.Add(vdFigure);
            foreach (vdFigure vdFigure in toEdit)
                selection.RemoveItem(vdFigure);
        }

        #endregion Selection Management

        #region Vectordraw Entity Management
        /// <summary>Append point to polyline</summary>
        /// <param name="polyline">The polyline</param>
        /// <param name="toEnd">False if point is added at the beginning of polyline</param>
        /// <param name="point">Vectordraw point</param>
        public static void AppendPointToPolyline(vdPolyline polyline, bool toEnd, gPoint point)
        {
            // A cloned vertex list is edited and then assigned back, so that the VertexList setter
            // runs and Update rebuilds the geometry.
            Vertexes vertexes = ((Vertexes)polyline.VertexList.Clone());
            if (!toEnd)
            {
                vertexes.InsertAt(0, new Vertex(point));
            }
            else
            {
                vertexes.Add(new Vertex(point));
            }

            polyline.VertexList = vertexes;
            polyline.Update();
            polyline.Invalidate();
        }

        /// <summary>Determine number of polygon segments for an arc</summary>
        /// <param name="arc">The arc</param>
        /// <returns>The number of polygon segments</returns>
        public static int DiscretizeArc(vdArc arc)
        {
            int i = 4;
            var length = arc.Length();
            var radius = arc.Radius;

            // The divisor grows until each segment is at most half the radius and at most 2 units
            // long. The count starts at 4, so short arcs still get four segments. Example: length
            // 10 with radius 3 needs 10/i ≤ 1.5, so i = 7.
            for (; length / i > 0.5 * radius || length / i > 2; i++) ;
            return i;
        }
        /// <summary>
        /// This builds a yaw-pitch-roll rotation (Z then Y then X, as in R = Rz·Ry·Rx) from angles
        /// in radians.
        /// </summary>
        private static VectorDraw.Geometry.Matrix GetRotationMatrix(double yaw, double pitch, double roll)
        {
            VectorDraw.Geometry.Matrix rotationMatrix = new VectorDraw.Geometry.Matrix();

            double cosYaw = Math.Cos(yaw);
            double sinYaw = Math.Sin(yaw);
            double cosPitch = Math.Cos(pitch);
            double sinPitch = Math.Sin(pitch);
            double cosRoll = Math.Cos(roll);
            double sinRoll = Math.Sin(roll);

            rotationMatrix.A00 = cosYaw * cosPitch;
            rotationMatrix.A01 = cosYaw * sinPitch * sinRoll - sinYaw * cosRoll;
            rotationMatrix.A02 = cosYaw * sinPitch * cosRoll + sinYaw * sinRoll;

            rotationMatrix.A10 = sinYaw * cosPitch;
            rotationMatrix.A11 = sinYaw * sinPitch * sinRoll + cosYaw * cosRoll;
            rotationMatrix.A12 = sinYaw * sinPitch * cosRoll - cosYaw * sinRoll;

            rotationMatrix.A20 = -sinPitch;
            rotationMatrix.A21 = cosPitch * sinRoll;
            rotationMatrix.A22 = cosPitch * cosRoll;
            return rotationMatrix;
        }
        #endregion Vectordraw Entity Management

        #region Draw Methods

        /// <summary>Create MText</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="insertionPoint">The insertion point</param>
        /// <param name="text">The text</param>
        /// <param name="textHeight">The height</param>
        /// <param name="color">The color</param>
        /// <param name="rotation">The rotation in radians</param>
        /// <param name="layer">The layer name</param>
        public static vdMText CreateMText(vdDocument vdDocument, gPoint insertionPoint, string text,
            double textHeight, vdColor color, double rotation, string layer)
        {
            vdMText mtVdrawText = new vdMText();
            mtVdrawText.SetUnRegisterDocument(vdDocument);
            mtVdrawText.setDocumentDefaults();
            mtVdrawText.InsertionPoint = insertionPoint;
            mtVdrawText.HorJustify = VdConstHorJust.vdTextHorLeft;
            mtVdrawText.VerJustify = VdConstVerJust.vdTextVerBottom;
            mtVdrawText.Height = textHeight;
            mtVdrawText.TextString = text;
            mtVdrawText.Rotation = rotation;
            mtVdrawText.Layer = vdDocument.Layers.FindName(layer);
            mtVdrawText.PenColor = color;

            return mtVdrawText;
        }
        public static vdHandle CreateMText(vdDocument vdDocument, Point3D insertionPoint,
            string text, ETextAusrichtung textDir, double textHeight, double directionAngle,
            string style, string layer, Color color, XData xData)
        {
            var mText = CreateMText(vdDocument, insertionPoint, text, textDir, textHeight, directionAngle, style, layer, xData);
            mText.PenColor.SystemColor = color;
            AddToActiveLayoutEntities(vdDocument, mText);

            return mText.Handle;
        }
        public static vdHandle CreateMText(vdDocument vdDocument, Point3D insertionPoint, string text,
            ETextAusrichtung textDir, double textHeight, double directionAngle, string style, string layer, int color,
            XData xData)
        {
            var mText = CreateMText(vdDocument, insertionPoint, text, textDir, textHeight, directionAngle, style, layer, xData);

            // Only indices 0 to 256 are applied. 255 means by-block, 256 means by-layer, and other
            // values keep the document default colour.
            if (color >= 0 && color <= 256)
            {
                switch (color)
                {
                    case 255: mText.PenColor.ByBlock = true;
                        break;
                    case 256: mText.PenColor.ByLayer = true;
                        break;
                    default: mText.PenColor.ColorIndex = (short)color;
                        break;
                }
                mText.Invalidate();
                mText.Update();
            }

            AddToActiveLayoutEntities(vdDocument, mText);

            return mText.Handle;
        }
        public static vdMText CreateMText(vdDocument vdDocument, Point3D insertionPoint, string text, ETextAusrichtung textDir,
            double textHeight, double directionAngle, string style, string layer, XData xData)
        {
            if (!string.IsNullOrEmpty(layer)) AddNewLayer(layer, vdDocument);

            // create text entity
            vdMText vdText = new vdMText();
            vdText.SetUnRegisterDocument(vdDocument);
            vdText.setDocumentDefaults();

            // set properties
            vdText.InsertionPoint = new gPoint(insertionPoint.X, insertionPoint.Y, insertionPoint.Z);

            // ausrichtung
            switch (textDir)
            {
                case ETextAusrichtung.LINKS: vdText.HorJustify = VdConstHorJust.vdTextHorLeft;
                    vdText.VerJustify = VdConstVerJust.vdTextVerCen;
                    break;
                case ETextAusrichtung.RECHTS: vdText.HorJustify = VdConstHorJust.vdTextHorRight;
                    vdText.VerJustify = VdConstVerJust.vdTextVerCen;
                    break;
                case ETextAusrichtung.ZENTRIERT: vdText.HorJustify = VdConstHorJust.vdTextHorCenter;
                    vdText.VerJustify = VdConstVerJust.vdTextVerCen;
                    break;
                case ETextAusrichtung.ULINKS: vdText.HorJustify = VdConstHorJust.vdTextHorLeft;
                    vdText.VerJustify = VdConstVerJust.vdTextVerBottom;
                    break;
                case ETextAusrichtung.URECHTS: vdText.HorJustify = VdConstHorJust.vdTextHorRight;
                    vdText.VerJustify = VdConstVerJust.vdTextVerBottom;
                    break;
                case ETextAusrichtung.UZENTRIERT: vdText.HorJustify = VdConstHorJust.vdTextHorCenter;
                    vdText.VerJustify = VdConstVerJust.vdTextVerBottom;
                    break;
                case ETextAusrichtung.OLINKS: vdText.HorJustify = VdConstHorJust.vdTextHorLeft;
                    vdText.VerJustify = VdConstVerJust.vdTextVerTop;
                    break;
                case ETextAusrichtung.ORECHTS: vdText.HorJustify = VdConstHorJust.vdTextHorRight;
                    vdText.VerJustify = VdConstVerJust.vdTextVerTop;
                    break;
                case ETextAusrichtung.OZENTRIERT: vdText.HorJustify = VdConstHorJust.vdTextHorCenter;
                    vdText.VerJustify = VdConstVerJust.vdTextVerTop;
                    break;
            }

            string mText;
            if (!string.IsNullOrEmpty(style))
            {
                // With a style, the font is set through an inline MText format code, \f<style>;,
                // and the height goes on the entity.
                mText = $"{{\\f{style};{text}}}";
                vdText.Height = textHeight;
                vdText.Style.WidthFactor = 1;
            }
            else
            {
                mText = text;
                vdText.Height = textHeight;
            }

            vdText.TextString = mText;
            vdText.Rotation = directionAngle;
            if (!string.IsNullOrEmpty(layer))
                vdText.Layer = vdDocument.Layers.FindName(layer);

            xData?.AppendList_Or_DefaultsThemeAndKey(vdText);

            return vdText;
        }

        /// <summary>Create text entity</summary>
        /// <param name="vdDocument">The document</param>
        /// <param name="insertionPoint">The insertion point</param>
        /// <param name="text">The text</param>
        /// <param name="vertMode">The vertical alignment</param>
        /// <param name="horMode">The horizontal alignment</param>
        /// <param name="height">The height</param>
        /// <param name="direction">The direction</param>
        /// <param name="layer">The  layer</param>
        /// <param name="sysColor">The color</param>
        /// <param name="id">The Xdata id</param>
        /// <param name="applicationName">The Xdata application name</param>
        /// <param name="baseName">The Xdata base name</param>
        public static vdHandle CreateText(vdDocument vdDocument, Point3D insertionPoint, string text,
            VdConstVerJust vertMode, VdConstHorJust horMode, double height, double direction, string layer, Color sysColor, int id, string applicationName, string baseName)
        {
            if (!string.IsNullOrEmpty(layer)) AddNewLayer(layer, vdDocument);

            // create text entity
            vdText vdText = new vdText();
            vdText.SetUnRegisterDocument(vdDocument);
            vdText.setDocumentDefaults();

            // set properties
            vdText.InsertionPoint = new gPoint(insertionPoint.X, insertionPoint.Y, insertionPoint.Z);
            vdText.TextString = text;
            vdText.Height = height;
            vdText.PenColor.FromSystemColor(sysColor);
            vdText.HorJustify = horMode;
            vdText.VerJustify = vertMode;
            vdText.Rotation = direction;
            if (!string.IsNullOrEmpty(layer))
                vdText.Layer = vdDocument.Layers.FindName(layer);

            if (id > 0) AddXDataStandard(vdText, applicationName, baseName, id);
            AddToActiveLayoutEntities(vdDocument, vdText);

            return vdText.Handle;
        }

        /// <summary>Create an image of the linetype</summary>
        /// <param name="lineType">The line type</param>
        /// <param name="width">The image width</param>
        /// <param name="height">The image height</param>
        /// <param name="scale">The line type scale factor</param>
        /// <returns>The line type image</returns>
        public static Bitmap CreateLineTypeBitmap(vdLineType lineType, int width, int height, double scale)
        {
            vdGdiPenStyle gdiPenStyle = new vdGdiPenStyle
            {
                LineType = lineType.GetgrLineType()
            };
            vdRender vdRender = new GDIPlusRender(null);
            Bitmap lineTypeImage = new Bitmap(width, height);
            Graphics gdi = Graphics.FromImage(lineTypeImage);
            gdi.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 0, width, height));
            vdRender.graphics = gdi;
            vdRender.UpperLeft = new Point(0, 0);
            vdRender.Width = width;
            vdRender.Height = height;
            vdRender.ViewCenter = new gPoint(vdRender.Width / 2.0, vdRender.Height / 2.0);
            vdRender.ViewSize = height;
            vdRender.ClipBounds.Xmax = width;
            vdRender.ClipBounds.Xmin = 0;
            vdRender.Init();
            vdRender.StartDraw(false);
            if (vdRender.Started)
            {
                // Large scales are damped by 20% so dense patterns stay legible in the preview.
                if (scale > 2) scale *= 0.8;
                gdiPenStyle.LineTypeScale = CalculateScale(lineType, vdRender.PixelSize, vdRender.Width) * scale;
                gdiPenStyle.color = Color.Black;
                vdRender.PushPenstyle(gdiPenStyle);
                // The line is drawn through the vertical middle of the bitmap, from x = 0 to the
                // full width.
                lineType.GetgrLineType().DrawLine(null, vdRender, new gPoint(0, vdRender.Height / 2.0), new gPoint(vdRender.Width, vdRender.Height / 2.0), 0, true, false);
                vdRender.EndDraw();
            }
            return lineTypeImage;
        }
        private static double FixScale(vdLineType lineType, double length)
        {
            double scale = length;
            string upper = lineType.Name.ToUpper(CultureInfo.InvariantCulture);
            if (lineType.IsDPIScale) return scale;
            // Names containing "X2" double the scale. Other names containing a "2" halve it. The
            // X2 test must come first, because "X2" also contains "2".
            if (upper.Contains("X2"))
            {
                scale *= 2.0;
                return scale;
            }
            if (upper.Contains("2"))
            {
                scale /= 2.0;
                return scale;
            }
            return scale;
        }
        private static double CalculateScale(vdLineType lineType, double pixelSize, double width)
        {
            double patternLength = lineType.Segments.OverAllLength;
            // A line type with zero overall length (continuous) keeps scale 1, which also avoids
            // dividing by zero below.
            if (patternLength.Equals(0.0))
            {
                return 1.0;
            }
            if (lineType.IsDPIScale) return 1.0;
            // The scale is chosen so that about five pattern repeats fit into half the image width
            // in drawing units. Example: width 200, pixel size 1 and pattern length 4 give 100 /
            // 20 = 5.
            double scale = width / 2.0 * pixelSize / (patternLength * 5.0);
            scale = FixScale(lineType, scale);
            return scale;
        }
        public static bool InsertImage(vdDocument vdDocument, string filename, string layer, gPoint insertionPoint, double scale)
        {
            vdImage image = new vdImage(vdDocument) { InsertionPoint = new gPoint(insertionPoint) };
            image.ImageDefinition = vdDocument.Images.Add(filename);
            image.ImageScale = scale;
            image.Display = VdConstImg.ExtentsBorder;
            // The image always goes to model space, while ChangeOrder below acts on the active
            // layout's entity list.
            vdDocument.Model.Entities.AddItem(image);

            AddNewLayer(layer, vdDocument);
            image.Layer = vdDocument.Layers.FindName(layer);
            vdDocument.ActiveLayOut.Entities.ChangeOrder(image, true);

            return true;
        }
        /// <summary>Add Xproperty</summary>
        public static void AddXProperty(vdPrimary vdObject, string name, string value)
        {
            vdObject.XProperties.AddItem(new vdXProperty
            {
                Name = name,
                PropValue = value
            });
        }
        public static void SetVisibilityOfAllHatches(vdDocument vdDocument, bool visible)
        {
            // Undo recording is suspended while visibility changes. PopEnable must follow the
            // PushEnable.
            vdDocument.UndoHistory.PushEnable(false);
            //Show or hide all hatches
            vdSelection vdSelection = new vdSelection("DeleteHatches");
            vdSelection.SetUnRegisterDocument(vdDocument);
            vdFilterObject vdFilterObject = new vdFilterObject();
            // Every layer name is added, so that the filter covers polyhatches on all layers.
            foreach (vdLayer vdLayer in vdDocument.Layers) vdFilterObject.Layers.AddItem(vdLayer.Name);
            vdFilterObject.Types.AddItem("vdPolyhatch");
            vdSelection.FilterSelect(vdFilterObject);

            foreach (vdFigure vFigure in vdSelection)
                vFigure.visibility = visible ? vdFigure.VisibilityEnum.Visible : vdFigure.VisibilityEnum.Invisible;

            vdDocument.Invalidate();
            vdDocument.UndoHistory.PopEnable();
        }
        #endregion Draw
        #region Helper Methods

        public static bool Is3DLineObject(vdObject vdObj)
        {
            Type t = vdObj.GetType();
            return t == typeof(vdLine) || t == typeof(vdPolyline) || t == typeof(vdArc) || t == typeof(vdCircle) || t == typeof(vdEllipse);
        }

        /// <summary>Check entity type</summary>
        /// <param name="vdObject">The vdObject</param>
        /// <param name="vdTypeToTest">The type to check against</param>
        /// <returns>True if type is equal otherwise false</returns>
        public static bool IsTypeOf(vdObject vdObject, Type vdTypeToTest)
        {
            return vdObject != null && vdObject.GetType() == vdTypeToTest;
        }

        /// <summary>Check handle type</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="vdHandle">The vdHandle</param>
        /// <param name="vdTypeToTest">The type to check against</param>
        /// <returns>True if type is equal otherwise false</returns>
        public static bool IsTypeOf(vdDocument vdDocument, vdHandle vdHandle, Type vdTypeToTest)
        {
            return vdHandle != null &&
                   IsTypeOf(vdDocument.FindFromHandle(vdHandle, typeof(vdObject)), vdTypeToTest);
        }

        /// <summary>Check if entity is a vectordraw point</summary>
        /// <param name="clVdDocument">The vdDocument</param>
        /// <param name="vdHandle">The vdHandle</param>
        /// <returns>True if entity is a vectordraw point</returns>
        public static bool IsVDrawPoint(vdDocument clVdDocument, vdHandle vdHandle)
        {
            return vdHandle != null && IsTypeOf(clVdDocument, vdHandle, typeof(vdPoint));
        }

        /// <summary>Check if entity is a vectordraw point</summary>
        /// <param name="vdObject">The vdObject</param>
        /// <returns>True if entity is a vectordraw point</returns>
        public static bool IsVDrawPoint(vdObject vdObject)
        {
            return vdObject != null && IsTypeOf(vdObject, typeof(vdPoint));
        }

        public static bool IsBlockRefObject(vdDocument vdDocument, vdHandle vdHandle)
        {
            return IsTypeOf(vdDocument, vdHandle, typeof(vdInsert));
        }

        /// <summary>Check block name against a regex pattern</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="vdHandle">The vdHandle</param>
        /// <param name="pattern">The regex pattern</param>
        /// <returns>True if block name matches pattern</returns>
        public static bool IsPointSymbol(vdDocument vdDocument, vdHandle vdHandle, string pattern)
        {
            pattern = pattern.Replace(',', '|').Replace(';', '|');
            // Commas and semicolons in the pattern become regex alternation, so "A,B;C" matches
            // any of A, B or C. This throws when the handle is not an insert.
            return Regex.Match(((vdInsert)vdDocument.FindFromHandle(vdHandle, typeof(vdInsert))).Block.Name,
                pattern, RegexOptions.IgnoreCase).Success;
        }

        /// <summary>Find all vdPolyfaces and vdFaces</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <returns>The names of the layers holding such faces</returns>
        public static List<string> FindPolyfaces(vdDocument vdDocument)
        {
            //try to locate faces in the current model
            List<string> list = new List<string>();
            // Selections.Add reuses an existing "3D_Faces" selection. Layer names are collected
            // once each, in the order they were first found.
            vdSelection vdSelection = vdDocument.Selections.Add("3D_Faces");
            vdFilterObject vdFilterObject = new vdFilterObject();
            vdFilterObject.Types.AddItem("vdPolyface");
            vdFilterObject.Types.AddItem("vd3DFace");
            vdSelection.FilterSelect(vdFilterObject);
            for (int i = 0; i < vdSelection.Count; i++)
            {
                vdFigure vdFigure = vdSelection[i];
                if (!list.Contains(vdFigure.Layer.Name))
                {
                    list.Add(vdFigure.Layer.Name);
                }
            }
            return list;
        }

        /// <summary>Convert vdLine to PolyLine3D points</summary>
        /// <param name="vdLine3D">The source entity</param>
        /// <param name="bImUhrzeigerSinn">Clockwise</param>
        /// <returns>PolyLine3D points</returns>
        public static PolyLine3D GetPolyLine3DFromEntity(vdLine vdLine3D, bool bImUhrzeigerSinn)
        {
            PolyLine3D polyLine3D = new PolyLine3D();
            try
            {
                Point3D item = new Point3D(vdLine3D.StartPoint.x, vdLine3D.StartPoint.y, vdLine3D.StartPoint.z);
                Point3D item2 = new Point3D(vdLine3D.EndPoint.x, vdLine3D.EndPoint.y, vdLine3D.EndPoint.z);
                polyLine3D.Add(item);
                polyLine3D.Add(item2);
                // Orientation is normalised by reversing the point list when its signed area is
                // positive and the caller asked for clockwise order.
                if (bImUhrzeigerSinn && polyLine3D.Area > 0.0)
                {
                    polyLine3D.Invers();
                }
            }
            catch (Exception)
            {
            }
            // Any exception above leaves the list empty or partly filled. An empty list is
            // reported as null rather than as an empty polyline.
            if (polyLine3D.Count <= 0)
            {
                return null;
            }
            return polyLine3D;
        }    

        /// <summary>Convert vd2DPolyline to PolyLine3D points</summary>
        /// <param name="VdPolyline">The source entity</param>
        /// <param name="bImUhrzeigerSinn">Clockwise</param>
        /// <returns>PolyLine3D points</returns>
        public static PolyLine3D GetPolyLine3DFromEntity(this vdPolyline VdPolyline, bool bImUhrzeigerSinn)
        {
            PolyLine3D polyLine3D = new PolyLine3D();
            try
            {
                // Polylines with bulges are sampled so their arc segments become points. Straight
                // polylines keep their vertices exactly, without any ECS transform.
                if (VdPolyline.HasBulges())
                {
                    gPoints samplePoints = VdPolyline.GetSamplePoints();
                    VdPolyline.ECSMatrix.Transform(samplePoints);
                    for (int i = 0; i < samplePoints.Count; i++)
                    {
                        gPoint gPoint = samplePoints[i];
                        Point3D item = new Point3D(gPoint.x, gPoint.y, gPoint.z);
                        polyLine3D.Add(item);
                    }
                    polyLine3D.Closed = samplePoints.IsClosed();
                }
                else
                {
                    for (int j = 0; j < VdPolyline.VertexList.Count; j++)
                    {
                        Vertex vertex = VdPolyline.VertexList[j];
                        Point3D item2 = new Point3D(vertex.x, vertex.y, vertex.z);
                        polyLine3D.Add(item2);
                    }
                    // A polyline counts as closed either when its end vertex repeats the first one
                    // or when it carries the close flag.
                    polyLine3D.Closed = (VdPolyline.VertexList.IsClosed() || VdPolyline.Flag == VdConstPlineFlag.PlFlagCLOSE);
                }
                if (bImUhrzeigerSinn && polyLine3D.Area > 0.0)
                {
                    polyLine3D.Invers();
                }
            }
            catch (Exception)
            {
            }
            if (polyLine3D.Count <= 0)
            {
                return null;
            }
            return polyLine3D;
        }
    
        /// <summary>Convert vdArc to PolyLine3D points</summary>
        /// <param name="VdArc">The source entity</param>
        /// <param name="bImUhrzeigerSinn">Clockwise</param>
        /// <returns>PolyLine3D points</returns>
        public static PolyLine3D GetPolyLine3DFromEntity(vdArc VdArc, bool bImUhrzeigerSinn)
        {
            PolyLine3D polyLine3D = new PolyLine3D();
            try
            {
                // Segment count = sweep angle × radius / chord-step length, where each step's
                // angle 2·acos(1 − 0.01/r) keeps the chord within 0.01 of the arc. Example: r = 10
                // gives a step of about 0.0894 rad; a half-turn sweep (π) gives 35 steps, plus one
                // for the end point. The count is capped at 20000 so tiny tolerances against huge
                // radii cannot explode the sample list.
                int pointCount = Math.Min((int)(Math.Abs(VdArc.EndAngle - VdArc.StartAngle) * VdArc.Radius / (Math.Acos(1.0 - 0.01 / VdArc.Radius) * 2.0 * VdArc.Radius)) + 1, 20000);
                gPoints samplePoints = VdArc.GetSamplePoints(pointCount);
                VdArc.ECSMatrix.Transform(samplePoints);
                for (int i = 0; i < samplePoints.Count; i++)
                {
                    gPoint gPoint = samplePoints[i];
                    Point3D item = new Point3D(gPoint.x, gPoint.y, gPoint.z);
                    polyLine3D.Add(item);
                }
                polyLine3D.Closed = samplePoints.IsClosed();
                if (bImUhrzeigerSinn && polyLine3D.Area > 0.0)
                {
                    polyLine3D.Invers();
                }
            }
            catch (Exception)
            {
            }
            if (polyLine3D.Count <= 0)
            {
                return null;
            }
            return polyLine3D;
        }
    
        /// <summary>Convert vdCircle to polyLine3D points</summary>
        /// <param name="VdCircle">The source entity</param>
        /// <param name="bImUhrzeigerSinn">Clockwise</param>
        /// <returns>polyLine3D points</returns>
        public static PolyLine3D GetPolyLine3DFromEntity(this vdCircle VdCircle, bool bImUhrzeigerSinn)
        {
            PolyLine3D polyLine3D = new PolyLine3D();
            try
            {
                // Same chord-deviation rule as for arcs, but over a full turn (2π). Example: r =
                // 10 gives 2π / 0.0894 ≈ 70, so 71 points. A radius below 0.005 makes the acos
                // argument fall below −1 and the count NaN; the cast then yields an undefined int
                // and any failure is swallowed by the catch.
                int pointCount = Math.Min((int)(aldenor.TG.CLgtcTG.RADIAN360 * VdCircle.Radius / (Math.Acos(1.0 - 0.01 / VdCircle.Radius) * 2.0 * VdCircle.Radius)) + 1, 20000);
                gPoints samplePoints = VdCircle.GetSamplePoints(pointCount);
                VdCircle.ECSMatrix.Transform(samplePoints);
                for (int i = 0; i < samplePoints.Count; i++)
                {
                    gPoint gPoint = samplePoints[i];
                    Point3D item = new Point3D(gPoint.x, gPoint.y, gPoint.z);
                    polyLine3D.Add(item);
                }
                polyLine3D.Closed = samplePoints.IsClosed();
                if (bImUhrzeigerSinn && polyLine3D.Area > 0.0)
                {
                    polyLine3D.Invers();
                }
            }
            catch (Exception)
            {
            }
            if (polyLine3D.Count <= 0)
            {
                return null;
            }
            return polyLine3D;
        }
    
        /// <summary>Convert vdEllipse to polyLine3D points</summary>
        /// <param name="VdEllipse">The source entity</param>
        /// <param name="bImUhrzeigerSinn">Clockwise</param>
        /// <returns>polyLine3D points</returns>
        public static PolyLine3D GetPolyLine3DFromEntity(vdEllipse VdEllipse, bool bImUhrzeigerSinn)
        {
            PolyLine3D polyLine3D = new PolyLine3D();
            try
            {
                double length = VdEllipse.Length();
                // The step angle is taken for both the minor and the major axis. The step length
                // used below is the smaller of the two arc steps, so the denser sampling wins. The
                // total is capped at 20000 like arcs and circles.
                double minorStepAngle = Math.Acos(1.0 - 0.01 / VdEllipse.MinorLength) * 2.0;
                double majorStepAngle = Math.Acos(1.0 - 0.01 / VdEllipse.MajorLength) * 2.0;
                double minorStepLength = minorStepAngle * VdEllipse.MinorLength;
                double majorStepLength = majorStepAngle * VdEllipse.MajorLength;
                // Point count = ellipse length / the shorter step length, plus one.
                int pointCount = Math.Min((int)(length / Math.Min(minorStepLength, majorStepLength)) + 1, 20000);
                gPoints samplePoints = VdEllipse.GetSamplePoints(pointCount);
                VdEllipse.ECSMatrix.Transform(samplePoints);
                for (int i = 0; i < samplePoints.Count; i++)
                {
                    gPoint gPoint = samplePoints[i];
                    Point3D item = new Point3D(gPoint.x, gPoint.y, gPoint.z);
                    polyLine3D.Add(item);
                }
                polyLine3D.Closed = samplePoints.IsClosed();
                if (bImUhrzeigerSinn && polyLine3D.Area > 0.0)
                {
                    polyLine3D.Invers();
                }
            }
            catch (Exception)
            {
            }
            if (polyLine3D.Count <= 0)
            {
                return null;
            }
            return polyLine3D;
        }
    
        /// <summary>Convert vdRect to polyLine3D points</summary>
        /// <param name="VdRect">The source entity</param>
        /// <param name="bImUhrzeigerSinn">Clockwise</param>
        /// <returns>polyLine3D points</returns>
        public static PolyLine3D GetPolyLine3DFromEntity(vdRect VdRect, bool bImUhrzeigerSinn)
        {
            PolyLine3D polyLine3D = new PolyLine3D();
            try
            {
                // A rectangle is sampled as-is. Unlike the other overloads, no ECS transform is
                // applied.
                gPoints samplePoints = VdRect.GetSamplePoints(10);
                for (int i = 0; i < samplePoints.Count; i++)
                {
                    gPoint gPoint = samplePoints[i];
                    Point3D item = new Point3D(gPoint.x, gPoint.y, gPoint.z);
                    polyLine3D.Add(item);
                }
                polyLine3D.Closed = samplePoints.IsClosed();
                if (bImUhrzeigerSinn && polyLine3D.Area > 0.0)
                {
                    polyLine3D.Invers();
                }
            }
            catch (Exception)
            {
            }
            if (polyLine3D.Count <= 0)
            {
                return null;
            }
            return polyLine3D;
        }

        /// <summary>Convert vdObject of type Line, Arc, Circle, Ellipse, Polyline, or Rect into polyLine3D points</summary>
        /// <param name="vdObj">The source entity</param>
        /// <param name="clockwise">Clockwise</param>
        /// <returns>polyLine3D points</returns>
        public static PolyLine3D GetPolyLine3DFromEntity(vdObject vdObj, bool clockwise)
        {
            PolyLine3D newTemp = null;
            Type t = vdObj.GetType();
            if (t == typeof(vdLine))
                newTemp = GetPolyLine3DFromEntity((vdLine)vdObj, clockwise);
            else if (t == typeof(vdPolyline))
                newTemp = GetPolyLine3DFromEntity((vdPolyline)vdObj, clockwise);
            else if (t == typeof(vdArc))
                newTemp = GetPolyLine3DFromEntity((vdArc)vdObj, clockwise);
            else if (t == typeof(vdCircle))
                newTemp = GetPolyLine3DFromEntity((vdCircle)vdObj, clockwise);
            else if (t == typeof(vdEllipse))
                newTemp = GetPolyLine3DFromEntity((vdEllipse)vdObj, clockwise);
            else if (t == typeof(vdRect))
                newTemp = GetPolyLine3DFromEntity((vdRect)vdObj, clockwise);
            // Each typed overload already reverses positive-area results when clockwise is set.
            // After that reversal the area is no longer positive, so this second check does not
            // reverse the list back.
            if (clockwise && newTemp != null)
                if (newTemp.Area > 0) newTemp.Invers();

            return newTemp;
        }

        /// <summary>Delete all entities on given layer</summary>
        /// <param name="layer">The name of the layer without the document prefix</param>
        /// <param name="vdDocument">The vdDocument</param>
        public static void DeleteAllLayerEntities(string layer, vdDocument vdDocument)
        {
            // The temporary selection is removed afterwards, so repeated calls start from an empty
            // "DelLayer" set.
            vdSelection vdSelection = vdDocument.Selections.Add("DelLayer");
            vdFilterObject vdFilterObject = new vdFilterObject();
            vdFilterObject.Layers.AddItem(layer);
            vdSelection.FilterSelect(vdFilterObject);
            for (int i = 0; i < vdSelection.Count; i++)
            {
                vdSelection[i].Deleted = true;
            }
            vdDocument.Selections.RemoveItem(vdSelection);
        }

        /// <summary>Convert system color to color index</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="color">The color</param>
        /// <returns>The index</returns>
        public static int SysColorToColorIndex(vdDocument vdDocument, Color color)
        {
            vdColor vdColor = new vdColor { Palette = vdDocument.Palette, SystemColor = color };
            return vdColor.ColorIndex;
        }

        /// <summary>Add xdata for a primary object</summary>
        /// <param name="vdObject">The vdObject</param>
        /// <param name="applicationName">The application name</param>
        /// <param name="baseName">The base name</param>
        /// <param name="id">The ID</param>
        public static void AddXDataStandard(vdPrimary vdObject, string applicationName, string baseName, int id)
        {
            // Two properties with the same name are appended: the base name first, then the id.
            // Readers depend on this order.
            vdObject.XProperties.AddItem(new vdXProperty
            {
                Name = applicationName,
                PropValue = baseName
            });
            vdObject.XProperties.AddItem(new vdXProperty
            {
                Name = applicationName,
                PropValue = id
            });
        }

        public static bool BlockExist(string blockNameOrPath, vdDocument vdDocument)
        {
            string blockName = Path.GetFileNameWithoutExtension(blockNameOrPath);
            vdBlock vdBlock = vdDocument.Blocks.FindName(blockName);

            // A deleted block still counts as existing here, unlike in InsertBlock.
            return vdBlock != null;
        }

        /// <summary>Convert colorIndex to system color</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="colorIndex">The colorIndex</param>
        /// <returns>The system color</returns>
        public static Color ColorIndexToSysColor(vdDocument vdDocument, int colorIndex)
        {
            // Indices of 255 and above (by-block or by-layer) have no palette colour and map to
            // black. Negative indices are not checked.
            if (colorIndex < 255)
                return vdDocument.Palette[colorIndex].SystemColor;
            return Color.Black;
        }
        /// <summary>
        /// For drawing lines on the vectordraw screen temporarily.
        /// use with GrDraw() and GrDrawAddLine()
        /// </summary>
        /// <param name="vdDocument">The vdDocument</param>
        public static void GrDrawInit(vdDocument vdDocument)
        {
            // All temporary screen lines live in one named document selection. Init clears it,
            // AddLine fills it, and GrDraw paints it.
            vdSelection vdsScreen = vdDocument.Selections.FindName("CL_aldenorVDRAW_temp_screen");
            if (vdsScreen == null)
            {
                vdsScreen = new vdSelection("CL_aldenorVDRAW_temp_screen");
                vdDocument.Selections.AddItem(vdsScreen);
            }
            vdsScreen.RemoveAll();
        }

        /// <summary>
        /// For drawing lines on the vectordraw screen temporarily.
        /// use with GrDrawInit() and GrDraw()
        /// </summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="p1">The start point</param>
        /// <param name="p2">The end point</param>
        /// <param name="sysColor">The color</param>
        /// <returns>True if the line was added</returns>
        public static bool GrDrawAddLine(vdDocument vdDocument, Point3D p1, Point3D p2, Color sysColor)
        {
            vdSelection vdsScreen = vdDocument.Selections.FindName("CL_aldenorVDRAW_temp_screen");
            if (vdsScreen == null) return false;
            vdLine MyLine = new vdLine(vdDocument);
            if (MyLine == null) return false;
            MyLine.StartPoint = new gPoint(p1.X, p1.Y, p1.Z);
            MyLine.EndPoint = new gPoint(p2.X, p2.Y, p2.Z);
            MyLine.PenColor.SystemColor = sysColor;
            // Lines are added without being placed in the document, so they appear only in
            // temporary screen drawing.
            vdsScreen.AddItem(MyLine, false);
            return true;
        }
        /// <summary>
        /// Draws the temporary lines on the screen.
        /// use with GrDrawInit() and GrDrawAddLine()
        /// </summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <returns>True if there was something to draw</returns>
        public static bool GrDraw(vdDocument vdDocument)
        {
            vdSelection vdsScreen = vdDocument.Selections.FindName("CL_aldenorVDRAW_temp_screen");
            if (vdsScreen == null || vdsScreen.Count == 0) return false;
            vdDocument.DrawScreenTemporary(vdsScreen);
            return true;
        }


        /// <summary>
        /// Returns first keyword of a keyword string
        /// </summary>
        /// <param name="keyword">The keyword string e.g. <c>Value;Base;All</c></param>
        /// <returns>The first keyword</returns>
        public static string KeyWord(string keyword)
        {
            if (string.IsNullOrEmpty(keyword))
                return string.Empty;

            // Only the text before the first ';' is returned. A string without ';' is returned
            // whole.
            return keyword.Split(';')[0];
        }
        #region converter point

        /// <summary>Convert gPoint to Point3D</summary>
        /// <param name="point">The gPoint</param>
        /// <returns>Point3D</returns>
        public static Point3D NewPoint3D(gPoint point)
        {
            return new Point3D(point.x, point.y, point.z);
        }
        /// <summary>Convert point3D to gPoint</summary>
        /// <param name="point3D">The Point3D</param>
        /// <returns>gPoint</returns>
        public static gPoint NewGPoint(Point3D point3D)
        {
            return new gPoint(point3D.X, point3D.Y, point3D.Z);
        }
        #endregion converter point

        /// <summary>Get vdColor by index</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="index">The index</param>
        /// <returns>The vdColor</returns>
        public static vdColor ColorIndexToVdColor(vdDocument vdDocument, int index)
        {
            // Indices of 255 and above return a by-layer colour instead of a palette entry.
            return index < 255 ? vdDocument.Palette[index] : new vdColor(vdColor.ColorType.ByLayer);
        }
        /// <summary>Convert color index to argb value</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="colorIndex">The id</param>
        /// <returns>The argb value</returns>
        public static int ColorIndexToArgb(vdDocument vdDocument, int colorIndex)
        {
            return vdDocument.Palette[colorIndex].SystemColor.ToArgb();
        }

        /// <summary>Convert argb value to color index</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="colorArgb">The argb value</param>
        /// <returns>The id</returns>
        public static int ColorArgbToIndex(vdDocument vdDocument, int colorArgb)
        {
            var vdColor = new vdColor(Color.FromArgb(colorArgb))
                { Palette = vdDocument.Palette };
            return vdColor.ColorIndex;
        }
        /// <summary>Create polyline 2d from 2 points</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="point1">The start point</param>
        /// <param name="point2">The end point</param>
        /// <param name="height">The height</param>
        /// <param name="width">The width</param>
        /// <param name="layer">The layer</param>
        /// <param name="sysColor">The color</param>
        /// <param name="id">The xdata id</param>
        /// <param name="applicationName">The xdata application name</param>
        /// <param name="baseName">The xdata base name</param>
        /// <returns>The handle to the polyline</returns>
        public static vdHandle CreatePolyline2D(vdDocument vdDocument, Point3D point1, Point3D point2,
            double height, double width, string layer, Color sysColor, int id, string applicationName, string baseName)
        {
            //Add Layer if it does not exist
            if (!string.IsNullOrEmpty(layer)) AddNewLayer(layer, vdDocument);

            //Create Polyline
            vdPolyline vdPolyline = new vdPolyline();
            vdPolyline.SetUnRegisterDocument(vdDocument);
            vdPolyline.setDocumentDefaults();

            //Set properties
            vdPolyline.AppendVertex(new Vertex(point1.X, point1.Y, height));
            vdPolyline.AppendVertex(new Vertex(point2.X, point2.Y, height));
            if (!string.IsNullOrEmpty(layer))
                vdPolyline.Layer = vdDocument.Layers.FindName(layer);

            vdPolyline.PenColor.SystemColor = sysColor;
            vdPolyline.PenWidth = width;
            vdPolyline.Flag = VdConstPlineFlag.PlFlagOPEN;

            //xdata
            if (id > 0) AddXDataStandard(vdPolyline, applicationName, baseName, id);

            //Add to document model or layout entities
            AddToActiveLayoutEntities(vdDocument, vdPolyline);
            return vdPolyline.Handle;
        }
        /// <summary>Create polyline 2d from 3d point array</summary>
        /// <param name="vd">The vdDocument</param>
        /// <param name="points">The point array</param>
        /// <param name="start">The start index</param>
        /// <param name="count">The count</param>
        /// <param name="height">The height</param>
        /// <param name="polyType">The polytype</param>
        /// <param name="dBreite">The width</param>
        /// <param name="layer">The layer</param>
        /// <param name="sysColor">The color</param>
        /// <param name="id">The xdata id</param>
        /// <param name="applicationName">The xdata application name</param>
        /// <param name="baseName">The xdata base name</param>
        /// <returns>The handle to the polyline</returns>
        public static vdHandle CreatePolyline2D(vdDocument vd, Point3D[] points, int start, int count,
            double height, VdConstSplineFlag polyType, double dBreite, string layer, Color sysColor, int id,
            string applicationName, string baseName)
        {
            int distinctCount = count;
            bool closed = false;
            // When the first and last points coincide in 2D, the polyline is only flagged closed
            // if at least 3 distinct points remain. The duplicate end vertex is still appended by
            // the loop below.
            if (points[start].IDENT_2D(points[start + count - 1]))
            {
                distinctCount--;
                // A closing point on a two-segment path (distinctCount < 3) leaves the polyline open, since
                // it would enclose no area.
                if (distinctCount >= 3) closed = true;
            }

            if (!string.IsNullOrEmpty(layer)) AddNewLayer(layer, vd);

            //Create Polyline
            vdPolyline vdPolyline = new vdPolyline();
            vdPolyline.SetUnRegisterDocument(vd);
            vdPolyline.setDocumentDefaults();
            // copy points to vertex array
            for (int i = 0; i < count; i++)
                vdPolyline.AppendVertex(new Vertex(points[i + start].X, points[i + start].Y, height));

            //Set properties
            if (!string.IsNullOrEmpty(layer))
                vdPolyline.Layer = vd.Layers.FindName(layer);
            vdPolyline.PenWidth = dBreite;
            vdPolyline.SPlineFlag = polyType;
            vdPolyline.PenColor.SystemColor = sysColor;
            vdPolyline.Flag = closed ? VdConstPlineFlag.PlFlagCLOSE : VdConstPlineFlag.PlFlagOPEN;

            //xdata
            if (id > 0) AddXDataStandard(vdPolyline, applicationName, baseName, id);

            //Add to document model or layout entities
            AddToActiveLayoutEntities(vd, vdPolyline);
            return vdPolyline.Handle;
        }

        /// <summary>Create 3d polyline</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="point1">The start point</param>
        /// <param name="point2">The end point</param>
        /// <param name="layer">The layer</param>
        /// <param name="index">The index for color</param>
        /// <param name="lineType">The line type</param>
        /// <returns>The polyline</returns>
        public static vdHandle CreatePolyline3D(vdDocument vdDocument, Point3D point1, Point3D point2, string layer, int index, string lineType, double lineTypeScale, XData xData)
        {
            //Add Layer if it does not exist
            if (!string.IsNullOrEmpty(layer)) AddNewLayer(layer, vdDocument);

            //Create Polyline
            vdPolyline vdPolyline = new vdPolyline();
            vdPolyline.SetUnRegisterDocument(vdDocument);
            vdPolyline.setDocumentDefaults();
            vdPolyline.AppendVertex(new Vertex(point1.X, point1.Y, point1.Z));
            vdPolyline.AppendVertex(new Vertex(point2.X, point2.Y, point2.Z));
            if (!string.IsNullOrEmpty(layer))
                vdPolyline.Layer = vdDocument.Layers.FindName(layer);
            // The colour index follows the ColorIndexToVdColor rule: 255 and above means by-layer.
            vdPolyline.PenColor = ColorIndexToVdColor(vdDocument, index);

            vdPolyline.Flag = VdConstPlineFlag.PlFlagOPEN;

            if (!string.IsNullOrEmpty(lineType))
            {
                vdLineType vdLineType = vdDocument.LineTypes.FindName(lineType);
                if (vdLineType != null)
                {
                    vdPolyline.LineType = vdLineType;
                    vdPolyline.LineTypeScale = lineTypeScale;
                }
            }

            // The line weight is switched to by-layer only when a layer name is given. Otherwise
            // the document default stays.
            if(!string.IsNullOrEmpty(layer))
                vdPolyline.LineWeight = VdConstLineWeight.LW_BYLAYER;

            xData?.AppendList_Or_DefaultsThemeAndKey(vdPolyline);

            //Add to document model or layout entities
            AddToActiveLayoutEntities(vdDocument, vdPolyline);
            return vdPolyline.Handle;
        }

        /// <summary>Create 3d polyline</summary>
        /// <param name="vdDocument">The vdDocument</param>
        /// <param name="polyLine3D">The polyline points</param>
        /// <param name="layer">The layer</param>
        /// <param name="index">The index for color</param>
        /// <param name="lineType">The line type</param>
        /// <returns>The polyline</returns>
        public static vdHandle CreatePolyline3D(vdDocument vdDocument, PolyLine3D polyLine3D, string layer, int index, string lineType, double lineTypeScale, XData xData)
        {
            //Add Layer if it does not exist
            if (!string.IsNullOrEmpty(layer)) AddNewLayer(layer, vdDocument);

            //Create Polyline
            vdPolyline vdPolyline = new vdPolyline();
            vdPolyline.SetUnRegisterDocument(vdDocument);
            vdPolyline.setDocumentDefaults();
            for (int i=0; i<polyLine3D.Count;i++)
                vdPolyline.AppendVertex(new Vertex(polyLine3D[i].X, polyLine3D[i].Y, polyLine3D[i].Z));

            if (!string.IsNullOrEmpty(layer))
                vdPolyline.Layer = vdDocument.Layers.FindName(layer);
            vdPolyline.PenColor = ColorIndexToVdColor(vdDocument, index);

            // The closed flag is taken from the point list, and no duplicate end vertex is added.
            vdPolyline.Flag = polyLine3D.Closed? VdConstPlineFlag.PlFlagCLOSE : VdConstPlineFlag.PlFlagOPEN;

            if (!string.IsNullOrEmpty(lineType))
            {
                vdLineType vdLineType = vdDocument.LineTypes.FindName(lineType);
                if (vdLineType != null)
                {
                    vdPolyline.LineType = vdLineType;
                    vdPolyline.LineTypeScale = lineTypeScale;
                }
            }
            if(!string.IsNullOrEmpty(layer))
                vdPolyline.LineWeight = VdConstLineWeight.LW_BYLAYER;

            xData?.AppendList_Or_DefaultsThemeAndKey(vdPolyline);

            AddToActiveLayoutEntities(vdDocument, vdPolyline);
            return vdPolyline.Handle;
        }

        /// <summary>Get direction angle for start and endpoint</summary>
        /// <param name="startPoint">The start point</param>
        /// <param name="endPoint">The end point</param>
        /// <returns>The direction angle</returns>
        public static double GetDirectionAngle(gPoint startPoint, gPoint endPoint)
        {
            Point3D start = new Point3D(startPoint.x, startPoint.y, startPoint.z);
            Point3D end = new Point3D(endPoint.x, endPoint.y, endPoint.z);
            // The bearing from aldenorGeo is converted with Gon2Grad before it is returned.
            return aldenorGeo.Gon2Grad(aldenorGeo.Richtungswinkel(start, end));
        }
        /// <summary>Gets the minimum or maximum height of a collection of entities</summary>
        /// <param name="max">True to get maximum otherwise false</param>
        /// <param name="selection">Collection of entities</param>
        /// <returns>Maximum or minimum height</returns>
        public static double GetMaxOrMinHeight(bool max, vdSelection selection)
        {
            // The start values of ±1 000 000 are returned unchanged when the selection holds no
            // supported figures. Heights beyond that range are still picked up, because the first
            // real candidate replaces the start value.
            var maxHeight = max ? -1000000.0 : 1000000.0;
            Func<double, double, double> h;
            if (max)
                h = FindGreater;
            else
                h = FindLesser;

            foreach (vdFigure vdFigure in selection)
            {
                Type t = vdFigure.GetType();
                if (t == typeof(vdLine))
                {
                    var line = (vdLine)vdFigure;
                    maxHeight = h(line.StartPoint.z, maxHeight);
                    maxHeight = h(line.EndPoint.z, maxHeight);
                }
                else if (t == typeof(vdPolyline))
                {
                    foreach (Vertex coord in ((vdPolyline)vdFigure).VertexList)
                    {
                        maxHeight = h(coord.z, maxHeight);
                    }
                }
                else if (t == typeof(vdArc))
                {
                    foreach (Vertex coord in ((vdArc)vdFigure).AsPolyline().VertexList)
                    {
                        maxHeight = h(coord.z, maxHeight);
                    }
                }
                else if (t == typeof(vdCircle))
                {
                    foreach (Vertex coord in ((vdCircle)vdFigure).AsPolyline().VertexList)
                    {
                        maxHeight = h(coord.z, maxHeight);
                    }
                }
                else if (t == typeof(vdEllipse))
                {
                    // Only the start, end and centre heights are sampled for ellipses, not the
                    // whole curve.
                    var ellipse = (vdEllipse)vdFigure;
                    maxHeight = h(ellipse.getStartPoint().z, maxHeight);
                    maxHeight = h(ellipse.getEndPoint().z, maxHeight);
                    maxHeight = h(ellipse.Center.z, maxHeight);
                }
                else if (t == typeof(vdPoint))
                {
                    var point = (vdPoint)vdFigure;
                    maxHeight = h(point.InsertionPoint.z, maxHeight);
                }
                else if (t == typeof(vdInsert))
                {
                    var point = (vdInsert)vdFigure;
                    maxHeight = h(point.InsertionPoint.z, maxHeight);
                }
            }

            return maxHeight;
        }

        /// <summary>Delegate method used to select required height</summary>
        /// <param name="candidate">The candidate value</param>
        /// <param name="maxHeight">The current maximum height value</param>
        /// <returns>The greater height value</returns>
        public static double FindGreater(double candidate, double maxHeight)
        {
            if (maxHeight < candidate) maxHeight = candidate;
            return maxHeight;
        }

        /// <summary>Delegate method used to select required height</summary>
        /// <param name="candidate">The candidate value</param>
        /// <param name="minHeight">The current minimum height value</param>
        /// <returns>The lesser height value</returns>
        public static double FindLesser(double candidate, double minHeight)
        {
            if (minHeight > candidate) minHeight = candidate;
            return minHeight;
        }
        public static bool InsidePolygon(gPoint candidate, Vertexes vertexes)
        {
            int vertCount = vertexes.Count;
            double x = candidate.x;
            double y = candidate.y;
            bool inside = false;
            gPoint vertex = vertexes[0];
            // This is a ray-casting test. The loop runs up to vertCount inclusive, and the modulo
            // wraps back to vertex 0, so the closing edge is tested without the list repeating its
            // first point. An empty vertex list fails on vertexes[0].
            for (int i = 1; i <= vertCount; i++)
            {
                gPoint p2 = vertexes[i % vertCount];
                // The half-open y interval (exclusive below, inclusive above) counts a ray that
                // passes exactly through a shared vertex only once.
                if (y > Math.Min(vertex.y, p2.y) && y <= Math.Max(vertex.y, p2.y))
                {
                    if (x <= Math.Max(vertex.x, p2.x))
                    {
                        double intersect = (y - vertex.y) * (p2.x - vertex.x) / (p2.y - vertex.y) + vertex.x;
                        // Vertical edges skip the intersection comparison. Horizontal edges never
                        // reach this point because the y interval above is empty for them, so the
                        // division cannot be by zero.
                        if (vertex.x == p2.x || x <= intersect)
                            inside = !inside;
                    }
                }
                vertex = p2;
            }
            return inside;
        }
        /// <summary>
        /// Transforms polylines and circles to point lists.
        /// </summary>
        /// <param name="figure">The figure</param>
        /// <returns>The points or null for other figures</returns>
        public static PolyLine3D TransformFormToPolyline(vdFigure figure)
        {
            if (figure != null)
            {
                if (figure is vdPolyline)
                {
                    return VdTools.GetPolyLine3DFromEntity((vdObject)figure, true);
                }
                else if (figure is vdCircle)
                {
                    // This uses a 0.05 deviation and π / acos(1 − 0.05/r), which is half the
                    // angular step, so the count is the number of full chord steps. Example: r =
                    // 10 gives acos(0.995) ≈ 0.1, so π / 0.1 ≈ 31.4, rounded up to 32 divisions.
                    var numPolyLinesCircle = Convert.ToInt32(Math.Ceiling(Math.PI /
                                                                          Math.Acos(1 -
                                                                                    0.05 /
                                                                                    ((vdCircle)figure).Radius)));
                    // This branch returns the divided points without the closed flag or the
                    // clockwise normalisation used by the polyline branch.
                    Vertexes tmpPoints = new Vertexes(((vdCircle)figure).Divide(numPolyLinesCircle));
                    PolyLine3D polyline = new PolyLine3D();
                    foreach (Vertex item in tmpPoints)
                        polyline.Add(new Point3D(item.x, item.y, item.z));
                    return polyline;
                }
            }

            return null;
        }
        #endregion Helper Methods
    }
}
