/*
 * Static helpers for a VectorDraw document. They attach extended-data properties, find or create
 * named groups, write prompt messages and convert points between gPoint and Point3D. They test
 * entity types, flatten curve entities into PolyLine3D vertex chains, highlight, delete and zoom,
 * and locate point-symbol block files on disk. Most handle-based overloads resolve the handle with
 * FindFromHandle and delegate to the object-based overload, so a null handle short-circuits to
 * false, null or a default value. The vdObject overload of GetPolyVekFromEntity dispatches on the
 * exact runtime type to a typed overload, and every type test compares exact types, so subclasses
 * never match.
 */
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using System.Collections.Generic;
using System.Windows.Forms;
using aldenor.GEO;
using System.Text.RegularExpressions;

using System;

namespace aldenor.VDRAW
{
    public partial class CL_aldenorVDRAW
    {
        public const string cVD_Solid="Solid";
        const int m_nMaxLengthName = 255;
        //Bibliothek Funktionen für VectorDrawing
        //--------------------------------------
        //als Lib kompiliert nun von unterschiedlichen Projekten zu nutzen

        /// <summary>
        /// liefert eine XData Property für die Verwendung in vdObject.XProperties
        /// </summary>
        /// <param name="nXED_Kz"></param>
        /// <param name="clObj"></param>
        /// <returns>xdata peroperty</returns>
        public static vdXProperty aldenorVdXData(int nXED_Kz, object clObj)
        {
            // The numeric code becomes the property name as a decimal string, e.g. 1001 gives
            // "1001". The value object is stored as given. The property is only built here; the
            // caller must add it to an object's XProperties.
            vdXProperty clVdProp = new vdXProperty();
            clVdProp.Name = nXED_Kz.ToString();
            clVdProp.PropValue = clObj;
            return clVdProp;
        }


        /// <summary>
        /// diese Kombination von applicationName, XPropName und standardXDataAdd wird gerne genutzt
        /// </summary>
        /// <param name="VdObjekt"></param>
        /// <param name="csApplicationName"></param>
        /// <param name="csBaseName"></param>
        /// <param name="nKennung"></param>
        public static void Add_XData_Standard(vdPrimary VdObjekt, string csApplicationName, string csBaseName, int nKennung)
        {
            // Both entries get the same Name, csApplicationName. They differ only by their order
            // in XProperties and by value type: first the base name string, then the integer code.
            vdXProperty xdata = new vdXProperty();
            xdata.Name = csApplicationName;
            xdata.PropValue = csBaseName;
            VdObjekt.XProperties.AddItem(xdata);

            // A fresh instance is needed so the second AddItem adds a distinct property instead of
            // the first one again with its value overwritten.
            xdata = new vdXProperty();
            xdata.Name = csApplicationName;
            xdata.PropValue = nKennung;
            VdObjekt.XProperties.AddItem(xdata);
        }
      
        /// <summary>
        /// fügt das VD-Objekt clFigure in die Gruppe szGroupName im aktuellen vdDocument ein.
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="szGroupName"></param>
        /// <param name="clFigure"></param>
        /// <returns></returns>
        public static bool AddToGroup ( vdDocument clVdDocument, string szGroupName, vdFigure clFigure)
        {
            //anderweitig oder neu anlegen
            vdGroup clvdGroup = GetGroup(clVdDocument, szGroupName);
            // The lookup is a case-sensitive exact name match (see GetGroup). A group is created
            // only when none matches, and false is returned only when creating it yields null.
            if (clvdGroup == null)
            {
                   clvdGroup = clVdDocument.Groups.Add ( szGroupName );
                   if ( clvdGroup == null)
                       return false;
            }
            // The figure is added without checking whether the group already holds it.
            clvdGroup.AddItem(clFigure);
            return true;
        }

        /// <summary>
        /// Linear scan over the document's groups with case-sensitive string.Equals. The first
        /// group with that name is returned, or null when none matches.
        /// </summary>
        public static vdGroup GetGroup(vdDocument clVdDocument, string szGroupName)
        {
            foreach (vdGroup clvdGroup in clVdDocument.Groups)
            {
                if (clvdGroup.Name.Equals(szGroupName))
                    return clvdGroup;
            }
            return null;
        }

        /// <summary>
        /// gibt true zurfück, wenn es eine Gruppe mit diesem Namen gibt.
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="szGroupName"></param>
        /// <returns></returns>
        public static bool ExistGroup(vdDocument clVdDocument, string szGroupName)
        {
            // Uses the same comparison as GetGroup. bExist stays false and is returned only after
            // every group has been checked without a match.
            bool bExist = false;
            foreach (vdGroup clvdGroup in clVdDocument.Groups)
            {
                if (clvdGroup.Name.Equals(szGroupName))
                    return true;
            }
            return bExist;
        }


