/*
 * Static helpers of the partial CL_aldenorVDRAW class that read block insertion points, swap one
 * block symbol for another, place block references and circles into a VectorDraw document, and
 * edit a block reference's attributes. Every BlockInsert_HDL and BlockInsert_Hndl path follows the
 * same order. It ensures the layer, resolves the block by name in the document (or through
 * GetColorVdBlock for the colour variants) and falls back to loading the given file. It then
 * builds a vdInsert with document defaults and sets geometry, layer, XData and attributes. Finally
 * it hands the insert to AddToActiveLayoutEntities and returns its handle. The bool BlockInsert
 * overloads and the shorter CreateCircle and BlockInsert_HDL overloads only forward to fuller
 * versions: they turn a null handle into false, or fill in width 0, a uniform scale or cVD_Solid.
 * ReplaceBlocksymbol builds on BlockInsert and deletes each original it replaces.
 */
using System;
using System.Drawing;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using aldenor.GEO;
using aldenor;
using vdFigures = VectorDraw.Professional.vdFigures;

namespace aldenor.VDRAW
{
    public partial class CL_aldenorVDRAW
    {
        #region BlockInsertion
        #region Point3D BlockInsertionPoint(vdInsert VdInsert)
        /// <summary>
        /// <para xml:lang="de">Ermittlung des Einfügepunktes eines Blockes.</para>
        /// <para xml:lang="en">Returns the insertion point of a figure. 
        /// This property is used only by the vdInsert objects.</para>
        /// </summary>
        /// <param name="VdInsert" xml:lang="de">Block</param>
        /// <param name="VdInsert" xml:lang="en">Block</param>
        public static Point3D BlockInsertionPoint(vdInsert VdInsert)
        {
            // Converts the library's gPoint into the program's Point3D through New_Point3D; there
            // is no null check, so VdInsert must be a real insert.
            return New_Point3D(VdInsert.InsertionPoint);
        }
        #endregion
        #region Point3D BlockInsertionPoint(vdDocument clVdDocument, vdHandle vdHdl)
        /// <summary>
        /// <para xml:lang="de">Ermittlung des Einfügepunktes eines Blockes.</para>
        /// <para xml:lang="de">Return: null = kein Block</para>
        /// <para xml:lang="en">Returns the insertion point of a figure. 
        /// This property is used only by the vdInsert objects.</para>
        /// <para xml:lang="en">Return: null = none Block</para>
        /// </summary>
        /// <param name="clVdDocument" xml:lang="de">Zeichnung</param>
        /// <param name="clVdDocument" xml:lang="en">Document</param>
        /// <param name="vdHdl" xml:lang="de">Block-Verweis</param>
        /// <param name="vdHdl" xml:lang="en">Block referens</param>
        public static Point3D BlockInsertionPoint(vdDocument clVdDocument, vdHandle vdHdl)
        {
            // Resolves the handle as a figure of any kind; it is treated as a vdInsert only after
            // IsBlockRefObject accepts it.
            vdFigure clVdFigure = (vdFigure)clVdDocument.FindFromHandle(vdHdl, typeof(vdFigure));
            // Null comes back both for a handle that finds nothing and for a figure that is not a
            // block reference, so callers cannot tell these two cases apart.
            if (clVdFigure == null || !CL_aldenorVDRAW.IsBlockRefObject(clVdFigure)) return null;
            vdInsert clVdInsert = clVdFigure as vdInsert;
            return New_Point3D(clVdInsert.InsertionPoint);
        }
        #endregion
        #region void ReplaceBlocksymbol(vdDocument clVdDocument, string csOldSymbolName, string csNewSymbolName, bool bUseOriginalMasstab, double _dScale, bool bUseOriginalLayer, string _csLayer)
        /// <summary>
        /// <para xml:lang="de">Austauschen der Blocksymbole.</para>
        /// <para xml:lang="en">Replace the block symbols.</para>
        /// </summary>
        /// <param name="clVdDocument" xml:lang="de">Zeichnung</param>
        /// <param name="clVdDocument" xml:lang="en">Document</param>
        /// <param name="csOldSymbolName" xml:lang="de">Symbolname, der ersetzt werden soll</param>
        /// <param name="csOldSymbolName" xml:lang="en">Symbol name, which should be replaced</param>
        /// <param name="csNewSymbolName" xml:lang="de">Symbolname, der benutzt werden soll</param>
        /// <param name="csNewSymbolName" xml:lang="en">Symbol name, which should be used </param>
        /// <param name="bUseOriginalMasstab" xml:lang="de">true = Blockskal. wird übernommen, sonst: Blockskal. = _dScale</param>
        /// <param name="bUseOriginalMasstab" xml:lang="en">true = original block scale is used, elsewhere: Block scale = _dScale</param>
        /// <param name="_dScale" xml:lang="de">Blockskalierung</param>
        /// <param name="_dScale" xml:lang="en">Block scale</param>
        /// <param name="bUseOriginalLayer" xml:lang="de">true = Block-Layer wird übernommen, sonst: Block-Layer = _csLayer</param>
        /// <param name="bUseOriginalLayer" xml:lang="en">true = original block layer is used, elsewhere: Block layer = _csLayer</param>
        /// <param name="_csLayer" xml:lang="de">Bockname</param>
        /// <param name="_csLayer" xml:lang="en">Block name</param>
        public static void ReplaceBlocksymbol(vdDocument clVdDocument, string csOldSymbolName, string csNewSymbolName, bool bUseOriginalMasstab, double _dScale, bool bUseOriginalLayer, string _csLayer)
        {

            // Undo begin and end bracket the whole swap, so every new replacement and every
            // deleted original are grouped as one undo step.
            clVdDocument.CommandAction.Undo("begin");
            // A named helper selection is added to the document only for this call; it is cleared
            // and removed again after the loop.
            vdSelection clSelect = clVdDocument.Selections.Add("ReplaceBlock");
            vdFilterObject clFilter = new vdFilterObject();
            // The filter holds just the old block name, so FilterSelect gathers the references to
            // csOldSymbolName and leaves other blocks alone.
            clFilter.Blocks.AddItem(csOldSymbolName);
            clSelect.FilterSelect(clFilter);
            double dScale;
            string csLayer;
            for(int i = 0; i < clSelect.Count; i++)
            {
                vdInsert clInsert = clSelect[i] as vdInsert;
                // Only Xscale of the original is read and then used as a uniform scale. For
                // example, an original with Xscale 2 and Yscale 3 is replaced by an insert scaled
                // 2 on X, Y and Z.
                dScale = bUseOriginalMasstab ? clInsert.Xscale : _dScale;
                // With bUseOriginalLayer the replacement goes onto the original's layer by name;
                // otherwise it goes onto _csLayer, which BlockInsert creates if it does not exist
                // yet.
                csLayer = bUseOriginalLayer ? clInsert.Layer.Name : _csLayer;
                // The replacement is placed at the original insertion point with rotation always 0
                // and no XData, so the original's rotation and extended data are not carried over.
                // The bool result is not checked, and the original is deleted in either case.
                CL_aldenorVDRAW.BlockInsert(clVdDocument, csNewSymbolName, CL_aldenorVDRAW.New_Point3D(clInsert.InsertionPoint), dScale, 0, csLayer, (CL_aldenorXData)null);
                // The original is only flagged Deleted rather than removed from its collection.
                // Update and Invalidate follow so that it stops being drawn.
                clInsert.Deleted = true;
                clInsert.Update();
                clInsert.Invalidate();
            }
            // The selection is emptied before it is removed from the document's Selections; the
            // single redraw afterwards shows all swaps at once.
            clSelect.RemoveAll();
            clVdDocument.Selections.RemoveItem(clSelect);
            clVdDocument.Redraw(true);
            clVdDocument.CommandAction.Undo("end");
        }
        #endregion

