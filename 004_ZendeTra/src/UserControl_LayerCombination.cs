using System.Collections.Generic;
using System.Windows.Forms;
using VectorDraw.Geometry;

namespace ZendeTra
	{
	public class LayerCombi
		{
		public List<einEintrag> LayerCombiListe = new List<einEintrag>();

		/// <summary>
		/// Erstellt aus der ersten Layerliste, einen Dictionary (Bezeichnung, Eintrag)
		/// </summary>
		/// <returns></returns>
		public static Dictionary<string, einEintrag> GruppeLayer()
			{
			var buffer = new Dictionary<string, einEintrag>();
			// An empty group list yields an empty dictionary.
			foreach (var eintrag in Maincontroller.Daten.LayerCombiListe.LayerCombiListe)
				{
				// Dictionary.Add throws ArgumentException when two groups share the same
				// Bezeichnung, so group names must be unique.
				buffer.Add(eintrag.Bezeichnung, eintrag);
				}
			return buffer;
			}

		/// <summary>
		/// Erstellt aus der ersten Layerliste, einen Dictionary (Layer, Bezeichnung)
		/// </summary>
		/// <returns></returns>
		public static Dictionary<string, string> LayerGruppe()
			{
			var bufferListe = new Dictionary<string, string>();

			foreach (var eintrag in Maincontroller.Daten.LayerCombiListe.LayerCombiListe)
				{
				foreach (var layer in eintrag.LayerListe)
					{
					// A layer listed in two groups, or twice in one group, throws here, so each
					// layer may belong to only one group.
					bufferListe.Add(layer, eintrag.Bezeichnung);
					}
				}

			return bufferListe;
			}

		/// <summary>
		/// Aktualisiert beide Dictionaries
		/// </summary>
		/// <param name="neuerEintrag"></param>
		public static void Update(einEintrag neuerEintrag)
			{
			// The entry joins the list before either lookup, so a duplicate layer or name that
			// throws below leaves it in the list but only partly in the lookups.
			Maincontroller.Daten.LayerCombiListe.LayerCombiListe.Add(neuerEintrag);
			foreach (var eintrag in neuerEintrag.LayerListe)
				{
				Maincontroller.Daten.LayerGruppe.Add(eintrag, neuerEintrag.Bezeichnung);
				}
			Maincontroller.Daten.GruppeLayer.Add(neuerEintrag.Bezeichnung, neuerEintrag);
			}
		}

	public class einEintrag
		{
		private string m_Bezeichnung = "";
		private List<string> m_LayerListe = new List<string>();

		/// <summary>
		/// Bezeichnung der Layerkombination
		/// </summary>
		public string Bezeichnung
			{
			get { return m_Bezeichnung; }
			set { m_Bezeichnung = value; }
			}

		/// <summary>
		/// Liste die alle Layer enthält
		/// </summary>
		public List<string> LayerListe
			{
			get { return m_LayerListe; }
			set { m_LayerListe = value; }
			}
		}
	}
