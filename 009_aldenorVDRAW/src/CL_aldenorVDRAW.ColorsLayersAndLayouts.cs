/*
 * Static helpers for a VectorDraw document: they insert embedded raster images, optionally placed
 * from a world file; convert between palette indices, ARGB values and system colors; list and
 * activate line types and text styles; and manage layers and layouts. The layer functions share
 * one convention: a name containing "*" is treated as a group, whose prefix is the name without
 * its last character, and that prefix is matched with StartsWith against every layer in the
 * collection. Image insertion first makes sure the layer exists, reuses an image definition with
 * the same name, and adds the figure through AddToActiveLayoutEntities. Many methods catch all
 * exceptions and report failure only as null or false.
 */
namespace aldenor.VDRAW
{
    using System;
    using System.Drawing;
    using VectorDraw.Professional.Constants;
    using VectorDraw.Professional.vdCollections;
    using VectorDraw.Professional.vdFigures;
    using VectorDraw.Professional.vdObjects;
    using VectorDraw.Professional.vdPrimaries;
    using aldenor.Tools;
    using aldenor.GEO;
    using System.IO;
    using System.Globalization;

    /// <summary>
    /// Verschiedene Tools zur Vereinfachung des Umgangs mit VectorDraw
    /// </summary>
    
    public partial class CL_aldenorVDRAW
	{
        /// <summary>
        /// Each margin is given in whole millimetres and converted to hundredths of an inch by
        /// CL_aldenorIO before MARGINS is built, so fractional millimetre margins cannot be passed.
        /// </summary>
        public static MARGINS New_MARGINS_MM(int nLeft, int nTop, int nRight, int nBottom) { MARGINS s = new MARGINS(CL_aldenorIO.ConvertMillimeterToHundredsOfAnInch((float)nLeft), CL_aldenorIO.ConvertMillimeterToHundredsOfAnInch((float)nTop), CL_aldenorIO.ConvertMillimeterToHundredsOfAnInch((float)nRight), CL_aldenorIO.ConvertMillimeterToHundredsOfAnInch((float)nBottom)); return s; }

        /// <summary>
        /// Places an image at clBasePoint with the given width and height in drawing units and
        /// returns its handle, or null if a step before the handle is taken throws.
        /// </summary>
        public static vdHandle InsertRasterImage(vdDocument clVdDocument, string csImageName, string csImagePath, bool bTransparent, Point3D clBasePoint, double dWidth, double dHeight, string csLayer, short nColor)
        {
            if (!string.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);

            vdHandle vdRef = null;
            try
            {
                // Image definitions are looked up by name: if csImageName already exists, that
                // definition is reused and csImagePath is ignored, so a second file passed under
                // the same name shows the first file's picture.
                vdImageDef clImgDef = clVdDocument.Images.FindName(csImageName);
                if (clImgDef == null)
                {
                    clImgDef = new vdImageDef(clVdDocument, csImageName);
                    clVdDocument.Images.AddItem(clImgDef);
                    clImgDef.Image.SelectImage(csImagePath);
                    // Select, embed and update run only when the name is first used; later calls
                    // with that name skip them entirely.
                    clImgDef.EmbedImage();
                    clImgDef.Update();
                }

                vdImage myImg = new vdImage(clVdDocument);
                myImg.InsertionPoint = New_gPoint(clBasePoint);
                myImg.ImageDefinition = clImgDef;

                myImg.Height = dHeight;
                myImg.Width = dWidth;

                myImg.Layer = clVdDocument.Layers.FindName(csLayer);
                myImg.PenColor.ColorIndex = nColor;
                // Transparent images get alpha 100 of 255 and monochrome display; otherwise they
                // are fully opaque and use the embedded display mode.
                myImg.PenColor.AlphaBlending = (byte)((bTransparent == true) ? 100 : 255);
                myImg.Display = (bTransparent == true) ? VdConstImg.VdConstImgMonochrome : VdConstImg.VdConstImgEmbed;

                // In a split layout the figure goes to model space, not to the split layout
                // itself.
                AddToActiveLayoutEntities(clVdDocument, myImg);
                vdRef = myImg.Handle;
                // The whole document is redrawn after every single insertion, so inserting many
                // images in a row redraws each time.
                clVdDocument.Redraw(true);
            }
            catch (Exception) { };
            // If only Redraw throws, vdRef is already set and the handle is still returned;
            // earlier failures leave it null.
            return vdRef;
        }


