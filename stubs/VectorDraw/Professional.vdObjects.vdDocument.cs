// Stand-in for the CAD library's document (VectorDraw.Professional.vdObjects.vdDocument): the library
// is a whole CAD system that no registry serves. The document keeps what is put in it; handles are
// unique and FindFromHandle finds every registered object; Save/Open keep the document in a plain XML
// form of the stand-in's own. Redraw, zoom and other screen work show nothing; prompts go to OnPrompt
// (a host shows them in its command line). The drawing units hold each name once at its own value, as
// 004's unit list reads them; None comes last.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Geometry;
using VectorDraw.Render;

namespace VectorDraw.Professional.vdObjects
{
    public partial class vdDocument : vdBaseObject
    {
        public enum InsUnitsEnum
        {
            Unspecified = 0, Inches, Feet, Miles, Millimeters, Centimeters, Meters, Kilometers, Microinches, Mils, Yards, Angstroms,
            Nanometers, Microns, Decimeters, Dekameters, Hectometers, Gigameters, Astronomical_Units, Light_Years, Parsecs, None
        }
        public enum LockLayerMethodEnum { Default = 0, DisableGetObjectGrips = 1, EnableAddToSelections = 2, EnableGetObjectGrips = 4, OnAllEdits = 8 }
        public enum MouseLogicEnum { AutoCAD11, ML_SIMPLEPICK, Default }

        readonly Dictionary<ulong, vdPrimary> handles = new Dictionary<ulong, vdPrimary>();
        ulong nextHandle = 1;

        internal vdDocument()
        {
            Layers = new vdNamedCollection<vdLayer>(this, i => i.Name, n => new vdLayer(this, n));
            LineTypes = new vdLineTypes(this);
            TextStyles = new vdTextstyles(this);
            Blocks = new vdBlocks(this);
            LayOuts = new vdNamedCollection<vdLayout>(this, i => i.Name, n => new vdLayout(this, n));
            Images = new vdNamedCollection<vdImageDef>(this, i => i.Name, n => new vdImageDef(this, n));
            Groups = new vdNamedCollection<vdGroup>(this, i => i.Name, n => new vdGroup(this, n));
            DimStyles = new vdNamedCollection<vdDimstyle>(this, i => i.Name, n => new vdDimstyle(this, n));
            Views = new vdNamedCollection<vdView>(this, i => i.Name, n => new vdView(this, n));
            Selections = new vdSelections(this);
            ActionUtility = new vdActionUtility(this);
            CommandAction = new vdCommandAction(this);
            InitDefaults();
        }

        void InitDefaults()
        {
            Layers.Add("0");
            ActiveLayer = Layers[0];
            LineTypes.CreateDefaults();
            TextStyles.Add("STANDARD");
            ActiveTextStyle = TextStyles[0];
            ActiveLineType = LineTypes.ByLayer;
            Model = new vdLayout(this, "Model");
            Register(Model);
            ActiveLayOut = Model;
        }

        public override vdDocument Document { get { return this; } set { } }

        // ---- handles -----------------------------------------------------------------------
        internal void Register(vdPrimary obj)
        {
            if (obj.handle != null && handles.TryGetValue(obj.handle.Value, out var o) && ReferenceEquals(o, obj)) return;
            obj.handle = new vdHandle(nextHandle++);
            obj.Document = this;
            handles[obj.handle.Value] = obj;
        }
        internal void Unregister(vdPrimary obj) { if (obj.handle != null && handles.TryGetValue(obj.handle.Value, out var o) && ReferenceEquals(o, obj)) handles.Remove(obj.handle.Value); }

        public vdPrimary FindFromHandle(vdHandle handle) { return FindFromHandle(handle, null); }
        public vdPrimary FindFromHandle(vdHandle handle, Type type)
        {
            if (handle == null) return null;
            if (!handles.TryGetValue(handle.Value, out var obj)) return null;
            return type == null || type.IsInstanceOfType(obj) ? obj : null;
        }

