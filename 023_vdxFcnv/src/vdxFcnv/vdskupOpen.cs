/*
 * Imports a .skp model into a VectorDraw vdDocument through the native SKUPAPI wrapper. Open loads
 * the model and maps its units to a coordinate scale. It then fills the document with layers,
 * materials, component definitions as blocks, top-level entities and scenes as layouts, and
 * finally applies the model camera as the current view. Entity loading is recursive: groups and
 * component definitions push a vdBlock on mBlockStack, so every loader adds its figures to
 * ActiveEntities, which is that block or model space. Materials are converted once and cached by
 * native handle, and every length read from the library is multiplied by the scale field, which is
 * set by the unit switch in Open and reset to 1 at its end. Faces become polyfaces from the
 * library's triangulation, edges and curves become lines and polylines, and images and textures
 * become image definitions.
 */
using System;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Generics;
using System.Security;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using System.Collections;
using VectorDraw.Professional.vdCollections;
using VectorDraw.WinMessages;
using VectorDraw.Geometry;
using VectorDraw.Render;
using System.Collections.Generic;
using VectorDraw.Render.OpenGL;

namespace vdxFcnv
{
    /// <summary>
    /// Imports one file per Open call using instance fields (material cache, block stack, unit
    /// scale, group color) that Open sets and clears as it runs, so calls on one instance must not
    /// overlap.
    /// </summary>
    [SuppressUnmanagedCodeSecurity()]
    class vdskupOpen
    {
        /// <summary>
        /// Returns 0 on success or a non-zero code: 6 when not on Windows, when the file cannot be
        /// loaded or when the final view cannot be built; 100 when the native library is missing; 7
        /// when the model's entity list cannot be read; 1 to 5 for the first failing stage among
        /// layers, materials, component definitions, entities and scenes. Every non-zero code
        /// except the early 6 and 100 is also reported through doc.RaiseGenericError.
        /// </summary>
        public int Open(string filename, vdDocument doc)
        {
            // Other platforms fail with 6 before any library call or state change.
            if (!Kernel32.IsWindowsPlatform)
                return 6;

            IntPtr model = IntPtr.Zero;
            int return_value = 0;
            // Initialize raises its own error, so this early return skips both the progress meter
            // and the generic error at the end.
            if (!Initialize(doc))
                return 100;

            // The native call takes a null-terminated UTF-8 byte string, hence the appended \0;
            // any non-zero result yields code 6, and the release below still runs if a handle was
            // set.
            if (SKUPAPI.API_Load.SUModelCreateFromFile(ref model, System.Text.Encoding.UTF8.GetBytes(filename + "\0")) != 0)
            {
                return_value = 6;
            }
            else
            {
                // Meters is only the starting value; if SUModelGetUnits fails, neither the
                // document units nor scale change, so scale stays 1 and coordinates are kept as
                // read.
                SKUPAPI.SUModelUnits model_units = SKUPAPI.SUModelUnits.SUModelUnits_Meters;
                    
                if (SKUPAPI.API_Load.SUModelGetUnits(model, ref model_units) == 0)
                {
                    // Each case sets the display unit style (architectural for inches and feet,
                    // decimal for metric), the insertion units and scale. Inches use 1, and every
                    // other unit uses the inch entry of SKUPAPI.InsUnitScale divided by the target
                    // unit's entry, indexed by the enum's integer value through GetHashCode, so
                    // raw library lengths, taken as inches, become lengths in the model's unit. A
                    // unit not listed leaves scale unchanged.
                    switch (model_units)
                    {
                        case SKUPAPI.SUModelUnits.SUModelUnits_Inches:
                            doc.lunits.UType = LUnits.LUnitType.Architectural;
                            doc.InsUnits = vdDocument.InsUnitsEnum.kInches;
                            scale = 1;
                            break;
                        case SKUPAPI.SUModelUnits.SUModelUnits_Feet:
                            doc.lunits.UType = LUnits.LUnitType.Architectural;
                            doc.InsUnits = vdDocument.InsUnitsEnum.kFeet;
                            scale = SKUPAPI.InsUnitScale[vdDocument.InsUnitsEnum.kInches.GetHashCode()] / SKUPAPI.InsUnitScale[vdDocument.InsUnitsEnum.kFeet.GetHashCode()];
                            break;
                        case SKUPAPI.SUModelUnits.SUModelUnits_Millimeters:
                            doc.lunits.UType = LUnits.LUnitType.Decimal;
                            doc.InsUnits = vdDocument.InsUnitsEnum.kMillimeters;
                            scale = SKUPAPI.InsUnitScale[vdDocument.InsUnitsEnum.kInches.GetHashCode()] / SKUPAPI.InsUnitScale[vdDocument.InsUnitsEnum.kMillimeters.GetHashCode()];
                            break;
                        case SKUPAPI.SUModelUnits.SUModelUnits_Centimeters:
                            doc.lunits.UType = LUnits.LUnitType.Decimal;
                            doc.InsUnits = vdDocument.InsUnitsEnum.kCentimeters;
                            scale = SKUPAPI.InsUnitScale[vdDocument.InsUnitsEnum.kInches.GetHashCode()] / SKUPAPI.InsUnitScale[vdDocument.InsUnitsEnum.kCentimeters.GetHashCode()];
                            break;
                        case SKUPAPI.SUModelUnits.SUModelUnits_Meters:
                            doc.lunits.UType = LUnits.LUnitType.Decimal;
                            doc.InsUnits = vdDocument.InsUnitsEnum.kMeters;
                            scale = SKUPAPI.InsUnitScale[vdDocument.InsUnitsEnum.kInches.GetHashCode()] / SKUPAPI.InsUnitScale[vdDocument.InsUnitsEnum.kMeters.GetHashCode()];
                            break;
                    }
                }
                    
                // A failure to read the top-level entity list gives code 7 and skips every loader.
                IntPtr entities = IntPtr.Zero;
                if (SKUPAPI.API_Load.SUModelGetEntities(model, ref entities) != 0)
                {
                    return_value = 7;
                }
                else
                {
                    // The meter total comes from CalcProgressMeter, which counts the same kinds of
                    // items the loaders below tick off, so the total approximates the number of
                    // Progress calls made.
                    doc.MeterProgress.start("Opening skp file", CalcProgressMeter(model));
                    // Order matters: faces and edges look up their layer by name and are dropped
                    // when it is missing, and component instances find their block by definition
                    // name, so layers and definitions must exist before LoadEntities; materials
                    // are cached first so later lookups reuse the same vdColor. The else-if chain
                    // stops at the first stage that returns false.
                    if (!LoadLayers(doc, model)) { return_value = 1; }
                    else if (!LoadMaterials(doc, model)) { return_value = 2; }
                    else if (!LoadComponentDefinitions(doc, model)) { return_value = 3; }
                    else if (!LoadEntities(doc, entities)) { return_value = 4; }
                    else if (!LoadScenes(doc, model)) { return_value = 5; }
                    else
                    {
                        // The model's own camera becomes the current view; a null view from
                        // SUCameraToView (a failed frustum query) gives code 6 and skips the
                        // version stamp.
                        if (!SetView(doc, GetView(doc, model))) { return_value = 6; }
                        if (return_value == 0)
                        {
                            int major = 0, minor = 0, build = 0;
                            // Version is written as SKP.major.minor.build, for example SKP.3.1.7
                            // for major 3, minor 1, build 7.
                            if (SKUPAPI.API_Load.SUModelGetVersion(model, ref major, ref minor, ref build) == 0)
                                doc.Version = "SKP." + major.ToString() + "." + minor.ToString() + "." + build.ToString();
                        }
                    }
                }
            }

            // Cleanup runs on every path past Initialize: the meter stops, the native model is
            // released, the library is terminated and scale returns to 1 so the next Open starts
            // from it.
            doc.MeterProgress.stop();
            if (model != IntPtr.Zero) SKUPAPI.API_Load.SUModelRelease(ref model);
            UnInitialize(doc);
            scale = 1;
            if (return_value != 0)
                doc.RaiseGenericError("vdDocument.Open", "return error code: " + return_value);

            return return_value;
        }

        /// <summary>
        /// Cache from native material handle to its converted vdColor, filled by MaterialToVdColor
        /// and cleared in Initialize and UnInitialize, so each material converts once per Open.
        /// </summary>
        private Dictionary<IntPtr, vdColor> materialDict = new Dictionary<IntPtr, vdColor>();
        /// <summary>
        /// Blocks being filled, innermost on top; an empty stack means figures go to model space.
        /// </summary>
        private Stack<vdBlock> mBlockStack = new Stack<vdBlock>();
        /// <summary>
        /// Pushes blk, or pops the current block when passed null; each push must be paired with a
        /// null call after loading so later figures return to the outer container.
        /// </summary>
        private void SetActiveBlock(vdBlock blk)
        {
            if (blk == null) mBlockStack.Pop();
            else mBlockStack.Push(blk);
        }
        /// <summary>
        /// Target collection for every loader: the block on top of the stack, or doc.Model.Entities
        /// at top level.
        /// </summary>
        private vdEntities ActiveEntities(vdDocument doc)
        {
            if (mBlockStack.Count > 0) return mBlockStack.Peek().Entities;
            return doc.Model.Entities;
        }
        /// <summary>
        /// True inside a component definition's block; group blocks, named with the skp_group_
        /// prefix, are excluded because groups are tracked through GroupActiveColor. Only the
        /// innermost block is checked.
        /// </summary>
        bool IsInBlock()
        {
            return mBlockStack.Count > 0 && !mBlockStack.Peek().Name.StartsWith("skp_group_");
        }
        /// <summary>
        /// Starts null, so IsInGroup is false at top level; nested groups save and restore it
        /// around their contents.
        /// </summary>
        private vdColor GroupActiveColor = null;
        /// <summary>
        /// Clears any cache left from a previous Open, and checks the native library before
        /// SUInitialize so a missing library ends with a reported error instead of a call into it.
        /// </summary>
        bool Initialize(vdDocument doc)
        {
            materialDict.Clear();
            if (!SKUPAPI.API_Load.IsValid())
            {
                doc.RaiseGenericError("vdDocument.Open", "Missing Libraries");
                return false;
            }
            SKUPAPI.API_Load.SUInitialize();
            return true;
        }
        /// <summary>
        /// Ends the library session begun in Initialize; the cache is cleared too, since its keys
        /// are handles of the released model.
        /// </summary>
        void UnInitialize(vdDocument doc)
        {
            SKUPAPI.API_Load.SUTerminate();
            materialDict.Clear();
        }