        /// <summary>
        /// Note the parameter order, path before name, which is the reverse of InsertRasterImage.
        /// Position and size come from the world file next to the image, and null is returned when
        /// that file is missing, cannot be parsed or describes rotation.
        /// </summary>
        public static vdHandle InsertRasterImageTFW(vdDocument clVdDocument, string csImagePath, string csImageName, bool bTransparent, string csLayer)
        {
            if (!string.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);

            vdHandle vdRef = null;
            try
            {
                // The world file shares the image's base name, e.g. "maps/tile.tif" is paired with
                // "maps/tile.tfw".
                string tfw_filepath = Path.ChangeExtension(csImagePath, ".tfw");
                if (!File.Exists(tfw_filepath)) return null;

                double pixelSizeX = 1.0;
                double pixelSizeY = 1.0;
                double rotationB = 0.0;
                double rotationX = 0.0;
                Point3D pt = new Point3D();

                // Leseinhalt
                using (StreamReader sr = new StreamReader(tfw_filepath))
                {
                    // Six lines are read in fixed order: pixel size X, two rotation terms, pixel
                    // size Y, then X and Y of the reference point. en-US culture makes the dot the
                    // decimal separator on any system. A file with fewer lines makes ReadLine
                    // return null, Double.Parse throws, and the outer catch returns null.
                    string line = sr.ReadLine();
                    pixelSizeX = Double.Parse(line, CultureInfo.GetCultureInfo("en-US")); // weltunabhängig!
                    line = sr.ReadLine();
                    rotationX = Double.Parse(line, CultureInfo.GetCultureInfo("en-US"));  
                    line = sr.ReadLine();
                    rotationB= Double.Parse(line, CultureInfo.GetCultureInfo("en-US"));  
                    line = sr.ReadLine();
                    pixelSizeY = Double.Parse(line, CultureInfo.GetCultureInfo("en-US"));
                    line = sr.ReadLine();
                    pt.X  = Double.Parse(line, CultureInfo.GetCultureInfo("en-US"));
                    line = sr.ReadLine();
                    pt.Y  = Double.Parse(line, CultureInfo.GetCultureInfo("en-US"));
                }
                // Any nonzero rotation term rejects the image, so only axis-aligned rasters are
                // placed.
                if ((rotationX != 0.0)|| (rotationB != 0.0)) return null; // nur gerades Material unterstützt...

                vdImageDef clImgDef = clVdDocument.Images.FindName(csImageName);
                if (clImgDef == null)
                {
                    clImgDef = new vdImageDef(clVdDocument, csImageName);
                    clVdDocument.Images.AddItem(clImgDef);
                    clImgDef.Image.SelectImage(csImagePath);
                    clImgDef.EmbedImage();
                    clImgDef.Update();
                }

                // Size is pixel count times pixel size. Example: 2000 by 1000 pixels with pixel
                // sizes 0.5 and -0.5 gives width 1000 and height -500.
                double dWidth = (double)clImgDef.Width * pixelSizeX;
                double dHeight = (double)clImgDef.Height * pixelSizeY;
                // The offset uses dHeight before its sign is changed, so with the numbers above
                // pt1.Y is pt.Y - 500, i.e. 500 units below the world-file reference point.
                Point3D pt1 = new Point3D(pt.X, pt.Y + dHeight, 0); // OBERE linke Ecke
                // Only the height is made positive for the image; the width keeps the sign of
                // pixelSizeX.
                if (dHeight < 0) dHeight = -dHeight;

                vdImage myImg = new vdImage(clVdDocument);
                myImg.InsertionPoint = New_gPoint(pt1);
                myImg.ImageDefinition = clImgDef;

                myImg.Height = dHeight;
                myImg.Width = dWidth;

                myImg.Layer = clVdDocument.Layers.FindName(csLayer);
                // Unlike InsertRasterImage, no pen color index is set here; only the alpha follows
                // bTransparent.
                myImg.PenColor.AlphaBlending = (byte)((bTransparent == true) ? 100 : 255);
                myImg.Display = (bTransparent == true) ? VdConstImg.VdConstImgMonochrome : VdConstImg.VdConstImgEmbed;

                AddToActiveLayoutEntities(clVdDocument, myImg);
                vdRef = myImg.Handle;
                clVdDocument.Redraw(true);
            }
            catch (Exception) { };
            return vdRef;
        }

