/*
 * Declares the dispatch-only COM event interface through which a COM host receives the control's
 * notifications, plus a .NET-only property-change delegate and a flags enum choosing which frame
 * parts are shown. A late-bound host is called through IDispatch by each method's DispId, so the
 * Guid and DispIds, not the declaration order, are what existing hosts bind to. Many events pass
 * parameters by reference, such as Cancel flags, text, coordinates, drop effects and success
 * flags, so the handler's writes flow back to the code raising the event.
 */
using System;
using System.Runtime.InteropServices;

namespace VdProControl
{
    /// <summary>
    /// Has the same signature as the PropertyValueChanged event below but is hidden from COM, so
    /// only .NET code can use it.
    /// </summary>
    [ComVisible(false)]
    public delegate void PropertyValueChangedDelegate(string propertyName, [MarshalAs(UnmanagedType.Struct)]ref object OldValue);
    
    /// <summary>
    /// Because the interface is IDispatch-only, each event is invoked through Invoke by its DispId.
    /// Changing this Guid or any DispId breaks hosts already bound to the old values.
    /// </summary>
    [ComVisible(true)]
    [Guid("0CCBF065-69E7-4b84-A1A4-835F11E69C83")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IVdProControlEvents
    {
        [DispId(1)]
        void CoordMouseMove(double Xpos, double Ypos);
        [DispId(3)]
        void LeftMouseButtonDown(double Xpos, double Ypos);
        [DispId(4)]
        void Draw(IxveVo.vdRender Render, ref short Cancel);
        [DispId(5)]
        void EntityDraw(IxveVo.vdRender Render, IxveVo.vdFigure VdEntityObject, ref short Cancel);
        [DispId(6)]
        void DrawAfterEntity(IxveVo.vdRender Render, IxveVo.vdFigure VdEntityObject);
        [DispId(7)]
        void DrawAfter(IxveVo.vdRender Render);
        [DispId(8)]
        void JobStart(string JobName, ref short Cancel);
        [DispId(9)]
        void JobEnd(string JobName);
        [DispId(10)]
        void JobError(string JobName);
        [DispId(11)]
        void JobPrompt(ref string promptText);
        /// <summary>
        /// The host receives the measured Length and may overwrite dimText. The BStr marshaling
        /// lets the replaced string travel back as a COM string.
        /// </summary>
        [DispId(12)]
        void DefaultDimTxt(double Length, [MarshalAs(UnmanagedType.BStr)]ref string dimText);
        [DispId(13)]
        void DrawBackground(IxveVo.vdRender Render, ref short Cancel);
        [DispId(14)]
        void SizeWindow(short cx, short cy, ref short Cancel);
        /// <summary>
        /// NewString is a reference BStr, so the host can supply the text produced for the given
        /// coordinate values.
        /// </summary>
        [DispId(15)]
        void ChangeCoord(short stype, double x, double y, double z, [MarshalAs(UnmanagedType.BStr)]ref string NewString);
        [DispId(16)]
        void MouseWheel(short Flags, short Delta, double Xpos, double Ypos, ref short Cancel);
        [DispId(17)]
        void FilterFigure(short JobId, IxveVo.vdFigure Figure, ref short Cancel);
        [DispId(18)]
        void AfterModify(IxveVo.vdPrimary Figure, string ModificationType);
        [DispId(19)]
        void BeforeModify(IxveVo.vdPrimary Figure, string ModificationType, [MarshalAs(UnmanagedType.Struct)]ref object newValue, [MarshalAs(UnmanagedType.Struct)]ref object exValue, ref short Cancel);
        /// <summary>
        /// Both the file name and retvalue are by reference, so the handler can substitute a
        /// different name and report a result.
        /// </summary>
        [DispId(20)]
        void NoFileFind([MarshalAs(UnmanagedType.BStr)]ref string FileName, ref short retvalue);
        [DispId(21)]
        void OpenURL([MarshalAs(UnmanagedType.BStr)]ref string URLname, ref short Cancel);
        [DispId(22)]
        void AddEntity(IxveVo.vdPrimary entity, ref short Cancel);
        /// <summary>
        /// DispIds need not be contiguous; this one sits apart from the 20s range, and callers use
        /// the number rather than the order.
        /// </summary>
        [DispId(3410)]
        void AfterAddEntity(IxveVo.vdPrimary entity);
        [DispId(23)]
        void EraseEntity(IxveVo.vdPrimary entity, ref short Cancel);
        /// <summary>
        /// dx and dy are by reference, so the handler can change the scroll amounts as well as
        /// cancel the scroll.
        /// </summary>
        [DispId(24)]
        void ScrollView(ref double dx, ref double dy, ref short Cancel);
        /// <summary>
        /// properties
        /// </summary>
        [DispId(6610)]
        void PropertyValueChanged (string propertyName, [MarshalAs(UnmanagedType.Struct)]ref object OldValue);
        /// <summary>
        /// control events
        /// </summary>
        [DispId(6601)]
        void DblClick();
        /// <summary>
        /// KeyCode is by reference and can be rewritten by the host, while Shift is only an input.
        /// </summary>
        [DispId(6602)]
        void KeyDown(ref short KeyCode,short Shift);
        [DispId(6603)]
        void KeyPress(ref short KeyAscii);
        [DispId(6604)]
        void KeyUp(ref short KeyCode,short Shift);
        [DispId(6605)]
        void MouseDown(short Button, short Shift, double x, double y);
        [DispId(6606)]
        void MouseMove(short Button, short Shift, double x, double y);
        [DispId(6607)]
        void MouseUp(short Button, short Shift, double x,double y);
        /// <summary>
        /// mouse job events
        /// </summary>
        [DispId(3000)]
        void JobMouseDown(string JobName,short Button, short Shift, double x, double y,ref short cancel);
        [DispId(3001)]
        void JobKeyDown(string JobName,short KeyCode, short Shift,ref short cancel);
        [DispId(3002)]
        void JobKeyPress(string JobName,short KeyAscii, ref short cancel);
        [DispId(3003)]
        void JobLoop(string JobName,ref short cancel);

        [DispId(5065)]
        void GetPassword([MarshalAs(UnmanagedType.BStr)]ref string drawingName, [MarshalAs(UnmanagedType.BStr)]ref string password, ref short Cancel);
        [DispId(5050)]
        void DrawOverAll(IxveVo.vdRender Render, ref short Cancel);
        [DispId(5054)]
        void GetOpenFileFilterFormat([MarshalAs(UnmanagedType.BStr)]ref string FileFilterFormats);
        /// <summary>
        /// The host answers by setting bvalid for the given extension, and it may also alter the
        /// extension string.
        /// </summary>
        [DispId(5055)]
        void IsValidOpenFormat([MarshalAs(UnmanagedType.BStr)]ref string FileExtension,ref bool bvalid);
        [DispId(5058)]
        void GetSaveFileFilterFormat([MarshalAs(UnmanagedType.BStr)]ref string FileFilterFormats);

        /// <summary>
        /// success is by reference, so the handler reports whether it converted the file, and
        /// IsOpen tells it which direction applies.
        /// </summary>
        [DispId(5052)]
        void NeedFileConvert(bool IsOpen, IxveVo.vdDocument DocumentObject, string FileName, ref bool success);
        [DispId(3007)]
        void BeforeOpenDocument();
        [DispId(3005)]
        void CreateControl();
        [DispId(3008)]
        void AfterOpenDocument();
        [DispId(3009)]
        void ProgressBarPercent(short percent, ref short Cancel);
        /// <summary>
        /// DropEffect is by reference during enter and over, so the host can choose the effect. In
        /// VDDragDropEx it arrives by value, as a final input.
        /// </summary>
        [DispId(4043)]
        void VDDragEnterEx(IxveVo.vdDataObject DataObject, double Xpos, double Ypos, double ZPos, ref int DropEffect, ref short Cancel);
        [DispId(4044)]
        void VDDragOverEx(IxveVo.vdDataObject DataObject, double Xpos, double Ypos, double ZPos, ref int DropEffect, ref short Cancel);
        [DispId(4045)]
        void VDDragDropEx(IxveVo.vdDataObject DataObject, double Xpos, double Ypos, double ZPos, int DropEffect, ref short Cancel);
        [DispId(4046)]
        void VDDragLeaveEx(IxveVo.vdDataObject DataObject);
        [DispId(4047)]
        void ScreenPaint();
        /// <summary>
        /// Indexes is marshaled as a VARIANT and passed by reference, so it can carry an array of
        /// grip indexes between the two sides.
        /// </summary>
        [DispId(4048)]
        void MoveGripPointsAtEx(IxveVo.vdFigure VdEntityObject, [MarshalAs(UnmanagedType.Struct)]ref object Indexes, double dx, double dy, double dz, ref short Cancel);
        [DispId(4049)]
        void DrawGripsEx(IxveVo.vdFigure VdEntityObject, IxveVo.vdRender Render,ref short Cancel);
        /// <summary>
        /// The host can add points to the supplied list, and it can set Cancel.
        /// </summary>
        [DispId(4054)]
        void GetSnapPoints(IxveVo.vdFigure VdEntityObject, IxveVo.vdxyzlist list,ref short Cancel);
        [DispId(4057)]
        void GetGripPoints(IxveVo.vdFigure VdEntityObject, IxveVo.vdxyzlist Grips,ref short Cancel);
        [DispId(4089)]
        void Timer(int timerid, ref short Cancel);
        [DispId(4019)]
        void CommandActionDraw(IxveVo.vdRender Render, string actionType, IxveVo.vdxyz referencePoint, IxveVo.vdxyz currentPoint, ref short Cancel);
        [DispId(5068)]
        void CommandId(int cmdid);
        [DispId(5097)]
        void DrawOsnap(IxveVo.vdRender Render, int OsnapType, ref short Cancel);
        [DispId(6121)]
        void CommandLineExecute(string commandname, bool isDefaultImplemented, ref bool success);
        [DispId(6123)]
        void FilterVisibilityProperty(string ComponentTypeName, string PropertyName, ref bool isvisible);
        [DispId(6124)]
        void FilterReadOnlyProperty(string ComponentTypeName, string PropertyName, ref bool isreadonly);
        [DispId(6125)]
        void SelectedGridItemChanged(string oldComponentTypeName, string oldPropertyName, string newComponentTypeName, string newPropertyName, ref bool cancel);
        /// <summary>
        /// The new object is marshaled as an IDispatch pointer, so the host reaches it only through
        /// late binding.
        /// </summary>
        [DispId(6126)]
        void SelectedObjectChange([MarshalAs(UnmanagedType.IDispatch)]object newObject, ref bool cancel);
        /// <summary>
        /// All three coordinates are by reference, letting the host move the point before the
        /// caller uses it.
        /// </summary>
        [DispId(3672)]
        void FilterPoint(ref double x, ref double y, ref double z);

        [DispId(6210)]
        void ActionMouseDown(string JobName,short Button, short Shift, double x, double y,ref short cancel);
        [DispId(6211)]
        void ActionKeyDown(string JobName,short KeyCode, short Shift,ref short cancel);
        [DispId(6212)]
        void ActionKeyPress(string JobName,short KeyAscii, ref short cancel);
        /// <summary>
        /// The cvdFigureMouseEventArgs class implements this args interface, so the host can read
        /// and change the underlying .NET event through it.
        /// </summary>
        [DispId(7001)]
        void FigureMouseOver(IxveVo.vdDocument sender,IxveVo.vdFigureMouseEventArgs args);
    }
    /// <summary>
    /// A Flags enum, so values combine bitwise. The Guid keeps its identity fixed for COM clients.
    /// </summary>
    [ComVisible(true)]
    [Guid("4826834C-3CBD-4A85-83C0-6E754812A2E6")]
    [Flags]
    public enum FrameDisplay
    {
        /// <summary>
        /// 39 is 1+2+4+32: the status bar, both scroll bars and the layout tab, without the
        /// property grid or the command line.
        /// </summary>
        Default = 39,
        HideAll = 0,
        /// <summary>
        /// 63 is 1+2+4+8+16+32, so ShowAll leaves out ShowLayoutPopupMenu (64), which must be OR-ed
        /// in separately.
        /// </summary>
        ShowAll = 63,     
        ShowStatusBar = 1,
        ShowHorizontalScroll = 2,
        ShowVerticalScroll = 4,
        ShowPropertyGrid = 8,
        ShowCommandLine = 16,
        ShowLayoutTab = 32,
        ShowLayoutPopupMenu = 64
    };
}
