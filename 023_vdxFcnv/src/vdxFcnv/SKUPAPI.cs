/*
 * Loads the native SketchUp C SDK library at run time and exposes its functions as delegate
 * fields, together with helpers that write VectorDraw meshes, textures and materials into an SDK
 * model. Each of the two loader subclasses tries to load one library for one process bitness and
 * caches the module handle under a shared lock. The base DllLoad constructor then binds every
 * export to a delegate and stops at the first one that cannot be bound. API_Load and API_Save
 * choose which loader instance callers get. Mesh export goes through CreateGlobalGeometryFace,
 * then CreateFaces per mesh with a running vertex counter, then ReleaseGlobalGeometryFace;
 * CreateMaterial and CreateTexture supply the materials. The structs and enums at the end mirror
 * the native layouts and numeric codes that the delegates marshal.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;


namespace vdxFcnv
{
    /// <summary>
    /// On .NET Framework this attribute removes the security stack walk that would otherwise run on
    /// every call into unmanaged code. That matters here because the mesh export paths make one
    /// native call per vertex and several per face.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static class SKUPAPI
    {
        /// <summary>
        /// Both loader subclasses share this lock, so only one of them can be probing for or
        /// loading a library at any moment. It must stay declared before API2 and API. Static
        /// fields initialize in text order, and those two initializers already take this lock
        /// through their constructors; with the order swapped, the lock statement would receive a
        /// null object and throw.
        /// </summary>
        private static object lockThreadObj = new object();

        /// <summary>
        /// The static initializer builds both loaders, so each constructor attempts its library
        /// load before either loader is first used. The 64-bit loader only loads when IntPtr.Size
        /// is 8 and the other only when it is 4, so at most one of the two ends up holding a module
        /// in a given process.
        /// </summary>
        private static SKUPAPI.DllLoad API2 = new SKUPAPI.DllLoad_NewAPI2();
        private static SKUPAPI.DllLoad API = new SKUPAPI.DllLoad_OldAPI();

        /// <summary>
        /// Holds 21 scale factors that are read by index; entries 0 and 6 both hold 1. Readers
        /// index into this table by position, so entries must not be reordered, inserted or
        /// removed.
        /// </summary>
        internal static double[] InsUnitScale = new double[] { 1d, 0.0254, 0.3048, 1609.344, 0.001, 0.01, 1d, 1000d, 2.54e-08, 2.54e-05, 0.9144, 1e-10, 1e-09, 1e-06, 0.1, 10d, 100d, 1e+10, 1.49597871e+11, 9.46073e+15, 3.0856776e+16 };


        /// <summary>
        /// Prefers the 64-bit loader and falls back to the 32-bit one. Because at most one loader
        /// holds a module in a process, this returns the loaded one whenever either loaded. When
        /// neither loaded it returns API, whose delegate fields are all null, so callers have to
        /// check IsValid before calling through it.
        /// </summary>
        public static SKUPAPI.DllLoad API_Load
        {
            get
            {
                if (API2.IsValid())
                    return API2;
                return API;
            }
        }


        /// <summary>
        /// Works like API_Load with the opposite preference, trying the 32-bit loader first. The
        /// bitness checks make the two loaders exclusive, so both properties return the same
        /// instance whenever a library loaded. They differ only when neither loaded: in that case
        /// this property returns API2.
        /// </summary>
        public static SKUPAPI.DllLoad API_Save
        {
            get
            {
                if (API.IsValid())
                    return API;
                return API2;
            }
        }


        /// <summary>
        /// Loads the 64-bit library and does nothing unless the process is 64-bit. It keeps the
        /// module handle per instance, and the value 1 in that handle marks a load attempt that
        /// already gave up.
        /// </summary>
        internal class DllLoad_NewAPI2 : SKUPAPI.DllLoad
        {
            /// <summary>
            /// A handle value of 1 is never a real module, so it can serve as the marker for an
            /// attempt that gave up. It has to differ from zero, because zero means no attempt has
            /// been made yet.
            /// </summary>
            nint errormoduleptr = new IntPtr(1);
            nint module = IntPtr.Zero;

            /// <summary>
            /// Makes one attempt and caches the result: zero means never tried, the marker means an
            /// earlier attempt gave up, and any other value is the loaded module. C# runs this
            /// class's field initializers before the base constructor that calls this override, so
            /// both fields already hold their starting values when this runs.
            /// </summary>
            protected override nint GetSkpModule()
            {
                lock (lockThreadObj)
                {
                    if (module == errormoduleptr)
                        return IntPtr.Zero;

                    if (module != IntPtr.Zero)
                        return module;

                    // The marker is stored before any probing. An early return, for a 32-bit
                    // process or a file that is not found, therefore leaves the attempt recorded
                    // as failed, and it is not repeated.
                    module = errormoduleptr;
            
                    // IntPtr.Size is 8 only in a 64-bit process, which is the only kind of process
                    // that can load a 64-bit native library.
                    if (IntPtr.Size == 8)
                    {
                        string SketchUpDLL = "SketchUpAPI.dll";

                        // FindFile is asked first for the bare file name and then for the name
                        // under a subfolder path. The path it returns in either case is checked
                        // with File.Exists before anything is loaded.
                        string HardCoded_File = VectorDraw.Serialize.Activator.FindFile(SketchUpDLL);
                        if (!System.IO.File.Exists(HardCoded_File))
                            HardCoded_File = VectorDraw.Serialize.Activator.FindFile("\\VDF_x64\\" + SketchUpDLL);

                        // Only a file that exists reaches LoadLibrary here. If neither candidate
                        // exists, the marker stays in the field and zero is returned.
                        if (System.IO.File.Exists(HardCoded_File))
                        {
                            // If LoadLibrary returns zero, the field is overwritten with zero
                            // instead of keeping the marker, so a later call will probe and try
                            // the load again.
                            module = VectorDraw.WinMessages.Kernel32.LoadLibrary(HardCoded_File, ".");
                            if (module != IntPtr.Zero)
                            {
                                return module;
                            }
                        }
                    }
                    // Reached for a 32-bit process, for a file that is not found, or for a failed
                    // load. In the first two cases the marker is left in the field.
                    return IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Loads the 32-bit library with the same cache-once scheme as the 64-bit loader, but it
        /// acts only when IntPtr.Size is 4.
        /// </summary>
        internal class DllLoad_OldAPI : SKUPAPI.DllLoad
        {
            nint errormoduleptr = new IntPtr(1);
            nint module = IntPtr.Zero;

            protected override nint GetSkpModule()
            {
                lock (lockThreadObj)
                {
                    // Uses the same cache checks as the 64-bit loader: zero means the load was
                    // never tried, and the marker means an earlier attempt gave up.
                    if (module == errormoduleptr)
                        return IntPtr.Zero;

                    if (module != IntPtr.Zero)
                        return module;

                    // As in the 64-bit loader, the marker is stored before probing, so an early
                    // return leaves the attempt recorded as failed.
                    module = errormoduleptr;
            
                    // IntPtr.Size is 4 only in a 32-bit process. In a 64-bit process this loader
                    // never loads anything, and its IsValid stays false.
                    if (IntPtr.Size == 4)
                    {
                        string SketchUpDLL = "slapi.dll";

                        // Unlike the 64-bit loader, the second candidate path goes to LoadLibrary
                        // without a File.Exists check. A zero result there replaces the marker
                        // with zero, so a later call would try again.
                        string HardCoded_File = VectorDraw.Serialize.Activator.FindFile(SketchUpDLL);
                        if (!System.IO.File.Exists(HardCoded_File))
                            HardCoded_File = VectorDraw.Serialize.Activator.FindFile("\\VDF_x86\\" + SketchUpDLL);

                        module = VectorDraw.WinMessages.Kernel32.LoadLibrary(HardCoded_File, "Microsoft.VC100.CRT");
                        if (module != IntPtr.Zero)
                        {
                            return module;
                        }
                    }
                    return IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Holds one delegate per SDK export plus helpers built on those delegates. The constructor
        /// asks the subclass for a module handle and binds the exports. A subclass that does not
        /// override GetSkpModule gets zero, and every delegate field stays null.
        /// </summary>
        internal abstract class DllLoad
        {
        /// <summary>
        /// load_delegates fills each field from the export of the same name; the three image-data
        /// fields further down are the exception. A field stays null if binding stopped before
        /// reaching it, so calls through these fields depend on the load having run to the end.
        /// </summary>
        public SUInitialize_delegate SUInitialize;
        public SUTerminate_delegate SUTerminate;
        public SUModelGetUnits_delegate SUModelGetUnits;
        public SUModelGetVersion_delegate SUModelGetVersion;
        public SUModelRelease_delegate SUModelRelease;
        public SUModelCreateFromFile_delegate SUModelCreateFromFile;
        public SUModelGetEntities_delegate SUModelGetEntities;
        public SUModelGetNumComponentDefinitions_delegate SUModelGetNumComponentDefinitions;
        public SUModelGetComponentDefinitions_delegate SUModelGetComponentDefinitions;
        public SUModelGetNumLayers_delegate SUModelGetNumLayers;
        public SUModelGetLayers_delegate SUModelGetLayers;
        public SUModelGetCamera_delegate SUModelGetCamera;
        public SUModelGetNumMaterials_delegate SUModelGetNumMaterials;
        public SUModelGetMaterials_delegate SUModelGetMaterials;
        public SUModelCreate_delegate SUModelCreate;
        public SUModelSaveToFileWithVersion_delegate SUModelSaveToFileWithVersion;
        public SUModelAddMaterials_delegate SUModelAddMaterials;
        public SUModelAddLayers_delegate SUModelAddLayers;
        public SUCameraGetOrientation_delegate SUCameraGetOrientation;
        public SUCameraGetPerspective_delegate SUCameraGetPerspective;
        public SUCameraGetOrthographicFrustumHeight_delegate SUCameraGetOrthographicFrustumHeight;
        public SUCameraGetPerspectiveFrustumFOV_delegate SUCameraGetPerspectiveFrustumFOV;
        public SUCameraSetOrientation_delegate SUCameraSetOrientation;
        public SUCameraSetOrthographicFrustumHeight_delegate SUCameraSetOrthographicFrustumHeight;
        public SUCameraSetPerspective_delegate SUCameraSetPerspective;
        public SUCameraSetPerspectiveFrustumFOV_delegate SUCameraSetPerspectiveFrustumFOV;
        public SUModelGetNumScenes_delegate SUModelGetNumScenes;
        public SUModelGetScenes_delegate SUModelGetScenes;
        public SUSceneGetCamera_delegate SUSceneGetCamera;
        public SUSceneGetName_delegate SUSceneGetName;
        public SUMaterialGetName_delegate SUMaterialGetName;
        public SUMaterialGetTexture_delegate SUMaterialGetTexture;
        public SUMaterialGetColor_delegate SUMaterialGetColor;
        public SUMaterialGetType_delegate SUMaterialGetType;
        public SUMaterialCreate_delegate SUMaterialCreate;
        public SUMaterialRelease_delegate SUMaterialRelease;
        public SUMaterialSetName_delegate SUMaterialSetName;
        public SUMaterialSetColor_delegate SUMaterialSetColor;
        public SUMaterialSetTexture_delegate SUMaterialSetTexture;
        public SUMaterialGetOpacity_delegate SUMaterialGetOpacity;
        public SUTextureGetImageDataSize_delegate SUTextureGetImageDataSize;
        public SUTextureGetImageData_delegate SUTextureGetImageData;
        public SUTextureGetDimensions_delegate SUTextureGetDimensions;
        public SUTextureCreateFromImageData_delegate SUTextureCreateFromImageData;
        public SULayerCreate_delegate SULayerCreate;
        public SULayerGetName_delegate SULayerGetName;
        public SULayerGetMaterial_delegate SULayerGetMaterial;
        public SULayerGetVisibility_delegate SULayerGetVisibility;
        public SULayerSetName_delegate SULayerSetName;
        public SULayerSetVisibility_delegate SULayerSetVisibility;
        public SUEntitiesGetNumInstances_delegate SUEntitiesGetNumInstances;
        public SUEntitiesGetNumFaces_delegate SUEntitiesGetNumFaces;
        public SUEntitiesGetFaces_delegate SUEntitiesGetFaces;
        public SUEntitiesGetInstances_delegate SUEntitiesGetInstances;
        public SUEntitiesGetCurves_delegate SUEntitiesGetCurves;
        public SUEntitiesGetNumCurves_delegate SUEntitiesGetNumCurves;
        public SUEntitiesGetNumEdges_delegate SUEntitiesGetNumEdges;
        public SUEntitiesGetEdges_delegate SUEntitiesGetEdges;
        public SUEntitiesGetNumGroups_delegate SUEntitiesGetNumGroups;
        public SUEntitiesGetGroups_delegate SUEntitiesGetGroups;
        public SUEntitiesAddCurves_delegate SUEntitiesAddCurves;
        public SUEntitiesFill_delegate SUEntitiesFill;
        public SUComponentInstanceGetDefinition_delegate SUComponentInstanceGetDefinition;
        public SUComponentDefinitionGetEntities_delegate SUComponentDefinitionGetEntities;
        public SUComponentDefinitionGetName_delegate SUComponentDefinitionGetName;
        public SUComponentInstanceGetTransform_delegate SUComponentInstanceGetTransform;
        public SUComponentInstanceToDrawingElement_delegate SUComponentInstanceToDrawingElement;
        public SUComponentDefinitionCreate_delegate SUComponentDefinitionCreate;
        public SUComponentDefinitionSetName_delegate SUComponentDefinitionSetName;
        public SUComponentDefinitionCreateInstance_delegate SUComponentDefinitionCreateInstance;
        public SUModelAddComponentDefinitions_delegate SUModelAddComponentDefinitions;
        public SUComponentInstanceSetTransform_delegate SUComponentInstanceSetTransform;
        public SUEntitiesAddInstance_delegate SUEntitiesAddInstance;
        public SUGroupGetEntities_delegate SUGroupGetEntities;
        public SUGroupGetTransform_delegate SUGroupGetTransform;
        public SUGroupToDrawingElement_delegate SUGroupToDrawingElement;
        public SUStringGetUTF16Length_delegate SUStringGetUTF16Length;
        public SUStringGetUTF16_delegate SUStringGetUTF16;
        public SUStringGetUTF8Length_delegate SUStringGetUTF8Length;
        public SUStringGetUTF8_delegate SUStringGetUTF8;
        public SUStringCreate_delegate SUStringCreate;
        public SUStringRelease_delegate SUStringRelease;
        public SULoopInputCreate_delegate SULoopInputCreate;
        public SULoopInputAddVertexIndex_delegate SULoopInputAddVertexIndex;
        public SULoopInputEdgeSetHidden_delegate SULoopInputEdgeSetHidden;
        public SULoopGetEdges_delegate SULoopGetEdges;
        public SUFaceGetOuterLoop_delegate SUFaceGetOuterLoop;
        public SUFaceGetNumInnerLoops_delegate SUFaceGetNumInnerLoops;
        public SUFaceGetInnerLoops_delegate SUFaceGetInnerLoops;
        public SUFaceGetFrontMaterial_delegate SUFaceGetFrontMaterial;
        public SUFaceGetBackMaterial_delegate SUFaceGetBackMaterial;
        public SUFaceToDrawingElement_delegate SUFaceToDrawingElement;
        public SUFaceGetNormal_delegate SUFaceGetNormal;
        public SUFaceGetUVHelper_delegate SUFaceGetUVHelper;
        public SUUVHelperGetFrontUVQ_delegate SUUVHelperGetFrontUVQ;
        public SUUVHelperGetBackUVQ_delegate SUUVHelperGetBackUVQ;
        public SUEntitiesGetNumImages_delegate SUEntitiesGetNumImages;
        public SUEntitiesGetImages_delegate SUEntitiesGetImages;
        public SUImageGetFileName_delegate SUImageGetFileName;
        public SUImageGetDimensions_delegate SUImageGetDimensions;
        public SUImageGetTransform_delegate SUImageGetTransform;
        public SUImageToDrawingElement_delegate SUImageToDrawingElement;
        public SUImageGetName_delegate SUImageGetName;
        public SUCurveGetEdges_delegate SUCurveGetEdges;
        public SUCurveCreateWithEdges_delegate SUCurveCreateWithEdges;
        public SUCurveGetNumEdges_delegate SUCurveGetNumEdges;
        public SUMeshHelperCreate_delegate SUMeshHelperCreate;
        public SUMeshHelperGetNumVertices_delegate SUMeshHelperGetNumVertices;
        public SUMeshHelperGetVertices_delegate SUMeshHelperGetVertices;
        public SUMeshHelperGetNumTriangles_delegate SUMeshHelperGetNumTriangles;
        public SUMeshHelperGetVertexIndices_delegate SUMeshHelperGetVertexIndices;
        public SUMeshHelperRelease_delegate SUMeshHelperRelease;
        public SUEdgeGetStartVertex_delegate SUEdgeGetStartVertex;
        public SUEdgeGetEndVertex_delegate SUEdgeGetEndVertex;
        public SUEdgeToDrawingElement_delegate SUEdgeToDrawingElement;
        public SUEdgeCreate_delegate SUEdgeCreate;
        public SUVertexGetPosition_delegate SUVertexGetPosition;
        public SUDrawingElementGetHidden_delegate SUDrawingElementGetHidden;
        public SUDrawingElementSetHidden_delegate SUDrawingElementSetHidden;
        public SUDrawingElementGetLayer_delegate SUDrawingElementGetLayer;
        public SUDrawingElementSetLayer_delegate SUDrawingElementSetLayer;
        public SUDrawingElementGetMaterial_delegate SUDrawingElementGetMaterial;
        public SUDrawingElementSetMaterial_delegate SUDrawingElementSetMaterial;
        public SUGeometryInputCreate_delegate SUGeometryInputCreate;
        public SUGeometryInputAddVertex_delegate SUGeometryInputAddVertex;
        public SUGeometryInputAddFace_delegate SUGeometryInputAddFace;
        public SUGeometryInputFaceSetFrontMaterial_delegate SUGeometryInputFaceSetFrontMaterial;
        public SUGeometryInputFaceSetBackMaterial_delegate SUGeometryInputFaceSetBackMaterial;
        public SUGeometryInputFaceSetLayer_delegate SUGeometryInputFaceSetLayer;
        public SUUVHelperRelease_delegate SUUVHelperRelease;
        public SUEntityGetNumAttributeDictionaries_delegate SUEntityGetNumAttributeDictionaries;
        public SUEntityGetAttributeDictionaries_delegate SUEntityGetAttributeDictionaries;
        public SUAttributeDictionaryGetName_delegate SUAttributeDictionaryGetName;
        public SUAttributeDictionaryGetNumKeys_delegate SUAttributeDictionaryGetNumKeys;
        public SUGeometryInputRelease_delegate SUGeometryInputRelease;
        public SULoopGetNumVertices_delegate SULoopGetNumVertices;
        public SULoopGetVertices_delegate SULoopGetVertices;
        /// <summary>
        /// These three fields use the ImageRep delegate types but are bound to the exports named
        /// SUImageGetDataSize, SUImageGetData and SUImageGetPixelDimensions. If one of those
        /// exports is absent, the fields stay null and loading continues.
        /// </summary>
        public SUImageRepGetDataSize_delegate SUImageGetDataSize;
        public SUImageRepGetData_delegate SUImageGetData;
        public SUImageRepGetPixelDimensions_delegate SUImageGetPixelDimensions;
        /// <summary>
        /// Each of the seven length-formatter fields holds either a bound export or one of the
        /// local _NULL methods, which return SU_ERROR_GENERIC. A _NULL method is put in when
        /// binding the export throws.
        /// </summary>
        public SUModelGetLengthFormatter_delegate SUModelGetLengthFormatter;
        public SULengthFormatterCreate_delegate SULengthFormatterCreate;
        public SULengthFormatterRelease_delegate SULengthFormatterRelease;
        public SULengthFormatterSetFormat_delegate SULengthFormatterSetFormat;
        public SULengthFormatterGetFormat_delegate SULengthFormatterGetFormat;
        public SULengthFormatterSetUnits_delegate SULengthFormatterSetUnits;
        public SULengthFormatterGetUnits_delegate SULengthFormatterGetUnits;

        /// <summary>
        /// Set as soon as load_delegates receives a nonzero handle, before any export has been
        /// bound.
        /// </summary>
        IntPtr SkpModule = IntPtr.Zero;

        /// <summary>
        /// Reports only that a module handle was obtained. SkpModule is assigned before the exports
        /// are resolved, so this returns true even when binding stopped partway and some delegate
        /// fields are still null.
        /// </summary>
        public bool IsValid()
        {
            return SkpModule != IntPtr.Zero;
        }

        /// <summary>
        /// Base hook that returns zero. The two loader subclasses override it with their locked,
        /// cached load.
        /// </summary>
        protected virtual nint GetSkpModule()
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// Calls the subclass override while the object is being constructed. The boolean result of
        /// load_delegates is discarded, so success shows only through IsValid and through which
        /// delegate fields are set.
        /// </summary>
        public DllLoad()
        {
               load_delegates(GetSkpModule());
        }


        /// <summary>
        /// Binds the exports in a fixed order and returns false at the first field that ends up
        /// null, which leaves every later field null as well. Each step calls GetProcAddress and
        /// then Marshal.GetDelegateForFunctionPointer. The second call throws when it is given a
        /// zero pointer, which is why the optional entries near the end are wrapped in try blocks.
        /// </summary>
        bool load_delegates(IntPtr appmodule)
        {
            // A zero handle means no library was loaded. SkpModule stays zero, so IsValid reports
            // false.
            if (appmodule == IntPtr.Zero)
                return false;

            SkpModule = appmodule;

            // Every binding follows one pattern: look up the export by its exact name, wrap the
            // pointer in the matching delegate type, and return false if the field is null. The
            // export name and the delegate type must agree with the field. A wrong signature is
            // not detected at this point and fails only when the delegate is called.
            SUInitialize = (SUInitialize_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUInitialize"), typeof(SUInitialize_delegate));
            if (SUInitialize == null) return false;
            SUTerminate = (SUTerminate_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUTerminate"), typeof(SUTerminate_delegate));
            if (SUTerminate == null) return false;
            SUModelGetUnits = (SUModelGetUnits_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelGetUnits"), typeof(SUModelGetUnits_delegate));
            if (SUModelGetUnits == null) return false;
            SUModelGetVersion = (SUModelGetVersion_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelGetVersion"), typeof(SUModelGetVersion_delegate));
            if (SUModelGetVersion == null) return false;
            SUModelRelease = (SUModelRelease_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelRelease"), typeof(SUModelRelease_delegate));
            if (SUModelRelease == null) return false;
            SUModelCreateFromFile = (SUModelCreateFromFile_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelCreateFromFile"), typeof(SUModelCreateFromFile_delegate));
            if (SUModelCreateFromFile == null) return false;
            SUModelGetEntities = (SUModelGetEntities_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelGetEntities"), typeof(SUModelGetEntities_delegate));
            if (SUModelGetEntities == null) return false;
            SUModelGetNumComponentDefinitions = (SUModelGetNumComponentDefinitions_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelGetNumComponentDefinitions"), typeof(SUModelGetNumComponentDefinitions_delegate));
            if (SUModelGetNumComponentDefinitions == null) return false;
            SUModelGetComponentDefinitions = (SUModelGetComponentDefinitions_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelGetComponentDefinitions"), typeof(SUModelGetComponentDefinitions_delegate));
            if (SUModelGetComponentDefinitions == null) return false;
            SUModelGetNumLayers = (SUModelGetNumLayers_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelGetNumLayers"), typeof(SUModelGetNumLayers_delegate));
            if (SUModelGetNumLayers == null) return false;
            SUModelGetLayers = (SUModelGetLayers_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelGetLayers"), typeof(SUModelGetLayers_delegate));
            if (SUModelGetLayers == null) return false;
            SUModelGetCamera = (SUModelGetCamera_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelGetCamera"), typeof(SUModelGetCamera_delegate));
            if (SUModelGetCamera == null) return false;
            SUModelGetNumMaterials = (SUModelGetNumMaterials_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelGetNumMaterials"), typeof(SUModelGetNumMaterials_delegate));
            if (SUModelGetNumMaterials == null) return false;
            SUModelGetMaterials = (SUModelGetMaterials_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelGetMaterials"), typeof(SUModelGetMaterials_delegate));
            if (SUModelGetMaterials == null) return false;
            SUModelCreate = (SUModelCreate_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelCreate"), typeof(SUModelCreate_delegate));
            if (SUModelCreate == null) return false;
            SUModelSaveToFileWithVersion = (SUModelSaveToFileWithVersion_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelSaveToFileWithVersion"), typeof(SUModelSaveToFileWithVersion_delegate));
            if (SUModelSaveToFileWithVersion == null) return false;

            SUModelAddMaterials = (SUModelAddMaterials_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelAddMaterials"), typeof(SUModelAddMaterials_delegate));
            if (SUModelAddMaterials == null) return false;
            SUModelAddLayers = (SUModelAddLayers_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelAddLayers"), typeof(SUModelAddLayers_delegate));
            if (SUModelAddLayers == null) return false;
            SUCameraGetOrientation = (SUCameraGetOrientation_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUCameraGetOrientation"), typeof(SUCameraGetOrientation_delegate));
            if (SUCameraGetOrientation == null) return false;
            SUCameraGetPerspective = (SUCameraGetPerspective_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUCameraGetPerspective"), typeof(SUCameraGetPerspective_delegate));
            if (SUCameraGetPerspective == null) return false;
            SUCameraGetOrthographicFrustumHeight = (SUCameraGetOrthographicFrustumHeight_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUCameraGetOrthographicFrustumHeight"), typeof(SUCameraGetOrthographicFrustumHeight_delegate));
            if (SUCameraGetOrthographicFrustumHeight == null) return false;
            SUCameraGetPerspectiveFrustumFOV = (SUCameraGetPerspectiveFrustumFOV_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUCameraGetPerspectiveFrustumFOV"), typeof(SUCameraGetPerspectiveFrustumFOV_delegate));
            if (SUCameraGetPerspectiveFrustumFOV == null) return false;
            SUCameraSetOrientation = (SUCameraSetOrientation_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUCameraSetOrientation"), typeof(SUCameraSetOrientation_delegate));
            if (SUCameraSetOrientation == null) return false;
            SUCameraSetOrthographicFrustumHeight = (SUCameraSetOrthographicFrustumHeight_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUCameraSetOrthographicFrustumHeight"), typeof(SUCameraSetOrthographicFrustumHeight_delegate));
            if (SUCameraSetOrthographicFrustumHeight == null) return false;
            SUCameraSetPerspective = (SUCameraSetPerspective_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUCameraSetPerspective"), typeof(SUCameraSetPerspective_delegate));
            if (SUCameraSetPerspective == null) return false;
            SUCameraSetPerspectiveFrustumFOV = (SUCameraSetPerspectiveFrustumFOV_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUCameraSetPerspectiveFrustumFOV"), typeof(SUCameraSetPerspectiveFrustumFOV_delegate));
            if (SUCameraSetPerspectiveFrustumFOV == null) return false;
            SUModelGetNumScenes = (SUModelGetNumScenes_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelGetNumScenes"), typeof(SUModelGetNumScenes_delegate));
            if (SUModelGetNumScenes == null) return false;
            SUModelGetScenes = (SUModelGetScenes_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelGetScenes"), typeof(SUModelGetScenes_delegate));
            if (SUModelGetScenes == null) return false;
            SUSceneGetCamera = (SUSceneGetCamera_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUSceneGetCamera"), typeof(SUSceneGetCamera_delegate));
            if (SUSceneGetCamera == null) return false;
            SUSceneGetName = (SUSceneGetName_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUSceneGetName"), typeof(SUSceneGetName_delegate));
            if (SUSceneGetName == null) return false;
            SUMaterialGetName = (SUMaterialGetName_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUMaterialGetName"), typeof(SUMaterialGetName_delegate));
            if (SUMaterialGetName == null) return false;
            SUMaterialGetTexture = (SUMaterialGetTexture_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUMaterialGetTexture"), typeof(SUMaterialGetTexture_delegate));
            if (SUMaterialGetTexture == null) return false;
            SUMaterialGetColor = (SUMaterialGetColor_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUMaterialGetColor"), typeof(SUMaterialGetColor_delegate));
            if (SUMaterialGetColor == null) return false;
            SUMaterialGetType = (SUMaterialGetType_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUMaterialGetType"), typeof(SUMaterialGetType_delegate));
            if (SUMaterialGetType == null) return false;
            SUMaterialCreate = (SUMaterialCreate_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUMaterialCreate"), typeof(SUMaterialCreate_delegate));
            if (SUMaterialCreate == null) return false;
            SUMaterialRelease = (SUMaterialRelease_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUMaterialRelease"), typeof(SUMaterialRelease_delegate));
            if (SUMaterialRelease == null) return false;
            SUMaterialSetName = (SUMaterialSetName_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUMaterialSetName"), typeof(SUMaterialSetName_delegate));
            if (SUMaterialSetName == null) return false;
            SUMaterialSetColor = (SUMaterialSetColor_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUMaterialSetColor"), typeof(SUMaterialSetColor_delegate));
            if (SUMaterialSetColor == null) return false;
            SUMaterialSetTexture = (SUMaterialSetTexture_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUMaterialSetTexture"), typeof(SUMaterialSetTexture_delegate));
            if (SUMaterialSetTexture == null) return false;
            SUMaterialGetOpacity = (SUMaterialGetOpacity_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUMaterialGetOpacity"), typeof(SUMaterialGetOpacity_delegate));
            if (SUMaterialGetOpacity == null) return false;
            SUTextureGetImageDataSize = (SUTextureGetImageDataSize_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUTextureGetImageDataSize"), typeof(SUTextureGetImageDataSize_delegate));
            if (SUTextureGetImageDataSize == null) return false;
            SUTextureGetImageData = (SUTextureGetImageData_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUTextureGetImageData"), typeof(SUTextureGetImageData_delegate));
            if (SUTextureGetImageData == null) return false;
            SUTextureGetDimensions = (SUTextureGetDimensions_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUTextureGetDimensions"), typeof(SUTextureGetDimensions_delegate));
            if (SUTextureGetDimensions == null) return false;
            SUTextureCreateFromImageData = (SUTextureCreateFromImageData_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUTextureCreateFromImageData"), typeof(SUTextureCreateFromImageData_delegate));
            if (SUTextureCreateFromImageData == null) return false;
            SULayerCreate = (SULayerCreate_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULayerCreate"), typeof(SULayerCreate_delegate));
            if (SULayerCreate == null) return false;
            SULayerGetName = (SULayerGetName_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULayerGetName"), typeof(SULayerGetName_delegate));
            if (SULayerGetName == null) return false;
            SULayerGetMaterial = (SULayerGetMaterial_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULayerGetMaterial"), typeof(SULayerGetMaterial_delegate));
            if (SULayerGetMaterial == null) return false;
            SULayerGetVisibility = (SULayerGetVisibility_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULayerGetVisibility"), typeof(SULayerGetVisibility_delegate));
            if (SULayerGetVisibility == null) return false;
            SULayerSetName = (SULayerSetName_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULayerSetName"), typeof(SULayerSetName_delegate));
            if (SULayerSetName == null) return false;
            SULayerSetVisibility = (SULayerSetVisibility_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULayerSetVisibility"), typeof(SULayerSetVisibility_delegate));
            if (SULayerSetVisibility == null) return false;
            SUEntitiesGetNumInstances = (SUEntitiesGetNumInstances_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEntitiesGetNumInstances"), typeof(SUEntitiesGetNumInstances_delegate));
            if (SUEntitiesGetNumInstances == null) return false;
            SUEntitiesGetNumFaces = (SUEntitiesGetNumFaces_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEntitiesGetNumFaces"), typeof(SUEntitiesGetNumFaces_delegate));
            if (SUEntitiesGetNumFaces == null) return false;
            SUEntitiesGetFaces = (SUEntitiesGetFaces_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEntitiesGetFaces"), typeof(SUEntitiesGetFaces_delegate));
            if (SUEntitiesGetFaces == null) return false;
            SUEntitiesGetInstances = (SUEntitiesGetInstances_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEntitiesGetInstances"), typeof(SUEntitiesGetInstances_delegate));
            if (SUEntitiesGetInstances == null) return false;
            SUEntitiesGetCurves = (SUEntitiesGetCurves_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEntitiesGetCurves"), typeof(SUEntitiesGetCurves_delegate));
            if (SUEntitiesGetCurves == null) return false;
            SUEntitiesGetNumCurves = (SUEntitiesGetNumCurves_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEntitiesGetNumCurves"), typeof(SUEntitiesGetNumCurves_delegate));
            if (SUEntitiesGetNumCurves == null) return false;
            SUEntitiesGetNumEdges = (SUEntitiesGetNumEdges_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEntitiesGetNumEdges"), typeof(SUEntitiesGetNumEdges_delegate));
            if (SUEntitiesGetNumEdges == null) return false;
            SUEntitiesGetEdges = (SUEntitiesGetEdges_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEntitiesGetEdges"), typeof(SUEntitiesGetEdges_delegate));
            if (SUEntitiesGetEdges == null) return false;
            SUEntitiesGetNumGroups = (SUEntitiesGetNumGroups_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEntitiesGetNumGroups"), typeof(SUEntitiesGetNumGroups_delegate));
            if (SUEntitiesGetNumGroups == null) return false;
            SUEntitiesGetGroups = (SUEntitiesGetGroups_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEntitiesGetGroups"), typeof(SUEntitiesGetGroups_delegate));
            if (SUEntitiesGetGroups == null) return false;
            SUEntitiesAddCurves = (SUEntitiesAddCurves_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEntitiesAddCurves"), typeof(SUEntitiesAddCurves_delegate));
            if (SUEntitiesAddCurves == null) return false;
            SUEntitiesFill = (SUEntitiesFill_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEntitiesFill"), typeof(SUEntitiesFill_delegate));
            if (SUEntitiesFill == null) return false;
            SUComponentInstanceGetDefinition = (SUComponentInstanceGetDefinition_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUComponentInstanceGetDefinition"), typeof(SUComponentInstanceGetDefinition_delegate));
            if (SUComponentInstanceGetDefinition == null) return false;
            SUComponentDefinitionGetEntities = (SUComponentDefinitionGetEntities_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUComponentDefinitionGetEntities"), typeof(SUComponentDefinitionGetEntities_delegate));
            if (SUComponentDefinitionGetEntities == null) return false;
            SUComponentDefinitionGetName = (SUComponentDefinitionGetName_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUComponentDefinitionGetName"), typeof(SUComponentDefinitionGetName_delegate));
            if (SUComponentDefinitionGetName == null) return false;
            SUComponentInstanceGetTransform = (SUComponentInstanceGetTransform_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUComponentInstanceGetTransform"), typeof(SUComponentInstanceGetTransform_delegate));
            if (SUComponentInstanceGetTransform == null) return false;
            SUComponentInstanceToDrawingElement = (SUComponentInstanceToDrawingElement_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUComponentInstanceToDrawingElement"), typeof(SUComponentInstanceToDrawingElement_delegate));
            if (SUComponentInstanceToDrawingElement == null) return false;
            SUComponentDefinitionCreate = (SUComponentDefinitionCreate_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUComponentDefinitionCreate"), typeof(SUComponentDefinitionCreate_delegate));
            if (SUComponentDefinitionCreate == null) return false;
            SUComponentDefinitionSetName = (SUComponentDefinitionSetName_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUComponentDefinitionSetName"), typeof(SUComponentDefinitionSetName_delegate));
            if (SUComponentDefinitionSetName == null) return false;
            SUComponentDefinitionCreateInstance = (SUComponentDefinitionCreateInstance_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUComponentDefinitionCreateInstance"), typeof(SUComponentDefinitionCreateInstance_delegate));
            if (SUComponentDefinitionCreateInstance == null) return false;
            SUModelAddComponentDefinitions = (SUModelAddComponentDefinitions_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelAddComponentDefinitions"), typeof(SUModelAddComponentDefinitions_delegate));
            if (SUModelAddComponentDefinitions == null) return false;
            SUComponentInstanceSetTransform =  (SUComponentInstanceSetTransform_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUComponentInstanceSetTransform"), typeof(SUComponentInstanceSetTransform_delegate));
            if (SUComponentInstanceSetTransform == null) return false;
            SUEntitiesAddInstance = (SUEntitiesAddInstance_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEntitiesAddInstance"), typeof(SUEntitiesAddInstance_delegate));
            if (SUEntitiesAddInstance == null) return false;
            SUGroupGetEntities = (SUGroupGetEntities_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUGroupGetEntities"), typeof(SUGroupGetEntities_delegate));
            if (SUGroupGetEntities == null) return false;
            SUGroupGetTransform = (SUGroupGetTransform_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUGroupGetTransform"), typeof(SUGroupGetTransform_delegate));
            if (SUGroupGetTransform == null) return false;
            SUGroupToDrawingElement =(SUGroupToDrawingElement_delegate) Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUGroupToDrawingElement"), typeof(SUGroupToDrawingElement_delegate));
            if (SUGroupToDrawingElement == null) return false;
            // Strings are available in both UTF-16 and UTF-8 forms. The helpers in this class use
            // only the UTF-8 pair, together with the create and release calls.
            SUStringGetUTF16Length = (SUStringGetUTF16Length_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUStringGetUTF16Length"), typeof(SUStringGetUTF16Length_delegate));
            if (SUStringGetUTF16Length == null) return false;
            SUStringGetUTF16 = (SUStringGetUTF16_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUStringGetUTF16"), typeof(SUStringGetUTF16_delegate));
            if (SUStringGetUTF16 == null) return false;
            SUStringGetUTF8Length = (SUStringGetUTF8Length_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUStringGetUTF8Length"), typeof(SUStringGetUTF8Length_delegate));
            if (SUStringGetUTF8Length == null) return false;
            SUStringGetUTF8 = (SUStringGetUTF8_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUStringGetUTF8"), typeof(SUStringGetUTF8_delegate));
            if (SUStringGetUTF8 == null) return false;
            SUStringCreate =(SUStringCreate_delegate) Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUStringCreate"), typeof(SUStringCreate_delegate));
            if (SUStringCreate == null) return false;
            SUStringRelease =(SUStringRelease_delegate) Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUStringRelease"), typeof(SUStringRelease_delegate));
            if (SUStringRelease == null) return false;
            // The loop-input exports bound here, and the geometry-input exports bound further
            // down, are the ones CreateFace and CreateMesh call for every triangle.
            SULoopInputCreate = (SULoopInputCreate_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULoopInputCreate"), typeof(SULoopInputCreate_delegate));
            if (SULoopInputCreate == null) return false;
            SULoopInputAddVertexIndex = (SULoopInputAddVertexIndex_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULoopInputAddVertexIndex"), typeof(SULoopInputAddVertexIndex_delegate));
            if (SULoopInputAddVertexIndex == null) return false;
            SULoopInputEdgeSetHidden = (SULoopInputEdgeSetHidden_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULoopInputEdgeSetHidden"), typeof(SULoopInputEdgeSetHidden_delegate));
            if (SULoopInputEdgeSetHidden == null) return false;
            SULoopGetEdges = (SULoopGetEdges_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULoopGetEdges"), typeof(SULoopGetEdges_delegate));
            if (SULoopGetEdges == null) return false;
            SUFaceGetOuterLoop = (SUFaceGetOuterLoop_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUFaceGetOuterLoop"), typeof(SUFaceGetOuterLoop_delegate));
            if (SUFaceGetOuterLoop == null) return false;
            SUFaceGetNumInnerLoops = (SUFaceGetNumInnerLoops_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUFaceGetNumInnerLoops"), typeof(SUFaceGetNumInnerLoops_delegate));
            if (SUFaceGetNumInnerLoops == null) return false;
            SUFaceGetInnerLoops = (SUFaceGetInnerLoops_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUFaceGetInnerLoops"), typeof(SUFaceGetInnerLoops_delegate));
            if (SUFaceGetInnerLoops == null) return false;
            SUFaceGetFrontMaterial = (SUFaceGetFrontMaterial_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUFaceGetFrontMaterial"), typeof(SUFaceGetFrontMaterial_delegate));
            if (SUFaceGetFrontMaterial == null) return false;
            SUFaceGetBackMaterial = (SUFaceGetBackMaterial_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUFaceGetBackMaterial"), typeof(SUFaceGetBackMaterial_delegate));
            if (SUFaceGetBackMaterial == null) return false;
            SUFaceToDrawingElement = (SUFaceToDrawingElement_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUFaceToDrawingElement"), typeof(SUFaceToDrawingElement_delegate));
            if (SUFaceToDrawingElement == null) return false;
            SUFaceGetNormal = (SUFaceGetNormal_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUFaceGetNormal"), typeof(SUFaceGetNormal_delegate));
            if (SUFaceGetNormal == null) return false;
            SUFaceGetUVHelper = (SUFaceGetUVHelper_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUFaceGetUVHelper"), typeof(SUFaceGetUVHelper_delegate));
            if (SUFaceGetUVHelper == null) return false;
            SUUVHelperGetFrontUVQ = (SUUVHelperGetFrontUVQ_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUUVHelperGetFrontUVQ"), typeof(SUUVHelperGetFrontUVQ_delegate));
            if (SUUVHelperGetFrontUVQ == null) return false;
            SUUVHelperGetBackUVQ = (SUUVHelperGetBackUVQ_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUUVHelperGetBackUVQ"), typeof(SUUVHelperGetBackUVQ_delegate));
            if (SUUVHelperGetBackUVQ == null) return false;
            SUEntitiesGetNumImages = (SUEntitiesGetNumImages_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEntitiesGetNumImages"), typeof(SUEntitiesGetNumImages_delegate));
            if (SUEntitiesGetNumImages == null) return false;
            SUEntitiesGetImages = (SUEntitiesGetImages_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEntitiesGetImages"), typeof(SUEntitiesGetImages_delegate));
            if (SUEntitiesGetImages == null) return false;
            SUImageGetFileName = (SUImageGetFileName_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUImageGetFileName"), typeof(SUImageGetFileName_delegate));
            if (SUImageGetFileName == null) return false;
            SUImageGetDimensions = (SUImageGetDimensions_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUImageGetDimensions"), typeof(SUImageGetDimensions_delegate));
            if (SUImageGetDimensions == null) return false;
            SUImageGetTransform = (SUImageGetTransform_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUImageGetTransform"), typeof(SUImageGetTransform_delegate));
            if (SUImageGetTransform == null) return false;
            SUImageToDrawingElement = (SUImageToDrawingElement_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUImageToDrawingElement"), typeof(SUImageToDrawingElement_delegate));
            if (SUImageToDrawingElement == null) return false;
            SUImageGetName = (SUImageGetName_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUImageGetName"), typeof(SUImageGetName_delegate));
            if (SUImageGetName == null) return false;
            SUCurveGetEdges = (SUCurveGetEdges_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUCurveGetEdges"), typeof(SUCurveGetEdges_delegate));
            if (SUCurveGetEdges == null) return false;
            SUCurveCreateWithEdges = (SUCurveCreateWithEdges_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUCurveCreateWithEdges"), typeof(SUCurveCreateWithEdges_delegate));
            if (SUCurveCreateWithEdges == null) return false;
            SUCurveGetNumEdges = (SUCurveGetNumEdges_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUCurveGetNumEdges"), typeof(SUCurveGetNumEdges_delegate));
            if (SUCurveGetNumEdges == null) return false;
            SUMeshHelperCreate = (SUMeshHelperCreate_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUMeshHelperCreate"), typeof(SUMeshHelperCreate_delegate));
            if (SUMeshHelperCreate == null) return false;
            SUMeshHelperGetNumVertices = (SUMeshHelperGetNumVertices_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUMeshHelperGetNumVertices"), typeof(SUMeshHelperGetNumVertices_delegate));
            if (SUMeshHelperGetNumVertices == null) return false;
            SUMeshHelperGetVertices = (SUMeshHelperGetVertices_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUMeshHelperGetVertices"), typeof(SUMeshHelperGetVertices_delegate));
            if (SUMeshHelperGetVertices == null) return false;
            SUMeshHelperGetNumTriangles = (SUMeshHelperGetNumTriangles_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUMeshHelperGetNumTriangles"), typeof(SUMeshHelperGetNumTriangles_delegate));
            if (SUMeshHelperGetNumTriangles == null) return false;
            SUMeshHelperGetVertexIndices = (SUMeshHelperGetVertexIndices_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUMeshHelperGetVertexIndices"), typeof(SUMeshHelperGetVertexIndices_delegate));
            if (SUMeshHelperGetVertexIndices == null) return false;
            SUMeshHelperRelease = (SUMeshHelperRelease_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUMeshHelperRelease"), typeof(SUMeshHelperRelease_delegate));
            if (SUMeshHelperRelease == null) return false;
            SUEdgeGetStartVertex = (SUEdgeGetStartVertex_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEdgeGetStartVertex"), typeof(SUEdgeGetStartVertex_delegate));
            if (SUEdgeGetStartVertex == null) return false;
            SUEdgeGetEndVertex = (SUEdgeGetEndVertex_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEdgeGetEndVertex"), typeof(SUEdgeGetEndVertex_delegate));
            if (SUEdgeGetEndVertex == null) return false;
            SUEdgeToDrawingElement = (SUEdgeToDrawingElement_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEdgeToDrawingElement"), typeof(SUEdgeToDrawingElement_delegate));
            if (SUEdgeToDrawingElement == null) return false;
            SUEdgeCreate = (SUEdgeCreate_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEdgeCreate"), typeof(SUEdgeCreate_delegate));
            if (SUEdgeCreate == null) return false;
            SUVertexGetPosition = (SUVertexGetPosition_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUVertexGetPosition"), typeof(SUVertexGetPosition_delegate));
            if (SUVertexGetPosition == null) return false;
            SUDrawingElementGetHidden = (SUDrawingElementGetHidden_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUDrawingElementGetHidden"), typeof(SUDrawingElementGetHidden_delegate));
            if (SUDrawingElementGetHidden == null) return false;
            SUDrawingElementSetHidden = (SUDrawingElementSetHidden_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUDrawingElementSetHidden"), typeof(SUDrawingElementSetHidden_delegate));
            if (SUDrawingElementSetHidden == null) return false;
            SUDrawingElementGetLayer = (SUDrawingElementGetLayer_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUDrawingElementGetLayer"), typeof(SUDrawingElementGetLayer_delegate));
            if (SUDrawingElementGetLayer == null) return false;
            SUDrawingElementSetLayer = (SUDrawingElementSetLayer_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUDrawingElementSetLayer"), typeof(SUDrawingElementSetLayer_delegate));
            if (SUDrawingElementSetLayer == null) return false;
            SUDrawingElementGetMaterial = (SUDrawingElementGetMaterial_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUDrawingElementGetMaterial"), typeof(SUDrawingElementGetMaterial_delegate));
            if (SUDrawingElementGetMaterial == null) return false;
            SUDrawingElementSetMaterial = (SUDrawingElementSetMaterial_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUDrawingElementSetMaterial"), typeof(SUDrawingElementSetMaterial_delegate));
            if (SUDrawingElementSetMaterial == null) return false;
            SUGeometryInputCreate = (SUGeometryInputCreate_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUGeometryInputCreate"), typeof(SUGeometryInputCreate_delegate));
            if (SUGeometryInputCreate == null) return false;
            SUGeometryInputAddVertex = (SUGeometryInputAddVertex_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUGeometryInputAddVertex"), typeof(SUGeometryInputAddVertex_delegate));
            if (SUGeometryInputAddVertex == null) return false;
            SUGeometryInputAddFace = (SUGeometryInputAddFace_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUGeometryInputAddFace"), typeof(SUGeometryInputAddFace_delegate));
            if (SUGeometryInputAddFace == null) return false;
            SUGeometryInputFaceSetFrontMaterial = (SUGeometryInputFaceSetFrontMaterial_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUGeometryInputFaceSetFrontMaterial"), typeof(SUGeometryInputFaceSetFrontMaterial_delegate));
            if (SUGeometryInputFaceSetFrontMaterial == null) return false;
            SUGeometryInputFaceSetBackMaterial = (SUGeometryInputFaceSetBackMaterial_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUGeometryInputFaceSetBackMaterial"), typeof(SUGeometryInputFaceSetBackMaterial_delegate));
            if (SUGeometryInputFaceSetBackMaterial == null) return false;
            SUGeometryInputFaceSetLayer = (SUGeometryInputFaceSetLayer_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUGeometryInputFaceSetLayer"), typeof(SUGeometryInputFaceSetLayer_delegate));
            if (SUGeometryInputFaceSetLayer == null) return false;
            SUUVHelperRelease = (SUUVHelperRelease_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUUVHelperRelease"), typeof(SUUVHelperRelease_delegate));
            if (SUUVHelperRelease == null) return false;
            SUEntityGetNumAttributeDictionaries = (SUEntityGetNumAttributeDictionaries_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEntityGetNumAttributeDictionaries"), typeof(SUEntityGetNumAttributeDictionaries_delegate));
            if (SUEntityGetNumAttributeDictionaries == null) return false;
            SUEntityGetAttributeDictionaries = (SUEntityGetAttributeDictionaries_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUEntityGetAttributeDictionaries"), typeof(SUEntityGetAttributeDictionaries_delegate));
            if (SUEntityGetAttributeDictionaries == null) return false;
            SUAttributeDictionaryGetName = (SUAttributeDictionaryGetName_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUAttributeDictionaryGetName"), typeof(SUAttributeDictionaryGetName_delegate));
            if (SUAttributeDictionaryGetName == null) return false;
            SUAttributeDictionaryGetNumKeys = (SUAttributeDictionaryGetNumKeys_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUAttributeDictionaryGetNumKeys"), typeof(SUAttributeDictionaryGetNumKeys_delegate));
            if (SUAttributeDictionaryGetNumKeys == null) return false;
            SUGeometryInputRelease = (SUGeometryInputRelease_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUGeometryInputRelease"), typeof(SUGeometryInputRelease_delegate));
            if (SUGeometryInputRelease == null) return false;

            SULoopGetNumVertices = (SULoopGetNumVertices_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULoopGetNumVertices"), typeof(SULoopGetNumVertices_delegate));
            if (SULoopGetNumVertices == null) return false;
            SULoopGetVertices = (SULoopGetVertices_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULoopGetVertices"), typeof(SULoopGetVertices_delegate));
            if (SULoopGetVertices == null) return false;
            // These three bindings sit in a try block with an empty catch. If one of the exports
            // is absent, GetDelegateForFunctionPointer throws, the field stays null, and binding
            // moves on to the length-formatter group instead of returning false.
            try
            {
                SUImageGetDataSize = (SUImageRepGetDataSize_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUImageGetDataSize"), typeof(SUImageRepGetDataSize_delegate));
                if (SUImageGetDataSize == null) return false;
                SUImageGetData = (SUImageRepGetData_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUImageGetData"), typeof(SUImageRepGetData_delegate));
                if (SUImageGetData == null) return false;
                SUImageGetPixelDimensions = (SUImageRepGetPixelDimensions_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUImageGetPixelDimensions"), typeof(SUImageRepGetPixelDimensions_delegate));
                if (SUImageGetPixelDimensions == null) return false;
            }
            catch { }

            // Each length-formatter export is bound separately. When binding throws, the catch
            // puts in the matching _NULL method, so the null test after it passes and loading
            // continues. Code that uses these fields must therefore read SU_ERROR_GENERIC both as
            // a real failure and as a sign that the export is absent.
            try
            {

                SUModelGetLengthFormatter = (SUModelGetLengthFormatter_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SUModelGetLengthFormatter"), typeof(SUModelGetLengthFormatter_delegate));
            }
            catch { SUModelGetLengthFormatter = SUModelGetLengthFormatter_NULL; }
            if (SUModelGetLengthFormatter == null) return false;

            try
            {
                SULengthFormatterCreate = (SULengthFormatterCreate_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULengthFormatterCreate"), typeof(SULengthFormatterCreate_delegate));
            }
            catch { SULengthFormatterCreate = SULengthFormatterCreate_NULL; }
            if (SULengthFormatterCreate == null) return false;

            try
            {
                SULengthFormatterRelease = (SULengthFormatterRelease_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULengthFormatterRelease"), typeof(SULengthFormatterRelease_delegate));
            }
            catch { SULengthFormatterRelease = SULengthFormatterRelease_NULL; }
            if (SULengthFormatterRelease == null) return false;

            try
            {
                SULengthFormatterSetFormat = (SULengthFormatterSetFormat_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULengthFormatterSetFormat"), typeof(SULengthFormatterSetFormat_delegate));
            }
            catch { SULengthFormatterSetFormat = SULengthFormatterSetFormat_NULL; }
            if (SULengthFormatterSetFormat == null) return false;

            try
            {
                SULengthFormatterGetFormat = (SULengthFormatterGetFormat_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULengthFormatterGetFormat"), typeof(SULengthFormatterGetFormat_delegate));
            }
            catch { SULengthFormatterGetFormat = SULengthFormatterGetFormat_NULL; }
            if (SULengthFormatterGetFormat == null) return false;

            try
            {
                SULengthFormatterSetUnits = (SULengthFormatterSetUnits_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULengthFormatterSetUnits"), typeof(SULengthFormatterSetUnits_delegate));
            }
            catch { SULengthFormatterSetUnits = SULengthFormatterSetUnits_NULL; }
            if (SULengthFormatterSetUnits == null) return false;

            try
            {
                SULengthFormatterGetUnits = (SULengthFormatterGetUnits_delegate)Marshal.GetDelegateForFunctionPointer(VectorDraw.WinMessages.Kernel32.GetProcAddress(appmodule, "SULengthFormatterGetUnits"), typeof(SULengthFormatterGetUnits_delegate));
            }
            catch { SULengthFormatterGetUnits = SULengthFormatterGetUnits_NULL; }
            if (SULengthFormatterGetUnits == null) return false;

            // Reached only when every required binding succeeded. The three image-data fields may
            // still be null at this point if their try block caught an exception.
            return true;
        }

        /// <summary>
        /// Returns null instead of a vector when the SDK call fails, so callers must check for null
        /// before using the normal. The SDK fills the native struct in place through the ref
        /// argument, and its three fields are then copied into a VectorDraw Vector.
        /// </summary>
        public VectorDraw.Geometry.Vector getFaceNormal(IntPtr face)
        {
            SUVector nrm = new SUVector();
            if (SUFaceGetNormal(face, ref nrm) != SUResult.SU_ERROR_NONE)
                return null;
            else
                return new VectorDraw.Geometry.Vector(nrm.x,nrm.y,nrm.z);
        }
        /// <summary>
        /// A BackFrontTest of exactly 1 selects the front-side UVQ lookup; any other value,
        /// including 0 or 2, selects the back side. The returned point carries U, V and Q in x, y
        /// and z, unlike SUUVQ.AsPoint2d, which drops Q. The result is null when the SDK reports an
        /// error.
        /// </summary>
        public VectorDraw.Geometry.gPoint SUUVHelperGetFrontBackUV(int BackFrontTest, IntPtr uvhelper, VectorDraw.Geometry.gPoint orgn)
        {
            SUPointskp point = new SUPointskp(orgn.x, orgn.y, orgn.z);
            SUUVQ uv = new SUUVQ();

            // Starts as success but is always overwritten by whichever of the two lookups runs.
            SUResult retval = SUResult.SU_ERROR_NONE;
            if(BackFrontTest==1)
               retval = SUUVHelperGetFrontUVQ(uvhelper, ref point, ref uv);
            else
                retval = SUUVHelperGetBackUVQ(uvhelper, ref point, ref uv);

            if (retval != SUResult.SU_ERROR_NONE)
                return null;
            else
                return new VectorDraw.Geometry.gPoint(uv.U, uv.V, uv.Q);

        }

        /// <summary>
        /// Converts the VectorDraw point into the three-double struct that the delegate takes by
        /// reference. Vertices added this way are later addressed by their position in the order
        /// they were added, which is the position the global_vertex_count offset in CreateFace
        /// counts.
        /// </summary>
        public SUResult SUGeometryInputAddVertexRef(IntPtr geom_input, VectorDraw.Geometry.gPoint pt)
        {
            SUPointskp pointskp = new SUPointskp(pt);
            return SUGeometryInputAddVertex(geom_input, ref pointskp);
        }

        /// <summary>
        /// Skips a zero handle, so a geometry input that was never created is not passed to the
        /// SDK. The handle goes by reference, so the SDK call can update the caller's variable.
        /// </summary>
        public void ReleaseGlobalGeometryFace(ref IntPtr geom_input)
        {
            if (geom_input == IntPtr.Zero)
                return;

            SUGeometryInputRelease(ref geom_input);
        }

        /// <summary>
        /// Returns the handle written by SUGeometryInputCreate, which starts at zero. The create
        /// call's result code is discarded, so a zero handle is the only sign that creation failed.
        /// CreateFaces takes this handle together with a running vertex counter, so several meshes
        /// can go into one geometry input before ReleaseGlobalGeometryFace frees it.
        /// </summary>
        public IntPtr CreateGlobalGeometryFace()
        {
            nint geom_input = new IntPtr();
            SUGeometryInputCreate(ref geom_input);
            return geom_input;
        }

        /// <summary>
        /// Adds one triangle to the geometry input as a three-vertex loop. The indices are local to
        /// the current mesh; adding global_vertex_count to each one reaches the vertices already
        /// added to the geometry input. Example: with global_vertex_count 10 and indices 0, 1 and
        /// 2, the loop uses geometry vertices 10, 11 and 12.
        /// </summary>
        public void CreateFace(RenderFormats.PrimitiveRender3d.TRIANGLE triangle, int index1, int index2, int index3, IntPtr entities, IntPtr material, IntPtr geom_input, ref int global_vertex_count)
        {
            // A triangle with two equal indices would be degenerate, so it is dropped before any
            // SDK object is created.
            if (index1 == index2 || index1 == index3 || index2 == index3)
                return;

            // A new loop input is created for each triangle and filled with three offset vertex
            // indices before it is added as the face's outer loop.
            nint loop_input=new IntPtr();
            SULoopInputCreate(ref loop_input);

            SULoopInputAddVertexIndex(loop_input, new IntPtr(global_vertex_count+index1));
            SULoopInputAddVertexIndex(loop_input, new IntPtr(global_vertex_count+index2));
            SULoopInputAddVertexIndex(loop_input, new IntPtr(global_vertex_count+index3));

            // Bits 1, 2 and 4 of triangle.visibility control loop edges 0, 1 and 2; a set bit
            // hides that edge. Example: visibility 5 hides edges 0 and 2 and leaves edge 1 shown.
            // CreateMesh always sets bit 4 for the first half of a quad and bit 1 for the second
            // half, which in each half is the loop edge that joins p3 and p1.
            SULoopInputEdgeSetHidden(loop_input, new IntPtr(0), (triangle.visibility & 1)!=0);
            SULoopInputEdgeSetHidden(loop_input, new IntPtr(1), (triangle.visibility & 2)!= 0);
            SULoopInputEdgeSetHidden(loop_input, new IntPtr(2), (triangle.visibility & 4)!=0);

            // Receives the index of the new face inside the geometry input. The material calls
            // below address the face by this index, so they must come after
            // SUGeometryInputAddFace.
            nint addedFaceIndex = new IntPtr();

            SUGeometryInputAddFace(geom_input, ref loop_input, ref addedFaceIndex);

            // A default SUMaterialInput has num_uv_coords set to zero and every index and
            // coordinate set to zero. When the triangle has no texture points, only the material
            // handle is applied.
            SKUPAPI.SUMaterialInput mtrlinput = new SKUPAPI.SUMaterialInput();
            mtrlinput.material=material;

            // The three UV pairs go with the three vertex indices in the same order as the loop,
            // and each index gets the same global offset. Only the x and y of each texture point
            // are used.
            if (triangle.tp1 != null)
            {
                mtrlinput.num_uv_coords = new IntPtr(3);
                mtrlinput.vertex_indice_1 = new IntPtr(global_vertex_count+index1);
                mtrlinput.vertex_indice_2 = new IntPtr(global_vertex_count+index2);
                mtrlinput.vertex_indice_3 = new IntPtr(global_vertex_count+index3);

                mtrlinput.uv_coords_1_x = triangle.tp1.x;
                mtrlinput.uv_coords_1_y = triangle.tp1.y;
                mtrlinput.uv_coords_2_x = triangle.tp2.x;
                mtrlinput.uv_coords_2_y = triangle.tp2.y;
                mtrlinput.uv_coords_3_x = triangle.tp3.x;
                mtrlinput.uv_coords_3_y = triangle.tp3.y;
            }

            // The same material input is applied to both sides, so the front and back share one
            // material and one UV mapping.
            SUGeometryInputFaceSetFrontMaterial(geom_input, addedFaceIndex, ref mtrlinput);
            SUGeometryInputFaceSetBackMaterial(geom_input, addedFaceIndex, ref mtrlinput);
        }

        /// <summary>
        /// Adds all of the mesh's vertices to the geometry input first, then turns each face record
        /// into up to two triangles through CreateFace, and finally advances global_vertex_count by
        /// the vertex count so that the next mesh's local indices land after these. The counter
        /// must move only after the face loop, because CreateFace adds its current value to every
        /// local index.
        /// </summary>
        public void CreateMesh(RenderFormats.PrimitiveRender3d.MESH mesh, IntPtr entities, IntPtr material, IntPtr geom_input, ref int global_vertex_count)
        {
            for (int i = 0; i < mesh.VertexList.Count; i++)
            {
                VectorDraw.Geometry.gPoint pt = mesh.VertexList[i];
                // When object2view is set, the vertices are stored in transformed form. The
                // triangles built below are given the untransformed points, but CreateFace uses
                // only their indices, texture points and visibility, not their corner coordinates.
                VectorDraw.Geometry.gPoint gp = mesh.object2view != null ? mesh.object2view.Transform(pt) : pt;
                SUGeometryInputAddVertexRef(geom_input, gp);
            }

            // FaceList is read in records of five entries: four signed, one-based vertex numbers
            // followed by a fifth entry that this loop does not read. A negative number hides the
            // edge that starts at that corner. Every record must be complete up to its fourth
            // entry, or the indexing below goes out of range.
            for (int i = 0; i < mesh.FaceList.Count; i += 5)
            {
                // hidden gathers one bit per corner: 1, 2, 4 and 8 for the first to the fourth
                // entry. Example: a record starting 1, -2, 3, 4 gives hidden 2.
                int hidden = 0;
                if (mesh.FaceList[i] < 0)
                    hidden++;
                if (mesh.FaceList[i + 1] < 0)
                    hidden += 2;
                if (mesh.FaceList[i + 2] < 0)
                    hidden += 4;
                if (mesh.FaceList[i + 3] < 0)
                    hidden += 8;

                int facenum = i / 5;
                // Taking the absolute value and subtracting one turns the signed one-based number
                // into a zero-based index into VertexList. Example: -2 becomes index 1. An entry
                // of 0 would give -1 and fail at the VertexList lookup below.
                int p1 = Math.Abs(mesh.FaceList[i]) - 1;
                int p2 = Math.Abs(mesh.FaceList[i + 1]) - 1;
                int p3 = Math.Abs(mesh.FaceList[i + 2]) - 1;
                int p4 = Math.Abs(mesh.FaceList[i + 3]) - 1;

                // The four corner points are looked up only to build the TRIANGLE objects. The
                // indices p1 to p4 are what CreateFace receives.
                VectorDraw.Geometry.gPoint pt1 = mesh.VertexList[p1];
                VectorDraw.Geometry.gPoint pt2 = mesh.VertexList[p2];
                VectorDraw.Geometry.gPoint pt3 = mesh.VertexList[p3];
                VectorDraw.Geometry.gPoint pt4 = mesh.VertexList[p4];
                // FaceNormals holds one normal per five-entry record, hence the index i / 5.
                VectorDraw.Geometry.Vector nrm = new VectorDraw.Geometry.Vector(mesh.FaceNormals[facenum]);

                // First half of the quad, using corners 1, 2 and 3. Its mask keeps the hidden bits
                // of the first two corners and always sets 4, which hides the edge from p3 back to
                // p1. Example: hidden 2 gives 0 | 2 | 4 = 6.
                if (p1 != p2 && p1 != p3 && p2 != p3)
                {
                    RenderFormats.PrimitiveRender3d.TRIANGLE tri1 = new RenderFormats.PrimitiveRender3d.TRIANGLE(pt1, pt2, pt3, nrm, mesh.object2view, mesh.materialMatrix, null, null, null, null, 0, !mesh.penstyle.IsImageRepeated, (hidden & 1) | (hidden & 2) | 4);

                    CreateFace(tri1, p1, p2, p3, entities, material, geom_input, ref global_vertex_count);
                }

                // Second half of the quad, using corners 1, 3 and 4. Its mask always sets 1 for
                // the edge from p1 to p3, maps corner 3's bit to 2 and maps corner 4's bit to 4.
                // The + binds before |, but the two terms can only be 0 or 2 and 0 or 4, so their
                // sum equals their bitwise or. A triangle stored with its last corner repeated,
                // such as 1, 2, 3, 3, fails this test and yields only one face.
                if (p1 != p3 && p1 != p4 && p3 != p4)
                {
                    RenderFormats.PrimitiveRender3d.TRIANGLE tri1 = new RenderFormats.PrimitiveRender3d.TRIANGLE(pt1, pt3, pt4, nrm, mesh.object2view, mesh.materialMatrix, null, null, null, null, 0, !mesh.penstyle.IsImageRepeated, 1 | ((hidden & 4) == 4 ? 2 : 0) + ((hidden & 8) == 8 ? 4 : 0));

                    CreateFace(tri1, p1, p3, p4, entities, material, geom_input, ref global_vertex_count);
                }

            }
            // Example: a first mesh of 8 vertices moves the counter from 0 to 8, so index 0 of the
            // second mesh then refers to geometry vertex 8.
            global_vertex_count += mesh.VertexList.Count;
        }

        /// <summary>
        /// Forwards its arguments unchanged to CreateMesh.
        /// </summary>
        public void CreateFaces(RenderFormats.PrimitiveRender3d.MESH mesh, IntPtr entities, IntPtr material, IntPtr geom_input, ref int global_vertex_count)
        {
            CreateMesh(mesh, entities, material, geom_input, ref global_vertex_count);
        }

        /// <summary>
        /// Returns zero instead of throwing when there is no image, when the image is invalid, or
        /// when it is not a Bitmap. Zero is therefore the single failure value callers need to
        /// test.
        /// </summary>
        public IntPtr CreateTexture(VectorDraw.Render.ImageBind image)
        {
            if (image == null)
                return IntPtr.Zero;

            if (image.Image == null || !image.IsValid())
                return IntPtr.Zero;

            // The as-cast yields null for any Image that is not a Bitmap, such as a Metafile, and
            // that case ends here with zero.
            System.Drawing.Bitmap bmp = image.Image as System.Drawing.Bitmap;
            if (bmp == null)
                return IntPtr.Zero;
            IntPtr texture = new IntPtr();
            // LockBits with Format32bppArgb returns the pixels at four bytes each whatever the
            // bitmap's own format is, converting them if needed. The SDK reads straight from
            // Scan0, so the texture call must stay between LockBits and UnlockBits; after
            // UnlockBits that pointer is no longer valid.
            System.Drawing.Imaging.BitmapData data = bmp.LockBits(new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // Width is taken as Stride / 4. At 32 bits per pixel each row is the width times 4
            // bytes, so a 100-pixel row gives a stride of 400 and a width of 100. Height and bits
            // per pixel are passed as native-sized integers.
            SUResult retv = SUTextureCreateFromImageData(ref texture, new IntPtr(data.Stride / 4), new IntPtr(data.Height), new IntPtr(32), data.Scan0);
            bmp.UnlockBits(data);

            if (retv != SUResult.SU_ERROR_NONE)
                return IntPtr.Zero;

            return texture;
        }

        /// <summary>
        /// Creates a material named after the pen style id, gives it the pen's RGB color and alpha,
        /// and attaches the texture when one is given. Each SDK step runs only if the previous step
        /// returned SU_ERROR_NONE. A failing step releases the material through its handle, passed
        /// by reference.
        /// </summary>
        public IntPtr CreateMaterial(RenderFormats.PrimitiveRender3d.PENSTYLE penstyle, nint texture)
        {
            IntPtr material = new IntPtr();
            // The material handle starts at zero and is used further only after the create call
            // reports success.
            SUResult retval = SUMaterialCreate(ref material);
            if (retval != SUResult.SU_ERROR_NONE)
                return IntPtr.Zero;

            // Example: a pen style whose Id is 7 gives the name Material_7. Two pen styles with
            // the same Id therefore produce the same material name.
            string mname = string.Format("Material_{0}", penstyle.Id.ToString());

            // The name is passed as a byte[] with no length, so the UTF-8 bytes need an explicit
            // trailing NUL to mark where the string ends.
            retval = SUMaterialSetName(material, Encoding.UTF8.GetBytes(mname + "\0"));
            if (retval != SUResult.SU_ERROR_NONE)
            {
                SUMaterialRelease(ref material);
            }
            else
            {
                // The color channels come from penstyle.color, while the alpha comes from
                // penstyle.alpha rather than from the color's own alpha channel.
                SUColor clr = new SUColor();
                clr.red = penstyle.color.R;
                clr.green = penstyle.color.G;
                clr.blue = penstyle.color.B;
                clr.alpha = penstyle.alpha;

                retval = SUMaterialSetColor(material, ref clr);
                if (retval != SUResult.SU_ERROR_NONE)
                {
                    SUMaterialRelease(ref material);
                }
                else
                if (texture != IntPtr.Zero)
                {
                    retval = SUMaterialSetTexture(material, texture);
                    if (retval != SUResult.SU_ERROR_NONE)
                    {
                        SUMaterialRelease(ref material);
                    }
                }
            }

            return material;
        }

        /// <summary>
        /// Expects a handle to an existing SDK string that was created with SUStringCreate and
        /// filled by a getter, as EnumEntityDictionaries does. Any SDK error returns an empty
        /// string, not null.
        /// </summary>
        public string GetSUString(IntPtr SUstring)
        {
            IntPtr length = IntPtr.Zero;
            if (SUStringGetUTF8Length(SUstring, ref length) != SUResult.SU_ERROR_NONE)
                return "";

            // The buffer holds the length reported by the SDK plus the terminator, and its full
            // size is passed as the capacity.
            byte[] buffer = new byte[length.ToInt32() + 1];
            if (SUStringGetUTF8(SUstring, new IntPtr(buffer.Length), buffer, ref length) != SUResult.SU_ERROR_NONE)
                return "";

            // Decoding stops one byte short of the buffer end, so the trailing terminator byte is
            // left out. Example: a reported length of 5 gives a 6-byte buffer, and 5 bytes are
            // decoded.
            return Encoding.UTF8.GetString(buffer, 0, buffer.Length - 1);
        }

        /// <summary>
        /// Walks the attribute dictionaries of an entity. It asks for the count, fetches that many
        /// handles, and for each nonzero handle reads the name through a temporary SDK string and
        /// queries the key count.
        /// </summary>
        public void EnumEntityDictionaries(IntPtr entity)
        {
            IntPtr count = IntPtr.Zero;
            SUEntityGetNumAttributeDictionaries(entity, ref count);
            // A zero count returns before any array is allocated. This includes the case where the
            // call leaves the initial zero in place.
            if (count.ToInt32() == 0)
                return;
            IntPtr[] dictarr = new IntPtr[count.ToInt32()];
            // count is passed in as the capacity and then overwritten with the number of handles
            // actually returned. The loop below therefore reads only entries the SDK filled.
            SUEntityGetAttributeDictionaries(entity, count, dictarr, ref count);
            for (int i = 0; i < count.ToInt32(); i++)
            {
                // Zero entries are skipped, so no SDK string is created for them.
                if (dictarr[i] == IntPtr.Zero)
                    continue;

                // The string is created before the getter fills it and released right after
                // conversion, so every dictionary gets its own short-lived SDK string.
                IntPtr name=IntPtr.Zero;
                SUStringCreate(ref name);
                SUAttributeDictionaryGetName(dictarr[i], ref name);
                string dname=GetSUString(name);
                SUStringRelease(ref name);

                IntPtr keys = IntPtr.Zero;
                SUAttributeDictionaryGetNumKeys(dictarr[i], ref keys);
            }
        }

        /// <summary>
        /// Fallback for SUModelGetLengthFormatter when the export cannot be bound. It clears the
        /// handle and returns SU_ERROR_GENERIC.
        /// </summary>
        SUResult SUModelGetLengthFormatter_NULL(IntPtr model, ref IntPtr formatter)
        {
            formatter = IntPtr.Zero;
            return SUResult.SU_ERROR_GENERIC;
        }

        /// <summary>
        /// Fallback for SULengthFormatterCreate. It reports SU_ERROR_GENERIC and leaves the handle
        /// as the caller set it, so GetModelUnits and SetModelUnits return that error at their
        /// first step.
        /// </summary>
        SUResult SULengthFormatterCreate_NULL(ref IntPtr formatter)
        {
            return SUResult.SU_ERROR_GENERIC;
        }

        /// <summary>
        /// Fallback for SULengthFormatterRelease. It returns SU_ERROR_GENERIC and does not touch
        /// the handle.
        /// </summary>
        SUResult SULengthFormatterRelease_NULL(ref IntPtr formatter)
        {
            return SUResult.SU_ERROR_GENERIC;
        }

        /// <summary>
        /// Fallback for SULengthFormatterSetFormat. It ignores its arguments and returns
        /// SU_ERROR_GENERIC.
        /// </summary>
        SUResult SULengthFormatterSetFormat_NULL(IntPtr formatter, SULengthFormatType format)
        {
            return SUResult.SU_ERROR_GENERIC;
        }

        /// <summary>
        /// Fallback for SULengthFormatterGetFormat. It writes the architectural format and returns
        /// SU_ERROR_GENERIC, so the out value is defined even though the call fails.
        /// </summary>
        SUResult SULengthFormatterGetFormat_NULL(IntPtr formatter, ref SULengthFormatType format)
        {
            format = SULengthFormatType.SU_LFORMAT_ARCHITECTURAL;
            return SUResult.SU_ERROR_GENERIC;
        }

        /// <summary>
        /// Fallback for SULengthFormatterSetUnits. It ignores both arguments and returns
        /// SU_ERROR_GENERIC.
        /// </summary>
        SUResult SULengthFormatterSetUnits_NULL(IntPtr formatter, SULengthUnitType units)
        {
            return SUResult.SU_ERROR_GENERIC;
        }

        /// <summary>
        /// Fallback for SULengthFormatterGetUnits. It writes inches and returns SU_ERROR_GENERIC,
        /// which matches the default that GetModelUnits starts from.
        /// </summary>
        SUResult SULengthFormatterGetUnits_NULL(IntPtr formatter, ref SULengthUnitType units)
        {
            units = SULengthUnitType.SU_LUNIT_INCHES;
            return SUResult.SU_ERROR_GENERIC;
        }

        /// <summary>
        /// Reads the model's length units through a length formatter. units is set to inches first,
        /// so every error return leaves inches in place. The steps run in order: create a
        /// formatter, ask the model for its formatter in the same variable, read the units, then
        /// release. The release happens only when the model's formatter was obtained, and the
        /// return value is the code of the last step that decides the result.
        /// </summary>
        public SUResult GetModelUnits(IntPtr model, ref SULengthUnitType units)
        {
            units = SULengthUnitType.SU_LUNIT_INCHES;

            SUResult retval = SUResult.SU_ERROR_NONE;
            IntPtr formatter = IntPtr.Zero;
            retval = SULengthFormatterCreate(ref formatter);
            if (retval != SUResult.SU_ERROR_NONE)
                return retval;

            // The model's formatter call writes into the same variable that held the created
            // formatter, so from this point the handle refers to whatever the model returned.
            retval = SUModelGetLengthFormatter(model, ref formatter);
            if (retval == SUResult.SU_ERROR_NONE)
            {
                // Reached only when the model's formatter was obtained. The result of this call
                // becomes the return value; the code returned by the release after it is not kept.
                retval = SULengthFormatterGetUnits(formatter, ref units);
                SULengthFormatterRelease(ref formatter);
            }
            return retval;
        }

        /// <summary>
        /// Writes the units with the same create, fetch, act and release sequence that
        /// GetModelUnits uses. When the fallback methods are bound, the first step returns
        /// SU_ERROR_GENERIC and the model is left unchanged.
        /// </summary>
        public SUResult SetModelUnits(IntPtr model, SULengthUnitType units)
        {
            SUResult retval = SUResult.SU_ERROR_NONE;
            IntPtr formatter = IntPtr.Zero;
            retval = SULengthFormatterCreate(ref formatter);
            if (retval != SUResult.SU_ERROR_NONE)
                return retval;

            retval = SUModelGetLengthFormatter(model, ref formatter);
            if (retval == SUResult.SU_ERROR_NONE)
            {
                retval = SULengthFormatterSetUnits(formatter, units);
                SULengthFormatterRelease(ref formatter);
            }
            return retval;

        }


        }


        /// <summary>
        /// Three doubles in declaration order. Structs default to sequential layout, so passed by
        /// reference this matches the SDK's x, y, z point. It is used for points passed into the
        /// SDK.
        /// </summary>
        public struct SUPointskp
        {
            public double x, y, z;
            public SUPointskp(VectorDraw.Geometry.gPoint pt)
                : this(pt.x, pt.y, pt.z)
            {
            }

            public SUPointskp(double px, double py, double pz)
            {
                x = px;
                y = py;
                z = pz;
            }

            /// <summary>
            /// Formats each coordinate to four decimals through the VectorDraw serializer,
            /// separated by commas.
            /// </summary>
            public override string ToString()
            {
                return VectorDraw.Serialize.Serializer.DoubleToString(x, "0.0000") + ", " + VectorDraw.Serialize.Serializer.DoubleToString(y, "0.0000") + ", " + VectorDraw.Serialize.Serializer.DoubleToString(z, "0.0000");
            }
        }

        /// <summary>
        /// Has the same three-double layout as SUPointskp, but with private fields and read-only
        /// properties. The SDK fills it through ref parameters such as the camera orientation and
        /// the vertex position. The two constants are not instance fields, so they add nothing to
        /// the marshalled size.
        /// </summary>
        public struct SUPoint3D
        {
            double _x, _y, _z;
            public const double inchesToMeters = 0.0254;
            /// <summary>
            /// Reciprocal of inchesToMeters, about 39.37.
            /// </summary>
            public const double MeterToInches = 1 / inchesToMeters;

            public SUPoint3D(double px, double py, double pz)
            {
                _x = px;
                _y = py;
                _z = pz;
            }

            public double x { get { return _x; } }
            public double y { get { return _y; } }
            public double z { get { return _z; } }
        }

        /// <summary>
        /// Two SUPoint3D values back to back, six doubles in all, with the minimum corner first.
        /// The field order defines the native layout.
        /// </summary>
        public struct SUBoundingBox3D
        {
            SUPoint3D min_point, max_point;
            public SUPoint3D MinPoint { get { return min_point; } set { min_point = value; } }
            public SUPoint3D MaxPoint { get { return max_point; } set { max_point = value; } }
        }

        /// <summary>
        /// Three doubles that SUFaceGetNormal fills in place and that are also passed by reference
        /// for camera up vectors. The constructor copies the components from a VectorDraw Vector.
        /// </summary>
        public struct SUVector
        {
            public SUVector(VectorDraw.Geometry.Vector v)
            {
                x = v.x;
                y = v.y;
                z = v.z;
            }

            public double x;
            public double y;
            public double z;
        }

        /// <summary>
        /// A UVQ texture coordinate filled in by the UV helper getters. Every constructor parameter
        /// defaults to zero, and a parameterless new SUUVQ() also yields zeros.
        /// </summary>
        public struct SUUVQ
        {
            public SUUVQ(double u = 0, double v = 0, double q = 0)
            {
                U = u;
                V = v;
                Q = q;
            }
            public double U;
            public double V;
            public double Q;

            public override string ToString()
            {
                return VectorDraw.Serialize.Serializer.DoubleToString(U, "0.0000") + ", " + VectorDraw.Serialize.Serializer.DoubleToString(V, "0.0000") + ", " + VectorDraw.Serialize.Serializer.DoubleToString(Q, "0.0000");
            }

            /// <summary>
            /// Discards Q instead of dividing U and V by it, and returns U and V on the z = 0
            /// plane.
            /// </summary>
            public VectorDraw.Geometry.gPoint AsPoint2d()
            {
                return new VectorDraw.Geometry.gPoint(U, V, 0);
            }
        }

        /// <summary>
        /// Four bytes in red, green, blue, alpha order. The field order is the native byte order,
        /// so reordering the fields changes the colors the SDK receives.
        /// </summary>
        public struct SUColor
        {
            public byte red;
            public byte green;
            public byte blue;
            public byte alpha;
        }

        /// <summary>
        /// Passed by reference, so the field order, types and count must match the SDK's material
        /// input struct byte for byte. Native-sized integers hold the count and the vertex indices.
        /// There is room for four UV pairs and four indices, of which CreateFace fills three.
        /// </summary>
        public struct SUMaterialInput
        {
            public IntPtr num_uv_coords;
            public double uv_coords_1_x;
            public double uv_coords_1_y;
            public double uv_coords_2_x;
            public double uv_coords_2_y;
            public double uv_coords_3_x;
            public double uv_coords_3_y;
            public double uv_coords_4_x;
            public double uv_coords_4_y;
            public IntPtr vertex_indice_1;
            public IntPtr vertex_indice_2;
            public IntPtr vertex_indice_3;
            public IntPtr vertex_indice_4;
            public IntPtr material;
        }

        /// <summary>
        /// Values are implicit and count up from 0, so SU_ERROR_NONE is 0, the value every call in
        /// this class is compared against. Members must not be reordered or inserted, because the
        /// numbers are what the native functions return.
        /// </summary>
        public enum SUResult
        {
            SU_ERROR_NONE,
            SU_ERROR_NULL_POINTER_INPUT,
            SU_ERROR_INVALID_INPUT,
            SU_ERROR_NULL_POINTER_OUTPUT,
            SU_ERROR_INVALID_OUTPUT,
            SU_ERROR_OVERWRITE_VALID,
            SU_ERROR_GENERIC,
            SU_ERROR_SERIALIZATION,
            SU_ERROR_OUT_OF_RANGE,
            SU_ERROR_NO_DATA,
            SU_ERROR_INSUFFICIENT_SIZE,
            SU_ERROR_UNKNOWN_EXCEPTION
        }
        /// <summary>
        /// Values are implicit and start at 0. The native formatter reads and returns these
        /// numbers, so the order must not change.
        /// </summary>
        public enum SULengthFormatType
        {
            SU_LFORMAT_DECIMAL,
            SU_LFORMAT_ARCHITECTURAL,
            SU_LFORMAT_ENGINEERING,
            SU_LFORMAT_FRACTIONAL
        }
        /// <summary>
        /// Values run implicitly from 0 to 5 and are exchanged with the length formatter by
        /// GetModelUnits and SetModelUnits, so the order must stay as it is.
        /// </summary>
        public enum SULengthUnitType
        {
            SU_LUNIT_INCHES,
            SU_LUNIT_FEET,
            SU_LUNIT_MILLIMETER,
            SU_LUNIT_CENTIMETER,
            SU_LUNIT_METER,
            SU_LUNIT_YARD
        }
        /// <summary>
        /// Numeric codes 0 to 2, written by SUMaterialGetType.
        /// </summary>
        public enum SUMaterialType
        {
            SUMaterialType_Colored,
            SUMaterialType_Textured,
            SUMaterialType_ColorizedTexture
        }

        /// <summary>
        /// Codes 0 to 4, written by SUModelGetUnits. This enum is separate from SULengthUnitType,
        /// which also has a yard member.
        /// </summary>
        public enum SUModelUnits
        {
            SUModelUnits_Inches,
            SUModelUnits_Feet,
            SUModelUnits_Millimeters,
            SUModelUnits_Centimeters,
            SUModelUnits_Meters
        }

        /// <summary>
        /// Version codes passed to SUModelSaveToFileWithVersion. Values run from 0 in declaration
        /// order, so inserting a member in the middle would change the number that every later name
        /// sends.
        /// </summary>
        public enum SUModelVersion
        {
            SUModelVersion_SU3,
            SUModelVersion_SU4,
            SUModelVersion_SU5,
            SUModelVersion_SU6,
            SUModelVersion_SU7,
            SUModelVersion_SU8,
            SUModelVersion_SU2013,
            SUModelVersion_SU2014,
            SUModelVersion_SU2015,
            SUModelVersion_SU2016,
            SUModelVersion_SU2017,
            SUModelVersion_SU2018,
            SUModelVersion_SU2019,
            SUModelVersion_SU2020,
            SUModelVersion_SU2021
        }

        /// <summary>
        /// Every delegate below uses the C calling convention. Handles are typed nint, so they are
        /// pointer-sized in both 32-bit and 64-bit processes.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUAttributeDictionaryGetName_delegate(nint dictionary, ref nint name);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUAttributeDictionaryGetNumKeys_delegate
            (nint dictionary, ref nint count);

        /// <summary>
        /// Takes SUPoint3D, while the setter takes SUPointskp. Both are three doubles, so either
        /// layout fits the native point.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUCameraGetOrientation_delegate(nint camera, ref SUPoint3D position, ref SUPoint3D target, ref SUVector up_vector);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUCameraGetOrthographicFrustumHeight_delegate(nint camera, ref double height);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUCameraGetPerspectiveFrustumFOV_delegate(nint camera, ref double LensAngle);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUCameraGetPerspective_delegate(nint camera, ref bool perspective);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUCameraSetOrientation_delegate(nint camera, ref SUPointskp position, ref SUPointskp target, ref SUVector up_vector);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUCameraSetOrthographicFrustumHeight_delegate(nint camera, double height);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUCameraSetPerspectiveFrustumFOV_delegate(nint camera, double fov);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUCameraSetPerspective_delegate(nint camera, bool perspective);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUComponentDefinitionCreateInstance_delegate(nint comp_def, ref nint instance);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUComponentDefinitionCreate_delegate(ref nint comp_def);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUComponentDefinitionGetEntities_delegate
            (nint comp_def, ref nint entities);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUComponentDefinitionGetName_delegate(nint comp_def, ref nint name);
 
        /// <summary>
        /// The name is a NUL-terminated UTF-8 byte array, built the way CreateMaterial builds
        /// material names. The same applies to the other byte[] name and file-path parameters
        /// below.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUComponentDefinitionSetName_delegate
            (nint comp_def, byte[] name);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUComponentInstanceGetDefinition_delegate(nint instance, ref nint component);

        /// <summary>
        /// The caller allocates the transform array and the native side fills it, so the array must
        /// be large enough before the call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUComponentInstanceGetTransform_delegate
            (nint instance, double[] transform);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUComponentInstanceSetTransform_delegate(nint instance, double[] transform);

        /// <summary>
        /// Returns the drawing-element handle directly instead of a result code. The other
        /// ToDrawingElement delegates work the same way.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate nint SUComponentInstanceToDrawingElement_delegate(nint instance);

        /// <summary>
        /// Functions that take an array also take the element count as a separate native-sized
        /// argument.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUCurveCreateWithEdges_delegate(ref nint curve, nint[] edges, nint len);

        /// <summary>
        /// List getters follow a two-step pattern. A GetNum call gives the count, the caller
        /// allocates an array of that size and passes it with its length, and count receives how
        /// many entries were written, as in EnumEntityDictionaries.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUCurveGetEdges_delegate(nint curve, nint len, nint[] edges, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUCurveGetNumEdges_delegate(nint curve, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUDrawingElementGetHidden_delegate(nint elem, ref bool hide_flag);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUDrawingElementGetLayer_delegate(nint elem, ref nint layer);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUDrawingElementGetMaterial_delegate(nint elem, ref nint material);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUDrawingElementSetHidden_delegate(nint elem, bool hide_flag);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUDrawingElementSetLayer_delegate(nint elem, nint layer);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUDrawingElementSetMaterial_delegate(nint elem, nint material);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEdgeCreate_delegate(ref nint edge, ref SUPointskp start, ref SUPointskp end);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEdgeGetEndVertex_delegate(nint edge, ref nint vertex);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEdgeGetStartVertex_delegate(nint edge, ref nint vertex);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate nint SUEdgeToDrawingElement_delegate(nint edge);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEntitiesAddCurves_delegate(nint entities, nint len, nint[] curves);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEntitiesAddInstance_delegate(nint entities, nint instance, nint name);

        /// <summary>
        /// Applies a filled geometry input, such as one built through CreateFaces, to an entities
        /// collection.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEntitiesFill_delegate(nint entities, nint geom_input, bool weld_vertices);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEntitiesGetCurves_delegate
            (nint entities, nint len, nint[] curves, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEntitiesGetEdges_delegate(nint entities, bool standalone_only, nint len, nint[] edges, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEntitiesGetFaces_delegate(nint entities, nint len, nint[] faces, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEntitiesGetGroups_delegate
            (nint entities, nint len, nint[] groups, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEntitiesGetImages_delegate(nint entities, nint len, nint[] images, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEntitiesGetInstances_delegate
            (nint entities, nint len, nint[] instances, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEntitiesGetNumCurves_delegate(nint entities, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEntitiesGetNumEdges_delegate(nint entities, bool standalone_only, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEntitiesGetNumFaces_delegate(nint entities, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEntitiesGetNumGroups_delegate(nint entities, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEntitiesGetNumImages_delegate(nint entities, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEntitiesGetNumInstances_delegate(nint entities, ref nint count); 

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEntityGetAttributeDictionaries_delegate(nint entity, nint len, nint[] dictionaries, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUEntityGetNumAttributeDictionaries_delegate(nint entity, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUFaceGetBackMaterial_delegate(nint face, ref nint material);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUFaceGetFrontMaterial_delegate(nint face, ref nint material);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUFaceGetInnerLoops_delegate
            (nint face, nint len, nint[] loops, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUFaceGetNormal_delegate(nint face, ref SUVector normal);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUFaceGetNumInnerLoops_delegate(nint face, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUFaceGetOuterLoop_delegate(nint face, ref nint loop);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUFaceGetUVHelper_delegate(nint face, bool front, bool back, nint texture_writer, ref nint uv_helper);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate nint SUFaceToDrawingElement_delegate(nint face);

        /// <summary>
        /// outer_loop is passed by reference, and added_face_index receives the new face's index,
        /// which CreateFace then passes to the material setters.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUGeometryInputAddFace_delegate(nint geom_input, ref nint outer_loop, ref nint added_face_index);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUGeometryInputAddVertex_delegate(nint geom_input, ref SUPointskp point);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUGeometryInputCreate_delegate(ref nint geom_input);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUGeometryInputFaceSetBackMaterial_delegate
            (nint geom_input, nint face_index, ref SUMaterialInput material_input);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUGeometryInputFaceSetFrontMaterial_delegate
            (nint geom_input, nint face_index, ref SUMaterialInput material_input);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUGeometryInputFaceSetLayer_delegate(nint geom_input, nint face_index, nint layer);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUGeometryInputRelease_delegate(ref nint geom_input);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUGroupGetEntities_delegate(nint group, ref nint entities);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUGroupGetTransform_delegate(nint group, double[] transform);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate nint SUGroupToDrawingElement_delegate(nint group);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUImageGetDimensions_delegate(nint image, ref double width, ref double height);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUImageGetFileName_delegate(nint image, ref nint file_name);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUImageGetName_delegate(nint image, ref nint name);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUImageGetTransform_delegate(nint image, double[] transform);

        /// <summary>
        /// Unlike the other getters, these use out parameters, so the marshaller does not pass
        /// initial values in.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUImageRepGetDataSize_delegate(nint image, out nint data_size, out nint bits_per_pixel);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUImageRepGetData_delegate(nint image, nint data_size, byte[] pixel_data);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUImageRepGetPixelDimensions_delegate(nint image, out nint width, out nint height);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate nint SUImageToDrawingElement_delegate(nint image);

        /// <summary>
        /// Takes no arguments and returns nothing, as does SUTerminate.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void SUInitialize_delegate();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULayerCreate_delegate(ref nint layer);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULayerGetMaterial_delegate(nint layer, ref nint material);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULayerGetName_delegate(nint layer, ref nint name);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULayerGetVisibility_delegate(nint layer, ref bool visible);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULayerSetName_delegate(nint layer, byte[] name);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULayerSetVisibility_delegate(nint layer, bool visible);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULengthFormatterCreate_delegate(ref nint formatter);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULengthFormatterGetFormat_delegate(nint formatter, ref SULengthFormatType format);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULengthFormatterGetUnits_delegate(nint formatter, ref SULengthUnitType units);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULengthFormatterRelease_delegate(ref nint formatter);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULengthFormatterSetFormat_delegate(nint formatter, SULengthFormatType format);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULengthFormatterSetUnits_delegate(nint formatter, SULengthUnitType units);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULoopGetEdges_delegate(nint loop, nint len, nint[] edges, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULoopGetNumVertices_delegate(nint loop, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULoopGetVertices_delegate(nint loop, nint len, nint[] vertices, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULoopInputAddVertexIndex_delegate(nint loop_input, nint vertex_index);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULoopInputCreate_delegate(ref nint loop_input);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SULoopInputEdgeSetHidden_delegate(nint loop_input, nint edge_index, bool hidden);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUMaterialCreate_delegate(ref nint material);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUMaterialGetColor_delegate(nint material, ref SUColor color);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUMaterialGetName_delegate(nint material, ref nint name);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUMaterialGetOpacity_delegate(nint material, ref double alpha);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUMaterialGetTexture_delegate(nint material, ref nint texture);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUMaterialGetType_delegate(nint material, ref SUMaterialType type);

       

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUMaterialRelease_delegate(ref nint material);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUMaterialSetColor_delegate(nint material, ref SUColor color);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUMaterialSetName_delegate(nint material, byte[] name);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUMaterialSetTexture_delegate(nint material, nint texture);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUMeshHelperCreate_delegate(ref nint mesh_ref, nint face_ref);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUMeshHelperGetNumTriangles_delegate(nint mesh_ref, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUMeshHelperGetNumVertices_delegate(nint mesh_ref, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUMeshHelperGetVertexIndices_delegate(nint mesh_ref, nint len, nint[] indices, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUMeshHelperGetVertices_delegate(nint mesh_ref, nint len, double[] vertices, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUMeshHelperRelease_delegate(ref nint mesh_ref);

        /// <summary>
        /// ref nint lets a single definition handle be passed as a one-element array.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelAddComponentDefinitions_delegate(nint model, nint len, ref nint components);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelAddLayers_delegate(nint model, nint len, nint[] layers);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelAddMaterials_delegate(nint model, nint len, nint[] materials);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelCreateFromFile_delegate(ref nint model, byte[] file_path);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelCreate_delegate(ref nint model);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelGetCamera_delegate(nint model, ref nint camera);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelGetComponentDefinitions_delegate(nint model, nint len, nint[] components, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelGetEntities_delegate(nint model, ref nint entities);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelGetLayers_delegate(nint model, nint len, nint[] layers, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelGetLengthFormatter_delegate(nint model, ref nint formatter);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelGetMaterials_delegate(nint model, nint len, nint[] materials, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelGetNumComponentDefinitions_delegate(nint model, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelGetNumLayers_delegate(nint model, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelGetNumMaterials_delegate(nint model, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelGetNumScenes_delegate(nint model, ref nint num_scenes);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelGetScenes_delegate(nint model, nint len, nint[] scenes, ref nint count);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelGetUnits_delegate(nint model, ref SUModelUnits units);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelGetVersion_delegate(nint model, ref int major, ref int minor, ref int build);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelRelease_delegate(ref nint model);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUModelSaveToFileWithVersion_delegate(nint model, byte[] file_path, SUModelVersion version);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUSceneGetCamera_delegate(nint scene, ref nint camera);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUSceneGetName_delegate(nint scene, ref nint name);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUStringCreate_delegate(ref nint out_string_ref);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUStringGetUTF16Length_delegate(nint string_ref, ref nint out_length);

        /// <summary>
        /// ArraySubType U2 sends each char as an unsigned two-byte unit.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUStringGetUTF16_delegate(nint string_ref, nint char_array_length, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U2, SizeParamIndex = 1), In] char[] out_char_array, ref nint out_number_of_chars_copied);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUStringGetUTF8Length_delegate(nint string_ref, ref nint out_length);

        /// <summary>
        /// byte is blittable, so the array is pinned and passed directly. The characters the SDK
        /// writes therefore land in the caller's buffer despite the In attribute, which GetSUString
        /// relies on.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUStringGetUTF8_delegate(nint string_ref, nint char_array_length, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 1), In] byte[] out_char_array, ref nint out_number_of_chars_copied);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUStringRelease_delegate(ref nint string_ref);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void SUTerminate_delegate();

        /// <summary>
        /// pixel_data is a raw pointer rather than an array, so CreateTexture passes the locked
        /// bitmap's Scan0 directly. Width and height are given in pixels.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUTextureCreateFromImageData_delegate(ref nint texture, nint width, nint height, nint bits_per_pixel, nint pixel_data);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUTextureGetDimensions_delegate(nint texture, ref nint width, ref nint height, ref double s_scale, ref double t_scale);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUTextureGetImageDataSize_delegate(nint texture, ref nint data_size, ref nint bits_per_pixel);

        /// <summary>
        /// Also takes a raw pointer, so the caller must supply unmanaged memory of at least
        /// data_size bytes, the size that SUTextureGetImageDataSize reports.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUTextureGetImageData_delegate(nint texture, nint data_size, nint pixel_data);

        /// <summary>
        /// point is passed by reference even though it is an input; SUUVHelperGetFrontBackUV builds
        /// it from a VectorDraw point.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUUVHelperGetBackUVQ_delegate(nint uvhelper, ref SUPointskp point, ref SUUVQ uvq);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUUVHelperGetFrontUVQ_delegate
            (nint uvhelper, ref SUPointskp point, ref SUUVQ uvq);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUUVHelperRelease_delegate(ref nint uvhelper);

        /// <summary>
        /// Fills an SUPoint3D, whose read-only properties give the position after the call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate SUResult SUVertexGetPosition_delegate(nint vertex, ref SUPoint3D position);

    }
}