        /// <summary>
        /// Checks only for an image definition with this name, not whether any image using it is
        /// placed in a layout.
        /// </summary>
        public static bool RasterImageExists(vdDocument clVdDocument, string csImageName)
        {

            vdImageDef clImgDef = clVdDocument.Images.FindName(csImageName);
            return (clImgDef != null);

        }

        /// <summary>
        /// Blocks are cached per file and color under the name base name plus "_A-R-G-B"; e.g.
        /// "pump.vdml" with opaque red becomes "pump_255-255-0-0". The color enters this method
        /// only through that name.
        /// </summary>
        private static vdBlock GetColorVdBlock(vdDocument _clVdDocument, string csBlockNameOrPath, Color _clColor)
        {

            string csBlockName  = Path.GetFileNameWithoutExtension(csBlockNameOrPath);
            string csColor      = @"_" + _clColor.A + "-" + _clColor.R + "-" + _clColor.G + "-" + _clColor.B;
                                            
            vdBlock clVdBlock = _clVdDocument.Blocks.FindName(csBlockName + csColor);

            if (clVdBlock == null)
            {
                // Only a cache miss needs the file; if it does not exist, null is returned.
                if (File.Exists(csBlockNameOrPath) == false) return null;
                clVdBlock = _clVdDocument.Blocks.AddFromFile(csBlockNameOrPath, false);
                
                // Renaming after loading lets the next call with the same path and color find the
                // block; another color loads the file again as a separate block.
                clVdBlock.Name = csBlockName + csColor;
            }



            return clVdBlock;
        }




        public static vdColor ColorIndexToVdColor(vdDocument clVdDocument, int nColorIndex)
        {
            // Indices of 255 and above yield a ByBlock color instead of a palette entry; lower
            // values go straight to the palette indexer.
            if (nColorIndex >= 255) return new vdColor(vdColor.ColorType.ByBlock);
            else return clVdDocument.Palette[nColorIndex];
        }

        public static vdColor SysColorToVdColor(vdDocument clVdDocument, Color clColor, byte? byteAlphaBlend = null)
        {
            // Alpha comes from byteAlphaBlend when given, otherwise from clColor.A; the document
            // argument is not used.
            return new vdColor(clColor, byteAlphaBlend == null ? clColor.A : byteAlphaBlend.Value);
        }

        public static int ColorIndexToArgb(vdDocument clVdDocument, int nColorIndex)
        {
            // The index goes directly to the palette indexer, with no ByBlock case as in
            // ColorIndexToVdColor.
            vdColor clVdColor = clVdDocument.Palette[nColorIndex];

            return clVdColor.SystemColor.ToArgb();
        }

        public static Color ColorIndexToSysColor(vdDocument clVdDocument, int nColorIndex)
        {
            // Indices of 255 and above map to black.
            if (nColorIndex >= 255) return Color.Black;
            else return clVdDocument.Palette[nColorIndex].SystemColor;
        }

        public static int SysColorToColorIndex(vdDocument clVdDocument, Color clColor)
        {
            vdColor clVdColor = new vdColor();
            // The palette is assigned before the color so that ColorIndex is read back against
            // this document's palette.
            clVdColor.Palette = clVdDocument.Palette;
            clVdColor.SystemColor = clColor;

            return clVdColor.ColorIndex;
        }

        public static int OldColorIndexToArgb(vdDocument clVdDocument, int nColorIndex)
        {
            vdColor clVdColor = new vdColor();
            clVdColor.Palette = clVdDocument.Palette;
            // The index is cast to short before it is assigned as an old-style index.
            clVdColor.OldColorIndex = (short)nColorIndex;

            return clVdColor.SystemColor.ToArgb();
        }

        public static int ColorArgbToIndex(vdDocument clVdDocument, int nColorArgb)
        {
            // Color.FromArgb takes alpha from the top byte, so 0xFF0000FF is opaque blue while
            // 0x000000FF has alpha 0.
            Color clColor = Color.FromArgb(nColorArgb);
            vdColor clVdColor = new vdColor(clColor);
            // Here the color is set in the constructor and the palette afterwards, the reverse of
            // SysColorToColorIndex.
            clVdColor.Palette = clVdDocument.Palette;

            return clVdColor.ColorIndex;
        }

