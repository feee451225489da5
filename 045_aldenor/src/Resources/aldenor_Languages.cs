using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using aldenor.Resources;

namespace aldenor.Resources
{
	/*************************************************************************
	 * 
	 * INTERN: 
	 * 
	 *************************************************************************/
	/// <summary>
	/// Interne Klasse
	/// </summary>
	internal class CL_LanguageTyp
	{
		internal eML_Language m_eLanguage;
		internal string m_csBezeichnung;
		internal string m_csInternational;

		internal CL_LanguageTyp()
		{
		}

		internal CL_LanguageTyp(eML_Language eLanguage, string csText, string csText2)
		{
			m_eLanguage = eLanguage;
			m_csBezeichnung = csText;
			m_csInternational = csText2;
		}

		public override string ToString()
		{
			return m_csBezeichnung;
		}

		public string InternationalText()
		{
			return m_csInternational;
		}//InternationalText()
	}

	public class CL_aldenorLanguages
	{
		internal static List<CL_LanguageTyp> m_Languages = new List<CL_LanguageTyp>();

		/// <summary>
		/// Konstruktor
		/// </summary>
		public CL_aldenorLanguages()
		{
			// The list is static and shared by all instances, so Init runs only while it is empty.
			// Calling Init directly a second time appends a duplicate of every language.
			if (m_Languages.Count == 0)
				Init();
		}

		public static void Init()
		{
			// DE wird immer gebraucht, wir nehmen es also zur Sicherheit mit auf
			m_Languages.Add(new CL_LanguageTyp(eML_Language.DE, "Deutsch", "DE Deutsch"));

			m_Languages.Add(new CL_LanguageTyp(eML_Language.EN, "Englisch", "EN English"));
			m_Languages.Add(new CL_LanguageTyp(eML_Language.FR, "Französisch", "FR Francaise"));
			m_Languages.Add(new CL_LanguageTyp(eML_Language.ES, "Spanisch", "ES Español"));
			m_Languages.Add(new CL_LanguageTyp(eML_Language.IT, "Italienisch", "IT Italian"));
			m_Languages.Add(new CL_LanguageTyp(eML_Language.PL, "Polnisch", "PL Polnisch"));
			m_Languages.Add(new CL_LanguageTyp(eML_Language.CZ, "Tschechisch", "CZ Tschechisch"));
			m_Languages.Add(new CL_LanguageTyp(eML_Language.RU, "Russisch", "RU Russisch"));
		}//Init()

		/// <summary>
		/// Name aus eLsnguage herausfinden
		/// </summary>
		/// <param name="eLanguage">Welche Sprache</param>
		/// <returns>Name der Sprache</returns>
		public static string Language(eML_Language eLanguage)
		{
			if (m_Languages.Count == 0)
				Init();

			if (eLanguage == eML_Language.Default)
				return "Default";
			for (int c = 0; c < m_Languages.Count; c++)
			{
				if (m_Languages[c].m_eLanguage == eLanguage)
					return m_Languages[c].m_csBezeichnung;
			}

			return "Unknown";
		}

		/// <summary>
		/// Name aus eLsnguage herausfinden
		/// </summary>
		/// <param name="eLanguage">Welche Sprache</param>
		/// <returns>Name der Sprache</returns>
		public static string LanguageInt(eML_Language eLanguage)
		{
			if (m_Languages.Count == 0)
				Init();

			if (eLanguage == eML_Language.Default)
				return "Default";
			for (int c = 0; c < m_Languages.Count; c++)
			{
				if (m_Languages[c].m_eLanguage == eLanguage)
					return m_Languages[c].m_csInternational;
			}

			// Languages that are not in the table fall back to the enum name, while Language()
			// returns "Unknown" for them.
			return eLanguage.ToString();
		}//LanguageInt(..)

		/// <summary>
		/// Eintrag aus eML_Language holen aus dem Namen/Kennung
		/// </summary>
		/// <param name="csLanguageID">Namen/Kennung</param>
		/// <returns>Eintrag aus eML_Language</returns>
		public static eML_Language LanguageFromShortID(string csLanguageID)
		{
			if (m_Languages.Count == 0)
				Init();

			// A null argument throws here, because Equals is called on it.
			if (csLanguageID.Equals("Default"))
				return eML_Language.Default;
			for (int c = 0; c < m_Languages.Count; c++)
			{
				// Matches by prefix of the international text, so "E" finds EN before ES and an
				// empty string matches DE. The first hit in list order wins.
				if (m_Languages[c].m_csInternational.StartsWith(csLanguageID))
					return m_Languages[c].m_eLanguage;
			}

			// NONE tells an unknown identifier apart from Default, which only the literal
			// "Default" produces.
			return eML_Language.NONE;
		}//LanguageFromShorltID(..)

		/// <summary>
		/// füllt die ComboBox mit allen vorhandenen Sprachen
		/// </summary>
		/// <param name="CB_Language">ComboBox, die gefüllt werden soll</param>
		/// <param name="eAktLanguage">soll auch die aktuelle Sprache eingestellt werden?</param>
		public static void Fill_CB_Language(ComboBox CB_Language, eML_Language eAktLanguage)
		{
			if (m_Languages.Count == 0)
				Init();

			// für jede vorhandene Sprache
			for (int b = 0; b < m_Languages.Count; b++)
			{
				// CB-Eintrag hinzufügen
				CB_Language.Items.Add(m_Languages[b].m_csInternational);
			}
			// Setting Text selects the matching item only when LanguageInt returns one of the
			// entries just added. "Default" or an enum name is shown as free text.
			CB_Language.Text = LanguageInt(eAktLanguage);
		}//Fill_CB_Language(..)