        // ---- tables ------------------------------------------------------------------------
        public vdNamedCollection<vdLayer> Layers { get; }
        public vdLineTypes LineTypes { get; }
        public vdTextstyles TextStyles { get; }
        public vdBlocks Blocks { get; }
        public vdNamedCollection<vdLayout> LayOuts { get; }
        public vdNamedCollection<vdImageDef> Images { get; }
        public vdNamedCollection<vdGroup> Groups { get; }
        public vdNamedCollection<vdDimstyle> DimStyles { get; }
        public vdNamedCollection<vdView> Views { get; }
        public vdSelections Selections { get; }
        public vdLayout Model { get; private set; }

        public vdLayer ActiveLayer { get; set; }
        public vdLineType ActiveLineType { get; set; }
        public vdTextstyle ActiveTextStyle { get; set; }
        public vdDimstyle ActiveDimStyle { get; set; }
        public vdColor ActivePenColor { get; set; } = new vdColor(vdColor.ColorType.ByLayer);
        public vdLayout ActiveLayOut { get; set; }
        /// <summary>The layout user actions work in: the active one.</summary>
        public vdLayout ActionLayout { get { return ActiveLayOut; } }
        public vdRender ActiveActionRender { get { return ActiveLayOut.ActiveActionRender; } }

        // ---- settings ----------------------------------------------------------------------
        public vdPalette Palette { get; } = new vdPalette();
        public vdRenderGlobalProperties GlobalRenderProperties { get; } = new vdRenderGlobalProperties();
        public vdFileProperties FileProperties { get; } = new vdFileProperties();
        public vdProgressMeter MeterProgress { get; } = new vdProgressMeter();
        public vdUndoHistory UndoHistory { get; } = new vdUndoHistory();
        public vdViewCube ViewCube { get; } = new vdViewCube();
        public vdActionUtility ActionUtility { get; }
        public vdCommandAction CommandAction { get; }
        public OsnapMode osnapMode { get; set; } = OsnapMode.END;
        public InsUnitsEnum InsUnits { get; set; }
        public LockLayerMethodEnum LockLayerMethod { get; set; }
        /// <summary>Applies to every document of the process.</summary>
        public static MouseLogicEnum MouseLogic { get; set; }
        public VdConstAngDir Angdir { get; set; }
        public AUnits aunits { get; set; }
        public bool EnableAutoGripOn { get; set; } = true;
        public bool LineWeightDisplay { get; set; }
        public bool ShowUCSAxis { get; set; } = true;
        public string FileName { get; private set; } = "";
        public string Version { get; } = "11.5.01.0";

        // ---- view (of the active layout) ---------------------------------------------------
        public vdRender.Mode RenderMode { get { return ActiveLayOut.RenderMode; } set { ActiveLayOut.RenderMode = value; } }
        public Matrix World2ViewMatrix { get { return ActiveLayOut.World2ViewMatrix; } set { ActiveLayOut.World2ViewMatrix = value; } }
        public Matrix View2WorldMatrix { get { return ActiveLayOut.View2WorldMatrix; } }
        public Matrix View2PixelMatrix { get { return ActiveLayOut.View2PixelMatrix; } }
        public Matrix World2PixelMatrix { get { return ActiveLayOut.World2PixelMatrix; } }
        public Matrix User2WorldMatrix { get { return ActiveLayOut.User2WorldMatrix; } }
        public gPoint ViewCenter { get { return ActiveLayOut.ViewCenter; } set { ActiveLayOut.ViewCenter = value; } }
        public double ViewSize { get { return ActiveLayOut.ViewSize; } set { ActiveLayOut.ViewSize = value; } }

        // ---- events ------------------------------------------------------------------------
        public event GripSelectionModifiedEventHandler GripSelectionModified;
        public event ActionDrawEventHandler OnActionDraw;