        /// <summary>
        /// Each line type becomes one item whose position is the current count (0, 1, 2, ...), with
        /// -1 as second argument and the line type name. If enumeration throws, the partly filled
        /// table is returned.
        /// </summary>
        public static CL_aldenorTypeTable GetLineTypeTable(vdDocument clVdDocument)
        {
            CL_aldenorTypeTable clRet = new CL_aldenorTypeTable();

            try
            {
                for (int i = 0; i < clVdDocument.LineTypes.Count; ++i)
                {
                    CL_aldenorTypeTableItem clItem = new CL_aldenorTypeTableItem(clRet.Count, -1, clVdDocument.LineTypes[i].Name);
                    clRet.Add(clItem);
                }
            }
            catch (Exception) { };

            return clRet;
        }

        public static bool LinetypeSet(vdDocument clVdDocument, string csLineType)
        {
            vdLineType clVdLineType = clVdDocument.LineTypes.FindName(csLineType);

            // An unknown name leaves the active line type unchanged and returns false.
            if (clVdLineType == null) return false;

            clVdDocument.ActiveLineType = clVdLineType;

            return true;
        }

        /// <summary>
        /// Same table layout as GetLineTypeTable, filled from the text styles.
        /// </summary>
        public static CL_aldenorTypeTable GetTextStyleTable(vdDocument clVdDocument)
        {
            CL_aldenorTypeTable clRet = new CL_aldenorTypeTable();

            try
            {
                for (int i = 0; i < clVdDocument.TextStyles.Count; ++i)
                {
                    CL_aldenorTypeTableItem clItem = new CL_aldenorTypeTableItem(clRet.Count, -1, clVdDocument.TextStyles[i].Name);
                    clRet.Add(clItem);
                }
            }
            catch (Exception) { };

            return clRet;
        }

        public static bool TextStyleSet(vdDocument clVdDocument, string csTextStyle)
        {
            vdTextstyle clVdTextStyle = clVdDocument.TextStyles.FindName(csTextStyle);

            // An unknown name leaves the active text style unchanged and returns false.
            if (clVdTextStyle == null) return false;

            clVdDocument.ActiveTextStyle = clVdTextStyle;

            return true;
        }

        public static string CheckLayerName(string csLayerName)
        {
            // Commas, equals signs, apostrophes and semicolons become underscores, e.g. "A,B;C"
            // becomes "A_B_C". A null name throws.
            string csRet = csLayerName.Replace(',', '_');
            csRet = csRet.Replace('=', '_');
            csRet = csRet.Replace('\'', '_');
            csRet = csRet.Replace(';', '_');

            return csRet;
        }

        /// <summary>
        /// Truncation happens before sanitizing; the replacements keep the length, so the result
        /// never exceeds m_nMaxLengthName. With a limit of 8, "LAY_" plus "Gebaeude" becomes
        /// "LAY_Geba".
        /// </summary>
        public static string CreateLayerName(string csPraefix, string csText) { string csRet = csPraefix + csText; if (csRet.Length > m_nMaxLengthName) csRet = csRet.Substring(0, m_nMaxLengthName); return CheckLayerName(csRet); }

        public static bool LayerExist(string csLayerName, vdDocument clVdDocument)
        {
            vdLayer clVdLayer = clVdDocument.Layers.FindName(csLayerName);

            // A layer marked Deleted counts as missing.
            if ((clVdLayer == null) || (clVdLayer != null && clVdLayer.Deleted)) return false;

            return true;
        }

        public static bool LayerGroupExist(string csLayerGroupName, vdDocument clVdDocument)
        {
            if (clVdDocument == null) return false;
            // Without "*" this is a plain existence check; a null document returns false first.
            if (csLayerGroupName.Contains("*") == false) return LayerExist(csLayerGroupName, clVdDocument);
            
            try
            {
                vdLayer clVdLayer = null;
                // Only the last character is dropped, so "Road*" gives prefix "Road" but "A*B"
                // gives prefix "A*". The result is true as soon as one matching layer is not
                // deleted.
                string csGroup = csLayerGroupName.Substring(0, csLayerGroupName.Length - 1);
                for (int i = 0; i < clVdDocument.Layers.Count; ++i)
                {
                    clVdLayer = clVdDocument.Layers[i];
                    if (clVdLayer.Name.StartsWith(csGroup) == false) continue;
                    if (clVdLayer.Deleted == false) return true;
                }
            }
            catch (Exception) { }
            return false;
        }