		/// <summary>
		/// Erstellung einer Checklistbox aus den vorhandenen Sprachinformationen
		/// für die Belegung der Sprachen
		/// </summary>
		/// <param name="ChkLB_Language">die Liste, die gefüllt werden soll</param>
		public static void Fill_ChkLB_Language(CheckedListBox ChkLB_Language)
		{
			if (m_Languages.Count == 0)
				Init();

			// Starts at 1 so the first entry, DE, is left out of the check list. This relies on
			// Init adding DE first.
			for (int b = 1; b < m_Languages.Count; b++)
			{
				ChkLB_Language.Items.Add(m_Languages[b].m_csInternational, true);
			}
		}//Fill_ChkLB_Language(..)

		/// <summary>
		/// Ergänzung der Tabelle um die vorhandenen Sprachen
		/// </summary>
		/// <param name="DGV_Language">DataGridView, die gefüllt werden soll</param>
		public static void Add_DGV_Columns_Language(DataGridView DGV_Language)
		{
			if (m_Languages.Count == 0)
				Init();

			// für jede vorhandene Sprache
			for (int b = 0; b < m_Languages.Count; b++)
			{
				DGV_Language.Columns.Add(m_Languages[b].m_eLanguage.ToString(), m_Languages[b].m_csInternational);
				// Column index b + 1 assumes the grid already holds exactly one column before this
				// call, so language b lands at index b + 1. With no prior column this indexes past
				// the end; with more, the Tag goes onto the wrong column.
				DGV_Language.Columns[b + 1].Tag = m_Languages[b].m_eLanguage;
			}
			// Starting at 2 leaves the pre-existing column and the first language column (DE)
			// sortable. For example, with one prior column and eight languages, columns 2 to 8
			// become not sortable.
			for (int c = 2; c < DGV_Language.Columns.Count; c++)
				DGV_Language.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
		} // Add_DGV_Language(..)

		/// <summary>
		/// ist zu übergebene ComboBox mit dem selektierten Language Value belegt?; 
		/// Returns die aktuell eingestellte Sprache;
		/// </summary>
		/// <returns>aktuelle Sprache</returns>
		public static eML_Language Get_CB_Language(ComboBox CB_Language)
		{
			if (m_Languages.Count == 0)
				Init();
			// welche Language ist ausgewählt
			string csNewLanguage;
			csNewLanguage = CB_Language.Text;

			// für jede vorhandene Sprache
			for (int c = 0; c < m_Languages.Count; c++)
			{
				// The exact, case-sensitive international text is compared. Anything else,
				// including "Default", falls through to DE.
				if (csNewLanguage.Equals(m_Languages[c].m_csInternational))
					return m_Languages[c].m_eLanguage;
			}
			// Default!
			return eML_Language.DE;
		}//Get_CB_Language(..)

		/// <summary>
		/// Representation of eML_Language to Textrepresentation according to Language
		/// </summary>
		/// <param name="eLanguage">eML_Language to represent</param>
		/// <returns>Textrepresentation according to Language</returns>
		public static string Cb_Representation(eML_Language eLanguage)
		{
			return LanguageInt(eLanguage);
		}//Cb_Representation

	}//end public class CL_aldenor_Languages

	/// <summary>
	/// Cl_aldenorML_TextItem: Eintrag mit Sprache und Infotext
	/// </summary>
	public class CL_aldenorML_TextItem
	{
		internal eML_Language m_eLanguage;
		internal string m_csText;

		/// <summary>
		/// Standardkonstruktor; ohne Daten; mit DE* Strings
		/// </summary>
		public CL_aldenorML_TextItem()
		{
			m_eLanguage = eML_Language.DE;
			m_csText = "*NN*";
		}

		/// <summary>
		/// Konstruktor mit Text; DE als Sprache
		/// </summary>
		/// <param name="csText">der Text, der dem Objekt aus Tabelle CL_TextInfo_TYP zugerechnet werden soll</param>
		public CL_aldenorML_TextItem(string csText)
		{
			m_eLanguage = eML_Language.DE;
			m_csText = csText;
		}

		/// <summary>
		/// Konstruktor mit eingabe beider Parameter
		/// </summary>
		/// <param name="eLanguage">die Sprache des Textes</param>
		/// <param name="csText">der Text, der dem Objekt aus Tabelle CL_TextInfo_TYP zugerechnet werden soll</param>
		public CL_aldenorML_TextItem(eML_Language eLanguage, string csText)
		{
			m_eLanguage = eLanguage;
			m_csText = csText;
		}

		/// <summary>
		/// Ermitteln der Sprachewelt des Element-Objektes
		/// </summary>
		public eML_Language Language
		{
			set
			{
				m_eLanguage = value;
			}
			get
			{
				return m_eLanguage;
			}
		}

		/// <summary>
		/// Ermitteln der Text des Element-Objektes
		/// </summary>
		public string Text
		{
			set
			{
				m_csText = value;
			}
			get
			{
				return m_csText;
			}
		}

		public override string ToString()
		{
			return m_csText;
		}

	}//end public class CL_aldenorML_TextItem

	/// <summary>
	/// CL_aldenorML_TextGroup_XML: gleiche Id
	/// besteht aus CL_aldenorML_TextItem's mit gleicher Id, die verschiedene Sprachen repräsentieren
	/// </summary>
	public class CL_aldenorML_TextGroup_XML
	{
		internal int m_nID;
		internal string m_csName;
		internal List<CL_aldenorML_TextItem> m_clItems;