        /// <summary>
        /// Inserts a block reference with a uniform X/Y scale and returns its handle, or null when
        /// neither a defined block nor a loadable file exists. XData is written from an integer
        /// application id.
        /// </summary>
        public static vdHandle BlockInsert_HDL(vdDocument clVdDocument, string csBlockNameOrPath, Point3D clInsPnt, double dScale, double dRotation, string csLayer, int nXDataKennung, string csApplicationName, string csBaseName)
        {
            // Runs before the block is resolved, so the requested layer is created even when the
            // method later returns null.
            if (!string.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);
            // The block name is the file name without its extension. For example,
            // "Symbols\Pump.vdml" gives "Pump", and a bare "Pump" stays "Pump".
            string csBlockName = System.IO.Path.GetFileNameWithoutExtension(csBlockNameOrPath);
            // An already defined block of that name wins over the file, so an existing definition
            // is reused and the file is not loaded again.
            vdBlock csvBlock = clVdDocument.Blocks.FindName(csBlockName);
            if (csvBlock == null)
            {
                // Only when no block of that name exists must csBlockNameOrPath be an existing
                // file; a bare name that is not yet defined therefore returns null.
                if (!System.IO.File.Exists(csBlockNameOrPath)) return null;
                // A load that yields no block also ends in null, before any insert object is
                // created.
                csvBlock = clVdDocument.Blocks.AddFromFile(csBlockNameOrPath, false);
                if (csvBlock == null) return null;
            }

            vdDocument vdDoc = clVdDocument;
            vdFigures.vdInsert clVDraw_Insert = new vdFigures.vdInsert();
            // Links the new insert to the document before setDocumentDefaults, so the defaults are
            // taken from this document.
            clVDraw_Insert.SetUnRegisterDocument(vdDoc);
            clVDraw_Insert.setDocumentDefaults();

            // The block is looked up by name again instead of using csvBlock, so this step depends
            // on the loaded block being stored under the file's base name.
            clVDraw_Insert.Block = vdDoc.Blocks.FindName(csBlockName);

            clVDraw_Insert.InsertionPoint = new VectorDraw.Geometry.gPoint(clInsPnt.X, clInsPnt.Y, clInsPnt.Z);
            clVDraw_Insert.Rotation = dRotation;
            // X and Y get the same scale. Zscale is not set here and keeps whatever the
            // constructor or setDocumentDefaults left.
            clVDraw_Insert.Xscale = dScale;
            clVDraw_Insert.Yscale = dScale;

            // The layer was ensured above, so the name lookup here finds the layer that
            // AddNewLayer created or already found.
            if (!string.IsNullOrEmpty(csLayer)) clVDraw_Insert.Layer = vdDoc.Layers.FindName(csLayer);
            // XData is written only for a positive application id; 0 or a negative value skips
            // Add_XData_Standard entirely.
            if (nXDataKennung > 0) Add_XData_Standard(clVDraw_Insert, csApplicationName, csBaseName, nXDataKennung);
            // The insert becomes part of the drawing only here, after all properties are set; the
            // handle is read afterwards.
            AddToActiveLayoutEntities(vdDoc, clVDraw_Insert);
            return clVDraw_Insert.Handle;
        }
        /// <summary>
        /// <para xml:lang="de">Block einfügen.</para>
        /// <para xml:lang="en">Insert a block.</para>
        /// </summary>
        /// <param name="clVdDocument" xml:lang="de">Zeichnung</param>
        /// <param name="clVdDocument" xml:lang="en">Document</param>
        /// <param name="csBlockNameOrPath" xml:lang="de">Blockname oder Blockpfad</param>
        /// <param name="csBlockNameOrPath" xml:lang="en">Block name or block path</param>
        /// <param name="clInsPnt" xml:lang="de">Einfügepunkt</param>
        /// <param name="clInsPnt" xml:lang="en">Insertion point</param>
        /// <param name="dScale" xml:lang="de">Blockskalierung</param>
        /// <param name="dScale" xml:lang="en">Block scale</param>
        /// <param name="dRotation" xml:lang="de">Drehung des Blockes in Rad.</param>
        /// <param name="dRotation" xml:lang="en">Block rotation in radians</param>
        /// <param name="csLayer" xml:lang="de">Layername</param>
        /// <param name="csLayer" xml:lang="en">Layername</param>
        /// <param name="nXDataKennung" xml:lang="de">Anwendungskennung von aldenorTools</param>
        /// <param name="nXDataKennung" xml:lang="en">Application ID</param>
        /// <param name="csApplicationName" xml:lang="de">XDaten Anwendung</param>
        /// <param name="csApplicationName" xml:lang="en">XData application</param>
        /// <param name="csBaseName" xml:lang="de">Objekt / Block-Id</param>
        /// <param name="csBaseName" xml:lang="en">Objekt / Block-internal-ID</param>
        public static bool BlockInsert(vdDocument clVdDocument, string csBlockNameOrPath, Point3D clInsPnt,
            double dScale, double dRotation, string csLayer, int nXDataKennung, string csApplicationName, string csBaseName)
        {
            // False covers every null case of BlockInsert_HDL: an unknown name with no file behind
            // it, and a file that failed to load.
            return BlockInsert_HDL(clVdDocument, csBlockNameOrPath, clInsPnt, dScale, dRotation, csLayer,
                 nXDataKennung, csApplicationName, csBaseName) != null;
        }

