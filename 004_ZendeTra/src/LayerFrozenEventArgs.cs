using System;
using System.Windows.Forms;
using TelsaNex;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using MiviTro.Professional.Constants;
using MiviTro.Professional.Dialogs;
using MiviTro.Professional.vdCollections;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;
using VectorDraw.Render;
using VectorDraw.Serialize;

namespace ZendeTra
	{
	/// <summary>
	/// Argumente für Event
	/// </summary>
	public class LayerFrozenEventArgs : EventArgs
		{
		/// <summary>
		///  Layer aus
		/// </summary>
		public bool Frozen { get; set; }

		/// <summary>
		/// Layer Name
		/// </summary>
		public string LayerName { get; set; }

		/// <summary>
		/// Konstruktor
		/// </summary>
		public LayerFrozenEventArgs() { }
		}
	}