		/// <summary>
		/// Standard-Konstruktor
		/// </summary>
		public CL_aldenorML_TextGroup_XML()
		{
			m_nID = -1;
			m_csName = string.Empty;
			m_clItems = new List<CL_aldenorML_TextItem>();
		}

		/// <summary>
		/// Ermitteln des Id-Wertes
		/// </summary>
		public int ID
		{
			get
			{
				return m_nID;
			}
			set
			{
				m_nID = value;
			}
		}

		/// <summary>
		/// Ermitteln des Name-Wertes
		/// </summary>
		public string Name
		{
			get
			{
				return m_csName;
			}
			set
			{
				m_csName = value;
			}
		}

		/// <summary>
		/// Ermitteln der Liste von CL_aldenorML_TextItem's
		/// </summary>
		public List<CL_aldenorML_TextItem> Items
		{
			get
			{
				return m_clItems;
			}
			set
			{
				m_clItems = value;
			}
		}
	}//end class CL_aldenorML_TextGroup_XML

	/// <summary>
	/// CL_aldenorMLResources_XML: Liste von Gruppen mit gleicher ID
	/// sortiert und serialisierbar
	/// </summary>
	public class CL_aldenorMLResources_XML
	{
		internal List<CL_aldenorML_TextGroup_XML> m_clItems;

		/// <summary>
		/// Standard-Konstruktor
		/// </summary>
		public CL_aldenorMLResources_XML()
		{
			m_clItems = new List<CL_aldenorML_TextGroup_XML>();
		}

		/// <summary>
		/// Ermitteln der Liste von Textinformationen
		/// </summary>
		public List<CL_aldenorML_TextGroup_XML> Items
		{
			get
			{
				return m_clItems;
			}
			set
			{
				m_clItems = value;
			}
		}

		/// <summary>
		/// holt CL_aldenorML_TextGroup_XML mit angegebener Id
		/// </summary>
		/// <param name="nId">Id, nach der gesucht wird</param>
		/// <returns></returns>
		internal CL_aldenorML_TextGroup_XML GetGroup(int nId)
		{
			for (int c = 0; c < m_clItems.Count; c++)
			{
				if (m_clItems[c].m_nID == nId)
					return m_clItems[c];
			}
			return null;
		}//GetGroup(..)
	}//end class CL_aldenorMLResources_XML

	/// <summary>
	/// Cl_aldenorML_TextGroup: CL_aldenorML_TextGroup_XML üblicherweise mit SortedList anstatt List
	/// </summary>
	public class CL_aldenorML_TextGroup
	{
		internal int m_nID;
		internal string m_csName;
		internal SortedList<eML_Language, CL_aldenorML_TextItem> m_clItems;

		#region Konstruktoren

		/// <summary>
		/// Standard-Konstruktor
		/// </summary>
		public CL_aldenorML_TextGroup()
		{
			m_nID = -1;
			m_csName = string.Empty;
			m_clItems = new SortedList<eML_Language,CL_aldenorML_TextItem>();
		}

		/// <summary>
		/// Konstruktor aus aldenor_XML-Objekt
		/// </summary>
		/// <param name="clXML_Group"></param>
		public CL_aldenorML_TextGroup(CL_aldenorML_TextGroup_XML clXML_Group)
		{
			m_nID = clXML_Group.m_nID;
			m_csName = clXML_Group.m_csName;
			m_clItems = new SortedList<eML_Language, CL_aldenorML_TextItem>();

			// SortedList.Add throws on a duplicate language, so an XML group holding the same
			// language twice cannot be loaded.
			for (int c = 0; c < clXML_Group.m_clItems.Count; c++)
				m_clItems.Add(clXML_Group.m_clItems[c].m_eLanguage, clXML_Group.m_clItems[c]);
		}

		#endregion

		#region public-Properties

		/// <summary>
		/// Ermitteln des Id-Wertes
		/// </summary>
		public int ID
		{
			get
			{
				return m_nID;
			}
			set
			{
				m_nID = value;
			}
		}

		/// <summary>
		/// Ermitteln des Name-Wertes
		/// </summary>
		public string Name
		{
			get
			{
				return m_csName;
			}
			set
			{
				m_csName = value;
			}
		}

		/// <summary>
		/// Ermitteln der Liste von CL_aldenorML_TextItem's
		/// </summary>
        [XmlIgnore]
		public SortedList<eML_Language, CL_aldenorML_TextItem> Items
		{
			get
			{
				return m_clItems;
			}
			set
			{
				m_clItems = value;
			}
		}

		/// <summary>
		/// Konvertierung in aldenor_XML-Objekt
		/// </summary>
        public CL_aldenorML_TextGroup_XML XML_GroupListe
		{
			get
			{
				CL_aldenorML_TextGroup_XML clXML_Group = new CL_aldenorML_TextGroup_XML();
				// Items are added in SortedList order, so the XML list always comes out ordered by
				// language enum value.
				foreach (CL_aldenorML_TextItem clTxt in m_clItems.Values)
					clXML_Group.m_clItems.Add(clTxt);

				clXML_Group.m_nID = m_nID;
				clXML_Group.m_csName = m_csName;
				return clXML_Group;
			}
			set
			{
				CL_aldenorML_TextGroup_XML clXML_Group = value;
				// The list is cleared before refilling, so the setter replaces the old content
				// instead of merging into it.
				m_clItems.Clear();

				m_nID = clXML_Group.m_nID;
				m_csName = clXML_Group.m_csName;

				foreach (CL_aldenorML_TextItem clTxt in clXML_Group.m_clItems)
					Items.Add(clTxt.m_eLanguage, clTxt);
			}
		}

