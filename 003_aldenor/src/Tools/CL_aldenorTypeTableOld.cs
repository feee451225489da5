using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace aldenor.Tools
{
    /**********************************************************************************************
     *  CL_aldenorTypeTable
     *      Klasse für Aufnahme eines Typs, mit und ohne Namen
     *      CL_aldenorTypeTable:    : abgeleitet von List<CL_aldenorTypeTableItem>
     *      CL_aldenorTypeTable.m_liAttribut  : Option, für jedes CL_aldenorTypeTableItem
     *                                      ein zugehöriges CL_aldenorTypeTableItem addierbar
     *      Einzelne Item-Elemente
     *          CL_aldenorTypeTableItem.m_lId:               Typ ID oder lfd. Eintrag
     *          CL_aldenorTypeTableItem.m_csBezeichnung:     Wert
     *          CL_aldenorTypeTableItem.m_bSelected:         Mark Selected
     *          CL_aldenorTypeTableItem.m_nIndAttribut:      Index für Attribut-Liste
     *      Methoden
     *          int         Count    :                   Anzahl Items
     *          void        Clear()                     Löschung der List<>
     *          bool        AddToList(int, int, string)
     *                                                  Kernfunktion für Anhängen an Liste
     *          bool        AddToList(int, int, csId, string)
     *          bool        AddToList(int, int, string, object)
     *                                                  wie vor, aber mit Attribut aus object
     *          bool        AddToListAt(int nAktIndex, int lAktTyp, int lAktTyp2, string csName)
     *                                                  Anhängen an bestimmte Indexposition
     *          bool        DelItemList(int nIndex)
     *          void        Sort()                      sort the list
     *          void        MarkNothing()
     *          void        MarkSelection(string csSelection)
     *                                                  sets [Item].m_bSelected=true.
     *                                                  csSelection: Splitt.. ' ' '\t' '\n'
     
     *          void        MarkSelection(int lId)      sets [Item].m_bSelected=true
     *          void        MarkSelectionByName(string csBezeichnung)
     *                                                  sets [Item].m_bSelected=true
     *                                                  gesucht wird   [Item].m_csBezeichnung
     *          void        MarkSelectionId2(int lId)   sets [Item].m_bSelected=true
     *                                                  use: [Item].m_lId2
     *          void        MarkAll()                   sets all [Item].m_bSelected=true
     *          void        InversSelection():          sets all [Item].m_bSelected=!XX
     *          void        ClearSelection(int lId)     ein [Item].m_bSelected=false
     *                                                  use: [Item].m_lId
     *
     *          int     bool NoSelection               returns [Item].m_bSelected wenn false
     *          int     CountSelected                   [Item].m_bSelected = true
     *          bool    Selected(int lAktId)            return [Item].m_bSelected
     *          bool    Selected(int lAktId, int lAktId2)
     *          bool    Selected_m_csId(string csAktId)
     *          bool    Selected(string csAktBezeichnung)
     *          int     GetIndex(int lAktId)            from List<>
     *          int     GetIndexId2(int lAktId)         from List<>
     *          int     GetIndex_csId(string csAktId)
     *          int     GetIndex(int lAktId,string csName)  
     *                                                  from List<>
     *          int     GetIndex(string csName)         from List<>
     *          int     GetIndex_iCmp(string csName)    from List<>
     *          int     IndexFirstSelected              Index first Selected = true
     *          void    MarkFlag(int lId, int nVFlag)
     *          void    ChangeName(int lId,string csName)  
     *                                                  list zu impfortierende Typ
     *          string  GetName(int lId)                return Name gegeben Id
     *          string  GetName_csId(string csAktId)
     *          string  GetSelectSet()
     *          object  GetAttribut(int nIndex)
     *      Serialization
     *          void            Serialize(string csFileName)         CL_aldenorTyable in File schreiben
     *          CL_aldenorTyable    Deserialize(string csFilename)     
     *                                                          CL_aldenorTyable aus File lesen und zurückgeben
     *      
    ***********************************************************************************************/
    public class CL_aldenorTypeTableOld : List<CL_aldenorTypeTableItem>
    {
        // Für jede Component wird hier der für diese Componente verbindliche Type aufgenommen
        internal bool m_bMitAttribut;
        /// <summary>
        /// Internal, so not written by XmlSerializer. The List base part is written as a collection
        /// of items.
        /// </summary>
        internal ArrayList m_liAttribut = null;
        private string m_csSqlCmdLoad = "";

        // Initialisierung
        public CL_aldenorTypeTableOld()
        {
            // The items live in the List<T> base class itself.
            m_bMitAttribut = false;
        }

        // Initialisierung, Nur als Marker ob gaf.Attribut angehängt werden soll
        public CL_aldenorTypeTableOld(bool bMitAttribut)
        {
            m_bMitAttribut = bMitAttribut;

            // The attribute list exists only when requested or when the first attributed item is
            // added.
            if (bMitAttribut) m_liAttribut = new ArrayList();
        }

        // Initialisierung kopieren/vergleichen
        public CL_aldenorTypeTableOld(CL_aldenorTypeTableOld clFromTable)
        {
            m_bMitAttribut = clFromTable.m_bMitAttribut;
            if (m_bMitAttribut)
            {
                m_liAttribut = new ArrayList();
                // Requires a non-null attribute list in the source whenever its m_bMitAttribut is
                // true.
                for(int i =0; i < clFromTable.m_liAttribut.Count; i++)
                    m_liAttribut.Add(clFromTable.m_liAttribut[i]);
            }
            // The same item object references are added, so marks and renames are shared with the
            // source table.
            for(int i=0; i < clFromTable.Count; i++)
                Add(clFromTable[i]);
        }

        // Kapselung
        public int MaxId { get { int n = -1; for (int i = 0; i < Count; i++) n = Math.Max(n, this[i].m_lId); return n; } }
        /// <summary>
        /// -1 on an empty table, so MaxId + 1 gives 0 as the first free id.
        /// </summary>
        public int MaxId2 { get { int n = -1; for (int i = 0; i < Count; i++) n = Math.Max(n, this[i].m_lId2); return n; } }
        public bool MitAttribut { get { return m_bMitAttribut; } set { m_bMitAttribut = value; } }
        public ArrayList AttributList { get { return m_liAttribut; } set { m_liAttribut = value; } }

        // Löschen
        internal void Clear()
        {
            // This method hides List.Clear. A call through a List<CL_aldenorTypeTableItem>
            // reference reaches only base.Clear and leaves the attributes untouched.
            base.Clear();
            if (m_liAttribut != null) m_liAttribut.Clear();
            m_liAttribut = null;
            m_bMitAttribut = false;
        }

        // Anhängen von Item-Liste
        public bool AddToList(int lAktTyp, int lAktTyp2, string csName)
        {
            // Always returns true.
            this.Add(new CL_aldenorTypeTableItem(lAktTyp, lAktTyp2, csName));
            return true;
        }

        // Anhängen an Item-Liste mit Attribut
        public bool AddToList(int lAktTyp, int lAktTyp2, string csName, object clAttribut)
        {
            // Attributes can only be switched on for an empty table. Otherwise existing items
            // would have no attribute entry.
            if (m_liAttribut == null)
            {
                if (Count > 0) return false;

                m_liAttribut = new ArrayList();
                if (m_liAttribut == null) return false;

                m_bMitAttribut = true;
            }
            // The attribute is appended first, so its position Count-1 becomes the new item's
            // attribute index.
            m_liAttribut.Add(clAttribut);

            CL_aldenorTypeTableItem clNewItem = new CL_aldenorTypeTableItem(lAktTyp, lAktTyp2, csName);
            clNewItem.m_nIndAttribut = m_liAttribut.Count - 1;
            this.Add(clNewItem);
            return true;
        }

        // Anhängen csID
        public bool AddToList(int lAktTyp, int lAktTyp2, string csAktId, string csName)
        {
            this.Add(new CL_aldenorTypeTableItem(lAktTyp, lAktTyp2, csAktId, csName));
            return true;
        }

        // Anhängen von Item-Liste an Index
        public bool AddToListAt(int nAktIndex, int lAktTyp, int lAktTyp2, string csName)
        {
            // Inserting shifts item positions only. Attribute indexes point into the attribute
            // list and stay valid.
            this.Insert(nAktIndex, new CL_aldenorTypeTableItem(lAktTyp, lAktTyp2, csName));
            return true;
        }

        // Lösche Item aus Liste, entsprechenden Attributeintrag aus Attributliste
        public bool DelItemList(int nIndex)
        {
            // An index at or past Count gives false.
            if (nIndex >= Count) return false;

            // Deleting the last remaining item runs Clear, which also resets the attribute state.
            if (Count == 1)
                Clear();
            else
            {
                // Löschen Attribut
                if (m_bMitAttribut && m_liAttribut != null)
                {
                    int n = this[nIndex].m_nIndAttribut;
                    // When the attribute position equals the last item position, the attribute
                    // entry is kept and no indexes are shifted.
                    if (n != Count - 1)
                    {
                        m_liAttribut.RemoveAt(n);  // Attributeintrag löschen

                        // alle Indizes für Attribut der auf rückliegenden Einträge umsetzen
                        for (int i = 0; i < Count; i++)
                        {
                            // Positions behind the removed attribute move down by one. With
                            // [a,b,c] and b removed, the item that pointed to 2 now points to 1.
                            if (this[i].m_nIndAttribut > n)
                                this[i].m_nIndAttribut--;
                        }
                    }
                }
                // The item is removed only after the attribute indexes are adjusted.
                RemoveAt(nIndex);
            }
            return true;
        }

        // Sortierung für List()<CL_aldenorTypeTableItem>
        public void Sort()
        {
            // Hides List.Sort(). This version orders by name with culture-sensitive CompareTo.
            base.Sort(new CL_aldenorTypeTableItem_Comparer());
        }

        // Sortierung für List()<CL_aldenorTypeTableItem> nach der Id
        public void SortById()
        {
            // Ascending by m_lId. Attribute indexes travel with their items.
            base.Sort(new CL_aldenorTypeTableItem_Comparer_ById());
        }

        // Keinen Eintrag markieren
        public void MarkNothing()
        {
            for (int i = 0; i < Count; i++)
                this[i].m_bSelected = false;
        }

        // Jeweiligen Index innerhalb des Strings csSelction als Selected markieren
        public void MarkSelection(string csSelection)
        {
            // Reads the format written by GetSelection, e.g. "0 3 7". All previous marks are
            // cleared first.
            char[] seperator = { ' ', '\t', '\n' };
            int idx;
            string[] str;

            for (int i = 0; i < Count; i++)
                this[i].m_bSelected = false;

            // csSelection must not be null. An empty string after trimming selects nothing.
            csSelection = csSelection.Trim();
            if (String.IsNullOrEmpty(csSelection)) return;

            str = csSelection.Split(seperator);

            for (int i = 0; i < str.Length; i++)
            {
                // Tokens are list positions. Consecutive separators give empty tokens, which
                // int.Parse rejects. Here the List<T> indexer throws for a position out of range.
                idx = int.Parse(str[i]);
                this[idx].m_bSelected = true;
            }
        }

        // Eintrag mit der ID als Selected markieren
        public void MarkSelection(int lId)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_lId == lId)
                {
                    this[i].m_bSelected = true;
                    return;
                }
            }
        }

        // Suche nach Namen als Selected markieren.
        public void MarkSelectionByName(string csBezeichnung)
        {
            // Case-insensitive match that marks only the first hit.
            int nIndx = GetIndex_iCmp(csBezeichnung);
            if (nIndx < 0) return;

            this[nIndx].m_bSelected = true;
        }

        // Eintrag mit der ID2 als Selected markieren
        public void MarkSelectionId2(int lId)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_lId2 == lId)
                {
                    this[i].m_bSelected = true;
                    return;
                }
            }
        }

        // Alle Einträge markieren
        public void MarkAll()
        {
            for (int i = 0; i < Count; i++)
                this[i].m_bSelected = true;
        }

        // Alle Markierungen auf den Gegenteil ändern
        public void InversSelection()
        {
            for (int i = 0; i < Count; i++)
                this[i].m_bSelected = !this[i].m_bSelected;
        }

        // Löschen Teil der der Selektierung
        private void ClearSelection(int lId)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_lId == lId)
                {
                    this[i].m_bSelected = false;
                    return;
                }
            }
        }

        // Test ob Eintrag gekennzeichnet ist
        public bool NoSelection
        {
            get
            {
                // True on an empty table as well.
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].m_bSelected) return false;
                }
                return true;
            }
        }

        // Falls es einen gekennzeichneten Eintrag gibt, werden die jeweiligen Positions-Indexe in einen String geschrieben
        public string GetSelection()
        {
            // Positions of the selected items separated by spaces, e.g. "0 3 7". Sorting
            // afterwards makes the positions invalid.
            string csSelection = "";
            bool bFlag = true;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_bSelected)
                {
                    csSelection += (bFlag ? "" : " ") + i.ToString();
                    bFlag = false;
                }
            }
            return csSelection;
        }

        // Anzahl der gekennzeichneten Einträge
        public int CountSelected
        {
            get
            {
                // Counts the items marked selected. 0 on an empty table.
                int nCnt = 0;
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].m_bSelected) nCnt++;
                }
                return nCnt;
            }
        }

        // Falls es einen gekennzeichneten Eintrag gibt, wird TRUE zurückgegeben
        public bool Selected(int lAktId)
        {
            // Only the first item with this id decides. An unknown id gives false.
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_lId == lAktId)
                    return this[i].m_bSelected;
            }
            return false;
        }
        public bool Selected(int lAktId, int lAktId2)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_lId == lAktId && this[i].m_lId2 == lAktId2)
                    return this[i].m_bSelected;
            }
            return false;
        }

        // Falls es einen gekennzeichneten Eintrag gibt, wird TRUE zurückgegeben
        public bool Selected_m_csId(string csAktId)
        {
            for (int i = 0; i < Count; i++)
            {
                // CompareTo is culture-sensitive. A null m_csId on an item throws.
                if (this[i].m_csId.CompareTo(csAktId) == 0)
                    return this[i].m_bSelected;
            }
            return false;
        }

        // Falls es einen gekennzeichneten Eintrag gibt, wird TRUE zurückgegeben
        public bool Selected(string csAktBezeichnung)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_csBezeichnung.CompareTo(csAktBezeichnung) == 0)
                    return this[i].m_bSelected;
            }
            return false;
        }

        // Index einer bestimmten Id
        public int GetIndex(int lAktId)
        {
            // -1 means not found. The first match wins.
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_lId == lAktId) return i;
            }
            return -1;
        }

        // Index einer direkt bestimmten Id2
        public int GetIndexId2(int lAktId)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_lId2 == lAktId) return i;
            }
            return -1;
        }

        // Index einer bestimmten Id
        public int GetIndex_csId(string csAktId)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_csId.CompareTo(csAktId) == 0) return i;
            }
            return -1;
        }

        // Index einer bestimmten Id und des textes
        public int GetIndex(int lAktId, string csName)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_lId == lAktId && this[i].m_csBezeichnung.CompareTo(csName) == 0) return i;
            }
            return -1;
        }

        // Index eines bestimmten Namens
        public int GetIndex(string csName)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_csBezeichnung.CompareTo(csName) == 0) return i;
            }
            return -1;
        }

        // Index eines bestimmten Namens (case insensitive)
        public int GetIndex_iCmp(string csName)
        {
            // Both sides are upper-cased with the current culture. csName must not be null.
            string csFname = csName.ToUpper();

            for (int i = 0; i < Count; i++)
            {
                if (csFname.CompareTo(this[i].m_csBezeichnung.ToUpper()) == 0) return i;
            }
            return -1;
        }

        // Index des ersten selektierten Element
        public int IndexFirstSelected
        {
            get
            {
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].m_bSelected)
                        return i;
                }
                return -1;
            }
        }

        // ID des ersten selektierten Element
        public int ID_FirstSelected
        {
            get
            {
                // Returns -1 when nothing is selected, the same as a selected item with id -1.
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].m_bSelected)
                        return this[i].m_lId;
                }
                return -1;
            }
        }

        // Kennzeichnen
        public void MarkFlag(int lId, int nVFlag)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_lId == lId)
                {
                    this[i].m_nFlag = nVFlag;
                    return;
                }
            }
        }

        // Namensänderung
        public void ChangeName(int lId, string csName)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_lId == lId)
                {
                    this[i].m_csBezeichnung = csName;
                    return;
                }
            }
        }

        // Name besorgen
        public string GetName(int lId)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_lId == lId)
                    return this[i].m_csBezeichnung;
            }
            // null signals an unknown id.
            return null;
        }

        // Name besorgen
        public string GetName_csId(string csAktId)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_csId.CompareTo(csAktId) == 0)
                    return this[i].m_csBezeichnung;
            }
            return null;
        }

        // alle selektierten Ids als String (für UPDATE WHERE IN( xx, xx ,xx)
        public string GetSelectSet()
        {
            // Comma-separated ids of the selected items, e.g. "3,7,12". Returns "" when none are
            // selected.
            string csSet = "";
            bool bStart = true;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_bSelected)
                {
                    if (bStart) csSet += this[i].m_lId.ToString();
                    else csSet += "," + this[i].m_lId.ToString();
                    bStart = false;
                }
            }
            return csSet;
        }

        // Liefert den zum CL_tbpIdentTyeItem zugehörigen Attribut-Eintrag. Ohne Attributliste wird null returnt
        public object GetAttribut(int nIndex)
        {
            // Without an attribute list the result is null. Otherwise the item's attribute index
            // must be valid.
            if (m_liAttribut == null) return null;

            int nIndx = this[nIndex].m_nIndAttribut;
            return m_liAttribut[nIndx];
        }

    /*****************************************************************************/
    /*      Serialization                                                          Start */

        public virtual void Serialize(string csFileName)
        {
            // A null or empty file name writes nothing.
            if (csFileName == null || csFileName.Length <= 0) return;

            TextWriter writer = null;
            try
            {
                // An existing file is overwritten.
                writer = new StreamWriter(csFileName);
                // GetType() gives the runtime type, so a derived table is written with its own
                // type.
                XmlSerializer lSerializer = new XmlSerializer(this.GetType());
                lSerializer.Serialize(writer, this);
            }
            catch (Exception e)
            {
                // Errors are passed on to the caller.
                string csFehlertext = e.Message;
                if (e.InnerException != null)
                    csFehlertext += "; " + e.InnerException.Message;
                throw;
            }
            finally { if (writer != null) writer.Close(); }
        }

        /// <summary>
        /// Klasserather Deserialize (Lesen Datei)
        /// </summary>
        /// <param name="csFilename">Dateiname</param>
        public static CL_aldenorTypeTable Deserialize(string csFilename)
        {
            // Every failure gives null.
            if (String.IsNullOrEmpty(csFilename))
                return null;
                
            try
            {
                CL_aldenorTypeTable clCL_aldenorTypeTable;
                // Reads and returns a CL_aldenorTypeTable, not a CL_aldenorTypeTableOld. The
                // file must hold that type's XML.
                XmlSerializer lSerializer = new XmlSerializer(typeof(CL_aldenorTypeTable));
                using (FileStream lFileStream = new FileStream(csFilename, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        clCL_aldenorTypeTable = (CL_aldenorTypeTable)lSerializer.Deserialize(lFileStream);
                        lFileStream.Close();
                        return clCL_aldenorTypeTable;
                    }
                    catch (Exception e)
                    {
                        string csFehlertext = e.Message;
                        if (e.InnerException != null)
                            csFehlertext += "; " + e.InnerException.Message;
                        if (lFileStream != null) lFileStream.Close();
                        return null;
                    }
                }
            }
            catch (Exception e)
            {
                string csFehlertext = e.Message;
                if (e.InnerException != null)
                    csFehlertext += "; " + e.InnerException.Message;
                return null;
            }
        }
    }
    /*      Serialization                                                          Ende */
    /*******************************************************************************/
}