        /// <summary>
        /// Same steps as the overload with an integer id, plus writing csAttribut into the first
        /// attribute. Zscale again stays unset.
        /// </summary>
        public static vdHandle BlockInsert_HDL(vdDocument clVdDocument, string csBlockNameOrPath, Point3D clInsPnt,
            double dScale, double dRotation, string csLayer, int nXDataKennung, string csApplicationName, string csBaseName, string csAttribut)
        {
            if (!string.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);
            string csBlockName = System.IO.Path.GetFileNameWithoutExtension(csBlockNameOrPath);
            vdBlock csvBlock = clVdDocument.Blocks.FindName(csBlockName);
            if (csvBlock == null)
            {
                if (!System.IO.File.Exists(csBlockNameOrPath)) return null;
                csvBlock = clVdDocument.Blocks.AddFromFile(csBlockNameOrPath, false);
                if (csvBlock == null) return null;
            }

            vdDocument vdDoc = clVdDocument;
            vdFigures.vdInsert clVDraw_Insert = new vdFigures.vdInsert();
            clVDraw_Insert.SetUnRegisterDocument(vdDoc);
            clVDraw_Insert.setDocumentDefaults();

            clVDraw_Insert.Block = vdDoc.Blocks.FindName(csBlockName);

            clVDraw_Insert.InsertionPoint = new VectorDraw.Geometry.gPoint(clInsPnt.X, clInsPnt.Y, clInsPnt.Z);
            clVDraw_Insert.Rotation = dRotation;
            clVDraw_Insert.Xscale = dScale;
            clVDraw_Insert.Yscale = dScale;

            if (!string.IsNullOrEmpty(csLayer)) clVDraw_Insert.Layer = vdDoc.Layers.FindName(csLayer);
            if (nXDataKennung > 0) Add_XData_Standard(clVDraw_Insert, csApplicationName, csBaseName, nXDataKennung);
            // Attributes are created from the block's definitions even when csAttribut is null or
            // empty. Only index 0 receives the text, and a block with no attribute definitions
            // ignores it.
            clVDraw_Insert.CreateDefaultAttributes();
            if (clVDraw_Insert.Attributes.Count > 0)
            {
                clVDraw_Insert.Attributes[0].ValueString = csAttribut;
            }
            AddToActiveLayoutEntities(vdDoc, clVDraw_Insert);
            return clVDraw_Insert.Handle;
        }

