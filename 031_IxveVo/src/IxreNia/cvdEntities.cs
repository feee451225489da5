/*
 * Exposes a drawing's figure list to COM callers as the vdEntities interface by wrapping the
 * library collection held in mObj. Cursor-style navigation (Start, Last, Next, Previous,
 * SetPosition) runs on the wrapped collection's shared ListPosition. Counting, indexing and
 * enumeration do their own linear walks. When the static cvdDocument.mIgnoreDeleted flag is set,
 * figures marked Deleted are skipped, so what callers see depends on that global setting at the
 * moment of each call. Each Add* factory builds a library figure bound to the collection's
 * document, applies document defaults, sets the caller's geometry, appends it and returns a new
 * COM wrapper around it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;


using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.CustomLineStyles;
using VectorDraw.Professional.Exceptions;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Serialize;
using VectorDraw.Serialize.ExtendedData;

using IxveVo;

namespace IxreNia
{
    /// <summary>
    /// Registered for COM with a fixed GUID and no generated class interface, so COM clients reach
    /// this class only through vdEntities as its default interface, and script clients can also
    /// enumerate it.
    /// </summary>
    [ComVisible(true)]
    [Guid("052568DB-8C1D-427e-9374-297E23BA9345"), ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(vdEntities))]
    public class cvdEntities : cvdObject, vdEntities, System.Collections.IEnumerable
    {
        #region Common

        /// <summary>
        /// Typed view of the wrapped library collection; every member below goes through this cast
        /// of mObj, so mObj must hold a vdEntities collection.
        /// </summary>
        internal VectorDraw.Professional.vdCollections.vdEntities Wrapper
        {
            get
            {
                return (VectorDraw.Professional.vdCollections.vdEntities)mObj;
            }
        }

        /// <summary>
        /// Only in-assembly code can create these wrappers, each around an existing library
        /// collection.
        /// </summary>
        internal cvdEntities(VectorDraw.Professional.vdCollections.vdEntities wrapObj)
        {
            this.mObj = wrapObj;
        }
        /// <summary>
        /// Read from a static field on each access, so toggling it on cvdDocument changes the
        /// behaviour of every entities wrapper at once, including a traversal already in progress.
        /// </summary>
        private bool IgnoreDeleted { get { return cvdDocument.mIgnoreDeleted; } }
        #endregion



        #region vdEntities Members

        /// <summary>
        /// Resets the shared cursor to the first item; with deleted figures hidden it keeps
        /// stepping forward until it reaches a live figure or runs off the end, in which case null
        /// is returned. An item that is not a vdFigure also ends the walk as null.
        /// </summary>
        public IxveVo.vdFigure Start
        {
            get
            {
                object o = Wrapper.ListPosition.Start();
                if (IgnoreDeleted)
                {
                    VectorDraw.Professional.vdPrimaries.vdFigure fig = o as VectorDraw.Professional.vdPrimaries.vdFigure;
                    while (fig != null && fig.Deleted )
                    {
                        fig = Wrapper.ListPosition.Next() as VectorDraw.Professional.vdPrimaries.vdFigure;
                    }
                    o = fig;
                }
                if (o == null)
                    return null;
                return cvdFigure.Create(o as VectorDraw.Professional.vdPrimaries.vdFigure);
            }
        }

        /// <summary>
        /// Mirror of Start: moves the cursor to the last item and, when deleted figures are hidden,
        /// walks backward to the nearest live one, returning null if none remains.
        /// </summary>
        public IxveVo.vdFigure Last
        {
            get
            {
                object o = Wrapper.ListPosition.Last();
                if (IgnoreDeleted)
                {
                    VectorDraw.Professional.vdPrimaries.vdFigure fig = o as VectorDraw.Professional.vdPrimaries.vdFigure;
                    while (fig != null && fig.Deleted )
                    {
                        fig = Wrapper.ListPosition.Previous() as VectorDraw.Professional.vdPrimaries.vdFigure;
                    }
                    o = fig;
                }
                if (o == null)
                    return null;
                return cvdFigure.Create(o as VectorDraw.Professional.vdPrimaries.vdFigure);
            }
        }

        /// <summary>
        /// Advances the shared cursor, so successive reads step through the list; deleted figures
        /// are skipped forward when hidden, and reaching the end gives null.
        /// </summary>
        public IxveVo.vdFigure Next
        {
            get
            {
                object o = Wrapper.ListPosition.Next();
                if (IgnoreDeleted)
                {
                    VectorDraw.Professional.vdPrimaries.vdFigure fig = o as VectorDraw.Professional.vdPrimaries.vdFigure;
                    while (fig != null && fig.Deleted )
                    {
                        fig = Wrapper.ListPosition.Next() as VectorDraw.Professional.vdPrimaries.vdFigure;
                    }
                    o = fig;
                }
                if (o == null)
                    return null;
                return cvdFigure.Create(o as VectorDraw.Professional.vdPrimaries.vdFigure);
            }
        }

        /// <summary>
        /// Steps the shared cursor backward, skipping hidden deleted figures in the same direction
        /// so the cursor is left on the figure returned.
        /// </summary>
        public IxveVo.vdFigure Previous
        {
            get
            {
                object o = Wrapper.ListPosition.Previous();
                if (IgnoreDeleted)
                {
                    VectorDraw.Professional.vdPrimaries.vdFigure fig = o as VectorDraw.Professional.vdPrimaries.vdFigure;
                    while (fig != null && fig.Deleted )
                    {
                        fig = Wrapper.ListPosition.Previous() as VectorDraw.Professional.vdPrimaries.vdFigure;
                    }
                     o = fig;
                }
                if (o == null)
                    return null;
                return cvdFigure.Create(o as VectorDraw.Professional.vdPrimaries.vdFigure);
            }
        }

        /// <summary>
        /// Places the shared cursor on the given figure so that the following Next or Previous
        /// continues from it.
        /// </summary>
        public bool SetPosition(vdFigure entity)
        {
            return Wrapper.ListPosition.SetPosition(entity.WrapperObject);
        }

        /// <summary>
        /// With deleted figures hidden, the index counts only live figures: for [A, B(deleted), C],
        /// index 1 returns C. If the walk finds no match, the raw index into the full list is used
        /// instead.
        /// </summary>
        public vdFigure this[int Index]
        {
            get
            {
                if (IgnoreDeleted)
                {
                    int c = 0;
                    foreach (VectorDraw.Professional.vdPrimaries.vdFigure fig in Wrapper)
                    {
                        if (fig.Deleted)
                            continue;
                        if (c==Index)
                            return cvdFigure.Create(fig);
                        c++;
                    }
                }
                return cvdFigure.Create(Wrapper[Index]);
            }
        }

        /// <summary>
        /// Hiding deleted figures makes this a full pass over the list on every call, e.g. 5
        /// figures with 2 deleted gives 3; otherwise the library count, deleted figures included,
        /// is returned.
        /// </summary>
        public int Count
        {
            get
            {
                if (IgnoreDeleted)
                {
                    int c = 0;
                    foreach (object o in Wrapper)
                    {
                        VectorDraw.Professional.vdPrimaries.vdFigure fig = (VectorDraw.Professional.vdPrimaries.vdFigure)o;
                        if (fig.Deleted)
                            continue;
                        c++;
                    }
                    return c;
                }
                return Wrapper.Count;
            }
        }

        /// <summary>
        /// Builds a figure from the name through cvdFigure.Create and appends it through AddItem,
        /// so a null result is returned without adding anything.
        /// </summary>
        public vdFigure Add(string Name)
        {
            cvdFigure cFig = cvdFigure.Create(Name);
            AddItem(cFig);
            return cFig;
        }
        /// <summary>
        /// The name is parsed as a handle and looked up across the whole document for figures only;
        /// the extra FindItem check returns null when that figure belongs to a different
        /// collection.
        /// </summary>
        public vdFigure FindName(string Name)
        {
            vdHandle m_handle = new vdHandle(Name);
            VectorDraw.Professional.vdObjects.vdObject vObj = Wrapper.Document.FindFromHandle(m_handle, typeof(VectorDraw.Professional.vdPrimaries.vdFigure));
            if (vObj == null)
                return null;
            if (!Wrapper.FindItem(vObj as VectorDraw.Professional.vdPrimaries.vdFigure))
                return null;
            return cvdFigure.Create(vObj as VectorDraw.Professional.vdPrimaries.vdFigure);
        }

        /// <summary>
        /// A null figure is rejected with false; otherwise the wrapped library object is appended
        /// and true returned.
        /// </summary>
        public bool AddItem(vdFigure Object)
        {
            if (Object == null)
                return false;
            Wrapper.AddItem(Object.WrapperObject);
            return true;
        }


        public bool RemoveItem(vdFigure Object)
        {
            return Wrapper.RemoveItem(Object.WrapperObject);
        }

        /// <summary>
        /// Only ToBack equal to 1 sends the figure to the back; 0, -1 or any other value passes
        /// false to the library.
        /// </summary>
        public void ChangeOrder(vdFigure Object, short ToBack)
        {
            Wrapper.ChangeOrder(Object.WrapperObject as VectorDraw.Professional.vdPrimaries.vdFigure, ToBack == 1);
        }

        /// <summary>
        /// Figures are only marked Deleted, not removed, so they stay in the list; with deleted
        /// figures hidden, Count becomes 0 afterwards, otherwise it is unchanged.
        /// </summary>
        public void EraseAll()
        {
            foreach (object o in Wrapper)
            {
                vdPrimary ent = (VectorDraw.Professional.vdPrimaries.vdFigure)o;
                ent.Deleted = true;
            }
        }

        /// <summary>
        /// Each factory binds the new figure to this collection's document and applies document
        /// defaults before the caller's values, so the explicit geometry set next is not replaced
        /// by defaults. The variant array is converted to a vertex list before the figure is
        /// appended.
        /// </summary>
        public vdPolyline AddPolyLine(object VertexArray)
        {
            VectorDraw.Professional.vdFigures.vdPolyline vdObj = new VectorDraw.Professional.vdFigures.vdPolyline();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.VertexList = Variants.Variant2Vertexes(VertexArray);
            Wrapper.AddItem(vdObj);
            return new cvdPolyline(vdObj);
        }

        /// <summary>
        /// Both points are converted from COM variants to points; the line is appended only after
        /// all properties are set.
        /// </summary>
        public vdLine AddLine(object StartPoint, object EndPoint)
        {
            VectorDraw.Professional.vdFigures.vdLine vdObj = new VectorDraw.Professional.vdFigures.vdLine();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.StartPoint = Variants.Variant2GPoint(StartPoint);
            vdObj.EndPoint = Variants.Variant2GPoint(EndPoint);
            Wrapper.AddItem(vdObj);
            return new cvdLine(vdObj);
        }

        /// <summary>
        /// Angles and radius are passed through unchanged; only the centre needs conversion from a
        /// variant.
        /// </summary>
        public vdArc AddArc(object CenterPoint, double Radius, double StartAngle, double EndAngle)
        {
            VectorDraw.Professional.vdFigures.vdArc vdObj = new VectorDraw.Professional.vdFigures.vdArc();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.Center = Variants.Variant2GPoint(CenterPoint);
            vdObj.Radius = Radius;
            vdObj.StartAngle = StartAngle;
            vdObj.EndAngle = EndAngle;
            Wrapper.AddItem(vdObj);
            return new cvdArc(vdObj);
        }

        /// <summary>
        /// The text is copied into a new string instance; a null TextString throws before the
        /// figure is created or added.
        /// </summary>
        public vdText AddText(string TextString, object InsertionPoint, double Height)
        {
            VectorDraw.Professional.vdFigures.vdText vdObj = new VectorDraw.Professional.vdFigures.vdText();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.TextString = new string(TextString.ToCharArray());
            vdObj.InsertionPoint = Variants.Variant2GPoint(InsertionPoint);
            vdObj.Height = Height;
            Wrapper.AddItem(vdObj);
            return new cvdText(vdObj);
        }

        public vdCircle AddCircle(object CenterPoint, double Radius)
        {
            VectorDraw.Professional.vdFigures.vdCircle vdObj = new VectorDraw.Professional.vdFigures.vdCircle();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.Center = Variants.Variant2GPoint(CenterPoint);
            vdObj.Radius = Radius;
            Wrapper.AddItem(vdObj);
            return new cvdCircle(vdObj);
        }
        /// <summary>
        /// Builds an insert without appending it. A name the document accepts as an openable file
        /// format is loaded as a block from that file; a leading '=' asks for high resolution and
        /// is stripped with any spaces, so "=  name" loads "name". Other names must match an
        /// existing block, otherwise null is returned.
        /// </summary>
        internal vdInsert CreateInsertObject(object InsertionPoint, string Name, double Xscale, double Yscale, double Rotation)
        {
            bool loadfromfile = false;
            string cpy = (string)Name.Clone();
            bool highResolution = false;
            // The format check runs on the name as given, before any leading '=' is trimmed.
            if (Wrapper.Document.IsvalidOpenFormat(Name))
            {
                loadfromfile = true;
                if (Name.StartsWith("="))
                {
                    highResolution = true;
                    cpy = cpy.TrimStart(new char[] { '=', ' ' });
                }
            }

            VectorDraw.Professional.vdPrimaries.vdBlock myBlock = null;
            if (loadfromfile)
                myBlock = Wrapper.Document.Blocks.AddFromFile(cpy, highResolution);
            else
                myBlock = Wrapper.Document.Blocks.FindName(cpy);

            if (myBlock == null)
                return null;
            VectorDraw.Professional.vdFigures.vdInsert vdObj = new VectorDraw.Professional.vdFigures.vdInsert();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.Block = myBlock;
            vdObj.InsertionPoint = Variants.Variant2GPoint(InsertionPoint);
            vdObj.Xscale = Xscale;
            vdObj.Yscale = Yscale;
            vdObj.Rotation = Rotation;
            // Default attributes are created only after the block is assigned, since they come
            // from that block.
            vdObj.CreateDefaultAttributes();
            return new cvdInsert(vdObj);
        }
        /// <summary>
        /// When no block is found the null result reaches AddItem, which refuses it, so null is
        /// returned and nothing is appended.
        /// </summary>
        public vdInsert InsertBlock(object InsertionPoint, string Name, double Xscale, double Yscale, double Rotation)
        {
            cvdInsert vdObj = (cvdInsert)CreateInsertObject(InsertionPoint, Name, Xscale, Yscale, Rotation);
            AddItem(vdObj);
            return vdObj;
        }

        /// <summary>
        /// Tag, prompt and value are copied into new strings, so any of them being null throws
        /// before the definition is added.
        /// </summary>
        public vdAttrib AddAttrib(bool InVisibleMode, string TagString, string PromptString,
            string ValueString, object InsPoint, double Height)
        {
            VectorDraw.Professional.vdFigures.vdAttribDef vdObj = new VectorDraw.Professional.vdFigures.vdAttribDef();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.InVisibleMode = InVisibleMode;
            vdObj.TagString = new string(TagString.ToCharArray());
            vdObj.PromptString = new string(PromptString.ToCharArray());
            vdObj.ValueString = new string(ValueString.ToCharArray());
            vdObj.InsertionPoint = Variants.Variant2GPoint(InsPoint);
            vdObj.Height = Height;
            Wrapper.AddItem(vdObj);
            return new cvdAttrib(vdObj);
        }

        /// <summary>
        /// Negative axis lengths are stored as positive, e.g. -5 becomes 5.
        /// </summary>
        public vdEllipse AddEllipse(object CenterPoint, double MajorLength, double MinorLength)
        {
            VectorDraw.Professional.vdFigures.vdEllipse vdObj = new VectorDraw.Professional.vdFigures.vdEllipse();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.Center = Variants.Variant2GPoint(CenterPoint);
            vdObj.MajorLength = Math.Abs(MajorLength);
            vdObj.MinorLength = Math.Abs(MinorLength);
            Wrapper.AddItem(vdObj);
            return new cvdEllipse(vdObj);
        }

        public vdRect AddRect(object InsertionPoint, double Width, double Height)
        {
            VectorDraw.Professional.vdFigures.vdRect vdObj = new VectorDraw.Professional.vdFigures.vdRect();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.InsertionPoint = Variants.Variant2GPoint(InsertionPoint);
            vdObj.Width = Width;
            vdObj.Height = Height;
            Wrapper.AddItem(vdObj);
            return new cvdRect(vdObj);
        }

        /// <summary>
        /// The image file is registered in the document's image table first; if that yields no
        /// definition, null is returned and no image figure is created.
        /// </summary>
        public vdImage AddImage(string FileName, object InsertionPoint, double Scale)
        {
            VectorDraw.Professional.vdPrimaries.vdImageDef vdImageDef = Wrapper.Document.Images.Add(FileName);
            if (vdImageDef == null)
                return null;
            VectorDraw.Professional.vdFigures.vdImage vdObj = new VectorDraw.Professional.vdFigures.vdImage();

            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.ImageDefinition = vdImageDef;
            vdObj.InsertionPoint = Variants.Variant2GPoint(InsertionPoint);
            vdObj.ImageScale = Scale;
            Wrapper.AddItem(vdObj);
            return new cvdImage(vdObj);
        }

        /// <summary>
        /// Aligned dimension: the two extension-line points become DefPoint1 and DefPoint2, and
        /// LinePosition places the dimension line.
        /// </summary>
        public vdDimension AddDimAligned(object ExtLine1Point, object ExtLine2Point, object LinePosition)
        {
            VectorDraw.Professional.vdFigures.vdDimension vdObj = new VectorDraw.Professional.vdFigures.vdDimension();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.dimType = VdConstDimType.dimAligned;
            vdObj.DefPoint1 = Variants.Variant2GPoint(ExtLine1Point);
            vdObj.DefPoint2 = Variants.Variant2GPoint(ExtLine2Point);
            vdObj.LinePosition = Variants.Variant2GPoint(LinePosition);
            Wrapper.AddItem(vdObj);
            return new cvdDimension(vdObj);
        }

        /// <summary>
        /// Same point mapping as the aligned dimension, with the dimension line fixed at the given
        /// rotation angle.
        /// </summary>
        public vdDimension AddDimRotated(object ExtLine1Point, object ExtLine2Point, object LinePosition, double RotationAngle)
        {
            VectorDraw.Professional.vdFigures.vdDimension vdObj = new VectorDraw.Professional.vdFigures.vdDimension();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.dimType = VdConstDimType.dimRotated;
            vdObj.DefPoint1 = Variants.Variant2GPoint(ExtLine1Point);
            vdObj.DefPoint2 = Variants.Variant2GPoint(ExtLine2Point);
            vdObj.LinePosition = Variants.Variant2GPoint(LinePosition);
            vdObj.Rotation = RotationAngle;
            Wrapper.AddItem(vdObj);
            return new cvdDimension(vdObj);
        }

        public vdPoint AddPoint(object point)
        {
            VectorDraw.Professional.vdFigures.vdPoint vdObj = new VectorDraw.Professional.vdFigures.vdPoint();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.InsertionPoint = Variants.Variant2GPoint(point);
            Wrapper.AddItem(vdObj);
            return new cvdPoint(vdObj);
        }

        /// <summary>
        /// The converted point list must hold exactly four points; otherwise an exception is thrown
        /// before the face is added, leaving the collection unchanged.
        /// </summary>
        public vd3DFace Add3DFace(object VertexList)
        {
            VectorDraw.Professional.vdFigures.vd3DFace vdObj = new VectorDraw.Professional.vdFigures.vd3DFace();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.VertexList = Variants.Variant2GPoints(VertexList);
            if (vdObj.VertexList.Count != 4)
                throw new vdGeneralException("Wrong input value");
            Wrapper.AddItem(vdObj);
            return new cvd3DFace(vdObj);
        }

        /// <summary>
        /// Vertex and face lists are set through the polyface wrapper's properties, which take the
        /// raw variants, rather than on the library figure directly.
        /// </summary>
        public vdPolyface AddPolyFace(object VertexList, object FaceList)
        {
            VectorDraw.Professional.vdFigures.vdPolyface vdObj = new VectorDraw.Professional.vdFigures.vdPolyface();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            cvdPolyface pFace = new cvdPolyface(vdObj);
            pFace.VertexList = VertexList;
            pFace.FaceList = FaceList;
            Wrapper.AddItem(vdObj);
            return pFace;
        }

        /// <summary>
        /// Diameter dimension: DefPoint2 is stored as LinePosition, not DefPoint2.
        /// </summary>
        public vdDimension AddDimDiameter(object DefPoint1, object DefPoint2)
        {
            VectorDraw.Professional.vdFigures.vdDimension vdObj = new VectorDraw.Professional.vdFigures.vdDimension();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.dimType = VdConstDimType.dimDiameter;
            vdObj.DefPoint1 = Variants.Variant2GPoint(DefPoint1);
            vdObj.LinePosition = Variants.Variant2GPoint(DefPoint2);
            Wrapper.AddItem(vdObj);
            return new cvdDimension(vdObj);
        }

        /// <summary>
        /// Radial dimension maps its arguments crosswise: DefPoint2 becomes DefPoint1 and the
        /// centre becomes LinePosition.
        /// </summary>
        public vdDimension AddDimRadial(object CenterPoint, object DefPoint2)
        {
            VectorDraw.Professional.vdFigures.vdDimension vdObj = new VectorDraw.Professional.vdFigures.vdDimension();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.dimType = VdConstDimType.dimRadial;
            vdObj.DefPoint1 = Variants.Variant2GPoint(DefPoint2);
            vdObj.LinePosition = Variants.Variant2GPoint(CenterPoint);
            Wrapper.AddItem(vdObj);
            return new cvdDimension(vdObj);
        }

        /// <summary>
        /// Created empty; boundaries and pattern are left for the caller to set on the returned
        /// wrapper.
        /// </summary>
        public vdPolyhatch AddPolyHatch()
        {
            VectorDraw.Professional.vdFigures.vdPolyhatch vdObj = new VectorDraw.Professional.vdFigures.vdPolyhatch();

            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            Wrapper.AddItem(vdObj);
            return new cvdPolyhatch(vdObj);
        }

        public vdViewport AddViewPort(object CenterPoint, double Width, double Height)
        {
            VectorDraw.Professional.vdFigures.vdViewport vdObj = new VectorDraw.Professional.vdFigures.vdViewport();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.Center = Variants.Variant2GPoint(CenterPoint);
            vdObj.Width = Width;
            vdObj.Height = Height;
            Wrapper.AddItem(vdObj);
            return new cvdViewport(vdObj);
        }

        /// <summary>
        /// Three-point angular dimension: the vertex goes to DefPoint1 and the two end points to
        /// DefPoint3 and DefPoint4, leaving DefPoint2 unset.
        /// </summary>
        public vdDimension AddDimAngular(object AngleVertex, object FirstEndPoint, object SecondEndPoint, object LinePosition)
        {
            VectorDraw.Professional.vdFigures.vdDimension vdObj = new VectorDraw.Professional.vdFigures.vdDimension();
            vdObj.SetUnRegisterDocument(Wrapper.Document);
            vdObj.setDocumentDefaults();
            vdObj.dimType = VdConstDimType.dimAngular3P;
            vdObj.DefPoint1 = Variants.Variant2GPoint(AngleVertex);
            vdObj.DefPoint3 = Variants.Variant2GPoint(FirstEndPoint);
            vdObj.DefPoint4 = Variants.Variant2GPoint(SecondEndPoint);
            vdObj.LinePosition = Variants.Variant2GPoint(LinePosition);
            Wrapper.AddItem(vdObj);
            return new cvdDimension(vdObj);
        }

        /// <summary>
        /// The source is removed first and the destination index is looked up afterwards, because
        /// removal shifts later indices. For [A,B,C,D], moving D before B removes index 3, giving
        /// [A,B,C], finds B at 1 and inserts there, giving [A,D,B,C].
        /// </summary>
        public bool MoveBefore(vdFigure sourceObj, vdFigure destObj)
        {
            vdFigure srcObj = sourceObj;
            int index = GetItemIndex(sourceObj);
            Wrapper.RemoveAt(index);
            int position = GetItemIndex(destObj);
            Wrapper.InsertAt(position, srcObj.WrapperObject);
            return true;
        }

        /// <summary>
        /// Raw position counted over every figure, deleted ones included, matching the indices
        /// RemoveAt and InsertAt use; figures are matched by reference to the wrapped object, and
        /// -1 means not found.
        /// </summary>
        private int GetItemIndex(vdFigure item)
        {
            vdFigure itm = item;
            int index = 0;
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure o in Wrapper)
            {
                if (object.ReferenceEquals(o, itm.WrapperObject))
                    return index;
                index++;
            }
            return -1;
        }

        /// <summary>
        /// Same remove-then-find order as MoveBefore, inserting one past the destination: for
        /// [A,B,C,D], moving A after C removes index 0, giving [B,C,D], finds C at 1 and inserts at
        /// 2, giving [B,C,A,D].
        /// </summary>
        public bool MoveAfter(vdFigure sourceObj, vdFigure destObj)
        {
            vdFigure srcObj = sourceObj;
            int index = GetItemIndex(sourceObj);
            Wrapper.RemoveAt(index);
            int position = GetItemIndex(destObj);
            Wrapper.InsertAt(position + 1, srcObj.WrapperObject);
            return true;
        }
        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Returns an enumerator over a snapshot array of new wrappers, sized from Count so its
        /// length matches the figures that pass the deleted filter; changes to the list after this
        /// call are not seen by the enumeration.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            int count = 0;
            Array varray = Array.CreateInstance(typeof(object), Count);

            foreach (object item in Wrapper)
            {
                VectorDraw.Professional.vdPrimaries.vdFigure fig = (VectorDraw.Professional.vdPrimaries.vdFigure)item;
                if (!IgnoreDeleted || !fig.Deleted)
                {
                    object obj = cvdFigure.Create(fig);
                    varray.SetValue(obj, count);
                    count++;
                }
            }
            return varray.GetEnumerator();
        }

        #endregion
    }
}