        public static bool AddNewLayer(string csLayerName, vdDocument clVdDocument)
        {

            // Returns true whether the layer existed or was created. A deleted layer with the same
            // name counts as missing, so Add is called for it.
            if( LayerExist(csLayerName, clVdDocument)== true) return true;

            vdLayer clVdLayer =  clVdDocument.Layers.Add(csLayerName);

            if (clVdLayer == null) return false;
            return true;
        }

        public static void DeleteEntity(vdDocument clVdDocument, vdHandle vdHndl)
        {
            // A null handle, a handle that resolves to no figure, or an exception leaves the
            // document unchanged without signalling.
            if (vdHndl == null) return;
            try
            {
                vdFigure clVdFigure = (vdFigure)clVdDocument.FindFromHandle(vdHndl, typeof(VectorDraw.Professional.vdPrimaries.vdFigure));

                if (clVdFigure != null)
                {
                    clVdFigure.Invalidate();
                    clVdFigure.Deleted = true;
                }
            }
            catch (Exception) { };
        }


        public static void DeleteAllEntitiesOfLayer(string csLayer, vdDocument clVdDocument)
        {
            // A temporary selection named "DelLayer" filters the figures of the layer, each is
            // marked deleted, and the selection is removed again. This method catches nothing, so
            // exceptions reach the caller.
            vdSelection clVdReferences = clVdDocument.Selections.Add("DelLayer");

            vdFilterObject clVdFO    = new vdFilterObject();
            clVdFO.Layers.AddItem(csLayer);

            clVdReferences.FilterSelect(clVdFO);

            for (int i = 0; i < clVdReferences.Count; ++i)
            {
                vdFigure clVdFigure = clVdReferences[i];
                clVdFigure.Deleted = true;
            }

            clVdDocument.Selections.RemoveItem(clVdReferences);
        }


        public static bool DeleteLayer(string csLayerName, vdDocument clVdDocument)
        {
            bool bRet = true;
                        
            // Entities are marked deleted before the layer itself.
            DeleteAllEntitiesOfLayer(csLayerName, clVdDocument);

            vdLayer clVdLayer = clVdDocument.Layers.FindName(csLayerName);

            if (clVdLayer != null)
            {
                try
                {
                    clVdLayer.Deleted = true;
                }
                catch (Exception) { bRet = false; }               
            }

            // Also returns true when no layer with that name exists; false only if setting Deleted
            // throws.
            return bRet;        
        }

        /// <summary>
        /// Marks the entities of every layer whose name starts with the group prefix. The last
        /// character is dropped whether or not it is "*", so "Road" gives prefix "Roa". An empty
        /// name makes Substring throw, which returns false.
        /// </summary>
        public static bool DeleteAllEntitiesOfLayerGroup(string csLayerGroup, vdDocument clVdDocument) { if (clVdDocument == null) return false; try { string csGroup = csLayerGroup.Substring(0, csLayerGroup.Length - 1); for (int i = 0; i < clVdDocument.Layers.Count; ++i) { vdLayer clVdLayer = clVdDocument.Layers[i]; if (clVdLayer.Name.StartsWith(csGroup)) DeleteAllEntitiesOfLayer(clVdLayer.Name, clVdDocument); } return true; } catch (Exception) { } return false; }
        /// <summary>
        /// Same prefix rule as above, but each matching layer is removed with DeleteLayer, entities
        /// included.
        /// </summary>
        public static bool DeleteAllLayersOfGroup(string csLayerGroup, vdDocument clVdDocument) { if (clVdDocument == null) return false; try { string csGroup = csLayerGroup.Substring(0, csLayerGroup.Length - 1); for (int i = 0; i < clVdDocument.Layers.Count; ++i) { vdLayer clVdLayer = clVdDocument.Layers[i]; if (clVdLayer.Name.StartsWith(csGroup)) DeleteLayer(clVdLayer.Name, clVdDocument); } return true; } catch (Exception) { } return false; }
        /// <summary>
        /// Only frozen layers are handled; a frozen and locked layer is skipped unless
        /// bLockedLayersToo is true, and its lock is cleared before its entities and the layer are
        /// deleted.
        /// </summary>
        public static bool DeleteAllFrozenLayers(vdDocument clVdDocument, bool bLockedLayersToo) { if (clVdDocument == null) return false; try { for (int i = 0; i < clVdDocument.Layers.Count; ++i) { vdLayer clVdLayer = clVdDocument.Layers[i]; if (clVdLayer.Frozen == true) { if (clVdLayer.Lock == true && bLockedLayersToo != true) continue; clVdLayer.Lock = false; DeleteAllEntitiesOfLayer(clVdLayer.Name, clVdDocument); DeleteLayer(clVdLayer.Name, clVdDocument); } } return true; } catch (Exception) { } return false; }