        public static bool BlockInsert(vdDocument clVdDocument, string csBlockNameOrPath, Point3D clInsPnt,
            double dScale, double dRotation, string csLayer, int nXDataKennung, string csApplicationName, string csBaseName, string csAttribut)
        {
            // Returns true exactly when the attribute overload produced a handle.
            return BlockInsert_HDL(clVdDocument, csBlockNameOrPath, clInsPnt,
            dScale, dRotation, csLayer, nXDataKennung, csApplicationName, csBaseName, csAttribut) != null;
        }
        /// <summary>
        /// <para xml:lang="de">Block einfügen.</para>
        /// <para xml:lang="en">Insert a block.</para>
        /// </summary>
        /// <param name="clVdDocument" xml:lang="de">Zeichnung</param>
        /// <param name="clVdDocument" xml:lang="en">Document</param>
        /// <param name="csBlockNameOrPath" xml:lang="de">Blockname oder Blockpfad</param>
        /// <param name="csBlockNameOrPath" xml:lang="en">Block name or block path</param>
        /// <param name="clInsPnt" xml:lang="de">Einfügepunkt</param>
        /// <param name="clInsPnt" xml:lang="en">Insertion point</param>
        /// <param name="dScaleX" xml:lang="de">Blockskalierung X</param>
        /// <param name="dScaleX" xml:lang="en">Block scale X</param>
        /// <param name="dScaleY" xml:lang="de">Blockskalierung Y</param>
        /// <param name="dScaleY" xml:lang="en">Block scale Y</param>
        /// <param name="dScaleZ" xml:lang="de">Blockskalierung Z</param>
        /// <param name="dScaleZ" xml:lang="en">Block scale Z</param>
        /// <param name="dRotation" xml:lang="de">Drehung des Blockes in Rad.</param>
        /// <param name="dRotation" xml:lang="en">Block rotation in radians</param>
        /// <param name="csLayer" xml:lang="de">Layername</param>
        /// <param name="csLayer" xml:lang="en">Layername</param>
        /// <param name="clXData" xml:lang="de">XData</param>
        /// <param name="clXData" xml:lang="en">XData</param>
        public static vdHandle BlockInsert_HDL(vdDocument clVdDocument, string csBlockNameOrPath, Point3D clInsPnt,
            double dScaleX, double dScaleY, double dScaleZ, double dRotation, string csLayer, CL_aldenorXData clXData)
        {
            // Variant with separate X, Y and Z scales, whose XData comes from a CL_aldenorXData
            // object instead of an integer id.
            if (!string.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);
            string csBlockName = System.IO.Path.GetFileNameWithoutExtension(csBlockNameOrPath);
            vdBlock csvBlock = clVdDocument.Blocks.FindName(csBlockName);
            if (csvBlock == null)
            {
                if (!System.IO.File.Exists(csBlockNameOrPath)) return null;
                csvBlock = clVdDocument.Blocks.AddFromFile(csBlockNameOrPath, false);
                if (csvBlock == null) return null;
            }

            vdDocument vdDoc = clVdDocument;
            vdFigures.vdInsert clVDraw_Insert = new vdFigures.vdInsert();
            clVDraw_Insert.SetUnRegisterDocument(vdDoc);
            clVDraw_Insert.setDocumentDefaults();

            clVDraw_Insert.Block = vdDoc.Blocks.FindName(csBlockName);

            clVDraw_Insert.InsertionPoint = new VectorDraw.Geometry.gPoint(clInsPnt.X, clInsPnt.Y, clInsPnt.Z);
            clVDraw_Insert.Rotation = dRotation;
            clVDraw_Insert.Xscale = dScaleX;
            clVDraw_Insert.Yscale = dScaleY;
            // Unlike the integer-id overloads, all three axes are set here.
            clVDraw_Insert.Zscale = dScaleZ;

            if (!string.IsNullOrEmpty(csLayer)) clVDraw_Insert.Layer = vdDoc.Layers.FindName(csLayer);
            // A non-null XData object appends its list, or its defaults for theme and key, to the
            // insert; a null object leaves the insert without XData.
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(clVDraw_Insert);
            AddToActiveLayoutEntities(vdDoc, clVDraw_Insert);
            return clVDraw_Insert.Handle;
        }

        public static vdHandle BlockInsert_HDL(vdDocument clVdDocument, string csBlockNameOrPath, Point3D clInsPnt,
            double dScaleX, double dScaleY, double dScaleZ, double dRotation, string csLayer, CL_aldenorXData clXData, Color color)
        {
            // Colour variant of the per-axis insert. The layer is still ensured first.
            if (!string.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);
            string csBlockName = System.IO.Path.GetFileNameWithoutExtension(csBlockNameOrPath);
            // GetColorVdBlock replaces the plain name lookup for this path and colour; a null
            // result falls back to loading the file. csBlockName is not used further in this
            // method.
            vdBlock csvBlock = GetColorVdBlock(clVdDocument, csBlockNameOrPath, color);
            if (csvBlock == null)
            {
                if (!System.IO.File.Exists(csBlockNameOrPath)) return null;
                csvBlock = clVdDocument.Blocks.AddFromFile(csBlockNameOrPath, false);
                if (csvBlock == null) return null;
            }
            // The colour is written onto the entities of the block definition itself. Every insert
            // that refers to this block, including earlier ones, therefore draws in this colour.
            foreach(vdFigure figure in csvBlock.Entities)
            {
                figure.PenColor.SystemColor = color;
            }
            vdDocument vdDoc = clVdDocument;
            vdFigures.vdInsert clVDraw_Insert = new vdFigures.vdInsert();
            clVDraw_Insert.SetUnRegisterDocument(vdDoc);
            clVDraw_Insert.setDocumentDefaults();

            // The resolved block is assigned directly rather than looked up by name again, so the
            // block that was just recoloured is the one inserted.
            clVDraw_Insert.Block = csvBlock;

            clVDraw_Insert.InsertionPoint = new VectorDraw.Geometry.gPoint(clInsPnt.X, clInsPnt.Y, clInsPnt.Z);
            clVDraw_Insert.Rotation = dRotation;
            clVDraw_Insert.Xscale = dScaleX;
            clVDraw_Insert.Yscale = dScaleY;
            clVDraw_Insert.Zscale = dScaleZ;

            if (!string.IsNullOrEmpty(csLayer)) clVDraw_Insert.Layer = vdDoc.Layers.FindName(csLayer);
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(clVDraw_Insert);
            AddToActiveLayoutEntities(vdDoc, clVDraw_Insert);
            return clVDraw_Insert.Handle;
        }
        public static vdHandle BlockInsert_HDL(vdDocument clVdDocument, string csBlockNameOrPath, Point3D clInsPnt,
            double dScale, double dRotation, string csLayer, CL_aldenorXData clXData)
        {
            // Uniform-scale form of the per-axis overload. For example, dScale 1.5 sets X, Y and Z
            // to 1.5.
            return BlockInsert_HDL(clVdDocument, csBlockNameOrPath, clInsPnt, dScale, dScale, dScale, dRotation,
                                csLayer, clXData);
        }