		#endregion

		#region methods

		/// <summary>
		/// Suche Eintrag mit gewünschter Sprache
		/// </summary>
		/// <param name="eAktLanguage">die gewünschte Sprache</param>
		/// <returns>wenn vorhanden, ansonsten null</returns>
		public CL_aldenorML_TextItem Item(eML_Language eAktLanguage)
		{
			CL_aldenorML_TextItem clTxt = null;
			
			// A missing language falls back to DE. Callers tell the two cases apart by comparing
			// the returned item's language with the one they asked for.
			if (!m_clItems.ContainsKey(eAktLanguage))
			{
				if (m_clItems.ContainsKey(eML_Language.DE))
					clTxt = m_clItems[eML_Language.DE];
			}
			else
				clTxt = m_clItems[eAktLanguage];
			
			return clTxt;
		}//Item(..)

		/// <summary>
		/// testet, ob Eintrag für gewünschte Sprache vorhanden ist
		/// </summary>
		/// <param name="eAktLanguage">die gewünschte Sprache</param>
		/// <returns>true, wenn vorhanden</returns>
		public bool Exist(eML_Language eAktLanguage)
		{
			return m_clItems.ContainsKey(eAktLanguage);
		}//Exist(

		/// <summary>
		/// ermittelt den Text für gewünschte Sprache
		/// </summary>
		/// <param name="eAktLanguage">die gewünschte Sprache</param>
		/// <returns>der Text</returns>
		public string GetText(eML_Language eAktLanguage)
		{
			// "*NN*" is returned only when neither the requested language nor DE exists.
			string csTxt = "*NN*";

			CL_aldenorML_TextItem clTxt = Item(eAktLanguage);
			if (clTxt != null)
				csTxt = clTxt.m_csText;

			return csTxt;
		}//GetText(..)

		#endregion
	}//end public class CL_aldenorML_TextGroup

	/// <summary>
	/// CL_aldenorMLResources: Haupt-Klasse: über diese Klasse erfolgt der Zugriff
	/// </summary>
	public class CL_aldenorMLResources
	{
		internal SortedList<string, CL_aldenorML_TextGroup> m_clResContainer;
		internal eML_Language m_eAktLanguage;
		internal int m_nMaxUsedID;
		internal string m_csFilename;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public CL_aldenorMLResources()
		{
			m_clResContainer = new SortedList<string, CL_aldenorML_TextGroup>();
			m_eAktLanguage = eML_Language.DE;
			m_nMaxUsedID = 0;
			m_csFilename = string.Empty;
		}

		/// <summary>
		/// Clone-Methode; copy-Methode
		/// </summary>
		/// <returns>Kopie dieses Elements</returns>
		public CL_aldenorMLResources Clone()
		{
			CL_aldenorMLResources clCopy = new CL_aldenorMLResources();

			clCopy.m_clResContainer = new SortedList<string, CL_aldenorML_TextGroup>();
			// The copy resets the language to DE and the ID counter to 0, then rebuilds through
			// Add. Groups therefore get fresh consecutive IDs in name order, and the original IDs
			// are not kept.
			clCopy.m_eAktLanguage = eML_Language.DE;
			clCopy.m_nMaxUsedID = 0;
			clCopy.m_csFilename = m_csFilename;

			foreach (CL_aldenorML_TextGroup clTextGroup in m_clResContainer.Values)
			{
				foreach (CL_aldenorML_TextItem clTextItem in clTextGroup.m_clItems.Values)
				{
                    // Add creates each group's DE entry from the first item seen. Because items
                    // iterate in language order, DE comes first when present, so the fallback text
                    // is correct.
                    clCopy.Add(clTextGroup.m_csName, clTextItem.m_eLanguage, clTextItem.m_csText);
				}
			}
			return clCopy;
		}//Clone-Methode

		/// <summary>
		/// Ermitteln der aktuell eingestellten Sprache
		/// </summary>
		public eML_Language AktLanguage
		{
			set
			{
				m_eAktLanguage = value;
			}
			get
			{
				return m_eAktLanguage;
			}
		}

		/// <summary>
		/// Ermitteln der höchsten vorhandenen ID
		/// </summary>
		public int MaxUsedID
		{
			set
			{
				m_nMaxUsedID = value;
			}
			get
			{
				return m_nMaxUsedID;
			}
		}

        /// <summary>
        /// Ermitteln einer neuen, freien ID und Erhöhen im Objekt
        /// </summary>
		public int NewID
		{
			get
			{
				// A getter with a side effect: every evaluation, including one in a debugger
				// watch, raises MaxUsedID by one.
				m_nMaxUsedID++;
				return m_nMaxUsedID;
			}
		}

		/// <summary>
		/// FileName
		/// </summary>
        [XmlIgnore]
		public string FileName
		{
			set
			{
				m_csFilename = value;
			}
			get
			{
				return m_csFilename;
			}
		}

		/// <summary>
		/// Zugriff auf die interne SortedList, die alle Stringgruppen beinhaltet
		/// im serialisierbaren Format (SortedList)
		/// </summary>
        [XmlIgnore]
		public SortedList<string, CL_aldenorML_TextGroup> TextResources
		{
			set
			{
				m_clResContainer = value;
			}
			get
			{
				return m_clResContainer;
			}
		}