        /// <summary>
        /// Funktion gibt eine Fehlermeldung im Prompt - Bereich von VD aus
        /// </summary>
        /// <param name="csMsg"></param>
        public static void MsgErrCommand(vdDocument clVdDocument, string csMsg, string csText)
        {
            // When csText is given, csMsg serves as a composite format string, e.g. csMsg "Layer
            // {0} missing" with csText "A" prints "\r\nLayer A missing". With csText null, csMsg
            // is printed literally, so braces in it are not interpreted.
            if (csText == null)
                clVdDocument.Prompt("\r\n" + csMsg);
            else
                clVdDocument.Prompt(String.Format("\r\n" + csMsg, csText));

            clVdDocument.Prompt(null);
        }


        /// <summary>
        /// erzeugt eine gPoint aus einem GEO.Point3D
        /// </summary>
        /// <param name="Punkt"></param>
        /// <returns></returns>
        public static gPoint New_gPoint(Point3D Punkt)
        {
            // Copies the three coordinates; New_Point3D does the reverse mapping from gPoint's
            // lowercase fields.
            return new gPoint(Punkt.X, Punkt.Y, Punkt.Z);
        }

        /// <summary>
        /// erzeugt einen GEO.Point3D aus einem gPoint
        /// </summary>
        /// <param name="Punkt"></param>
        /// <returns></returns>
        public static Point3D New_Point3D(gPoint Punkt)
        {
            return new Point3D(Punkt.x, Punkt.y, Punkt.z);
        }