        public static vdHandle BlockInsert_HDL(vdDocument clVdDocument, string csBlockNameOrPath, Point3D clInsPnt,
            double dScale, double dRotation, string csLayer, CL_aldenorXData clXData, Color color)
        {
            // Uniform-scale form of the colour overload, with the same recolouring of the block
            // definition.
            return BlockInsert_HDL(clVdDocument, csBlockNameOrPath, clInsPnt, dScale, dScale, dScale, dRotation,
                                csLayer, clXData, color);
        }

        public static bool BlockInsert(vdDocument clVdDocument, string csBlockNameOrPath, Point3D clInsPnt,
            double dScale, double dRotation, string csLayer, CL_aldenorXData clXData)
        {
            // Bool form of the uniform-scale XData overload; ReplaceBlocksymbol calls this one
            // with null XData.
            return BlockInsert_HDL(clVdDocument, csBlockNameOrPath, clInsPnt, dScale, dScale, dScale, dRotation,
                                csLayer, clXData) != null;
        }

        /// <summary>
        /// Like the attribute overload with an integer id, but XData comes from a CL_aldenorXData
        /// object. Zscale stays unset.
        /// </summary>
        public static vdHandle BlockInsert_Hndl(vdDocument clVdDocument, string csBlockNameOrPath, Point3D clInsPnt,
            double dScale, double dRotation, string csLayer, CL_aldenorXData clXData, string csAttribut)
        {
            if (!string.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);
            string csBlockName = System.IO.Path.GetFileNameWithoutExtension(csBlockNameOrPath);
            vdBlock csvBlock = clVdDocument.Blocks.FindName(csBlockName);
            if (csvBlock == null)
            {
                if (!System.IO.File.Exists(csBlockNameOrPath)) return null;
                csvBlock = clVdDocument.Blocks.AddFromFile(csBlockNameOrPath, false);
                if (csvBlock == null) return null;
            }

            vdDocument vdDoc = clVdDocument;
            vdFigures.vdInsert clVDraw_Insert = new vdFigures.vdInsert();
            clVDraw_Insert.SetUnRegisterDocument(vdDoc);
            clVDraw_Insert.setDocumentDefaults();

            clVDraw_Insert.Block = vdDoc.Blocks.FindName(csBlockName);

            clVDraw_Insert.InsertionPoint = new VectorDraw.Geometry.gPoint(clInsPnt.X, clInsPnt.Y, clInsPnt.Z);
            clVDraw_Insert.Rotation = dRotation;
            clVDraw_Insert.Xscale = dScale;
            clVDraw_Insert.Yscale = dScale;

            if (!string.IsNullOrEmpty(csLayer)) clVDraw_Insert.Layer = vdDoc.Layers.FindName(csLayer);
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(clVDraw_Insert);

            // Default attributes are created here even for an empty csAttribut. If the block
            // defines any, the first one is overwritten with csAttribut, possibly with null or an
            // empty string.
            clVDraw_Insert.CreateDefaultAttributes();
            if (clVDraw_Insert.Attributes.Count > 0)
            {
                clVDraw_Insert.Attributes[0].ValueString = csAttribut;
            }
            AddToActiveLayoutEntities(vdDoc, clVDraw_Insert);
            return clVDraw_Insert.Handle;
        }

        /// <summary>
        /// <para xml:lang="de">Block einfügen.</para>
        /// <para xml:lang="en">Insert a block.</para>
        /// </summary>
        /// <param name="clVdDocument" xml:lang="de">Zeichnung</param>
        /// <param name="clVdDocument" xml:lang="en">Document</param>
        /// <param name="csBlockNameOrPath" xml:lang="de">Blockname oder Blockpfad</param>
        /// <param name="csBlockNameOrPath" xml:lang="en">Block name or block path</param>
        /// <param name="clInsPnt" xml:lang="de">Einfügepunkt</param>
        /// <param name="clInsPnt" xml:lang="en">Insertion point</param>
        /// <param name="dScale" xml:lang="de">Blockskalierung</param>
        /// <param name="dScale" xml:lang="en">Block scale</param>
        /// <param name="dRotation" xml:lang="de">Drehung des Blockes in Rad.</param>
        /// <param name="dRotation" xml:lang="en">Block rotation in radians</param>
        /// <param name="csLayer" xml:lang="de">Layername</param>
        /// <param name="csLayer" xml:lang="en">Layername</param>
        /// <param name="csAttribut" xml:lang="de">Blockbezeichnung</param>
        /// <param name="csAttribut" xml:lang="en">Block designation</param>
        public static bool BlockInsert(vdDocument clVdDocument, string csBlockNameOrPath, Point3D clInsPnt,
            double dScale, double dRotation, string csLayer, CL_aldenorXData clXData, string csAttribut)
        {
            // Wraps BlockInsert_Hndl, so it inherits the unset Z scale and the unconditional
            // attribute creation.
            return BlockInsert_Hndl(clVdDocument, csBlockNameOrPath, clInsPnt,
                 dScale, dRotation, csLayer, clXData, csAttribut) != null;
        }

