/*
 * Declares two COM interfaces that let managed code drive existing COM objects through
 * runtime-callable wrappers: vdPrimary holds members common to drawing objects, and vdPrint holds
 * the printing members. Because both are marked ComImport, the CLR supplies no implementation and
 * forwards each call to the COM object. The DispId on each member is the dispatch identifier that
 * object answers to. Strings cross as BSTRs, values typed object and marked Struct cross as
 * VARIANTs, and window or memory handles cross as doubles.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VectorDraw.Actions;

namespace IxveVo
{
    /// <summary>
    /// The Guid must match the interface identifier the COM object reports, and the DispIds must
    /// match the ones it publishes; if either drifts, the cast to this interface or a dispatch call
    /// reaches the wrong member or fails.
    /// </summary>
    [ComImport()]
    [TypeLibType(16400)]
    [Guid("D5324C3C-2E18-402A-B2DB-28B88122BBF5")]
    public interface vdPrimary
    {
        /// <summary>
        /// Marshalled as an IDispatch pointer, so callers get a late-bound object rather than a
        /// typed interface.
        /// </summary>
        [DispId(6010)]
        object WrapperObject
        {
            [DispId(6010)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(6000)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetDefaultInterface();

        [DispId(5000)]
        int objectptr
        {
            [DispId(5000)]
            get;
        }

        /// <summary>
        /// The getter and setter share one DispId because COM tells them apart by invoke kind
        /// (property get versus property put), so both accessors must keep the same number.
        /// </summary>
        [DispId(1)]
        string Label
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(7)]
        string Type
        {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(8)]
        int ID
        {
            [DispId(8)]
            get;
        }

        [DispId(54)]
        string Handle
        {
            [DispId(54)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(54)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(12)]
        void Update();
        [DispId(13)]
        void Erase();
        /// <summary>
        /// Marshalled as an interface pointer, so the result can be used as vdPrimary without a
        /// cast.
        /// </summary>
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdPrimary Copy();

        [DispId(100)]
        vdXProperties XProperties
        {
            [DispId(100)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(4096)]
        bool Deleted
        {
            [DispId(4096)]
            get;
            [DispId(4096)]
            [param: In]
            set;
        }

        [DispId(6017)]
        string ObjectType
        {
            [DispId(6017)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }



    [ComImport()]
    [Guid("168B06A3-38FB-469D-AD86-E5F5F94754DE")]
    [TypeLibType(16400)]
    public interface vdPrint
    {
        [DispId(6010)]
        object WrapperObject
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(6010)]
            get;
        }

        [DispId(5000)]
        int objectptr
        {
            [DispId(5000)]
            get;
        }

        /// <summary>
        /// Marshalled as a VARIANT, so the value is boxed as whatever VARIANT type the COM object
        /// hands back, and callers must inspect its runtime type before converting.
        /// </summary>
        [DispId(3)]
        object PrintScale
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(4)]
        object PrintWindow
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(4)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(5)]
        bool OutInBlackWhite
        {
            [DispId(5)]
            get;
            [DispId(5)]
            [param: In]
            set;
        }

        /// <summary>
        /// The device context handle comes back as a double; a double holds every integer up to
        /// 2^53 exactly, so a handle such as 0x1A2B3C converts back to the same integer without
        /// loss.
        /// </summary>
        [DispId(6)]
        double PrinterDC
        {
            [DispId(6)]
            get;
        }

        [DispId(9)]
        void PrintExtends();
        [DispId(10)]
        void Preview();
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object PrintScaleToFit();
        [DispId(12)]
        void PrintOut();
        /// <summary>
        /// The window handle is passed as a double, for example a Control.Handle taken with ToInt64
        /// and then cast to double.
        /// </summary>
        [DispId(13)]
        bool AttachPreview([In] double WindowHandle);
        [DispId(14)]
        string DocumentName
        {
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(14)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(15)]
        VdConstPrintOrient Orientation
        {
            [DispId(15)]
            get;
            [DispId(15)]
            [param: In]
            set;
        }

        [DispId(16)]
        short PrinterSetup();
        [DispId(18)]
        object Margins
        {
            [DispId(18)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(18)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [param: In]
            set;
        }

        [DispId(19)]
        bool PrintAsAPIWhenPossible
        {
            [DispId(19)]
            get;
            [DispId(19)]
            [param: In]
            set;
        }
        /// <summary>
        /// Every argument is ref with In and Out, so C# requires each variable to be assigned
        /// before the call; the driver, device and port names, the page size in millimetres and the
        /// page size in pixels and raster lines are read back from those same variables afterwards.
        /// </summary>
        [DispId(23)]
        void GetPrinterInfo([MarshalAs(UnmanagedType.BStr)] [In] [Out] 
                            ref string DriverName, 
                            [MarshalAs(UnmanagedType.BStr)] [In] [Out]
                            ref string DeviceName,
                            [MarshalAs(UnmanagedType.BStr)] [In] [Out] 
                            ref string PortName,
                            [In] [Out] 
                            ref int WidthInMM,
                            [In] [Out]
                            ref int HeightInMM, 
                            [In] [Out]
                            ref int WindthInPixels,
                            [In] [Out]
                            ref int HeightInRasterLines);

        [DispId(24)]
        short MaxBitmapSize
        {
          [DispId(24)]
          get;
          [DispId(24)]
          [param: In]
          set;
        }

        /// <summary>
        /// DispId 0 is the COM default member, so a late-bound client that reads or assigns the
        /// print object itself, without naming a member, reaches PrinterName.
        /// </summary>
        [DispId(0)]
        string PrinterName
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(25)]
        object Mode
        {
            [DispId(25)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(25)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(5036)]
        short Copies
        {
            [DispId(5036)]
            get;
            [DispId(5036)]
            [param: In]
            set;
        }

        [DispId(6001)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPaper();

        [DispId(6002)]
        void SelectPaper([MarshalAs(UnmanagedType.BStr)] [In] string Paper);

        /// <summary>
        /// The paper list arrives as a single VARIANT, so its element layout must be checked at run
        /// time before values from it are passed to SelectPaper.
        /// </summary>
        [DispId(6003)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetPapers();

        [DispId(6005)]
        int Resolution
        {
            [DispId(6005)]
            get;
            [DispId(6005)]
            [param: In]
            set;
        }

        [DispId(5091)]
        int ActivePaperWidth
        {
            [DispId(5091)]
            get;
            [DispId(5091)]
            [param: In]
            set;
        }

        [DispId(5092)]
        int ActivePaperHeight
        {
            [DispId(5092)]
            get;
            [DispId(5092)]
            [param: In]
            set;
        }

        [DispId(5123)]
        void SetLayout([MarshalAs(UnmanagedType.Interface)] [In] vdLayout layout);

        [DispId(5125)]
        int StartDocumentPrinting();

        [DispId(5126)]
        int EndDocumentPrinting();

        [DispId(5127)]
        int StartPagePrinting();

        [DispId(5128)]
        int EndPagePrinting();

        [DispId(5129)]
        void PrintOutPage();

        [DispId(6040)]
        double GetDevMode();

        [DispId(6041)]
        double GetDevNames();

        /// <summary>
        /// The handles from GetDevNames and GetDevMode can be passed straight back here as doubles,
        /// but this method takes hDevNames first and hDevMode second, the reverse of the order in
        /// which the two getters are declared above.
        /// </summary>
        [DispId(6042)]
        void SelectPrinterDeviceDefaults([In] double hDevNames, [In] double hDevMode);
    }
}