		/// <summary>
		/// Zugriff auf die interne SortedList, die alle Stringgruppen beinhaltet
		/// im serialisierbaren Format (List)
		/// </summary>
        public CL_aldenorMLResources_XML XML_ContainerListe
		{
			// This property is what XmlSerializer writes and reads. The SortedList-based
			// properties are marked XmlIgnore, because the serializer cannot handle dictionaries.
			get
			{
				CL_aldenorMLResources_XML clConXML = new CL_aldenorMLResources_XML();
				foreach (CL_aldenorML_TextGroup clGroup in m_clResContainer.Values)
					clConXML.m_clItems.Add(clGroup.XML_GroupListe);
				return clConXML;
			}
			set
			{
				CL_aldenorMLResources_XML clConXML = value;
				m_clResContainer.Clear();

				// SortedList.Add throws when two XML groups share a name, so group names must be
				// unique in the file.
				foreach (CL_aldenorML_TextGroup_XML clGroupXML in clConXML.m_clItems)
					m_clResContainer.Add(clGroupXML.m_csName, new CL_aldenorML_TextGroup(clGroupXML));
			}
		}

		/// <summary>
		/// gewünschtes Textitem holen
		/// </summary>
		/// <param name="csName">welche TextGroup soll untersucht werden</param>
		/// <param name="eAktLanguage">welche Sprache der Übersetzung soll herausgesucht werden</param>
		/// <returns>der gesuchte Eintrag, wenn vorhanden, ansonsten null; wenn nicht vorhanden wird jedoch default-Sprache verwendet; null wenn auch die default-Sprache nicht verfügbar</returns>
		public CL_aldenorML_TextItem Item(string csName, eML_Language eAktLanguage)
		{
			CL_aldenorML_TextItem clTxt = null;

			if (string.IsNullOrEmpty(csName))
				return clTxt;

			try
			{
				// An empty string is rejected above; ContainsKey would throw on null.
				if (!m_clResContainer.ContainsKey(csName))
					return null;

				CL_aldenorML_TextGroup clGroup = m_clResContainer[csName];
				if (clGroup != null)
					clTxt = clGroup.Item(eAktLanguage);
			}
			catch
			{
				clTxt = null;
			}
			return clTxt;
		}//Item(..)

		/// <summary>
		/// gewünschtes Textitem holen
		/// </summary>
		/// <param name="csName">welche TextGroup soll untersucht werden</param>
		/// <returns>der gesuchte Eintrag, wenn vorhanden, ansonsten null; verwendet aktuell eingestellte Sprache. Wenn diese nicht verfügbar wird default-Sprache verwendet; null wenn auch die default-Sprache nicht verfügbar</returns>
		public CL_aldenorML_TextItem Item(string csName)
		{
			return Item(csName, m_eAktLanguage);
		}//Item(..)

		/// <summary>
		/// holt Textstring
		/// </summary>
		/// <param name="csName">welche TextGroup soll untersucht werden</param>
		/// <returns>int Textstring</returns>
		public string Text(string csName)
		{
			CL_aldenorML_TextItem clTxt = Item(csName, m_eAktLanguage);
			if (clTxt == null)
				return null;
			else
				return clTxt.m_csText;
		}//Text(..)

		/// <summary>
		/// holt Textstring
		/// </summary>
		/// <param name="csName">welche TextGroup soll untersucht werden</param>
		/// <returns>int Textstring</returns>
		public string Text(string csName, eML_Language eAktLanguage)
		{
			CL_aldenorML_TextItem clTxt = Item(csName, eAktLanguage);
			if (clTxt == null)
            {
                // Item() already falls back to DE, so this second lookup only repeats a lookup
                // that has already failed.
                clTxt = Item(csName, eML_Language.DE);
                if (clTxt == null)
                    return null;
            }
			return clTxt.m_csText;
		}//Text(..)

		/// <summary>
		/// liefert gewünschte TextGroup
		/// </summary>
		/// <param name="csName">welche TextGroup soll untersucht werden</param>
		/// <returns>gefundene TextGroup oder null</returns>
		public CL_aldenorML_TextGroup TextGroup(string csName)
		{
			// SortedList throws on a null key, so null is caught first. An empty name is an
			// ordinary key here, unlike in Item and Exist.
			if (csName == null)
				return null;
			if (!m_clResContainer.ContainsKey(csName))
				return null;

			return m_clResContainer[csName];
		}//TextGroup(..)

		/// <summary>
		/// gewünschtes Textitem testen
		/// </summary>
		/// <param name="csName">welche TextGroup soll untersucht werden</param>
		/// <param name="eAktLanguage">welche Sprache der Übersetzung soll herausgesucht werden</param>
		/// <returns>true, wenn verfügbar</returns>
		public bool Exist(string csName, eML_Language eAktLanguage)
		{
			bool wResult = false;

			if (string.IsNullOrEmpty(csName))
				return wResult;

			try
			{
				if (!m_clResContainer.ContainsKey(csName))
					return wResult;

				CL_aldenorML_TextGroup clGroup = m_clResContainer[csName];
				if (clGroup != null)
					wResult = clGroup.Exist(eAktLanguage);
			}
			catch
			{}
			return wResult;
		}//Exist(,)

		/// <summary>
		/// gewünschtes Textitem testen
		/// </summary>
		/// <param name="csName">welche TextGroup soll untersucht werden</param>
		/// <returns>true, wenn verfügbar</returns>
		public bool Exist(string csName)
		{
			bool wResult = false;
            // null die Rückmeldung; also kann diese immer ausgewertet werden

			if (string.IsNullOrEmpty(csName))
				return wResult;

			try
			{
				if (m_clResContainer.ContainsKey(csName))
					return true;
			}
			catch
			{}
			return wResult;
		}//Exist(..)