        /// <summary>
        /// The parameter order, with csAttribut before clXData, is what separates this overload
        /// from BlockInsert_Hndl. Here all three scales are set.
        /// </summary>
        public static vdHandle BlockInsert_HDL(vdDocument clVdDocument, string csBlockNameOrPath, Point3D clInsPnt,
            double dScale, double dRotation, string csLayer, string csAttribut, CL_aldenorXData clXData)
        {
            if (!string.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);
            string csBlockName = System.IO.Path.GetFileNameWithoutExtension(csBlockNameOrPath);
            vdBlock csvBlock = clVdDocument.Blocks.FindName(csBlockName);
            if (csvBlock == null)
            {
                if (!System.IO.File.Exists(csBlockNameOrPath)) return null;
                csvBlock = clVdDocument.Blocks.AddFromFile(csBlockNameOrPath, false);
                if (csvBlock == null) return null;
            }

            vdDocument vdDoc = clVdDocument;
            vdFigures.vdInsert clVDraw_Insert = new vdFigures.vdInsert();
            clVDraw_Insert.SetUnRegisterDocument(vdDoc);
            clVDraw_Insert.setDocumentDefaults();

            clVDraw_Insert.Block = vdDoc.Blocks.FindName(csBlockName);

            clVDraw_Insert.InsertionPoint = new VectorDraw.Geometry.gPoint(clInsPnt.X, clInsPnt.Y, clInsPnt.Z);
            clVDraw_Insert.Rotation = dRotation;
            clVDraw_Insert.Xscale = dScale;
            clVDraw_Insert.Yscale = dScale;
            clVDraw_Insert.Zscale = dScale;

            if (!string.IsNullOrEmpty(csLayer)) clVDraw_Insert.Layer = vdDoc.Layers.FindName(csLayer);
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(clVDraw_Insert);

            // Attributes are created and filled only when csAttribut has text, so an empty value
            // leaves the insert without attribute objects.
            if (!string.IsNullOrEmpty(csAttribut))
            {
                clVDraw_Insert.CreateDefaultAttributes();
                if (clVDraw_Insert.Attributes.Count > 0)
                {
                    clVDraw_Insert.Attributes[0].ValueString = csAttribut;
                }
            }
            AddToActiveLayoutEntities(vdDoc, clVDraw_Insert);
            return clVDraw_Insert.Handle;
        }

