/*
 * Bridges a drawing document to external converters for DWG, DXF, DGN, DWF, Collada, STEP, PDF,
 * print styles, OLE images, tolerances, SAT data and MText/RTF text, and reads or writes OBJ, SAT,
 * STL and SKP files itself. Most public methods lock the document and then try three back ends in
 * turn. The first is the Unix native library wrapped by documentConverter, used when UseMono is
 * true. The second is a managed ManagexFiles object that vdXFiles.module loads by reflection. The
 * last is named exports of the native module returned by GetNewPDFModule. The shared lockThreadObj
 * serializes module loading and most converter calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using VectorDraw.WinMessages;
using VectorDraw.Render;
using VectorDraw.Serialize;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Geometry;
using VectorDraw.Generics;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using RenderFormats.PrimitiveRender3d;
using System.Drawing.Imaging;
using VectorDraw.Professional.Serialize;
using VectorDraw.Professional.Utilities;
using Microsoft.Win32;
using Serialize = VectorDraw.Serialize;

namespace vdxFcnv
{
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static partial class ConversionUtilities
    {
        /// <summary>
        /// Signature of the "loaded" export. LoadLib counts the Unix library as ready only when
        /// this returns 1.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int loadedDelegate();


        /// <summary>
        /// Returns a native buffer of proxy records built from SAT text and writes its length to
        /// dataSize. Callers copy dataSize bytes out and then release the pointer with
        /// lnx_FreeMemory.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate IntPtr lnx_ACISDataToProxyDelegate(byte[] satData, int length, ref int dataSize);
        /// <summary>
        /// The text goes as an ANSI string. Insertion point, normal and direction are passed as
        /// three doubles each, and both colors as vdColor.ToInt32 values. The result buffer and its
        /// length come back as in the SAT call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate IntPtr lnx_ToleranceDataToProxyDelegate(
            [MarshalAs(UnmanagedType.LPStr)] string text,
            double px, double py, double pz,
            double vx, double vy, double vz,
            double dx, double dy, double dz,
            int TextColor,
            double TextHeight,
            double ScaleFactor,
            int DimLineColor,
            ref int dataSize
        );
        /// <summary>
        /// Takes an unmanaged copy of OLE data and returns a type code that OleBytesToImageBytes
        /// reads. 0 means imagedata holds image bytes that are used as they are; 1 means it holds a
        /// metafile that is drawn onto a bitmap. Width and height are passed by reference.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int lnx_OleBytesToImageBytesDelegate(IntPtr bytes, int nbytes,
            ref double width, ref double height,
            ref IntPtr imagedata, ref int datasize);
        /// <summary>
        /// Builds OLE data from raw image bytes plus the image's insertion point, width and height.
        /// The buffer comes back through imagedata and its byte count through datasize.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int lnx_OleBytesFromImageBytesDelegate(
            IntPtr bytes,int nbytes,
            double x1, double y1, double z1,
            double width, double height,
            ref IntPtr imagedata, ref int datasize);
        /// <summary>
        /// Releases a buffer returned by the other Unix exports. Callers here invoke it after
        /// copying the data into a managed array.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void lnx_FreeMemoryDelegate(IntPtr data);
        /// <summary>
        /// Returns a pointer to dataSize bytes, which MtextContentsToRtf decodes as UTF-8.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate IntPtr lnx_MtextContentsToRtfDelegate(
            string text, ref int dataSize);
        /// <summary>
        /// Same buffer rules as the MText-to-RTF call, in the opposite direction.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate IntPtr lnx_RtfToMtextContentsDelegate(
            string text, ref int dataSize);  
        /// <summary>
        /// Converts the source file into dest. The two IntPtr callbacks come from
        /// documentConverter_events, progress first and then file lookup. pageindex is -1 for
        /// non-PDF conversions, and callers treat a return of 0 as success.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int lnx_convertDelegate(
            [MarshalAs(UnmanagedType.LPStr)] string source, [MarshalAs(UnmanagedType.LPStr)] string dest, [MarshalAs(UnmanagedType.LPStr)] string version, IntPtr ProgressFuncPtr, IntPtr findfiledelegate, int pageindex
            );
        /// <summary>
        /// Returns the thumbnail's byte count and writes the buffer pointer into bytes.
        /// getThumbnailImage copies that many bytes and then frees the buffer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int lnx_GetThumbnailImageDelegate(
            [MarshalAs(UnmanagedType.LPStr)] string filename, ref IntPtr bytes
        );

        /// <summary>
        /// Writes the page size into width and height. Callers accept the values only when the
        /// return is 0.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int lnx_PDF_GetPageSizeByIndexDelegate(
            [MarshalAs(UnmanagedType.LPStr)] string pdffilename, int index,
            ref double width, ref double height
            );
        /// <summary>
        /// Returns the page count of the named PDF, which PDFGetPageCount passes through unchanged.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int lnx_PDF_GetPageCountDelegate(
            [MarshalAs(UnmanagedType.LPStr)] string pdffilename);
        /// <summary>
        /// Renders into memory the caller owns: first_scan is Scan0 of a locked 24-bit bitmap and
        /// stride is its row pitch in bytes. A return of 0 means the page was drawn.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int lnx_PDF_RenderPageToBitmapDelegate(
           [MarshalAs(UnmanagedType.LPStr)] string pdffilename,
            int pageid,
            int width,
            int height,
            IntPtr first_scan,
            int stride
            );
        /// <summary>
        /// Holds the Unix native library: its module handle, the delegates bound to its exports,
        /// the load routine, and the helpers used by the Unix branches of the outer methods.
        /// Exports are resolved once under the outer lock, and the outer class then shares the
        /// delegates.
        /// </summary>
        private static class documentConverter
        {
            /// <summary>
            /// Initialized with the class, so reading IsMonoSimulation here makes the first use of
            /// documentConverter try to load the Unix library.
            /// </summary>
            public static bool StartUp = IsMonoSimulation;
            /// <summary>
            /// Starts from whether the runtime is Mono. The setter can force the Unix route on, or
            /// off, on other systems.
            /// </summary>
            private static bool mIsMonoSimulation = Kernel32.IsMonoVM;
            internal static bool IsMonoSimulation
            {
                // Evaluated on every read. It is true only when running on Unix, or with the
                // simulation flag set, and LoadLib reports the library usable; any exception reads
                // as false.
                get
                {   try
                    {
                        return (Kernel32.IsUnix || mIsMonoSimulation) && LoadLib();
                    }
                    catch { return false; }
                }
                // Changes only the flag. A library already loaded stays loaded, and lnxptr is not
                // reset.
                set
                {
                    mIsMonoSimulation = value;
                }
            }
            /// <summary>
            /// The outer methods read this to decide whether to take the Unix route. It goes
            /// through IsMonoSimulation, so each read calls LoadLib again.
            /// </summary>
            public static bool UseMono
            {
                get { return IsMonoSimulation; }
            }
            /// <summary>
            /// Three states: IntPtr.Zero before any attempt, ConversionUtilities.errormoduleptr
            /// after a failed load, otherwise the loaded module handle.
            /// </summary>
            private static IntPtr lnxptr = IntPtr.Zero;

            private static loadedDelegate loaded;
            private static lnx_convertDelegate lnx_convert;
            /// <summary>
            /// Internal so the outer class can call these directly once UseMono has returned true.
            /// </summary>
            internal static lnx_ACISDataToProxyDelegate lnx_ACISDataToProxy;
            internal static lnx_ToleranceDataToProxyDelegate lnx_ToleranceDataToProxy;
            internal static lnx_OleBytesToImageBytesDelegate lnx_OleBytesToImageBytes;
            internal static lnx_OleBytesFromImageBytesDelegate lnx_OleBytesFromImageBytes;
            internal static lnx_FreeMemoryDelegate lnx_FreeMemory;
            internal static lnx_MtextContentsToRtfDelegate lnx_MtextContentsToRtf;
            internal static lnx_RtfToMtextContentsDelegate lnx_RtfToMtextContents;
            internal static lnx_GetThumbnailImageDelegate lnx_GetThumbnailImage;
            internal static lnx_PDF_GetPageSizeByIndexDelegate lnx_PDF_GetPageSizeByIndex;
            internal static lnx_PDF_GetPageCountDelegate lnx_PDF_GetPageCount;
            internal static lnx_PDF_RenderPageToBitmapDelegate lnx_PDF_RenderPageToBitmap;

            /// <summary>
            /// Callback the native converter uses to ask for a file path; the returned string is
            /// marshalled back as ANSI.
            /// </summary>
            [return: MarshalAs(UnmanagedType.LPStr)]
            private delegate string FindFileHandler([MarshalAs(UnmanagedType.LPStr)] string file);
            /// <summary>
            /// Callback through which the native converter reports a percentage and a job
            /// description.
            /// </summary>
            private delegate void RaiseProgressHandler(int percent, [MarshalAs(UnmanagedType.LPStr)] string jobDescription);

            /// <summary>
            /// Loads the Unix library once and binds its exports. Later calls only re-run the
            /// loaded probe, or return false for a recorded failure. It runs under the outer lock
            /// so that concurrent first uses do not both load the module.
            /// </summary>
            private static bool LoadLib()
            {
                lock (ConversionUtilities.lockThreadObj)
                {
                    if (lnxptr == IntPtr.Zero)
                    {
                        // A zero handle from the loader counts as a failed load.
                        lnxptr = Serialize.Activator.DynamicLoadModule("xFiles_Lnx", null);
                        if (lnxptr == IntPtr.Zero)
                        {
                            // Storing the sentinel makes every later call return false in the
                            // errormoduleptr branch without trying the load again.
                            lnxptr = ConversionUtilities.errormoduleptr;
                            return false;
                        }
                        // GetDelegateForFunctionPointer throws when GetProcAddress returns zero. A
                        // missing export therefore jumps to the empty catch, leaving foundall
                        // false and every later delegate null.
                        bool foundall = false;
                        try
                        {
                            loaded = (loadedDelegate)Marshal.GetDelegateForFunctionPointer(
                    Kernel32.GetProcAddress(lnxptr, "loaded"), typeof(loadedDelegate));
                            lnx_convert = (lnx_convertDelegate)Marshal.GetDelegateForFunctionPointer(
                    Kernel32.GetProcAddress(lnxptr, "Convert"), typeof(lnx_convertDelegate));
                            lnx_ACISDataToProxy = (lnx_ACISDataToProxyDelegate)Marshal.GetDelegateForFunctionPointer(
                            Kernel32.GetProcAddress(lnxptr, "ACISDataToProxy"), typeof(lnx_ACISDataToProxyDelegate));
                            lnx_ToleranceDataToProxy = (lnx_ToleranceDataToProxyDelegate)Marshal.GetDelegateForFunctionPointer(
                            Kernel32.GetProcAddress(lnxptr, "ToleranceDataToProxy"), typeof(lnx_ToleranceDataToProxyDelegate));
                            lnx_OleBytesToImageBytes = (lnx_OleBytesToImageBytesDelegate)Marshal.GetDelegateForFunctionPointer(
                            Kernel32.GetProcAddress(lnxptr, "OleBytesToImageBytes"), typeof(lnx_OleBytesToImageBytesDelegate));
                            lnx_OleBytesFromImageBytes = (lnx_OleBytesFromImageBytesDelegate)Marshal.GetDelegateForFunctionPointer(
                            Kernel32.GetProcAddress(lnxptr, "OleBytesFromImageBytes"), typeof(lnx_OleBytesFromImageBytesDelegate));
                            lnx_FreeMemory = (lnx_FreeMemoryDelegate)Marshal.GetDelegateForFunctionPointer(
                            Kernel32.GetProcAddress(lnxptr, "FreeMemory"), typeof(lnx_FreeMemoryDelegate));
                            lnx_GetThumbnailImage = (lnx_GetThumbnailImageDelegate)Marshal.GetDelegateForFunctionPointer(
                            Kernel32.GetProcAddress(lnxptr, "GetThumbnailImage"), typeof(lnx_GetThumbnailImageDelegate));
                            lnx_PDF_GetPageSizeByIndex = (lnx_PDF_GetPageSizeByIndexDelegate)Marshal.GetDelegateForFunctionPointer(
                            Kernel32.GetProcAddress(lnxptr, "PDF_GetPageSizeByIndex"), typeof(lnx_PDF_GetPageSizeByIndexDelegate));
                            lnx_PDF_GetPageCount = (lnx_PDF_GetPageCountDelegate)Marshal.GetDelegateForFunctionPointer(
                            Kernel32.GetProcAddress(lnxptr, "PDF_GetPageCount"), typeof(lnx_PDF_GetPageCountDelegate));
                            lnx_PDF_RenderPageToBitmap = (lnx_PDF_RenderPageToBitmapDelegate)Marshal.GetDelegateForFunctionPointer(
                            Kernel32.GetProcAddress(lnxptr, "PDF_RenderPageToBitmap"), typeof(lnx_PDF_RenderPageToBitmapDelegate));

                            lnx_MtextContentsToRtf = (lnx_MtextContentsToRtfDelegate)Marshal.GetDelegateForFunctionPointer(
                            Kernel32.GetProcAddress(lnxptr, "MtextContentsToRtf"), typeof(lnx_MtextContentsToRtfDelegate));
                            lnx_RtfToMtextContents = (lnx_RtfToMtextContentsDelegate)Marshal.GetDelegateForFunctionPointer(
                            Kernel32.GetProcAddress(lnxptr, "RtfToMtextContents"), typeof(lnx_RtfToMtextContentsDelegate));

                            // Becomes true only when every export above bound without throwing and
                            // the library's own probe returns 1.
                            foundall = loaded() == 1;
                        }
                        catch { }

                        // The first attempt succeeds only if the probe passed and all thirteen
                        // delegates are bound. lnxptr keeps the handle after this attempt, so
                        // later calls go to the final else, which checks only the probe.
                        return foundall &&
                            loaded != null &&
                            lnx_convert != null &&
                            lnx_ACISDataToProxy != null &&
                            lnx_ToleranceDataToProxy != null &&
                            lnx_OleBytesToImageBytes != null &&
                            lnx_OleBytesFromImageBytes != null &&
                            lnx_FreeMemory != null &&
                            lnx_GetThumbnailImage != null &&
                            lnx_PDF_GetPageSizeByIndex != null &&
                            lnx_PDF_GetPageCount != null &&
                            lnx_PDF_RenderPageToBitmap != null &&
                            lnx_MtextContentsToRtf != null &&
                            lnx_RtfToMtextContents != null;
                    }
                    else if (lnxptr == ConversionUtilities.errormoduleptr)
                    {
                        return false;
                    }
                    else
                        return loaded != null && loaded() == 1;
                }
            }
            /// <summary>
            /// Tidies a document opened from a converter's temporary DXF. Linked images are
            /// embedded and their files deleted, every layout gets a "&lt;name&gt;.pdf" printer
            /// with a fresh MARGINS value, and layouts without entities are marked deleted. Undo
            /// recording is paused for the whole pass and resumed at the end.
            /// </summary>
            internal static void ClearDocument(vdDocument document)
            {
                document.UndoHistory.PushEnable(false);
                foreach (vdImageDef imgDef in document.Images)
                {
                    if (imgDef.IsEmbeded == false)
                    {
                        string imagename = imgDef.FileName;
                        // Embedding first keeps the image bytes in the document before the file
                        // they were read from is removed. A failed delete is ignored.
                        imgDef.EmbedImage();
                        try
                        {
                            if (System.IO.File.Exists(imagename))
                                System.IO.File.Delete(imagename);
                        }
                        catch { }
                    }
                }
                // Example: a model named "Model" gets the printer name "Model.pdf".
                document.Model.Printer.PrinterName = string.Format("{0}.pdf", document.Model.Name);
                document.Model.Printer.margins = new MARGINS();
                foreach (vdLayout layout in document.LayOuts)
                {
                    try
                    {
                        // A layout whose entity count cannot be read is left as it is. The printer
                        // settings below are still applied to it.
                        if (layout.Entities.Count == 0)
                            layout.Deleted = true;
                    }
                    catch
                    {
                    }
                    layout.Printer.PrinterName = string.Format("{0}.pdf", layout.Name);
                    layout.Printer.margins = new MARGINS();
                }
                document.UndoHistory.PopEnable();
            }
            /// <summary>
            /// Produces a unique path in the temp folder with the given extension, without creating
            /// the file. Example: GetTempFileName creates "…\Temp\tmp4A2.tmp", which is deleted,
            /// and the result is "…\Temp\tmp4A2.dxf". The lock serializes callers in this process
            /// between the create and the delete.
            /// </summary>
            internal static string getTempFileName(string extension)
            {
                lock (ConversionUtilities.lockThreadObj)
                {
                    string tmpdir = System.IO.Path.GetTempFileName();
                    System.IO.File.Delete(tmpdir);
                    tmpdir = System.IO.Path.GetTempPath() + vdGlobals.GetFileNameWithoutExtension(tmpdir);
                    tmpdir += extension;
                    return tmpdir;
                }
            }
            /// <summary>
            /// Binds one document to the two native callbacks of lnx_convert. The constructor
            /// creates the delegates and their function pointers. The delegates sit in readonly
            /// fields so that convert can keep them reachable until the native call returns.
            /// </summary>
            private class documentConverter_events
            {
                public IntPtr fptr;
                public IntPtr fptr2;
                public readonly Delegate d1;
                public readonly Delegate d2;
                VectorDraw.Professional.vdObjects.vdDocument document;
                public documentConverter_events(vdDocument doc)
                {
                    document = doc;
                    d1 = Delegate.CreateDelegate(typeof(RaiseProgressHandler), this, "RaiseProgress");
                    d2 = Delegate.CreateDelegate(typeof(FindFileHandler), this, "FindFileEx");
                    fptr = Marshal.GetFunctionPointerForDelegate(d1);
                    fptr2 = Marshal.GetFunctionPointerForDelegate(d2);
                }
                /// <summary>
                /// Drops the document and the pointers so later callbacks return early. The
                /// delegate objects themselves are left in place.
                /// </summary>
                public void Free()
                {
                    document = null;
                    fptr = IntPtr.Zero;
                    fptr2 = IntPtr.Zero;
                }
                /// <summary>
                /// Progress goes to the top-most document. It is ignored once the document has been
                /// freed here or disposed.
                /// </summary>
                public void RaiseProgress(int percent, [MarshalAs(UnmanagedType.LPStr)] string jobDescription)
                {
                    if (document == null || document.IsDisposed)
                        return;
                    document.TopMostDocumet.RaiseProgressEx(percent, jobDescription);
                }
                /// <summary>
                /// Answers the native converter's file lookups. A name starting with '*' is a
                /// property request: only "PDFIMPORT_DPIForImagePattern", in any case, is answered,
                /// with that entry of this document's FileProperties.XProperties as text. For
                /// example, "*PDFIMPORT_DPIForImagePattern" returns the stored value. Other names
                /// go to FindFile on the top-most document, and anything unresolved yields an empty
                /// string.
                /// </summary>
                [return: MarshalAs(UnmanagedType.LPStr)]
                public string FindFileEx([MarshalAs(UnmanagedType.LPStr)] string filename)
                {
                    string found = string.Empty;
                    if (document == null || document.IsDisposed)
                        return found;
                    vdDocument doc = document.TopMostDocumet;
                    bool res = false;

                    if (filename.StartsWith("*", StringComparison.InvariantCultureIgnoreCase))
                    {
                        string key = filename.Substring(1);

                        if (string.Compare(key, "PDFIMPORT_DPIForImagePattern", true) == 0 && document.FileProperties.XProperties[key] != null)
                        {
                            found = document.FileProperties.XProperties[key].ToString();
                            res = true;
                        }
                    }
                    else
                    {
                        res = doc.FindFile(filename, out found);
                    }

                    return (res == true) ? found : string.Empty;
                }
            }

            /// <summary>
            /// Runs one Unix conversion under the outer lock and returns the native result. If the
            /// call throws, the error is raised on the document unless it is already disposed, and
            /// -1 is returned.
            /// </summary>
            internal static int convert(vdDocument document, string infile, string outfile, string outver,int pageindex)
            {
                int retcase = -1;
                lock (ConversionUtilities.lockThreadObj)
                {
                    ConversionUtilities.documentConverter.documentConverter_events evs = new documentConverter_events(document);
                    try
                    {
                        retcase = lnx_convert(infile, outfile, outver, evs.fptr, evs.fptr2,pageindex);
                        // The native side holds only raw function pointers, so KeepAlive after the
                        // call keeps both delegates alive for the whole call.
                        GC.KeepAlive(evs.d1);
                        GC.KeepAlive(evs.d2);
                    }
                    catch (Exception ex)
                    {
                        if (!document.IsDisposed)
                            document.RaiseGenericError("vdDocument.Open", ex.Message);
                        return -1;
                    }
                    // Reached only after a call that returned. It stops any late callback from
                    // touching the document.
                    evs.Free();
                }
                return retcase;
            }
        }

        /// <summary>
        /// Reading this may load the Unix library, because it goes through
        /// documentConverter.IsMonoSimulation.
        /// </summary>
        public static bool IsMonoSimulation
        {
            get { return ConversionUtilities.documentConverter.IsMonoSimulation; }
            set { ConversionUtilities.documentConverter.IsMonoSimulation = value; }
        }
        /// <summary>
        /// When false, vdXFiles.module returns null and the methods fall through to the native
        /// module. Writing takes the shared lock; reading does not.
        /// </summary>
        public static bool ManagedXFiles
        {
            get { return mManagedXFiles; }
            set
            {
                lock (lockThreadObj)
                {
                    mManagedXFiles = value;
                }
            }
        }
        /// <summary>
        /// Creates at most one ManagexFiles object by reflection and caches it for the process.
        /// Success or failure is decided by the first call made while ManagedXFiles is true.
        /// </summary>
        private static class vdXFiles
        {
            /// <summary>
            /// A static field holds this object until the type is torn down. Its finalizer then
            /// calls UnInit on the cached converter.
            /// </summary>
            private static dump mdump = new vdXFiles.dump();
            /// <summary>
            /// A lock separate from the outer lockThreadObj. It guards only the one-time creation
            /// below.
            /// </summary>
            private static object lockThreadObj = new object();
            private static ManagexFiles mxfiles = null;
            private static bool calculated = false;
            /// <summary>
            /// Returns the cached converter. It returns null when ManagedXFiles is off, when the
            /// system is Windows 7 or older, or when loading failed. doc is used only to report
            /// errors and may be null.
            /// </summary>
            public static ManagexFiles module(vdDocument doc)
            {
                lock (lockThreadObj)
                {
                    // Returns before calculated is set, so turning ManagedXFiles on later still
                    // allows the one load attempt.
                    if (!ManagedXFiles)
                        return null;
                    if (calculated == false)
                    {
                        // Marked before the attempt, so a failed load is not retried and every
                        // later call returns the cached null.
                        calculated = true;
                        if (MessageManager.GetOperatingSystem() > VectorDraw.WinMessages.OperatingSystem.Win7)
                        {
                            try
                            {
                                // Search order: a type of that name already loaded, then the
                                // library's assembly cache, then a file "vdxFilesx64.dll" or
                                // "vdxFilesx86.dll" chosen by pointer size. The file is looked for
                                // by name first, then in a "VDF_x64" or "VDF_x86" subfolder.
                                string assmemplyname = "VectorDraw.xFiles.Methods";
                                string filename = "vdxFiles" + (IntPtr.Size == 8 ? "x64" : "x86") + ".dll";
                                Assembly asm = null;
                                Type type = Type.GetType(assmemplyname);
                                if (type == null)
                                {
                                    if (Serialize.Activator.GetAssemply(assmemplyname, out asm) == false)
                                    {
                                        string strFilename = Serialize.Activator.FindFile(filename);
                                        if (System.IO.File.Exists(strFilename) == false)
                                            strFilename = Serialize.Activator.FindFile(((IntPtr.Size == 4 ? "\\VDF_x86\\" : "\\VDF_x64\\") + filename));

                                        if (System.IO.File.Exists(strFilename))
                                        {
                                            try
                                            {
                                                // A loaded assembly is added to the assembly cache
                                                // so later lookups by name find it.
                                                asm = Assembly.LoadFrom(strFilename);
                                            }
                                            catch (Exception ex)
                                            {
                                                // The error text includes the platform, the process
                                                // bitness (IntPtr.Size * 8, e.g. 64) and the
                                                // System.Drawing assembly version.
                                                if (doc != null)
                                                    doc.RaiseGenericError("Error invoking ManagexFiles", string.Format("Application enviroment os={0}, {1}bit, <.net>{2} \r\n{3}",
                                                 System.Environment.OSVersion.Platform, IntPtr.Size * 8, typeof(System.Drawing.Image).Assembly.GetName().Version.ToString(), ex.Message));

                                            }
                                            if (asm != null)
                                                Serialize.Activator.AddAssemply(assmemplyname, asm);
                                            else if (doc != null)
                                                doc.RaiseGenericError("Error invoking ManagexFiles ", "Assemply not loaded " + strFilename);
                                        }
                                    }
                                    if (asm != null)
                                        type = asm.GetType(assmemplyname);
                                }
                                // The type needs a public parameterless constructor. If the
                                // instance does not implement ManagexFiles, the "as" cast leaves
                                // mxfiles null and no error is raised.
                                ConstructorInfo constructor = null;
                                if (type != null)
                                    constructor = type.GetConstructor(Serialize.Activator.EmptyTypes);
                                else if (doc != null)
                                    doc.RaiseGenericError("Error invoking ManagexFiles ", "Assemply not Initialized ");
                                if (constructor != null)
                                    mxfiles = constructor.Invoke(null) as ManagexFiles;
                                else if (doc != null)
                                    doc.RaiseGenericError("Error invoking ManagexFiles ", "Methods not invoked ");
                            }

                            catch (Exception ex)
                            {
                                if (doc != null)
                                    doc.RaiseGenericError("Error invoking ManagexFiles ", ex.Message);
                            }

                            // Writes a confirmation to the document's prompt and then calls
                            // Prompt(null).
                            if (mxfiles != null && doc != null)
                            {
                                doc.Prompt("\r\nManaged Xfiles Successfully loaded");
                                doc.Prompt(null);
                            }
                        }
                    }
                    return mxfiles;
                }
            }


            /// <summary>
            /// Exists only for its finalizer, which ends the managed converter when this object is
            /// collected.
            /// </summary>
            private class dump
            {
                public dump()
                {
                }
                /// <summary>
                /// Errors from UnInit are ignored, and the cached reference is cleared either way.
                /// </summary>
                ~dump()
                {
                    try
                    {
                        if (mxfiles != null)
                            mxfiles.UnInit();
                    }
                    catch
                    {
                    }
                    mxfiles = null;
                }
            }
        }
        /// <summary>
        /// DWG-family work and PDF work use the same native module, so both names return one cached
        /// handle.
        /// </summary>
        private static IntPtr GetNewDwgModule()
        {
            return ConversionUtilities.GetNewPDFModule();
        }
        /// <summary>
        /// Serializes module loading, the Unix library calls and most converter calls. Many methods
        /// take it while already holding the document lock, so the order is document first, then
        /// this lock.
        /// </summary>
        private static object lockThreadObj = new object();
        /// <summary>
        /// Sentinel stored in module-handle fields after a failed load. It is compared by value so
        /// further attempts are skipped.
        /// </summary>
        private static IntPtr errormoduleptr = new IntPtr(1);
        private static IntPtr PDFModuleNew = IntPtr.Zero;
        /// <summary>
        /// The managed converter is tried by default.
        /// </summary>
        private static bool mManagedXFiles = true;
        /// <summary>
        /// Loads the native converter module once and caches the handle. An 8-byte pointer selects
        /// "xFilesx64.dll", otherwise "xFilesx86.dll". The file is looked up by name, then in a
        /// "VDF_x86" or "VDF_x64" subfolder. A failed load stores the sentinel, so later calls
        /// return IntPtr.Zero at once.
        /// </summary>
        private static IntPtr GetNewPDFModule()
        {
            lock (lockThreadObj)
            {
                if (PDFModuleNew == errormoduleptr)
                    return IntPtr.Zero;
                if (PDFModuleNew != IntPtr.Zero)
                    return PDFModuleNew;

                string xfileName = "xFiles" + (IntPtr.Size == 8 ? "x64" : "x86") + ".dll";

                string filename = Serialize.Activator.FindFile(xfileName);
                if (File.Exists(filename) == false)
                    filename = Serialize.Activator.FindFile(((IntPtr.Size == 4 ? "\\VDF_x86\\" : "\\VDF_x64\\") + xfileName));

                PDFModuleNew = Kernel32.LoadLibrary(filename, null);
                if (PDFModuleNew != IntPtr.Zero)
                    return PDFModuleNew;

                PDFModuleNew = errormoduleptr;
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Checks whether a folder holds a "TD_Root*.dll" whose product name equals, or contains,
        /// one of the names listed below. A null or blank path means the current directory.
        /// Appending a separator before GetDirectoryName returns the folder itself: "C:\lib"
        /// becomes "C:\lib\" and then "C:\lib". Only the top level is searched, and an invalid path
        /// gives false.
        /// </summary>
        private static bool ISFileExist(string path)
        {
            lock (lockThreadObj)
            {
                if (path == null)
                    path = "";
                path = path.Trim();
                if (path == "")
                    path = Environment.CurrentDirectory;
                try
                {
                    path = Path.GetDirectoryName(path + Path.DirectorySeparatorChar);
                }
                catch
                {
                    return false;
                }
                if (Directory.Exists(path) == false)
                    return false;
                foreach (string file in Directory.GetFiles(path, "TD_Root*.dll", SearchOption.TopDirectoryOnly))
                {
                    System.Diagnostics.FileVersionInfo vers = System.Diagnostics.FileVersionInfo.GetVersionInfo(file);
                    if (string.Compare(vers.ProductName, "DWGdirect", true) == 0)
                        return true;
                    if (string.Compare(vers.ProductName, "Teigha™ for .dwg files", true) == 0)
                        return true;
                    if (string.Compare(vers.ProductName, "ODA SDK", true) == 0)
                        return true;

                    if (vers.ProductName.IndexOf("Teigha") > -1)
                        return true;
                    if (vers.ProductName.IndexOf("ODA SDK") > -1)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True when either the managed converter or the native module can be loaded. The Unix
        /// library is not considered here.
        /// </summary>
        public static bool ValidatePDF()
        {
            if (vdXFiles.module(null) != null)
                return true;

            if (GetNewPDFModule() == IntPtr.Zero)
                return false;
            return true;
        }

        /// <summary>
        /// Reads "DrawingConvertAppPath6_4" from the machine hive, then the user hive. When the
        /// value names an existing file, it returns that file's folder with a trailing backslash.
        /// Otherwise it returns the raw user-hive value.
        /// </summary>
        internal static string GetFileConverterPath()
        {
            string path = "";
            path = vdGlobals.getuservalue(Registry.LocalMachine, "DrawingConvertAppPath6_4", "");
            if (path != null && path != "" && System.IO.File.Exists(path))
                return System.IO.Path.GetDirectoryName(path) + "\\";
            path = vdGlobals.getuservalue(Registry.CurrentUser, "DrawingConvertAppPath6_4", "");
            if (path != null && path != "" && System.IO.File.Exists(path))
                return System.IO.Path.GetDirectoryName(path) + "\\";
            return path;
        }

        public static bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Serializes the document into the format named by the extension. It returns the stream
        /// positioned at the start, or null on failure.
        /// </summary>
        public static MemoryStream SaveToMemoryStream(vdDocument document, string filetypeExtension)
        {
            lock (document)
            {
                if (Validate() == false)
                {
                    document.RaiseGenericError("vdDocument.Save", "Unsupported File Format");
                    return null;
                }
                // Unix route: the document is saved to a temp file with the requested extension
                // and copied into memory. The temp file is deleted in finally, even when saving
                // fails.
                if (documentConverter.UseMono)
                {
                    MemoryStream memStream = null;
                    string file = documentConverter.getTempFileName(filetypeExtension);
                    try
                    {
                        if (document.SaveAs(file))
                        {
                            byte[] bbb;
                            int size = 4096;
                            memStream = new MemoryStream();
                            BinaryReader rdr = new BinaryReader(System.IO.File.OpenRead(file));
                            // ReadBytes returns a short block only at the end of the file, which
                            // ends the loop. Example: 10000 bytes are read as 4096, 4096 and 1808.
                            // A file of exactly 8192 bytes takes one extra read that returns zero
                            // bytes.
                            do
                            {
                                bbb = rdr.ReadBytes(size);
                                memStream.Write(bbb, 0, bbb.Length);
                            }
                            while (bbb.Length >= size);
                            // Rewound so the caller reads from the first byte.
                            memStream.Seek(0, SeekOrigin.Begin);
                            rdr.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        document.RaiseGenericError("vdDocument.Save", ex.Message);
                    }
                    finally
                    {
                        if (System.IO.File.Exists(file))
                            System.IO.File.Delete(file);
                    }
                    return memStream;
                }
                ManagexFiles xfiles = vdXFiles.module(document);
                if (xfiles != null)
                {
                    // The managed save runs under the shared lock.
                    lock (ConversionUtilities.lockThreadObj)
                    {
                        return xfiles.SaveToMemory(document, filetypeExtension);
                    }
                }
                IntPtr libptr = IntPtr.Zero;
                libptr = ConversionUtilities.GetNewDwgModule();
                if (libptr == IntPtr.Zero)
                {
                    document.RaiseGenericError("vdDocument.Save", "Missing Libraries");
                    return null;
                }
                // A missing export returns null without raising an error.
                IntPtr exportOLEdataptr = Kernel32.GetProcAddress(libptr, "SaveToMemory");
                if (exportOLEdataptr == IntPtr.Zero)
                {
                    return null;
                }

                SaveToMemoryDelegate delExportOLEdata = (SaveToMemoryDelegate)Marshal.GetDelegateForFunctionPointer(
                        exportOLEdataptr, typeof(SaveToMemoryDelegate));
                try
                {
                    byte[] bytes=null;
                    IntPtr ptr = IntPtr.Zero;
                    // Codes passed to the native call, compared ignoring case: ".dwg" 0, ".dxf" 1,
                    // ".dgn" 2. Any other extension keeps 0.
                    int filetype = 0;
                    if (string.Compare(filetypeExtension, ".dwg", true) == 0)
                        filetype = 0;
                    else if (string.Compare(filetypeExtension, ".dxf", true) == 0)
                        filetype = 1;
                    if (string.Compare(filetypeExtension, ".dgn", true) == 0)
                        filetype = 2;

                    lock (ConversionUtilities.lockThreadObj)
                    {
                        // The export returns a memory handle. It is copied into a byte array and
                        // released with GlobalFree before the stream is built.
                        ptr = delExportOLEdata(document, filetype);
                    }
                    if (ptr == IntPtr.Zero)
                        return null;
                    bytes = VectorDraw.WinMessages.Kernel32.HandleToBytes(ptr);
                    VectorDraw.WinMessages.Kernel32.GlobalFree(ptr);
                    return new MemoryStream(bytes);
                }
                catch (Exception ex)
                {
                    document.RaiseGenericError("vdDocument.Save", ex.Message);
                    return null;
                }
            }
        }
        /// <summary>
        /// Loads a drawing from a stream whose format is given by the extension. The stream is
        /// rewound first.
        /// </summary>
        public static bool LoadFromStream(vdDocument document, Stream stream, string filetypeExtension)
        {
            lock (document)
            {
                stream.Seek(0, SeekOrigin.Begin);
                if (Validate() == false)
                {
                    document.RaiseGenericError("vdDocument.Open", "Unsupported File Format");
                    return false;
                }
                // DGN and PLY take the temp-file route here, as does every format on Unix. The
                // stream is copied to a temp file with that extension, opened with document.Open,
                // and the file is deleted afterwards.
                if (documentConverter.UseMono || string.Compare(filetypeExtension, ".dgn", true) == 0 || string.Compare(filetypeExtension, ".ply", true) == 0)
                {
                    string file = documentConverter.getTempFileName(filetypeExtension);
                    bool retval = false;
                    try
                    {
                        byte[] bytes;
                        int size = 4096;
                        BinaryWriter writer = new BinaryWriter(System.IO.File.OpenWrite(file));
                        BinaryReader rdr = new BinaryReader(stream);
                        do
                        {
                            bytes = rdr.ReadBytes(size);
                            writer.Write(bytes, 0, bytes.Length);
                        }
                        while (bytes.Length >= size);
                        // Closing the writer flushes it before Open reads the file. The reader
                        // over the caller's stream is not closed, so that stream stays open.
                        writer.Close();
                        retval = document.Open(file);
                    }
                    catch (Exception ex)
                    {
                        document.RaiseGenericError("vdDocument.Open", ex.Message);
                    }
                    finally
                    {
                        if (System.IO.File.Exists(file))
                            System.IO.File.Delete(file);
                    }
                    return retval;
                }
                ManagexFiles xfiles = vdXFiles.module(document);
                if (xfiles != null)
                {
                    // Only the DGN load runs under the shared lock.
                    if (filetypeExtension.EndsWith(".dgn", StringComparison.InvariantCultureIgnoreCase))
                    {
                        lock (ConversionUtilities.lockThreadObj)
                        {
                            return xfiles.LoadFromMemory(document, stream, filetypeExtension);
                        }
                    }
                    else
                        return xfiles.LoadFromMemory(document, stream, filetypeExtension);
                }

                IntPtr libptr = IntPtr.Zero;
                libptr = ConversionUtilities.GetNewDwgModule();
                if (libptr == IntPtr.Zero)
                {
                    document.RaiseGenericError("vdDocument.Open", "Missing Libraries");
                    return false;
                }
                IntPtr loadfrommemorydataptr = Kernel32.GetProcAddress(libptr, "LoadFromMemory");
                if (loadfrommemorydataptr == IntPtr.Zero)
                    return false;

                LoadFromMemoryDelegate delExportOLEdata = (LoadFromMemoryDelegate)Marshal.GetDelegateForFunctionPointer(
                        loadfrommemorydataptr, typeof(LoadFromMemoryDelegate));
                try
                {
                    if (stream == null)
                        return false;
                    // The whole stream is read into one array, whose length is the stream length
                    // cast to int.
                    int length = (int)stream.Length;
                    stream.Seek(0, SeekOrigin.Begin);
                    byte[] bytes = new byte[length];
                    stream.Read(bytes, 0, length);
                    int filetype = 0;
                    if (string.Compare(filetypeExtension, ".dwg", true) == 0)
                        filetype = 0;
                    else if (string.Compare(filetypeExtension, ".dxf", true) == 0)
                        filetype = 1;
                    if (string.Compare(filetypeExtension, ".dgn", true) == 0)
                        filetype = 2;

                    // As in the managed branch, only DGN runs under the shared lock.
                    if (filetype == 2)
                    {
                        lock (ConversionUtilities.lockThreadObj)
                        {
                            return delExportOLEdata(document, bytes, length, filetype);
                        }
                    }
                    else
                        return delExportOLEdata(document, bytes, length, filetype);
                }
                catch (Exception ex)
                {
                    document.RaiseGenericError("vdDocument.Open", ex.Message);
                }
                return false;
            }
        }
        /// <summary>
        /// Native loader. The document is passed as a COM interface together with the raw bytes,
        /// their length and the type code.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool LoadFromMemoryDelegate([MarshalAs(UnmanagedType.Interface)] object document, byte[] satData, int length, int filetype);

        /// <summary>
        /// Native saver returning a memory handle, which SaveToMemoryStream copies and then frees.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate System.IntPtr SaveToMemoryDelegate([MarshalAs(UnmanagedType.Interface)] object document, int filetype);
        /// <summary>
        /// Returns the thumbnail bytes stored in a drawing file, or null.
        /// </summary>
        public static ByteArray getThumbnailImage(vdDocument document, string filename)
        {
            lock (document)
            {
                if (Validate() == false)
                {
                    document.RaiseGenericError("vdDocument.Open", "Unsupported File Format");
                    return null;
                }
                ByteArray bytes = null;
                if (documentConverter.UseMono)
                {
                    IntPtr data = IntPtr.Zero;
                    // The return value is the byte count. A zero data pointer means there is no
                    // thumbnail.
                    int retval = documentConverter.lnx_GetThumbnailImage(filename, ref data);
                    if (data != IntPtr.Zero)
                    {
                        byte[] bb = new byte[retval];
                        Marshal.Copy(data, bb, 0, retval);
                        try
                        {
                            // A failure to free is ignored, so the copied bytes are still
                            // returned.
                            documentConverter.lnx_FreeMemory(data);
                        }
                        catch { }
                        return new ByteArray(bb);
                    }
                    return null;
                }
                ManagexFiles xfiles = vdXFiles.module(document);
                if (xfiles != null)
                {
                    return xfiles.GetThumbnailImage(document, filename);
                }

                IntPtr libptr = IntPtr.Zero;
                libptr = ConversionUtilities.GetNewDwgModule();
                if (libptr == IntPtr.Zero)
                {
                    document.RaiseGenericError("vdDocument.Open", "Missing Libraries");
                    return null;
                }
                string funcName = "GetThumbnailImage";
                IntPtr funcPtr = Kernel32.GetProcAddress(libptr, funcName);
                if (funcPtr == IntPtr.Zero)
                {
                    return null;
                }
                GetThumbnailImage _GetThumbnailImage = (GetThumbnailImage)Marshal.GetDelegateForFunctionPointer(
                        funcPtr, typeof(GetThumbnailImage));
                try
                {
                    // The export reports success as a bool and hands the bytes back through the
                    // out parameter.
                    if (_GetThumbnailImage(document, filename, out bytes) == false)
                        return null;
                }
                catch (Exception ex)
                {
                    document.RaiseGenericError("vdDocument.Open", ex.Message);
                    return null;
                }
                return bytes;
            }
        }
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool GetThumbnailImage([MarshalAs(UnmanagedType.Interface)] object document, [MarshalAs(UnmanagedType.BStr)] string filename, out ByteArray bytes);
        /// <summary>
        /// Any exception from the OBJ reader becomes a false result.
        /// </summary>
        public static bool OpenOBJ(vdDocument document, string filename)
        {
            lock (document)
            {
                bool result = false;
                try
                {
                    result = OpenOBJ2(document, filename);
                }
                catch
                { }
                return result;
            }
        }
        /// <summary>
        /// Reads a SAT file as ASCII lines and converts them to proxy records that are then
        /// exploded into model entities. Undo is paused and the action stack frozen before
        /// ClearAll; both are restored before returning, as in OpenSTL.
        /// </summary>
        public static bool OpenSAT(vdDocument document, string fileName)
        {
            lock (document)
            {
                string errMsg = "";
                bool success = false;
                // Undo is turned off and the action stack frozen before ClearAll, so neither the
                // clear nor the added entities are recorded. Both are popped in reverse order
                // after the try.
                document.UndoHistory.PushEnable(false);
                document.FreezeActionsStack.Push(true);
                document.ClearAll();
                try
                {
                    // Each line is stored as ASCII bytes without its line ending.
                    // AcisDataToProxyRecords adds CR LF back when it joins them.
                    System.IO.StreamReader streamReader = new System.IO.StreamReader(fileName);
                    vdArray<byte[]> lines = new vdArray<byte[]>();
                    string line = null;
                    do
                    {
                        line = streamReader.ReadLine();
                        if (line == null)
                            break;
                        lines.AddItem(System.Text.Encoding.ASCII.GetBytes(line));
                    } while (line != null);
                    byte[] proxydata = AcisDataToProxyRecords(lines);
                    // A line entity bound to the document with its default settings is passed to
                    // explodeProxies along with the proxy bytes.
                    vdLine tempLine = new vdLine();
                    tempLine.SetUnRegisterDocument(document);
                    tempLine.setDocumentDefaults();
                    vdEntities mvdEntities = VectorDraw.Professional.vdObjects.ReadProxy.explodeProxies(proxydata, document, tempLine);
                    // Success needs at least one exploded entity. Otherwise an error naming the
                    // file is raised, with an empty message when nothing threw.
                    if (mvdEntities != null && mvdEntities.Count > 0)
                    {
                        success = true;
                        foreach (vdFigure fig in mvdEntities)
                        {
                            document.Model.Entities.AddItem(fig);
                        }
                    }
                }
                catch (Exception e)
                {
                    errMsg = e.Message;
                }
                document.FreezeActionsStack.Pop();
                document.UndoHistory.PopEnable();
                if (!success)
                    document.RaiseGenericError(string.Format("Error Open {0} ", fileName), errMsg);
                return success;
            }
        }


        /// <summary>
        /// Clears the document, reads the STL into it and zooms to extents. An exception clears it
        /// again, so a failed read leaves an empty document with defaults. Undo and the action
        /// stack are suspended around the whole operation.
        /// </summary>
        public static bool OpenSTL(vdDocument document, string filename)
        {

            lock (document)
            {
                bool retval = false;
                document.UndoHistory.PushEnable(false);
                document.FreezeActionsStack.Push(true);
                document.ClearAll();
                vdSTL_Format stl = new vdSTL_Format();
                try
                {
                    retval = stl.Open(filename, document);
                }
                catch
                {
                    document.ClearAll();
                }
                document.EnsureDefaults();
                document.ZoomExtents();
                document.FreezeActionsStack.Pop();
                document.UndoHistory.PopEnable();
                return retval;
            }
        }
        public static bool SaveSTL(vdDocument document, string filename)
        {
            lock (document)
            {
                vdSTL_Format stl = new vdSTL_Format();
                return stl.Save(filename, document);
            }
        }

        /// <summary>
        /// The library check comes before the document is touched, so a missing library leaves the
        /// document as it was. skp.Open returns 0 on success.
        /// </summary>
        public static bool OpenSKP(vdDocument document, string filename)
        {
            lock (document)
            {
                if (!SKUPAPI.API_Load.IsValid())
                {
                    document.RaiseGenericError("vdDocument.Open", "Missing Libraries");
                    return false;
                }

                bool retval = false;
                document.UndoHistory.PushEnable(false);
                document.FreezeActionsStack.Push(true);
                document.ClearAll();
                vdskupOpen skp = new vdskupOpen();
                try
                {
                    retval = skp.Open(filename, document) == 0;
                }
                catch
                {
                    document.ClearAll();
                }
                document.EnsureDefaults();
                document.FreezeActionsStack.Pop();
                document.UndoHistory.PopEnable();
                return retval;
            }
        }
        /// <summary>
        /// The exporter returns 0 on success.
        /// </summary>
        public static bool SaveSKP(vdDocument document, string filename)
        {
            lock (document)
            {
                return skpRender.Export(filename, document) == 0;
            }
        }

        /// <summary>
        /// Sets eleven tolerances in Geometry.Globals to one value. These fields are static, so the
        /// change applies to every document in the process; locking the document does not limit it.
        /// </summary>
        internal static void SetDrawingEQuality(vdDocument document, double equality)
        {
            lock (document)
            {
                VectorDraw.Geometry.Globals.DefaultScaleEquality = equality;
                VectorDraw.Geometry.Globals.DefaultLinearEquality = equality;
                VectorDraw.Geometry.Globals.DefaultPointEquality = equality;
                VectorDraw.Geometry.Globals.DefaultPointOnPlaneEquality = equality;
                VectorDraw.Geometry.Globals.DefaultBulgeEquality = equality;
                VectorDraw.Geometry.Globals.DefaultIntersectEquality = equality;
                VectorDraw.Geometry.Globals.DefaultAngularEquality = equality;
                VectorDraw.Geometry.Globals.DefaultAreaEquality = equality;
                VectorDraw.Geometry.Globals.DefaultTextSizeEquality = equality;
                VectorDraw.Geometry.Globals.Default3DMatrixEquality = equality;
                VectorDraw.Geometry.Globals.Default2DMatrixEquality = equality;
            }
        }

        /// <summary>
        /// Native print-style import. The table is passed as a COM interface and the file name as a
        /// BSTR.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int _ImportPrintStyle([MarshalAs(UnmanagedType.Interface)] object vdpst, [MarshalAs(UnmanagedType.BStr)] string filename);
        /// <summary>
        /// Imports a print-style table from a file. Result codes: 2 when the table, its printer or
        /// its document is missing; 3 when Validate fails; 6 on Unix; 4 when the native module is
        /// missing; 5 when the export is missing or throws. Otherwise the converter's own code is
        /// returned.
        /// </summary>
        public static int ImportPrintStyle(IvdPrintStyleTable vdpst, string filename)
        {
            // The document comes from the table's printer, and its lock guards the import.
            vdDocument document = (vdpst == null || vdpst.Printer == null) ? null : vdpst.Printer.Document;
            int retval = 1;
            if (vdpst == null || vdpst.Printer == null || document == null)
                return 2;
            lock (document)
            {
                if (Validate() == false)
                {
                    document.RaiseGenericError("ImportPrintStyle", "Unsupported File Format");
                    return 3;
                }
                if (documentConverter.UseMono)
                {
                    document.RaiseGenericError("ImportPrintStyle", "Unsupported File Format");
                    return 6;
                }

                ManagexFiles xfiles = vdXFiles.module(document);
                if (xfiles != null)
                {
                    lock (ConversionUtilities.lockThreadObj)
                    {
                        return xfiles.ImportPrintStyle(vdpst as vdPrintStyleTable, filename);
                    }
                }

                IntPtr libptr = IntPtr.Zero;
                libptr = ConversionUtilities.GetNewDwgModule();
                if (libptr == IntPtr.Zero)
                {
                    document.RaiseGenericError("ImportPrintStyle", "Missing Libraries");
                    return 4;
                }
                IntPtr m_ImportPrintStyleptr = Kernel32.GetProcAddress(libptr, "ImportPrintStyle");
                if (m_ImportPrintStyleptr == IntPtr.Zero)
                {
                    return 5;
                }
                _ImportPrintStyle _DocumentToDwg = (_ImportPrintStyle)Marshal.GetDelegateForFunctionPointer(
                        m_ImportPrintStyleptr, typeof(_ImportPrintStyle));
                try
                {
                    retval = _DocumentToDwg(vdpst, filename);
                }
                catch (Exception ex)
                {
                    document.RaiseGenericError("ImportPrintStyle", ex.Message);
                    retval = 5;
                }
                return retval;
            }
        }
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int _ExportPrintStyle([MarshalAs(UnmanagedType.Interface)] object vdpst,[MarshalAs(UnmanagedType.BStr)] string DirectoryName,byte[] ctb,int len,double[] lweights,int nlw);
        /// <summary>
        /// Writes the table as a print-style file in DirectoryName, passing the embedded acad_ctb
        /// resource and a sorted lineweight list. Codes match ImportPrintStyle, plus 1 for an empty
        /// table and 2 for a missing folder. When the native call throws, retval keeps its initial
        /// 1.
        /// </summary>
        public static int ExportPrintStyle(vdPrintStyleTable vdpst, string DirectoryName)
        {
            vdDocument document = (vdpst == null || vdpst.Printer == null) ? null : vdpst.Printer.Document;
            int retval = 1;
            if (vdpst == null || vdpst.Printer == null || document == null)
                return 2;
            lock (document)
            {
                if (Validate() == false)
                {
                    document.RaiseGenericError("ExportPrintStyle", "Unsupported File Format");
                    return 3;
                }
                if (documentConverter.UseMono)
                {
                    document.RaiseGenericError("ExportPrintStyle", "Unsupported File Format");
                    return 6;
                }
                if (vdpst.IsEmpty)
                    return 1;
                if (Directory.Exists(DirectoryName) == false)
                    return 2;


                // Used as a sorted set: keys stay unique and in ascending order.
                SortedDictionary<double, double> lw = new SortedDictionary<double, double>();
                DoubleArray DEFAULT_LW = new DoubleArray(new double[] { 0, 0.05, 0.09, 0.1, 0.13, 0.15, 0.18, 0.2, 0.25, 0.3, 0.35, 0.4, 0.45, 0.5, 0.53, 0.6, 0.65, 0.7, 0.8, 0.9, 1, 1.06, 1.2, 1.4, 1.58, 2, 2.11 });
                // Each non-negative style lineweight joins the defaults. Example: a style weight
                // of 0.33 lands between 0.3 and 0.35, while a style weight of 0.35 stays a single
                // entry.
                for (int i = 0; i < vdpst.Count; i++)
                    if (vdpst[i].LineWeight >= 0)
                        DEFAULT_LW.Add(vdpst[i].LineWeight);
                for (int i = 0; i < DEFAULT_LW.Count; i++)
                {
                    double current = DEFAULT_LW[i];
                    if (lw.ContainsKey(current) == false)
                        lw.Add(current, current);
                }
                // Copies the sorted keys into the array handed to the converter.
                double[] _lw = new double[lw.Count];
                int index = 0;
                foreach (double d in lw.Keys)
                    _lw[index++] = d;
              
                // Embedded resource bytes, passed to the converter together with their length.
                byte[] ctb = vdxFcnv.Resources.ResourcesEx.acad_ctb;
                ManagexFiles xfiles = vdXFiles.module(document);
                if (xfiles != null)
                {
                    lock (ConversionUtilities.lockThreadObj)
                    {
                        return xfiles.ExportPrintStyle(vdpst, DirectoryName, ctb, _lw);
                    }
                }

                IntPtr libptr = IntPtr.Zero;
                libptr = ConversionUtilities.GetNewDwgModule();
                if (libptr == IntPtr.Zero)
                {
                    document.RaiseGenericError("ExportPrintStyle", "Missing Libraries");
                    return 4;
                }
                IntPtr m_ExportPrintStyleptr = Kernel32.GetProcAddress(libptr, "ExportPrintStyle");
                if (m_ExportPrintStyleptr == IntPtr.Zero)
                {
                    return 5;
                }
                _ExportPrintStyle _DocumentToDwg = (_ExportPrintStyle)Marshal.GetDelegateForFunctionPointer(
                        m_ExportPrintStyleptr, typeof(_ExportPrintStyle));
                try
                {
                    retval = _DocumentToDwg(vdpst, DirectoryName, ctb, ctb.Length, _lw, _lw.Length);
                }
                catch (Exception ex)
                {
                    document.RaiseGenericError("ExportPrintStyle", ex.Message);
                }
                return retval;
            }
        }
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool DwgToDocument([MarshalAs(UnmanagedType.Interface)] object document, [MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// Opens DWG and related formats. The first branch is taken on Unix, or for a ".dwg" file
        /// when the top-most document's ImportDWGFlags has NoConversionDWG, and goes through a
        /// temporary DXF. Otherwise the managed converter or the native module reads the file
        /// directly.
        /// </summary>
        public static bool OpenDwg(vdDocument document, string filename)
        {
            lock (document)
            {
                bool retval = false;
                if (Validate() == false)
                {
                    document.RaiseGenericError("vdDocument.Open", "Unsupported File Format");
                    return false;
                }
                if (documentConverter.UseMono || (Serialize.Activator.IsExtensionOf(filename, ".dwg") && (document.TopMostDocumet.FileProperties.ImportDWGFlags & VectorDraw.Professional.vdObjects.vdFileProperties.DWGImportFlags.NoConversionDWG) == VectorDraw.Professional.vdObjects.vdFileProperties.DWGImportFlags.NoConversionDWG))
                {
                    // A DXF needs no conversion and is opened as it is.
                    if (Serialize.Activator.IsExtensionOf(filename, ".dxf"))
                    {
                        try
                        {
                            retval = document.Open(filename);
                        }
                        catch (Exception ex)
                        {
                            document.RaiseGenericError("vdDocument.Open", ex.Message);
                            retval = false;
                        }
                    }
                    else
                    {
                        // Conversion route: the document is reset, the source is converted to a
                        // temp DXF with the PurgeUnusedBlocks import flag applied, and that DXF is
                        // opened.
                        document.New();
                        string tmpdir = documentConverter.getTempFileName(".dxf");
                        string support = document.SupportPath;
                        try
                        {
                            retval = ConvertDwg2Dxf(document, filename, tmpdir, DxfVersion.Default, (document.TopMostDocumet.FileProperties.ImportDWGFlags & VectorDraw.Professional.vdObjects.vdFileProperties.DWGImportFlags.PurgeUnusedBlocks) == VectorDraw.Professional.vdObjects.vdFileProperties.DWGImportFlags.PurgeUnusedBlocks);
                            if (retval)
                            {
                                // The source folder is added to SupportPath while the DXF opens,
                                // so files beside the source can be found. The saved path is put
                                // back after the try.
                                document.SupportPath += ";" + System.IO.Path.GetDirectoryName(filename);
                                retval = document.Open(tmpdir);
                                // Unix-only tidying by source type. DWF keeps its layouts, zoomed
                                // and without printer paper. DAE and STEP switch the model to flat
                                // shading, and STEP also removes every layout after marking empty
                                // ones deleted.
                                if (retval && documentConverter.UseMono && Serialize.Activator.IsExtensionOf(filename, ".dwf"))
                                {
                                    documentConverter.ClearDocument(document);
                                    document.Model.ZoomExtents();
                                    foreach (vdLayout layout in document.LayOuts)
                                    {
                                        layout.ZoomExtents();
                                        layout.DisableShowPrinterPaper = true;
                                    }
                                }
                                else if (retval && documentConverter.UseMono && VectorDraw.Serialize.Activator.IsExtensionOf(filename, ".dae"))
                                {
                                    document.ActiveLayOut = null;
                                    documentConverter.ClearDocument(document);
                                    document.Model.RenderMode = VectorDraw.Render.vdRender.Mode.FlatShadedMode;
                                    document.Model.ZoomExtents();
                                }
                                else if (retval && documentConverter.UseMono)
                                {
                                    if (Serialize.Activator.IsExtensionOf(filename, ".stp") || Serialize.Activator.IsExtensionOf(filename, ".step"))
                                    {
                                        document.ActiveLayOut = null;
                                        foreach (vdLayout layout in document.LayOuts)
                                            try
                                            {
                                                if (layout.Entities.Count == 0)
                                                    layout.Deleted = true;
                                            }
                                            catch
                                            {
                                            }
                                        document.LayOuts.RemoveAll();
                                        documentConverter.ClearDocument(document);
                                        document.Model.RenderMode = VectorDraw.Render.vdRender.Mode.FlatShadedMode;
                                        document.Model.ZoomExtents();
                                    }
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            document.RaiseGenericError("vdDocument.Open", ex.Message);
                            retval = false;
                        }
                        document.SupportPath = support;
                        try
                        {
                            // A deletion error is reported but does not change retval.
                            System.IO.File.Delete(tmpdir);
                        }
                        catch (Exception ex)
                        {
                            document.RaiseGenericError("vdDocument.Open", ex.Message);
                        }
                    }
                    return retval;
                }
                ManagexFiles xfiles = vdXFiles.module(document);
                if (xfiles != null)
                {
                    // Only the DGN open runs under the shared lock.
                    if (Serialize.Activator.IsExtensionOf(filename, ".dgn"))
                    {
                        lock (ConversionUtilities.lockThreadObj)
                        {
                            return xfiles.OpenDgn(document, filename);
                        }
                    }
                    else if (Serialize.Activator.IsExtensionOf(filename, ".dwf"))
                    {
                        return xfiles.OpenDwf(document, filename);
                    }
                    else if (Serialize.Activator.IsExtensionOf(filename, ".dae"))
                    {
                        return xfiles.OpenCollada(document, filename);
                    }
                    else if (Serialize.Activator.IsExtensionOf(filename, ".step") || Serialize.Activator.IsExtensionOf(filename, ".stp"))
                    {
                        return xfiles.OpenSTEP(document, filename);
                    }
                    else
                        return xfiles.OpenDwg(document, filename);
                }

                IntPtr libptr = IntPtr.Zero;
                libptr = ConversionUtilities.GetNewDwgModule();
                if (libptr == IntPtr.Zero)
                {
                    document.RaiseGenericError("vdDocument.Open", "Missing Libraries");
                    return false;
                }
                // The export is chosen by extension. Anything not listed, including ".dwg" and
                // ".dxf", uses "OpenDwg".
                string funcName = "OpenDwg";
                if (Serialize.Activator.IsExtensionOf(filename, ".dgn"))
                    funcName = "OpenDgn";
                else if (Serialize.Activator.IsExtensionOf(filename, ".dwf"))
                    funcName = "OpenDwf";
                else if (Serialize.Activator.IsExtensionOf(filename, ".dae"))
                    funcName = "OpenCollada";
                else if (Serialize.Activator.IsExtensionOf(filename, ".step") || Serialize.Activator.IsExtensionOf(filename, ".stp"))
                    funcName = "OpenSTEP";


                IntPtr dwgtodocumentptr = Kernel32.GetProcAddress(libptr, funcName);
                if (dwgtodocumentptr == IntPtr.Zero)
                {
                    return false;
                }
                DwgToDocument _DwgToDocument = (DwgToDocument)Marshal.GetDelegateForFunctionPointer(
                        dwgtodocumentptr, typeof(DwgToDocument));
                // Set when the native call throws, so the half-filled document is cleared after
                // undo and the action stack are restored.
                bool opendone = false;
                document.UndoHistory.PushEnable(false);
                document.FreezeActionsStack.Push(true);
                if (funcName == "OpenDgn")
                {
                    lock (ConversionUtilities.lockThreadObj)
                    {
                        try
                        {
                            retval = _DwgToDocument(document, filename);
                        }
                        catch (Exception ex)
                        {
                            document.RaiseGenericError("vdDocument.Open", ex.Message);
                            retval = false;
                            opendone = true;
                        }
                    }
                }
                else
                {
                    vdFileProperties.DWGImportFlags flg = document.FileProperties.ImportDWGFlags;

                    if (funcName == "OpenDwf")
                    {
                        // For DWF, the import flags are set to a fixed value and every tolerance
                        // is tightened to 1e-12 before reading. The flags are restored after the
                        // call.
                        document.FileProperties.ImportDWGFlags = (vdFileProperties.DWGImportFlags)11;
                        SetDrawingEQuality(document, 1e-12);
                    }
                    try
                    {
                        retval = _DwgToDocument(document, filename);
                    }
                    catch (Exception ex)
                    {
                        document.RaiseGenericError("vdDocument.Open", ex.Message);
                        retval = false;
                        opendone = true;
                    }
                    if (retval == true && funcName == "OpenDwf")
                    {
                        document.Model.ZoomExtents();
                        foreach (vdLayout layout in document.LayOuts)
                        {
                            layout.ZoomExtents();
                            layout.DisableShowPrinterPaper = true;
                        }
                    }
                    else if (retval == true && funcName == "OpenCollada")
                    {
                        // Collada results: empty layouts are marked deleted, then all layouts are
                        // removed and the model is shown flat shaded at its extents.
                        document.ActiveLayOut = null;
                        foreach (vdLayout layout in document.LayOuts)
                        {
                            try
                            {
                                if (layout.Entities.Count == 0)
                                    layout.Deleted = true;
                            }
                            catch
                            {
                            }
                        }
                        document.LayOuts.RemoveAll();
                        document.Model.RenderMode = VectorDraw.Render.vdRender.Mode.FlatShadedMode;
                        document.Model.ZoomExtents();
                    }

                    document.FileProperties.ImportDWGFlags = flg;
                }
                document.FreezeActionsStack.Pop();
                document.UndoHistory.PopEnable();
                // ClearAll runs after the undo state is restored.
                if (opendone)
                    document.ClearAll();
                return retval;
            }
        }

        /// <summary>
        /// Builds a new document holding one polyface per pen-style group of the rendered
        /// primitives. Each polyface carries its group's color, material matrix, transparency and
        /// texture image. Returns null when no group produced a face; callers report that as a
        /// drawing without 3D faces. Progress advances once per group.
        /// </summary>
        public static VectorDraw.Professional.Components.vdDocumentComponent ConvertToMeshes(vdDocument document)
        {
            vdDocumentComponent comp = new vdDocumentComponent();
            vdDocument rdoc = comp.Document;
            // The palette is copied so color settings match the source.
            rdoc.Palette.CopyFrom(document.Palette);
            PrimitivesRender prs = VectorDraw.Render.PrimitivesExport.Export(document, DrawFlags.None);
            document.MeterProgress.start("Converting Entities", prs.items.Count);
            int counter = 0;
            foreach (PenStylePrimitiveObjects pn in prs.items)
            {
                counter++;
                bool hasimage = false;
                vdColor color = new vdColor();
                color.SetUnRegisterDocument(rdoc);
                color.SystemColor = pn.penstyle.color;
                color.MaterialMatrix = pn.penstyle.MaterialMatrix;
                // Transparency is scaled to a byte, e.g. 0.5 becomes 127.
                color.AlphaBlending = (byte)(pn.penstyle.Transparency * 255);
                if (pn.penstyle.MaterialImage != null && pn.penstyle.MaterialImage.IsValid())
                {
                    // Each textured group gets its own image definition, named "image_" plus the
                    // group's number.
                    vdImageDef imgdef = rdoc.Images.Add("image_" + counter.ToString());
                    imgdef.InternalSetBytes(new ByteArray(pn.penstyle.MaterialImage.GetImageBytes()));
                    color.MaterialImage = imgdef;
                    hasimage = true;
                }
                // Each face is stored as four one-based vertex numbers followed by -1. Vertices
                // are appended per face and never shared between faces.
                vdPolyface pface = new vdPolyface(rdoc) { PenColor = color };
                gPoints pts = pface.VertexList;
                Int32Array faces = pface.FaceList;
                DoubleArray textures = new DoubleArray();
                foreach (Primitive primitive in pn.items)
                {
                    if (primitive is TRIANGLE)
                    {
                        TRIANGLE tr = primitive as TRIANGLE;
                        // Example: for the first triangle in an empty polyface, the vertices
                        // become 1, 2, 3 and the face is 1 2 3 1 -1, with the first vertex
                        // repeated as the fourth corner.
                        int vertOffset = pts.Count;
                        pts.Add(tr.p1);
                        pts.Add(tr.p2);
                        pts.Add(tr.p3);
                        faces.Add(vertOffset + 1);
                        faces.Add(vertOffset + 2);
                        faces.Add(vertOffset + 3);
                        faces.Add(vertOffset + 1);
                        faces.Add(-1);
                        // Eight texture values per face, one (u, v) pair for each face entry, so
                        // the triangle's first pair is repeated as well.
                        if (hasimage)
                        {
                            textures.Add(tr.tp1.x);
                            textures.Add(tr.tp1.y);

                            textures.Add(tr.tp2.x);
                            textures.Add(tr.tp2.y);

                            textures.Add(tr.tp3.x);
                            textures.Add(tr.tp3.y);

                            textures.Add(tr.tp1.x);
                            textures.Add(tr.tp1.y);
                        }
                    }
                }
                // Meshes are handled in a second pass, so within a group all triangles come before
                // the mesh quads.
                foreach (Primitive primitive in pn.items)
                {
                    if (primitive is MESH)
                    {
                        MESH mesh = primitive as MESH;
                        mesh.EnsureTextures();
                        int idx = 0;
                        // Each mesh face takes five entries. Only the first four, the vertex
                        // numbers, are read.
                        for (int i = 0; i < mesh.FaceList.Count; i += 5)
                        {
                            // Records which of the four entries were negative as bits 1, 2, 4 and
                            // 8, so the signs survive renumbering. Example: entries 3, -5, 7, 8
                            // give niFlag 2, and the new face is vo+1, -(vo+2), vo+3, vo+4, where
                            // vo is the vertex count before the quad.
                            int niFlag = 0;
                            if (mesh.FaceList[i] < 0)
                                niFlag += 1;
                            if (mesh.FaceList[i + 1] < 0)
                                niFlag += 2;
                            if (mesh.FaceList[i + 2] < 0)
                                niFlag += 4;
                            if (mesh.FaceList[i + 3] < 0)
                                niFlag += 8;


                            // Absolute value minus one gives the zero-based position in the mesh
                            // vertex list.
                            int y0 = Math.Abs(mesh.FaceList[i]) - 1;
                            int y1 = Math.Abs(mesh.FaceList[i + 1]) - 1;
                            int y2 = Math.Abs(mesh.FaceList[i + 2]) - 1;
                            int y3 = Math.Abs(mesh.FaceList[i + 3]) - 1;

                            int vertOffset = pts.Count;

                            // Each vertex is transformed by the mesh's object2view matrix before
                            // it is stored.
                            pts.Add(mesh.object2view.Transform(mesh.VertexList[y0]));
                            pts.Add(mesh.object2view.Transform(mesh.VertexList[y1]));
                            pts.Add(mesh.object2view.Transform(mesh.VertexList[y2]));
                            pts.Add(mesh.object2view.Transform(mesh.VertexList[y3]));


                            faces.Add((vertOffset + 1) * (((niFlag & (1)) == (1)) ? (-1) : (1)));
                            faces.Add((vertOffset + 2) * (((niFlag & (2)) == (2)) ? (-1) : (1)));
                            faces.Add((vertOffset + 3) * (((niFlag & (4)) == (4)) ? (-1) : (1)));
                            faces.Add((vertOffset + 4) * (((niFlag & (8)) == (8)) ? (-1) : (1)));
                            faces.Add((-1));

                            // idx walks the mesh's texture coordinates eight at a time, one quad
                            // after another.
                            if (hasimage)
                            {
                                textures.Add(mesh.textureCoords[idx++]);
                                textures.Add(mesh.textureCoords[idx++]);

                                textures.Add(mesh.textureCoords[idx++]);
                                textures.Add(mesh.textureCoords[idx++]);

                                textures.Add(mesh.textureCoords[idx++]);
                                textures.Add(mesh.textureCoords[idx++]);

                                textures.Add(mesh.textureCoords[idx++]);
                                textures.Add(mesh.textureCoords[idx++]);
                            }
                        }
                    }
                }
                // Groups with no faces are dropped. Kept polyfaces carry the "ColladaExport"
                // XProperty set to true.
                if (faces.Count > 0)
                {
                    pface.TexCoords = textures;
                    pface.XProperties.Add("ColladaExport", true);
                    rdoc.Model.Entities.AddItem(pface);
                }
                document.MeterProgress.Progress();
            }
            document.MeterProgress.stop();
            if (rdoc.Model.Entities.Count == 0)
                return null;
            return comp;
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool DocumentToDwg([MarshalAs(UnmanagedType.Interface)] object document, [MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// Writes an OBJ file and a companion MTL file, with one group "pf_N" and material
        /// "material_N" per pen-style group, N counting from 1. Vertices are written per face and
        /// never shared, and face numbers are 1-based across the whole file. The MTL file and any
        /// texture images are reported through RaiseExportedExtraFiles.
        /// </summary>
        public static bool SaveOBJ(vdDocument document, string filename)
        {
            lock (document)
            {
                bool retVal = true;
                try
                {
                    // The last four characters are replaced, e.g. "C:\out\part.obj" gives
                    // "C:\out\part.mtl".
                    string mtlfilename = filename.Substring(0, filename.Length - 4) + ".mtl";
                    StringArray files = new StringArray();
                    files.AddItem(mtlfilename);

                    System.IO.StreamWriter mtltw = new System.IO.StreamWriter(mtlfilename);
                    System.IO.StreamWriter objtw = new System.IO.StreamWriter(filename);
                    objtw.WriteLine("mtllib " + System.IO.Path.GetFileNameWithoutExtension(filename) + ".mtl");

                    PrimitivesRender prs = VectorDraw.Render.PrimitivesExport.Export(document, DrawFlags.None);

                    document.MeterProgress.start("Converting Entities", prs.items.Count);

                    int counter = 0;
                    int currentCount = 0;
                    int currentTCount = 0;
                    foreach (PenStylePrimitiveObjects pn in prs.items)
                    {
                        counter++;

                        objtw.WriteLine(string.Format("g pf_{0}", counter));
                        objtw.WriteLine(string.Format("usemtl material_{0}", counter));

                        Color penColor = pn.penstyle.color;

                        mtltw.WriteLine(string.Format("newmtl material_{0}", counter));
                        // Kd is the color as fractions of 255 with up to two decimals, e.g. RGB
                        // (255, 128, 0) gives "Kd 1 0.5 0". The next line writes d as alpha over
                        // 255.
                        mtltw.WriteLine(string.Format(Serialize.Activator.GetNumberFormat(), "Kd {0:0.##} {1:0.##} {2:0.##}", penColor.R / 255.0, penColor.G / 255.0, penColor.B / 255.0));
                        mtltw.WriteLine(string.Format(Serialize.Activator.GetNumberFormat(), "d {0:0.##}", pn.penstyle.alpha / 255.0));

                        // A texture is written for any non-null image; this branch has no IsValid
                        // check.
                        bool hasimage = pn.penstyle.MaterialImage != null;

                        int count = 0;
                        if (hasimage)
                        {
                            // The texture file is "<obj name>_image_<N>.jpg", with spaces turned
                            // into underscores. It is saved beside the OBJ and named in map_Kd.
                            string imagename = (System.IO.Path.GetFileNameWithoutExtension(filename) + "_image_").Replace(" ", "_");
                            string path = System.IO.Path.GetDirectoryName(filename) + @"\";

                            string fwith_ext = imagename + counter.ToString() + ".jpg";

                            mtlfilename = path + fwith_ext;
                            files.AddItem(mtlfilename);
                            pn.penstyle.MaterialImage.Save(mtlfilename);

                            mtltw.WriteLine("map_Kd " + fwith_ext);
                        }

                        // count is the number of vertices this group has written so far, and
                        // currentCount the total from earlier groups. The last vertex written is
                        // therefore number currentCount + count.
                        foreach (Primitive primitive in pn.items)
                        {
                            if (primitive is TRIANGLE)
                            {
                                TRIANGLE tr = primitive as TRIANGLE;
                                objtw.WriteLine(string.Format(Serialize.Activator.GetNumberFormat(), "v {0:0.######} {1:0.######} {2:0.######}", tr.p1.x, tr.p1.y, tr.p1.z));
                                count++;
                                objtw.WriteLine(string.Format(Serialize.Activator.GetNumberFormat(), "v {0:0.######} {1:0.######} {2:0.######}", tr.p2.x, tr.p2.y, tr.p2.z));
                                count++;
                                objtw.WriteLine(string.Format(Serialize.Activator.GetNumberFormat(), "v {0:0.######} {1:0.######} {2:0.######}", tr.p3.x, tr.p3.y, tr.p3.z));
                                count++;
                                if (hasimage)
                                {
                                    objtw.WriteLine(string.Format(Serialize.Activator.GetNumberFormat(), "vt {0:0.######} {1:0.######}", tr.tp1.x, tr.tp1.y));
                                    objtw.WriteLine(string.Format(Serialize.Activator.GetNumberFormat(), "vt {0:0.######} {1:0.######}", tr.tp2.x, tr.tp2.y));
                                    objtw.WriteLine(string.Format(Serialize.Activator.GetNumberFormat(), "vt {0:0.######} {1:0.######}", tr.tp3.x, tr.tp3.y));
                                    // Example: the first triangle of the file gives count 3 and "f
                                    // 1/1 2/2 3/3", or "f 1 2 3" without an image.
                                    objtw.WriteLine(string.Format("f {0}/{1} {2}/{3} {4}/{5}", currentCount + count - 2, currentTCount + count - 2, currentCount + count - 1, currentTCount + count - 1, currentCount + count, currentTCount + count));
                                }
                                else
                                    objtw.WriteLine(string.Format("f {0} {1} {2}", currentCount + count - 2, currentCount + count - 1, currentCount + count));
                            }
                        }

                        foreach (Primitive primitive in pn.items)
                        {
                            if (primitive is MESH)
                            {
                                MESH mesh = primitive as MESH;
                                mesh.EnsureTextures();
                                for (int i = 0; i < mesh.FaceList.Count; i += 5)
                                {
                                    int quadNumber = i / 5;
                                    int y0 = Math.Abs(mesh.FaceList[i]) - 1;
                                    int y1 = Math.Abs(mesh.FaceList[i + 1]) - 1;
                                    int y2 = Math.Abs(mesh.FaceList[i + 2]) - 1;
                                    int y3 = Math.Abs(mesh.FaceList[i + 3]) - 1;

                                    gPoint pt0 = mesh.object2view.Transform(mesh.VertexList[y0]);
                                    gPoint pt1 = mesh.object2view.Transform(mesh.VertexList[y1]);
                                    gPoint pt2 = mesh.object2view.Transform(mesh.VertexList[y2]);
                                    gPoint pt3 = mesh.object2view.Transform(mesh.VertexList[y3]);
                                    objtw.WriteLine(string.Format(Serialize.Activator.GetNumberFormat(), "v {0:0.######} {1:0.######} {2:0.######}", pt0.x, pt0.y, pt0.z));
                                    count++;
                                    objtw.WriteLine(string.Format(Serialize.Activator.GetNumberFormat(), "v {0:0.######} {1:0.######} {2:0.######}", pt1.x, pt1.y, pt1.z));
                                    count++;
                                    objtw.WriteLine(string.Format(Serialize.Activator.GetNumberFormat(), "v {0:0.######} {1:0.######} {2:0.######}", pt2.x, pt2.y, pt2.z));
                                    count++;
                                    objtw.WriteLine(string.Format(Serialize.Activator.GetNumberFormat(), "v {0:0.######} {1:0.######} {2:0.######}", pt3.x, pt3.y, pt3.z));
                                    count++;
                                    if (hasimage)
                                    {
                                        // Each quad owns eight texture values starting at
                                        // quadNumber * 8, e.g. the third quad starts at 16.
                                        int texIndex = quadNumber * 4 * 2;

                                        objtw.WriteLine(string.Format(Serialize.Activator.GetNumberFormat(), "vt {0:0.######} {1:0.######}", mesh.textureCoords[texIndex++], mesh.textureCoords[texIndex++]));
                                        objtw.WriteLine(string.Format(Serialize.Activator.GetNumberFormat(), "vt {0:0.######} {1:0.######}", mesh.textureCoords[texIndex++], mesh.textureCoords[texIndex++]));
                                        objtw.WriteLine(string.Format(Serialize.Activator.GetNumberFormat(), "vt {0:0.######} {1:0.######}", mesh.textureCoords[texIndex++], mesh.textureCoords[texIndex++]));
                                        objtw.WriteLine(string.Format(Serialize.Activator.GetNumberFormat(), "vt {0:0.######} {1:0.######}", mesh.textureCoords[texIndex++], mesh.textureCoords[texIndex++]));
                                        objtw.WriteLine(string.Format("f {0}/{1} {2}/{3} {4}/{5}  {6}/{7}", currentCount + count - 3, currentTCount + count - 3, currentCount + count - 2, currentTCount + count - 2, currentCount + count - 1, currentTCount + count - 1, currentCount + count, currentTCount + count));
                                    }
                                    else
                                        objtw.WriteLine(string.Format("f {0} {1} {2} {3}", currentCount + count - 3, currentCount + count - 2, currentCount + count - 1, currentCount + count));
                                }
                            }
                        }
                        // The texture number advances only for groups that wrote "vt" lines.
                        currentCount += count;
                        if (hasimage)
                            currentTCount += count;
                        document.MeterProgress.Progress();
                    }
                    document.MeterProgress.stop();
                    objtw.Close();
                    mtltw.Close();
                    document.RaiseExportedExtraFiles(filename, files.ToStringArray());
                }
                catch (Exception ex)
                {
                    document.RaiseGenericError("vdDocument.Save", ex.Message);
                    retVal = false;
                }
                return retVal;
            }
        }
        /// <summary>
        /// Parses an MTL file into a map from material name to its properties. Each material can
        /// hold texture file names under "map_ka", "map_kd" and "map_ks", a Kd color, and a "d"
        /// opacity byte. Lines before the first newmtl are ignored, and any error ends parsing with
        /// what was read so far. The path's last four characters are replaced by ".mtl".
        /// </summary>
        private static vdXProperties readMTLTextures(string filename)
        {
            filename = filename.Substring(0, filename.Length - 4) + ".mtl";
            vdXProperties properties = new vdXProperties();
            vdXProperties current = null;
            try
            {
                TextReader reader = new StreamReader(filename);
                string line = reader.ReadLine();
                while (line != null)
                {
                    line = line.Trim(new char[] { ' ', '\t' });
                    // The tests run in this order using StartsWith, so the "map_K" prefixes match
                    // before "Kd", and "d" before "Tr".
                    if (line.StartsWith("newmtl", StringComparison.InvariantCultureIgnoreCase))
                    {
                        string[] lnitems = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (lnitems.Length > 1)
                        {
                            current = new vdXProperties();
                            properties[lnitems[1]] = current;
                        }
                        else
                            current = null;
                    }
                    else if (current != null && line.StartsWith("map_Ka", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Only the first word after the keyword is kept as the file name.
                        string[] lnitems = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (lnitems.Length > 1)
                            current["map_ka"] = lnitems[1];
                    }
                    else if (current != null && line.StartsWith("map_Kd", StringComparison.InvariantCultureIgnoreCase))
                    {
                        string[] lnitems = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (lnitems.Length > 1)
                            current["map_kd"] = lnitems[1];
                    }
                    else if (current != null && line.StartsWith("map_Ks", StringComparison.InvariantCultureIgnoreCase))
                    {
                        string[] lnitems = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (lnitems.Length > 1)
                            current["map_ks"] = lnitems[1];
                    }
                    else if (current != null && line.StartsWith("Kd", StringComparison.InvariantCultureIgnoreCase))
                    {
                        string[] lnitems = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        // Kd is kept only with exactly three components, each scaled to a byte,
                        // e.g. "Kd 1 0.5 0" gives (255, 127, 0).
                        if (lnitems.Length == 4)
                        {
                            byte R = (byte)255, G = (byte)255, B = (byte)255;
                            R = (byte)(double.Parse(lnitems[1], Serialize.Activator.GetNumberFormat()) * 255.0);
                            G = (byte)(double.Parse(lnitems[2], Serialize.Activator.GetNumberFormat()) * 255.0);
                            B = (byte)(double.Parse(lnitems[3], Serialize.Activator.GetNumberFormat()) * 255.0);

                            current["Kd"] = Color.FromArgb(R, G, B);
                        }
                    }
                    else if (current != null && line.StartsWith("d", StringComparison.InvariantCultureIgnoreCase))
                    {
                        string[] lnitems = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (lnitems.Length == 2)
                        {
                            // Opacity as a byte, e.g. "d 0.5" gives 127. A result of 0 is stored
                            // as 255.
                            byte d = (byte)(double.Parse(lnitems[1], Serialize.Activator.GetNumberFormat()) * 255.0);
                            if (d == 0)
                                d = 255;
                            current["d"] = d;
                        }
                    }
                    else if (current != null && line.StartsWith("Tr", StringComparison.InvariantCultureIgnoreCase))
                    {
                        string[] lnitems = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (lnitems.Length == 2)
                        {
                            // Tr is inverted: "Tr 0.25" gives 255 - 63 = 192, and "Tr 1" gives 0,
                            // which is stored as 255.
                            byte d = (byte)(255 - (byte)(double.Parse(lnitems[1], Serialize.Activator.GetNumberFormat()) * 255.0));
                            if (d == 0)
                                d = 255;
                            current["d"] = d;
                        }
                    }
                    line = reader.ReadLine();
                }
            }
            catch { }
            return properties;
        }

        /// <summary>
        /// Gives the polyface its own vertex list holding only the vertices it uses, in order of
        /// first use. Its face numbers are rewritten to 1-based positions in that list. Signs are
        /// kept, and the fifth entry of each face is not touched. Example: a face 7 3 7 9 over the
        /// file's vertex list becomes 1 2 1 3, with vertices v7, v3, v9.
        /// </summary>
        private static void OBJ_Set_PFace_Verts(vdPolyface pface, gPoints VertexList)
        {
            Dictionary<int, int> visited = new Dictionary<int, int>();
            {
                int i, j;
                int idx = 0;
                gPoints l_gr_pts = new gPoints();
                for (idx = 0; idx < pface.FaceList.Count; idx += 5)
                {
                    i = idx;
                    for (i = idx; i < idx + 4; i++)
                    {
                        int sig = 1;
                        if (pface.FaceList[i] < 0) sig = -1;
                        j = pface.FaceList[i] * sig;
                        gPoint vt = VertexList[j - 1];
                        if (!visited.ContainsKey(j))
                        {
                            l_gr_pts.Add(vt);
                            // Stores the 1-based position, because Count is read after the add.
                            visited.Add(j, l_gr_pts.Count);
                        }
                        pface.FaceList[i] = visited[j] * sig;
                    }
                }
                pface.VertexList = l_gr_pts;
            }
        }
        /// <summary>
        /// Resolves a name from an OBJ or MTL file against the OBJ's folder. An empty name comes
        /// back empty. A name that resolves outside the folder, or holds invalid characters, gives
        /// an empty string. An existing file gives its full path; otherwise the name is returned
        /// unchanged. Example: "tex\wood.jpg" beside "C:\m\a.obj" gives "C:\m\tex\wood.jpg" if that
        /// file exists, while "..\wood.jpg" gives "".
        /// </summary>
        private static string FindObjFileItem(string ObjFileName, string FileItem)
        {
            if (FileItem != "")
            {
                FileInfo fi = null;
                string folder = System.IO.Path.GetDirectoryName(ObjFileName);
                string assgn = string.IsNullOrEmpty(folder) ? FileItem : folder + System.IO.Path.DirectorySeparatorChar + FileItem;
                try
                {
                    fi = new FileInfo(assgn);
                    if (!IsPathInsideFolder(folder, fi.FullName))
                        fi = null;
                }
                catch
                {	//exception raised when path to file contains invalid chars like * etc etc 
                    fi = null;
                }
                if (fi == null)
                    return string.Empty;
                if (fi.Exists)
                    FileItem = fi.FullName;
            }
            return FileItem;
        }
        /// <summary>
        /// Makes the folder absolute, using the current directory when it is empty, and ends it
        /// with a separator before the case-insensitive prefix test. So "C:\m" does not match
        /// "C:\m2\x".
        /// </summary>
        private static bool IsPathInsideFolder(string folder, string fullPath)
        {
            string basefull = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!basefull.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                basefull += System.IO.Path.DirectorySeparatorChar;
            return fullPath.StartsWith(basefull, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Reads an OBJ file into the document. Vertices and texture coordinates are collected in
        /// file order, while faces are gathered per material or group; each usemtl or g line closes
        /// the current run into a polyface. After reading, every polyface gets its own compacted
        /// vertex list and is added to the model. Returns true when the model holds any entity,
        /// including entities that were already there.
        /// </summary>
        private static bool OpenOBJ2(vdDocument document, string filename)
        {
            lock (document)
            {
                vdArray<vdPolyface> plist = new vdArray<vdPolyface>();
                gPoints vertexes = new gPoints();
                gPoints coords = new gPoints();
                DoubleArray texCoode = new DoubleArray();
                Int32Array faceList = new Int32Array();
                vdXProperties textures = new vdXProperties();
                vdColor pfColor = new vdColor(vdColor.ColorType.NoColorIndex);
                pfColor.SetUnRegisterDocument(document);
                string s;
                Stream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                TextReader reader = new StreamReader(stream);
                try
                {
                    long position = 0;
                    document.MeterProgress.start("Converting Entities", stream.Length);
                    while ((s = reader.ReadLine()) != null)
                    {
                        // Progress assumes a two-character line ending, so it is an estimate.
                        position += s.Length + 2;
                        document.MeterProgress.SetProgressBarPercent(((double)position) / ((double)stream.Length));
                        // Everything after '#' is a comment and is removed before parsing.
                        int fIdx = s.IndexOf('#');
                        if (fIdx >= 0) s = s.Substring(0, fIdx);
                        s = s.Trim();
                        if (s == "")
                            continue;
                        string[] items = s.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < items.Length; i++)
                        {
                            items[i] = items[i].Trim();
                        }
                        // Lines with a keyword but no value are skipped.
                        if (items.Length < 2)
                            continue;
                        string objecttoken = items[0];
                        switch (objecttoken)
                        {
                            case "mtllib":
                                {
                                    // The MTL name is the text between "mtllib" and the first
                                    // ".mtl", trimmed, with ".mtl" added back.
                                    string mtlitem = s.Substring("mtllib".Length, s.IndexOf(".mtl") - "mtllib".Length).Trim() + ".mtl";
                                    string mtlpath = FindObjFileItem(filename, mtlitem);
                                    if (mtlpath != "")
                                        textures = readMTLTextures(mtlpath);
                                }
                                break;
                            case "usemtl":
                                // Closes the faces collected so far under the previous material.
                                // It then starts new face and texture lists and a fresh color for
                                // the new material.
                                if (faceList.Count > 0)
                                {
                                    vdPolyface polyf = new vdPolyface(document);
                                    polyf.PenColor = pfColor;
                                    polyf.FaceList = faceList;
                                    polyf.TexCoords = texCoode;
                                    plist.AddItem(polyf);
                                }
                                texCoode = new DoubleArray();
                                faceList = new Int32Array();
                                pfColor = new vdColor(vdColor.ColorType.NoColorIndex);
                                if (items.Length >= 2)
                                {
                                    vdXProperties lst = textures[items[1]] as vdXProperties;
                                    if (lst != null)
                                    {
                                        pfColor.SystemColor = pfColor.SystemColor;
                                        string sIndex = items[1];
                                        if (lst["Kd"] != null)
                                            pfColor.SystemColor = (System.Drawing.Color)lst["Kd"];
                                        if (lst["d"] != null)
                                            pfColor.AlphaBlending = (byte)lst["d"];
                                        string filepath = "";
                                        if (lst["map_Kd"] != null)
                                            filepath = (string)lst["map_Kd"];
                                        else if (lst["map_Ka"] != null)
                                            filepath = (string)lst["map_Ka"];
                                        else if (lst["map_Ks"] != null)
                                            filepath = (string)lst["map_Ks"];
                                        filepath = FindObjFileItem(filename, filepath);
                                        if (filepath != "")
                                        {
                                            vdImageDef def = document.Images.Add(sIndex);
                                            def.FileName = filepath;
                                            pfColor.MaterialImage = def;
                                        }
                                        // A by-layer color equal to the palette background is
                                        // replaced by the palette foreground.
                                        if (pfColor.ColorFlag == vdColor.ColorFlags.ByLayerColorFlag)
                                        {
                                            if (pfColor.SystemColor.ToArgb() == document.Palette.Background.ToArgb())
                                                pfColor.SystemColor = document.Palette.Forground;
                                        }
                                    }
                                }
                                break;
                            case "v":
                                {
                                    double x = 0;
                                    double y = 0;
                                    double z = 0;
                                    // Missing coordinates default to 0.
                                    if (items.Length > 1) x = double.Parse(items[1], Serialize.Activator.GetNumberFormat());
                                    if (items.Length > 2) y = double.Parse(items[2], Serialize.Activator.GetNumberFormat());
                                    if (items.Length > 3) z = double.Parse(items[3], Serialize.Activator.GetNumberFormat());
                                    vertexes.Add(x, y, z);
                                }
                                break;
                            case "vt":
                                {
                                    double x = 0;
                                    double y = 0;
                                    // A texture coordinate without a third value gets 1.
                                    double z = 1;
                                    if (items.Length > 1) x = double.Parse(items[1], Serialize.Activator.GetNumberFormat());
                                    if (items.Length > 2) y = double.Parse(items[2], Serialize.Activator.GetNumberFormat());
                                    if (items.Length > 3) z = double.Parse(items[3], Serialize.Activator.GetNumberFormat());
                                    coords.Add(x, y, z);
                                }
                                break;
                            case "f":
                                {
                                    if (items.Length >= 4)
                                    {
                                        for (int i = 1; i < items.Length; i++)
                                        {
                                            // At most four vertices per face are kept; any further
                                            // corners are dropped.
                                            if (i == 5)
                                                break;//max face item is quard
                                            string[] faceItems = items[i].Split(new char[] { '/' });
                                            if (faceItems.Length > 0)
                                            {
                                                // Vertex numbers are stored as written, relative to
                                                // the whole file. OBJ_Set_PFace_Verts remaps them
                                                // later.
                                                int v = int.Parse(faceItems[0]);
                                                faceList.AddItem(v);

                                            }
                                            if (faceItems.Length > 1)
                                            {
                                                string tex = faceItems[1].Trim();
                                                if (tex != "")
                                                {
                                                    // The texture index is resolved at once, so the vt
                                                    // lines must come before the face that uses them.
                                                    int tex_int = int.Parse(tex);
                                                    gPoint pt = coords[tex_int - 1];
                                                    texCoode.Add(pt.x);
                                                    texCoode.Add(pt.y);
                                                }
                                            }
                                        }
                                        // A triangle is padded to four corners. After corners a,
                                        // b, c the list ends a b c, and Count - 3 points at a. For
                                        // the texture pairs u1 v1 … u3 v3, Count - 6 is u1; after
                                        // that add, Count - 6 is v1.
                                        if (items.Length == 4)
                                        {
                                            faceList.AddItem(faceList[faceList.Count - 3]);
                                            if (texCoode.Count > 5)
                                            {
                                                texCoode.Add(texCoode[texCoode.Count - 6]);
                                                texCoode.Add(texCoode[texCoode.Count - 6]);
                                            }
                                        }
                                        // -1 closes each face, giving five entries per face.
                                        faceList.AddItem(-1);
                                    }
                                }
                                break;
                            case "g":
                                {
                                    // A group closes the current faces but keeps the current
                                    // material color for the next group.
                                    if (faceList.Count > 0)
                                    {
                                        vdPolyface polyf = new vdPolyface(document);
                                        polyf.PenColor = pfColor;
                                        polyf.FaceList = faceList;
                                        polyf.TexCoords = texCoode;
                                        plist.AddItem(polyf);
                                    }
                                    texCoode = new DoubleArray();
                                    faceList = new Int32Array();
                                }
                                break;
                        }
                    }
                    document.MeterProgress.stop();
                    // Faces left after the last line form the final polyface.
                    if (faceList.Count > 0)
                    {
                        vdPolyface polyf = new vdPolyface(document);
                        polyf.PenColor = pfColor;
                        polyf.FaceList = faceList;
                        polyf.TexCoords = texCoode;
                        plist.AddItem(polyf);
                    }
                    reader.Close();
                    foreach (vdPolyface pface in plist)
                    {
                        OBJ_Set_PFace_Verts(pface, vertexes);
                        document.Model.Entities.AddItem(pface);
                    }
                }
                catch (Exception ex)
                {
                    // A read error is reported, but polyfaces already added stay in the model.
                    document.RaiseGenericError("vdDocument.Open", ex.Message);
                }
                document.EnsureDefaults();
                // Flat shading is set before ZoomExtents, with undo off.
                if (document.Model.Entities.Count > 0)
                {
                    document.UndoHistory.PushEnable(false);
                    document.Model.RenderMode = VectorDraw.Render.vdRender.Mode.FlatShadedMode; //Zoom extems performace in shadeded mode
                    document.Model.ZoomExtents();
                    document.UndoHistory.PopEnable();
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Saves to DWG and related formats, mirroring OpenDwg. The first branch is taken on Unix,
        /// or whenever NoConversionDWG is set for any file name; it writes a temporary DXF and
        /// converts it to the target. Otherwise the managed converter or a native export writes the
        /// file directly.
        /// </summary>
        public static bool SaveDwg(vdDocument document, string filename)
        {
            lock (document)
            {
                bool retval = false;
                if (Validate() == false)
                {
                    document.RaiseGenericError("vdDocument.Save", "Unsupported File Format");
                    return false;
                }
                if (documentConverter.UseMono || (document.TopMostDocumet.FileProperties.ImportDWGFlags & VectorDraw.Professional.vdObjects.vdFileProperties.DWGImportFlags.NoConversionDWG) == VectorDraw.Professional.vdObjects.vdFileProperties.DWGImportFlags.NoConversionDWG)
                {
                    if (Serialize.Activator.IsExtensionOf(filename, ".dxf"))
                    {
                        try
                        {
                            retval = document.SaveAs(filename);
                        }
                        catch (Exception ex)
                        {
                            document.RaiseGenericError("vdDocument.Save", ex.Message);
                            retval = false;
                        }
                    }
                    else
                    {
                        string tmpdir = documentConverter.getTempFileName(".dxf");
                        try
                        {
                            // Collada output first turns the drawing into meshes and saves that
                            // separate document as the temp DXF. The mesh document is disposed
                            // after saving.
                            if (Serialize.Activator.IsExtensionOf(filename, ".dae"))
                            {
                                vdDocumentComponent comp = ConvertToMeshes(document);
                                if (comp == null)
                                {
                                    document.RaiseGenericError("vdDocument.Save", "Drawing does not contain 3d faces");
                                    retval = false;
                                }
                                else
                                {
                                    comp.Document.SetUnRegisterDocument(document);
                                    retval = comp.Document.SaveAs(tmpdir);
                                    comp.Dispose();
                                }
                            }
                            else
                                retval = document.SaveAs(tmpdir);
                            // The conversion runs only after the temporary DXF was written.
                            if (retval)
                                retval = ConvertDxf2Dwg(document, tmpdir, filename);
                        }
                        catch (Exception ex)
                        {
                            document.RaiseGenericError("vdDocument.Save", ex.Message);
                            retval = false;
                        }
                        try
                        {
                            System.IO.File.Delete(tmpdir);
                        }
                        catch (Exception ex)
                        {
                            document.RaiseGenericError("vdDocument.Save", ex.Message);
                        }
                    }
                    return retval;
                }
                // The whole managed save runs under the shared lock.
                ManagexFiles xfiles = vdXFiles.module(document);
                if (xfiles != null)
                {
                    lock (ConversionUtilities.lockThreadObj)
                    {
                        if (Serialize.Activator.IsExtensionOf(filename, ".dgn"))
                            return xfiles.SaveDgn(document, filename);
                        else if (Serialize.Activator.IsExtensionOf(filename, ".dae"))
                        {
                            vdDocumentComponent comp = ConvertToMeshes(document);
                            if (comp == null)
                            {
                                document.RaiseGenericError("vdDocument.Save", "Drawing does not contain 3d faces");
                                return false;
                            }
                            comp.Document.SetUnRegisterDocument(document);
                            bool fo = xfiles.SaveCollada(comp.Document, filename);
                            comp.Dispose();
                            return fo;
                        }
                        else
                            return xfiles.SaveDwg(document, filename);
                    }
                }

                IntPtr libptr = IntPtr.Zero;
                libptr = ConversionUtilities.GetNewDwgModule();
                if (libptr == IntPtr.Zero)
                {
                    document.RaiseGenericError("vdDocument.Save", "Missing Libraries");
                    return false;
                }
                // The export is chosen by extension. Everything except ".dgn" and ".dae" uses
                // "SaveDwg".
                string funcName = "SaveDwg";
                if (Serialize.Activator.IsExtensionOf(filename, ".dgn"))
                    funcName = "SaveDgn";
                else if (Serialize.Activator.IsExtensionOf(filename, ".dae"))
                    funcName = "SaveCollada";
                IntPtr documenttdwgptr = Kernel32.GetProcAddress(libptr, funcName);
                if (documenttdwgptr == IntPtr.Zero)
                {
                    return false;
                }
                DocumentToDwg _DocumentToDwg = (DocumentToDwg)Marshal.GetDelegateForFunctionPointer(
                        documenttdwgptr, typeof(DocumentToDwg));
                try
                {
                    if (funcName == "SaveDgn")
                    {
                        lock (ConversionUtilities.lockThreadObj)
                        {
                            retval = _DocumentToDwg(document, filename);
                        }
                    }
                    else if (funcName == "SaveCollada")
                    {
                        VectorDraw.Professional.Components.vdDocumentComponent comp = ConvertToMeshes(document);
                        if (comp == null)
                        {
                            document.RaiseGenericError("vdDocument.Save", "Drawing does not contain 3d faces");
                            retval = false;
                        }
                        else
                        {
                            comp.Document.SetUnRegisterDocument(document);
                            lock (ConversionUtilities.lockThreadObj)
                            {
                                retval = _DocumentToDwg(comp.Document, filename);
                            }
                            comp.Dispose();
                        }
                    }
                    else
                    {
                        lock (ConversionUtilities.lockThreadObj)
                        {
                            retval = _DocumentToDwg(document, filename);
                        }
                    }

                }
                catch (Exception ex)
                {
                    document.RaiseGenericError("vdDocument.Save", ex.Message);
                    retval = false;
                }
                return retval;
            }
        }

        /// <summary>
        /// Builds proxy records for a tolerance annotation from its text, insertion point, normal,
        /// direction, colors, text height and scale. The whole call runs under the shared lock.
        /// Null means no back end produced data.
        /// </summary>
        public static byte[] ToleranceDataToProxyRecords(string text, gPoint inspt, Vector normal, Vector direction, vdColor TextColor, double TextHeight, double ScaleFactor, vdColor DimLineColor)
        {
            lock (lockThreadObj)
            {
                if (Validate() == false)
                    return null;
                byte[] proxydata = null;
                if (documentConverter.UseMono)
                {
                    int size = 0;
                    // Colors are passed as the int from vdColor.ToInt32.
                    IntPtr res = documentConverter.lnx_ToleranceDataToProxy(text, inspt.x, inspt.y, inspt.z, normal.x, normal.y, normal.z, direction.x, direction.y, direction.z, TextColor.ToInt32(), TextHeight, ScaleFactor, DimLineColor.ToInt32(), ref size);
                    if (res != IntPtr.Zero)
                    {
                        proxydata = new byte[size];
                        Marshal.Copy(res, proxydata, 0, size);
                        try
                        {
                            documentConverter.lnx_FreeMemory(res);
                        }
                        catch { }
                    }
                }
                else
                {
                    ManagexFiles xfiles = vdXFiles.module(null);
                    if (xfiles != null)
                    {
                        return xfiles.ToleranceDataToProxy(text, inspt.x, inspt.y, inspt.z, normal.x, normal.y, normal.z, direction.x, direction.y, direction.z, TextColor.ToInt32(), TextHeight, ScaleFactor, DimLineColor.ToInt32());
                    }

                    IntPtr libptr = ConversionUtilities.GetNewDwgModule();
                    if (libptr == IntPtr.Zero)
                        return null;
                    IntPtr funcptr = Kernel32.GetProcAddress(libptr, "ToleranceDataToProxy");
                    if (funcptr == IntPtr.Zero)
                    {
                        return null;
                    }

                    ToleranceDataToProxyFunc _delFunc = (ToleranceDataToProxyFunc)Marshal.GetDelegateForFunctionPointer(
                            funcptr, typeof(ToleranceDataToProxyFunc));
                    IntPtr ptr = IntPtr.Zero;
                    try
                    {
                        ptr = _delFunc(text, inspt.x, inspt.y, inspt.z, normal.x, normal.y, normal.z, direction.x, direction.y, direction.z, TextColor.ToInt32(), TextHeight, ScaleFactor, DimLineColor.ToInt32());
                        if (ptr == IntPtr.Zero)
                            return null;
                        // The native result is a memory handle. It is copied and then released
                        // with GlobalFree.
                        proxydata = VectorDraw.WinMessages.Kernel32.HandleToBytes(ptr);
                        VectorDraw.WinMessages.Kernel32.GlobalFree(ptr);
                    }
                    catch
                    {
                        proxydata = null;
                    }
                }
                return proxydata;
            }
        }

        /// <summary>
        /// Turns OLE data into an image definition with a unique name based on "OLE2DXF". Returns
        /// null when nothing could be converted.
        /// </summary>
        public static vdImageDef OleBytesToImageBytes(vdDocument document, ByteArray dxfbytes, double width, double height)
        {
            lock (lockThreadObj)
            {
                if (Validate() == false)
                    return null;
                if (documentConverter.UseMono)
                {
                    try
                    {
                        vdImageDef imgdef = null;
                        byte[] bytes = dxfbytes.ToByteArray();
                        // The bytes are copied into CoTaskMem so the native call gets a fixed
                        // pointer. That memory is freed right after the call.
                        IntPtr bytesptr = Marshal.AllocCoTaskMem(bytes.Length);
                        Marshal.Copy(bytes, 0, bytesptr, bytes.Length);
                        IntPtr imagedata = IntPtr.Zero;
                        int datasize = 0;
                        int datatype = documentConverter.lnx_OleBytesToImageBytes(bytesptr, bytes.Length, ref width, ref height, ref imagedata, ref datasize);
                        Marshal.FreeCoTaskMem(bytesptr);
                        if (imagedata != IntPtr.Zero)
                        {
                            ByteArray imagebytes = null;
                            if (datatype == 0)
                            {
                                byte[] bb = new byte[datasize];
                                Marshal.Copy(imagedata, bb, 0, datasize);
                                imagebytes = new ByteArray(bb);
                            }
                            else if (datatype == 1)
                            {
                                // Type 1: the buffer is loaded as a metafile, drawn onto a white
                                // bitmap, and saved as BMP bytes.
                                MemoryStream metastream = new MemoryStream();
                                byte[] bb = new byte[datasize];
                                Marshal.Copy(imagedata, bb, 0, datasize);
                                metastream.Write(bb, 0, datasize);
                                metastream.Flush();
                                metastream.Seek(0, SeekOrigin.Begin);
                                try
                                {
                                    using (Metafile metafile = new Metafile(metastream))
                                    {
                                        MetafileHeader header = metafile.GetMetafileHeader();
                                        // The bitmap width works out to metafile.Width * 100 / 96
                                        // at any DPI, since scale / DpiX is 1/96. Example: a
                                        // metafile 960 wide at 192 dpi gives scale 2 and a width
                                        // of 2 * 960 / 192 * 100 = 1000 pixels, and the drawing is
                                        // scaled by 2.
                                        float scale = header.DpiX / 96f;
                                        using (Bitmap bmp = new Bitmap((int)(scale * metafile.Width / header.DpiX * 100f), (int)(scale * metafile.Height / header.DpiY * 100f)))
                                        {
                                            using (Graphics gr = Graphics.FromImage(bmp))
                                            {
                                                gr.Clear(Color.White);
                                                gr.ScaleTransform(scale, scale);
                                                gr.DrawImage(metafile, 0, 0);
                                            }
                                            MemoryStream bmpstream = new MemoryStream();
                                            bmp.Save(bmpstream, ImageFormat.Bmp);
                                            imagebytes = new ByteArray(bmpstream.ToArray());
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    document.RaiseGenericError("OleBytesToImageBytes", ex.Message);
                                }
                            }
                            // The native buffer is released once, after either kind of copy.
                            documentConverter.lnx_FreeMemory(imagedata);
                            if (imagebytes != null)
                            {
                                imgdef = new vdImageDef(document) { Name = document.Images.getUniqueTableName("OLE2DXF") };
                                imgdef.InternalSetBytes(imagebytes);
                            }
                            return imgdef;
                        }
                        return null;
                    }
                    catch { }
                    return null;
                }
                object result = null;
                ManagexFiles xfiles = vdXFiles.module(document);
                if (xfiles != null)
                {
                    return xfiles.OleBytesToImageBytes(document, dxfbytes, width, height);
                }

                IntPtr libptr = IntPtr.Zero;
                libptr = ConversionUtilities.GetNewDwgModule();
                if (libptr == IntPtr.Zero)
                    return null;
                IntPtr funcptr = Kernel32.GetProcAddress(libptr, "OleBytesToImageBytes");
                if (funcptr == IntPtr.Zero)
                    return null;
                OleBytesToImageBytesFunc _delFunc = (OleBytesToImageBytesFunc)Marshal.GetDelegateForFunctionPointer(
                        funcptr, typeof(OleBytesToImageBytesFunc));
                try
                {
                    result = _delFunc(document, dxfbytes, width, height);
                }
                catch
                {
                    result = null;
                }
                // The export returns an object; anything that is not a vdImageDef comes back as
                // null.
                return result as vdImageDef;
            }
        }

        /// <summary>
        /// Wraps an image's bytes as OLE data. Returns null when the image has no valid definition
        /// or the conversion fails.
        /// </summary>
        public static ByteArray OleBytesFromImageBytes(vdImage image)
        {
            lock (lockThreadObj)
            {
                if (Validate() == false)
                    return null;
                if (documentConverter.UseMono)
                {
                    try
                    {
                        if (image.ImageDefinition != null && image.ImageDefinition.IsImageValid())
                        {
                            byte[] bytes = image.ImageDefinition.InternalGetBytes().ToByteArray();
                            IntPtr bytesptr = Marshal.AllocCoTaskMem(bytes.Length);
                            Marshal.Copy(bytes, 0, bytesptr, bytes.Length);
                            IntPtr oledata = IntPtr.Zero;
                            int datasize = 0;
                            double width = image.Width;
                            double height = image.Height;
                            documentConverter.lnx_OleBytesFromImageBytes(bytesptr, bytes.Length, image.InsertionPoint.x, image.InsertionPoint.y, image.InsertionPoint.z, width, height, ref oledata, ref datasize);
                            Marshal.FreeCoTaskMem(bytesptr);
                            if (oledata != IntPtr.Zero)
                            {
                                byte[] bb = new byte[datasize];
                                Marshal.Copy(oledata, bb, 0, datasize);
                                ByteArray olebytes = new ByteArray(bb);
                                documentConverter.lnx_FreeMemory(oledata);
                                // On success the image records its definition name in the
                                // "VD_IMAGEDEF_NAME" XProperty.
                                image.XProperties["VD_IMAGEDEF_NAME"] = image.ImageDefinition.Name;
                                return olebytes;
                            }
                        }
                    }
                    catch { }
                    return null;
                }
                ManagexFiles xfiles = vdXFiles.module(image.Document);
                if (xfiles != null)
                {
                    return xfiles.OleBytesFromImageBytes(image);
                }

                ByteArray result = null;
                IntPtr libptr = IntPtr.Zero;
                libptr = ConversionUtilities.GetNewDwgModule();
                if (libptr == IntPtr.Zero)
                    return null;
                IntPtr funcptr = Kernel32.GetProcAddress(libptr, "OleBytesFromImageBytes");
                if (funcptr == IntPtr.Zero)
                    return null;
                OleBytesFromImageBytesFunc _delFunc = (OleBytesFromImageBytesFunc)Marshal.GetDelegateForFunctionPointer(
                        funcptr, typeof(OleBytesFromImageBytesFunc));
                try
                {
                    // The native export fills this array; a false result discards it.
                    result = new ByteArray();
                    if (_delFunc(image, result) == false)
                        result = null;
                }
                catch
                {
                    result = null;
                }
                return result;
            }
        }

        /// <summary>
        /// Joins the SAT lines into one buffer, each followed by CR (13) and LF (10), and converts
        /// it to proxy records. Example: lines of 5 and 3 bytes give a 12-byte buffer.
        /// </summary>
        public static byte[] AcisDataToProxyRecords(vdArray<byte[]> data)
        {
            lock (lockThreadObj)
            {
                if (Validate() == false)
                    return null;
                int size = 0;
                foreach (byte[] line in data)
                    size += line.Length + 2;
                byte[] satData = new byte[size];
                size = 0;
                foreach (byte[] line in data)
                {
                    foreach (byte b in line)
                    {
                        satData[size] = b;
                        size++;
                    }
                    satData[size] = 13;
                    size++;
                    satData[size] = 10;
                    size++;
                }
                byte[] proxydata = null;
                IntPtr ptr = IntPtr.Zero;
                // The Unix route copies the native buffer and then frees it.
                if (documentConverter.UseMono)
                {
                    int dataSize = 0;
                    ptr = documentConverter.lnx_ACISDataToProxy(satData, satData.Length, ref dataSize);
                    if (ptr != IntPtr.Zero)
                    {
                        proxydata = new byte[dataSize];
                        Marshal.Copy(ptr, proxydata, 0, dataSize);
                        try
                        {
                            documentConverter.lnx_FreeMemory(ptr);
                        }
                        catch { }
                    }
                }
                else
                {
                    ManagexFiles xfiles = vdXFiles.module(null);
                    if (xfiles != null)
                    {
                        return xfiles.ACISDataToProxy(satData);
                    }

                    IntPtr libptr = ConversionUtilities.GetNewDwgModule();
                    if (libptr == IntPtr.Zero)
                        return null;
                    IntPtr funcptr = Kernel32.GetProcAddress(libptr, "ACISDataToProxy");
                    if (funcptr == IntPtr.Zero)
                    {
                        return null;
                    }

                    ACISDataToProxyFunc _delFunc = (ACISDataToProxyFunc)Marshal.GetDelegateForFunctionPointer(
                            funcptr, typeof(ACISDataToProxyFunc));
                    try
                    {
                        ptr = _delFunc(satData, satData.Length);
                        if (ptr == IntPtr.Zero)
                            return null;
                        proxydata = VectorDraw.WinMessages.Kernel32.HandleToBytes(ptr);
                        VectorDraw.WinMessages.Kernel32.GlobalFree(ptr);
                    }
                    catch
                    {
                        proxydata = null;
                    }
                }
                return proxydata;
            }
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool Dwg2Dxf([MarshalAs(UnmanagedType.Interface)] object document, [MarshalAs(UnmanagedType.BStr)] string dwgfilename, [MarshalAs(UnmanagedType.BStr)] string dxffilename, DxfVersion version, bool purgeUnusedBlocks);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool Dxf2Dwg([MarshalAs(UnmanagedType.Interface)] object document, [MarshalAs(UnmanagedType.BStr)] string dxffilename, [MarshalAs(UnmanagedType.BStr)] string dwgfilename);

        /// <summary>
        /// ComVisible so the values can cross to native code. On Unix the enum name itself is sent
        /// as the version string, e.g. "DXF2000".
        /// </summary>
        [ComVisible(true)]
        public enum DxfVersion : int
        {
            Default = 0,
            DXF12 = 1,
            DXF2000 = 2,
            DXF2004 = 3,
        }

        /// <summary>
        /// Returns an int result; openpdf treats 0 as success.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int OpenPdf([MarshalAs(UnmanagedType.Interface)] object document, [MarshalAs(UnmanagedType.BStr)] string pdffilename, int pageindex);
        /// <summary>
        /// Converts a DWG or other readable file into a DXF of the given version. On Unix it uses
        /// the library's convert with page index -1 and reports any nonzero result. Otherwise the
        /// managed or native DWG2DXF runs under the shared lock.
        /// </summary>
        public static bool ConvertDwg2Dxf(vdDocument document, string dwgfilename, string dxffilename, DxfVersion version, bool purgeUnusedBlocks)
        {
            lock (document)
            {
                bool retval = false;
                if (Validate() == false)
                {
                    document.RaiseGenericError("vdDocument.Open", "Unsupported File Format");
                    return false;
                }
                if (documentConverter.UseMono)
                {
                    retval = documentConverter.convert(document, dwgfilename, dxffilename, version.ToString(), -1) == 0;
                    if (retval == false)
                        document.RaiseGenericError("vdDocument.Open", "Error converting from " + dwgfilename);
                }
                else
                {
                    ManagexFiles xfiles = vdXFiles.module(document);
                    if (xfiles != null)
                    {
                        lock (ConversionUtilities.lockThreadObj)
                        {
                            return xfiles.DWG2DXF(document, dwgfilename, dxffilename, version, purgeUnusedBlocks);
                        }
                    }
                    IntPtr libptr = IntPtr.Zero;
                    libptr = ConversionUtilities.GetNewDwgModule();
                    if (libptr == IntPtr.Zero)
                    {
                        document.RaiseGenericError("vdDocument.Open", "Missing Libraries");
                        return false;
                    }
                    string funcName = "DWG2DXF";
                    IntPtr oleFunctptr = Kernel32.GetProcAddress(libptr, funcName);
                    if (oleFunctptr == IntPtr.Zero)
                    {
                        return false;
                    }
                    Dwg2Dxf _DocumentToOLEBitmap = (Dwg2Dxf)Marshal.GetDelegateForFunctionPointer(
                            oleFunctptr, typeof(Dwg2Dxf));
                    try
                    {
                        lock (ConversionUtilities.lockThreadObj)
                        {
                            retval = _DocumentToOLEBitmap(document, dwgfilename, dxffilename, version, purgeUnusedBlocks);
                        }
                    }
                    catch (Exception ex)
                    {
                        document.RaiseGenericError("vdDocument.Open", ex.Message);
                        retval = false;
                    }
                }
                return retval;
            }
        }
        /// <summary>
        /// Converts a DXF into a DWG. On Unix the target version comes from
        /// FileProperties.ExternalFileVersion.
        /// </summary>
        public static bool ConvertDxf2Dwg(vdDocument document, string dxffilename, string dwgfilename)
        {
            lock (document)
            {
                bool retval = false;
                if (Validate() == false)
                {
                    document.RaiseGenericError("vdDocument.Open", "Unsupported File Format");
                    return false;
                }
                if (documentConverter.UseMono)
                {
                    retval = documentConverter.convert(document, dxffilename, dwgfilename, document.FileProperties.ExternalFileVersion, -1) == 0;
                    if (retval == false)
                        document.RaiseGenericError("vdDocument.Open", "Error converting to " + dwgfilename);
                }
                else
                {
                    ManagexFiles xfiles = vdXFiles.module(document);
                    if (xfiles != null)
                    {
                        lock (ConversionUtilities.lockThreadObj)
                        {
                            return xfiles.DXF2DWG(document, dxffilename, dwgfilename);
                        }
                    }
                    IntPtr libptr = IntPtr.Zero;
                    libptr = ConversionUtilities.GetNewDwgModule();
                    if (libptr == IntPtr.Zero)
                    {
                        document.RaiseGenericError("vdDocument.Open", "Missing Libraries");
                        return false;
                    }
                    string funcName = "DXF2DWG";
                    IntPtr oleFunctptr = Kernel32.GetProcAddress(libptr, funcName);
                    if (oleFunctptr == IntPtr.Zero)
                    {
                        return false;
                    }
                    Dxf2Dwg _DocumentToOLEBitmap = (Dxf2Dwg)Marshal.GetDelegateForFunctionPointer(
                            oleFunctptr, typeof(Dxf2Dwg));
                    try
                    {
                        lock (ConversionUtilities.lockThreadObj)
                        {
                            retval = _DocumentToOLEBitmap(document, dxffilename, dwgfilename);
                        }
                    }
                    catch (Exception ex)
                    {
                        document.RaiseGenericError("vdDocument.Open", ex.Message);
                        retval = false;
                    }
                }
                return retval;
            }
        }

        /// <summary>
        /// Exports through the managed DwfExport or the native "DwfExport" export. On Unix it
        /// defers to SaveDwg before the document is locked; SaveDwg writes a temporary DXF and
        /// converts it.
        /// </summary>
        public static bool ExportSVG_DWF(string FileName, vdDocument doc, Delegate Percent)
        {
            if (documentConverter.UseMono)
                return SaveDwg(doc, FileName);
            lock (doc)
            {
                if (Validate() == false)
                {
                    doc.RaiseGenericError("vdDocument.Save", "Unsupported File Format");
                    return false;
                }
                ManagexFiles xfiles = vdXFiles.module(doc);
                if (xfiles != null)
                {
                    lock (ConversionUtilities.lockThreadObj)
                    {
                        return xfiles.DwfExport(doc, FileName);
                    }
                }
                IntPtr libptr = ConversionUtilities.GetNewDwgModule();
                string funcName = "DwfExport";
                if (libptr == IntPtr.Zero)
                    return false;
                IntPtr exportptr = Kernel32.GetProcAddress(libptr, funcName);
                if (exportptr == IntPtr.Zero)
                    return false;
                Export _Export = (Export)Marshal.GetDelegateForFunctionPointer(
                        exportptr, typeof(Export));
                bool retval = false;
                try
                {
                    lock (ConversionUtilities.lockThreadObj)
                    {
                        retval = _Export(doc, FileName);
                    }
                }
                catch (Exception ex)
                {
                    doc.RaiseGenericError("vdDocument.Open", ex.Message);
                    retval = false;
                }
                return retval;
            }
        }
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool Export([MarshalAs(UnmanagedType.Interface)] object document, [MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// Accepts only ".dwf" names and hands them to OpenDwg, which picks the DWF reader by
        /// extension.
        /// </summary>
        public static bool OpenDwf(vdDocument document, string filename)
        {
            if (Serialize.Activator.IsExtensionOf(filename, ".dwf") == false)
                return false;
            return OpenDwg(document, filename);
        }

        /// <summary>
        /// Opens one PDF page into the document. Unix codes: 0 success, 1 when the converted DXF
        /// did not open, 2 on an exception, any other value the converter's own error. On the other
        /// routes, 3 means the format, module or export is missing or the read failed; otherwise
        /// the converter's result is returned.
        /// </summary>
        public static int openpdf(vdDocument document, string filename, int pageindex)
        {
            int retval = (int)1;
            lock (document)
            {
                retval = 3;
                if (Validate() == false)
                {
                    document.RaiseGenericError("vdDocument.Open", "Unsupported File Format");
                    return 3;
                }

                if (documentConverter.UseMono)
                {
                    document.New();
                    string tmpdir = documentConverter.getTempFileName(".dxf");
                    string support = document.SupportPath;
                    int succes = -1;
                    try
                    {
                        succes = documentConverter.convert(document, filename, tmpdir, "", pageindex);
                        if (succes == 0)
                        {
                            document.SupportPath += ";" + System.IO.Path.GetDirectoryName(filename);
                            bool res = document.Open(tmpdir);
                            if (res)
                                documentConverter.ClearDocument(document);
                            // ClearDocument runs only after a successful open.
                            succes = res ? 0 : 1;
                        }
                        else
                            document.RaiseGenericError("vdDocument.Open", "Error converting from " + filename);
                    }
                    catch (Exception ex)
                    {
                        document.RaiseGenericError("vdDocument.Open", ex.Message);
                        succes = 2;
                    }
                    document.SupportPath = support;
                    try
                    {
                        System.IO.File.Delete(tmpdir);
                    }
                    catch (Exception ex)
                    {
                        document.RaiseGenericError("vdDocument.Open", ex.Message);
                    }
                    return (int)succes;
                }
                ManagexFiles xfiles = vdXFiles.module(document);
                if (xfiles != null)
                {
                    lock (ConversionUtilities.lockThreadObj)
                    {
                        return xfiles.OpenPdf(document, filename, pageindex);
                    }
                }
                IntPtr libptr = IntPtr.Zero;
                libptr = ConversionUtilities.GetNewPDFModule();
                if (libptr == IntPtr.Zero)
                {
                    document.RaiseGenericError("vdDocument.Open", "Missing Libraries");
                    return 3;
                }
                string funcName = "OpenPdf";
                IntPtr pdftodocumentptr = Kernel32.GetProcAddress(libptr, funcName);
                if (pdftodocumentptr == IntPtr.Zero)
                {
                    return 3;
                }
                OpenPdf _PdfOpen = (OpenPdf)Marshal.GetDelegateForFunctionPointer(
                        pdftodocumentptr, typeof(OpenPdf));

                bool opendone = false;
                document.UndoHistory.PushEnable(false);
                document.FreezeActionsStack.Push(true);

                vdDocument.OpenFlagsEnum _flgs = document.Openflags;
                document.Openflags |= vdDocument.OpenFlagsEnum.NoModification;       //Disable document to be modified
                document.Openflags |= vdDocument.OpenFlagsEnum.OnlyCacheMode;         // Indicates that the document will only be used as a cache. Mainly used for temporal opened document that will be close immidietly after the using the document, and no other access is needed from other classes.

                // -1 means "use the default page" when vdFileProperties.DefaultPDFPage is above
                // -2. Example: DefaultPDFPage 0 makes the call read page 0; at -2, -1 is passed
                // through.
                if (pageindex == -1 && vdFileProperties.DefaultPDFPage > -2)
                    pageindex = vdFileProperties.DefaultPDFPage;
                try
                {
                    lock (ConversionUtilities.lockThreadObj)
                    {
                        retval = _PdfOpen(document, filename, pageindex);
                    }
                }
                catch (Exception ex)
                {
                    // If the read throws and clipping was not already disabled, it is retried once
                    // with clipping disabled. The XOR afterwards clears the flag that was just
                    // set.
                    if ((document.FileProperties.PDFImportProperties & vdFileProperties.PDFImportPropertiesFlags.EntryList_ForceDeactivateClipping) == 0)
                    {
                        document.RaiseGenericError("vdDocument.Open", "Error with clipping.Try open with out clipping");
                        document.FileProperties.PDFImportProperties |= vdFileProperties.PDFImportPropertiesFlags.EntryList_ForceDeactivateClipping;
                        try
                        {
                            lock (ConversionUtilities.lockThreadObj)
                            {
                                retval = _PdfOpen(document, filename, pageindex);
                            }
                        }
                        catch
                        {
                        }
                        document.FileProperties.PDFImportProperties ^= vdFileProperties.PDFImportPropertiesFlags.EntryList_ForceDeactivateClipping;
                    }
                    // retval is still 3 unless the retry returned. So the error is raised and the
                    // document cleared unless the retry gave 0.
                    if (retval != 0)
                    {
                        document.RaiseGenericError("vdDocument.Open", ex.Message);
                        retval = 3;
                        opendone = true;
                    }
                }
                finally
                {
                    // Restores the open flags, the action stack and the undo state on every path.
                    document.Openflags = _flgs;
                    document.FreezeActionsStack.Pop();
                    document.UndoHistory.PopEnable();
                }
                if (opendone)
                    document.ClearAll();
                return (int)retval;
            }
        }
        /// <summary>
        /// Renders one PDF page into a new width × height bitmap. Returns null unless the renderer
        /// returns 0.
        /// </summary>
        public static System.Drawing.Bitmap PDFPageBitmapPreview(vdDocument document, string pdffilename, int pageid, int width, int height)
        {
            lock (document)
            {
                Bitmap thumb = null;

                if (Validate() == false)
                {
                    document.RaiseGenericError("PDFPageBitmapPreview", "Unsupported File Format");
                    return null;
                }
                if (documentConverter.UseMono)
                {
                    try
                    {
                        Bitmap bmp = new Bitmap(width, height);
                        // Locked as 24-bit RGB so the renderer writes straight into the bitmap's
                        // memory through Scan0 and Stride. It is unlocked before being returned.
                        BitmapData image_data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                        int retval = documentConverter.lnx_PDF_RenderPageToBitmap(pdffilename, pageid, bmp.Width, bmp.Height, image_data.Scan0, image_data.Stride);
                        bmp.UnlockBits(image_data);
                        if (retval == 0)
                            thumb = bmp;
                    }
                    catch (Exception ex)
                    {
                        document.RaiseGenericError("PDFPageBitmapPreview", ex.Message);
                    }
                    return thumb;
                }
                ManagexFiles xfiles = vdXFiles.module(document);
                if (xfiles != null)
                {
                    return xfiles.PDF_RenderPageToBitmap(pdffilename, pageid, width, height);
                }
                IntPtr libptr = IntPtr.Zero;
                libptr = ConversionUtilities.GetNewPDFModule();
                if (libptr == IntPtr.Zero)
                {
                    document.RaiseGenericError("PDFPageBitmapPreview", "Missing Libraries");
                    return null;
                }
                string funcName = "PDF_RenderPageToBitmap";
                IntPtr pdftodocumentptr = Kernel32.GetProcAddress(libptr, funcName);
                if (pdftodocumentptr == IntPtr.Zero)
                    return thumb;

                PDF_RenderPageToBitmap _PDF_RenderPageToBitmap = (PDF_RenderPageToBitmap)Marshal.GetDelegateForFunctionPointer(
                        pdftodocumentptr, typeof(PDF_RenderPageToBitmap));

                try
                {
                    Bitmap bmp = new Bitmap(width, height);
                    BitmapData image_data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                    int retval = _PDF_RenderPageToBitmap(pdffilename, pageid, bmp.Width, bmp.Height, image_data.Scan0, image_data.Stride);
                    bmp.UnlockBits(image_data);
                    if (retval == 0)
                        thumb = bmp;
                }
                catch (Exception ex)
                {
                    document.RaiseGenericError("PDFPageBitmapPreview", ex.Message);
                }
                return thumb;
            }
        }
        /// <summary>
        /// Returns { width, height } for one PDF page, or null.
        /// </summary>
        public static double[] PDFGetPageSizeByIndex(vdDocument document, string pdffilename, int index)
        {
            lock (document)
            {
                double[] retval = null;
                if (Validate() == false)
                {
                    document.RaiseGenericError("PDFGetPageSizeByIndex", "Unsupported File Format");
                    return null;
                }
                if (documentConverter.UseMono)
                {
                    try
                    {
                        double width = 0;
                        double height = 0;
                        int result = documentConverter.lnx_PDF_GetPageSizeByIndex(pdffilename, index, ref width, ref height);
                        if (result == 0)
                            retval = new double[] { width, height };
                    }
                    catch (Exception ex)
                    {
                        document.RaiseGenericError("PDFGetPageSizeByIndex", ex.Message);
                    }
                    return retval;
                }
                ManagexFiles xfiles = vdXFiles.module(document);
                if (xfiles != null)
                {
                    return xfiles.PDF_GetPageSizeByIndex(pdffilename, index);
                }
                IntPtr libptr = IntPtr.Zero;
                libptr = ConversionUtilities.GetNewPDFModule();
                if (libptr == IntPtr.Zero)
                {
                    document.RaiseGenericError("PDFGetPageSizeByIndex", "Missing Libraries");
                    return null;
                }
                string funcName = "PDF_GetPageSizeByIndex";
                IntPtr _func = Kernel32.GetProcAddress(libptr, funcName);
                if (_func == IntPtr.Zero)
                {
                    return null;
                }
                PDF_GetPageSizeByIndex _PDF_GetPageSizeByIndex = (PDF_GetPageSizeByIndex)Marshal.GetDelegateForFunctionPointer(
                        _func, typeof(PDF_GetPageSizeByIndex));

                try
                {
                    double width = 0;
                    double height = 0;
                    int result = _PDF_GetPageSizeByIndex(pdffilename, index, ref width, ref height);
                    if (result == 0)
                        retval = new double[] { width, height };
                }
                catch (Exception ex)
                {
                    document.RaiseGenericError("PDFGetPageSizeByIndex", ex.Message);
                }
                return retval;
            }
        }
        /// <summary>
        /// Native page-size export; the file name goes as a BSTR here, not as the ANSI string of
        /// the Unix export.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int PDF_GetPageSizeByIndex([MarshalAs(UnmanagedType.BStr)] string pdffilename, int index, ref double width, ref double height);

        /// <summary>
        /// Returns the page count: -1 on failure, except 0 when the native module is missing.
        /// </summary>
        public static int PDFGetPageCount(vdDocument document, string pdffilename)
        {
            lock (document)
            {
                int retval = -1;
                if (Validate() == false)
                {
                    document.RaiseGenericError("PDFGetPageCount", "Unsupported File Format");
                    return -1;
                }
                if (documentConverter.UseMono)
                {
                    try
                    {
                        retval = documentConverter.lnx_PDF_GetPageCount(pdffilename);
                    }
                    catch (Exception ex)
                    {
                        document.RaiseGenericError("PDFGetPageCount", ex.Message);
                    }
                    return retval;
                }
                ManagexFiles xfiles = vdXFiles.module(document);
                if (xfiles != null)
                {
                    return xfiles.PDF_GetPageCount(pdffilename);
                }
                IntPtr libptr = IntPtr.Zero;
                libptr = ConversionUtilities.GetNewPDFModule();
                if (libptr == IntPtr.Zero)
                {
                    document.RaiseGenericError("PDFGetPageCount", "Missing Libraries");
                    return 0;
                }
                string funcName = "PDF_GetPageCount";
                IntPtr _func = Kernel32.GetProcAddress(libptr, funcName);
                if (_func == IntPtr.Zero)
                {
                    return -1;
                }
                PDF_GetPageCount _PDF_GetPageCount = (PDF_GetPageCount)Marshal.GetDelegateForFunctionPointer(
                        _func, typeof(PDF_GetPageCount));

                try
                {
                    retval = _PDF_GetPageCount(pdffilename);
                }
                catch (Exception ex)
                {
                    document.RaiseGenericError("PDFGetPageCount", ex.Message);
                }
                return retval;
            }
        }
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int PDF_GetPageCount([MarshalAs(UnmanagedType.BStr)] string pdffilename);

        /// <summary>
        /// Native renderer that fills the locked bitmap memory at first_scan using the given
        /// stride.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int PDF_RenderPageToBitmap([MarshalAs(UnmanagedType.BStr)] string pdffilename, int pageid, int width, int height, IntPtr first_scan, int stride);

        /// <summary>
        /// Case-insensitive suffix test over seven extensions, so ".STP" matches while
        /// "file.dwg.bak" does not.
        /// </summary>
        private static bool IsOpenDesignExtension(string source)
        {
            return source.EndsWith(".dwg", StringComparison.InvariantCultureIgnoreCase) ||
            source.EndsWith(".dxf", StringComparison.InvariantCultureIgnoreCase) ||
            source.EndsWith(".dgn", StringComparison.InvariantCultureIgnoreCase) ||
            source.EndsWith(".dwf", StringComparison.InvariantCultureIgnoreCase) ||
            source.EndsWith(".dae", StringComparison.InvariantCultureIgnoreCase) ||
            source.EndsWith(".stp", StringComparison.InvariantCultureIgnoreCase) ||
            source.EndsWith(".step", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Converts between two supported formats in one step. Both names must pass
        /// IsOpenDesignExtension, and on Unix it returns false. Otherwise the managed or native
        /// Convert runs under the shared lock, and an exception gives false.
        /// </summary>
        public static bool ConvertDrawingsEx(vdDocument document, string source, string dest)
        {
            if (!IsOpenDesignExtension(source) || !IsOpenDesignExtension(dest))
                return false;

            if (documentConverter.UseMono)
                return false;
            ManagexFiles cxfiles = vdXFiles.module(document);
            if (cxfiles != null)
            {
                lock (ConversionUtilities.lockThreadObj)
                {
                    return cxfiles.Convert(document, source, dest);
                }
            }
            else
            {
                IntPtr libptr = ConversionUtilities.GetNewDwgModule();
                if (libptr == IntPtr.Zero)
                    return false;
                bool retval = false;
                try
                {
                    IntPtr exportOLEdataptr = Kernel32.GetProcAddress(libptr, "Convert");
                    if (exportOLEdataptr == IntPtr.Zero)
                    {
                        return false;
                    }

                    ConvertOD Convert = (ConvertOD)Marshal.GetDelegateForFunctionPointer(
                            exportOLEdataptr, typeof(ConvertOD));
                    lock (ConversionUtilities.lockThreadObj)
                    {
                        retval = Convert(document, source, dest);
                    }
                }
                catch { }
                return retval;
            }

        }
      

        /// <summary>
        /// Converts MText contents to RTF. The escaped braces "\{" and "\}" are swapped for the
        /// placeholders "\v0000" and "\v0001" before conversion and swapped back in the result.
        /// Returns null when Validate fails and an empty string when no converter answers.
        /// </summary>
        public static string MtextContentsToRtf(string _mtextContents)
        {
            string mtextContents = _mtextContents;
            mtextContents = mtextContents.Replace("\\{", "\\v0000");
            mtextContents = mtextContents.Replace("\\}", "\\v0001");
            lock (lockThreadObj)
            {
                if (Validate() == false)
                    return null;
                if (documentConverter.UseMono)
                {
                    int size = 0;
                    var res = documentConverter.lnx_MtextContentsToRtf(mtextContents, ref size);
                    if (res != IntPtr.Zero)
                    {
                        byte[] bb = new byte[size];
                        Marshal.Copy(res, bb, 0, size);
                        try
                        {
                            documentConverter.lnx_FreeMemory(res);
                        }
                        catch { }
                        // UTF-8 decoding of the native buffer, followed by the placeholder swap.
                        return System.Text.Encoding.UTF8.GetString(bb).Replace("\\v0000", "\\{").Replace("\\v0001", "\\}");
                    }
                    return string.Empty;
                }
                ManagexFiles xfiles = vdXFiles.module(null);
                if (xfiles != null)
                {
                    return xfiles.MtextContentsToRtf(mtextContents).Replace("\\v0000", "\\{").Replace("\\v0001", "\\}");
                }

                IntPtr libptr = ConversionUtilities.GetNewDwgModule();
                if (libptr == IntPtr.Zero)
                    return string.Empty;
                IntPtr exportOLEdataptr = Kernel32.GetProcAddress(libptr, "MtextContentsToRtf");
                if (exportOLEdataptr == IntPtr.Zero)
                {
                    return string.Empty;
                }

                MtextContentsToRtfFunc _delFunc = (MtextContentsToRtfFunc)Marshal.GetDelegateForFunctionPointer(
                        exportOLEdataptr, typeof(MtextContentsToRtfFunc));
                try
                {
                    // The native export fills this with one code per character; e.g. 72, 105
                    // becomes "Hi".
                    Int32Array veriri = new Int32Array();
                    _delFunc(mtextContents, veriri);
                    string temp = "";
                    for (int i = 0; i < veriri.Count; i++)
                        temp += ((char)veriri[i]);
                    temp = temp.Replace("\\v0000", "\\{");
                    temp = temp.Replace("\\v0001", "\\}");
                    return temp;
                }
                catch
                {
                }
                return string.Empty;
            }

        }
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void MtextContentsToRtfFunc([MarshalAs(UnmanagedType.BStr)] string rtfcontents, [MarshalAs(UnmanagedType.Interface)] Int32Array mtextcontents);

        /// <summary>
        /// The reverse conversion, with the same back ends and return rules but no placeholder
        /// handling.
        /// </summary>
        public static string RtfToMtextContents(string rtfContents)
        {
            lock (lockThreadObj)
            {
                if (Validate() == false)
                    return null;
                if (documentConverter.UseMono)
                {
                    int size = 0;
                    var res = documentConverter.lnx_RtfToMtextContents(rtfContents, ref size);
                    if (res != IntPtr.Zero)
                    {
                        byte[] bb = new byte[size];
                        Marshal.Copy(res, bb, 0, size);
                        try
                        {
                            documentConverter.lnx_FreeMemory(res);
                        }
                        catch { }
                        return System.Text.Encoding.UTF8.GetString(bb);
                    }
                    return string.Empty;
                }
                ManagexFiles xfiles = vdXFiles.module(null);
                if (xfiles != null)
                {
                    return xfiles.RtfToMtextContents(rtfContents);
                }

                IntPtr libptr = ConversionUtilities.GetNewDwgModule();
                if (libptr == IntPtr.Zero)
                    return string.Empty;
                IntPtr exportOLEdataptr = Kernel32.GetProcAddress(libptr, "RtfToMtextContents");
                if (exportOLEdataptr == IntPtr.Zero)
                {
                    return string.Empty;
                }

                RtfToMtextContentsFunc _delFunc = (RtfToMtextContentsFunc)Marshal.GetDelegateForFunctionPointer(
                        exportOLEdataptr, typeof(RtfToMtextContentsFunc));
                try
                {
                    Int32Array veriri = new Int32Array();
                    _delFunc(rtfContents, veriri);
                    string temp = "";
                    for (int i = 0; i < veriri.Count; i++)
                        temp += ((char)veriri[i]);
                    return temp;
                }
                catch
                {
                }
                return string.Empty;
            }

        }
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void RtfToMtextContentsFunc([MarshalAs(UnmanagedType.BStr)] string rtfcontents, [MarshalAs(UnmanagedType.Interface)] Int32Array mtextcontents);

        /// <summary>
        /// Native SAT export returning a memory handle, which is released with GlobalFree.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr ACISDataToProxyFunc(byte[] satData, int length);
        /// <summary>
        /// Native one-step conversion between two files.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool ConvertOD([MarshalAs(UnmanagedType.Interface)] object document, [MarshalAs(UnmanagedType.BStr)] string sorce, [MarshalAs(UnmanagedType.BStr)] string dest);
        /// <summary>
        /// Native OLE writer that fills the ByteArray passed in.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool OleBytesFromImageBytesFunc([MarshalAs(UnmanagedType.Interface)] object image, [MarshalAs(UnmanagedType.Interface)] object dxfbytes);
        /// <summary>
        /// Native OLE reader returning the image definition as an object.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.Interface)]
        private delegate object OleBytesToImageBytesFunc([MarshalAs(UnmanagedType.Interface)] object document, [MarshalAs(UnmanagedType.Interface)] object dxfbytes, double width, double height);
        /// <summary>
        /// Native tolerance export returning a memory handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr ToleranceDataToProxyFunc(string text, double px, double py, double pz, double vx, double vy, double vz, double dx, double dy, double dz, int TextColor, double TextHeight, double ScaleFactor, int DimLineColor);

        /// <summary>
        /// Contract of the managed converter created by vdXFiles.module. Each member stands in for
        /// the native export with the same purpose and returns the same kind of result, so callers
        /// pass its value straight through. The dump finalizer calls UnInit.
        /// </summary>
        public interface ManagexFiles
        {
            bool OpenDwg(vdDocument document, string filename);
            bool Init();
            void UnInit();
            byte[] ToleranceDataToProxy(string Textstring, double px, double py, double pz, double vx, double vy, double vz, double dx, double dy, double dz, int TextColor, double TextHeight, double ScaleFactor, int DimLineColor);
            byte[] ACISDataToProxy(byte[] satData);
            vdImageDef OleBytesToImageBytes(vdDocument document, ByteArray dxfbytes, double width, double height);
            ByteArray OleBytesFromImageBytes(vdImage image);
            bool SaveDwg(vdDocument doc, string filename);
            bool DXF2DWG(vdDocument doc, string dxffilename, string dwgfilename);
            bool DWG2DXF(vdDocument doc, string dwgfilename, string dxffilename, DxfVersion dxfversion, bool purgeUnusedBlocks);
            ByteArray GetThumbnailImage(vdDocument doc, string filename);
            bool OpenDgn(vdDocument doc, string filename);
            bool SaveDgn(vdDocument doc, string filename);
            MemoryStream SaveToMemory(vdDocument doc, string filetypeExtension);
            bool LoadFromMemory(vdDocument doc, Stream instream, string filetypeExtension);
            bool OpenCollada(vdDocument doc, string filename);
            bool SaveCollada(vdDocument doc, string filename);
            bool OpenDwf(vdDocument doc, string filename);
            bool DwfExport(vdDocument doc, string filename);
            int ImportPrintStyle(vdPrintStyleTable vdpst, string filename);
            /// <summary>
            /// Receives the ctb template bytes and the sorted lineweights built by
            /// ExportPrintStyle.
            /// </summary>
            int ExportPrintStyle(vdPrintStyleTable vdpst, string directoryname, byte[] acad_ctb, double[] lweights);
            double[] PDF_GetPageSizeByIndex(string pdffilename, int index);
            Bitmap PDF_RenderPageToBitmap(string pdffilename, int pageid, int width, int height);
            int PDF_GetPageCount(string pdffilename);
            int OpenPdf(vdDocument doc, string pdffilename, int pageindex);
            bool Convert(vdDocument doc, string source, string dest);
            string MtextContentsToRtf(string source);
            string RtfToMtextContents(string source);
            bool OpenSTEP(vdDocument doc, string filename);
        }

    }
}