		/// <summary>
		/// ändert einzigen Namen
		/// </summary>
		/// <param name="csOldName">alter Name</param>
		/// <param name="csNewName">neuer Name</param>
		public CL_aldenorML_TextGroup ChangeName(string csOldName, string csNewName)
		{
			CL_aldenorML_TextGroup clResult;

			if (string.IsNullOrEmpty(csOldName) || string.IsNullOrEmpty(csNewName))
				clResult = null;
			else
			{
				try
				{
					// The new name is checked first, so renaming onto an existing name leaves both
					// groups unchanged and returns null.
					if (m_clResContainer.ContainsKey(csNewName))
					{
						clResult = null;
					}
					else if (!m_clResContainer.ContainsKey(csOldName))
					{
						clResult = null;
					}
					else
					{
						CL_aldenorML_TextGroup clGroup = m_clResContainer[csOldName];

						if (clGroup == null)
							clResult = null;
						else
						{
							// The SortedList key and the group's own name are kept equal. The
							// entry is removed and re-added under the new key, since a key cannot
							// be changed in place.
							m_clResContainer.Remove(csOldName);
							clGroup.m_csName = csNewName;
							m_clResContainer.Add(csNewName, clGroup);

							clResult = clGroup;
						}
					}
				}
				catch
				{
					clResult = null;
				}
			}
			return clResult;
		}//ChangeName(,)

		/// <summary>
		/// fügt Textgruppe mit Sprachinfo hinzu
		/// </summary>
		/// <param name="csName">Name der Textgruppe</param>
		/// <param name="eAktLanguage">die Sprache des Textes</param>
		/// <param name="csText">der Text, der hinzugefügt werden soll</param>
		/// <returns>Group-Name; wann immer der Text auf die eine bzw. andere Art noch verfügbar ist</returns>
		public string Add(string csName, eML_Language eAktLanguage, string csText)
		{
			CL_aldenorML_TextItem clTxt = null;

			CL_aldenorML_TextGroup clGroup = TextGroup(csName);
			// gibts die Gruppe noch nicht
			if (clGroup == null)
			{
				clGroup = new CL_aldenorML_TextGroup();
				// NewID increments the counter on every read, so each new group consumes one ID.
				clGroup.m_nID = NewID;
				// A null or empty name gets a generated name from the new ID, for example ID 7
				// gives "String_7". The caller must use the returned name to find the group again.
				clGroup.m_csName = string.IsNullOrEmpty(csName) ? string.Format("String_{0}", clGroup.m_nID) : csName;
				m_clResContainer.Add(clGroup.m_csName, clGroup);

				// dann default-Sprache mit eintragen
				clTxt = new CL_aldenorML_TextItem(eML_Language.DE, csText);
				// A new group always receives a DE entry first. When eAktLanguage is DE, the step
				// below finds this entry and just sets its text again.
				clGroup.m_clItems.Add(eML_Language.DE, clTxt);
			}
			// jetzt gibt es die Gruppe; jetzt nur neuen String hinzufügen oder vorhandenen verändern

			// wenn Item noch nicht da ist
			clTxt = clGroup.Item(eAktLanguage);
			// Item() may return the DE fallback. A language mismatch therefore means the requested
			// language is still missing and has to be added, rather than overwriting the DE text.
			if ((clTxt == null) || (clTxt.m_eLanguage != eAktLanguage))
			{
				clTxt = new CL_aldenorML_TextItem(eAktLanguage, csText);
				clGroup.m_clItems.Add(eAktLanguage, clTxt);
			}
			else
				clTxt.m_csText = csText; // wenn es schon da ist

			return clGroup.m_csName;
		}//Add(..)

		/// <summary>
		/// fügt Textgruppe mit aktuell eingestellter Sprachinfo hinzu
		/// </summary>
		/// <param name="csName">Name der Textgruppe</param>
		/// <param name="csText">der Text, der hinzugefügt werden soll</param>
		/// <returns>Group-Name; wann immer der Text auf die eine bzw. andere Art noch verfügbar ist</returns>
		public string Add(string csName, string csText)
		{
			return Add(csName, m_eAktLanguage, csText);
		}//Add(..)

		/// <summary>
		/// fügt Textgruppe hinzu
		/// </summary>
		/// <param name="csName">Name der Textgruppe</param>
		/// <param name="clTxtGroup">die Textgruppe, die hinzugefügt werden soll</param>
		/// <returns>Group-Name; wann immer der Text auf die eine bzw. andere Art noch verfügbar ist</returns>
		public string Add(string csName, CL_aldenorML_TextGroup clTxtGroup)
		{
			CL_aldenorML_TextGroup clGroup = TextGroup(csName);
			CL_aldenorML_TextItem clTxt = null;
			// gibts die Gruppe noch nicht
			if (clGroup == null)
			{
				clGroup = new CL_aldenorML_TextGroup();
				clGroup.m_nID = NewID;
				clGroup.m_csName = string.IsNullOrEmpty(csName) ? string.Format("String_{0}", clGroup.m_nID) : csName;
				m_clResContainer.Add(clGroup.m_csName, clGroup);

				// dann default-Sprache mit eintragen
				clTxt = clTxtGroup.Item(eML_Language.DE);
				if ((clTxt == null) && (clTxtGroup.Items.Count > 0))
					clTxt = clTxtGroup.Items.Values[0];
				// Without DE, the first entry in language order supplies the DE text. Throws when
				// the source group has no entries at all, because clTxt is null then.
				clTxt = new CL_aldenorML_TextItem(eML_Language.DE, clTxt.Text);
				clGroup.m_clItems.Add(eML_Language.DE, clTxt);
			}
			foreach (CL_aldenorML_TextItem clTxtItem in clTxtGroup.Items.Values)
			{
				// The DE entry written above is overwritten here by the source's own DE text, if
				// it has one.
				Modify(clGroup.m_csName, clTxtItem.m_eLanguage, clTxtItem.m_csText);
			}
			return clGroup.m_csName;
		}//Add(,)