        /// <summary>
        /// Combines the colour handling with the optional first attribute and a uniform scale on
        /// all three axes.
        /// </summary>
        public static vdHandle BlockInsert_HDL(vdDocument clVdDocument, string csBlockNameOrPath, Point3D clInsPnt,
            double dScale, double dRotation, string csLayer, string csAttribut, CL_aldenorXData clXData, Color color)
        {
            if (!string.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);
            string csBlockName = System.IO.Path.GetFileNameWithoutExtension(csBlockNameOrPath);
            // Same colour-specific block resolution as the per-axis colour overload, with the file
            // fallback on null.
            vdBlock csvBlock = GetColorVdBlock(clVdDocument, csBlockNameOrPath, color);
            if (csvBlock == null)
            {
                if (!System.IO.File.Exists(csBlockNameOrPath)) return null;
                csvBlock = clVdDocument.Blocks.AddFromFile(csBlockNameOrPath, false);
                if (csvBlock == null) return null;
            }
            // Recolours the shared block definition before the insert is built, which affects all
            // references to that block.
            foreach (vdFigure figure in csvBlock.Entities)
            {
                figure.PenColor.SystemColor = color;
            }
            vdDocument vdDoc = clVdDocument;
            vdFigures.vdInsert clVDraw_Insert = new vdFigures.vdInsert();
            clVDraw_Insert.SetUnRegisterDocument(vdDoc);
            clVDraw_Insert.setDocumentDefaults();

            clVDraw_Insert.Block = csvBlock;

            clVDraw_Insert.InsertionPoint = new VectorDraw.Geometry.gPoint(clInsPnt.X, clInsPnt.Y, clInsPnt.Z);
            clVDraw_Insert.Rotation = dRotation;
            clVDraw_Insert.Xscale = dScale;
            clVDraw_Insert.Yscale = dScale;
            clVDraw_Insert.Zscale = dScale;

            if (!string.IsNullOrEmpty(csLayer)) clVDraw_Insert.Layer = vdDoc.Layers.FindName(csLayer);
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(clVDraw_Insert);

            if (!string.IsNullOrEmpty(csAttribut))
            {
                clVDraw_Insert.CreateDefaultAttributes();
                if (clVDraw_Insert.Attributes.Count > 0)
                {
                    clVDraw_Insert.Attributes[0].ValueString = csAttribut;
                }
            }
            AddToActiveLayoutEntities(vdDoc, clVDraw_Insert);
            return clVDraw_Insert.Handle;
        }
        #endregion
        #region Edit block
        /// <summary>
        /// <para xml:lang="de">Editieren der Blockattribute.</para>
        /// </summary>
        /// <param name="clVdDocument" xml:lang="de">Zeichnung</param>
        /// <param name="nIndex" xml:lang="de">Index, beginnend bei 0</param>
        /// <param name="csAttribut" xml:lang="de">Attribut, das geändert werden soll</param>
        public static bool BlockRefEditAttribute(vdDocument clVdDocument, vdHandle clHdlInsert, int nIndex, string csAttribut)
        {
            // The result stays false unless the attribute was actually written and the insert
            // refreshed.
            bool f = false;
            // A null handle returns false before any document lookup.
            if (clHdlInsert == null) return f;

            // Any exception from the lookup, attribute creation or refresh is swallowed and
            // reported as false.
            try
            {
                // The lookup asks for a vdInsert directly; a handle that finds nothing returns
                // false.
                vdFigures.vdInsert clVDraw_Insert = (vdFigures.vdInsert)clVdDocument.FindFromHandle(clHdlInsert, typeof(vdFigures.vdInsert));
                if (clVDraw_Insert == null) return f;
                // An insert without attribute objects first gets the block's defaults. Editing
                // therefore also works on an insert whose attributes were never created, as long
                // as its block defines some.
                if (clVDraw_Insert.Attributes == null || clVDraw_Insert.Attributes.Count == 0) clVDraw_Insert.CreateDefaultAttributes();
                // Range check after creation. For example, with 3 attributes an nIndex of 0 to 2
                // is written, while 3 or -1 returns false and changes nothing.
                if (nIndex >= 0 && nIndex < clVDraw_Insert.Attributes.Count)
                {
                    // Update runs before Invalidate so that the new text is part of the insert
                    // when it is redrawn.
                    clVDraw_Insert.Attributes[nIndex].ValueString = csAttribut;
                    ((vdPrimary)clVDraw_Insert).Update();
                    ((vdFigure)clVDraw_Insert).Invalidate();
                    // Set only after both refresh calls have returned, so an exception in them
                    // still yields false.
                    f = true;
                }
            }
            catch
            {
            }

            return f;
        }
        #endregion
        #region Create circle
        /// <summary>
        /// <para xml:lang="de">Zeichnet einen Kreis.</para>
        /// </summary>
        /// <param name="clVdDocument" xml:lang="de">Zeichnung</param>
        /// <param name="clMidPkt" xml:lang="de">Kreis-Zentrum</param>
        /// <param name="dRadius" xml:lang="de">Radius des Kreises</param>
        /// <param name="dBreite" xml:lang="de">Breite der Figur in Modellabmessungen</param>
        /// <param name="csLayer" xml:lang="de">Layername</param>
        /// <param name="sFarbe" xml:lang="de">Layer SystemColorIndex  [=0-256], 256: Standard, 0: nach Block</param>
        /// <param name="clXData" xml:lang="de">XData</param>
        public static vdHandle CreateCircle(vdDocument clVdDocument, Point3D clMidPkt, double dRadius, double dBreite,
            string csLayer, short sFarbe, CL_aldenorXData clXData)
        {
            // Circle with a colour index for the pen. A non-empty layer name is ensured before the
            // circle is built.
            if (!string.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);
            vdFigures.vdCircle clVDraw_Circle = new vdFigures.vdCircle();
            clVDraw_Circle.SetUnRegisterDocument(clVdDocument);
            // The circle is linked to the document before its defaults are applied, as with block
            // inserts.
            clVDraw_Circle.setDocumentDefaults();
            clVDraw_Circle.Center = new VectorDraw.Geometry.gPoint(clMidPkt.X, clMidPkt.Y, clMidPkt.Z);
            clVDraw_Circle.Radius = dRadius;
            // PenWidth takes dBreite as given; the overloads without a width pass 0.
            clVDraw_Circle.PenWidth = dBreite;
            // ColorIndexToVdColor turns the short index into the document's colour object, which
            // replaces the default pen colour.
            clVDraw_Circle.PenColor = ColorIndexToVdColor(clVdDocument, sFarbe);
            // get & set layer
            clVDraw_Circle.Layer = clVdDocument.Layers.FindName(csLayer);
            // XData is optional; a null object adds none.
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(clVDraw_Circle);
            // The circle joins the active layout only after all its properties are set, and its
            // handle is returned afterwards.
            AddToActiveLayoutEntities(clVdDocument, clVDraw_Circle);

            return clVDraw_Circle.Handle;
        }

        public static vdHandle CreateCircle(vdDocument clVdDocument, Point3D clMidPkt, double dRadius,
            string csLayer, short sFarbe, CL_aldenorXData clXData)
        {
            // Forwards with a pen width of 0.
            return CreateCircle(clVdDocument, clMidPkt, dRadius, 0, csLayer, sFarbe, clXData);
        }

        public static vdHandle CreateCircle(vdDocument clVdDocument, Point3D clMidPkt, double dRadius, double dBreite,
            string csLayer, Color clSysColor, CL_aldenorXData clXData)
        {
            // Forwards with cVD_Solid as the line type name.
            return CreateCircle(clVdDocument, clMidPkt, dRadius, dBreite, csLayer, clSysColor, cVD_Solid, clXData);
        }

