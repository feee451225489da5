/*
 * Keeps the last entered position and height distances, each in a stack bounded to ten values, and
 * saves them to or loads them from XML. The stacks are excluded from serialisation, so
 * SerializeXML first copies them into two plain lists that XmlSerializer writes. DeserializeXML
 * pushes the read lists back into the stacks and then empties the lists. Geo_Files holds one
 * shared instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using obmeno.Util;
using EvraRio;

namespace BrilaZa {
    static class Geo_Files {
		#region GLOBAL-Variable
			internal static CL_LastDistance        m_cl_LastDistance = new CL_LastDistance();
		#endregion
    }

	/// <summary>
	/// Sichern der zuletzt eingegebenen Distanzen
	/// </summary>
	public  class CL_LastDistance {
		#region GLOBAL-Variable
			[XmlIgnore]
			public BoundedStack<double> DistanceLage = new BoundedStack<double>(10);
			[XmlIgnore]
			public BoundedStack<double> DistanceHöhe = new BoundedStack<double>(10);

			/// <summary>
			/// These lists matter only while saving or loading: SerializeXML refills them from the
			/// stacks, and DeserializeXML clears them after restoring.
			/// </summary>
			public List<double>         LiDistanceLage { get; set; }
		    public List<double>         LiDistanceHöhe { get; set; }
			internal static string      DefaultFilePath { get { return  m_csDefaultFilePath; } }
			internal static string      m_csDefaultFilePath = "C:\\obmeno-pilot-data\\OBMENO-Geo\\Distance.xml";
		#endregion
		#region Konstruktor
			public  CL_LastDistance() {
				DistanceLage = new BoundedStack<double>(10);
				DistanceHöhe = new BoundedStack<double>(10);
				LiDistanceLage = new List<double>();
				LiDistanceHöhe = new List<double>();
			}
		#endregion
		#region Methode 
			public bool SerializeXML(String csFileName, ref String errorMessage) {
				LiDistanceLage.Clear();
				foreach (double d in DistanceLage) {
					LiDistanceLage.Add(d);
				}
				LiDistanceHöhe.Clear();
				foreach (double d in DistanceHöhe) {
					LiDistanceHöhe.Add(d);
				}

				bool bResult = false;
				// A blank name returns false without touching errorMessage, after the lists have
				// already been refilled.
				if (String.IsNullOrWhiteSpace(csFileName)) 
					return bResult;
				TextWriter tw = null;
				try {
					tw = new StreamWriter(csFileName);
					XmlSerializer xmlSerializer = new XmlSerializer(typeof(CL_LastDistance));
					xmlSerializer.Serialize(tw, this);
					bResult = true;
				}// try
				catch (Exception ex) {
					// Only the first inner exception is appended here, while DeserializeXML walks
					// the whole chain.
					String s = "Outer Exception in CL_LastDistance.SerializeXML:\r\n" + ex.Message;
					if (ex.InnerException != null) {
						s += "\n" + ex.InnerException.Message;
					}
					errorMessage = s;
				}// catch
				finally {
					if (tw != null)
						tw.Close();
				}
				return bResult;
			}
			public static CL_LastDistance DeserializeXML(String csFileName, ref String errorMessage) {
				CL_LastDistance cL_LowHighData = new CL_LastDistance();
				// The message is reset up front, so an empty string after the call means no error
				// occurred.
				errorMessage = String.Empty;
				// A blank name or a missing file is not an error: the caller gets an empty object
				// with empty stacks.
				if (String.IsNullOrWhiteSpace(csFileName) || !File.Exists(csFileName)) {
					return cL_LowHighData;
				}
				try {
					XmlSerializer xmlSerializer = new XmlSerializer(typeof(CL_LastDistance));
					FileStream fileStream = new FileStream(csFileName, FileMode.Open);
					try {
						cL_LowHighData = (CL_LastDistance)xmlSerializer.Deserialize(fileStream);
						fileStream.Close();
						// Each list is reversed before pushing, so the first stored value is
						// pushed last; for a stored list 3, 2, 1 the pushes are 1, 2, 3.
						cL_LowHighData.LiDistanceLage.Reverse();
						foreach (double d in cL_LowHighData.LiDistanceLage) {
							cL_LowHighData.DistanceLage.PushHard(d);
						}
						cL_LowHighData.LiDistanceHöhe.Reverse();
						foreach (double d in cL_LowHighData.LiDistanceHöhe) {
							cL_LowHighData.DistanceHöhe.PushHard(d);
						}
						cL_LowHighData.LiDistanceLage.Clear();
						cL_LowHighData.LiDistanceHöhe.Clear();
						return cL_LowHighData;
					}// try
					catch (Exception ex1) {
						// Returns whatever cL_LowHighData holds at this point, which is the empty
						// default if Deserialize itself threw.
						String s1 = "Outer Exception in CL_LastDistance-Deserialisierung \r\n" + ex1.Message;
						for (Exception ex2 = ex1.InnerException; ex2 != null; ex2 = ex2.InnerException)
							s1 = s1 + "\r\n" + ex2.Message;
						errorMessage = "UserConfig is empty because of:\n" + s1;
						if (fileStream != null)
							fileStream.Close();
						return cL_LowHighData;
					}
				}
				catch (Exception ex1) {
					// Reached when the serializer or the FileStream cannot be created, for example
					// on a file locked by another process; the empty default is returned.
					String s1 = "Outer Exception in CL_LastDistance-Deserialisierung \r\n" + ex1.Message;
					for (Exception ex2 = ex1.InnerException; ex2 != null; ex2 = ex2.InnerException)
						s1 = s1 + "\r\n" + ex2.Message;
					errorMessage = "UserConfig is empty because of:\n" + s1;
					return cL_LowHighData;
				}
			}
        #endregion
    }
}