        /// <summary>
        /// Factor that converts library lengths into document units, applied to every point,
        /// offset, width and view height read after the unit switch. Example: a vertex at (10, 0,
        /// 5) is stored as (10*scale, 0, 5*scale).
        /// </summary>
        private double scale = 1;
        /// <summary>
        /// Counts instances, faces, curves, edges (with the same true flag LoadEdges passes),
        /// images and groups in one entity list, recursing into each group's own entities; a query
        /// that fails adds nothing. Example: two faces and one group holding three edges give 2 + 1
        /// + 3 = 6.
        /// </summary>
        private int CalcEntitiesCount(IntPtr entities)
        {
            int count = 0;
            IntPtr arr_count = IntPtr.Zero;

            if (SKUPAPI.API_Load.SUEntitiesGetNumInstances(entities, ref arr_count) == 0)
                count += arr_count.ToInt32();

            if (SKUPAPI.API_Load.SUEntitiesGetNumFaces(entities, ref arr_count) == 0)
                count += arr_count.ToInt32();

            if (SKUPAPI.API_Load.SUEntitiesGetNumCurves(entities, ref arr_count) == 0)
                count += arr_count.ToInt32();

            if (SKUPAPI.API_Load.SUEntitiesGetNumEdges(entities, true, ref arr_count) == 0)
                count += arr_count.ToInt32();

            if (SKUPAPI.API_Load.SUEntitiesGetNumImages(entities, ref arr_count) == 0)
                count += arr_count.ToInt32();

            if (SKUPAPI.API_Load.SUEntitiesGetNumGroups(entities, ref arr_count) == 0)
            {
                count += arr_count.ToInt32();
                // The array is sized from the count, and the fetch may update arr_count, which
                // then bounds the loop.
                IntPtr[] groups = new IntPtr[arr_count.ToInt32()];
                if (SKUPAPI.API_Load.SUEntitiesGetGroups(entities, arr_count, groups, ref arr_count) == 0)
                {
                    for (int i = 0; i < arr_count.ToInt32(); i++)
                    {
                        IntPtr group = groups[i];
                        IntPtr group_entities = IntPtr.Zero;
                        if (SKUPAPI.API_Load.SUGroupGetEntities(group, ref group_entities) == 0)
                            count += CalcEntitiesCount(group_entities);
                    }
                }
            }

            return count;
        }
        /// <summary>
        /// Total for the progress meter: layers, materials, component definitions plus the entities
        /// inside each definition, plus the top-level entities. Definitions are only counted when
        /// there is at least one.
        /// </summary>
        private int CalcProgressMeter(IntPtr model)
        {
            int count = 0;
            IntPtr arr_count = IntPtr.Zero, entities = IntPtr.Zero;

            if (SKUPAPI.API_Load.SUModelGetNumLayers(model, ref arr_count) == 0)
                count += arr_count.ToInt32();

            if (SKUPAPI.API_Load.SUModelGetNumMaterials(model, ref arr_count) == 0)
                count += arr_count.ToInt32();

            if (SKUPAPI.API_Load.SUModelGetNumComponentDefinitions(model, ref arr_count) == 0)
            {
                if (arr_count.ToInt32() > 0)
                {
                    count += arr_count.ToInt32();
                    IntPtr[] components_defs = new IntPtr[arr_count.ToInt32()];

                    if (SKUPAPI.API_Load.SUModelGetComponentDefinitions(model, arr_count, components_defs, ref arr_count) == 0)
                    {
                        foreach (IntPtr comp_def in components_defs)
                        {
                            if (SKUPAPI.API_Load.SUComponentDefinitionGetEntities(comp_def, ref entities) == 0)
                            {
                                count += CalcEntitiesCount(entities);
                            }
                        }
                    }
                }
            }

            if (SKUPAPI.API_Load.SUModelGetEntities(model, ref entities) == 0)
            {
                count += CalcEntitiesCount(entities);
            }

            return count;
        }
        /// <summary>
        /// Returns the view of the model's active camera, or a default vdView when the camera
        /// cannot be read.
        /// </summary>
        vdView GetView(vdDocument doc, IntPtr model)
        {
            vdView view = new vdView();
            IntPtr camera = System.IntPtr.Zero;

            if (SKUPAPI.API_Load.SUModelGetCamera(model, ref camera) == 0)
            {
                view = SUCameraToView(camera);
            }

            return view;
        }
        /// <summary>
        /// Builds a vdView from a camera handle; returns null only when the frustum angle or height
        /// cannot be read, and a view with only the render mode set when the orientation or
        /// perspective flag cannot be read.
        /// </summary>
        vdView SUCameraToView(IntPtr camera)
        {
            vdView view = new vdView();
            SKUPAPI.SUPoint3D eye = new SKUPAPI.SUPoint3D();
            SKUPAPI.SUPoint3D target = new SKUPAPI.SUPoint3D();
            SKUPAPI.SUVector up = new SKUPAPI.SUVector();

            if (SKUPAPI.API_Load.SUCameraGetOrientation(camera, ref eye, ref target, ref up) == 0)
            {
                bool perspective = false;
                if (SKUPAPI.API_Load.SUCameraGetPerspective(camera, ref perspective) == 0)
                {
                    // Eye and target are lengths and get scaled; the up vector is a direction and
                    // is only normalized.
                    gPoint p = new gPoint(eye.x * scale, eye.y * scale, eye.z * scale);
                    gPoint t = new gPoint(target.x * scale, target.y * scale, target.z * scale);
                    Vector y_axis = new Vector(up.x, up.y, up.z);
                    y_axis.Normalize();

                    // The view z axis is the reversed Vector(p, t). x is up × z, then y is
                    // recomputed as z × x, so the frame is orthonormal even when the camera's up
                    // vector is not exactly perpendicular to the line of sight.
                    Vector z_axis = new Vector(p, t) * -1;
                    Vector x_axis = Vector.CrossProduct(y_axis, z_axis);
                    x_axis.Normalize();

                    y_axis = Vector.CrossProduct(z_axis, x_axis);
                    y_axis.Normalize();

                    Matrix ecs = new Matrix();
                    ecs.SetFrom(p, x_axis, y_axis);
                    view.ViewWorldToViewMatrix = ecs;

                    if (perspective)
                    {
                        // The field of view is an angle and is stored unscaled; a failed query
                        // makes the whole view null.
                        double fov = 0;
                        if (SKUPAPI.API_Load.SUCameraGetPerspectiveFrustumFOV(camera, ref fov) != 0) { return null; }
                        view.ViewLensAngle = fov;
                        view.ViewPerspectiveMod = vdRender.VdConstPerspectiveMod.PerspectON;
                    }
                    else
                    {
                        // Orthographic views store the frustum height as the view size, converted
                        // by scale like other lengths.
                        double height = 0;
                        if (SKUPAPI.API_Load.SUCameraGetOrthographicFrustumHeight(camera, ref height) != 0) { return null; }
                        view.ViewSize = height * scale;
                        view.ViewPerspectiveMod = vdRender.VdConstPerspectiveMod.PerspectOFF;
                    }
                }
            }
            view.ViewRenderMode = vdRender.Mode.Render;

            return view;
        }
        /// <summary>
        /// Copies the view onto the document's current view settings; returns false only for a null
        /// view, which Open reports as code 6. Only the lens angle or the view size is copied,
        /// depending on the projection mode.
        /// </summary>
        bool SetView(vdDocument doc, vdView view)
        {
            if (view == null) return false;
            doc.World2ViewMatrix = view.ViewWorldToViewMatrix;
            doc.ViewCenter = view.ViewCenter;
            if (view.ViewPerspectiveMod == vdRender.VdConstPerspectiveMod.PerspectON)
            {
                doc.PerspectiveMod = vdRender.VdConstPerspectiveMod.PerspectON;
                doc.LensAngle = view.ViewLensAngle;
            }
            else
            {
                doc.PerspectiveMod = vdRender.VdConstPerspectiveMod.PerspectOFF;
                doc.ViewSize = view.ViewSize;
            }
            doc.RenderMode = view.ViewRenderMode;
            return true;
        }
        /// <summary>
        /// Adds one layout per scene, each holding a single maximized viewport set from the scene's
        /// camera. Only a failed scene count returns false; the per-scene calls carry on with
        /// whatever they return.
        /// </summary>
        bool LoadScenes(vdDocument doc, IntPtr model)
        {
            IntPtr arr_count = IntPtr.Zero;
            if (SKUPAPI.API_Load.SUModelGetNumScenes(model, ref arr_count) != 0) { return false; }
            IntPtr[] scenes = new IntPtr[arr_count.ToInt32()];
            SKUPAPI.API_Load.SUModelGetScenes(model, arr_count, scenes, ref arr_count);

            int count = 1;
            foreach (IntPtr scene in scenes)
            {
                IntPtr camera = System.IntPtr.Zero;
                SKUPAPI.API_Load.SUSceneGetCamera(scene, ref camera);

                IntPtr name_string = IntPtr.Zero;
                SKUPAPI.API_Load.SUStringCreate(ref name_string);
                SKUPAPI.API_Load.SUSceneGetName(scene, ref name_string);
                string name = SKUPAPI.API_Load.GetSUString(name_string);
                SKUPAPI.API_Load.SUStringRelease(ref name_string);
                // count follows position in the list, so an unnamed third scene becomes Scene 3
                // even if the first two had names.
                if (name == "")
                    name = "Scene " + count;            

                vdView view = SUCameraToView(camera);
                vdLayout layout = new vdLayout(doc, name);
                vdViewport viewport = new vdViewport(doc);
                layout.Entities.AddItem(viewport);

                // The viewport is sized in pixels of the current model view: height is ViewSize /
                // PixelSize and width follows the render aspect ratio. Example: ViewSize 100 and
                // PixelSize 0.1 give height 1000; aspect 1.5 gives width 1500 and center (750,
                // 500), putting the viewport's lower-left corner at the origin.
                viewport.Height = doc.Model.ViewSize / doc.Model.PixelSize;
                viewport.Width = (doc.ActiveRender.AspectRatio) * viewport.Height;
                viewport.Center = new gPoint(viewport.Width / 2.0, viewport.Height / 2.0);
                viewport.SetFromView(view);
                viewport.ViewMaximized = true;
                layout.ActiveViewPort = viewport;

                doc.LayOuts.AddItem(layout);
                count++;
            }
            return true;
        }
        /// <summary>
        /// Loads one entity list into ActiveEntities: component instances and groups first, then
        /// faces, images, curves and edges, each only when its count query succeeds and is
        /// positive. Returns false only for a zero handle; failures inside the sub-loaders do not
        /// reach the caller. Called for the top-level list and again, recursively, for every group
        /// and component definition.
        /// </summary>
        bool LoadEntities(vdDocument doc, IntPtr entities)
        {
            if (entities == IntPtr.Zero) { return false; }
            LoadComponentInstances(doc, entities);
            LoadGroups(doc, entities);

            IntPtr arr_count = IntPtr.Zero;
            SKUPAPI.SUResult result = SKUPAPI.API_Load.SUEntitiesGetNumFaces(entities, ref arr_count);
            if (result == SKUPAPI.SUResult.SU_ERROR_NONE && arr_count.ToInt32() > 0)
            {
                LoadFaces(doc, entities, arr_count);
            }

            arr_count = IntPtr.Zero;
            result = SKUPAPI.API_Load.SUEntitiesGetNumImages(entities, ref arr_count);
            if (result == SKUPAPI.SUResult.SU_ERROR_NONE && arr_count.ToInt32() > 0)
            {
                LoadImages(doc, entities, arr_count);
            }

            arr_count = IntPtr.Zero;
            result = SKUPAPI.API_Load.SUEntitiesGetNumCurves(entities, ref arr_count);
            if (result == SKUPAPI.SUResult.SU_ERROR_NONE && arr_count.ToInt32() > 0)
            {
                LoadCurves(doc, entities, arr_count);
            }

            arr_count = IntPtr.Zero;
            if (SKUPAPI.API_Load.SUEntitiesGetNumEdges(entities, true, ref arr_count) == SKUPAPI.SUResult.SU_ERROR_NONE && arr_count.ToInt32() > 0)
            {
                LoadEdges(doc, entities, arr_count);
            }

            return true;
        }
        /// <summary>
        /// Creates a vdLayer per named layer; names pass through GetLayerName, so the library's
        /// Layer0 reuses the document's standard layer 0 instead of a new one. Layers with empty
        /// names are skipped, and invisible layers are frozen.
        /// </summary>
        bool LoadLayers(vdDocument doc, IntPtr model)
        {
            IntPtr arr_count = IntPtr.Zero;
            if (SKUPAPI.API_Load.SUModelGetNumLayers(model, ref arr_count) != 0) { return false; }

            if (arr_count.ToInt32() > 0)
            {
                IntPtr[] layers = new IntPtr[arr_count.ToInt32()];
                if (SKUPAPI.API_Load.SUModelGetLayers(model, arr_count, layers, ref arr_count) != 0) { return false; }

                foreach (IntPtr layer in layers)
                {
                    string layer_name = GetLayerName(layer);
                    if (layer_name == "") { continue; }

                    vdColor color = GetLayerColor(layer);
                    vdLayer vd_layer = doc.Layers.Standard;
                    if (string.Compare(layer_name, "0", true) != 0)
                        vd_layer = new vdLayer(doc, layer_name, color);

                    doc.Layers.AddItem(vd_layer);
                    vd_layer.Frozen = !isLayerVisible(layer);
                    doc.MeterProgress.Progress();
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the layer name, with Layer0 in any letter case renamed to 0 so it matches the
        /// standard layer, or an empty string when the name cannot be read. The native string is
        /// released on every path where its creation succeeded.
        /// </summary>
        string GetLayerName(IntPtr layer)
        {
            string layer_name = "";
            IntPtr name_string = IntPtr.Zero;
            if (SKUPAPI.API_Load.SUStringCreate(ref name_string) == 0)
            {
                if (SKUPAPI.API_Load.SULayerGetName(layer, ref name_string) == 0)
                    layer_name = SKUPAPI.API_Load.GetSUString(name_string);
                SKUPAPI.API_Load.SUStringRelease(ref name_string);
            }
            if (string.Compare(layer_name, "Layer0", true) == 0) return "0";
            return layer_name;
        }

        /// <summary>
        /// Layer color from the layer's material; a plain new vdColor when the layer has no
        /// readable material or color. Alpha is copied straight from the 0-255 alpha channel.
        /// </summary>
        vdColor GetLayerColor(IntPtr layer)
        {
            vdColor color = new vdColor();
            IntPtr material = IntPtr.Zero;
            if (SKUPAPI.API_Load.SULayerGetMaterial(layer, ref material) == 0)
            {
                SKUPAPI.SUColor fill_color = new SKUPAPI.SUColor();
                if (SKUPAPI.API_Load.SUMaterialGetColor(material, ref fill_color) == 0)
                {
                    color.SystemColor = System.Drawing.Color.FromArgb(fill_color.red, fill_color.green, fill_color.blue);
                    color.AlphaBlending = fill_color.alpha;
                }
            }

            return color;
        }
        /// <summary>
        /// Returns the name of the element's layer, or null when the element has no readable layer;
        /// LoadEdges and LoadFace treat null as layer 0.
        /// </summary>
        string GetDrawingEntityLayer(IntPtr drawing_entity)
        {
            IntPtr layer = IntPtr.Zero;
            SKUPAPI.SUResult result = SKUPAPI.API_Load.SUDrawingElementGetLayer(drawing_entity, ref layer);
            if (result != SKUPAPI.SUResult.SU_ERROR_NONE) { return null; }
            return GetLayerName(layer);
        }

        /// <summary>
        /// Visible by default: if the query fails, the layer counts as visible and is not frozen.
        /// </summary>
        bool isLayerVisible(IntPtr layer)
        {
            bool visible = true;
            SKUPAPI.API_Load.SULayerGetVisibility(layer, ref visible);
            return visible;
        }
        /// <summary>
        /// Converts every material up front so the cache holds them before entities ask; each
        /// conversion ticks the meter once. Fails only when the material list cannot be read.
        /// </summary>
        bool LoadMaterials(vdDocument doc, IntPtr model)
        {
            IntPtr arr_count = IntPtr.Zero;
            if (SKUPAPI.API_Load.SUModelGetNumMaterials(model, ref arr_count) != 0) { return false; }
            IntPtr[] materials = new IntPtr[arr_count.ToInt32()];
            if (SKUPAPI.API_Load.SUModelGetMaterials(model, arr_count, materials, ref arr_count) != 0) { return false; }
            
            for (int i = 0; i < materials.Length; i++)
            {
                MaterialToVdColor(doc, materials[i]);
                doc.MeterProgress.Progress();
            }
            
            return true;
        }

        /// <summary>
        /// Returns a texture as PNG bytes, or null if its size cannot be read or it is not 24 or 32
        /// bits per pixel. The library writes pixel data straight into the locked bitmap memory,
        /// stride times height bytes; 32-bit data is treated as ARGB and 24-bit as RGB.
        /// </summary>
        VectorDraw.Geometry.ByteArray TextureToMemStream(IntPtr texture)
        {
            SKUPAPI.SUResult result = SKUPAPI.SUResult.SU_ERROR_NONE;
            VectorDraw.Geometry.ByteArray arr = null;
            IntPtr width = (IntPtr)0;
            IntPtr height = (IntPtr)0;
            double s = 0, t = 0;
            result = SKUPAPI.API_Load.SUTextureGetDimensions(texture, ref width, ref height, ref s, ref t);
            if (result != SKUPAPI.SUResult.SU_ERROR_NONE) { return null; }
            IntPtr data_size = IntPtr.Zero;
            IntPtr bitsPerPixel = IntPtr.Zero;
            result = SKUPAPI.API_Load.SUTextureGetImageDataSize(texture, ref data_size, ref bitsPerPixel);
            if (result != SKUPAPI.SUResult.SU_ERROR_NONE) { return null; }
            if ((bitsPerPixel.ToInt32() != 24) && (bitsPerPixel.ToInt32() != 32))
            {
                return null;
            }

            System.Drawing.Imaging.PixelFormat format = (bitsPerPixel.ToInt32() == 32) ? System.Drawing.Imaging.PixelFormat.Format32bppArgb : System.Drawing.Imaging.PixelFormat.Format24bppRgb;
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(width.ToInt32(), height.ToInt32(), format);

            System.Drawing.Imaging.BitmapData bd = bmp.LockBits(new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, format);
            int nLen = bd.Stride * bd.Height;
            System.IO.MemoryStream stream = null;
            // Exceptions from the native copy are swallowed, and the bitmap is unlocked whether or
            // not the copy succeeded.
            try
            {
                result = SKUPAPI.API_Load.SUTextureGetImageData(texture, (IntPtr)nLen, bd.Scan0);
            }
            catch { }
            bmp.UnlockBits(bd);

            if (result == SKUPAPI.SUResult.SU_ERROR_NONE)
            {
                stream = new System.IO.MemoryStream();
                bmp.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            }

            bmp.Dispose();

            if (stream != null)
            {
                arr = new VectorDraw.Geometry.ByteArray(stream.GetBuffer());
                stream.Dispose();
            }

            return arr;
        }
        /// <summary>
        /// Returns the texture's s and t scales as (s, t, 1), or null when the element has no
        /// material, the material has no texture or its dimensions cannot be read. Inserts use it
        /// to scale their material matrix.
        /// </summary>
        Vector GetDrawingElementTextureScales(IntPtr drawingElement)
        {
            IntPtr material = System.IntPtr.Zero;
            if (SKUPAPI.API_Load.SUDrawingElementGetMaterial(drawingElement, ref material) != 0) { return null; }
            IntPtr width = IntPtr.Zero;
            IntPtr height = IntPtr.Zero;
            IntPtr texture = System.IntPtr.Zero;
            if (SKUPAPI.API_Load.SUMaterialGetTexture(material, ref texture) != 0) { return null; }
            double s_scale = 1.0;
            double t_scale = 1.0;
            if (SKUPAPI.API_Load.SUTextureGetDimensions(texture, ref width, ref height, ref s_scale, ref t_scale) != 0) { return null; }

            return new Vector(s_scale, t_scale, 1);
        }
        /// <summary>
        /// Converts a material to a vdColor once per handle. The default opaque gray (226, 226,
        /// 226) is cached before any query, so on any early return that gray object is what later
        /// calls get; later steps change the same cached object in place.
        /// </summary>
        vdColor MaterialToVdColor(vdDocument doc, IntPtr material)
        {
            if (materialDict.ContainsKey(material)) { return materialDict[material]; }
            vdColor vdcolor = new vdColor(System.Drawing.Color.FromArgb(255, 226, 226, 226));

            materialDict.Add(material, vdcolor);
            IntPtr di_name = IntPtr.Zero;
            if (SKUPAPI.API_Load.SUStringCreate(ref di_name) != 0) { return vdcolor; }
            if (SKUPAPI.API_Load.SUMaterialGetName(material, ref di_name) != 0) { SKUPAPI.API_Load.SUStringRelease(ref di_name); return vdcolor; }
            string di_name_str = SKUPAPI.API_Load.GetSUString(di_name);
            SKUPAPI.API_Load.SUStringRelease(ref di_name);

            SKUPAPI.SUMaterialType SUMaterial_type = SKUPAPI.SUMaterialType.SUMaterialType_Colored;
            if (SKUPAPI.API_Load.SUMaterialGetType(material, ref SUMaterial_type) != 0) { return vdcolor; }

            SKUPAPI.SUColor I3DMaterialColor = new SKUPAPI.SUColor();
            if (SKUPAPI.API_Load.SUMaterialGetColor(material, ref I3DMaterialColor) == 0)
            {
                vdcolor.SystemColor = System.Drawing.Color.FromArgb(I3DMaterialColor.red, I3DMaterialColor.green, I3DMaterialColor.blue);
                // Opacity 0..1 becomes alpha 0..255 with rounding, for example 0.5 gives 127.5,
                // rounded to 128; if the opacity query fails, op stays 0 and the color becomes
                // fully transparent.
                double op = 0;
                SKUPAPI.API_Load.SUMaterialGetOpacity(material, ref op);
                vdcolor.AlphaBlending = Convert.ToByte(255 * op);
            }
            // Textured materials get an image definition named after the material; an existing
            // definition with that name is reused, otherwise the texture is turned into PNG bytes.
            // A texture that cannot be converted leaves the plain color without an image.
            if (SUMaterial_type != SKUPAPI.SUMaterialType.SUMaterialType_Colored)
            {
                vdImageDef vdimagedef = doc.Images.FindName(di_name_str);
                if (vdimagedef == null)
                {
                    IntPtr texture = IntPtr.Zero;
                    if (SKUPAPI.API_Load.SUMaterialGetTexture(material, ref texture) != 0) { return vdcolor; }

                    VectorDraw.Geometry.ByteArray arr = TextureToMemStream(texture);
                    if (arr == null) { return vdcolor; }

                    vdimagedef = new vdImageDef(doc, di_name_str);
                    vdimagedef.InternalSetBytes(arr);
                    doc.Images.Add(vdimagedef);
                }
                vdcolor.MaterialImage = vdimagedef;
            }

            return vdcolor;
        }

        /// <summary>
        /// True only while a group's contents load, because LoadGroups sets GroupActiveColor for
        /// that time.
        /// </summary>
        bool IsInGroup()
        {
            return GroupActiveColor != null;
        }
        /// <summary>
        /// Turns each group into a uniquely named skp_group_ block holding its entities, then
        /// places a vdInsert of that block in the current container. The group's material color is
        /// active while its contents load, so nested figures without a material resolve to ByBlock.
        /// Returns false only when the group list cannot be read.
        /// </summary>
        bool LoadGroups(vdDocument doc, IntPtr entities)
        {
            IntPtr arr_count = IntPtr.Zero;
            if (SKUPAPI.API_Load.SUEntitiesGetNumGroups(entities, ref arr_count) != 0) { return false; }
            if (arr_count.ToInt32() > 0)
            {
                IntPtr[] groups = new IntPtr[arr_count.ToInt32()];
                if (SKUPAPI.API_Load.SUEntitiesGetGroups(entities, arr_count, groups, ref arr_count) != 0) { return false; }

                for (int i = 0; i < arr_count.ToInt32(); i++)
                {
                    doc.MeterProgress.Progress();
                    IntPtr group = groups[i];
                    IntPtr group_entities = IntPtr.Zero;
                    if (SKUPAPI.API_Load.SUGroupGetEntities(group, ref group_entities) == 0)
                    {
                        IntPtr group_di = SKUPAPI.API_Load.SUGroupToDrawingElement(group);
                        vdColor lastGroupMaterialColor = null;
                        if (GroupActiveColor != null)
                            lastGroupMaterialColor = GroupActiveColor.Clone() as vdColor;

                        GroupActiveColor = GetDrawingElementColor(doc, group_di);
                        bool hidden = false;
                        SKUPAPI.API_Load.SUDrawingElementGetHidden(group, ref hidden);

                        // The 4x4 transform arrives as 16 doubles; only its translation is
                        // multiplied by scale, because the rotation and scale part has no length
                        // unit. Example: offset (12, 0, 3) becomes (12*scale, 0, 3*scale). A group
                        // whose transform cannot be read is skipped.
                        double[] di_transform_array = new double[16];
                        if (SKUPAPI.API_Load.SUGroupGetTransform(group, di_transform_array) != 0) { continue; }
                        //OpenGL uses COLUMN large - the VectorDraw Matrix class uses ROW large.
                        VectorDraw.Geometry.Matrix trans = new VectorDraw.Geometry.Matrix();
                        trans = VectorDraw.Render.OpenGL.OpenGLImports.OpenGL2VdrawMatrix(di_transform_array);
                        SKUPAPI.SUPoint3D p = new SKUPAPI.SUPoint3D(trans.Offset.x, trans.Offset.y, trans.Offset.z);
                        trans.Offset = new gPoint(p.x * scale, p.y * scale, p.z * scale);

                        string layer_name = GetDrawingEntityLayer(group_di);

                        // getUniqueTableName gives each group its own block, so identical groups
                        // are never merged; the prefix is what IsInBlock uses to tell group blocks
                        // from component blocks.
                        vdBlock block = doc.Blocks.Add(doc.Blocks.getUniqueTableName("skp_group_"));

                        // Contents load with the new block on the stack, so every figure goes into
                        // it; the pop must come before the insert is added to the outer container.
                        SetActiveBlock(block);
                        LoadEntities(doc, group_entities);
                        SetActiveBlock(null);

                        vdInsert insert = new vdInsert(doc);
                        insert.setDocumentDefaults();
                        insert.Block = block;
                        if (hidden)
                            insert.visibility = vdFigure.VisibilityEnum.kInVisible;

                        if (layer_name != null)
                            insert.Layer = doc.Layers.FindName(layer_name);

                        // The insert takes the group's color; when that color has a material
                        // matrix and the group's texture scales were found, the matrix is scaled
                        // by s and t in x and y.
                        insert.PenColor = GroupActiveColor;
                        Vector s = GetDrawingElementTextureScales(group_di);
                        if ((insert.PenColor.MaterialMatrix != null) && (s != null as gPoint))
                            insert.PenColor.MaterialMatrix.ScaleMatrix(s.x, s.y, 1);

                        insert.Transformby(trans);
                        if (hidden)
                            insert.visibility = vdFigure.VisibilityEnum.kInVisible;

                        ActiveEntities(doc).AddItem(insert);
                        GroupActiveColor = lastGroupMaterialColor;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Loads every component definition as a block before any entity is read, so
        /// LoadComponentInstance can find blocks by name. A definition that fails is skipped
        /// without failing the stage; only an unreadable definition list returns false.
        /// </summary>
        bool LoadComponentDefinitions(vdDocument doc, IntPtr model)
        {
            IntPtr arr_count = IntPtr.Zero;
            if (SKUPAPI.API_Load.SUModelGetNumComponentDefinitions(model, ref arr_count) != 0) { return false; }
            if (arr_count.ToInt32() > 0)
            {
                IntPtr[] components_defs = new IntPtr[arr_count.ToInt32()];
                if (SKUPAPI.API_Load.SUModelGetComponentDefinitions(model, arr_count, components_defs, ref arr_count) != 0) { return false; }

                int count = 1;
                foreach (IntPtr comp_def in components_defs)
                {
                    LoadComponentDefinition(doc, comp_def);
                    count++;
                }
            }

            return true;
        }
        /// <summary>
        /// Creates a block named after the definition and fills it with the definition's entities;
        /// an unnamed definition or unreadable entity list creates no block and returns false.
        /// </summary>
        bool LoadComponentDefinition(vdDocument doc, IntPtr comp_def)
        {
            string name = GetComponentDefinitionName(comp_def);
            if (name == "") { return false; }

            IntPtr entities = IntPtr.Zero;
            if (SKUPAPI.API_Load.SUComponentDefinitionGetEntities(comp_def, ref entities) != 0) { return false; }
            vdBlock block = doc.Blocks.Add(name);
            SetActiveBlock(block);
            bool success = LoadEntities(doc, entities);
            SetActiveBlock(null);
            return success;
        }
        /// <summary>
        /// Definition name read through a temporary native string, empty if creation or lookup
        /// fails; the same name links each definition's block to its instances.
        /// </summary>
        string GetComponentDefinitionName(IntPtr comp_def)
        {
            string name = "";
            IntPtr di_name = IntPtr.Zero;
            if (SKUPAPI.API_Load.SUStringCreate(ref di_name) != 0) return name;
            if (SKUPAPI.API_Load.SUComponentDefinitionGetName(comp_def, ref di_name) == 0)
                name = SKUPAPI.API_Load.GetSUString(di_name);
            SKUPAPI.API_Load.SUStringRelease(ref di_name);
            return name;
        }
        /// <summary>
        /// Loads each component instance in the list as an insert; returns false only when the
        /// instance list cannot be read.
        /// </summary>
        bool LoadComponentInstances(vdDocument doc, IntPtr entities)
        {
            IntPtr arr_count = IntPtr.Zero;
            if (SKUPAPI.API_Load.SUEntitiesGetNumInstances(entities, ref arr_count) != 0) { return false; }

            if (arr_count.ToInt32() > 0)
            {
                IntPtr[] instances = new IntPtr[arr_count.ToInt32()];
                if (SKUPAPI.API_Load.SUEntitiesGetInstances(entities, arr_count, instances, ref arr_count) != 0) { return false; }
                for (int i = 0; i < arr_count.ToInt32(); i++)
                {
                    LoadComponentInstance(doc, instances[i]);
                    doc.MeterProgress.Progress();
                }
            }
            return true;
        }
        /// <summary>
        /// Builds an insert of the block named after the instance's definition, with the instance's
        /// transform, color, visibility and layer. Returns false when the definition, transform,
        /// drawing element or hidden flag cannot be read; when no block with that name exists,
        /// nothing is added but true is returned.
        /// </summary>
        bool LoadComponentInstance(vdDocument doc, IntPtr instance)
        {
            SKUPAPI.SUResult result = SKUPAPI.SUResult.SU_ERROR_NONE;
            IntPtr comp_def = IntPtr.Zero;
            result = SKUPAPI.API_Load.SUComponentInstanceGetDefinition(instance, ref comp_def);
            if (result != SKUPAPI.SUResult.SU_ERROR_NONE) { return false; }
            string block_name = GetComponentDefinitionName(comp_def);
            vdBlock block = doc.Blocks.FindName(block_name);

            double[] di_transform_array = new double[16];
            result = SKUPAPI.API_Load.SUComponentInstanceGetTransform(instance, di_transform_array);
            if (result != SKUPAPI.SUResult.SU_ERROR_NONE) { return false; }

            IntPtr drawing_elem = SKUPAPI.API_Load.SUComponentInstanceToDrawingElement(instance);
            if (drawing_elem == IntPtr.Zero) { return false; }

            bool hidden = false;
            result = SKUPAPI.API_Load.SUDrawingElementGetHidden(drawing_elem, ref hidden);
            if (result != SKUPAPI.SUResult.SU_ERROR_NONE) { return false; }

            //drawingElementGetLayer
            IntPtr layer = IntPtr.Zero;
            SKUPAPI.API_Load.SUDrawingElementGetLayer(drawing_elem, ref layer);

            vdLayer vd_layer = null;
            if (result == SKUPAPI.SUResult.SU_ERROR_NONE)
            {
                string layer_name = GetLayerName(layer);
                vd_layer = doc.Layers.FindName(layer_name);
            }

            // Color comes from the instance's own material, or ByBlock or gray as chosen by
            // GetDrawingElementColor.
            vdColor color = GetDrawingElementColor(doc, drawing_elem);

            if (block != null)
            {
                vdInsert insert = new vdInsert(doc);
                insert.Block = block;

                VectorDraw.Geometry.Matrix trans = new VectorDraw.Geometry.Matrix();
                //OpenGL uses COLUMN large - the VectorDraw Matrix class uses ROW large.
                trans = VectorDraw.Render.OpenGL.OpenGLImports.OpenGL2VdrawMatrix(di_transform_array);
                // As in LoadGroups, only the translation of the converted matrix is scaled.
                SKUPAPI.SUPoint3D p = new SKUPAPI.SUPoint3D(trans.Offset.x, trans.Offset.y, trans.Offset.z);
                trans.Offset = new gPoint(p.x * scale, p.y * scale, p.z * scale);

                insert.PenColor = color;
                Vector s = GetDrawingElementTextureScales(drawing_elem);
                if ((insert.PenColor.MaterialMatrix != null) && (s != null as gPoint))
                    insert.PenColor.MaterialMatrix.ScaleMatrix(s.x, s.y, 1);

                insert.Transformby(trans);

                if (hidden)
                    insert.visibility = vdFigure.VisibilityEnum.kInVisible;

                if (vd_layer != null)
                    insert.Layer = vd_layer;

                insert.Update();
                ActiveEntities(doc).AddItem(insert);
            }

            return true;
        }
        /// <summary>
        /// Color for an element: its material through the cache, or, when the element has no
        /// readable material, ByBlock inside a component or group so the enclosing insert's color
        /// shows, otherwise the default opaque gray.
        /// </summary>
        vdColor GetDrawingElementColor(vdDocument doc, IntPtr drawingElement)
        {
            IntPtr vd_material = System.IntPtr.Zero;
            if (SKUPAPI.API_Load.SUDrawingElementGetMaterial(drawingElement, ref vd_material) != 0)
                if (IsInBlock() || IsInGroup()) return new vdColor(vdColor.ColorType.InternalByBlock);
                else return new vdColor(System.Drawing.Color.FromArgb(255, 226, 226, 226));

            return MaterialToVdColor(doc, vd_material);
        }
        /// <summary>
        /// Determinant of the 2x2 matrix [a b; c d], for example det2(1, 2, 3, 4) = 1*4 - 2*3 = -2;
        /// GetFaceColor uses it for Cramer's rule.
        /// </summary>
        private double det2(double a, double b, double c, double d)
        {
            //determinant    a, b
            //               c, d
            return a * d - b * c;
        }
        /// <summary>
        /// Picks the face's front material (side 1) or, if none, its back material (side 2) and
        /// returns its color. If the back query fails, the face falls back to ByBlock or gray as in
        /// GetDrawingElementColor. For textured materials it returns a clone carrying a
        /// MaterialMatrix that maps document points to texture coordinates; cloning keeps the
        /// matrix off the cached shared color.
        /// </summary>
        vdColor GetFaceColor(vdDocument doc, IntPtr face, vdFigure vdFace)
        {
            int side = 0;
            IntPtr vdmaterial = IntPtr.Zero;

            if (SKUPAPI.API_Load.SUFaceGetFrontMaterial(face, ref vdmaterial) == 0 && vdmaterial != System.IntPtr.Zero)
            {
                side = 1;
            }
            if (side == 0)
            {
                if (SKUPAPI.API_Load.SUFaceGetBackMaterial(face, ref vdmaterial) == 0)
                {
                    if (vdmaterial != System.IntPtr.Zero)
                        side = 2;
                }
                else
                {
                    if (IsInBlock() || IsInGroup()) return new vdColor(vdColor.ColorType.InternalByBlock);
                    return new vdColor(System.Drawing.Color.FromArgb(255, 226, 226, 226));
                }
            }
            vdColor vdcolor = MaterialToVdColor(doc, vdmaterial);
            if (vdcolor.MaterialImage != null)
            {
                // The mapping is sampled at a unit square (p0..p3) and a point one unit above it
                // (p4), placed in the face plane by the ECS built from the face normal, and each
                // point is sent through the UV helper for the chosen side.
                double precision = Globals.Default3DMatrixEquality;
                Vector normal = SKUPAPI.API_Load.getFaceNormal(face);
                IntPtr n_uv_helper = System.IntPtr.Zero;
                SKUPAPI.API_Load.SUFaceGetUVHelper(face, true, true, System.IntPtr.Zero, ref n_uv_helper);

                Matrix wcs = new Matrix();
                wcs.ApplyECS2WCS(normal);

                gPoint p0 = new gPoint(0, 0);
                gPoint p1 = new gPoint(1, 0);
                gPoint p2 = new gPoint(1, 1);
                gPoint p3 = new gPoint(0, 1);
                gPoint p4 = new gPoint(0, 0, 1);

                gPoint tp0 = wcs.Transform(p0);
                gPoint tp1 = wcs.Transform(p1);
                gPoint tp2 = wcs.Transform(p2);
                gPoint tp3 = wcs.Transform(p3);
                gPoint tp4 = wcs.Transform(p4);

                tp0 = SKUPAPI.API_Load.SUUVHelperGetFrontBackUV(side, n_uv_helper, tp0);
                tp1 = SKUPAPI.API_Load.SUUVHelperGetFrontBackUV(side, n_uv_helper, tp1);
                tp2 = SKUPAPI.API_Load.SUUVHelperGetFrontBackUV(side, n_uv_helper, tp2);
                tp3 = SKUPAPI.API_Load.SUUVHelperGetFrontBackUV(side, n_uv_helper, tp3);
                tp4 = SKUPAPI.API_Load.SUUVHelperGetFrontBackUV(side, n_uv_helper, tp4);


                // When tp0.z is not 1 and tp4 differs from tp0, the helper is queried again with
                // the untransformed points, and fromEcs makes the ECS matrix part of the final
                // mapping.
                bool fromEcs = !Globals.AreEqual(tp0.z, 1, precision) && !tp4.AreEqual(tp0, precision);
                if (fromEcs)
                {
                    tp0 = SKUPAPI.API_Load.SUUVHelperGetFrontBackUV(side, n_uv_helper, p0);
                    tp1 = SKUPAPI.API_Load.SUUVHelperGetFrontBackUV(side, n_uv_helper, p1);
                    tp2 = SKUPAPI.API_Load.SUUVHelperGetFrontBackUV(side, n_uv_helper, p2);
                    tp3 = SKUPAPI.API_Load.SUUVHelperGetFrontBackUV(side, n_uv_helper, p3);
                    tp4 = SKUPAPI.API_Load.SUUVHelperGetFrontBackUV(side, n_uv_helper, p4);
                }

                // UV results are homogeneous; each point is divided by its z when z is non-zero,
                // so a result (2, 4, 2) becomes (1, 2, 1).
                if (!Globals.AreEqual(tp0.z, 0, precision))
                {
                    tp0 /= tp0.z;
                }

                if (!Globals.AreEqual(tp1.z, 0, precision))
                {
                    tp1 /= tp1.z;
                }

                if (!Globals.AreEqual(tp2.z, 0, precision))
                {
                    tp2 /= tp2.z;
                }

                if (!Globals.AreEqual(tp3.z, 0, precision))
                {
                    tp3 /= tp3.z;
                }

                if (!Globals.AreEqual(tp4.z, 0, precision))
                {
                    tp4 /= tp4.z;
                }

                // x3x and x3y are zero when the four UV corners form a parallelogram (tp0 - tp1 +
                // tp2 - tp3 = 0); then the map is affine, built from the edge vectors tp1 - tp0
                // and tp2 - tp1, the off-plane vector tp4 - tp0 and the origin tp0. Example:
                // corners (0,0), (2,0), (2,3), (0,3) give x3x = 0 - 2 + 2 - 0 = 0 and x3y = 0 - 0
                // + 3 - 3 = 0, so A00 = 2, A01 = 0, A10 = 0, A11 = 3.
                double x3x = tp0.x - tp1.x + tp2.x - tp3.x;
                double x3y = tp0.y - tp1.y + tp2.y - tp3.y;
                Matrix inverce = new Matrix();
                if (Math.Abs(x3x) < precision && Math.Abs(x3y) < precision)
                {
                    inverce.A00 = tp1.x - tp0.x;
                    inverce.A01 = tp2.x - tp1.x;
                    inverce.A03 = tp0.x;
                    inverce.A10 = tp1.y - tp0.y;
                    inverce.A11 = tp2.y - tp1.y;
                    inverce.A13 = tp0.y;
                    inverce.A30 = 0;
                    inverce.A31 = 0;
                    inverce.A33 = 1;

                    inverce.A02 = tp4.x - tp0.x;
                    inverce.A12 = tp4.y - tp0.y;
                    inverce.A22 = tp4.z - tp0.z;
                    inverce.A20 = tp1.z - tp0.z;
                    inverce.A21 = tp2.z - tp1.z;
                    inverce.A23 = tp0.z;
                }
                else
                {
                    // Otherwise the corners form a general quadrilateral and the
                    // square-to-quadrilateral projective map is solved: the perspective terms A30
                    // and A31 come from Cramer's rule on the edge differences at tp2, and the
                    // other entries are adjusted by them. If the determinant is within 1e-12 of
                    // zero, the matrix stays identity.
                    double dx3x = tp1.x - tp2.x;
                    double dx3x2 = tp3.x - tp2.x;

                    double dx3y = tp1.y - tp2.y;
                    double dx3y2 = tp3.y - tp2.y;

                    //determinant
                    double dt = det2(dx3x, dx3x2, dx3y, dx3y2);

                    if (!Globals.AreEqual(dt, 0, 1e-12))
                    {
                        inverce.A30 = det2(x3x, dx3x2, x3y, dx3y2) / dt;
                        inverce.A31 = det2(dx3x, x3x, dx3y, x3y) / dt;
                        inverce.A33 = 1;

                        inverce.A00 = (tp1.x - tp0.x + (inverce.A30 * tp1.x));
                        inverce.A01 = (tp3.x - tp0.x + (inverce.A31 * tp3.x));
                        inverce.A03 = tp0.x;

                        inverce.A10 = (tp1.y - tp0.y + (inverce.A30 * tp1.y));
                        inverce.A11 = (tp3.y - tp0.y + (inverce.A31 * tp3.y));
                        inverce.A13 = tp0.y;

                        inverce.A02 = tp4.x - tp0.x;
                        inverce.A12 = tp4.y - tp0.y;

                        inverce.A22 = tp4.z - tp0.z;
                        inverce.A20 = (tp1.z - tp0.z + (inverce.A30 * tp1.z));
                        inverce.A21 = (tp3.z - tp0.z + (inverce.A31 * tp3.z));
                        inverce.A23 = tp0.z;
                    }
                }
                // The mapping works in library units, so document points are first scaled by
                // 1/scale; with scale 2, a document length of 10 maps as 5.
                Matrix unit = new Matrix();
                unit.ScaleMatrix(1 / scale, 1 / scale, 1 / scale);

                vdcolor = vdcolor.Clone() as vdColor;
                if (!fromEcs)
                    vdcolor.MaterialMatrix = unit * inverce;
                else
                    vdcolor.MaterialMatrix = unit * (wcs * inverce);

                SKUPAPI.API_Load.SUUVHelperRelease(ref n_uv_helper);
            }
            return vdcolor;
        }
        /// <summary>
        /// Turns each curve into one polyline through the endpoints of its edges in order, drawn in
        /// the background-dependent color; edges that cannot be read are left out, and no layer is
        /// assigned here.
        /// </summary>
        bool LoadCurves(vdDocument doc, IntPtr entities, IntPtr num_curves)
        {
            IntPtr[] curves = new IntPtr[num_curves.ToInt32()];
            if (SKUPAPI.API_Load.SUEntitiesGetCurves(entities, num_curves, curves, ref num_curves) != 0) { return false; } 

            foreach (IntPtr curve in curves)
            {
                doc.MeterProgress.Progress();
                IntPtr num_edges = IntPtr.Zero;
                if (SKUPAPI.API_Load.SUCurveGetNumEdges(curve, ref num_edges) == 0 && num_edges.ToInt32() > 0)
                {
                    IntPtr[] edges = new IntPtr[num_edges.ToInt32()];
                    if (SKUPAPI.API_Load.SUCurveGetEdges(curve, num_edges, edges, ref num_edges) == 0)
                    {
                        Vertexes vertices = new Vertexes();
                        foreach (IntPtr edge in edges)
                        {
                            vdLine line = GetEdge(edge);
                            if (line != null)
                            {
                                vertices.Add(line.StartPoint);
                                vertices.Add(line.EndPoint);
                            }
                        }
                        // Each edge adds both endpoints, so shared points are added twice (A, B,
                        // B, C for edges A-B and B-C) and RemoveEqualPoints is called on them
                        // before the polyline is built.
                        vertices.RemoveEqualPoints();
                        vdPolyline polyline = new vdPolyline(doc, vertices);
                        polyline.PenColor = new vdColor(vdColor.ColorType.InternalbyBackgrount);
                        ActiveEntities(doc).AddItem(polyline);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Adds each loose edge as a line on its layer, using layer 0 when the element has no
        /// readable layer; edges whose layer is not in the document or whose vertices cannot be
        /// read are skipped, and hidden edges are kept but made invisible.
        /// </summary>
        bool LoadEdges(vdDocument doc, IntPtr entities, IntPtr num_edges)
        {
            IntPtr[] edges = new IntPtr[num_edges.ToInt32()];
            if (SKUPAPI.API_Load.SUEntitiesGetEdges(entities, true, num_edges, edges, ref num_edges) != 0) { return false; }

            foreach (IntPtr edge in edges)
            {
                doc.MeterProgress.Progress();
                IntPtr di_edge = SKUPAPI.API_Load.SUEdgeToDrawingElement(edge);
                string layer_name = GetDrawingEntityLayer(di_edge);
                if (layer_name == null){ layer_name = "0"; }

                vdLayer vd_layer = doc.Layers.FindName(layer_name);
                if (vd_layer == null) { continue; }

                vdLine line = GetEdge(edge);
                if (line == null) { continue; }
                if (!IsEdgeVisible(edge)) { line.visibility = vdFigure.VisibilityEnum.kInVisible; }
                // Document defaults are applied first so the layer and color set next override
                // them.
                line.SetUnRegisterDocument(doc);
                line.setDocumentDefaults();
                line.Layer = vd_layer;
                line.PenColor = new vdColor(vdColor.ColorType.InternalbyBackgrount);
                ActiveEntities(doc).AddItem(line);

            }
            return true;
        }
        /// <summary>
        /// Returns the edge as a scaled vdLine from its start to its end vertex, or null if any
        /// vertex or position cannot be read.
        /// </summary>
        vdLine GetEdge(IntPtr edge)
        {
            IntPtr v1 = IntPtr.Zero;
            IntPtr v2 = System.IntPtr.Zero;
            if (SKUPAPI.API_Load.SUEdgeGetStartVertex(edge, ref v1) != 0) { return null; }
            if (SKUPAPI.API_Load.SUEdgeGetEndVertex(edge, ref v2) != 0) { return null; }
            SKUPAPI.SUPoint3D st = new SKUPAPI.SUPoint3D();
            SKUPAPI.SUPoint3D e = new SKUPAPI.SUPoint3D();
            if (SKUPAPI.API_Load.SUVertexGetPosition(v1, ref st) != 0) { return null; }
            if (SKUPAPI.API_Load.SUVertexGetPosition(v2, ref e) != 0) { return null; }
            return new vdLine(new gPoint(st.x * scale, st.y * scale, st.z * scale), new gPoint(e.x * scale, e.y * scale, e.z * scale));
        }

        /// <summary>
        /// False both for hidden edges and when the element or its hidden flag cannot be read.
        /// </summary>
        bool IsEdgeVisible(IntPtr edge)
        {
            IntPtr drawing_edge = SKUPAPI.API_Load.SUEdgeToDrawingElement(edge);
            if (drawing_edge == IntPtr.Zero) { return false; }

            bool hidden = false;
            if (SKUPAPI.API_Load.SUDrawingElementGetHidden(drawing_edge, ref hidden) != 0) { return false; }

            return !hidden;
        }
        /// <summary>
        /// Adds one figure per face, in the order the library returns them, ticking the meter per
        /// face.
        /// </summary>
        bool LoadFaces(vdDocument doc, IntPtr entities, IntPtr num_faces)
        {
            IntPtr[] faces = new IntPtr[num_faces.ToInt32()];
            if (SKUPAPI.API_Load.SUEntitiesGetFaces(entities, num_faces, faces, ref num_faces) != 0) { return false; }

            for (int i = 0; i < num_faces.ToInt32(); i++)
            {
                vdFigure vdFace = LoadFace(doc, faces[i]);
                ActiveEntities(doc).AddItem(vdFace);
                doc.MeterProgress.Progress();
            }

            return true;
        }
        /// <summary>
        /// Returns the face as a polyface on its layer, with its material color and visibility, or
        /// null when its layer is not in the document or the face cannot be triangulated.
        /// </summary>
        vdFigure LoadFace(vdDocument doc, IntPtr face)
        {
            vdFigure vdFace = null;
            IntPtr di_face = SKUPAPI.API_Load.SUFaceToDrawingElement(face);

            string layer_name = GetDrawingEntityLayer(di_face);
            if (layer_name == null){ layer_name = "0"; }
            vdLayer vd_layer = doc.Layers.FindName(layer_name);
            if (vd_layer == null){ return vdFace; }

            vdFace = GetTriangles(doc, face);
            if (vdFace == null) { return vdFace; }

            bool is_visible = IsFaceVisible(face);
            vdColor material_color = GetFaceColor(doc, face, vdFace);
            vdFace.PenColor = material_color;
            
            if (!is_visible) vdFace.visibility = vdFigure.VisibilityEnum.kInVisible;
            vdFace.Layer = vd_layer;
            return vdFace;
        }
        /// <summary>
        /// Collects the visible edges of each loop of the face as lines: inner loops first, then
        /// the outer loop in the extra slot reserved at the end. GetTriangles uses these lists to
        /// decide which triangle sides are drawn.
        /// </summary>
        vdArray<vdEntities> getFaceVertexes(IntPtr face)
        {
            IntPtr outer_loop = new IntPtr();
            SKUPAPI.API_Load.SUFaceGetOuterLoop(face, ref outer_loop);
            IntPtr num_inner = new IntPtr();
            SKUPAPI.API_Load.SUFaceGetNumInnerLoops(face, ref num_inner);
            IntPtr[] inner_loop = new IntPtr[num_inner.ToInt32() + 1];
            SKUPAPI.API_Load.SUFaceGetInnerLoops(face, num_inner, inner_loop, ref num_inner);

            inner_loop[num_inner.ToInt32()] = outer_loop;

            vdArray<vdEntities> edgelists = new vdArray<vdEntities>(inner_loop.Length);

            int count = 0;
            foreach (IntPtr loop in inner_loop)
            {
                IntPtr loop_count = IntPtr.Zero;
                // Each loop reads into a fixed buffer of 10000 edge handles.
                IntPtr capacity = new IntPtr(10000);
                IntPtr[] edges = new IntPtr[capacity.ToInt32()];

                SKUPAPI.API_Load.SULoopGetEdges(loop, capacity, edges, ref loop_count);
                edgelists.AddItem(new vdEntities());
                foreach (IntPtr edge in edges)
                {
                    if (IsEdgeVisible(edge))
                    {
                        vdLine line = GetEdge(edge);
                        edgelists[count].AddItem(line);
                    }
                }
                count++;
            }


            return edgelists;
        }
        
        /// <summary>
        /// True when segment p1-p2 matches a visible loop edge in either direction; triangle sides
        /// inside the face match no edge and so count as hidden.
        /// </summary>
        private bool isFaceIndexVisible(vdArray<vdEntities> edgelists, gPoint p1, gPoint p2)
        {
            foreach (vdEntities coll in edgelists)
            {
                foreach (vdLine line in coll)
                {
                    if ((line.StartPoint.Equals(p1) && line.EndPoint.AreEqual(p2)) ||
                        (line.StartPoint.Equals(p2) && line.EndPoint.AreEqual(p1)))
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Triangulates a face with the library's mesh helper into a vdPolyface: vertices become
        /// scaled points, and each triangle becomes a record of one-based indices. Returns null if
        /// any mesh query fails or the face has no vertices; the helper is released whenever it was
        /// created.
        /// </summary>
        vdFigure GetTriangles(vdDocument doc, IntPtr face)
        {
            SKUPAPI.SUResult result = SKUPAPI.SUResult.SU_ERROR_NONE;
            IntPtr mesh_helper = IntPtr.Zero;
            IntPtr num_points = IntPtr.Zero;
            vdFigure resultEnt = null;
            if (resultEnt == null) //create the polyface in the fastest way
            {
                result = SKUPAPI.API_Load.SUMeshHelperCreate(ref mesh_helper, face);
                if (result == SKUPAPI.SUResult.SU_ERROR_NONE)
                {
                    result = SKUPAPI.API_Load.SUMeshHelperGetNumVertices(mesh_helper, ref num_points);
                    if (num_points.ToInt32() != 0 && result == SKUPAPI.SUResult.SU_ERROR_NONE)
                    {
                        // Vertices arrive as a flat array of x, y, z triples.
                        double[] points = new double[num_points.ToInt32() * 3];
                        result = SKUPAPI.API_Load.SUMeshHelperGetVertices(mesh_helper, num_points, points, ref num_points);
                        if (result == SKUPAPI.SUResult.SU_ERROR_NONE)
                        {
                            IntPtr num_triangle = IntPtr.Zero;
                            result = SKUPAPI.API_Load.SUMeshHelperGetNumTriangles(mesh_helper, ref num_triangle);
                            if (result == SKUPAPI.SUResult.SU_ERROR_NONE)
                            {
                                IntPtr num_vertices_index = (IntPtr)(3 * num_triangle.ToInt32());
                                IntPtr vertices_index_count = IntPtr.Zero;
                                IntPtr[] vertices_index = new IntPtr[num_vertices_index.ToInt32()];
                                result = SKUPAPI.API_Load.SUMeshHelperGetVertexIndices(mesh_helper, num_vertices_index, vertices_index, ref vertices_index_count);
                                if (result == SKUPAPI.SUResult.SU_ERROR_NONE)
                                {
                                    vdArray<vdEntities> faceVertexes = getFaceVertexes(face);


                                    gPoints glist = new gPoints();
                                    for (int j = 0; j < ((points.Length / 3)); j++)
                                    {
                                        SKUPAPI.SUPoint3D p = new SKUPAPI.SUPoint3D(points[j * 3], points[j * 3 + 1], points[j * 3 + 2]);
                                        glist.Add(new gPoint(p.x * scale, p.y * scale, p.z * scale));
                                    }
                                    Int32Array indexList = new Int32Array();

                                    Vector normal = new Vector();
                                    for (int i = 0; i < num_vertices_index.ToInt32(); i += 3)
                                    {
                                        int p1 = vertices_index[i].ToInt32();
                                        int p2 = vertices_index[i + 1].ToInt32();
                                        int p3 = vertices_index[i + 2].ToInt32();
                                        // Triangles with a repeated index or no computable normal
                                        // are skipped.
                                        if ((p1 != p2) && (p1 != p3) && (p2 != p3))
                                        {
                                            gPoint gp1 = glist[p1];
                                            gPoint gp2 = glist[p2];
                                            gPoint gp3 = glist[p3];
                                            if (Vector.NormalVector(gp1, gp2, gp3, ref normal))
                                            {
                                                // Each record is the three corners, the first corner
                                                // again, then -1. A corner's index is negative when
                                                // the side from it to the next corner is not a
                                                // visible face edge, so diagonals added by
                                                // triangulation stay hidden. Example: corners 0, 1,
                                                // 2 with only side 0-1 visible give 1, -2, -3, 1,
                                                // -1.
                                                if (isFaceIndexVisible(faceVertexes, glist[p1], glist[p2]))
                                                    indexList.Add(vertices_index[i].ToInt32() + 1);
                                                else
                                                    indexList.Add(-1 * (vertices_index[i].ToInt32() + 1));

                                                if (isFaceIndexVisible(faceVertexes, glist[p2], glist[p3]))
                                                    indexList.Add(vertices_index[i + 1].ToInt32() + 1);
                                                else
                                                    indexList.Add(-1 * (vertices_index[i + 1].ToInt32() + 1));

                                                if (isFaceIndexVisible(faceVertexes, glist[p3], glist[p1]))
                                                    indexList.Add(vertices_index[i + 2].ToInt32() + 1);
                                                else
                                                    indexList.Add(-1 * (vertices_index[i + 2].ToInt32() + 1));

                                                //Nulla to close the polygon
                                                if (isFaceIndexVisible(faceVertexes, glist[p1], glist[p2]))
                                                    indexList.Add(vertices_index[i].ToInt32() + 1);
                                                else
                                                    indexList.Add(-1 * (vertices_index[i].ToInt32() + 1));
                                                indexList.Add(-1);
                                            }
                                        }
                                    }

                                    if (resultEnt == null)
                                    {
                                        resultEnt = new vdPolyface(doc,glist, indexList);
                                        ((vdPolyface)resultEnt).SelectingMode = VectorDraw.Render.PolyFaceSelectingMode.GroupSelection;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (mesh_helper != System.IntPtr.Zero)
                result = SKUPAPI.API_Load.SUMeshHelperRelease(ref mesh_helper);

            return resultEnt;
        }
        /// <summary>
        /// False both for hidden faces and when the element or its hidden flag cannot be read.
        /// </summary>
        bool IsFaceVisible(IntPtr face)
        {
            IntPtr drawing_face = SKUPAPI.API_Load.SUFaceToDrawingElement(face);
            if (drawing_face == IntPtr.Zero) { return false; }

            bool hidden = false;
            if (SKUPAPI.API_Load.SUDrawingElementGetHidden(drawing_face, ref hidden) != 0) { return false; }

            return !hidden;
        }
        /// <summary>
        /// Adds each image entity; a failing LoadImage does not stop the others.
        /// </summary>
        bool LoadImages(vdDocument doc, IntPtr entities, IntPtr num_images)
        {
            IntPtr[] images = new IntPtr[num_images.ToInt32()];
            if (SKUPAPI.API_Load.SUEntitiesGetImages(entities, num_images, images, ref num_images) != 0) { return false; }

            for (int i = 0; i < images.Length; i++)
            {
                LoadImage(doc, images[i]);
                doc.MeterProgress.Progress();
            }

            return true;
        }
        /// <summary>
        /// Creates an image definition and a vdImage for one image entity. The definition takes the
        /// image's own name or, if that is empty, the file name without extension, made unique when
        /// already taken. If the file named by the definition cannot be loaded, pixels are copied
        /// from the library instead; any exception there leaves the definition without data.
        /// </summary>
        unsafe bool LoadImage(vdDocument doc, IntPtr image)
        {
            string image_name = GetImageFileName(image);
            string image_file = GetImageName(image);
            if (image_file == "")
                image_file = System.IO.Path.GetFileNameWithoutExtension(image_name);

            double width = 0;
            double height = 0;
            if (SKUPAPI.API_Load.SUImageGetDimensions(image, ref width, ref height) != 0) { return false; }

            vdImageDef imageDef = new vdImageDef(doc);
            imageDef.FileName = image_name;
            if (doc.Images.FindName(image_file) == null)
                imageDef.Name = image_file;
            else
                imageDef.Name = doc.Images.getUniqueTableName(image_file);
            doc.Images.AddItem(imageDef);

            if (!imageDef.Image.IsValid())
            {
                try
                {
                    IntPtr data_size, bits_per_pixel;
                    IntPtr w, h;
                    if (SKUPAPI.API_Load.SUImageGetDataSize(image, out data_size, out bits_per_pixel) == 0)
                        if (SKUPAPI.API_Load.SUImageGetPixelDimensions(image, out w, out h) == 0)
                        {
                            byte[] data = new byte[data_size.ToInt64()];
                            if (SKUPAPI.API_Load.SUImageGetData(image, data_size, data) == 0)
                            {
                                // Bits per pixel pick the bitmap format: 8 is indexed, 24 is RGB,
                                // 32 is RGB with an unused fourth byte, and any other value is
                                // treated as 24.
                                int bpp = bits_per_pixel.ToInt32();
                                System.Drawing.Imaging.PixelFormat format =
                                    System.Drawing.Imaging.PixelFormat.Format24bppRgb;
                                if (bpp == 8) format = System.Drawing.Imaging.PixelFormat.Format8bppIndexed;
                                else if (bpp == 24) format = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
                                else if (bpp == 32) format = System.Drawing.Imaging.PixelFormat.Format32bppRgb;

                                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(w.ToInt32(), h.ToInt32(), format);

                                System.Drawing.Imaging.BitmapData bitmapData = bitmap.LockBits(
                                    new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height),
                                    System.Drawing.Imaging.ImageLockMode.ReadWrite, bitmap.PixelFormat);

                                byte* ptr = (byte*)bitmapData.Scan0.ToPointer();
                                // Bytes are copied in one run, limited to the smaller of the
                                // library data length and the bitmap buffer length (stride times
                                // height).
                                int copyLen = Math.Min(data.Length, Math.Abs(bitmapData.Stride) * bitmapData.Height);
                                for (int i = 0; i < copyLen; i++)
                                {
                                    ptr[i] = data[i];
                                }
                                bitmap.UnlockBits(bitmapData);
                                System.IO.MemoryStream stream = new System.IO.MemoryStream();
                                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);

                                VectorDraw.Geometry.ByteArray arr = new VectorDraw.Geometry.ByteArray(stream.ToArray());
                                imageDef.InternalSetBytes(arr);
                            }
                        }
                }
                catch
                {
                }
            }

            // The image starts at the origin and is then moved by the image's transform; as
            // elsewhere, only the translation is scaled.
            vdImage vdr_image = new vdImage(doc, imageDef, new gPoint(0, 0, 0), 1, 0);
            double[] di_transform_array = new double[16];
            SKUPAPI.API_Load.SUImageGetTransform(image, di_transform_array);

            VectorDraw.Geometry.Matrix trans = new VectorDraw.Geometry.Matrix();
            //OpenGL uses COLUMN large - the VectorDraw Matrix class uses ROW large.
            trans = VectorDraw.Render.OpenGL.OpenGLImports.OpenGL2VdrawMatrix(di_transform_array);
            SKUPAPI.SUPoint3D p = new SKUPAPI.SUPoint3D(trans.Offset.x, trans.Offset.y, trans.Offset.z);
            trans.Offset = new gPoint(p.x * scale, p.y * scale, p.z * scale);


            vdr_image.Transformby(trans);
            // Width is set after the transform, converted to document units by scale.
            vdr_image.Width = width * scale;

            IntPtr drawing_image = SKUPAPI.API_Load.SUImageToDrawingElement(image);

            bool hidden = false;
            SKUPAPI.SUResult result = SKUPAPI.API_Load.SUDrawingElementGetHidden(drawing_image, ref hidden);
            if (hidden) vdr_image.visibility = vdFigure.VisibilityEnum.kInVisible;

            // The layer is looked up by name only when the hidden-flag query succeeded.
            string layer_name = GetDrawingEntityLayer(drawing_image);
            if (result == SKUPAPI.SUResult.SU_ERROR_NONE)
                vdr_image.Layer = doc.Layers.FindName(layer_name);

            ActiveEntities(doc).AddItem(vdr_image);

            return true;
        }

        /// <summary>
        /// File name stored for the image, empty when it cannot be read.
        /// </summary>
        string GetImageFileName(IntPtr image)
        {
            string image_name = "";
            IntPtr name = System.IntPtr.Zero;
            if (SKUPAPI.API_Load.SUStringCreate(ref name) == 0)
            {
                if (SKUPAPI.API_Load.SUImageGetFileName(image, ref name) == 0)
                    image_name = SKUPAPI.API_Load.GetSUString(name);
                SKUPAPI.API_Load.SUStringRelease(ref name);
            }
            return image_name;
        }
        /// <summary>
        /// Display name of the image, empty when it cannot be read; LoadImage prefers it over the
        /// file name.
        /// </summary>
        string GetImageName(IntPtr image)
        {
            string imageFile = "";
            IntPtr name = System.IntPtr.Zero;
            if (SKUPAPI.API_Load.SUStringCreate(ref name) == 0)
            {
                if (SKUPAPI.API_Load.SUImageGetName(image, ref name) == 0)
                    imageFile = SKUPAPI.API_Load.GetSUString(name);
                SKUPAPI.API_Load.SUStringRelease(ref name);
            }
            return imageFile;
        }
    }
}