        /// <summary>
        /// An existing layer is thawed and unlocked as a side effect; null is returned for a null
        /// document or on an exception.
        /// </summary>
        public static vdLayer GetOrCreateLayer(vdDocument clVdDocument, string csLayerName) { vdLayer clVdLayer; if (clVdDocument != null) { try { clVdLayer = clVdDocument.Layers.FindName(csLayerName); if (clVdLayer == null) clVdLayer = clVdDocument.Layers.Add(csLayerName); clVdLayer.Frozen = false; clVdLayer.Lock = false; return clVdLayer; } catch (Exception) { } } return null; }
        /// <summary>
        /// Returns whatever FindName returns, or null for a null document or on an exception.
        /// </summary>
        public static vdLayer GetLayer(vdDocument clVdDocument, string csLayerName) { vdLayer clVdLayer; if (clVdDocument != null) { try { clVdLayer = clVdDocument.Layers.FindName(csLayerName); return clVdLayer; } catch (Exception) { } } return null; }
        /// <summary>
        /// Creates the layer if needed, thaws and unlocks it, then makes it the active layer.
        /// </summary>
        public static bool SetActiveLayer(vdDocument clVdDocument, string csLayerName) { vdLayer clVdLayer; if (clVdDocument != null) { try { clVdLayer = clVdDocument.Layers.FindName(csLayerName); if (clVdLayer == null) { clVdLayer = clVdDocument.Layers.Add(csLayerName); if (clVdLayer == null) return false; } clVdLayer.Frozen = false; clVdLayer.Lock = false; clVdDocument.ActiveLayer = clVdLayer; return true; } catch (Exception) { } } return false; }


        public static bool LayerFreeze(string csLayerName, bool bFrozen, vdDocument clVdDocument)
        {
            vdLayer clVdLayer = null;
            if (csLayerName.Contains("*"))
            {
                // For a group every matching layer is set, and the return value is bFrozen itself,
                // so unfreezing a group returns false even on success.
                if (clVdDocument == null) return false; try { string csGroup = csLayerName.Substring(0, csLayerName.Length - 1); for (int i = 0; i < clVdDocument.Layers.Count; ++i) { clVdLayer = clVdDocument.Layers[i]; if (clVdLayer.Name.StartsWith(csGroup)) clVdLayer.Frozen = bFrozen; } return bFrozen; } catch (Exception) { }
                return false;
            }

            clVdLayer = GetLayer(clVdDocument, csLayerName);
            // A single layer that is not found returns false.
            if (clVdLayer == null) return false;
            clVdLayer.Frozen = bFrozen;
            return true;
        }

        /// <summary>
        /// A missing layer is reported as frozen.
        /// </summary>
        public static bool LayerFrozen(string csLayerName, vdDocument clVdDocument) { vdLayer clVdLayer = GetLayer(clVdDocument, csLayerName); if (clVdLayer == null) return true; return clVdLayer.Frozen; }
        /// <summary>
        /// A group counts as frozen if any matching layer is frozen; no matches give false, while a
        /// null document or an exception gives true.
        /// </summary>
        public static bool LayerGroupFrozen(string csLayerGroupName, vdDocument clVdDocument) { if (csLayerGroupName.Contains("*") == false) return LayerFrozen(csLayerGroupName, clVdDocument); if (clVdDocument == null) return true; try { vdLayer clVdLayer = null; bool bFrozen = false; string csGroup = csLayerGroupName.Substring(0, csLayerGroupName.Length - 1); for (int i = 0; i < clVdDocument.Layers.Count; ++i) { clVdLayer = clVdDocument.Layers[i]; if (clVdLayer.Name.StartsWith(csGroup)) bFrozen |= clVdLayer.Frozen; } return bFrozen; } catch (Exception) { } return true; }

