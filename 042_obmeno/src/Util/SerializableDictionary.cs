/*
 * A sorted dictionary that XmlSerializer can write and read. WriteXml emits one item element, with
 * key and value children, per entry in key order, and ReadXml reads the same layout back, handling
 * each key and value with its own XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace obmeno.Util
{
    /// <summary>
    /// Ableitung eines generischen Dictionary, um es serialisieren zu können
    /// </summary>
    [Serializable]
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue>
    : SortedDictionary<TKey, TValue>, IXmlSerializable
    {
        /// <summary>
        /// Index von key ermitteln
        /// </summary>
        /// <param name="clKey"></param>
        /// <returns>-1 bei Fehler</returns>
        public int IndexOf(TKey clKey)
        {
            // Counts along the sorted keys, so the result is a position in key order, found by
            // linear search; with keys 3, 7 and 9, key 7 gives 1 and key 5 gives -1.
            int i = -1;
            foreach (TKey key in Keys) 
            {
                i++;
                if (key.Equals(clKey))
                    return i;
            }

            return -1;
        }

        #region IXmlSerializable

        public XmlSchema GetSchema() { return null; }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // An empty element has no end tag, so once the reader has moved past it there is
            // nothing left to consume.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();
            if (wasEmpty) return;

            // Items are added to whatever the dictionary already holds; a duplicate key makes Add
            // throw.
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");

                reader.ReadStartElement("key");
                var key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                var value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                this.Add(key, value);

                reader.ReadEndElement();
                // MoveToContent skips whitespace between items, so the loop test sees either the
                // next item or the closing tag.
                reader.MoveToContent();
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes only the items; the enclosing element comes from the serializer that calls this
        /// method.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            foreach (TKey key in this.Keys) 
            {
                writer.WriteStartElement("item");

                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("value");
                TValue value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }

        #endregion
    }
}