        // ---- screen work: nothing visible ---------------------------------------------------
        public void Redraw(bool refresh) { }
        public void Invalidate() { }
        public void Update() { }
        public event Action<string> OnPrompt;
        public void Prompt(string text) { OnPrompt?.Invoke(text); }
        public void ZoomPrevious() { }
        public void DrawScreenTemporary(object what) { }
        public void PostCommandActionString(object control, string command) { }
        public object ActiveActionControl { get { return null; } }
        public void SendCommandActionString(string command) { }
        public void GarbageCollector() { }
        /// <summary>No file dialog here: answers "cancelled" (null).</summary>
        public object GetOpenFileNameDlg(int flags, string fileName, int type, object owner) { return null; }

        /// <summary>The grip (pick-first) selection; nobody picks here, so it stays empty.</summary>
        public vdSelection GetGripSelection()
        {
            return Selections.Add("VDGRIPSET_" + ActiveLayOut.Handle.ToStringValue());
        }

        // ---- content -----------------------------------------------------------------------
        /// <summary>Removes the objects marked deleted from their collections.</summary>
        public void ClearEraseItems()
        {
            foreach (var lay in AllLayouts()) RemoveWhere(lay.Entities, f => f.Deleted);
            foreach (vdBlock b in Blocks) RemoveWhere(b.Entities, f => f.Deleted);
            RemoveWhere(Layers, l => l.Deleted);
            RemoveWhere(Blocks, b => b.Deleted);
        }
        void RemoveWhere<T>(List<T> items, Predicate<T> remove) where T : vdPrimary
        {
            for (int i = items.Count - 1; i >= 0; i--) if (remove(items[i])) { Unregister(items[i]); items.RemoveAt(i); }
        }
        /// <summary>Removes deleted objects and the blocks no insert refers to.</summary>
        public void Purge()
        {
            ClearEraseItems();
            var used = new HashSet<vdBlock>();
            foreach (var f in AllFigures()) if (f is vdInsert ins && ins.Block != null) used.Add(ins.Block);
            RemoveWhere(Blocks, b => !used.Contains(b));
        }

        internal IEnumerable<vdLayout> AllLayouts() { yield return Model; foreach (vdLayout l in LayOuts) yield return l; }
        internal IEnumerable<vdFigure> AllFigures()
        {
            foreach (var l in AllLayouts()) foreach (vdFigure f in l.Entities) yield return f;
        }

        /// <summary>Empties the document and sets it up anew.</summary>
        public void New()
        {
            handles.Clear(); nextHandle = 1;
            Layers.Clear(); LineTypes.Clear(); TextStyles.Clear(); Blocks.Clear(); LayOuts.Clear(); Images.Clear();
            Groups.Clear(); DimStyles.Clear(); Views.Clear(); Selections.Clear();
            FileName = "";
            InitDefaults();
        }
        public void ClearAll() { New(); }

        /// <summary>Copies the selection's entities (with their layers, blocks and extended data) into this document.</summary>
        public bool MergeSelection(vdSelection selection)
        {
            if (selection == null) return false;
            foreach (vdFigure f in selection)
            {
                if (f.Deleted) continue;
                var copy = vdDocumentIO.CopyFigure(f, this);
                ActiveLayOut.Entities.AddItem(copy);
            }
            return true;
        }

        public bool IsvalidSaveFormat(string fileName) { return !string.IsNullOrEmpty(fileName); }

        /// <summary>Writes the document in the stand-in's own XML form, whatever the extension.</summary>
        public bool SaveAs(string fileName) { return SaveAs(fileName, null, Version); }
        public bool SaveAs(string fileName, object options, string version)
        {
            try { vdDocumentIO.Save(this, fileName); FileName = fileName; return true; }
            catch (Exception) { return false; }
        }
        public bool ExportToFile(string fileName) { return SaveAs(fileName); }

        /// <summary>Reads a file the stand-in wrote; other formats are not decoded (false).</summary>
        public bool Open(string fileName)
        {
            try
            {
                if (!File.Exists(fileName)) return false;
                if (!vdDocumentIO.IsOwnFormat(fileName)) return false;
                New();
                vdDocumentIO.Load(this, fileName);
                FileName = fileName;
                return true;
            }
            catch (Exception) { return false; }
        }
    }
}