        /// <summary>
        /// For a group, the first matching layer decides: all matches get its inverted state, which
        /// is returned. With no match bFrozen becomes true, nothing changes, and true is returned.
        /// A missing single layer returns true.
        /// </summary>
        public static bool LayerToggleFrozen(string csLayerName, vdDocument clVdDocument) { vdLayer clVdLayer = null; if (csLayerName.Contains("*")) { if (clVdDocument == null) return false; try { bool bFrozen = false; string csGroup = csLayerName.Substring(0, csLayerName.Length - 1); for (int i = 0; i < clVdDocument.Layers.Count; ++i) { clVdLayer = clVdDocument.Layers[i]; if (clVdLayer.Name.StartsWith(csGroup)) { bFrozen = clVdLayer.Frozen; break; } } bFrozen = !bFrozen; for (int i = 0; i < clVdDocument.Layers.Count; ++i) { clVdLayer = clVdDocument.Layers[i]; if (clVdLayer.Name.StartsWith(csGroup)) clVdLayer.Frozen = bFrozen; } return bFrozen; } catch (Exception) { } return false; } clVdLayer = GetLayer(clVdDocument, csLayerName); if (clVdLayer == null) return true; clVdLayer.Frozen = !clVdLayer.Frozen; return clVdLayer.Frozen; }

        /// <summary>
        /// Visibility counterpart of LayerFreeze: a group returns bOn itself, and a missing single
        /// layer returns false.
        /// </summary>
        public static bool LayerOnOff(string csLayerName, bool bOn, vdDocument clVdDocument) { vdLayer clVdLayer = null; if (csLayerName.Contains("*")) { if (clVdDocument == null) return false; try { string csGroup = csLayerName.Substring(0, csLayerName.Length - 1); for (int i = 0; i < clVdDocument.Layers.Count; ++i) { clVdLayer = clVdDocument.Layers[i]; if (clVdLayer.Name.StartsWith(csGroup)) clVdLayer.On = bOn; } return bOn; } catch (Exception) { } return false; } clVdLayer = GetLayer(clVdDocument, csLayerName); if (clVdLayer == null) return false; clVdLayer.On = bOn; return true; }
        /// <summary>
        /// A missing layer is reported as on.
        /// </summary>
        public static bool LayerOn(string csLayerName, vdDocument clVdDocument) { vdLayer clVdLayer = GetLayer(clVdDocument, csLayerName); if (clVdLayer == null) return true; return clVdLayer.On; }
        /// <summary>
        /// A group counts as on if any matching layer is on; bFrozen holds the On values here.
        /// </summary>
        public static bool LayerGroupOn(string csLayerGroupName, vdDocument clVdDocument) { if (csLayerGroupName.Contains("*") == false) return LayerOn(csLayerGroupName, clVdDocument); if (clVdDocument == null) return true; try { vdLayer clVdLayer = null; bool bFrozen = false; string csGroup = csLayerGroupName.Substring(0, csLayerGroupName.Length - 1); for (int i = 0; i < clVdDocument.Layers.Count; ++i) { clVdLayer = clVdDocument.Layers[i]; if (clVdLayer.Name.StartsWith(csGroup)) bFrozen |= clVdLayer.On; } return bFrozen; } catch (Exception) { } return true; }

        /// <summary>
        /// Same toggle rule as LayerToggleFrozen, applied to On.
        /// </summary>
        public static bool LayerToggleOnOff(string csLayerName, vdDocument clVdDocument) { vdLayer clVdLayer = null; if (csLayerName.Contains("*")) { if (clVdDocument == null) return false; try { bool bOn = false; string csGroup = csLayerName.Substring(0, csLayerName.Length - 1); for (int i = 0; i < clVdDocument.Layers.Count; ++i) { clVdLayer = clVdDocument.Layers[i]; if (clVdLayer.Name.StartsWith(csGroup)) { bOn = clVdLayer.On; break; } } bOn = !bOn; for (int i = 0; i < clVdDocument.Layers.Count; ++i) { clVdLayer = clVdDocument.Layers[i]; if (clVdLayer.Name.StartsWith(csGroup)) clVdLayer.On = bOn; } return bOn; } catch (Exception) { } return false; } clVdLayer = GetLayer(clVdDocument, csLayerName); if (clVdLayer == null) return true; clVdLayer.On = !clVdLayer.On; return clVdLayer.On; }