        /// <summary>
        /// Circle with a system colour and a named line type; the line type is looked up by name in
        /// the document's LineTypes.
        /// </summary>
        public static vdHandle CreateCircle(vdDocument clVdDocument, Point3D clMidPkt, double dRadius, double dBreite,
            string csLayer, Color clSysColor, string csLineType, CL_aldenorXData clXData)
        {
            if (!string.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);
            vdFigures.vdCircle clVDraw_Circle = new vdFigures.vdCircle();
            clVDraw_Circle.SetUnRegisterDocument(clVdDocument);
            clVDraw_Circle.setDocumentDefaults();
            clVDraw_Circle.Center = new VectorDraw.Geometry.gPoint(clMidPkt.X, clMidPkt.Y, clMidPkt.Z);
            clVDraw_Circle.Radius = dRadius;
            clVDraw_Circle.PenWidth = dBreite;
            // Only the SystemColor of the existing default pen colour is changed, rather than
            // replacing the colour object.
            clVDraw_Circle.PenColor.SystemColor = clSysColor;
            // get & set layer
            clVDraw_Circle.Layer = clVdDocument.Layers.FindName(csLayer);
            // There is no check on the lookup result; the line type must already exist in the
            // document under csLineType.
            clVDraw_Circle.LineType = clVdDocument.LineTypes.FindName(csLineType);
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(clVDraw_Circle);
            AddToActiveLayoutEntities(clVdDocument, clVDraw_Circle);

            return clVDraw_Circle.Handle;
        }

        public static vdHandle CreateCircle(vdDocument clVdDocument, Point3D clMidPkt, double dRadius,
            string csLayer, Color clSysColor, CL_aldenorXData clXData)
        {
            // Forwards with width 0; the system-colour overload then adds cVD_Solid.
            return CreateCircle(clVdDocument, clMidPkt, dRadius, 0, csLayer, clSysColor, clXData);
        }

        /// <summary>
        /// Filled circle using a colour index. The pen and the fill use the same index.
        /// </summary>
        public static vdHandle CreateCircle(vdDocument clVdDocument, Point3D clMidPkt, double dRadius, double dBreite,
            string csLayer, short sFarbe, VdConstFill vdFillMode, CL_aldenorXData clXData)
        {
            if (!string.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);
            vdFigures.vdCircle clVDraw_Circle = new vdFigures.vdCircle();
            clVDraw_Circle.SetUnRegisterDocument(clVdDocument);
            clVDraw_Circle.setDocumentDefaults();
            clVDraw_Circle.Center = new VectorDraw.Geometry.gPoint(clMidPkt.X, clMidPkt.Y, clMidPkt.Z);
            clVDraw_Circle.Radius = dRadius;
            clVDraw_Circle.PenWidth = dBreite;
            clVDraw_Circle.PenColor = ColorIndexToVdColor(clVdDocument, sFarbe);
            clVDraw_Circle.Layer = clVdDocument.Layers.FindName(csLayer);
            // A fresh vdHatchProperties is attached first, so that the fill mode and fill colour
            // can be set on it.
            clVDraw_Circle.HatchProperties = new vdHatchProperties();
            clVDraw_Circle.HatchProperties.FillMode = vdFillMode;
            // The fill takes sFarbe as a colour index, matching the pen colour from
            // ColorIndexToVdColor.
            clVDraw_Circle.HatchProperties.FillColor.ColorIndex = sFarbe;
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(clVDraw_Circle);
            AddToActiveLayoutEntities(clVdDocument, clVDraw_Circle);

            return clVDraw_Circle.Handle;
        }

        public static vdHandle CreateCircle(vdDocument clVdDocument, Point3D clMidPkt, double dRadius,
            string csLayer, short sFarbe, VdConstFill vdFillMode, CL_aldenorXData clXData)
        {
            // Forwards the filled index-colour circle with width 0.
            return CreateCircle(clVdDocument, clMidPkt, dRadius, 0, csLayer, sFarbe, vdFillMode, clXData);
        }

        /// <summary>
        /// Filled circle with a system colour for both pen and fill; no line type is set here.
        /// </summary>
        public static vdHandle CreateCircle(vdDocument clVdDocument, Point3D clMidPkt, double dRadius, double dBreite,
            string csLayer, Color clSysColor, VdConstFill vdFillMode, CL_aldenorXData clXData)
        {
            if (!string.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);
            vdFigures.vdCircle clVDraw_Circle = new vdFigures.vdCircle();
            clVDraw_Circle.SetUnRegisterDocument(clVdDocument);
            clVDraw_Circle.setDocumentDefaults();
            clVDraw_Circle.Center = new VectorDraw.Geometry.gPoint(clMidPkt.X, clMidPkt.Y, clMidPkt.Z);
            clVDraw_Circle.Radius = dRadius;
            clVDraw_Circle.PenWidth = dBreite;
            clVDraw_Circle.PenColor.SystemColor = clSysColor;
            clVDraw_Circle.Layer = clVdDocument.Layers.FindName(csLayer);
            clVDraw_Circle.HatchProperties = new vdHatchProperties();
            clVDraw_Circle.HatchProperties.FillMode = vdFillMode;
            // The fill colour is the same system colour as the pen.
            clVDraw_Circle.HatchProperties.FillColor.SystemColor = clSysColor;
            // The fill gets AlphaBlending from the colour's alpha byte only when that byte differs
            // from m_nMaxLengthName; otherwise the fill keeps its default blending.
            if (clSysColor.A != m_nMaxLengthName) clVDraw_Circle.HatchProperties.FillColor.AlphaBlending = clSysColor.A;

            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(clVDraw_Circle);
            AddToActiveLayoutEntities(clVdDocument, clVDraw_Circle);

            return clVDraw_Circle.Handle;
        }

        public static vdHandle CreateCircle(vdDocument clVdDocument, Point3D clMidPkt, double dRadius,
            string csLayer, Color clSysColor, VdConstFill vdFillMode, CL_aldenorXData clXData)
        {
            // Forwards the filled system-colour circle with width 0.
            return CreateCircle(clVdDocument, clMidPkt, dRadius, 0, csLayer, clSysColor, vdFillMode, clXData);
        }
        #endregion
    }
}
