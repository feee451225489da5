/*
 * Keeps surveyed points, polylines and DGM entries in three keyed containers and keeps them in
 * step with a VectorDraw document and with files on disk. Edit methods change a container, draw or
 * delete the matching figure through its stored handle, and then call Save. Save writes the whole
 * instance as XML and the points as a semicolon CSV beside it. Selection methods let the user pick
 * a figure and map its handle back to a stored point or line. The CSV importers look at the first
 * non-empty line to choose separator, column layout and decimal mark, then parse the whole file
 * with LINQtoCSV. The DGM methods collect every point and line vertex tagged with a DGM key,
 * either to average them into a position or to hand them to the triangulation classes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using LINQtoCSV;
using obmeno.PaL.VDTools;
using OBMENOMessageBoxen;
using aldenor.GEO;
using aldenor.GEO.aldenorTools;
using aldenor.VDRAW;
using aldenor.DGM;
using aldenor.DGM_VD;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using obmeno.Util;



namespace obmeno.PaL
{
	/// <summary>
	/// Central data object. SerializeXML hands the whole instance to Cl_XmlSerDeser, so the public
	/// read/write properties below are the state that reaches the XML file.
	/// </summary>
	[Serializable()]
	public class CL_obmenoPointsAndLines
	{
		/// <summary>
		/// Maps each separator choice to its character. Each CSV reader splits its first data line
		/// with every entry here. The dictionary is static, so all instances share it, and the code
		/// here only reads from it.
		/// </summary>
		private static Dictionary<eSeparatorChar, char> separatorDict = new Dictionary<eSeparatorChar, char> { { eSeparatorChar.Komma, ',' },
                                                                                                   { eSeparatorChar.Leerzeichen, ' '},
                                                                                                   { eSeparatorChar.Semikolon, ';'},
                                                                                                   { eSeparatorChar.Tabulator, '\t' } };
		/// <summary>
		/// Point entries under integer keys. The Add methods take new keys from NewKey.
		/// </summary>
		CL_obmenoPointContainer m_Points = new CL_obmenoPointContainer();
		/// <summary>
		/// Line entries under integer keys. The CSV line importers also write into it through
		/// SetValue with keys counted from 0.
		/// </summary>
		CL_obmenoLineContainer m_Lines = new CL_obmenoLineContainer();
		/// <summary>
		/// DGM entries. AddDGM creates them and names them after their key.
		/// </summary>
		CL_melvoNoContainer m_DGMs = new CL_melvoNoContainer();
		/// <summary>
		/// Target file for Save and for the parameterless SerializeXML. While it is blank, Save
		/// writes nothing.
		/// </summary>
		string m_csFullFileName = string.Empty;
		/// <summary>
		/// Version text stored with the data. It starts at "1.0" and changes only through
		/// PaLVersion.
		/// </summary>
		string m_csVersion = "1.0";

		/// <summary>
		/// Leaves the file name empty, so Save writes nothing until FullFileName is set.
		/// </summary>
		public CL_obmenoPointsAndLines()
		{ }

		/// <summary>
		/// Binds the instance to a file. Every ...AndSave call then rewrites that file and its CSV
		/// companion.
		/// </summary>
		public CL_obmenoPointsAndLines(string csFullFileName)
		{
			m_csFullFileName = csFullFileName;
		}



		//-------------------PROPERTIES
		public string FullFileName
		{
			get { return m_csFullFileName; }
			// Changing the name redirects all later Saves. Files already written are left where
			// they are.
			set { m_csFullFileName = value; }
		}
		public string PaLVersion
		{
			get { return m_csVersion; }
			set { m_csVersion = value; }
		}
		public CL_obmenoPointContainer Points
		{
			get { return m_Points; }
			// The setter replaces the whole container. The Add methods reach it both as m_Points
			// and as Points, which here are the same object.
			set { m_Points = value; }
		}
		public CL_obmenoLineContainer Lines
		{
			get { return m_Lines; }
			set { m_Lines = value; }
		}
		public CL_melvoNoContainer DGMs
		{
			get { return m_DGMs; }
			set { m_DGMs = value; }
		}

		// ADD REMOVE for POINT
		public void Add(CL_obmenoPoint cl_obmenoPoint)
		{
			// Stores the point under a fresh key and does not draw or save. Callers that need the
			// change on disk use AddAndSave.
			m_Points.PointEntries.Add(Points.NewKey, cl_obmenoPoint);
		}
		public void AddAndSave(CL_obmenoPoint cl_obmenoPoint)
		{
			// Same insert as Add, followed by a full Save of the XML and the CSV.
			m_Points.PointEntries.Add(Points.NewKey, cl_obmenoPoint);
			Save();
		}
		public void DrawAddAndSave(CL_obmenoPoint cl_obmenoPoint, vdDocument VdDocument, string csBlockPktSymbol, string csApplicationName, string csTheme)
		{
			// The point is drawn before it is stored. If Draw throws, nothing is added and nothing
			// is saved.
			cl_obmenoPoint.Draw(VdDocument, csBlockPktSymbol, csApplicationName, csTheme);
			m_Points.PointEntries.Add(Points.NewKey, cl_obmenoPoint);
			Save();
		}
		public void UpdateAndSave(CL_obmenoPoint cl_obmenoPoint, vdDocument VdDocument, string csBlockPktSymbol, string csApplicationName, string csTheme)
		{
			// The figure currently drawn for the point is removed first, if its handle still
			// resolves in the document, so that it does not remain beside the figure drawn below.
			if (cl_obmenoPoint.Attributes.m_VdHandle != null)
			{
				vdFigure clVdFigure = (vdFigure)VdDocument.FindFromHandle(cl_obmenoPoint.Attributes.m_VdHandle, typeof(vdFigure));
				if (clVdFigure != null)
				{
					// Sets Deleted, then calls Update and Invalidate, to take the figure off the
					// display. Redraw then refreshes the view before the new figure is drawn.
					clVdFigure.Deleted = true;
					clVdFigure.Update();
					clVdFigure.Invalidate();
					VdDocument.Redraw(true);
				}
			}
			// The container entry is not touched. The edited object itself is redrawn, and the
			// whole data set is saved.
			cl_obmenoPoint.Draw(VdDocument, csBlockPktSymbol, csApplicationName, csTheme);
			VdDocument.Redraw(true);
			Save();
		}
		public void RemoveAndSave(CL_obmenoPoint cl_obmenoPoint, vdDocument VdDocument)
		{
			// The point container gets the document together with the entry, and the data set is
			// saved afterwards.
			Points.Remove(cl_obmenoPoint, VdDocument);
			Save();
		}



		// ADD REMOVE for Lines
		public void Add(CL_obmenoLine clObmenoLine)
		{
			// Rejects a polyline whose points all coincide, as checked by LineIsLine. Empty and
			// single-point polylines pass, because LineIsLine returns true for them. The exception
			// leaves the container unchanged.
			if (!LineIsLine(clObmenoLine.Polyline))
			{
				throw new Exception("\r\nLiniendefinition abgebrochen!\r\nLLinie enthält nur identische Punkte!");
			}
			m_Lines.LineEntries.Add(Lines.NewKey, clObmenoLine);
		}
		public void AddAndSave(CL_obmenoLine clObmenoLine)
		{
			// Same check as Add. On failure nothing is stored and nothing is saved.
			if (!LineIsLine(clObmenoLine.Polyline))
			{
				throw new Exception("\r\nLiniendefinition abgebrochen\r\nLinie enthält nur identische Punkte!");
			}
			m_Lines.LineEntries.Add(Lines.NewKey, clObmenoLine);
			Save();
		}
		public void UpdateAndSave(CL_obmenoLine clObmenoLine, vdDocument VdDocument, CL_obmenoLineSymbol clLineSymbol, string csApplicationName, string csTheme)
		{
			// The old figure is marked deleted first. Unlike the point version, the view is
			// redrawn only once, after the new figure exists.
			if (clObmenoLine.Attributes.m_VdHandle != null)
			{
				vdFigure clVdFigure = (vdFigure)VdDocument.FindFromHandle(clObmenoLine.Attributes.m_VdHandle, typeof(vdFigure));
				if (clVdFigure != null)
				{
					clVdFigure.Deleted = true;
					clVdFigure.Update();
					clVdFigure.Invalidate();
				}
			}
			// Colour and width are copied from the given symbol into the line's attributes before
			// drawing, so the new figure uses the symbol's look.
			clObmenoLine.Attributes.aldenorColor.SysColor = clLineSymbol.aldenorColor.SysColor;
			clObmenoLine.Attributes.Width = clLineSymbol.Width;
			clObmenoLine.Draw(VdDocument, csApplicationName, csTheme);
			VdDocument.Redraw(true);
			Save();
		}
		public void RemoveAndSave(CL_obmenoLine clObmenoLine, vdDocument VdDocument)
		{
			// The figure is deleted here, before the line container removes the entry and Save
			// runs.
			if (clObmenoLine.Attributes.m_VdHandle != null)
			{
				vdFigure clVdFigure = (vdFigure)VdDocument.FindFromHandle(clObmenoLine.Attributes.m_VdHandle, typeof(vdFigure));
				if (clVdFigure != null)
				{
					clVdFigure.Deleted = true;
					clVdFigure.Update();
					clVdFigure.Invalidate();
					VdDocument.Redraw(true);
				}
			}
			Lines.Remove(clObmenoLine, VdDocument);
			Save();
		}
		public bool LineIsLine(List<Point3D> pointList)
		{
			// A list with zero or one point counts as a valid line.
			if (pointList.Count <= 1)
				return true;
			// Every point is compared with the first one only, and the first point that differs
			// ends the search with true. Example: (0,0,0),(0,0,0),(1,0,0) returns true at index 2,
			// while (5,5,5),(5,5,5) returns false. The distance must be exactly zero for points to
			// count as identical.
			Point3D p3dNext = pointList[0];
			for (int i = 1; i < pointList.Count; ++i)
			{
				if (p3dNext.Distance3D(pointList[i]) != 0)
				{
					return true;
				}
			}
			return false;
		}




		// ADD REMOVE for DGM
		public int AddDGM()
		{
			// The key comes from the container's NewKey and the name is built from it; key 3 gives
			// "DGM_3". CloseAndSaveDGM later sets the entry's position and attributes. The key is
			// returned so callers can tag points and lines with it.
			int nKey = m_DGMs.NewKey;
			string csName = "DGM_" + nKey.ToString();
			m_DGMs.DgmEntries.Add(nKey, new CL_melvoNo(csName));
			return nKey;
		}
		public void CloseAndSaveDGM(int nDgmKey, string csDgmName)
		{
			// An unknown key skips the attribute update, but Save still runs.
			CL_melvoNo clDgm = m_DGMs.GetValue(nDgmKey);
			if (clDgm != null)
			{
				// The position is the average of all stand-alone points and line vertices tagged
				// with this key; see MidPointDgm.
				clDgm.obmenoPoint = MidPointDgm(nDgmKey);
				clDgm.Attributes.Code = "DGM";
				// The given name is used both as Description and as Layername, and Code is fixed
				// to "DGM".
				clDgm.Attributes.Description = csDgmName;
				clDgm.Attributes.Layername = csDgmName;
			}
			Save();
		}
		public void DrawCloseAndSaveDGM(int nDgmKey, string csDgmName, vdDocument clVdDocument, CL_obmenoPointSymbolCollection clPointSymbolCollection, string csApplicationName, string csTheme)
		{
			// Attributes and position are set and saved before drawing, so the figure is drawn
			// with the final name and midpoint.
			CloseAndSaveDGM(nDgmKey, csDgmName);
			CL_melvoNo clDgm = m_DGMs.GetValue(nDgmKey);
			if (clDgm != null)
				clDgm.Draw(clVdDocument, clPointSymbolCollection, csApplicationName, csTheme);
		}
		public void RemoveAndSaveDGM(int nDgmKey, vdDocument VdDocument)
		{
			CL_melvoNo clDgm = m_DGMs.GetValue(nDgmKey);
			// The DGM container's Remove gets the point and line containers along with the
			// document. An unknown key only triggers Save.
			if (clDgm != null)
				m_DGMs.Remove(clDgm, VdDocument, m_Points, m_Lines);
			Save();
		}
		public void RemoveAndSaveDGM(vdHandle _VdHandle, vdDocument VdDocument)
		{
			// Same removal, but the DGM is found by the handle of its drawn figure instead of its
			// key.
			m_DGMs.Remove(_VdHandle, VdDocument, m_Points, m_Lines);
			Save();
		}
		public int CountDgmPoints(int nDgmKey)
		{
			// Sum of the counts reported by the point and line containers for this key. How each
			// container counts is up to that container.
			int nDgmCount = 0;
			nDgmCount += m_Points.CountDgmPoints(nDgmKey);
			nDgmCount += m_Lines.CountDgmPoints(nDgmKey);
			return nDgmCount;
		}
		public Point3D MidPointDgm(int nDgmKey)
		{
			// Starts from a new Point3D. Every tagged stand-alone point and every vertex of every
			// tagged line is added into it.
			Point3D midpoint = new Point3D();
			int nNumDgmPoints = 0;
			foreach (KeyValuePair<int, CL_obmenoPoint> kvp in m_Points.PointEntries)
			{
				if (kvp.Value.KeysOfDedicatedDgms.Contains(nDgmKey))
				{
					midpoint.Add(kvp.Value.obmenoPoint);
					nNumDgmPoints++;
				}
			}
			// A line adds each of its vertices, so a polyline with many vertices weighs more in
			// the average than a single point.
			foreach (KeyValuePair<int, CL_obmenoLine> kvp in m_Lines.LineEntries)
			{
				if (kvp.Value.KeysOfDedicatedDgms.Contains(nDgmKey))
				{
					PolyLine3D clPoly = kvp.Value.Polyline;
                    for (int i = 0; i < clPoly.Count; ++i)
                    {
						midpoint.Add(clPoly[i]);
                        nNumDgmPoints++;
                    }
				}
			}
			// Divides only when more than one item was added. Example: (0,0,0) and (2,4,6) sum to
			// (2,4,6), and dividing by 2 gives (1,2,3). A single item returns that item's
			// coordinates. No tagged items returns the new Point3D unchanged.
			if (nNumDgmPoints > 1)
				midpoint.Divide(nNumDgmPoints);
			return midpoint;
		}

		public CL_dorvoVioRAW CreateDgm_Old(vdDocument clVdDocument, CL_melbeVik_App clDgmApp, int nDgmKey, string csDgmPath)
		{
			CL_melvoNo clMelvoNo = m_DGMs.GetValue(nDgmKey);
			// Needs the DGM entry and at least three tagged items as counted by CountDgmPoints;
			// otherwise the result is null.
			if ((clMelvoNo == null) || (CountDgmPoints(nDgmKey) < 3))
				return null;

			CL_dorvoVioRAW clDGM = new CL_dorvoVioRAW(clDgmApp, clVdDocument);

            // Index passed by ref to every AddNewPunkt call. It starts at -1 and is shared across
            // all tagged points.
            int idx = -1;

			// With a path, the Pkt file name is the DGM description inside that path. Without one,
			// no file name is set and the save step below is skipped.
			if (!string.IsNullOrWhiteSpace(csDgmPath))
			{
				clDGM.FileName_Pkt = Path.Combine(csDgmPath, clMelvoNo.Attributes.Description);
			}
			foreach (KeyValuePair<int, CL_obmenoPoint> kvp in m_Points.PointEntries)
			{
				if (kvp.Value.KeysOfDedicatedDgms.Contains(nDgmKey))
					clDGM.Punkte.AddNewPunkt(kvp.Value.obmenoPoint, kvp.Value.Attributes.PointNo, ref idx);
			}
			// The order matters here. CheckIdentPkt with the application's m_dPktFangRadius and
			// then DelDoppeltePunkte run after all tagged points are added but before the tagged
			// polylines are loaded, so the line vertices do not take part in these two calls.
			clDGM.CheckIdentPkt(clDGM.Application.m_dPktFangRadius);
			clDGM.DelDoppeltePunkte();
			foreach (KeyValuePair<int, CL_obmenoLine> kvp in m_Lines.LineEntries)
			{
				if (kvp.Value.KeysOfDedicatedDgms.Contains(nDgmKey))
					clDGM.PolygonLaden(kvp.Value.Polyline);
			}

			// Triangulation runs only if more than two points remain after loading. With fewer,
			// the object is returned untriangulated. If PrepareData fails, the result is null.
			if (clDGM.Punkte.Count > 2)
			{
				if (!clDGM.PrepareData())
					return null;

				clDGM.DoTriangulation();

				if (!string.IsNullOrWhiteSpace(csDgmPath))
				{
					clDGM.SaveDgmToFile();
				}
			}
			return clDGM;
		}

		public CL_dorvoVioRAW CreateDgm(vdDocument clVdDocument, CL_melbeVik_App clDgmApp, int nDgmKey, string csDgmPath)
		{
			CL_melvoNo clMelvoNo = m_DGMs.GetValue(nDgmKey);
			// An unknown key gives null. Otherwise the DGM entry builds itself from both
			// containers.
			if (clMelvoNo == null)
				return null;
			CL_dorvoVioRAW clDGM = clMelvoNo.CreateDgm(clVdDocument, clDgmApp, m_Points, m_Lines, nDgmKey, csDgmPath);
			return clDGM;
		}

		public CL_dorvoVioRAW CreateAndDrawDgmNet(vdDocument clVdDocument, CL_melbeVik_App clDgmApp, int nDgmKey, string csDgmPath)
		{
			// Same as CreateDgm, but goes through the entry's CreateAndDrawNet, which also gets
			// the document for drawing.
			CL_melvoNo clMelvoNo = m_DGMs.GetValue(nDgmKey);
			if (clMelvoNo == null)
				return null;
			CL_dorvoVioRAW clDGM = clMelvoNo.CreateAndDrawNet(clVdDocument, m_Points, m_Lines, clDgmApp, nDgmKey, csDgmPath);
			return clDGM;
		}
		public void CreateAndDrawAllDgmNet(vdDocument clVdDocument, CL_melbeVik_App clDgmApp, string csDgmPath)
		{
			// Builds and draws the net for every DGM key. The returned objects are not kept.
			foreach (int nDgmKey in m_DGMs.DgmEntries.Keys)
			{
				CL_melvoNo clMelvoNo = m_DGMs.GetValue(nDgmKey);
				if (clMelvoNo == null)
					continue;

				CL_dorvoVioRAW tempDGM = clMelvoNo.CreateAndDrawNet(clVdDocument, m_Points, m_Lines, clDgmApp, nDgmKey, csDgmPath);
			}
		}


		public void DrawDgms(vdDocument clVdDocument, CL_obmenoPointSymbolCollection clPointSymbolCollection, string csApplicationName, string csTheme)
		{
			try
			{
				// Draws all DGMs, passing this instance to the container as well. The catch hands
				// every exception on to the caller.
				DGMs.Draw(clVdDocument, clPointSymbolCollection, csApplicationName, csTheme, this);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public void UpdateDGMs(vdDocument clVdDocument, CL_melbeVik_App clDgmApp, List<int> nDgmKeys, string csDgmPath, CL_obmenoPointSymbolCollection clPointSymbolCollection)
		{
			// For each key the DGM is rebuilt, and then all DGMs are drawn again with the fixed
			// theme "PointsAndLines" and the application's AppName. The drawing therefore runs
			// once per key. An empty key list does nothing.
			for (int i = 0; i < nDgmKeys.Count; ++i)
			{
				CreateDgm(clVdDocument, clDgmApp, nDgmKeys[i], csDgmPath);
				DGMs.Draw(clVdDocument, clPointSymbolCollection, clDgmApp.AppName, "PointsAndLines", this);
			}
		}

		public void UpdateDGMs_Without_Draw(vdDocument clVdDocument, CL_melbeVik_App clDgmApp, List<int> nDgmKeys, string csDgmPath, CL_obmenoPointSymbolCollection clPointSymbolCollection)
		{
			// Same rebuild loop as UpdateDGMs, without drawing.
			for (int i = 0; i < nDgmKeys.Count; ++i)
			{
				CreateDgm(clVdDocument, clDgmApp, nDgmKeys[i], csDgmPath);
			}
		}

		public CL_PaL_BaseAttributes GetAttributes(vdFigure clVdFigure, String csApplicationName, String csTheme, out bool bIsLineAttributes)
		{
			// The flag is set first so that every return path leaves it defined. It becomes true
			// only on the line branch.
			bIsLineAttributes = false;
			// Reads the figure's XData under the application name. The result is null if no data
			// is found or if the data's Equals(csTheme) is false.
			CL_aldenorXData clXData = CL_aldenorXData.Decode_XPropertiesWithDefaultHeading(clVdFigure, csApplicationName);
			if (clXData == null) return null;
			if (!clXData.Equals(csTheme)) return null;

			eOBMENO_XDataID eXDataType;
			try
			{
				// A key that cannot be cast to eOBMENO_XDataID returns null instead of throwing.
				eXDataType = (eOBMENO_XDataID)clXData.ObjectKey;
			}
			catch
			{
				return null;
			}

			// Attribute values start at index 3 when UsesAcadGrouping is set, and at index 2
			// otherwise. Each read below first checks i against Count, so shorter data leaves the
			// remaining fields at their defaults.
			int i = clXData.UsesAcadGrouping ? 3 : 2;
			// Any failing cast of a value to String while reading returns null.
			try
			{
				switch (eXDataType)
				{
					case eOBMENO_XDataID.LineMeasured:
					case eOBMENO_XDataID.LineCalculated:
						CL_PaL_LineAttributes clLineAtt = new CL_PaL_LineAttributes();
						bIsLineAttributes = true;

						// Line attributes are read in a fixed order: code, description, creation
						// time.
						if (i < clXData.Count) clLineAtt.Code = (String)clXData[i++].Value;
						if (i < clXData.Count) clLineAtt.Description = (String)clXData[i++].Value;
						if (i < clXData.Count)
						{
							DateTime dt;
							// The text must match "ddMMyyyy HH:mm:ss" exactly. Text that does not
							// match leaves CreatedAt at its default, but i still advances past it.
							if (DateTime.TryParseExact((String)clXData[i++].Value, "ddMMyyyy HH:mm:ss", CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal, out dt)) clLineAtt.CreatedAt = dt;
						}
						return clLineAtt;
					// All point kinds share one layout: the three line fields followed by
					// precision and device info.
					case eOBMENO_XDataID.Point:
					case eOBMENO_XDataID.PointMeasured:
					case eOBMENO_XDataID.PointOfLineMeasured:
					case eOBMENO_XDataID.PointCalculated:
					case eOBMENO_XDataID.ReferencePoint:
					case eOBMENO_XDataID.StakeOutPoint:
						CL_PaL_PointAttributes clPointAtt = new CL_PaL_PointAttributes();

						if (i < clXData.Count) clPointAtt.Code = (String)clXData[i++].Value;
						if (i < clXData.Count) clPointAtt.Description = (String)clXData[i++].Value;
						if (i < clXData.Count)
						{
							DateTime dt;
							if (DateTime.TryParseExact((String)clXData[i++].Value, "ddMMyyyy HH:mm:ss", CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal, out dt)) clPointAtt.CreatedAt = dt;
						}
						if (i < clXData.Count) clPointAtt.Precision = (String)clXData[i++].Value;
						if (i < clXData.Count) clPointAtt.DeviceInfo = (String)clXData[i++].Value;
						return clPointAtt;
					// Any other XData kind has no attribute layout here and gives null.
					default:
						return null;
				}
			}
			catch
			{
				return null; // sonst muss ich eine Exception machen
			}
			return null;
		}

		internal bool Check_XData(vdFigure clVdFigure, eOBMENO_XDataID _eXDataID, String csApplicationName)
		{
			// True only if property 1 is named after the application and its value, read as int,
			// equals the given id. A figure with fewer than two properties gives false.
			vdXProperties clXProps = clVdFigure.XProperties;
			if (clXProps == null || clXProps.Count < 2) return false;
			if (clXProps[1].Name != csApplicationName) return false;

			int nCodeSet = (int)clXProps[1].PropValue;
			return (nCodeSet == (int)_eXDataID);
		}

		internal bool Check_XData_Line(vdFigure clVdFigure, String csApplicationName)
		{
			vdXProperties clXProps = clVdFigure.XProperties;
			if (clXProps == null || clXProps.Count < 2) return false;
			if (clXProps[1].Name != csApplicationName) return false;

			int nCodeSet = (int)clXProps[1].PropValue;
			// Same test as Check_XData, but any of the three codes 200, 210 or 220 gives true.
			return ((nCodeSet == 200) || (nCodeSet == 220) || (nCodeSet == 210));
		}

		public vdHandle Select_Point(vdDocument clVdDocument, string csPrompt, out CL_obmenoPoint clPoint, out StatusCode eReturnCode)
		{
			// Runs the full overload with no preset point, so the user picks the figure
			// interactively.
			return Select_Point(clVdDocument, csPrompt, out clPoint, out eReturnCode, null);
		}
		public vdHandle Select_Point(vdDocument clVdDocument, string csPrompt, out CL_obmenoPoint clPoint, out StatusCode eReturnCode, gPoint SelectedPoint)
		{
			vdHandle clVdHndlFigure = null;
			Point3D clPoint3D = null;
			bool bIsInDoc = false;

			clPoint = null;

			// With no preset point the user picks interactively. Otherwise the item at
			// SelectedPoint is taken.
			if (SelectedPoint == null)
				eReturnCode = CL_obmenoVDRAW.PickDrawingItem(clVdDocument, ref clVdHndlFigure, out clPoint3D, out bIsInDoc);
			else
				eReturnCode = CL_obmenoVDRAW.PickDrawingItemFromPoint(clVdDocument, ref clVdHndlFigure, out clPoint3D, out bIsInDoc, SelectedPoint);
			// A cancelled or failed pick returns a null handle, leaves clPoint null, and reports
			// the reason in eReturnCode.
			if (eReturnCode != StatusCode.gsSucceeded)
				return null;
			// Maps the picked figure's handle back to a stored point entry.
			clPoint = m_Points.GetValue(clVdHndlFigure);
			if (clPoint == null)
			{
				vdHandle condition = null;
				// The figure is not a stored point, so its highlight is switched off and an
				// exception is thrown. Callers must catch it.
				aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(clVdDocument, clVdHndlFigure, false);
				clVdHndlFigure = condition;
				throw new Exception("Gewähltes Objekt nicht zulässig");
			}
			// The returned figure stays highlighted. This method does not clear the highlight
			// again.
			if (clVdHndlFigure != null) aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(clVdDocument, clVdHndlFigure, true);
			return clVdHndlFigure;
		}

		public vdHandle Select_Line(vdDocument clVdDocument, string csPrompt, out CL_obmenoLine clLine, out Point3D clPickedPoint, out StatusCode eReturnCode)
		{
			// Runs the full overload with no preset point, so the user picks the figure
			// interactively.
			return Select_Line(clVdDocument, csPrompt, out clLine, out clPickedPoint, out eReturnCode, null);
		}
		public vdHandle Select_Line(vdDocument clVdDocument, string csPrompt, out CL_obmenoLine clLine, out Point3D clPickedPoint, out StatusCode eReturnCode, gPoint SelectedPoint)
		{
			vdHandle clVdHndlFigure = null;
			bool bInDoc = false;

			clLine = null;

			// Same flow as Select_Point. In addition, clPickedPoint returns the location the user
			// picked.
			if (SelectedPoint == null)
				eReturnCode = CL_obmenoVDRAW.PickDrawingItem(clVdDocument, ref clVdHndlFigure, out clPickedPoint, out bInDoc);
			else
				eReturnCode = CL_obmenoVDRAW.PickDrawingItemFromPoint(clVdDocument, ref clVdHndlFigure, out clPickedPoint, out bInDoc, SelectedPoint);
			if (eReturnCode != StatusCode.gsSucceeded)
				return null;
			// Maps the picked handle to a stored line. If none matches, the highlight is removed
			// and an exception is thrown.
			clLine = m_Lines.GetValue(clVdHndlFigure);
			if (clLine == null)
			{
				vdHandle condition = null;
				aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(clVdDocument, clVdHndlFigure, false);
				clVdHndlFigure = condition;
				throw new Exception("Gewähltes Objekt nicht zulässig");
			}
			if (clLine != null)
			{
				aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(clVdDocument, clVdHndlFigure, true);
			}
			return clVdHndlFigure;
		}

		public vdHandle Select_Line(vdDocument clVdDocument, string csPrompt, out CL_obmenoLine clLine, out Point3D clPickedPoint)
		{
			// Discards the status code. Errors still arrive as exceptions or as a null handle.
			StatusCode eReturnCode;
			return Select_Line(clVdDocument, csPrompt, out clLine, out clPickedPoint, out eReturnCode);
		}
		public vdHandle Select_Line(vdDocument clVdDocument, string csPrompt, out CL_obmenoLine clLine)
		{
			// Discards both the status code and the picked location.
			StatusCode eReturnCode;
			Point3D clPickedPoint;
			return Select_Line(clVdDocument, csPrompt, out clLine, out clPickedPoint, out eReturnCode);
		}

		public bool Select_PointOrLine(vdDocument clVdDocument, string csPrompt, out CL_obmenoPoint clPoint, out CL_obmenoLine clLine, out bool bPointSelected, out vdHandle clVdHndlFigure, out StatusCode eReturnCode)
		{
			// Runs the full overload with no preset point, so the user picks the figure
			// interactively.
			return Select_PointOrLine(clVdDocument, csPrompt, out clPoint, out clLine, out bPointSelected, out clVdHndlFigure, out eReturnCode, null);
		}
		public bool Select_PointOrLine(vdDocument clVdDocument, string csPrompt, out CL_obmenoPoint clPoint, out CL_obmenoLine clLine, out bool bPointSelected, out vdHandle clVdHndlFigure, out StatusCode eReturnCode, gPoint SelectedPoint)
		{
			Point3D clPickedPoint = null;
			bool bInDoc = false;

			clPoint = null;
			clLine = null;
			bPointSelected = false;
			clVdHndlFigure = null;

			if (SelectedPoint == null)
				eReturnCode = CL_obmenoVDRAW.PickDrawingItem(clVdDocument, ref clVdHndlFigure, out clPickedPoint, out bInDoc);
			else
				eReturnCode = CL_obmenoVDRAW.PickDrawingItemFromPoint(clVdDocument, ref clVdHndlFigure, out clPickedPoint, out bInDoc, SelectedPoint);
			if (eReturnCode != StatusCode.gsSucceeded)
				return false;
			// Points take precedence. The handle is looked up as a line only when it does not
			// belong to a stored point.
			clPoint = m_Points.GetValue(clVdHndlFigure);
			if (clPoint == null)
			{
				clLine = m_Lines.GetValue(clVdHndlFigure);
				if (clLine != null)
					clVdHndlFigure = clLine.Attributes.VdrawHandle;
			}
			// Neither a point nor a line matched. The highlight is switched off and false is
			// returned, while clVdHndlFigure still holds the picked handle.
			if ((clPoint == null) && (clLine == null))
			{
				aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(clVdDocument, clVdHndlFigure, false);
				return false;
			}
			bPointSelected = (clPoint != null);
			if (clVdHndlFigure != null) aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(clVdDocument, clVdHndlFigure, true);
			return true;
		}


		public bool Select_PointOrLine(vdDocument clVdDocument, string csPrompt, out CL_obmenoPoint clPoint, out CL_obmenoLine clLine, out bool bPointSelected, out vdHandle clVdHndlFigure)
		{
			StatusCode eReturnCode;
			// Discards the status code, so a failed pick and an unknown figure both give false.
			return Select_PointOrLine(clVdDocument, csPrompt, out clPoint, out clLine, out bPointSelected, out clVdHndlFigure, out eReturnCode);
		}

		public vdHandle Select_PointOrLine(vdDocument clVdDocument, string csPrompt, out CL_obmenoPoint clPoint, out CL_obmenoLine clLine, out bool bPointSelected)
		{
			StatusCode eReturnCode;
			vdHandle clVdHndlFigure = null;
			// Any false result becomes an exception here, including a cancelled pick.
			bool bReturn = Select_PointOrLine(clVdDocument, csPrompt, out clPoint, out clLine, out bPointSelected, out clVdHndlFigure, out eReturnCode);
			if (!bReturn)
			{
				aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(clVdDocument, clVdHndlFigure, false);
				clVdHndlFigure = null;
				throw new Exception("Gewähltes Objekt nicht zulässig");
			}
			return clVdHndlFigure;
		}

		public vdHandle Select_PointOrLine(vdDocument clVdDocument, string csPrompt, CL_obmenoFixAndStakeOutPoints clFixAndStakeOutPoints,
										out CL_obmenoPoint clOBMENOPoint, out CL_obmenoLine clOBMENOLine, out bool bIsObmeno, out bool bPointSelected,
										out Point3D clPoint3D, out PolyLine3D clPolyline, out bool bPicked)
		{
			vdHandle clVdHndlFigure = null;
			bool bIsPointSelected = false;
			clPoint3D = null;
			clOBMENOPoint = null;
			clOBMENOLine = null;
			clPolyline = null;
			bIsObmeno = true;
			bPicked = false;

			// Tries stored points and lines first through the bool overload, passing its own fixed
			// prompt text.
			bool bReturn = Select_PointOrLine(clVdDocument, "Punkt oder Linie wählen", out clOBMENOPoint, out clOBMENOLine, out bIsPointSelected, out clVdHndlFigure);
			if (!bReturn)
			{
				// Fallback for figures that are neither a stored point nor a stored line. Fix
				// points are searched first, then stake-out points. A hit there counts as a point
				// selection and leaves bIsObmeno true.
				clOBMENOPoint = clFixAndStakeOutPoints.FixPoints.GetValue(clVdHndlFigure);
				if (clOBMENOPoint == null)
					clOBMENOPoint = clFixAndStakeOutPoints.StakeOutPoints.GetValue(clVdHndlFigure);

				if (clOBMENOPoint == null)
				{
					// Still unknown, so the figure is checked as a plain drawing point or polyline
					// and bIsObmeno becomes false. bPicked reports only this check, so it stays
					// false when an entry was found earlier.
					bIsObmeno = false;
					bPicked = CL_obmenoVDRAW.CheckPickedItemAsValidPointOrPolyLine(clVdDocument, clVdHndlFigure, out clPoint3D, out clPolyline, bIsPointSelected);
					// The figure is not valid, so the handle is cleared and nothing gets
					// highlighted.
					if (!bPicked)
						clVdHndlFigure = null;
					// A non-null clPoint3D from the check marks the selection as a point.
					if (clPoint3D != null)
						bIsPointSelected = true;
				}
				else
					bIsPointSelected = true;
			}
			bPointSelected = bIsPointSelected;
			if (clVdHndlFigure != null) aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(clVdDocument, clVdHndlFigure, true);
			return clVdHndlFigure;
		}
		public bool WriteToCsv(string csFilePath)
		{
			// A blank path returns false without writing anything.
			if (string.IsNullOrWhiteSpace(csFilePath))
				return false;

			List<CL_CSV_PointSymbolOut> PointsList = new List<CL_CSV_PointSymbolOut>();
			string csPunktCode = string.Empty;

			// Semicolon-separated with no header row. Only properties marked with CsvColumn are
			// written. The en-US culture gives a decimal point whatever the system culture is.
			var csvOut = new LINQtoCSV.CsvFileDescription
			{
				SeparatorChar = ';',
				FirstLineHasColumnNames = false,
				EnforceCsvColumnAttribute = true,
				FileCultureInfo = new System.Globalization.CultureInfo("en-US")
			};

			// Only points are exported; lines and DGMs are not written. Coordinates are rounded to
			// three decimals by VermesserFormat.
			foreach (KeyValuePair<int, CL_obmenoPoint> kvp in m_Points.PointEntries)
			{
				PointsList.Add(new CL_CSV_PointSymbolOut()
				{
					id = kvp.Value.Attributes.PointNo,
					pX = VermesserFormat(kvp.Value.obmenoPoint.X),
					pY = VermesserFormat(kvp.Value.obmenoPoint.Y),
					pZ = VermesserFormat(kvp.Value.obmenoPoint.Z),
					layer = kvp.Value.Attributes.Layername,
				});

			}
			try
			{
				// Any write error is logged and reported as false rather than thrown.
				CsvContext cntxt = new CsvContext();
				cntxt.Write(PointsList, csFilePath, csvOut);
			}
			catch
			{
				Logger.writeToLogFile("PAL to CSV Konvertierung fehlgeschlagen");
				return false;
			}
			return true;
		}


		public bool WriteToCsvWithAllItems(string csFilePath)
		{
			// Same export as WriteToCsv, with each point's code and description as two more
			// columns.
			if (string.IsNullOrWhiteSpace(csFilePath))
				return false;

			List<CL_CSV_PointSymbolOutComplett> PointsList = new List<CL_CSV_PointSymbolOutComplett>();
			string csPunktCode = string.Empty;

			var csvOut = new LINQtoCSV.CsvFileDescription
			{
				SeparatorChar = ';',
				FirstLineHasColumnNames = false,
				EnforceCsvColumnAttribute = true,
				FileCultureInfo = new System.Globalization.CultureInfo("en-US")
			};

			foreach (KeyValuePair<int, CL_obmenoPoint> kvp in m_Points.PointEntries)
			{
				PointsList.Add(new CL_CSV_PointSymbolOutComplett()
				{
					id = kvp.Value.Attributes.PointNo,
					pX = VermesserFormat(kvp.Value.obmenoPoint.X),
					pY = VermesserFormat(kvp.Value.obmenoPoint.Y),
					pZ = VermesserFormat(kvp.Value.obmenoPoint.Z),
					layer = kvp.Value.Attributes.Layername,
					code = kvp.Value.Attributes.Code,
					description = kvp.Value.Attributes.Description
				});

			}
			try
			{
				CsvContext cntxt = new CsvContext();
				cntxt.Write(PointsList, csFilePath, csvOut);
			}
			catch
			{
				Logger.writeToLogFile("PAL to CSV Konvertierung fehlgeschlagen");
				return false;
			}
			return true;
		}

		#region ReadCsv-Funktionen
		public bool ReadCsv_Points(string csFilePath, eDateMode eActDateMode)
		{
			// Default symbol for rows without their own layer information. Every point that uses
			// it shares this one instance.
			CL_obmenoPointSymbol clPointSymbol = new CL_obmenoPointSymbol("ImportFromCSV", "SystemDrawings\\PS_Default.vdcl", 0.5, "OBMENO_ImportFromCSV");
			// Starting assumptions are en-US numbers, space as separator and the four-column
			// layout. The first line may change all three.
			CultureInfo clCultureInfo = new CultureInfo("en-US");
			eSeparatorChar eActiveSeparatorChar = eSeparatorChar.Leerzeichen;
			ePointDescription eDescription = ePointDescription.koo_short;
			CsvContext csvContext = new CsvContext();

			// New mode discards the existing points before reading. Any other mode appends to
			// them.
			if (eActDateMode == eDateMode.New)
				m_Points.PointEntries.Clear();

			FileInfo fi = new FileInfo(csFilePath);
			// Files shorter than four bytes are rejected. FileInfo.Length throws for a file that
			// does not exist.
			if (fi.Length < 4)
			{
				return false;
			}

			string csActualLine;
			using (StreamReader sr = new StreamReader(csFilePath))
			{
				csActualLine = sr.ReadLine();
				// Leading blank lines are skipped, so detection always runs on the first line that
				// has content. A file with no non-empty line is rejected.
				while (string.IsNullOrEmpty(csActualLine))
				{
					if (csActualLine == null) return false;
					csActualLine = sr.ReadLine();
				}
				sr.Close();

				//Evaluate separator
				foreach (eSeparatorChar eKey in separatorDict.Keys)
				{
					// Each separator is tried in turn. Any separator that splits the line into
					// four or more non-empty pieces becomes active, so a later match overrides an
					// earlier one. The piece count picks the layout: 4 is koo_short, 5 is
					// koo_long, 7 is PaL, and any other count keeps the previous choice. Example:
					// "P1 10.0 20.0 5.0" gives 4 pieces with space and 1 piece with the other
					// separators, so space and koo_short win.
					string[] csArgs = csActualLine.Split(new char[] { separatorDict[eKey] }, StringSplitOptions.RemoveEmptyEntries);
					int iCount = csArgs.Count();
					if (csArgs.Length >= 4)
					{
						if (eActiveSeparatorChar != eKey) eActiveSeparatorChar = eKey;
						if (csArgs.Length == 4) eDescription = ePointDescription.koo_short;
						if (csArgs.Length == 5) eDescription = ePointDescription.koo_long;
						if (csArgs.Length == 7) eDescription = ePointDescription.PaL;
					}
				}
				//Evaluate Decimalpoint
				string[] csKoos = csActualLine.Split(new char[] { separatorDict[eActiveSeparatorChar] });
				// A comma is taken as the decimal mark only when comma is not the separator. For
				// example, "P1 1,5 2,5 3,0" switches to German culture. With five or more pieces,
				// only the three coordinate fields after the code are checked for a comma.
				if (((csKoos.Length <= 4) || csKoos.Skip(1).Take(3).Any(s => s.Contains(','))) && (eActiveSeparatorChar != eSeparatorChar.Komma))
				{
					// When four or fewer pieces exist, the comma count runs over the whole line,
					// code field included.
					if (obmeno.Util.CountChar.getCountofChar(csActualLine, ',') > 0) clCultureInfo = new CultureInfo("DE-de");
				}
			}
			// Extra columns are ignored, and the first line is read as data, not as a header.
			CsvFileDescription fileDesc = new CsvFileDescription()
			{
				SeparatorChar = separatorDict[eActiveSeparatorChar],
				FirstLineHasColumnNames = false,
				EnforceCsvColumnAttribute = true,
				FileCultureInfo = clCultureInfo,
				IgnoreUnknownColumns = true
			};

			switch (eDescription)
			{
				case ePointDescription.koo_short:
					IEnumerable<CL_CSV_PointKooShort> kooShort = null;
					try
					{
						// Read only sets up the reader. Rows are parsed when the result is
						// enumerated, so the Count() below is where format errors in the data come
						// up.
						kooShort = csvContext.Read<CL_CSV_PointKooShort>(csFilePath, fileDesc);
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					try
					{
						// An empty result is treated as a wrong format too, and the user sees the
						// same message.
						if (kooShort == null || kooShort.Count() == 0)
						{
							string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen.";
							ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
							mmb.ShowDialog();
							return false;
						}
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					// Each row becomes one point with the shared default symbol and DeviceInfo
					// "ImportFromCSV". Nothing is drawn or saved here.
					foreach (CL_CSV_PointKooShort kooShortItem in kooShort)
					{
						Point3D pt = new Point3D(kooShortItem.pX, kooShortItem.pY, kooShortItem.pZ);
						CL_obmenoPoint obmenoPoint = new CL_obmenoPoint(pt, clPointSymbol, kooShortItem.code);
						obmenoPoint.Attributes.DeviceInfo = "ImportFromCSV";
						m_Points.Add(obmenoPoint);
					}
					kooShort = null;
					break;
				case ePointDescription.koo_long:
					IEnumerable<CL_CSV_PointKooLong> kooLong = null;
					try
					{
						kooLong = csvContext.Read<CL_CSV_PointKooLong>(csFilePath, fileDesc);
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					try
					{
						if (kooLong == null || kooLong.Count() == 0)
						{
							string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen.";
							ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
							mmb.ShowDialog();
							return false;
						}
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					foreach (CL_CSV_PointKooLong kooLongItem in kooLong)
					{
						Point3D pt = new Point3D(kooLongItem.pX, kooLongItem.pY, kooLongItem.pZ);
						CL_obmenoPoint obmenoPoint;
						// A row without a layer keeps the shared default symbol. A row with a
						// layer gets a new symbol on that layer for its point alone.
						if (kooLongItem.layer == null)
						{
							obmenoPoint = new CL_obmenoPoint(pt, clPointSymbol, kooLongItem.code);
						}
						else
						{
							CL_obmenoPointSymbol clPSymbol = new CL_obmenoPointSymbol("ImportFromCSV", "SystemDrawings\\PS_Default.vdcl", 0.5, kooLongItem.layer);
							obmenoPoint = new CL_obmenoPoint(pt, clPSymbol, kooLongItem.code);
						}
						obmenoPoint.Attributes.DeviceInfo = "ImportFromCSV";
						m_Points.Add(obmenoPoint);
					}
					kooLong = null;
					break;
				case ePointDescription.PaL:
					IEnumerable<CL_CSV_PointKooAll> ptAll = null;
					try
					{
						ptAll = csvContext.Read<CL_CSV_PointKooAll>(csFilePath, fileDesc);
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					try
					{
						if (ptAll == null || ptAll.Count() == 0)
						{
							string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen.";
							ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
							mmb.ShowDialog();
							return false;
						}
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					foreach (CL_CSV_PointKooAll ptAllItem in ptAll)
					{
						Point3D pt = new Point3D(ptAllItem.pX, ptAllItem.pY, ptAllItem.pZ);
						CL_obmenoPoint obmenoPoint;
						// Each PaL row gets its own symbol. The default values are overridden by
						// the row's layer, symbol path and scale where they are given.
						CL_obmenoPointSymbol cl_pSymbol = new CL_obmenoPointSymbol("ImportFromCSV", "SystemDrawings\\PS_Default.vdcl", 0.5, "OBMENO_ImportFromCSV");
						if (ptAllItem.layer != null)
						{
							cl_pSymbol.Layername = ptAllItem.layer;
						}
						if (ptAllItem.symbol_type != null)
						{
							cl_pSymbol.PathRelative_Symbol = ptAllItem.symbol_type;
						}
						if (ptAllItem.scale_width != null)
						{
							try
							{
								// Scale is parsed with invariant culture, whatever culture was
								// detected for the file. Text that fails to parse keeps the
								// default 0.5.
								double symScale = double.Parse(ptAllItem.scale_width.Trim(), CultureInfo.InvariantCulture);
								cl_pSymbol.Scale = symScale;
							}
							catch
							{ }
                        }
						obmenoPoint = new CL_obmenoPoint(pt, cl_pSymbol, ptAllItem.code);
						obmenoPoint.Attributes.DeviceInfo = "ImportFromCSV";
						m_Points.Add(obmenoPoint);
					}
					kooLong = null;
					break;
			}
			// True means only that the file was parsed. This method neither draws nor calls Save.
			return true;
		}

		public bool ReadCsv_Line(string csFilePath, eDateMode eActDateMode)
		{
			// Same detection and parsing as ReadCsv_Points, but the rows form one polyline. The
			// default line symbol has width 0.05, linetype SOLID, layer OBMENO_ImportFromCSV and
			// colour "#000000".
			CL_obmenoPointSymbol clPointSymbol = new CL_obmenoPointSymbol("ImportFromCSV", "SystemDrawings\\PS_Default.vdcl", 0.5, "OBMENO_ImportFromCSV");
			CL_obmenoLineSymbol clLineSymbol = new CL_obmenoLineSymbol("ImportFromCSV", 0.05, "SOLID", "OBMENO_ImportFromCSV", "#000000");
			CultureInfo clCultureInfo = new CultureInfo("en-US");
			eSeparatorChar eActiveSeparatorChar = eSeparatorChar.Leerzeichen;
			ePointDescription eDescription = ePointDescription.koo_short;
			CsvContext csvContext = new CsvContext();

			// In New mode the existing lines are cleared, since this import fills the line container.
			if (eActDateMode == eDateMode.New)
				m_Lines.LineEntries.Clear();

			FileInfo fi = new FileInfo(csFilePath);
			if (fi.Length < 4)
			{
				return false;
			}

			string csActualLine;
			using (StreamReader sr = new StreamReader(csFilePath))
			{
				csActualLine = sr.ReadLine();
				while (string.IsNullOrEmpty(csActualLine))
				{
					if (csActualLine == null) return false;
					csActualLine = sr.ReadLine();
				}
				sr.Close();

				//Evaluate separator
				foreach (eSeparatorChar eKey in separatorDict.Keys)
				{
					string[] csArgs = csActualLine.Split(new char[] { separatorDict[eKey] }, StringSplitOptions.RemoveEmptyEntries);
					int iCount = csArgs.Count();
					if (csArgs.Length >= 4)
					{
						if (eActiveSeparatorChar != eKey) eActiveSeparatorChar = eKey;
						if (csArgs.Length == 4) eDescription = ePointDescription.koo_short;
						if (csArgs.Length == 5) eDescription = ePointDescription.koo_long;
						// The full line layout has 10 columns, not the 7 of the point import.
						if (csArgs.Length == 10) eDescription = ePointDescription.PaL;
					}
				}
				//Evaluate Decimalpoint
				string[] csKoos = csActualLine.Split(new char[] { separatorDict[eActiveSeparatorChar] });
				if (((csKoos.Length <= 4) || csKoos.Skip(1).Take(3).Any(s => s.Contains(','))) && (eActiveSeparatorChar != eSeparatorChar.Komma))
				{
					if (obmeno.Util.CountChar.getCountofChar(csActualLine, ',') > 0) clCultureInfo = new CultureInfo("DE-de");
				}
			}
			CsvFileDescription fileDesc = new CsvFileDescription()
			{
				SeparatorChar = separatorDict[eActiveSeparatorChar],
				FirstLineHasColumnNames = false,
				EnforceCsvColumnAttribute = true,
				FileCultureInfo = clCultureInfo,
				IgnoreUnknownColumns = true
			};

			switch (eDescription)
			{
				case ePointDescription.koo_short:
					IEnumerable<CL_CSV_PointKooShort> kooShort = null;
					try
					{
						kooShort = csvContext.Read<CL_CSV_PointKooShort>(csFilePath, fileDesc);
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					try
					{
						if (kooShort == null || kooShort.Count() == 0)
						{
							string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen.";
							ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
							mmb.ShowDialog();
							return false;
						}
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					// The line comes from a new line manager. Each row's point is appended with
					// the running index j, in file order.
					CL_obmenoLine lineKS = (new CL_obmenoLineManager(new CL_obmenoPointManager())).GetNew_obmenoLine(clLineSymbol);
					int j = 0;
					foreach (CL_CSV_PointKooShort kooShortItem in kooShort)
					{
						Point3D pt = new Point3D(kooShortItem.pX, kooShortItem.pY, kooShortItem.pZ);
						CL_obmenoPoint obmenoPoint = new CL_obmenoPoint(pt, clPointSymbol, kooShortItem.code);
						obmenoPoint.Attributes.DeviceInfo = "ImportFromCSV";
						lineKS.AddPoint(obmenoPoint, j++);
					}
					// The whole file becomes one line, passed to SetValue under key 0.
					m_Lines.SetValue(0, lineKS);
					kooShort = null;
					break;
				case ePointDescription.koo_long:
					IEnumerable<CL_CSV_PointKooLong> kooLong = null;
					try
					{
						kooLong = csvContext.Read<CL_CSV_PointKooLong>(csFilePath, fileDesc);
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					try
					{
						if (kooLong == null || kooLong.Count() == 0)
						{
							string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen.";
							ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
							mmb.ShowDialog();
							return false;
						}
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					CL_obmenoLine lineKL = null;
					int k = 0;
					foreach (CL_CSV_PointKooLong kooLongItem in kooLong)
					{
						Point3D pt = new Point3D(kooLongItem.pX, kooLongItem.pY, kooLongItem.pZ);
						CL_obmenoPoint obmenoPoint;
						if (kooLongItem.layer == null)
						{
							obmenoPoint = new CL_obmenoPoint(pt, clPointSymbol, kooLongItem.code);
						}
						else
						{
							CL_obmenoPointSymbol clPSymbol = new CL_obmenoPointSymbol("ImportFromCSV", "SystemDrawings\\PS_Default.vdcl", 0.5, kooLongItem.layer);
							obmenoPoint = new CL_obmenoPoint(pt, clPSymbol, kooLongItem.code);
						}
						obmenoPoint.Attributes.DeviceInfo = "ImportFromCSV";
						// The first row decides the line's layer. If it has a layer, a line symbol
						// on that layer is made; otherwise the default line symbol is used.
						if (k == 0)
						{
							if (kooLongItem.layer == null)
								lineKL = (new CL_obmenoLineManager(new CL_obmenoPointManager()).GetNew_obmenoLine(clLineSymbol));
							else
							{
								CL_obmenoLineSymbol cl_lSymbol = new CL_obmenoLineSymbol("ImportFromCSV", 0.05, "SOLID", kooLongItem.layer, "#000000");
								lineKL = (new CL_obmenoLineManager(new CL_obmenoPointManager()).GetNew_obmenoLine(cl_lSymbol));
							}
						}
						lineKL.AddPoint(obmenoPoint, k++);
					}
					m_Lines.SetValue(0, lineKL);
					kooLong = null;
					break;
				case ePointDescription.PaL:
					IEnumerable<CL_CSV_PointKooAll> ptAll = null;
					try
					{
						ptAll = csvContext.Read<CL_CSV_PointKooAll>(csFilePath, fileDesc);
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					try
					{
						if (ptAll == null || ptAll.Count() == 0)
						{
							string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen.";
							ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
							mmb.ShowDialog();
							return false;
						}
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					CL_obmenoLine lineAll = null;
					CL_obmenoLineSymbol clLSymbol = new CL_obmenoLineSymbol("ImportFromCSV", 0.05, "SOLID", "OBMENO_ImportFromCSV", "#000000");
					int l = 0;
					foreach (CL_CSV_PointKooAll ptAllItem in ptAll)
					{
						Point3D pt = new Point3D(ptAllItem.pX, ptAllItem.pY, ptAllItem.pZ);
						CL_obmenoPoint obmenoPoint;
						if (ptAllItem.layer == null)
						{
							obmenoPoint = new CL_obmenoPoint(pt, clPointSymbol, ptAllItem.code);
						}
						else
						{
							CL_obmenoPointSymbol clPSymbol = new CL_obmenoPointSymbol("ImportFromCSV", "SystemDrawings\\PS_Default.vdcl", 0.5, ptAllItem.layer);
							obmenoPoint = new CL_obmenoPoint(pt, clPSymbol, ptAllItem.code);
						}
						obmenoPoint.Attributes.DeviceInfo = "ImportFromCSV";
						// Only the first row sets up the line symbol and the Closed and IsArea
						// flags. Later rows only add vertices.
						if (l == 0)
						{
							if (ptAllItem.layer != null)
							{
								clLSymbol.Layername = ptAllItem.layer;
							}
							if (ptAllItem.symbol_type != null)
							{
								clLSymbol.Linetype = ptAllItem.symbol_type;
							}
							// Width is parsed with invariant culture. Text that fails to parse
							// keeps 0.05.
							if (ptAllItem.scale_width != null)
							{
								try
								{
									double symScale = double.Parse(ptAllItem.scale_width.Trim(), CultureInfo.InvariantCulture);
									clLSymbol.Width = symScale;
								}
								catch
								{ }
							}
							if (ptAllItem.linecolor != null)
							{
								try
								{
									CL_aldenorColor scColor;
									// A value containing "#" is read as an HTML colour, anything
									// else as a colour name. An exception keeps the default
									// colour.
									if (ptAllItem.linecolor.Contains("#"))
										scColor = new CL_aldenorColor(ColorTranslator.FromHtml(ptAllItem.linecolor.Trim()));
									else
										scColor = new CL_aldenorColor(Color.FromName(ptAllItem.linecolor.Trim()));
									clLSymbol.aldenorColor = scColor;
								}
								catch
								{ }
							}
							lineAll = (new CL_obmenoLineManager(new CL_obmenoPointManager()).GetNew_obmenoLine(clLSymbol));
							if (ptAllItem.closed != null)
							{
								// Only the exact lower-case text "true" sets the flag. Any other
								// value leaves it unset.
								if (ptAllItem.closed.Equals("true"))
								{
									lineAll.Attributes.Closed = true;
								}
							}
							if (ptAllItem.isArea != null)
							{
								if (ptAllItem.isArea.Equals("true"))
								{
									lineAll.Attributes.IsArea = true;
								}
							}
						}
						lineAll.AddPoint(obmenoPoint, l++);
					}
					m_Lines.SetValue(0, lineAll);
					kooLong = null;
					break;
			}
			return true;
		}

		public bool ReadCsv_Auto(string csFilePath, eDateMode eActDateMode)
		{
			// Reads points and lines from one file. Rows whose code starts with "Linie" are
			// grouped into lines, and all other rows become stand-alone points.
			CL_obmenoPointSymbol clPointSymbol = new CL_obmenoPointSymbol("ImportFromCSV", "SystemDrawings\\PS_Default.vdcl", 0.5, "OBMENO_ImportFromCSV");
			CL_obmenoLineSymbol clLineSymbol = new CL_obmenoLineSymbol("ImportFromCSV", 0.05, "SOLID", "OBMENO_ImportFromCSV", "#000000");
			CultureInfo clCultureInfo = new CultureInfo("en-US");
			eSeparatorChar eActiveSeparatorChar = eSeparatorChar.Leerzeichen;
			ePointDescription eDescription = ePointDescription.koo_short;
			CsvContext csvContext = new CsvContext();

			// New mode clears only the point container. Lines are passed to SetValue under keys
			// counted from 0 by this import.
			if (eActDateMode == eDateMode.New)
				m_Points.PointEntries.Clear();

			FileInfo fi = new FileInfo(csFilePath);
			if (fi.Length < 4)
			{
				return false;
			}

			//Evaluate separator
			string csActualLine;
			using (StreamReader sr = new StreamReader(csFilePath))
			{
				csActualLine = sr.ReadLine();
				while (string.IsNullOrEmpty(csActualLine))
				{
					if (csActualLine == null) return false;
					csActualLine = sr.ReadLine();
				}
				sr.Close();

				foreach (eSeparatorChar eKey in separatorDict.Keys)
				{
					string[] csArgs = csActualLine.Split(new char[] { separatorDict[eKey] }, StringSplitOptions.RemoveEmptyEntries);
					int iCount = csArgs.Count();
					// The first piece decides the width of the full layout: 10 columns when it
					// starts with "Linie", 7 otherwise. As in the other readers, the last
					// separator giving four or more pieces wins.
					if (csArgs[0].StartsWith("Linie"))
					{
						if (csArgs.Length >= 4)
						{
							if (eActiveSeparatorChar != eKey) eActiveSeparatorChar = eKey;
							if (csArgs.Length == 4) eDescription = ePointDescription.koo_short;
							if (csArgs.Length == 5) eDescription = ePointDescription.koo_long;
							if (csArgs.Length == 10) eDescription = ePointDescription.PaL;
						}
					}
                    else
                    {
						if (csArgs.Length >= 4)
						{
							if (eActiveSeparatorChar != eKey) eActiveSeparatorChar = eKey;
							if (csArgs.Length == 4) eDescription = ePointDescription.koo_short;
							if (csArgs.Length == 5) eDescription = ePointDescription.koo_long;
							if (csArgs.Length == 7) eDescription = ePointDescription.PaL;
						}
					}
				}
				//Evaluate Decimalpoint
				string[] csKoos = csActualLine.Split(new char[] { separatorDict[eActiveSeparatorChar] });
				if (((csKoos.Length <= 4) || csKoos.Skip(1).Take(3).Any(s => s.Contains(','))) && (eActiveSeparatorChar != eSeparatorChar.Komma))
				{
					if (obmeno.Util.CountChar.getCountofChar(csActualLine, ',') > 0) clCultureInfo = new CultureInfo("DE-de");
				}
			}
			CsvFileDescription fileDesc = new CsvFileDescription()
			{
				SeparatorChar = separatorDict[eActiveSeparatorChar],
				FirstLineHasColumnNames = false,
				EnforceCsvColumnAttribute = true,
				FileCultureInfo = clCultureInfo,
				IgnoreUnknownColumns = true
			};

			// Placeholder line. It is replaced whenever a new line group starts.
			CL_obmenoLine lineKS = (new CL_obmenoLineManager(new CL_obmenoPointManager())).GetNew_obmenoLine(clLineSymbol);
			int i;
			String LineNo, LayerLine;
			bool bIsLineSymbol;
			switch (eDescription)
			{
				case ePointDescription.koo_short:
					IEnumerable<CL_CSV_PointKooShort> kooShort = null;
					try
					{
						kooShort = csvContext.Read<CL_CSV_PointKooShort>(csFilePath, fileDesc);
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					try
					{
						if (kooShort == null || kooShort.Count() == 0)
						{
							string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen.";
							ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
							mmb.ShowDialog();
							return false;
						}
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					// i is the next line key, j the vertex index inside the open line, LineNo the
					// identifier of the current group, and bIsLineSymbol whether a line is open.
					int j = 0;
					i = 0;
					LineNo = "";
					bIsLineSymbol = false;
					// Example: the codes Linie1_A, Linie1_B, Linie2_A, P5 give line key 0 with
					// points A and B, line key 1 with point A, and stand-alone point P5. A
					// stand-alone row between two rows with the same identifier closes the line,
					// and the next row with that identifier opens a new line under the next key.
					foreach (CL_CSV_PointKooShort kooShortItem in kooShort)
					{
						Point3D pt = new Point3D(kooShortItem.pX, kooShortItem.pY, kooShortItem.pZ);
						CL_obmenoPoint obmenoPoint;
						// A code such as "Linie1_Kante" marks a point of a line. The prefix with
						// its digits ("Linie1") identifies the line. Everything after the character
						// that follows it ("Kante") becomes the point's own code. A change of the
						// identifier closes the running line and starts a new one.
						if (kooShortItem.code.StartsWith("Linie"))
						{
							// The digits right after "Linie" form the identifier. A code with no
							// digits there gives the identifier "Linie".
							string csLineId = "Linie" + new string(kooShortItem.code.Substring(5).TakeWhile(c => char.IsDigit(c)).ToArray());
							if (!LineNo.Equals(csLineId))
							{
								LineNo = csLineId;
								if (bIsLineSymbol)
								{
									// The open line is stored when the identifier changes, so each
									// group is complete by the time it is passed on.
									m_Lines.SetValue(i++, lineKS);
									bIsLineSymbol = false;
								}
							}
							// A code with nothing after the identifier and its following
							// character gets an empty point code.
							kooShortItem.code = (kooShortItem.code.Length > csLineId.Length + 1) ? kooShortItem.code.Substring(csLineId.Length + 1) : string.Empty;

							if (!bIsLineSymbol)
							{
								lineKS = (new CL_obmenoLineManager(new CL_obmenoPointManager())).GetNew_obmenoLine(clLineSymbol);
								j = 0;
								bIsLineSymbol = true;
							}
						}
						else if (bIsLineSymbol)
						{
							// A row that is not part of a line closes any open line before it is
							// added as a point.
							m_Lines.SetValue(i++, lineKS);
							bIsLineSymbol = false;
						}
						obmenoPoint = new CL_obmenoPoint(pt, clPointSymbol, kooShortItem.code);
						obmenoPoint.Attributes.DeviceInfo = "ImportFromCSV";
						if (bIsLineSymbol)
							lineKS.AddPoint(obmenoPoint, j++);
						else
							m_Points.Add(obmenoPoint);
					}
					// A line still open at the end of the file is stored here under the next key.
					if (bIsLineSymbol)
						m_Lines.SetValue(i++, lineKS);
					kooShort = null;
					break;
				case ePointDescription.koo_long:
					IEnumerable<CL_CSV_PointKooLong> kooLong = null;
					try
					{
						kooLong = csvContext.Read<CL_CSV_PointKooLong>(csFilePath, fileDesc);
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					try
					{
						if (kooLong == null || kooLong.Count() == 0)
						{
							string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen.";
							ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
							mmb.ShowDialog();
							return false;
						}
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					CL_obmenoLine lineKL = null;
					i = 0;
					LineNo = "";
					bIsLineSymbol = false;
					int k = 0;
					foreach (CL_CSV_PointKooLong kooLongItem in kooLong)
					{
						Point3D pt = new Point3D(kooLongItem.pX, kooLongItem.pY, kooLongItem.pZ);
						CL_obmenoPoint obmenoPoint;
						// Same grouping as the koo_short case. The layer of a group's first row
						// sets its line symbol's layer, and each point gets its own row's layer.
						if (kooLongItem.code.StartsWith("Linie"))
						{
							string csLineId = "Linie" + new string(kooLongItem.code.Substring(5).TakeWhile(c => char.IsDigit(c)).ToArray());
							if (!LineNo.Equals(csLineId))
							{
								LineNo = csLineId;
								if (bIsLineSymbol)
								{
									m_Lines.SetValue(i++, lineKL);
									bIsLineSymbol = false;
								}
							}
							kooLongItem.code = (kooLongItem.code.Length > csLineId.Length + 1) ? kooLongItem.code.Substring(csLineId.Length + 1) : string.Empty;

							if (!bIsLineSymbol)
							{
								if (kooLongItem.layer == null)
									lineKL = (new CL_obmenoLineManager(new CL_obmenoPointManager()).GetNew_obmenoLine(clLineSymbol));
								else
								{
									CL_obmenoLineSymbol cl_lSymbol = new CL_obmenoLineSymbol("ImportFromCSV", 0.05, "SOLID", kooLongItem.layer, "#000000");
									lineKL = (new CL_obmenoLineManager(new CL_obmenoPointManager()).GetNew_obmenoLine(cl_lSymbol));
								}

								k = 0;
								bIsLineSymbol = true;
							}
						}
						else if (bIsLineSymbol)
						{
							m_Lines.SetValue(i++, lineKL);
							bIsLineSymbol = false;
						}
						if (kooLongItem.layer == null)
							obmenoPoint = new CL_obmenoPoint(pt, clPointSymbol, kooLongItem.code);
						else
						{
							CL_obmenoPointSymbol clPSymbol = new CL_obmenoPointSymbol("ImportFromCSV", "SystemDrawings\\PS_Default.vdcl", 0.5, kooLongItem.layer);
							obmenoPoint = new CL_obmenoPoint(pt, clPSymbol, kooLongItem.code);
						}
						obmenoPoint.Attributes.DeviceInfo = "ImportFromCSV";
						if (bIsLineSymbol)
							lineKL.AddPoint(obmenoPoint, k++);
						else
							m_Points.Add(obmenoPoint);
					}
					if (bIsLineSymbol)
						m_Lines.SetValue(i++, lineKL);
					kooLong = null;
					break;
				case ePointDescription.PaL:
					IEnumerable<CL_CSV_PointKooAll> ptAll = null;
					try
					{
						ptAll = csvContext.Read<CL_CSV_PointKooAll>(csFilePath, fileDesc);
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					try
					{
						if (ptAll == null || ptAll.Count() == 0)
						{
							string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen.";
							ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
							mmb.ShowDialog();
							return false;
						}
					}
					catch (Exception ex)
					{
						string str = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + ex.Message;
						ObmenoMessageBox mmb = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OnlyOk, str, new Point(0, 0), new Size(720, 560));
						mmb.ShowDialog();
						return false;
					}

					CL_obmenoLine lineAll = null;
					// Default line symbol. It is cloned for each new group, so the settings of one
					// line do not carry into the next.
					CL_obmenoLineSymbol clLSymbol = clLineSymbol;
					i = 0;
					LineNo = "";
					bIsLineSymbol = false;
					int l = 0;
					foreach (CL_CSV_PointKooAll ptAllItem in ptAll)
					{
						Point3D pt = new Point3D(ptAllItem.pX, ptAllItem.pY, ptAllItem.pZ);
						CL_obmenoPoint obmenoPoint;
						CL_obmenoPointSymbol cl_pSymbol;
						if (ptAllItem.code.StartsWith("Linie"))
						{
							string csLineId = "Linie" + new string(ptAllItem.code.Substring(5).TakeWhile(c => char.IsDigit(c)).ToArray());
							if (!LineNo.Equals(csLineId))
							{
								LineNo = csLineId;
								if (bIsLineSymbol)
								{
									m_Lines.SetValue(i++, lineAll);
									bIsLineSymbol = false;
								}
							}
							ptAllItem.code = (ptAllItem.code.Length > csLineId.Length + 1) ? ptAllItem.code.Substring(csLineId.Length + 1) : string.Empty;

							if (!bIsLineSymbol)
							{
								CL_obmenoLineSymbol cl_lSymbol = clLSymbol.Clone();
								if (ptAllItem.layer != null)
								{
									cl_lSymbol.Layername = ptAllItem.layer;
								}
								if (ptAllItem.symbol_type != null)
								{
									cl_lSymbol.Linetype = ptAllItem.symbol_type;
								}
								if (ptAllItem.scale_width != null)
								{
									try
									{
										double symScale = double.Parse(ptAllItem.scale_width.Trim(), CultureInfo.InvariantCulture);
										cl_lSymbol.Width = symScale;
									}
									catch
									{ }
								}
								if (ptAllItem.linecolor != null)
								{
									try
									{
										CL_aldenorColor scColor;
										if (ptAllItem.linecolor.Contains("#"))
											scColor = new CL_aldenorColor(ColorTranslator.FromHtml(ptAllItem.linecolor.Trim()));
										else
											scColor = new CL_aldenorColor(Color.FromName(ptAllItem.linecolor.Trim()));
										cl_lSymbol.aldenorColor = scColor;
									}
									catch
									{ }
								}
								// Styling, Closed and IsArea are taken from the first row of each
								// group only.
								lineAll = (new CL_obmenoLineManager(new CL_obmenoPointManager()).GetNew_obmenoLine(cl_lSymbol));
								if (ptAllItem.closed != null)
								{
									if (ptAllItem.closed.Equals("true"))
									{
										lineAll.Attributes.Closed = true;
									}
								}
								if (ptAllItem.isArea != null)
								{
									if (ptAllItem.isArea.Equals("true"))
									{
										lineAll.Attributes.IsArea = true;
									}
								}
								l = 0;
								bIsLineSymbol = true;
							}
						}
						else if (bIsLineSymbol)
						{
							m_Lines.SetValue(i++, lineAll);
							bIsLineSymbol = false;
						}
						// Each point starts from a clone of the default point symbol. Line
						// vertices take only the row's layer. Stand-alone points also take the
						// symbol path and scale.
						cl_pSymbol = clPointSymbol.Clone();
						if (bIsLineSymbol)
						{
							if (ptAllItem.layer != null)
							{
								cl_pSymbol.Layername = ptAllItem.layer;
							}
							obmenoPoint = new CL_obmenoPoint(pt, cl_pSymbol, ptAllItem.code);
							obmenoPoint.Attributes.DeviceInfo = "ImportFromCSV";
							lineAll.AddPoint(obmenoPoint, l++);
						}
						else
						{
							if (ptAllItem.layer != null)
							{
								cl_pSymbol.Layername = ptAllItem.layer;
							}
							if (ptAllItem.symbol_type != null)
							{
								cl_pSymbol.PathRelative_Symbol = ptAllItem.symbol_type;
							}
							if (ptAllItem.scale_width != null)
							{
								try
								{
									double symScale = double.Parse(ptAllItem.scale_width.Trim(), CultureInfo.InvariantCulture);
									cl_pSymbol.Scale = symScale;
								}
								catch
								{ }
                            }
							obmenoPoint = new CL_obmenoPoint(pt, cl_pSymbol, ptAllItem.code);
							obmenoPoint.Attributes.DeviceInfo = "ImportFromCSV";
							m_Points.Add(obmenoPoint);
						}
					}
					// A line still open at the end of the file is stored here.
					if (bIsLineSymbol)
						m_Lines.SetValue(i++, lineAll);
					kooLong = null;
					kooLong = null;
					break;
			}
			return true;
		}
		#endregion

		public bool SerializeXML()
		{
			// Writes the whole instance to m_csFullFileName through Cl_XmlSerDeser and returns
			// that call's result.
			return Cl_XmlSerDeser<CL_obmenoPointsAndLines>.SerializeXmlFile(m_csFullFileName, this);
		}

		public bool SerializeXML(string filename)
		{
			// Same write to the given file. m_csFullFileName is not changed.
			return Cl_XmlSerDeser<CL_obmenoPointsAndLines>.SerializeXmlFile(filename, this);
		}

		public void Save()
		{
			// Does nothing without a file name. Otherwise the XML goes to the file itself and the
			// points to a CSV with the same name, so job.xml is paired with job.csv. Save does not
			// return the results of the two writes.
			if (!string.IsNullOrWhiteSpace(m_csFullFileName))
			{
				SerializeXML(m_csFullFileName);
				WriteToCsv(Path.ChangeExtension(m_csFullFileName, ".csv"));
			}
		}

		public double VermesserFormat(double dnum)
		{
			// Rounds to three decimals. Halves go away from zero instead of to the even digit,
			// which is .NET's default, and 1.23456 becomes 1.235.
			return Math.Round(dnum, 3, MidpointRounding.AwayFromZero);
		}
	}
}