        /// <summary>
        /// Compares the exact runtime type with ==, so an instance of a class derived from
        /// vdTypeToTest gives false. A null object also gives false.
        /// </summary>
        public static bool IsTypeOf(vdObject vdObj, Type vdTypeToTest)
        {
            if (vdObj == null)
                return false;

            if (vdObj.GetType() == vdTypeToTest)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The handle is resolved as a plain vdObject. The object overload then checks the exact
        /// type and returns false if the lookup gave null.
        /// </summary>
        public static bool IsTypeOf(vdDocument clVdDocument, vdHandle vdHndl, Type vdTypeToTest)
        {
            if (vdHndl == null)
                return false;

            vdObject clvdObjecte = clVdDocument.FindFromHandle(vdHndl, typeof(vdObject));

            return IsTypeOf(clvdObjecte, vdTypeToTest);
        }


        /// <summary>
        /// True only for an object whose runtime type is exactly vdPoint.
        /// </summary>
        public static bool IsVDrawPoint (vdDocument clVdDocument, vdHandle vdHndl)
        {
            if ( vdHndl == null)
                return false;
            return  IsTypeOf(clVdDocument, vdHndl, typeof(vdPoint));
        }

        public static bool IsVDrawPoint(vdObject vdObj)
        {
            if ( vdObj == null)
                return false;
            return IsTypeOf(vdObj, typeof(vdPoint));
        }

        /// <summary>
        /// Prüft, ob der Punkt ein VectorDraw - Point-Objekt ist.
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="vdHndl"></param>
        /// <param name="clPoint"></param>
        /// <returns></returns>
        public static bool GetVDrawPointPosition(vdDocument clVdDocument, vdHandle vdHndl, out Point3D clPoint)
        {
            // The out parameter is assigned before any early return, so on failure the caller
            // still receives a default Point3D.
            clPoint = new Point3D();

            if (vdHndl == null)
                return false;

            vdObject vdObj = clVdDocument.FindFromHandle(vdHndl, typeof(vdObject));

            return GetVDrawPointPosition(vdObj, out clPoint);
        }


        /// <summary>
        /// The cast to vdPoint is guarded by IsVDrawPoint. Any exception during the cast or the
        /// copy of InsertionPoint is swallowed and reported as false, with clPoint left at its
        /// default.
        /// </summary>
        public static bool GetVDrawPointPosition(vdObject vdObj, out Point3D clPoint)
        {
            clPoint = new Point3D();
            if (vdObj == null)
                return false;

            if (!IsVDrawPoint(vdObj))
                return false;

            try
            {
                vdPoint vdPnt = (vdPoint)vdObj;
                clPoint.Set(vdPnt.InsertionPoint.x, vdPnt.InsertionPoint.y, vdPnt.InsertionPoint.z);
                return true;
            }
            catch
            {
            }
            return false;
        }

           
            /// <summary>
            /// gibt false, wenn es kein vdInsert aus dem csNamePattern ist
            /// </summary>
            /// <param name="clVdDocument"></param>
            /// <param name="vdHndl"></param>
            /// <param name="csNamePattern"></param>
            /// <returns></returns>
        public static bool IsPunktSymbol0(vdDocument clVdDocument, vdHandle vdHndl, string csNamePattern)
        {
            // Unlike IsPunktSymbol, this compares the block name with csNamePattern exactly and
            // case-sensitively; no pattern or alternatives are evaluated.
            if (vdHndl == null)
                return false;

            if (!IsBlockRefObject(clVdDocument, vdHndl))
                return false;

            //Einfügepunkt wird benötigt
            vdInsert vdInsrt = (vdInsert)clVdDocument.FindFromHandle(vdHndl, typeof(vdInsert));

            // The handle is already known to be a vdInsert here, because IsBlockRefObject checked
            // the exact type.
            if (vdInsrt.Block.Name.Equals(csNamePattern))
                return true;
            else
                return false;
        }
        public static bool IsPunktSymbol(vdDocument clVdDocument, vdHandle vdHndl, string csNamePattern)
        {
            // csNamePattern is treated as a case-insensitive regular expression. Commas and
            // semicolons separate alternatives.
            if (vdHndl == null)
                return false;

            if (!IsBlockRefObject(clVdDocument, vdHndl))
                return false;

            //Schreibe den Alternativfall ex, falls mehrere Punktsymbole zu testen sind
            //konvertiere erst einmal die Trennzeichen der Alternativen in das RegEx-Trennzeichen
            string RegexStr = csNamePattern.Replace(',', '|');
            // Both separators become the regex alternation bar, e.g. "PKT1,PKT2;MP" becomes
            // "PKT1|PKT2|MP". Other regex metacharacters in the pattern keep their meaning, so "."
            // matches any character.
            RegexStr = RegexStr.Replace(';', '|');

            //Einfügepunkt wird benötigt
            vdInsert vdInsrt = (vdInsert)clVdDocument.FindFromHandle(vdHndl, typeof(vdInsert));

            // Regex.Match searches anywhere in the block name and the pattern is not anchored.
            // With "PKT1|MP", the names "pkt1_rot" and "PKT10" both match.
            Match m = Regex.Match(vdInsrt.Block.Name, RegexStr, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (m.Success)
                return true;
            else
                return false;
        }

        public static bool IsArc(vdObject vdObj)
        {
            if (vdObj == null)
                return false;

            // Exact type test: only vdArc itself yields true, and null yields false.
            Type vdtyp = vdObj.GetType();

            if (vdtyp == typeof(vdArc))
                return true;
            else
                return false;
        }

        public static bool IsCircle(vdObject vdObj)
        {
            if (vdObj == null)
                return false;

            // Exact type test for vdCircle, with the same null handling as IsArc.
            Type vdtyp = vdObj.GetType();

            if (vdtyp == typeof(vdCircle))
                return true;
            else
                return false;
        }


        public static bool IsEllipse(vdObject vdObj)
        {
            if (vdObj == null)
                return false;

            // Exact type test for vdEllipse.
            Type vdtyp = vdObj.GetType();

            if (vdtyp == typeof(vdEllipse))
                return true;
            else
                return false;
        }

        public static bool IsRect(vdObject vdObj)
        {
            if (vdObj == null)
                return false;

            // Exact type test for vdRect.
            Type vdtyp = vdObj.GetType();

            if (vdtyp == typeof(vdRect))
                return true;
            else
                return false;
        }




        public static bool Is3DLineObject(vdObject vdObj)
        {
            if (vdObj == null)
                return false;

            Type vdtyp = vdObj.GetType();

            // Accepts exactly line, polyline, arc, circle and ellipse. vdRect is not in this list,
            // although GetPolyVekFromEntity can convert it.
            if (vdtyp == typeof(vdLine) ||
                vdtyp == typeof(vdPolyline) ||
                vdtyp == typeof(vdArc) ||
                vdtyp == typeof(vdCircle) ||
                vdtyp == typeof(vdEllipse))
                return true;
            else
                return false;
        }
        public static bool Is3DLineObject(vdDocument clVdDocument, vdHandle vdHndl)
        {
            if (vdHndl == null)
                return false;

            // Resolves the handle as vdObject; a null result makes the object overload return
            // false.
            vdObject vdObj = clVdDocument.FindFromHandle(vdHndl, typeof(vdObject));

            return Is3DLineObject(vdObj);
        }


        /// <summary>
        /// GetPolyVekFromEntity
        /// konvertiert eine vdLine in eine X,Y,Z-Polylinie
        /// </summary>
        /// <param name="vdLine3D"></param>
        /// <param name="bImUhrzeigerSinn"></param>
        /// <returns></returns>
        public static PolyLine3D GetPolyVekFromEntity(vdLine vdLine3D, bool bImUhrzeigerSinn)
        {
            PolyLine3D clPoly3D = new PolyLine3D();

            try
            {
                // A line yields a two-vertex chain from StartPoint to EndPoint. The coordinates
                // are copied without any ECS transform.
                Point3D Pkt1 = new Point3D(vdLine3D.StartPoint.x, vdLine3D.StartPoint.y, vdLine3D.StartPoint.z);
                Point3D Pkt2 = new Point3D(vdLine3D.EndPoint.x, vdLine3D.EndPoint.y, vdLine3D.EndPoint.z);

                clPoly3D.Add(Pkt1);
                clPoly3D.Add(Pkt2);

                // ich will "bImUhrzeigerSinn"
                if (bImUhrzeigerSinn && clPoly3D.Area > 0.0)
                    clPoly3D.Invers();

            }
            catch (Exception fehler)
            {
                // Exceptions are shown to the user in a message box and then swallowed. Points
                // added before the failure are kept, so a partial chain can still be returned.
                MessageBox.Show("Fehler: " + fehler.Message);
            }

            // An empty chain is returned as null, never as an empty PolyLine3D.
            if (clPoly3D.Count > 0)
                return clPoly3D;
            else
                return null;
            

        }
        /// <summary>
        /// fügt die Punkte von vdPolyline im Anpassung der Bulges als Linien in poly3D ein.
        /// </summary>
        /// <param name="VdPolyline"></param>
        /// <param name="bImUhrzeigerSinn"></param>
        /// <returns>Polylinie oder null</returns>
        public static PolyLine3D GetPolyVekFromEntity(vdPolyline VdPolyline, bool bImUhrzeigerSinn)
        {
            PolyLine3D clPoly3D = new PolyLine3D();
            try
            {
                // With bulges, the arc segments are sampled into points by GetSamplePoints and
                // mapped through ECSMatrix. Without bulges, the raw vertex coordinates are copied
                // with no ECS transform.
                if (VdPolyline.HasBulges())     // hat diese PL einen "Bulge"?
                {
                    gPoints polyPoints = VdPolyline.GetSamplePoints(0, 0.0);
                    VdPolyline.ECSMatrix.Transform(polyPoints);

                    for (int i = 0; i < polyPoints.Count; i++)
                    {
                        gPoint gp = polyPoints[i];
                        Point3D Punkt = new Point3D(gp.x, gp.y, gp.z);
                        clPoly3D.Add(Punkt);
                    }
                    // For the sampled path, closure comes from the sampled point list itself.
                    clPoly3D.Closed = polyPoints.IsClosed();
                }
                else
                {
                    for (int i = 0; i < VdPolyline.VertexList.Count; i++)
                    {
                        Vertex vertex = VdPolyline.VertexList[i];
                        Point3D Punkt = new Point3D(vertex.x, vertex.y, vertex.z);
                        clPoly3D.Add(Punkt);
                    }
                    // For the vertex path, the chain counts as closed if the vertex list is closed
                    // or if Flag equals PlineClose.
                    clPoly3D.Closed = (VdPolyline.VertexList.IsClosed() || VdPolyline.Flag == VdConstPlineFlag.PlineClose);
                }

                // ich will "bImUhrzeigerSinn"
                if (bImUhrzeigerSinn && clPoly3D.Area > 0.0)
                    clPoly3D.Invers();

            }
            catch (Exception fehler)
            {
                MessageBox.Show("Fehler: " + fehler.Message);
            }


            if (clPoly3D.Count > 0)
                return clPoly3D;
            else
                return null;
        }

        public static PolyLine3D GetPolyVekFromEntity(vdArc VdArc, bool bImUhrzeigerSinn)
        {

            PolyLine3D clPoly3D = new PolyLine3D();
            try
            {
                // The arc length is the absolute angle span times the radius. The segment count is
                // chosen so that each chord deviates at most 0.01 drawing units from the arc.
                double Umfang = Math.Abs(VdArc.EndAngle - VdArc.StartAngle) * VdArc.Radius; ;

                // 2*acos(1 - s/r) is the central angle of a chord whose sagitta is s. For r = 10:
                // acos(0.999) ≈ 0.0447, so the angle ≈ 0.0894 rad and the chord length ≈ 0.894.
                double chord_angle = Math.Acos(1 - 0.01 / VdArc.Radius) * 2;
                double chord_length = chord_angle * VdArc.Radius;
                // For r = 10 and a 90° arc, the length is 15.71 and 15.71 / 0.894 ≈ 17.6, which
                // truncates to 17, plus 1 gives 18 segments. The count never exceeds 20000.
                int nAnzSegmente = Math.Min( (int) (Umfang / chord_length) + 1, 20000);
                
                gPoints clPktListeIst = VdArc.GetSamplePoints(nAnzSegmente, 0.0);
                // The sampled points are mapped through the arc's ECSMatrix so the chain is built
                // from transformed coordinates rather than the raw sample output.
                VdArc.ECSMatrix.Transform(clPktListeIst);

                for (int i = 0; i < clPktListeIst.Count; i++)
                {
                    gPoint gp = clPktListeIst[i];
                    Point3D Punkt = new Point3D(gp.x, gp.y, gp.z);
                    clPoly3D.Add(Punkt);

                }
                clPoly3D.Closed = clPktListeIst.IsClosed();

                if (bImUhrzeigerSinn && clPoly3D.Area > 0.0)
                    clPoly3D.Invers();

            }
            catch (Exception fehler)
            {
                MessageBox.Show("Fehler: " + fehler.Message);
            }

            if (clPoly3D.Count > 0)
                return clPoly3D;
            else
                return null;
        }

        public static PolyLine3D GetPolyVekFromEntity(vdCircle VdCircle, bool bImUhrzeigerSinn)
        {

            PolyLine3D clPoly3D = new PolyLine3D();
            try
            {
                // Same 0.01 chord tolerance as for arcs, applied to the full circumference. For r
                // = 10: 62.83 / 0.894 ≈ 70.3 gives 71 segments.
                double Umfang = 2 * Math.PI * VdCircle.Radius;
                double chord_angle = Math.Acos(1 - 0.01 / VdCircle.Radius) * 2;
                double chord_length = chord_angle * VdCircle.Radius;
                int nAnzSegmente = Math.Min((int)(Umfang / chord_length) + 1, 20000);


                gPoints clPktListeIst = VdCircle.GetSamplePoints(nAnzSegmente, 0.0);
                VdCircle.ECSMatrix.Transform(clPktListeIst);

                for (int i = 0; i < clPktListeIst.Count; i++)
                {
                    gPoint gp = clPktListeIst[i];
                    Point3D Punkt = new Point3D(gp.x, gp.y, gp.z);
                    clPoly3D.Add(Punkt);

                }

                clPoly3D.Closed = clPktListeIst.IsClosed();

                if (bImUhrzeigerSinn && clPoly3D.Area > 0.0)
                    clPoly3D.Invers();

            }
            catch (Exception fehler)
            {
                MessageBox.Show("Fehler: " + fehler.Message);
            }

            if (clPoly3D.Count > 0)
                return clPoly3D;
            else
                return null;
        }
        public static PolyLine3D GetPolyVekFromEntity(vdEllipse VdEllipse, bool bImUhrzeigerSinn)
        {

            PolyLine3D clPoly3D = new PolyLine3D();
            try
            {
                // The perimeter comes from Length(). A chord length is computed for both axis
                // lengths as if each were a radius.
                double Umfang = VdEllipse.Length();
                double chord_angle = Math.Acos(1 - 0.01 / VdEllipse.MinorLength) * 2;
                double chord_angleMajor = Math.Acos(1 - 0.01 / VdEllipse.MajorLength) * 2;
                double chord_length_min = chord_angle * VdEllipse.MinorLength;
                double chord_length_max = chord_angleMajor * VdEllipse.MajorLength;
                // The smaller chord length is used, which gives the larger segment count, so the
                // tolerance holds along the more curved part. The count is capped at 20000.
                int nAnzSegmente = Math.Min((int)(Umfang / Math.Min(chord_length_min, chord_length_max)) + 1, 20000);

                gPoints clPktListeIst = VdEllipse.GetSamplePoints(nAnzSegmente, 0.0);
                VdEllipse.ECSMatrix.Transform(clPktListeIst);

                for (int i = 0; i < clPktListeIst.Count; i++)
                {
                    gPoint gp = clPktListeIst[i];
                    Point3D Punkt = new Point3D(gp.x, gp.y, gp.z);
                    clPoly3D.Add(Punkt);

                }
                clPoly3D.Closed = clPktListeIst.IsClosed();

                if (bImUhrzeigerSinn && clPoly3D.Area > 0.0)
                    clPoly3D.Invers();

            }
            catch (Exception fehler)
            {
                MessageBox.Show("Fehler: " + fehler.Message);
            }

            if (clPoly3D.Count > 0)
                return clPoly3D;
            else
                return null;
        }

        public static PolyLine3D GetPolyVekFromEntity(vdRect VdRect, bool bImUhrzeigerSinn)
        {

            PolyLine3D clPoly3D = new PolyLine3D();

            try
            {

                // A rectangle is sampled with a fixed count of 10. Unlike arc, circle and ellipse,
                // no ECS transform is applied.
                gPoints clPktListeIst = VdRect.GetSamplePoints(10, 0.0);

                for (int i = 0; i < clPktListeIst.Count; i++)
                {
                    gPoint gp = clPktListeIst[i];
                    Point3D Punkt = new Point3D(gp.x, gp.y, gp.z);
                    clPoly3D.Add(Punkt);

                }
                clPoly3D.Closed = clPktListeIst.IsClosed();

                if (bImUhrzeigerSinn && clPoly3D.Area > 0.0)
                    clPoly3D.Invers();

            }
            catch (Exception fehler)
            {
                MessageBox.Show("Fehler: " + fehler.Message);
            }

            if (clPoly3D.Count > 0)
                return clPoly3D;
            else
                return null;
        }




        //konvertiert Line, Polyline, Arc, Circle, Ellipse oder Rect zu einem Vektorzug
        public static PolyLine3D GetPolyVekFromEntity(vdObject vdObj, bool bImUhrzeigerSinn)
        {
            // Dispatch is by exact runtime type. Any type other than the six listed leaves
            // clPoly3D null, and null is returned.
            PolyLine3D clPoly3D=null;
            if (vdObj == null)
                return null;
            try
            {
                Type vdtyp = vdObj.GetType();

                if (vdtyp == typeof(vdLine))
                {
                    vdLine vdLine3D = (vdLine)vdObj;
                    clPoly3D = GetPolyVekFromEntity(vdLine3D, bImUhrzeigerSinn);
                }
                else if (vdtyp == typeof(vdPolyline))
                {
                    vdPolyline VdPolyline = (vdPolyline)vdObj;
                    clPoly3D = GetPolyVekFromEntity(VdPolyline, bImUhrzeigerSinn);
                }
                else if (vdtyp == typeof(vdArc))
                {
                    vdArc VdArc = (vdArc)vdObj;
                    clPoly3D = GetPolyVekFromEntity(VdArc, bImUhrzeigerSinn);
                }
                else if (vdtyp == typeof(vdCircle))
                {
                    vdCircle VdCircle = (vdCircle)vdObj;
                    clPoly3D = GetPolyVekFromEntity(VdCircle, bImUhrzeigerSinn);
                }
                else if (vdtyp == typeof(vdEllipse))
                {
                    vdEllipse VdEllipse = (vdEllipse)vdObj;
                    clPoly3D = GetPolyVekFromEntity(VdEllipse, bImUhrzeigerSinn);
                }
                else if (vdtyp == typeof(vdRect))
                {
                    vdRect VdRect = (vdRect)vdObj;
                    clPoly3D = GetPolyVekFromEntity(VdRect, bImUhrzeigerSinn);
                }

                // ich will "bImUhrzeigerSinn"
                if (bImUhrzeigerSinn && clPoly3D != null && clPoly3D.Area > 0.0)
                    clPoly3D.Invers();

            }
            catch (Exception fehler)
            {
                MessageBox.Show("Fehler: " + fehler.Message);
            }
            // Both a null result from dispatch and an empty chain produce null.
            if (clPoly3D != null && clPoly3D.Count > 0)
                return clPoly3D;
            else
                return null;
        }
        
        public static PolyLine3D GetPolyVekFromEntity(vdDocument clVdDocument, vdHandle vdHndl, bool bImUhrzeigerSinn)
        {
            PolyLine3D clPoly3D=null;

            if (vdHndl == null)
                return clPoly3D;

            // Resolves the handle as vdObject and leaves the type dispatch to the object overload.
            vdObject vdObj = clVdDocument.FindFromHandle(vdHndl, typeof(vdObject));

            clPoly3D = GetPolyVekFromEntity(vdObj, bImUhrzeigerSinn);

            return clPoly3D;

        }


        public static void GetLayerAndColor(vdDocument clVdDocument, vdHandle vdHndl, out string csLayer, out int nColorIndex)
        {
            // These defaults, layer "0" and color index 6, remain only when the handle is null.
            // Otherwise both values are overwritten from the figure's layer name and pen color
            // index.
            csLayer = "0";
            nColorIndex = 6;
            if (vdHndl == null)
                return;

            vdFigure Prim = (vdFigure)clVdDocument.FindFromHandle(vdHndl, typeof(vdFigure));

            csLayer = Prim.Layer.Name;
            nColorIndex = Prim.PenColor.ColorIndex;
        }

        /// <summary>
        /// IsHighLighted
        /// gibt true, wenn das Objekt highLighted ist.
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="vdHndl"></param>
        /// <returns></returns>
        public static bool IsHighLighted(vdDocument clVdDocument, vdHandle vdHndl)
        {
            // Returns false for a null handle or when the handle does not resolve to a figure.
            if (vdHndl == null)
                return false;

            vdFigure Prim = (vdFigure)clVdDocument.FindFromHandle(vdHndl, typeof(vdFigure));

            if (Prim == null)
                return false;

            return Prim.HighLight;
        }


        /// <summary>
        /// Highlight einschalten
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="vdHndl"></param>
        public static void HighLightEntity(vdDocument clVdDocument, vdHandle vdHndl, bool bOn)
        {
            if (vdHndl == null)
                return;

            vdFigure Prim = (vdFigure)clVdDocument.FindFromHandle(vdHndl, typeof(vdFigure));

            if (Prim == null)
                return;

            // Invalidate follows the flag change so the figure is redrawn with its new highlight
            // state. A null handle or an unresolved figure leaves everything unchanged.
            Prim.HighLight = bOn;
            Prim.Invalidate();
        }



        public static void HighLightEntities(vdSelection VdSelection, bool bOn)
        {
            // Each entry is handled in its own try block, so a failure on one figure does not stop
            // the rest of the selection.
            for (int i = 0; i < VdSelection.Count; i++)
            {
                try
                {
                    vdFigure figure = VdSelection[i];
                    figure.HighLight = bOn;
                    figure.Invalidate();
                }
                catch { };
            }
        }
        public static void HighLightEntities(vdDocument clVdDocument, List<vdHandle> liObjects, bool bOn)
        {
            for (int i = 0; i < liObjects.Count; i++)
            {
                try
                {
                    // An unresolved handle casts to null. The following member access throws, and
                    // the catch skips that entry.
                    vdFigure figure = (vdFigure)clVdDocument.FindFromHandle(liObjects[i], typeof(vdFigure));

                    figure.HighLight = bOn;
                    figure.Invalidate();
                }
                catch { };
            }
        }


        /// <summary>
        /// stellt eine Draufsicht im aktuellen Layout her
        /// </summary>
        public static void DraufSichtWelt(vdDocument clVdDocument)
        {
            // Sends the "VWORLD" view command through CommandAction; the method has no result to
            // report.
            clVdDocument.CommandAction.View3D("VWORLD");

            return;
        }


        public static bool ZoomWindow(vdDocument clVdDocument, Point3D PktUl, Point3D PktOr)

        {
            // In a split layout only the active viewport is zoomed; otherwise the whole active
            // layout is. Only X and Y of both corners are used, and Z is forced to 0. The method
            // returns true in every case.
            if (clVdDocument.ActiveLayOut is vdLayoutSplit)
                clVdDocument.ActiveLayOut.ActiveViewPort.ZoomWindow(new gPoint(PktUl.X, PktUl.Y, 0.0), new gPoint(PktOr.X, PktOr.Y, 0.0));
            else
                clVdDocument.ActiveLayOut.ZoomWindow(new gPoint(PktUl.X, PktUl.Y, 0.0), new gPoint(PktOr.X, PktOr.Y, 0.0));


            return true;
        }





        public static bool FileExist(string szFileName, out string csFullFilename)
        {
            csFullFilename = "";
            // The full name is the input string unchanged and no path resolution takes place. When
            // the file does not exist, the out value is "".
            if (System.IO.File.Exists(szFileName))
            {
                csFullFilename = szFileName;
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// löscht im aktuellen vdDokument die angegebenen Objekte
        /// </summary>
        /// <param name="liEntities"></param>
        public static void DeleteEntities(vdDocument clVdDocument, List<vdHandle> liEntities)
        {
            // Figures are marked Deleted and then updated and invalidated, rather than removed
            // from a collection. Errors and unresolved handles are skipped entry by entry.
            for (int i = 0; i < liEntities.Count; i++)
            {
                try
                {
                    vdFigure figure = (vdFigure)clVdDocument.FindFromHandle(liEntities[i], typeof(vdFigure));
                    if (figure != null)
                    {
                        figure.Deleted = true;
                        figure.Update();
                        figure.Invalidate();
                    }
                }
                catch { };
            }
        }

        public static void DeleteEntitiy(vdDocument clVdDocument, vdHandle VdHandle)
        {
            try
            {
                // Single-handle version of DeleteEntities, with the same mark-update-invalidate
                // order; any exception is swallowed.
                vdFigure figure = (vdFigure)clVdDocument.FindFromHandle(VdHandle, typeof(vdFigure));
                if (figure != null)
                {
                    figure.Deleted = true;
                    figure.Update();
                    figure.Invalidate();
                }
            }
            catch { };

        }


  
        public static bool IsBlockRefObject(vdObject vdObj)
        {
            // Block references are recognised by an exact vdInsert type match.
            return IsTypeOf(vdObj, typeof(vdInsert));
        }

        public static bool IsBlockRefObject(vdDocument clVdDocument, vdHandle vdHndl)
        {
            return IsTypeOf(clVdDocument, vdHndl, typeof(vdInsert));
        }

        public static bool BlockExist(string csBlockNameOrPath, vdDocument clVdDocument)
        {

            // Directory and extension are stripped before the lookup, so "sym/PKT1.vdf" and "PKT1"
            // both look up the block "PKT1".
            string name = System.IO.Path.GetFileNameWithoutExtension(csBlockNameOrPath);
            vdBlock clvdBlock = clVdDocument.Blocks.FindName(name);
            if (clvdBlock == null)
                return false;
            else
                return true;

        }

        public static bool CheckFilePunktsymbol(string csDirectoryName, string csPktSymbol, out string csPktSymbolFileName)
        {

            csPktSymbolFileName = string.Empty;
            string name = System.IO.Path.GetFileNameWithoutExtension(csPktSymbol);
            // Extensions are tried in a fixed order: .vdf, .vdcl, .vdml, .dxf. The first existing
            // file wins, and any extension on csPktSymbol is replaced, e.g. "PKT1.dwg" is looked
            // up as "PKT1.vdf" first.
            csPktSymbolFileName = System.IO.Path.Combine(csDirectoryName, name + ".vdf");
            if (System.IO.File.Exists(csPktSymbolFileName))
                return true;

            csPktSymbolFileName = System.IO.Path.Combine(csDirectoryName, name + ".vdcl");
            if (System.IO.File.Exists(csPktSymbolFileName))
                return true;

            csPktSymbolFileName = System.IO.Path.Combine(csDirectoryName, name + ".vdml");
            if (System.IO.File.Exists(csPktSymbolFileName))
                return true;

            csPktSymbolFileName = System.IO.Path.Combine(csDirectoryName, name + ".dxf");
            if (System.IO.File.Exists(csPktSymbolFileName))
                return true;

            //nur DWG_Files geht nciht "Open block file xxx did not succeded."

            csPktSymbolFileName = string.Empty;
            return false;

        }

        public static bool CheckFilePunktsymbol(List<string> csDirectoryNames, string csPktSymbol, out string csPktSymbolFileName)
        {
            csPktSymbolFileName = string.Empty;

            // Directories are searched in list order and the first hit wins. Null or empty entries
            // are skipped. If nothing is found, the out value stays empty, because each failed
            // single-directory check resets it to empty.
            for (int i = 0; i < csDirectoryNames.Count; i++)
            {
                string csDirectoryName = csDirectoryNames[i];
                if (string.IsNullOrEmpty(csDirectoryName))
                {
                    continue;
                }
                if (CheckFilePunktsymbol(csDirectoryName, csPktSymbol, out csPktSymbolFileName))
                    return true;
            }
            return false;

        }



        public static bool PunktSymbolDateiExist(vdDocument clVdDocument, List<string> csDirectories, string csPktSymbol, out string csPktSymbolFileName)
        {
            csPktSymbolFileName = string.Empty;

            // When the block already exists in the document, no file is searched. The out value is
            // then csPktSymbol as passed, not a file path, and the result is still true.
            if (!BlockExist(csPktSymbol, clVdDocument))
            {
                string csPktSymbolFileNameTmp = string.Empty;
                // The out value is set only on success; on failure it stays empty and false is
                // returned.
                if (CheckFilePunktsymbol(csDirectories, csPktSymbol, out csPktSymbolFileNameTmp))
                    csPktSymbolFileName = csPktSymbolFileNameTmp;
                else
                    return false;
            }
            else
                csPktSymbolFileName = csPktSymbol;
            return true;  
        }

        public static bool GetBlockRefInsertPosition(vdObject vdObj, out Point3D clPoint) 
        {
            clPoint = new Point3D();
            if (vdObj == null)
                return false;

            if (!IsBlockRefObject(vdObj))
                return false;

            // The vdInsert cast is guarded by IsBlockRefObject. Any exception during the copy of
            // InsertionPoint is swallowed and reported as false.
            try
            {
                vdInsert vdInsrt = (vdInsert)vdObj;
                clPoint.Set(vdInsrt.InsertionPoint.x, vdInsrt.InsertionPoint.y, vdInsrt.InsertionPoint.z);
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Succeeds only for a dimension and gives its first definition point. Otherwise clPoint
        /// stays a default Point3D and the result is false.
        /// </summary>
        public static bool GetDimAssocPosition1(vdFigure vdFig, out Point3D clPoint)
        {
            clPoint = new Point3D();
            // The as-cast gives null for any non-dimension figure, including a null vdFig, instead
            // of throwing.
            vdDimension vdDim = vdFig as vdDimension;
            if (vdDim == null)
                return false;

            clPoint.Set(vdDim.DefPoint1.x, vdDim.DefPoint1.y, vdDim.DefPoint1.z);
            return true;
        }

    }
}