        /// <summary>
        /// Builds the visible rectangle around the view center: half the width and height on each
        /// side. Width is pixel size times render width in pixels, height is ViewSize. Example:
        /// center (100,50), ViewSize 40, pixel size 0.1, 600 pixels gives (70,30) and (130,70).
        /// </summary>
        public static void GetAktWindowKoord(vdDocument clVdDocument, out Point3D PktUl, out Point3D PktOr) { PktUl = new Point3D(clVdDocument.ActiveLayOut.ViewCenter.x, clVdDocument.ActiveLayOut.ViewCenter.y, 0); PktOr = new Point3D(clVdDocument.ActiveLayOut.ViewCenter.x, clVdDocument.ActiveLayOut.ViewCenter.y, 0); double dWidth = clVdDocument.ActiveLayOut.Render.PixelSize * ((vdBaseObject)clVdDocument).Document.ActiveLayOut.Render.Width; double dHeight = clVdDocument.ActiveLayOut.ViewSize; PktUl.X -= dWidth * 0.5; PktUl.Y -= dHeight * 0.5; PktOr.X += dWidth * 0.5; PktOr.Y += dHeight * 0.5; }

        public static void AddToActiveLayoutEntities(vdDocument clVdDocument, vdFigure clVdFigure)
        {
            // Split layouts receive nothing; figures go to the model instead.
            if (clVdDocument.ActiveLayOut is vdLayoutSplit) clVdDocument.Model.Entities.AddItem(clVdFigure);
            else clVdDocument.ActiveLayOut.Entities.AddItem(clVdFigure);
        }

        public static void AddToLayoutEntities(vdDocument clVdDocument, vdLayout clVdLayout, vdFigure clVdFigure)
        {
            // The given layout is used only when it is not null and the active layout is not
            // split; otherwise the routing of AddToActiveLayoutEntities applies.
            if (clVdLayout != null && (clVdDocument.ActiveLayOut is vdLayoutSplit == false)) clVdLayout.Entities.Add(clVdFigure);
            else AddToActiveLayoutEntities(clVdDocument, clVdFigure);
        }

        public static void CreateLayout(vdDocument clVdDocument, string csLayoutName, bool bDisableShowPrinterPaper)
        {
            // An existing layout is only activated; bDisableShowPrinterPaper applies only to a
            // newly created one.
            vdLayout clVdLayout = clVdDocument.LayOuts.FindName(csLayoutName);
            if (clVdLayout == null)
            {
                clVdLayout = clVdDocument.LayOuts.Add(csLayoutName);
                clVdLayout.DisableShowPrinterPaper = bDisableShowPrinterPaper;
                if (clVdLayout == null) return;
            }
            clVdDocument.ActiveLayOut = clVdLayout;
        }
        public static void CreateLayout(vdDocument clVdDocument, string csLayoutName)
        {
            // Overload without the printer paper flag: finds or creates the layout and activates
            // it.
            vdLayout clVdLayout = clVdDocument.LayOuts.FindName(csLayoutName);
            if (clVdLayout == null)
            {
                clVdLayout = clVdDocument.LayOuts.Add(csLayoutName);
                if (clVdLayout == null) return;
            }
            clVdDocument.ActiveLayOut = clVdLayout;
        }

        public static void DeleteLayout(vdDocument clVdDocument, string csLayoutName)
        {
            vdLayout clVdLayout = clVdDocument.LayOuts.FindName(csLayoutName);
            // A missing layout is ignored.
            if (clVdLayout != null) clVdDocument.LayOuts.RemoveItem(clVdLayout);
        }
        public static bool LayoutExists(vdDocument clVdDocument, string csLayoutName) { bool bRet = false; vdLayout clVdLayout = clVdDocument.LayOuts.FindName(csLayoutName); bRet = clVdLayout != null; return bRet; }
        /// <summary>
        /// Creates the layout if it does not exist yet, then activates it.
        /// </summary>
        public static void SetCurrentLayout(vdDocument clVdDocument, string csLayoutName) { CreateLayout(clVdDocument, csLayoutName); }

        public static void FreezeLayerInLayout(vdDocument clVdDocument, string csLayoutName, string csLayerName, bool bFreeze)
        {
            // Works on the layout's active viewport only: freezing adds the layer name if the list
            // does not already contain it, unfreezing removes it if present. A missing layout is
            // ignored.
            vdLayout clVdLayout = clVdDocument.LayOuts.FindName(csLayoutName); if (clVdLayout == null) return; if (bFreeze == true) { if (clVdLayout.ActiveViewPort.FrozenLayerList.Contains(csLayerName, true) == false) { clVdLayout.ActiveViewPort.FrozenLayerList.Add(csLayerName); } }
            else { if (clVdLayout.ActiveViewPort.FrozenLayerList.Contains(csLayerName, true)) clVdLayout.ActiveViewPort.FrozenLayerList.RemoveItem(csLayerName); }
        }

    }
}
