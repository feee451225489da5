using System;
using System.Windows.Forms;
using TelsaNex;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.Dialogs;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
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
