/*
 * Converts one drawing file into another format in a single blocking call. convert builds a fresh
 * document component, opens ImportFile through it, picks an export route from ExportFile's
 * extension, then tears the component down again. Image and plot extensions go through the model
 * printer, .pdf through one printer per model and layout, .ifc through the IFC component, and
 * everything else through the document's own SaveAs. Document progress and error events are
 * relayed to the converter's own events with full paths shortened to file names, and each progress
 * callback is also where Cancel takes effect and where Pause blocks the working thread.
 * ImportProperties are copied into the document before opening, ExportProperties are applied after
 * opening and while printing, and the outcome is stored as an exit code.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using VectorDraw.Generics;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;
using VectorDraw.Serialize;

namespace VectorDraw.Professional.Converter
{
    public class vdConverter
    {
        /// <summary>
        /// Static, so it is shared by every vdConverter in the process. It starts signalled; Pause
        /// resets it, and the next progress callback then blocks in WaitOne until Resume sets it
        /// again.
        /// </summary>
        private static EventWaitHandle waitHandle = new ManualResetEvent(true);

        public delegate void ErrorDelegate(object sender, string message);

        /// <summary>
        /// Handlers receive the missing path by reference and may replace it and set success, which
        /// is passed back to the document unchanged by the relay.
        /// </summary>
        public delegate void NoFileFindDelegate(object sender, ref string filepath, ref bool success);

        public delegate void ProgressDelegate(object sender, string jobdescription, int percentage);

        public event ProgressDelegate OnProgress;
        public event ErrorDelegate OnError;

        public event NoFileFindDelegate OnNoFileFind;


        private string mImportFile = "";
        private string mExportFile = "";
        /// <summary>
        /// Replaced by the list the document reports when an export writes companion files.
        /// </summary>
        private string[] mExtraExportedFiles = new string[0];
        /// <summary>
        /// Exit codes set by convert: -1 before any run, 0 success, 1 import failed, 2 export
        /// failed, 3 cancelled, 4 any other exception.
        /// </summary>
        private int mExitCode = -1;
        private bool mIsCancel;
        private bool mIsPaused;
        private ExportProperties mExportProperties = new ExportProperties();
        private ImportProperties mImportProperties = new ImportProperties();
        private vdIFC.vdIFCComponent vdIFCComponent1;
        private Professional.Components.vdDocumentComponent mDocComponent;

        /// <summary>
        /// Checks licensing for both the document library and the IFC component against the
        /// assembly that called the constructor.
        /// </summary>
        public vdConverter()
        {
            Components.LicManager.Validate(typeof(vdDocument), this, Assembly.GetCallingAssembly());
            Components.LicManager.Validate(typeof(vdIFC.vdIFCComponent), this, Assembly.GetCallingAssembly());
        }


        public string ImportFile
        {
            set
            {
                mImportFile = value;
            }
            get
            {
                return mImportFile;
            }
        }

        public string ExportFile
        {
            set
            {
                mExportFile = value;
            }
            get
            {
                return mExportFile;
            }
        }

        public string[] ExtraExportedFiles
        {
            get
            {
                return mExtraExportedFiles;
            }
        }

        public int ExitCode
        {
            get
            {
                return mExitCode;
            }
        }

        /// <summary>
        /// Every path through convert that reaches its catch or its branches sets a code of 0 or
        /// above, so this turns true after the first completed run.
        /// </summary>
        public bool HasExited
        {
            get
            {
                return mExitCode >= 0;
            }
        }

        public bool IsPaused
        {
            get
            {
                return mIsPaused;
            }
        }

        public ExportProperties ExportProperties
        {
            get
            {
                return mExportProperties;
            }
        }

        public ImportProperties ImportProperties
        {
            get
            {
                return mImportProperties;
            }
        }


        /// <summary>
        /// Only sets a flag. The conversion stops with an exception at its next progress callback,
        /// which convert maps to exit code 3. A flag set while idle makes the next convert stop at
        /// its first progress report.
        /// </summary>
        public void Cancel()
        {
            mIsCancel = true;
        }

        /// <summary>
        /// Meant to be called from another thread while convert runs, since the working thread
        /// blocks inside its next progress callback. Repeated calls are ignored. A Cancel issued
        /// while paused acts only at the progress call after Resume, because the cancel check runs
        /// before the wait.
        /// </summary>
        public void Pause()
        {
            if (mIsPaused)
                return;
            mIsPaused = true;
            waitHandle.Reset();
        }

        /// <summary>
        /// Releases a thread blocked in document_OnProgress; calls made when not paused are
        /// ignored.
        /// </summary>
        public void Resume()
        {
            if (!mIsPaused)
                return;
            mIsPaused = false;
            waitHandle.Set();
        }

        /// <summary>
        /// Usable only between init and uninit, since mDocComponent is null outside that span.
        /// </summary>
        private vdDocument Document
        {
            get
            {
                return mDocComponent.Document;
            }
        }


        /// <summary>
        /// Creates a fresh document component for one conversion and wires it up; it must run
        /// before Document is read. It switches off undo recording, appends the SHX folder beside
        /// the assembly to the support path, hooks the relays and IFC handlers, and creates the IFC
        /// component.
        /// </summary>
        private void init()
        {
            mDocComponent = new Professional.Components.vdDocumentComponent();

            //we won't be using undo
            Document.UndoHistory.PushEnable(false);
            // Set through a type rather than through this document, so it is not limited to this
            // conversion.
            vdxFiles.OpenSave.DisableVdrawDxf = true;

            Document.SupportPath += ";" + VectorDraw.Serialize.Activator.GetAssemplyPath() + "\\SHX";

            Document.GenericError += new vdDocument.GenericErrorEventHandler(document_GenericError);
            Document.OnProgress += new Utilities.ProgressEventHandler(document_OnProgress);
            this.Document.OnExportedExtraFiles += new vdDocument.ExportedExtraFilesEventHandler(document_OnExportedExtraFiles);

            Document.OnNoFileFind += new vdDocument.NoFileFindEventHandler(document_OnNoFileFind);


            //handle ifc
            Document.OnIsValidOpenFormat += new vdDocument.IsValidOpenFormatEventHandler(Doc_OnIsValidOpenFormat);
            Document.OnLoadUnknownFileName += new vdDocument.LoadUnknownFileName(Doc_OnLoadUnknownFileName);
            Document.OnAfterOpenDocument += new vdDocument.AfterOpenDocument(Doc_OnAfterOpenDocument);


            // Flags are OR-ed in, so anything the new document already had set is kept.
            Document.Openflags |= vdDocument.OpenFlagsEnum.OpenStructures;
            Document.Openflags |= vdDocument.OpenFlagsEnum.OpenShapes;
            Document.Openflags |= vdDocument.OpenFlagsEnum.OpenTexts;
            Document.Openflags |= vdDocument.OpenFlagsEnum.OpenImages;
            Document.Openflags |= vdDocument.OpenFlagsEnum.OpenLights;
            Document.Openflags |= vdDocument.OpenFlagsEnum.OpenLayers;

            vdIFCComponent1 = new vdIFC.vdIFCComponent();
            // Gives the IFC component the document's progress meter, and its errors go to the same
            // relay as the document's.
            vdIFCComponent1.MeterProgress = Document.MeterProgress;
            vdIFCComponent1.GenericError += new vdDocument.GenericErrorEventHandler(document_GenericError);
            // Import options are copied here once per convert, so changes made to ImportProperties
            // while a conversion runs are not seen by it.
            Document.FileProperties.EMFImportProperties = mImportProperties.EMFImportProperties;
            Document.FileProperties.PDFImportProperties = mImportProperties.PDFImportProperties;
            Document.FileProperties.IFCImportProperties = mImportProperties.IFCImportProperties;
            Document.FileProperties.ImportDWGFlags = mImportProperties.ImportDWGFlags;
        }

        /// <summary>
        /// Shortens full paths in messages to bare file names, import path first, then export path;
        /// e.g. a message naming C:\in\plan.dwg ends up naming plan.dwg.
        /// </summary>
        string FilterMessage(string message)
        {
            message = message.Replace(mImportFile, System.IO.Path.GetFileName(mImportFile));
            message = message.Replace(mExportFile, System.IO.Path.GetFileName(mExportFile));
            return message;
        }

        void document_OnNoFileFind(object sender, ref string fileName, ref bool success)
        {
            if (OnNoFileFind != null)
                OnNoFileFind(this, ref fileName, ref success);
        }

        /// <summary>
        /// Every document progress report passes here. The listener gets the shortened description
        /// and the percent cast to int, then a pending Cancel throws, and if paused the thread
        /// waits. convert also calls this directly, so cancel and pause are honoured before the
        /// open and before the export.
        /// </summary>
        void document_OnProgress(object sender, long percent, string jobDescription)
        {
            if (OnProgress != null)
            {
                OnProgress(this, FilterMessage(jobDescription), (int)percent);
            }
            checkthrowcancel();
            waitHandle.WaitOne();
        }

        /// <summary>
        /// Relays errors from both the document and the IFC component; forwarding an error does not
        /// change the exit code by itself.
        /// </summary>
        void document_GenericError(object sender, string Membername, string errormessage)
        {
            if (OnError != null)
            {
                OnError(this, string.Format("Error {0} {1}", Membername, FilterMessage(errormessage)));
            }
        }

        void document_OnExportedExtraFiles(object sender, string ParentFileName, string[] ExtraFiles)
        {
            mExtraExportedFiles = ExtraFiles;
        }

        /// <summary>
        /// Only IFC extensions are handled. The file is opened by vdIFCComponent1 with the IFC
        /// flags copied in init, defaults are ensured, and the whole IFC document is added as a
        /// single model entity. The IFC branch of convert relies on that shape to save such a file
        /// unchanged. success stays false for any other file or when Open returns null.
        /// </summary>
        private void Doc_OnLoadUnknownFileName(object sender, string fileName, out bool success)
        {
            success = false;
            vdDocument doc = sender as vdDocument;
            if (vdIFC.vdIFCComponent.IsIFCExtension(fileName))
            {
                vdIFC.vdIFCDocument ifcdoc = vdIFCComponent1.Open(fileName, doc.FileProperties.IFCImportProperties);
                if (ifcdoc != null)
                {
                    doc.EnsureDefaults();
                    doc.Model.Entities.AddItem(ifcdoc);
                    success = true;
                }
            }
        }

        /// <summary>
        /// Overwrites success, so any non-IFC extension is reported as not valid here, whatever
        /// value came in.
        /// </summary>
        private void Doc_OnIsValidOpenFormat(object sender, string extension, ref bool success)
        {
            success = VectorDraw.Professional.vdIFC.vdIFCComponent.IsIFCExtension(extension);
        }


        /// <summary>
        /// Applies the export version and precision to the document's file properties as soon as a
        /// file is opened, which is what SaveAs later uses; ExportFile must therefore be set before
        /// convert.
        /// </summary>
        private void Doc_OnAfterOpenDocument(object sender)
        {
            vdDocument doc = sender as vdDocument;
            SetExportFileProperties(doc.FileProperties);

            // IFC models get best quality flat shading with edges, an orthographic projection on a
            // white background, and a view looking along (1,1,1), then zoom to extents.
            if (VectorDraw.Professional.vdIFC.vdIFCComponent.IsIFCExtension(doc.FileName))
            {
                doc.RenderingQuality = VectorDraw.Render.vdRender.RenderingQualityMode.BestQuality;
                doc.RenderMode = VectorDraw.Render.vdRender.Mode.FlatShadedWithEdges;
                doc.PerspectiveMod = VectorDraw.Render.vdRender.VdConstPerspectiveMod.Orthographic;
                doc.GlobalRenderProperties.EdgeColor = Color.DimGray;
                doc.LensAngle = 75.0;
                doc.Background = Color.White;
                doc.Palette.Forground = Color.LightGray;
                Matrix m = new Matrix();
                m.ApplyWCS2ECS(new Vector(1, 1, 1));//we need the diametric view
                doc.World2ViewMatrix = m;
                doc.ZoomExtents();
            }
            else if (ISFileAnyOf(doc.FileName, new string[] { ".skp", ".stl", ".obj", ".dae", ".stp", ".step", ".svg", ".hpg", ".emf", ".wmf", ".jpg", ".bmp", ".png", ".gif", ".tif", ".ico" }))
            {
                doc.ActiveLayOut = null;
            }
        }

        /// <summary>
        /// The message reaches OnError through the catch in convert, which still sees mIsCancel as
        /// true and records exit code 3.
        /// </summary>
        void checkthrowcancel()
        {
            if (mIsCancel)
                throw new Exception("Conversion canceled by user");
        }

        private void SetExportFileProperties(vdFileProperties vdprops)
        {
            // The version string comes from the export extension; e.g. DWF_A6 with a .dwf file
            // gives A6, and extensions without a version setting give an empty string.
            vdprops.ExternalFileVersion = mExportProperties.VesrionToString(ExportFile);
            vdprops.DoublePrecision = mExportProperties.DoublePrecision;
        }

        /// <summary>
        /// Order matters. Paper and margins are set first, PrintExtents fixes the print window to
        /// the drawing, and Auto orientation compares that window's sides. Only then are the scale
        /// fitted and the drawing centred for the chosen orientation. Auto picks portrait only when
        /// the window is narrower than it is tall, so a square window gives landscape.
        /// </summary>
        private void SetPrinterProperties(vdPrint printer)
        {
            // The enum values equal dots per inch, so Dpi200 gives 200.
            printer.Resolution = (int)mExportProperties.Resolution;

            Size paperSize = mExportProperties.GetPaperSize();
            printer.paperSize = new System.Drawing.Rectangle(0, 0, paperSize.Width, paperSize.Height);
            printer.margins = new MARGINS(0, 0, 0, 0);
            printer.PrintExtents();
            switch (mExportProperties.PaperOrientation)
            {
                case ExportProperties.PaperOrientations.Portrait:
                    printer.LandScape = false;
                    break;
                case ExportProperties.PaperOrientations.LandScape:
                    printer.LandScape = true;
                    break;
                case ExportProperties.PaperOrientations.Auto:
                    if (printer.PrintWindow.Width < printer.PrintWindow.Height)
                        printer.LandScape = false;
                    else
                        printer.LandScape = true;
                    break;
            }

            printer.PrintScaleToFit();
            printer.CenterDrawingToPaper();
            printer.UseDefaultPrinterBkColor = true;


            printer.DocumentName = "VectorDraw Printing Document";
            // In the image branch of convert this is the only way the output path reaches
            // PrintOut.
            printer.PrinterName = mExportFile;
        }

        /// <summary>
        /// Detaches the handlers listed below and disposes both components. Errors during cleanup
        /// are swallowed, so they never replace the conversion's exit code. The fields are nulled
        /// in finally, so the next convert starts from new components.
        /// </summary>
        void uninit()
        {
            try
            {
                if (mDocComponent != null)
                {

                    this.Document.OnIsValidOpenFormat -= new vdDocument.IsValidOpenFormatEventHandler(Doc_OnIsValidOpenFormat);
                    Document.OnLoadUnknownFileName -= new vdDocument.LoadUnknownFileName(Doc_OnLoadUnknownFileName);
                    Document.OnAfterOpenDocument -= new vdDocument.AfterOpenDocument(Doc_OnAfterOpenDocument);
                    this.Document.OnExportedExtraFiles -= new vdDocument.ExportedExtraFilesEventHandler(document_OnExportedExtraFiles);
                    Document.GenericError -= new vdDocument.GenericErrorEventHandler(document_GenericError);
                    Document.OnProgress -= new Utilities.ProgressEventHandler(document_OnProgress);
                    vdIFCComponent1.GenericError -= new vdDocument.GenericErrorEventHandler(document_GenericError);
                    vdIFCComponent1.Dispose();
                    mDocComponent.Dispose();

                }
            }
            catch
            {

            }
            finally
            {
                vdIFCComponent1 = null;
                mDocComponent = null;


            }
        }

        /// <summary>
        /// Runs a whole conversion on the calling thread and returns the exit code it also stores.
        /// Any exception after init, including a cancel, is caught: the code is 3 if Cancel was
        /// requested, else 4, and OnError receives the message. uninit and the cancel reset always
        /// run, so the converter can be reused.
        /// </summary>
        public int convert()
        {
            init();
            vdDocument doc = Document;

            try
            {

                document_OnProgress(Document, 0, String.Format("Importing Drawing"));
                // An open failure gives exit code 1 and skips export entirely.
                if (!Document.Open(mImportFile))
                {
                    if (OnError != null)
                        OnError(this, string.Format("Error Importing {0}", mImportFile));
                    mExitCode = 1;
                }
                else
                {
                    document_OnProgress(Document, 0, String.Format("Exporting Drawing"));

                    // These extensions are produced by printing the model to a file rather than by
                    // SaveAs; a failed PrintOut gives code 2.
                    if (ISFileAnyOf(mExportFile, new string[] { ".svg", ".hpg", ".emf", ".wmf", ".jpg", ".bmp", ".png", ".gif", ".tif", ".ico" }))//print to paper file
                    {
                        vdPrint printer = Document.Model.Printer;
                        SetPrinterProperties(printer);
                        if (!printer.PrintOut())
                        {
                            if (OnError != null)
                                OnError(this, string.Format("Error Exporting {0}", mExportFile));
                            mExitCode = 2;
                        }
                        else
                            mExitCode = 0;
                    }
                    else if (mExportFile.EndsWith(".pdf", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // PDF output gets one printer per page source: the model first, then each
                        // layout in collection order. All pass through the same paper, resolution
                        // and orientation rules, and gradients are turned into bitmaps.
                        doc.FileProperties.PDFExportProperties |= vdFileProperties.PDFExportPropertiesFlags.GradientToBitmap;
                        vdArray<vdPrint> pdfPrinters = new vdArray<vdPrint>();
                        pdfPrinters.AddItem(new vdPrint(Document.Model.Printer));
                        foreach (var item in Document.LayOuts)
                        {
                            pdfPrinters.AddItem(new vdPrint(item.Printer));
                        }
                        foreach (var item in pdfPrinters)
                        {
                            SetPrinterProperties(item);
                        }
                        vdPrint[] printers = new vdPrint[pdfPrinters.Count];
                        Array.Copy(pdfPrinters.ArrayItems, printers, pdfPrinters.Count);
                        // The renderer's first argument is true only when the document's PDF flags
                        // include CreativeCommons.
                        if (!VectorDraw.Render.PrinterRender.ExportMultiPagePDF(new RenderFormats.PdfRender((doc.FileProperties.PDFExportProperties & vdFileProperties.PDFExportPropertiesFlags.CreativeCommons) != 0, true), Document, printers, mExportFile))
                        {
                            if (OnError != null)
                                OnError(this, string.Format("Error Exporting {0}", mExportFile));
                            mExitCode = 2;
                        }
                        else
                            mExitCode = 0;
                    }
                    else if (mExportFile.EndsWith(".ifc", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // When the model holds exactly one entity and it is an IFC document, as
                        // Doc_OnLoadUnknownFileName creates it, that document is saved as is.
                        // Otherwise a new IFC document in meters is built. Non-deleted IFC
                        // documents add clones of their sites to it, and all other non-deleted
                        // entities are grouped into one product on its default site. That site is
                        // marked deleted when no such entities exist.
                        bool ifcSaveSuccess = false;
                        vdIFC.vdIFCExportProperties prop = new VectorDraw.Professional.vdIFC.vdIFCExportProperties();
                        // The value from ExportProperties replaces this default.
                        prop.IFCVersion = vdIFC.IFCVersionEnum.IFC4;
                        if (mExportProperties != null)
                            prop.IFCVersion = mExportProperties.IFCVesrion;
                        if (Document.Model.Entities.Count == 1 && Document.Model.Entities[0] is vdIFC.vdIFCDocument)
                            //no changes just export
                            ifcSaveSuccess = vdIFCComponent1.Save(Document.Model.Entities[0] as vdIFC.vdIFCDocument, mExportFile, prop);
                        else
                        {
                            vdIFC.vdIFCDocument ifcDoc = vdIFCComponent1.New(vdIFC.LengthUnits.IfcUnitMeter);
                            vdIFC.vdIFCSite site1 = ifcDoc.Project.Site;
                            vdEntities entities = new vdEntities();
                            foreach (var item in Document.Model.Entities)
                            {
                                if (!item.Deleted)
                                    if (item is vdIFC.vdIFCDocument)
                                    {
                                        foreach (var isite in (item as vdIFC.vdIFCDocument).Project.Sites)
                                        {
                                            ifcDoc.Project.Sites.Add(isite.Clone() as vdIFC.vdIFCSite);
                                        }
                                    }
                                    else
                                        entities.AddItem(item);
                            }
                            if (entities.Count == 0)
                                site1.Deleted = true;
                            else
                            {
                                vdIFC.vdIFCProduct prd = new vdIFC.vdIFCProduct(Document, "Test", "Test IFRC Save", vdIFC.vdIFCProduct.IfcElementTypeName.NOTDEFINED, entities);
                                site1.Products.Add(prd);
                            }
                            ifcSaveSuccess = vdIFCComponent1.Save(ifcDoc, mExportFile, prop);
                        }
                        if (!ifcSaveSuccess)
                        {
                            if (OnError != null)
                                OnError(this, string.Format("Error Exporting {0}", mExportFile));
                            mExitCode = 2;
                        }
                        else
                            mExitCode = 0;
                    }
                    else if (!Document.SaveAs(mExportFile))
                    {
                        if (OnError != null)
                            OnError(this, string.Format("Error Exporting {0}", mExportFile));
                        mExitCode = 2;
                    }
                    else
                        mExitCode = 0;
                }
            }
            catch (Exception e)
            {
                if (mIsCancel)
                    mExitCode = 3;
                else
                    mExitCode = 4;
                if (OnError != null)
                    OnError(this, string.Format("Error {0}", e.Message));
            }
            finally
            {
                uninit();
                // Reset after cleanup, so a cancel affects only the run it interrupted.
                mIsCancel = false;
            }
            return mExitCode;
        }

        /// <summary>
        /// Case-insensitive suffix test. 'plan.PNG' matches '.png', 'x.tiff' does not match '.tif',
        /// and an empty list gives false.
        /// </summary>
        private static bool ISFileAnyOf(string filename, string[] extensions)
        {
            foreach (var item in extensions)
            {
                if (filename.EndsWith(item, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Keeps the import flags in a private vdFileProperties that serves only as storage; init
    /// copies the four values into each new document before opening.
    /// </summary>
    public class ImportProperties
    {
        VectorDraw.Professional.vdObjects.vdFileProperties mfileproperties = new vdObjects.vdFileProperties();

        public vdObjects.vdFileProperties.EMFImportPropertiesFlags EMFImportProperties
        {
            get
            {
                return mfileproperties.EMFImportProperties;
            }
            set
            {
                mfileproperties.EMFImportProperties = value;
            }
        }

        public vdObjects.vdFileProperties.PDFImportPropertiesFlags PDFImportProperties
        {
            get
            {
                return mfileproperties.PDFImportProperties;
            }
            set
            {
                mfileproperties.PDFImportProperties = value;
            }
        }

        public vdObjects.vdFileProperties.IFCImportPropertiesFlags IFCImportProperties
        {
            get
            {
                return mfileproperties.IFCImportProperties;
            }
            set
            {
                mfileproperties.IFCImportProperties = value;
            }
        }

        public vdObjects.vdFileProperties.DWGImportFlags ImportDWGFlags
        {
            get
            {
                return mfileproperties.ImportDWGFlags;
            }
            set
            {
                mfileproperties.ImportDWGFlags = value;
            }
        }
    }




    /// <summary>
    /// Export settings read during a conversion: version strings for SaveAs, the IFC version,
    /// double precision, and paper, resolution and orientation for the printed routes. The
    /// constructor is internal, so outside callers use the instance owned by vdConverter.
    /// </summary>
    public class ExportProperties
    {
        public enum DXFVersions
        {
            DXF12, DXF13, DXF14, DXF2000, DXF2004, DXF2007, DXF2010, DXF2013, DXF2018
        };

        public enum DWFVersions
        {
            DWF_B6, DWF_A6, DWF_C55, DWF_B55, DWF_A55, DWF_C4, DWF_B4, DWF_A4, dwf3d

        };

        public enum IFCVesrions
        {
            IFC3, IFC4
        };

        public enum SKPVersions
        {
            SKP_8, SKP_13, SKP_14, SKP_15

        };

        public enum Papers
        {
            A0, A1, A2, A3, A4, A5, A6, A7, A8, Letter, Legal, GovLetter, Tabloid, Executive, Folio, Ansi_A, Ansi_B, Ansi_C, Ansi_D, Ansi_E, Arch_A, Arch_B, Arch_C, Arch_D, Arch_E1, Arch_E2, Arch_E3, Arch_E, Custom
        }
        public enum PaperOrientations
        {
            Portrait, LandScape, Auto
        }

        public enum Resolutions
        {
            Dpi100 = 100, Dpi200 = 200, Dpi300 = 300, Dpi600 = 600
        }


        /// <summary>
        /// Defaults are DXF2004, 200 dpi, A4, a custom size equal to A4, automatic orientation and
        /// 8 digits. The DWF, IFC and SKP versions start at their enums' first members.
        /// </summary>
        private DXFVersions mdxfversion = DXFVersions.DXF2004;
        private DWFVersions mdwfversion;
        private IFCVesrions mifcversion;
        private SKPVersions mskpversion;
        private Resolutions mresolution = Resolutions.Dpi200;
        private Papers mpaper = Papers.A4;
        /// <summary>
        /// Read only when Paper is Custom.
        /// </summary>
        private System.Drawing.Size mcustompapersize = new System.Drawing.Size(827, 1169);
        private PaperOrientations mpaperorient = PaperOrientations.Auto;
        private int mDoublePrecision = 8;

        internal ExportProperties()
        {

        }

        public int DoublePrecision
        {
            get { return mDoublePrecision; }
            set { mDoublePrecision = value; }
        }

        public Papers Paper
        {
            get
            {
                return mpaper;
            }
            set
            {
                mpaper = value;
            }
        }

        public Size PaperCustomSize
        {
            get
            {
                return mcustompapersize;
            }
            set
            {
                mcustompapersize = value;
            }
        }

        public Resolutions Resolution
        {
            get
            {
                return mresolution;
            }
            set
            {
                mresolution = value;
            }
        }

        public PaperOrientations PaperOrientation
        {
            get
            {
                return mpaperorient;
            }
            set
            {
                mpaperorient = value;
            }
        }

        public DXFVersions DXFVersion
        {
            get
            {
                return mdxfversion;
            }
            set
            {
                mdxfversion = value;
            }
        }

        public DWFVersions DWFVersion
        {
            get
            {
                return mdwfversion;
            }
            set
            {
                mdwfversion = value;
            }
        }

        public IFCVesrions IFCVesrion
        {
            get
            {
                return mifcversion;
            }
            set
            {
                mifcversion = value;
            }
        }

        public SKPVersions SKPVersion
        {
            get
            {
                return mskpversion;
            }
            set
            {
                mskpversion = value;
            }
        }



        /// <summary>
        /// Sizes are in hundredths of an inch, width before height, so A4 gives 827 x 1169 for 8.27
        /// x 11.69 in. Custom returns PaperCustomSize as given, and orientation is applied later in
        /// SetPrinterProperties.
        /// </summary>
        internal Size GetPaperSize()
        {
            switch (mpaper)
            {
                case Papers.A0:
                    return new Size(3311, 4681);
                case Papers.A1:
                    return new Size(2339, 3311);
                case Papers.A2:
                    return new Size(1654, 2339);
                case Papers.A3:
                    return new Size(1169, 1654);
                case Papers.A4:
                    return new Size(827, 1169);
                case Papers.A5:
                    return new Size(583, 827);
                case Papers.A6:
                    return new Size(413, 583);
                case Papers.A7:
                    return new Size(291, 413);
                case Papers.A8:
                    return new Size(204, 291);
                case Papers.Letter:
                    return new Size(850, 1100);
                case Papers.Legal:
                    return new Size(850, 1400);
                case Papers.GovLetter:
                    return new Size(800, 1050);
                case Papers.Tabloid:
                    return new Size(1100, 1700);
                case Papers.Executive:
                    return new Size(725, 1050);
                case Papers.Folio:
                    return new Size(850, 1300);
                case Papers.Ansi_A:
                    return new Size(850, 1100);
                case Papers.Ansi_B:
                    return new Size(1100, 1700);
                case Papers.Ansi_C:
                    return new Size(1700, 2200);
                case Papers.Ansi_D:
                    return new Size(2200, 3400);
                case Papers.Ansi_E:
                    return new Size(3400, 4400);
                case Papers.Arch_A:
                    return new Size(900, 1200);
                case Papers.Arch_B:
                    return new Size(1200, 1800);
                case Papers.Arch_C:
                    return new Size(1800, 2400);
                case Papers.Arch_D:
                    return new Size(2400, 3600);
                case Papers.Arch_E1:
                    return new Size(3000, 4200);
                case Papers.Arch_E2:
                    return new Size(2600, 3800);
                case Papers.Arch_E3:
                    return new Size(2700, 3900);
                case Papers.Arch_E:
                    return new Size(3600, 4800);
                case Papers.Custom:
                    return mcustompapersize;
                default:
                    return new Size(827, 1169);
            }
        }

        /// <summary>
        /// Matches the export extension case-insensitively. .dxf and .dwg give the DXF enum name,
        /// e.g. DXF2004. .dwf drops the DWF_ prefix, so DWF_C55 gives C55 while dwf3d stays as is.
        /// .ifc gives IFC3 or IFC4, and .skp drops SKP_, so SKP_14 gives 14. Any other extension
        /// gives an empty string.
        /// </summary>
        internal string VesrionToString(string exportfilename)
        {
            if (exportfilename.EndsWith(".dxf", StringComparison.InvariantCultureIgnoreCase) || exportfilename.EndsWith(".dwg", StringComparison.InvariantCultureIgnoreCase))
            {
                return mdxfversion.ToString();
            }
            if (exportfilename.EndsWith(".dwf", StringComparison.InvariantCultureIgnoreCase))
            {
                return mdwfversion.ToString().Replace("DWF_", "");
            }
            if (exportfilename.EndsWith(".ifc", StringComparison.InvariantCultureIgnoreCase))
            {
                return mifcversion.ToString();
            }
            if (exportfilename.EndsWith(".skp", StringComparison.InvariantCultureIgnoreCase))
            {
                return mskpversion.ToString().Replace("SKP_", "");
            }
            return "";
        }
    }

}
