/*
 * Reads and writes PLY meshes. Open creates a fresh instance and hands its six callbacks to the
 * native "Open" export of the rendering module. The parser reports header counts, vertex and face
 * properties, texture coordinates, texture ids and image names, and the callbacks fill flat
 * buffers that construct2 turns into one polyface. Save writes ASCII PLY from the document's
 * render primitives in three passes over the same groups: counting for the header, then vertices,
 * then faces with texture data. All passes use one order, so the indices match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using VectorDraw.Professional.vdObjects;
using System.Drawing;
using VectorDraw.Professional.Serialize;
using VectorDraw.Geometry;
using VectorDraw.Professional.Utilities;
using VectorDraw.Professional.vdFigures;
using RenderFormats.PrimitiveRender3d;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Generics;
using VectorDraw.Render;
using VectorDraw.WinMessages;

namespace vdxFcnv
{
    public static partial class ConversionUtilities
    {
        /// <summary>
        /// One instance holds the buffers of one read.
        /// </summary>
        public class PLY
        {
            /// <summary>
            /// x, y, z of each vertex in order, three values per vertex.
            /// </summary>
            DoubleArray vertexes = new DoubleArray();
            /// <summary>
            /// Texture coordinates, eight values per face.
            /// </summary>
            DoubleArray texcoords = new DoubleArray();
            /// <summary>
            /// One color per vertex, added only when the vertex carried a red value.
            /// </summary>
            vdArray<Color> colors = new vdArray<Color>();
            /// <summary>
            /// Four zero-based vertex numbers per face; a triangle repeats its first vertex.
            /// </summary>
            Int32Array faces = new Int32Array();
            /// <summary>
            /// One texture id for each texture-id callback.
            /// </summary>
            Int32Array textures = new Int32Array();

            /// <summary>
            /// Image file names in arrival order; a texture id is an index into this list.
            /// </summary>
            StringArray images = new StringArray();

            public PLY()
            {
            }

            /// <summary>
            /// Kept in fields so the delegates stay referenced by the instance while the native
            /// parser holds their function pointers.
            /// </summary>
            private Delegate d_vertexcallback = null;
            private Delegate d_facecallback = null;
            private Delegate d_headercallback = null;
            private Delegate d_addimagecallback = null;
            private Delegate d_texturecallback = null;
            private Delegate d_textureidcallback = null;
            /// <summary>
            /// Set by the header callback. Progress is stopped only when it was started.
            /// </summary>
            bool started = false;

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            delegate bool OpenDelegate([MarshalAs(UnmanagedType.LPStr)] string filename, IntPtr vertexcallback, IntPtr facecallback, IntPtr headercallback, IntPtr addimagecallback, IntPtr texturecallback, IntPtr textureidcallback);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate void addimagedelegate([MarshalAs(UnmanagedType.AnsiBStr)] string filename);

            /// <summary>
            /// Callback for one property value: itemid is the slot, and the handlers complete the
            /// current element when reversedIndex is 0. The handlers here do not set cancel.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate void addpropItem(int itemid, double value, int reversedIndex, ref int cancel);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate void getheaderinfo(int nvertices, int ntriangles);

            /// <summary>
            /// Slots 0-2 hold x, y, z and slots 3-6 hold red, green, blue, alpha. -1 marks a value
            /// not seen for this vertex.
            /// </summary>
            double[] vertex = new double[] { 0, 0, 0, -1, -1, -1, -1 };
            /// <summary>
            /// face[3] at -1 means the face has only three vertices.
            /// </summary>
            int[] face = new int[] { 0, 0, 0, -1 };
            double[] texture = new double[] { -1, -1, -1, -1, -1, -1, -1, -1 };
            int texid = -1;
            VectorDraw.Professional.vdObjects.vdDocument mdocument = null;
            /// <summary>
            /// Builds one polyface from the buffers. Images become mapped images when there are
            /// both images and texture ids, and colors are used only when there is one per vertex.
            /// Face numbers become one-based, and the fifth entry holds the face's texture id or
            /// -1: face 0 1 2 0 with id 1 becomes 1 2 3 1 1. SortFaceList runs before the polyface
            /// is added.
            /// </summary>
            private void construct2()
            {
                vdPolyface pface = new vdPolyface(mdocument);

                if (images.Count > 0 && textures.Count > 0)
                {
                    pface.Flag = PolyFaceFlags.HasIndexedTexturesImageList;
                    for (int i = 0; i < images.Count; i++)
                        pface.MappedImages.AddItem(new vdMappedImage(mdocument.Images.Add(images[i]), new Matrix()));
                }
                for (int i = 0; i < vertexes.Count; i += 3)
                    pface.VertexList.Add(vertexes[i], vertexes[i + 1], vertexes[i + 2]);
                if (colors.Count == pface.VertexList.Count)
                {
                    pface.GradientColors.IsIndexed = true;
                    for (int i = 0; i < colors.Count; i++)
                        pface.GradientColors.SetAt(i, colors[i]);
                }
                pface.TexCoords = texcoords;
                int idx = 0;
                for (int i = 0; i < faces.Count; i += 4)
                {
                    pface.FaceList.Add(faces[i] + 1);
                    pface.FaceList.Add(faces[i + 1] + 1);
                    pface.FaceList.Add(faces[i + 2] + 1);
                    pface.FaceList.Add(faces[i + 3] + 1);
                    if (images.Count > 0 && textures.Count > 0)
                        pface.FaceList.Add(textures[idx]);
                    else
                        pface.FaceList.Add(-1);
                    idx++;
                }
                pface.SortFaceList();
                mdocument.Model.Entities.AddItem(pface);
            }
            /// <summary>
            /// Textured data is used only with one texture id and eight texture values per face.
            /// For 10 faces, that means 40 face entries, 10 ids and 80 values. Faces are then
            /// grouped by id, each group with its own copies of its vertices and faces tagged with
            /// the group index. Otherwise a plain polyface is built.
            /// </summary>
            private void construct3()
            {
                bool hasImage = true;
                if (images.Count == 0)
                    hasImage = false;
                if (hasImage && textures.Count != faces.Count / 4)
                    hasImage = false;
                if (hasImage && texcoords.Count != faces.Count * 2)
                    hasImage = false;
                if (hasImage)
                {
                    vdPolyface pface = new vdPolyface(mdocument);
                    pface.Flag = PolyFaceFlags.HasIndexedTexturesImageList;

                    Dictionary<int, Int32Array> faceIndexes = new Dictionary<int, Int32Array>();
                    Dictionary<int, DoubleArray> textIndexes = new Dictionary<int, DoubleArray>();
                    faceIndexes.Add(-1, new Int32Array());
                    textIndexes.Add(-1, new DoubleArray());

                    for (int i = 0; i < images.Count; i++)
                    {
                        faceIndexes.Add(i, new Int32Array());
                        textIndexes.Add(i, new DoubleArray());
                        pface.MappedImages.AddItem(new vdMappedImage(mdocument.Images.Add(images[i]), new Matrix()));
                    }
                    for (int i = 0; i < textures.Count; i++)
                    {
                        int textureIdx = textures[i];
                        Int32Array faceIdx = faceIndexes[textureIdx];
                        for (int j = 0; j < 4; j++)
                            faceIdx.AddItem(faces[i * 4 + j]);
                        DoubleArray textcoordIdx = textIndexes[textureIdx];
                        for (int j = 0; j < 8; j++)
                            textcoordIdx.Add(texcoords[i * 8 + j]);
                    }
                    DoubleArray reformedTextures = new DoubleArray();
                    for (int i = -1; i < images.Count; i++)
                    {
                        Dictionary<int, int> visited = new Dictionary<int, int>();
                        Int32Array face = faceIndexes[i];
                        DoubleArray texcoord = textIndexes[i];
                        if (face.Count == 0)
                            continue;
                        for (int j = 0; j < face.Count; j += 4)
                        {
                            for (int k = 0; k < 4; k++)
                            {
                                int fac = face[j + k];
                                if (visited.ContainsKey(fac) == false)
                                {
                                    visited.Add(fac, pface.VertexList.Count);
                                    pface.VertexList.Add(vertexes[fac * 3], vertexes[fac * 3 + 1], vertexes[fac * 3 + 2]);
                                }
                                pface.FaceList.AddItem(visited[fac] + 1);
                            }
                            pface.FaceList.AddItem(i);
                        }
                        reformedTextures.AddRange(texcoord);
                        if (colors.Count > 0)
                        {
                            pface.GradientColors.IsIndexed = true;
                            foreach (KeyValuePair<int, int> pp in visited)
                                pface.GradientColors.SetAt(pp.Value, colors[pp.Key]);
                        }
                    }

                    pface.TexCoords = reformedTextures;
                    mdocument.Model.Entities.AddItem(pface);
                }
                else
                {
                    vdPolyface pface = new vdPolyface(mdocument);
                    for (int i = 0; i < vertexes.Count; i += 3)
                        pface.VertexList.Add(vertexes[i], vertexes[i + 1], vertexes[i + 2]);
                    for (int i = 0; i < faces.Count; i += 4)
                    {
                        pface.FaceList.Add(faces[i] + 1);
                        pface.FaceList.Add(faces[i + 1] + 1);
                        pface.FaceList.Add(faces[i + 2] + 1);
                        pface.FaceList.Add(faces[i + 3] + 1);
                        pface.FaceList.Add(-1);
                    }
                    pface.GradientColors.IsIndexed = true;
                    for (int i = 0; i < colors.Count; i++)
                        pface.GradientColors.SetAt(i, colors[i]);
                    mdocument.Model.Entities.AddItem(pface);
                }
            }
            /// <summary>
            /// Same checks and grouping as construct3, but each texture id gets its own polyface.
            /// Its pen color is the palette foreground, with that image as the material. Faces with
            /// id -1 form an untextured polyface.
            /// </summary>
            private void construct()
            {
                bool hasImage = true;
                if (images.Count == 0)
                    hasImage = false;
                if (hasImage && textures.Count != faces.Count / 4)
                    hasImage = false;
                if (hasImage && texcoords.Count != faces.Count * 2)
                    hasImage = false;
                if (hasImage)
                {
                    Dictionary<int, Int32Array> faceIndexes = new Dictionary<int, Int32Array>();
                    Dictionary<int, DoubleArray> textIndexes = new Dictionary<int, DoubleArray>();
                    faceIndexes.Add(-1, new Int32Array());
                    textIndexes.Add(-1, new DoubleArray());

                    for (int i = 0; i < images.Count; i++)
                    {
                        faceIndexes.Add(i, new Int32Array());
                        textIndexes.Add(i, new DoubleArray());
                        mdocument.Images.Add(images[i]);
                    }
                    for (int i = 0; i < textures.Count; i++)
                    {
                        int textureIdx = textures[i];
                        Int32Array faceIdx = faceIndexes[textureIdx];
                        for (int j = 0; j < 4; j++)
                            faceIdx.AddItem(faces[i * 4 + j]);
                        DoubleArray textcoordIdx = textIndexes[textureIdx];
                        for (int j = 0; j < 8; j++)
                            textcoordIdx.Add(texcoords[i * 8 + j]);
                    }

                    for (int i = -1; i < images.Count; i++)
                    {
                        Dictionary<int, int> visited = new Dictionary<int, int>();
                        Int32Array face = faceIndexes[i];
                        DoubleArray texcoord = textIndexes[i];
                        if (face.Count == 0)
                            continue;
                        vdPolyface pface = new vdPolyface(mdocument);
                        pface.PenColor = new vdColor(mdocument.Palette.Forground);
                        if (i >= 0)
                            pface.PenColor.MaterialImage = mdocument.Images[i];

                        for (int j = 0; j < face.Count; j += 4)
                        {
                            for (int k = 0; k < 4; k++)
                            {
                                int fac = face[j + k];
                                if (visited.ContainsKey(fac) == false)
                                {
                                    visited.Add(fac, pface.VertexList.Count);
                                    pface.VertexList.Add(vertexes[fac * 3], vertexes[fac * 3 + 1], vertexes[fac * 3 + 2]);
                                }
                                pface.FaceList.AddItem(visited[fac] + 1);
                            }
                            pface.FaceList.AddItem(-1);
                        }
                        pface.TexCoords = texcoord;
                        if (colors.Count > 0)
                        {
                            pface.GradientColors.IsIndexed = true;
                            foreach (KeyValuePair<int, int> pp in visited)
                                pface.GradientColors.SetAt(pp.Value, colors[pp.Key]);
                        }
                        mdocument.Model.Entities.AddItem(pface);
                    }
                }
                else
                {
                    vdPolyface pface = new vdPolyface(mdocument);
                    for (int i = 0; i < vertexes.Count; i += 3)
                        pface.VertexList.Add(vertexes[i], vertexes[i + 1], vertexes[i + 2]);
                    for (int i = 0; i < faces.Count; i += 4)
                    {
                        pface.FaceList.Add(faces[i] + 1);
                        pface.FaceList.Add(faces[i + 1] + 1);
                        pface.FaceList.Add(faces[i + 2] + 1);
                        pface.FaceList.Add(faces[i + 3] + 1);
                        pface.FaceList.Add(-1);
                    }
                    pface.GradientColors.IsIndexed = true;
                    for (int i = 0; i < colors.Count; i++)
                        pface.GradientColors.SetAt(i, colors[i]);
                    mdocument.Model.Entities.AddItem(pface);
                }
            }
            /// <summary>
            /// Stores one vertex property. On the last one, the position is appended, plus a color
            /// when red was set, with alpha 255 if missing. Example: 1, 2, 3, 200, 100, 50 gives
            /// vertex (1, 2, 3) and color A255 R200 G100 B50. The scratch values are then reset.
            /// </summary>
            private void addpropItemVertex(int itemid, double value, int reversedIndex, ref int cancel)
            {
                if (itemid < 0) return;
                vertex[itemid] = value;
                if (reversedIndex == 0)
                {
                    mdocument.MeterProgress.Progress();
                    vertexes.Add(vertex[0]);
                    vertexes.Add(vertex[1]);
                    vertexes.Add(vertex[2]);
                    if (vertex[3] != (-1))
                    {
                        Color penColor = Color.FromArgb(vertex[6] >= 0 ? (int)vertex[6] : 255, (int)vertex[3], (int)vertex[4], (int)vertex[5]);
                        colors.AddItem(penColor);
                    }
                    int i = 0;
                    vertex[i++] = 0;
                    vertex[i++] = 0;
                    vertex[i++] = 0;
                    vertex[i++] = (-1);
                    vertex[i++] = (-1);
                    vertex[i++] = (-1);
                    vertex[i++] = (-1);
                }
            }
            /// <summary>
            /// Keeps only the first four indices. On the last property, a triangle is padded with
            /// its first index, e.g. 5 6 7 becomes 5 6 7 5. Only face[3] is reset, because the next
            /// face overwrites slots 0-2.
            /// </summary>
            private void addpropItemFace(int itemid, double value, int reversedIndex, ref int cancel)
            {
                if (itemid < 0) return;
                if (itemid < 4)
                    face[itemid] = (int)value;
                if (reversedIndex == 0)
                {
                    mdocument.MeterProgress.Progress();
                    faces.Add(face[0]);
                    faces.Add(face[1]);
                    faces.Add(face[2]);

                    if (face[3] < 0)
                        faces.Add(face[0]);
                    else
                        faces.Add(face[3]);
                    face[3] = (-1);
                }
            }
            /// <summary>
            /// On the last value, appends the values received, then repeats from slot 0 until there
            /// are eight. Example: a triangle's six coordinates end with itemid 5, so t0…t5 are
            /// followed by t0, t1. The fourth corner thus gets the first corner's coordinates, as
            /// in the face list.
            /// </summary>
            private void addpropItemTexture(int itemid, double value, int reversedIndex, ref int cancel)
            {
                if (itemid < 0) return;
                if (itemid < 8)
                    texture[itemid] = value;
                if (reversedIndex == 0)
                {
                    for (int i = 0; i <= itemid && i < 8; i++)
                        texcoords.Add(texture[i]);
                    int j = 0;
                    for (int i = itemid + 1; i < 8; i++)
                    {
                        texcoords.Add(texture[j]);
                        j++;
                    }
                }

            }
            /// <summary>
            /// Each call appends one id; itemid and reversedIndex are not used.
            /// </summary>
            private void addpropItemTextureId(int itemid, double value, int reversedIndex, ref int cancel)
            {
                texid = (int)value;
                textures.Add(texid);
            }
            /// <summary>
            /// Line breaks and spaces around the name are removed.
            /// </summary>
            private void addimage([MarshalAs(UnmanagedType.AnsiBStr)] string filename)
            {
                filename = filename.Trim(new char[] { '\r', '\n', ' ' });
                images.AddItem(filename);
            }
            /// <summary>
            /// The progress range is vertices plus triangles; each completed vertex and face
            /// advances it.
            /// </summary>
            private void headerinfo(int nvertices, int ntriangles)
            {
                started = true;
                mdocument.MeterProgress.start("Loading file", nvertices + ntriangles);
            }
            /// <summary>
            /// Binds the callbacks to this instance and runs the native parser from the rendering
            /// module. An exception is reported, but construct2 still builds whatever was
            /// collected. The result is true only when the parser returned true and the model has
            /// entities; then precision is capped, the view set and the model zoomed with undo off.
            /// </summary>
            private bool OpenInternal(VectorDraw.Professional.vdObjects.vdDocument document, string filename)
            {
                lock (document)
                {
                    IntPtr libptr = VectorDraw.Render.vdgl.ModulePtr;

                    if (libptr == IntPtr.Zero)
                    {
                        document.RaiseGenericError("vdDocument.Open", "Missing Libraries");
                        return false;
                    }

                    IntPtr func = Kernel32.GetProcAddress(libptr, "Open");
                    if (func == IntPtr.Zero)
                    {
                        return false;
                    }
                    OpenDelegate _Open = (OpenDelegate)Marshal.GetDelegateForFunctionPointer(
                            func, typeof(OpenDelegate));
                    d_vertexcallback = Delegate.CreateDelegate(typeof(addpropItem), this, "addpropItemVertex");
                    d_facecallback = Delegate.CreateDelegate(typeof(addpropItem), this, "addpropItemFace");
                    d_headercallback = Delegate.CreateDelegate(typeof(getheaderinfo), this, "headerinfo");
                    IntPtr vertexcallbackptr = Marshal.GetFunctionPointerForDelegate(d_vertexcallback);
                    IntPtr facecallbackptr = Marshal.GetFunctionPointerForDelegate(d_facecallback);
                    IntPtr headercallbackptr = Marshal.GetFunctionPointerForDelegate(d_headercallback);
                    d_addimagecallback = Delegate.CreateDelegate(typeof(addimagedelegate), this, "addimage");
                    IntPtr addimagecallbackptr = Marshal.GetFunctionPointerForDelegate(d_addimagecallback);

                    d_texturecallback = Delegate.CreateDelegate(typeof(addpropItem), this, "addpropItemTexture");
                    IntPtr texturecallbackptr = Marshal.GetFunctionPointerForDelegate(d_texturecallback);

                    d_textureidcallback = Delegate.CreateDelegate(typeof(addpropItem), this, "addpropItemTextureId");
                    IntPtr textureidcallbackptr = Marshal.GetFunctionPointerForDelegate(d_textureidcallback);

                    mdocument = document;
                    // The file name is set before parsing starts.
                    mdocument.FileName = filename;
                    bool retval = false;
                    try
                    {
                        retval = _Open(filename, vertexcallbackptr, facecallbackptr, headercallbackptr, addimagecallbackptr, texturecallbackptr, textureidcallbackptr);
                    }
                    catch (Exception ex)
                    {
                        document.RaiseGenericError("vdDocument.Open", ex.Message);
                    }
                    if (started)
                        document.MeterProgress.stop();
                    construct2();
                    document.EnsureDefaults();
                    if (retval && document.Model.Entities.Count > 0)
                    {
                        document.UndoHistory.PushEnable(false);
                        // Caps the precision at 8: 15 becomes 8, and 6 stays 6.
                        document.FileProperties.DoublePrecision = Math.Min(document.FileProperties.DoublePrecision, 8);
                        Matrix m = new Matrix();
                        // The view matrix is built from the (1, 1, 1) direction.
                        m.ApplyWCS2ECS(new Vector(1, 1, 1));
                        document.Model.World2ViewMatrix = m;
                        document.Model.RenderMode = vdRender.Mode.FlatShadedMode; //Zoom extems performace in shadeded mode
                        document.Model.ZoomExtents();
                        document.UndoHistory.PopEnable();
                    }
                    else
                        retval = false;
                    return retval;
                }
            }
            /// <summary>
            /// Creates a new instance per call, so buffers never carry over between reads.
            /// </summary>
            public static bool Open(VectorDraw.Professional.vdObjects.vdDocument document, string filename)
            {
                PLY ply = new PLY();
                return ply.OpenInternal(document, filename);
            }
            /// <summary>
            /// FileMode.Create replaces any existing file. Exceptions are reported and give false.
            /// </summary>
            public static bool Save(VectorDraw.Professional.vdObjects.vdDocument document, string filename)
            {
                try
                {
                    using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                    {
                        return Save(document, fs);
                    }
                }
                catch (Exception ex)
                {
                    document.RaiseGenericError("vdDocument.Save", ex.Message);
                    return false;
                }
            }
            public static bool Save(VectorDraw.Professional.vdObjects.vdDocument document, System.IO.Stream stream)
            {
                lock (document)
                {

                    bool retVal = true;

                    try
                    {
                        // Precision is clamped to 2..17 digits; e.g. 0 gives "0.##" and 6 gives
                        // "0.######".
                        int doubleprecision = Math.Max(document.FileProperties.DoublePrecision, 2);
                        doubleprecision = Math.Min(17, doubleprecision);
                        string strDoubleFormat = string.Format("0.{0}", new string('#', doubleprecision));
                        // Vertex line: x y z followed by the color text "R G B A".
                        string vertex = "{0:" + strDoubleFormat + "} {1:" + strDoubleFormat + "} {2:" + strDoubleFormat + "} {3}";

                        // Closing this writer at the end also closes the caller's stream.
                        System.IO.StreamWriter pstw = new System.IO.StreamWriter(stream);

                        pstw.WriteLine("ply");
                        pstw.WriteLine("format ascii 1.0");
                        pstw.WriteLine("comment author: VectorDraw");

                        int count = 0;
                        int tcount = 0;
                        string path = "";
                        // Texture images are written only when the stream is a file, as
                        // "image_<n>.png" in its folder.
                        if (stream is FileStream)
                            path = ((FileStream)stream).Name;
                        if (path != "")
                            path = System.IO.Path.GetDirectoryName(path) + @"\";
                        PrimitivesRender prs = VectorDraw.Render.PrimitivesExport.Export(document, DrawFlags.None);
                        int imgid = 0;

                        foreach (PenStylePrimitiveObjects pn in prs.items)
                        {

                            string iname = "image_" + imgid.ToString() + ".png";
                            if (path != "" && pn.penstyle.MaterialImage != null && pn.penstyle.MaterialImage.IsValid())
                                pn.penstyle.MaterialImage.Save(path+iname, System.Drawing.Imaging.ImageFormat.Png);
                             
                            // Written for every group, so the n-th comment pairs with the texture
                            // number n written in the face pass.
                            pstw.WriteLine("comment TextureFile " + iname);
                            // Counting pass: a triangle adds 3 vertices and 1 face, and each
                            // five-entry mesh face adds 4 vertices and 1 face. Example: 2
                            // triangles plus a mesh with 10 entries give 14 vertices and 4 faces.
                            foreach (Primitive primitive in pn.items)
                            {
                                if (primitive is TRIANGLE)
                                {
                                    count += 3;
                                    tcount++;
                                }
                                if (primitive is MESH)
                                {
                                    MESH mesh = primitive as MESH;
                                    count += 4 * mesh.FaceList.Count / 5;
                                    tcount += mesh.FaceList.Count / 5;
                                }
                            }
                            imgid++;
                        }



                        pstw.WriteLine(string.Format("element vertex {0}", count));
                        pstw.WriteLine("property double x");
                        pstw.WriteLine("property double y");
                        pstw.WriteLine("property double z");
                        pstw.WriteLine("property uchar red");
                        pstw.WriteLine("property uchar green");
                        pstw.WriteLine("property uchar blue");
                        pstw.WriteLine("property uchar alpha");
                        pstw.WriteLine(string.Format("element face {0}", tcount));
                        pstw.WriteLine("property list uchar int vertex_indices");
                        pstw.WriteLine("property list uchar float texcoord");
                        pstw.WriteLine("property int texnumber");
                        pstw.WriteLine("end_header");
                        // Progress counts every vertex line and every face line.
                        document.MeterProgress.start("Converting Entities", tcount + count);

                        // Within each group, triangle vertices are written first, then mesh
                        // vertices, the same order the face pass numbers them.
                        foreach (PenStylePrimitiveObjects pn in prs.items)
                        {
                            Color penColor = pn.penstyle.color;
                            string acolor = string.Format("{0} {1} {2} {3}", penColor.R, penColor.G, penColor.B, penColor.A);

                            foreach (Primitive primitive in pn.items)
                            {
                                if (primitive is TRIANGLE)
                                {
                                    TRIANGLE tr = primitive as TRIANGLE;
                                    document.MeterProgress.Progress();
                                    pstw.WriteLine(string.Format(VectorDraw.Serialize.Activator.GetNumberFormat(), vertex, tr.p1.x, tr.p1.y, tr.p1.z, acolor));
                                    document.MeterProgress.Progress();
                                    pstw.WriteLine(string.Format(VectorDraw.Serialize.Activator.GetNumberFormat(), vertex, tr.p2.x, tr.p2.y, tr.p2.z, acolor));
                                    document.MeterProgress.Progress();
                                    pstw.WriteLine(string.Format(VectorDraw.Serialize.Activator.GetNumberFormat(), vertex, tr.p3.x, tr.p3.y, tr.p3.z, acolor));
                                }

                            }

                            foreach (Primitive primitive in pn.items)
                            {
                                if (primitive is MESH)
                                {
                                    MESH mesh = primitive as MESH;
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
                                        document.MeterProgress.Progress();
                                        pstw.WriteLine(string.Format(VectorDraw.Serialize.Activator.GetNumberFormat(), vertex, pt0.x, pt0.y, pt0.z, acolor));
                                        document.MeterProgress.Progress();
                                        pstw.WriteLine(string.Format(VectorDraw.Serialize.Activator.GetNumberFormat(), vertex, pt1.x, pt1.y, pt1.z, acolor));
                                        document.MeterProgress.Progress();
                                        pstw.WriteLine(string.Format(VectorDraw.Serialize.Activator.GetNumberFormat(), vertex, pt2.x, pt2.y, pt2.z, acolor));
                                        document.MeterProgress.Progress();
                                        pstw.WriteLine(string.Format(VectorDraw.Serialize.Activator.GetNumberFormat(), vertex, pt3.x, pt3.y, pt3.z, acolor));
                                    }
                                }
                            }
                        }
                        // last is the number of vertices written by earlier groups and l2 this
                        // group's count, so indices are zero-based across the file. Example: if
                        // the first group wrote 14 vertices, the next group's first triangle is "3
                        // 14 15 16".
                        int last = 0;
                        int imgidx = 0;
                        foreach (PenStylePrimitiveObjects pn in prs.items)
                        {
                            int l2 = 0;
                            foreach (Primitive primitive in pn.items)
                            {
                                if (primitive is TRIANGLE)
                                {
                                    TRIANGLE tr = primitive as TRIANGLE;
                                    l2 += 3;
                                    document.MeterProgress.Progress();
                                    pstw.WriteLine(string.Format("3 {0} {1} {2}", last + l2 - 3, last + l2 - 2, last + l2 - 1));
                                    // A triangle without texture points writes -1 placeholders and
                                    // texture number -1.
                                    if (tr.tp1 != null)
                                    {
                                        pstw.WriteLine(string.Format("6 {0} {1} {2} {3} {4} {5}", tr.tp1.x.ToString("0.0000", VectorDraw.Serialize.Activator.GetNumberFormat()),
                                            tr.tp1.y.ToString("0.0000", VectorDraw.Serialize.Activator.GetNumberFormat()),
                                            tr.tp2.x.ToString("0.0000", VectorDraw.Serialize.Activator.GetNumberFormat()),
                                            tr.tp2.y.ToString("0.0000", VectorDraw.Serialize.Activator.GetNumberFormat()),
                                            tr.tp3.x.ToString("0.0000", VectorDraw.Serialize.Activator.GetNumberFormat()),
                                            tr.tp3.y.ToString("0.0000", VectorDraw.Serialize.Activator.GetNumberFormat())));
                                        pstw.WriteLine(imgidx.ToString());
                                    }
                                    else
                                    {
                                        pstw.WriteLine("6 -1 -1 -1 -1 -1 -1");
                                        pstw.WriteLine("-1");
                                    }
                                }

                            }


                            foreach (Primitive primitive in pn.items)
                            {
                                if (primitive is MESH)
                                {
                                    MESH mesh = primitive as MESH;
                                    // EnsureTextures runs before textureCoords is read. Each quad
                                    // uses the eight values starting at 8 * quadNumber.
                                    mesh.EnsureTextures();
                                    for (int i = 0; i < mesh.FaceList.Count; i += 5)
                                    {
                                        int quadNumber = i / 5;
                                        l2 += 4;
                                        document.MeterProgress.Progress();
                                        pstw.WriteLine(string.Format("4 {0} {1} {2} {3}", last + l2 - 4, last + l2 - 3, last + l2 - 2, last + l2 - 1));
                                        if (mesh.textureCoords != null)
                                        {
                                            int tt = (8 * quadNumber);
                                            pstw.WriteLine(string.Format("8 {0} {1} {2} {3} {4} {5} {6} {7}",
                                            mesh.textureCoords[tt++].ToString("0.0000", VectorDraw.Serialize.Activator.GetNumberFormat()),
                                            mesh.textureCoords[tt++].ToString("0.0000", VectorDraw.Serialize.Activator.GetNumberFormat()),
                                            mesh.textureCoords[tt++].ToString("0.0000", VectorDraw.Serialize.Activator.GetNumberFormat()),
                                            mesh.textureCoords[tt++].ToString("0.0000", VectorDraw.Serialize.Activator.GetNumberFormat()),
                                            mesh.textureCoords[tt++].ToString("0.0000", VectorDraw.Serialize.Activator.GetNumberFormat()),
                                            mesh.textureCoords[tt++].ToString("0.0000", VectorDraw.Serialize.Activator.GetNumberFormat()),
                                            mesh.textureCoords[tt++].ToString("0.0000", VectorDraw.Serialize.Activator.GetNumberFormat()),
                                            mesh.textureCoords[tt++].ToString("0.0000", VectorDraw.Serialize.Activator.GetNumberFormat())));
                                            pstw.WriteLine(imgidx.ToString());
                                        }
                                        else
                                        {
                                            pstw.WriteLine("8 -1 -1 -1 -1 -1 -1 -1 -1");
                                            pstw.WriteLine("-1");
                                        }
                                    }
                                }
                            }

                            // The group counters advance even for groups without an image,
                            // matching the order of the TextureFile comments.
                            last += l2;
                            imgidx += 1;
                        }
                        document.MeterProgress.stop();
                        pstw.Close();
                    }
                    catch (Exception ex)
                    {
                        document.RaiseGenericError("vdDocument.Save", ex.Message);
                        retVal = false;
                    }
                    return retVal;
                }
            }
        }
    }

}