		/// <summary>
		/// fügt Textitem hinzu bzw. modifiziert Eintrag
		/// </summary>
		/// <param name="csName">Name der Textgruppe</param>
		/// <param name="eAktLanguage">die Sprache des Textes</param>
		/// <param name="csText">Text, der hinzugefefügt bzw. verändert werden soll</param>
		/// <returns>Group-Name; wann immer der Text auf die eine bzw. andere Art noch verfügbar ist</returns>
		public string Modify(string csName, eML_Language eAktLanguage, string csText)
		{
			CL_aldenorML_TextGroup clGroup = TextGroup(csName);

			// wenn es die Gruppe noch gar nicht gibt
			if (clGroup == null)
				return Add(csName, eAktLanguage, csText);

			CL_aldenorML_TextItem clTxt = clGroup.Item(eAktLanguage);
			// Same rule as in Add: a DE fallback for another language means that language is not
			// stored yet.
			if ((clTxt == null) || (clTxt.m_eLanguage != eAktLanguage))
			{
				clTxt = new CL_aldenorML_TextItem(eAktLanguage, csText);
				clGroup.m_clItems.Add(eAktLanguage, clTxt);
				// Returns csName as passed, not the stored group name. The two differ only when
				// the group lookup succeeded, so here they are equal.
				return csName;
			}
			else
			{
				clTxt.m_csText = csText;
				return csName;
			}
		}//Modify(.,,)

		/// <summary>
		/// fügt Textgruppe hinzu
		/// </summary>
		/// <param name="csName">Name der Textgruppe</param>
		/// <param name="csText">Text, der hinzugefefügt bzw. verändert werden soll</param>
		/// <returns>Group-Name; wann immer der Text auf die eine bzw. andere Art noch verfügbar ist</returns>
		public string Modify(string csName, string csText)
		{
			return Modify(csName, m_eAktLanguage, csText);
		}//Modify(..)

		/// <summary>
		/// vollständiges Löschen einer Gruppe
		/// </summary>
		/// <param name="csName">die Gruppe, die gelöscht werden soll</param>
		public void Delete(string csName)
		{
			m_clResContainer.Remove(csName);
		}//Delete(.)

		/// <summary>
		/// Löschen eines Textes eines anderen Sprachraums
		/// </summary>
		/// <param name="csName">die Gruppe, die gelöscht werden soll</param>
		public void Delete(string csName,eML_Language eAktLanguage)
		{
			// DE is never removed from a single group, which keeps the fallback text available.
			// Only Delete(string) removes a whole group.
			if (eAktLanguage == eML_Language.DE)
				return;
			CL_aldenorML_TextGroup clGroup = TextGroup(csName);
			if (clGroup == null)
				return;
			clGroup.m_clItems.Remove(eAktLanguage);
		}//Delete(.)

		/// <summary>
		/// Serialisierung in eine XML-Datei
		/// </summary>
		/// <param name="csFileName">die Datei, in die serialisiert wird</param>
		/// <returns>true wenn erfolgreich</returns>
		public bool SerializeXML(string csFileName)
		{
			bool bResult = false;

			if (string.IsNullOrEmpty(csFileName))
				return bResult;

			TextWriter clWriter = null;
			try
			{
				// StreamWriter creates or overwrites the file. When serialization fails, a partly
				// written file can remain, and the method returns false.
				clWriter = new StreamWriter(csFileName);
                XmlSerializer clSerializer = new XmlSerializer(typeof(CL_aldenorMLResources));
				clSerializer.Serialize(clWriter, this);
				// The file name is stored only after a successful write.
				m_csFilename = csFileName;
				bResult = true;
			}
			catch
			{
			}
			finally
			{
				if (clWriter != null)
					clWriter.Close();
			}
			return bResult;
		}//SerializeXML(.)

		/// <summary>
		/// Erstellt einen XmlReader ohne DTD-Verarbeitung und ohne externe Auflösung
		/// </summary>
		/// <param name="clStream">der Stream, aus dem gelesen wird</param>
		/// <returns>der XmlReader</returns>
		private static XmlReader CreateXmlReader(Stream clStream)
		{
			XmlReaderSettings clSettings = new XmlReaderSettings();
			// DTDs are prohibited and external references are not resolved, so loading a file
			// cannot pull in other files or URLs through the XML.
			clSettings.DtdProcessing = DtdProcessing.Prohibit;
			clSettings.XmlResolver = null;
			return XmlReader.Create(clStream, clSettings);
		}//CreateXmlReader(.)

