using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace obmeno.Plan
{
    /// <summary>
    /// Layer states of a drawing (a snapshot), written to and read from XML.
    /// </summary>
    public class CL_gV_LayerSettings : List<CL_gV_LayerState>
    {
        public CL_gV_LayerSettings()
        {
        }

        /// <summary>
        /// Snapshot of every layer of the document.
        /// </summary>
        public CL_gV_LayerSettings(vdDocument clVdDocument)
        {
            foreach (vdLayer clLayer in clVdDocument.Layers)
                Add(new CL_gV_LayerState(clLayer.Name, clLayer.Lock, clLayer.Frozen, clLayer.On));
        }

        /// <summary>
        /// Applies the states to the layers of the document with the same name. Layers without a
        /// state and states without a layer are left as they are.
        /// </summary>
        public void SetDrawing1(vdDocument clVdDocument)
        {
            foreach (CL_gV_LayerState clState in this)
            {
                vdLayer clLayer = clVdDocument.Layers.FindName(clState.LayerName);
                if (clLayer == null) continue;
                clLayer.Lock = clState.Locked;
                clLayer.Frozen = clState.Frozen;
                clLayer.On = clState.On;
            }
        }

        public CL_gV_LayerSettings Clone()
        {
            CL_gV_LayerSettings clResult = new CL_gV_LayerSettings();
            foreach (CL_gV_LayerState clState in this)
                clResult.Add(clState.Clone());
            return clResult;
        }

        public void Serialize(string csFileName)
        {
            if (string.IsNullOrEmpty(csFileName)) return;

            TextWriter clWriter = null;
            try
            {
                clWriter = new StreamWriter(csFileName);
                XmlSerializer clSerializer = new XmlSerializer(typeof(CL_gV_LayerSettings));
                clSerializer.Serialize(clWriter, this);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (null != clWriter) clWriter.Close();
            }
        }

        /// <summary>
        /// Replaces the states with those of the file. A missing or unreadable file leaves the
        /// list empty.
        /// </summary>
        public void Deserialize(string csFileName)
        {
            Clear();
            if (string.IsNullOrEmpty(csFileName) || !File.Exists(csFileName)) return;

            TextReader clReader = null;
            try
            {
                clReader = new StreamReader(csFileName);
                XmlSerializer clSerializer = new XmlSerializer(typeof(CL_gV_LayerSettings));
                AddRange((CL_gV_LayerSettings)clSerializer.Deserialize(clReader));
            }
            catch (Exception)
            {
            }
            finally
            {
                if (null != clReader) clReader.Close();
            }
        }
    }
}
