using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace aldenor.Tools
{
    /**********************************************************************************************
     *  CL_aldenorTyableItem_Comparer : IComparer<CL_aldenorTypeTableItem>
     *      Comparer (IComparer) der Klasse CL_aldenorTyableItem
     ***********************************************************************************************/
    class CL_aldenorTypeTableItem_Comparer : IComparer<CL_aldenorTypeTableItem>
    {
        /// <summary>
        /// Orders by m_csBezeichnung using string.CompareTo, which is culture-sensitive. A null
        /// name on the left side throws.
        /// </summary>
        public int Compare(CL_aldenorTypeTableItem clItem1, CL_aldenorTypeTableItem clItem2)
        { return clItem1.m_csBezeichnung.CompareTo(clItem2.m_csBezeichnung); }
    }
    /**********************************************************************************************
     *  CL_aldenorTyableItem_Comparer_ById : IComparer<CL_aldenorTypeTableItem>
     *      Comparer (IComparer) der Klasse CL_aldenorTyableItem, sortiert auf m_lId
     ***********************************************************************************************/
    class CL_aldenorTypeTableItem_Comparer_ById : IComparer<CL_aldenorTypeTableItem>
    {
        /// <summary>
        /// Orders ascending by m_lId. Explicit comparisons avoid the overflow that subtraction
        /// could cause near int limits.
        /// </summary>
        public int Compare(CL_aldenorTypeTableItem clItem1, CL_aldenorTypeTableItem clItem2)
        {
            if (clItem1.m_lId < clItem2.m_lId) return -1;
            if (clItem1.m_lId > clItem2.m_lId) return 1;
            return 0;
        }
    }
    /**********************************************************************************************
     *  CL_aldenorTyableItem 
     *      Basisinformationen eines Typs, 
     *          m_lId:         Typ ID oder lfd. Eintrag
     *          m_csBezeichnung: Wert
     *          m_bSelected:    Mark Selected
     ***********************************************************************************************/
    public class CL_aldenorTypeTableItem
    {
        // Id als String
        public int m_lId;
        /// <summary>
        /// Second key next to m_lId. Both default to -1, meaning unset. Lookups such as GetIndexId2
        /// and Selected(int,int) use it.
        /// </summary>
        public int m_lId2;
        /// <summary>
        /// Text key, empty by default. The m_csId lookups call CompareTo on it, so it must not be
        /// null.
        /// </summary>
        public string m_csId;
        public string m_csBezeichnung;
        public bool m_bSelected;
        /// <summary>
        /// Free marker value set by MarkFlag. Nothing in these lists reads it.
        /// </summary>
        public int m_nFlag;
        // Index für Attribut-Liste 
        public int m_nIndAttribut;

        // Initialisierung
        public CL_aldenorTypeTableItem()
        {
            // The -1 values mark unset ids. With m_nIndAttribut at -1, the item has no entry in
            // the attribute list.
            m_lId = -1;
            m_lId2 = -1;
            m_csId = "";
            m_csBezeichnung = "";
            m_bSelected = false;
            m_nFlag = 0;
            // Only AddToList with an attribute sets a valid attribute index.
            m_nIndAttribut = -1;
        }

        // Initialisierung normal
        public CL_aldenorTypeTableItem(int lId, int lId2, string csName)
        {
            m_lId = lId;
            m_lId2 = lId2;
            m_csId = "";
            m_csBezeichnung = csName;
            m_bSelected = false;
            m_nFlag = 0;
            m_nIndAttribut = -1;
        }

        // Initialisierung normal m_csId
        public CL_aldenorTypeTableItem(int lId, int lId2, string csId, string csName)
        {
            m_lId = lId;
            m_lId2 = lId2;
            m_csId = csId;
            m_csBezeichnung = csName;
            m_bSelected = false;
            m_nFlag = 0;
            m_nIndAttribut = -1;
        }

        /// <summary>
        /// Field-by-field copy, including the selection state and the attribute index. The index
        /// then refers to the attribute list of whichever table holds the item.
        /// </summary>
        public CL_aldenorTypeTableItem(CL_aldenorTypeTableItem clFromItem)
        {
            m_lId = clFromItem.m_lId;
            m_lId2 = clFromItem.m_lId2;
            m_csId = clFromItem.m_csId;
            m_csBezeichnung = clFromItem.m_csBezeichnung;
            m_bSelected = clFromItem.m_bSelected;
            m_nFlag = clFromItem.m_nFlag;
            m_nIndAttribut = clFromItem.m_nIndAttribut;
        }

        // Für Display-Item der Klasse CL_gtlListBoxEx
        public override string ToString()
        {
            // The list box shows the name, so the display text follows m_csBezeichnung.
            return m_csBezeichnung;
        }
    }

    /**********************************************************************************************
     *  CL_aldenorTyable 
     *      Klasse für Aufnahme eines Typs, mit und ohne Namen
     *      CL_aldenorTyable.m_liItems:    : Liste List<CL_aldenorTyableItem>
     *      CL_aldenorTyable.m_liAttribut  : Option, für jedes CL_aldenorTyableItem
     *                                      ein zugehöriges CL_aldenorTyableItem addierbar
     *      Einzelne Item-Elemente
     *          CL_aldenorTyableItem.m_lId:               Typ ID oder lfd. Eintrag
     *          CL_aldenorTyableItem.m_csBezeichnung:     Wert
     *          CL_aldenorTyableItem.m_bSelected:        Mark Selected
     *          CL_aldenorTyableItem.m_nIndAttribut:     Index für Attribut-Liste
     *      Klasse hat einen eigenen Indexer, kein öffentlicher Zugriff auf .m_liItems !!
     *          CL_aldenorTableItem = CL_aldenorTyable[int nIdx]
     *      Methoden
     *          int         Count    :                   Anzahl Items
     *          void        Clear()                     Löschung der List<>
     *          void        Add(CL_aldenorTyableItem clNewItem): normale Item-Übernahme (auch in der CL-Struktur)
     *          bool        AddToList(int, int, string)
     *                                                     Kernfunktion für Anhängen an Liste
     *          bool        AddToList(int, int, csId, string)                                       
     *          bool        AddToList(int, int, string, object)
     *                                                     wie vor, aber mit Attribut aus object
     *          bool        AddToListAt(int nAktIndex, int lAktTyp, int lAktTyp2, string csName)
     *                                                     Anhängen an bestimmte Indexposition
     *          bool        DelItemList(int nIndex)
     *          void        Sort()                          sort the list
     *          void        MarkNothing()
     *          void        MarkSelection(string csSelection)
     *                                                      sets [Item].m_bSelected=true.
     *                                                      csSelection: Splitt.. ' ' '\t' '\n'
     
     *          void        MarkSelection(int lId)          sets [Item].m_bSelected=true
     *          void        MarkSelectionByName(string csBezeichnung)
     *                                                      sets [Item].m_bSelected=true
     *                                                      gesucht wird   [Item].m_csBezeichnung
     *          void        MarkSelectionId2(int lId)       sets [Item].m_bSelected=true
     *                                                      use: [Item].m_lId2
     *          void        MarkAll()                       sets all [Item].m_bSelected=true
     *          void        InversSelection():              sets all [Item].m_bSelected=!XX
     *          void        ClearSelection(int lId)         ein [Item].m_bSelected=false
     *                                                      use: [Item].m_lId
     *
     *          int     bool NoSelection                   returns [Item].m_bSelected wenn false
     *          int     CountSelected                    [Item].m_bSelected = true
     *          bool    Selected(int lAktId)           return [Item].m_bSelected
     *          bool    Selected(int lAktId, int lAktId2)
     *          bool    Selected_m_csId(string csAktId)   
     *          bool    Selected(string csAktBezeichnung)
     *          int     GetIndex(int lAktId)                           from List<>
     *          int     GetIndexId2(int lAktId)                        from List<>
     *          int     GetIndex_csId(string csAktId)
     *          int     GetIndex(int lAktId,string csName)             from List<>
     *          int     GetIndex(string csName)                        from List<>
     *          int     GetIndex_iCmp(string csName)                   from List<>
     *          int     IndexFirstSelected                             Index first Selected = true
     *          void    MarkFlag(int lId, int nVFlag)
     *          void    ChangeName(int lId,string csName)              list zu impfortierende Typ
     *          string  GetName(int lId)                               return Name gegeben Id
     *          string  GetName_csId(string csAktId)
     *          string  GetSelectSet()
     *          object  GetAttribut(int nIndex)
     *      Serialization
     *          void            Serialize(string csFileName)         CL_aldenorTyable in File schreiben
     *          CL_aldenorTyable    Deserialize(string csFilename)     
     *                                                              CL_aldenorTyable aus File lesen und zurückgeben
     *      
    ***********************************************************************************************/
    public class CL_aldenorTypeTable
    {
        // Für jede Component wird hier der für diese Componente verbindliche Type aufgenommen
        internal bool m_bMitAttribut;
        /// <summary>
        /// Internal and not exposed as a public read/write member. Access goes through the indexer
        /// and the methods; Items hands the list to XmlSerializer only.
        /// </summary>
        internal List<CL_aldenorTypeTableItem> m_liItems = null;
        /// <summary>
        /// Attributes in insertion order. Each item points into this list through m_nIndAttribut,
        /// so the indexes must be kept in step on delete.
        /// </summary>
        internal ArrayList m_liAttribut = null;
        private string m_csSqlCmdLoad = "";

        // Initialisierung
        public CL_aldenorTypeTable()
        {
            m_liItems = new List<CL_aldenorTypeTableItem>();
            m_bMitAttribut = false;
        }

        // Initialisierung, Nur als Marker ob gaf.Attribut angehängt werden soll
        public CL_aldenorTypeTable(bool bMitAttribut)
        {
            m_liItems = new List<CL_aldenorTypeTableItem>();
            m_bMitAttribut = bMitAttribut;

            // The attribute list exists only when requested or when the first attributed item is
            // added.
            if (bMitAttribut) m_liAttribut = new ArrayList();
        }

        // Initialisierung kopieren/vergleichen
        public CL_aldenorTypeTable(CL_aldenorTypeTable clFromTable)
        {
            // Copy of a table. The items and attributes added are the same object references, so
            // changing an item's selection or name is seen by both tables.
            m_liItems = new List<CL_aldenorTypeTableItem>();

            m_bMitAttribut = clFromTable.m_bMitAttribut;
            if (m_bMitAttribut)
            {
                m_liAttribut = new ArrayList();
                // Requires a non-null attribute list in the source whenever its m_bMitAttribut is
                // true.
                for(int i =0; i < clFromTable.m_liAttribut.Count; i++)
                    m_liAttribut.Add(clFromTable.m_liAttribut[i]);
            }
            for(int i=0; i < clFromTable.Count; i++)
                m_liItems.Add(clFromTable[i]);
        }

        // Indexer
        public CL_aldenorTypeTableItem this[int nIdx]
        {
            // An index out of range gives null instead of throwing. Callers that read fields of
            // the result need a valid index.
            get
            {
                if (nIdx < 0 || nIdx >= m_liItems.Count) return null;
                return m_liItems[nIdx];
            }
            set
            {
                // Only existing slots can be replaced. List<T> throws for an index out of range
                // before the null check is reached.
                if (m_liItems[nIdx] != null)
                    m_liItems[nIdx] = value;
                else
                    throw new IndexOutOfRangeException("CL_aldenorTypeTable: Index-Error");
            }
        }

        // Kapselung
        /// <summary>
        /// The items for Serialize/Deserialize: XmlSerializer writes a read-only list and fills it
        /// back on reading.
        /// </summary>
        public List<CL_aldenorTypeTableItem> Items { get { return m_liItems; } }
        public int Count { get { return m_liItems.Count; } }
        /// <summary>
        /// -1 on an empty table, so MaxId + 1 gives 0 as the first free id.
        /// </summary>
        public int MaxId { get { int n = -1; for (int i = 0; i < Count; i++) n = Math.Max(n, this[i].m_lId); return n; } }
        public int MaxId2 { get { int n = -1; for (int i = 0; i < Count; i++) n = Math.Max(n, this[i].m_lId2); return n; } }
        /// <summary>
        /// Setting this does not create or clear the attribute list.
        /// </summary>
        public bool MitAttribut { get { return m_bMitAttribut; } set { m_bMitAttribut = value; } }
        public ArrayList AttributList { get { return m_liAttribut; } set { m_liAttribut = value; } }

        // Löschen
        public void Clear()
        {
            // Also drops the attribute flag. The next attributed add can start a fresh attribute
            // list.
            m_liItems.Clear();
            if (m_liAttribut != null) m_liAttribut.Clear();
            m_bMitAttribut = false;
        }

        // normales Anhängen von Item-Liste
        public void Add(CL_aldenorTypeTableItem clNewItem)
        {
            // Appends as given. No attribute index is assigned and duplicates are not checked.
            m_liItems.Add(clNewItem);
        }

        // Anhängen von Item-Liste
        public bool AddToList(int lAktTyp, int lAktTyp2, string csName)
        {
            // Always returns true. The bool return only keeps the shape of the overloads alike.
            m_liItems.Add(new CL_aldenorTypeTableItem(lAktTyp, lAktTyp2, csName));
            return true;
        }

        // Anhängen an Item-Liste mit Attribut
        public bool AddToList(int lAktTyp, int lAktTyp2, string csName, object clAttribut)
        {
            // Attributes can only be switched on for an empty table. Otherwise existing items
            // would have no attribute entry, and item and attribute positions would not line up.
            if (m_liAttribut == null)
            {
                if (Count > 0) return false;

                m_liAttribut = new ArrayList();
                if (m_liAttribut == null) return false;

            }
            m_bMitAttribut = true;
            // The attribute is appended first, so its position Count-1 becomes the new item's
            // attribute index.
            m_liAttribut.Add(clAttribut);

            CL_aldenorTypeTableItem clNewItem = new CL_aldenorTypeTableItem(lAktTyp, lAktTyp2, csName);
            clNewItem.m_nIndAttribut = m_liAttribut.Count - 1;
            m_liItems.Add(clNewItem);
            return true;
        }

        // Anhängen csID
        public bool AddToList(int lAktTyp, int lAktTyp2, string csAktId, string csName)
        {
            m_liItems.Add(new CL_aldenorTypeTableItem(lAktTyp, lAktTyp2, csAktId, csName));
            return true;
        }

        // Anhängen von Item-Liste an Index
        public bool AddToListAt(int nAktIndex, int lAktTyp, int lAktTyp2, string csName)
        {
            // Insertion shifts later items, but their attribute indexes stay valid because they
            // point into the attribute list, not at item positions. List<T> throws for an index
            // outside 0..Count.
            m_liItems.Insert(nAktIndex, new CL_aldenorTypeTableItem(lAktTyp, lAktTyp2, csName));
            return true;
        }

        /// <summary>
        /// Removes only the item. Its attribute entry stays and the other attribute indexes are not
        /// changed.
        /// </summary>
        public void RemoveAt(int nAktIndex)
        {
            m_liItems.RemoveAt(nAktIndex);
        }

        // Lösche Item aus Liste, entsprechenden Attributeintrag aus Attributliste
        public bool DelItemList(int nIndex)
        {
            // An index at or past Count gives false.
            if (nIndex >= Count) return false;

            // Deleting the last remaining item runs Clear, which also empties the attributes and
            // resets m_bMitAttribut.
            if (Count == 1)
                Clear();
            else
            {
                // Löschen Attribut
                if (m_bMitAttribut && m_liAttribut != null)
                {
                    // n is the attribute position of the item being removed.
                    int n = this[nIndex].m_nIndAttribut;
                    // Compares the attribute position with the last item position. When they are
                    // equal, the attribute entry is kept and no indexes are shifted.
                    if (n != Count - 1)
                    {
                        m_liAttribut.RemoveAt(n);  // Attributeintrag löschen

                        // alle Indizes für Attribut der auf rückliegenden Einträge umsetzen
                        for (int i = 0; i < Count; i++)
                        {
                            // Every attribute position behind the removed one moves down by one.
                            // With attributes [a,b,c] and b removed, the item that pointed to 2
                            // now points to 1.
                            if (this[i].m_nIndAttribut > n)
                                this[i].m_nIndAttribut--;
                        }
                    }
                }
                // The item is removed after the attribute shift, so the loop above still sees the
                // deleted item. Its index is not above n, so it is unchanged.
                m_liItems.RemoveAt(nIndex);
            }
            return true;
        }

        // Sortierung für List()<CL_aldenorTypeTableItem>
        public void Sort()
        {
            // Sorting moves only items. Attribute indexes travel with their items, so attribute
            // lookups stay correct.
            m_liItems.Sort(new CL_aldenorTypeTableItem_Comparer());
        }

        // Sortierung für List()<CL_aldenorTypeTableItem> nach der Id
        public void SortById()
        {
            m_liItems.Sort(new CL_aldenorTypeTableItem_Comparer_ById());
        }

        // Keinen Eintrag markieren
        public void MarkNothing()
        {
            for (int i = 0; i < Count; i++)
                this[i].m_bSelected = false;
        }

        /// <summary>
        /// Testet ob es im List<CL_aldenorTableItem> doppelte Einträge gibt. Sortierung muss vorher stattgefunden haben.
        /// </summary>
        /// <returns>bool: True: bei mindestens einer Uebereinstimmung, False: kein gleichlautender Eintrag</returns>
        public bool ExistDuplicateNames()
        {
            // Only neighbours are compared, so equal names are found only if they sit next to each
            // other. Call Sort first.
            for (int i = 0; i < Count - 1; i++)
            {
                if (this[i].m_csBezeichnung.CompareTo(this[i + 1].m_csBezeichnung) == 0) return true;
            }
            return false;
        }

        // Jeweiligen Index innerhalb des Strings csSelction als Selected markieren
        public void MarkSelection(string csSelection)
        {
            char[] seperator = { ' ', '\t', '\n' };
            int idx;
            string[] str;

            for (int i = 0; i < Count; i++)
                this[i].m_bSelected = false;

            // csSelection must not be null. After trimming, an empty string leaves nothing
            // selected.
            csSelection = csSelection.Trim();
            if (String.IsNullOrEmpty(csSelection)) return;

            // Consecutive separators give empty tokens, which int.Parse rejects. Tokens must be
            // separated by single spaces, tabs or newlines.
            str = csSelection.Split(seperator);

            for (int i = 0; i < str.Length; i++)
            {
                // Each token is a list position, not an id. A position out of range gives a null
                // item from the indexer.
                idx = int.Parse(str[i]);
                this[idx].m_bSelected = true;
            }
        }

        // Eintrag mit der ID als Selected markieren
        public void MarkSelection(int lId)
        {
            // Only the first item with this id is marked.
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
            // The name match ignores case and marks only the first hit. An unknown name changes
            // nothing.
            int nIndx = GetIndex_iCmp(csBezeichnung);
            if (nIndx < 0) return;

            this[nIndx].m_bSelected = true;
        }

        // Eintrag mit der ID2 als Selected markieren
        public void MarkSelectionId2(int lId)
        {
            // Only the first item with this m_lId2 is marked.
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
            // Only the first matching item is unmarked.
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
            // Positions of the selected items separated by spaces, e.g. "0 3 7"; "" when nothing
            // is selected. The result depends on the current order, so sorting afterwards makes it
            // invalid.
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
            // Only the first item with this id decides. An unknown id gives false, the same as an
            // unselected one.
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
                // Both ids must match on the same item.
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
                // Exact, case-sensitive match on the name. Only the first match decides.
                if (this[i].m_csBezeichnung.CompareTo(csAktBezeichnung) == 0)
                    return this[i].m_bSelected;
            }
            return false;
        }

        // Falls es einen gekennzeichneten Eintrag gibt, wird TRUE zurückgegeben
        public bool Selected_Id2(string csAktBezeichnung, int nID2)
        {
            for (int i = 0; i < Count; i++)
            {
                // Name and m_lId2 must both match on the same item.
                if (this[i].m_csBezeichnung.CompareTo(csAktBezeichnung) == 0 &&
                    this[i].m_lId2 == nID2)
                    return this[i].m_bSelected;
            }
            return false;
        }

        // Index einer bestimmten Id
        public int GetIndex(int lAktId)
        {
            for (int i = 0; i < Count; i++)
            {
                // -1 means not found. The first match wins when ids are duplicated.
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
                // -1 means not found. Items keep "" as m_csId unless one was given.
                if (this[i].m_csId.CompareTo(csAktId) == 0) return i;
            }
            return -1;
        }

        // Index einer bestimmten Id und des textes
        public int GetIndex(int lAktId, string csName)
        {
            for (int i = 0; i < Count; i++)
            {
                // Both the id and the exact name must match.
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
                // -1 means nothing is selected.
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
                // Returns -1 when nothing is selected. This cannot be told apart from a selected
                // item whose id is -1.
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
            // Only the first item with this id gets the flag.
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
            // Only the first item with this id is renamed. Duplicate checks on names are not
            // repeated.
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
            // null, not "", signals an unknown id.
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
            // Comma-separated ids of the selected items in list order, e.g. "3,7,12". Returns ""
            // when nothing is selected, which is not a valid IN list.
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
            // Without an attribute list the result is null. With one, nIndex must be a valid item
            // position and the item must carry a valid attribute index, or the ArrayList access
            // throws.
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
                // XmlSerializer writes only public read/write members, public fields and
                // read-only lists: the items through Items, the attributes through AttributList.
                XmlSerializer lSerializer = new XmlSerializer(GetType());
                lSerializer.Serialize(writer, this);
            }
            catch (Exception e)
            {
                // The error text is collected locally and the exception is passed on to the
                // caller.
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
            // Every failure, including an empty name, a missing file or bad XML, gives null.
            // Callers must check for it.
            if (String.IsNullOrEmpty(csFilename))
                return null;
                
            try
            {
                CL_aldenorTypeTable clCL_aldenorTypeTable;
                // Requires the public parameterless constructor. Members the serializer does not
                // handle keep their constructor values.
                XmlSerializer lSerializer = new XmlSerializer(typeof(CL_aldenorTypeTable));
                using (FileStream lFileStream = new FileStream(csFilename, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        // The cast matches the type the serializer was built for.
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