		/// <summary>
		/// De-Serialisierung in die SortedList aus einer XML-Datei
		/// </summary>
		/// <param name="csFileName">die Datei, aus der deserialisiert wird</param>
		/// <returns>true wenn erfolgreich</returns>
		public bool DeserializeXML_0(string csFileName)
		{
			bool bResult = false;

			if (string.IsNullOrEmpty(csFileName))
				return bResult;

			try
			{
				CL_aldenorMLResources clRes = null;
                XmlSerializer clSerializer = new XmlSerializer(typeof(CL_aldenorMLResources));
				// If the FileStream constructor throws, clStream is never assigned. The outer
				// catch reports the error and nothing is left to close.
				FileStream clStream = new FileStream(csFileName, FileMode.Open, FileAccess.Read);
				try
				{
					clRes = (CL_aldenorMLResources)clSerializer.Deserialize(CreateXmlReader(clStream));
					// Only the group container is taken from the file. The current language,
					// MaxUsedID and the file name of this object are not changed by the loaded
					// data.
					m_clResContainer = clRes.m_clResContainer;
					m_csFilename = csFileName;
					bResult = true;
				}
				catch (Exception ex)
				{
					string s = ex.Message;
					if (ex.InnerException != null)
						s += "\n" + ex.InnerException.Message;
					MessageBox.Show(s);
				}
				finally
				{
					if (clStream != null)
						clStream.Close();
				}
			}
			catch (Exception ex)
			{
				string s = ex.Message;
				if (ex.InnerException != null)
					s += "\n" + ex.InnerException.Message;
				MessageBox.Show(s);
			}
			return bResult;
		}//DeserializeXML_0(.)

		/// <summary>
		/// De-Serialisierung in die SortedList aus einer XML-Datei
		/// </summary>
		/// <param name="csFileName">die Datei, aus der deserialisiert wird</param>
		/// <returns>true wenn erfolgreich und neue Datei zum Speichern ausgewählt</returns>
		public bool DeserializeXML(string csFileName)
		{
			bool bResult = false;

			if (string.IsNullOrEmpty(csFileName))
				return bResult;

			FileStream clStream = null;
			try
			{
				clStream = new FileStream(csFileName, FileMode.Open, FileAccess.Read);
				// On failure the inner overload has already shown a message and returns false. The
				// outer catch only handles errors from opening the file.
				bResult = DeserializeXML(clStream);
				if (bResult)
					m_csFilename = csFileName;
			}
			catch (Exception ex)
			{
				string s = ex.Message;
				if (ex.InnerException != null)
					s += "\n" + ex.InnerException.Message;
				MessageBox.Show(s);
			}
			finally
			{
				if (clStream != null)
					clStream.Close();
			}
			return bResult;
		}//DeserializeXML(.)

		/// <summary>
		/// De-Serialisierung in die SortedList aus einem Stream; 
		/// Filename * empty *
		/// </summary>
		/// <param name="clStream">der Stream, aus dem deserialisiert wird</param>
		/// <returns>true wenn erfolgreich</returns>
		public bool DeserializeXML(Stream clStream)
		{
			bool bResult = false;

			if (clStream == null)
				return bResult;

			try
			{
				CL_aldenorMLResources clRes = null;
				XmlSerializer clSerializer = new XmlSerializer(typeof(CL_aldenorMLResources));
				try
				{
					clRes = (CL_aldenorMLResources)clSerializer.Deserialize(CreateXmlReader(clStream));
					// Marks the source as a stream, so the file name no longer points to a file
					// that SerializeXML wrote.
					m_clResContainer = clRes.m_clResContainer;
					m_csFilename = "*internal stream*";
					bResult = true;
				}
				catch (Exception ex)
				{
					string s = ex.Message;
					if (ex.InnerException != null)
						s += "\n" + ex.InnerException.Message;
					MessageBox.Show(s);
				}
			}
			catch (Exception ex)
			{
				string s = ex.Message;
				if (ex.InnerException != null)
					s += "\n" + ex.InnerException.Message;
				MessageBox.Show(s);
			}
			return bResult;
		}//DeserializeXML(.)

		/// <summary>
		/// De-Serialisierung in die SortedList aus einer XML-Datei
		/// </summary>
		/// <param name="csFileName">die Datei, aus der deserialisiert wird</param>
		/// <returns>true wenn erfolgreich und neue Datei zum Speichern ausgewählt</returns>
		public bool DeserializeXML(string csFileName, bool bDoMessage)
		{
			bool bResult = false;

			if (string.IsNullOrEmpty(csFileName))
				return bResult;

			try
			{
				CL_aldenorMLResources clRes = null;
				XmlSerializer clSerializer = new XmlSerializer(typeof(CL_aldenorMLResources));
				FileStream clStream = new FileStream(csFileName, FileMode.Open, FileAccess.Read);
				try
				{
					clRes = (CL_aldenorMLResources)clSerializer.Deserialize(CreateXmlReader(clStream));
					m_clResContainer = clRes.m_clResContainer;
					m_csFilename = csFileName;
					bResult = true;
				}
				catch (Exception ex)
				{
					// Without messages, the error is rethrown to the caller. The outer catch then
					// sees it again and rethrows it a second time; the stream is closed by finally
					// in between.
					if (bDoMessage)
					{
						string s = ex.Message;
						if (ex.InnerException != null)
							s += "\n" + ex.InnerException.Message;
						MessageBox.Show(s);
					}
					else
						throw ex;
				}
				finally
				{
					if (clStream != null)
						clStream.Close();
				}
			}
			catch (Exception ex)
			{
				if (bDoMessage)
				{
					string s = ex.Message;
					if (ex.InnerException != null)
						s += "\n" + ex.InnerException.Message;
					MessageBox.Show(s);
				}
				else
					throw ex;
			}
			return bResult;
		}//DeserializeXML(.)

	}//end public class CL_aldenorMLResources

}//end namespace aldenor.Resources
