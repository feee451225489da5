/*
 * Holds the values a WPF working screen binds to: current (IST) and target (SOLL) coordinate texts
 * with a brush per target axis, offsets and distances, GNSS and laser receiver status, names taken
 * from the global user configuration, and the list of measuring times. Most setters store a value
 * and raise a change notification only when it differs from the stored one; the laser,
 * receiver-type and position-type setters raise on every assignment. Composite readings (EBM, GNSS
 * precision, position type) live in small child view models that are updated in place through the
 * Update_ methods. Those methods then also raise a notification for the parent property.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Shapes;
using System.Windows.Media;
using BrilaZa.Source;
using obmeno.Receiver.Konfig;
using System.Windows;
using System.Windows.Controls;

namespace BrilaZa
{
	#region Model

	// ViewModel
	public class BrilaZa_Arbeiten_Model : BrilaZa_ViewmodelBase
	{
		/// <summary>
		/// Each property follows the same shape: a backing field with its starting value, a getter,
		/// and a setter that compares before notifying. For strings the comparison is by value, so
		/// assigning identical text raises nothing.
		/// </summary>
		private string _HeightValue = string.Empty;
		public string HeightValue
		{
			get { return _HeightValue; }
			set
			{
				if (value != _HeightValue)
				{
					_HeightValue = value;
					NotifyPropertyChanged("HeightValue");
				}
			}
		}

		/// <summary>
		/// Starts as the fixed caption "IST"; any later assignment replaces it.
		/// </summary>
		private string _IstLabel = "IST";
		public string IstLabel
		{
			get { return _IstLabel; }
			set
			{
				if (value != _IstLabel)
				{
					_IstLabel = value;
					NotifyPropertyChanged("IstLabel");
				}
			}
		}

		private string _IstX = string.Empty;
		public string IstX
		{
			get { return _IstX; }
			set
			{
				if (value != _IstX)
				{
					_IstX = value;
					NotifyPropertyChanged("IstX");
				}
			}
		}

		private string _IstY = string.Empty;
		public string IstY
		{
			get { return _IstY; }
			set
			{
				if (value != _IstY)
				{
					_IstY = value;
					NotifyPropertyChanged("IstY");
				}
			}
		}

		private string _IstZ = string.Empty;
		public string IstZ
		{
			get { return _IstZ; }
			set
			{
				if (value != _IstZ)
				{
					_IstZ = value;
					NotifyPropertyChanged("IstZ");
				}
			}
		}

		/// <summary>
		/// Starts as "SOLL" and pairs with the SollX/SollY/SollZ texts and their brushes below.
		/// </summary>
		private string _SollLabel = "SOLL";
		public string SollLabel
		{
			get { return _SollLabel; }
			set
			{
				if (value != _SollLabel)
				{
					_SollLabel = value;
					NotifyPropertyChanged("SollLabel");
				}
			}
		}

		private string _SollX = string.Empty;
		public string SollX
		{
			get { return _SollX; }
			set
			{
				if (value != _SollX)
				{
					_SollX = value;
					NotifyPropertyChanged("SollX");
				}
			}
		}

		/// <summary>
		/// Brushes are compared by reference. A new SolidColorBrush with the same colour as the
		/// current one still counts as a change and raises the notification.
		/// </summary>
		private SolidColorBrush _SollXColor = Brushes.Black;
		public SolidColorBrush SollXColor
		{
			get { return _SollXColor; }
			set
			{
				if (value != _SollXColor)
				{
					_SollXColor = value;
					NotifyPropertyChanged("SollXColor");
				}
			}
		}

		private string _SollY = string.Empty;
		public string SollY
		{
			get { return _SollY; }
			set
			{
				if (value != _SollY)
				{
					_SollY = value;
					NotifyPropertyChanged("SollY");
				}
			}
		}

		private SolidColorBrush _SollYColor = Brushes.Black;
		public SolidColorBrush SollYColor
		{
			get { return _SollYColor; }
			set
			{
				if (value != _SollYColor)
				{
					_SollYColor = value;
					NotifyPropertyChanged("SollYColor");
				}
			}
		}

		private string _SollZ = string.Empty;
		public string SollZ
		{
			get { return _SollZ; }
			set
			{
				if (value != _SollZ)
				{
					_SollZ = value;
					NotifyPropertyChanged("SollZ");
				}
			}
		}

		private SolidColorBrush _SollZColor = Brushes.Black;
		public SolidColorBrush SollZColor
		{
			get { return _SollZColor; }
			set
			{
				if (value != _SollZColor)
				{
					_SollZColor = value;
					NotifyPropertyChanged("SollZColor");
				}
			}
		}

		/// <summary>
		/// For doubles, NaN never compares equal to itself, so assigning NaN while NaN is stored
		/// still passes the check and notifies.
		/// </summary>
		private double _Norden = 0;
		public double Norden
		{
			get { return _Norden; }
			set
			{
				if (value != _Norden)
				{
					_Norden = value;
					NotifyPropertyChanged("Norden");
				}
			}
		}

		private double _Osten = 0;
		public double Osten
		{
			get { return _Osten; }
			set
			{
				if (value != _Osten)
				{
					_Osten = value;
					NotifyPropertyChanged("Osten");
				}
			}
		}

		private double _Auftrag = 0;
		public double Auftrag
		{
			get { return _Auftrag; }
			set
			{
				// The check compares the incoming value with the already negated stored value.
				// Example: setting 2 stores -2; setting 2 again compares 2 with -2, stores -2
				// again and notifies again. Writing back what the getter returns (-2) stores 2, so
				// values are not round-trip stable.
				if (value != _Auftrag)
				{
					//Negativ Werte sind Auftrag (links) Anzeigen
					_Auftrag = value * -1;
					NotifyPropertyChanged("Auftrag");
				}
			}
		}

		private double _Abstand = 0;
		public double Abstand
		{
			get { return _Abstand; }
			set
			{
				if (value != _Abstand)
				{
					_Abstand = value;
					NotifyPropertyChanged("Abstand");
				}
			}
		}

		private string _HoeheLabel = "Ist-Höhe (m)";
		public string HoeheLabel
		{
			get { return _HoeheLabel; }
			set
			{
				if (value != _HoeheLabel)
				{
					_HoeheLabel = value;
					NotifyPropertyChanged("HoeheLabel");
				}
			}
		}

		/// <summary>
		/// Replacing the whole collection raises this notification. Adding or removing items is
		/// reported by the ObservableCollection itself.
		/// </summary>
		private ObservableCollection<MeasureTime_Item> _ComboboxMesszeit = new ObservableCollection<MeasureTime_Item>();
		public ObservableCollection<MeasureTime_Item> ComboboxMesszeit
		{
			get { return _ComboboxMesszeit; }
			set
			{
				if (value != _ComboboxMesszeit)
				{
					_ComboboxMesszeit = value;
					NotifyPropertyChanged("ComboboxMesszeit");
				}
			}
		}

		/// <summary>
		/// Starts as null until a selection is made. The comparison is by reference, so an equal
		/// but distinct item instance counts as a change.
		/// </summary>
		private MeasureTime_Item _ComboBoxMesszeitSelectedItem;
		public MeasureTime_Item ComboBoxMesszeitSelectedItem
		{
			get { return _ComboBoxMesszeitSelectedItem; }
			set
			{
				if (value != _ComboBoxMesszeitSelectedItem)
				{
					_ComboBoxMesszeitSelectedItem = value;
					NotifyPropertyChanged("ComboBoxMesszeitSelectedItem");
				}
			}
		}

		private Visibility _ComboBoxMesszeitVisibility = Visibility.Visible;
		public Visibility ComboBoxMesszeitVisibility
		{
			get { return _ComboBoxMesszeitVisibility; }
			set
			{
				if (value != _ComboBoxMesszeitVisibility)
				{
					_ComboBoxMesszeitVisibility = value;
					NotifyPropertyChanged("ComboBoxMesszeitVisibility");
				}
			}
		}

		

		/// <summary>
		/// The measuring-time box starts disabled although visible; enabling is left to callers.
		/// </summary>
		private bool _ComboBoxMesszeitEnabled = false;
		public bool ComboBoxMesszeitEnabled
		{
			get { return _ComboBoxMesszeitEnabled; }
			set
			{
				if (value != _ComboBoxMesszeitEnabled)
				{
					_ComboBoxMesszeitEnabled = value;
					NotifyPropertyChanged("ComboBoxMesszeitEnabled");
				}
			}
		}


		/// <summary>
		/// NaN is the starting value, so a binding shows NaN until a real distance arrives.
		/// Assigning NaN again still notifies, because NaN != NaN.
		/// </summary>
		private double _VerticalDistance = Double.NaN;
		public double VerticalDistance
		{
			get { return _VerticalDistance; }
			set
			{
				if (value != _VerticalDistance)
				{
					_VerticalDistance = value;
					NotifyPropertyChanged("VerticalDistance");
				}
			}
		}

		private eDgm _DGMStatus = eDgm.None;
		public eDgm DGMStatus
		{
			get { return _DGMStatus; }
			set
			{
				if (value != _DGMStatus)
				{
					_DGMStatus = value;
					NotifyPropertyChanged("DGMStatus");
				}
			}
		}

		/// <summary>
		/// Unlike the properties above, the Laserx setters skip the equality check and notify on
		/// every assignment, even an unchanged one.
		/// </summary>
		private Visibility _LaserxVisibility = Visibility.Hidden;
		public Visibility LaserxVisibility
		{
			get { return _LaserxVisibility; }
			set
			{
				_LaserxVisibility = value;
				NotifyPropertyChanged("LaserxVisibility");
			}
		}

		private bool _LaserxActive = false;
		public bool LaserxActive
		{
			get { return _LaserxActive; }
			set
			{
				_LaserxActive = value;
				NotifyPropertyChanged("LaserxActive");
			}
		}

		/// <summary>
		/// A plain public field with no change notification, so bound controls do not see updates
		/// to it.
		/// </summary>
		public bool LaserxIsSelected = false;

		private bool _LaserxInRange = false;
		public bool LaserxInRange
		{
			get { return _LaserxInRange; }
			set
			{
				_LaserxInRange = value;
				NotifyPropertyChanged("LaserxInRange");
			}
		}

		private bool _LaserxStatusNameVisibility = false;
		public bool LaserxStatusNameVisibility
		{
			get { return _LaserxStatusNameVisibility; }
			set 
			{
				_LaserxStatusNameVisibility = value; 
				// Hiding the name also hides the battery indicator, and the battery notification
				// fires before the name notification. Setting the name visible leaves the battery
				// flag as it was.
				if (value == false) LaserxStatusBatteryVisibility = value;
				NotifyPropertyChanged("LaserxStatusNameVisibility");
			}
		}

		private bool _LaserxStatusBatteryVisibility = false;
		public bool LaserxStatusBatteryVisibility
		{
			get { return _LaserxStatusBatteryVisibility; }
			set 
			{
				_LaserxStatusBatteryVisibility = value;
				NotifyPropertyChanged("LaserxStatusBatteryVisibility");
			}
		}

		private string _LaserxName = string.Empty;
		public string LaserxName
		{
			get { return _LaserxName; }
			set 
			{
				_LaserxName = value;
				NotifyPropertyChanged("LaserxName");
			}
		}

		/// <summary>
		/// The instance is created once and normally mutated through Update_EBM rather than
		/// replaced.
		/// </summary>
		private clEBM _EBM = new clEBM();
		public clEBM EBM
		{
			get { return _EBM; }
			set
			{
				if (value != _EBM)
				{
					_EBM = value;
					NotifyPropertyChanged("EBM");
				}
			}
		}
		/// <summary>
		/// Changes X and Y on the existing object, which raises their own notifications. Then it
		/// raises "EBM" as well, although the reference is unchanged, so bindings on the whole
		/// object are evaluated again.
		/// </summary>
		public void Update_EBM(double _X, double _Y)
		{
			EBM.SetValues(_X, _Y);
			NotifyPropertyChanged("EBM");
		}

		private string _ProgrammName = string.Empty;
		public string ProgrammName
		{
			get 
			{
				// The getter ignores the stored field and maps the configured program type to one
				// of two fixed titles, or empty text for any other type. Assigning any value only
				// raises the notification that makes bindings read the configuration again.
				switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Programm)
				{
					case eProgrammTyp.BRILAZA: return "OBMENO-GEO";
					case eProgrammTyp.OBMENO_NAVI: return "OBMENO-NAVI";
				}
				return string.Empty;
			}
			set 
			{
				_ProgrammName = value;
				NotifyPropertyChanged("ProgrammName");
			}
		}



		/// <summary>
		/// Starts at -1 until the first count is set.
		/// </summary>
		private int _Satelliten = -1;
		public int Satelliten
		{
			get { return _Satelliten; }
			set
			{
				if (value != _Satelliten)
				{
					_Satelliten = value;
					NotifyPropertyChanged("Satelliten");
				}
			}
		}

		private Visibility _Textblock_Satelliten_Visibility = Visibility.Visible;
		public Visibility Textblock_Satelliten_Visibility
		{
			get { return _Textblock_Satelliten_Visibility; }
			set
			{
				if (value != _Textblock_Satelliten_Visibility)
				{
					_Textblock_Satelliten_Visibility = value;
					NotifyPropertyChanged("Textblock_Satelliten_Visibility");
				}
			}
		}

		private string _SiteName = string.Empty;
		public string SiteName
		{
			get 
			{
				// Built on every read from a translated caption, ": " and the configured site
				// name. The stored field is not read, so the setter serves only to trigger a
				// re-read.
				return App.Translate("BUT_Baustelle", "") + ": " + CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name;
			}
			set 
			{
				_SiteName = value;
				NotifyPropertyChanged("SiteName");
			}
		}

		private string _MaschineName = string.Empty;
		public string MaschineName
		{
			get
			{
				// Selects the translated caption and name of the configured rover or excavator.
				// Any other machine type yields empty text. As with SiteName, setting any value
				// just raises the notification.
				switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
				{
					case eMaschine.Rover:
						return App.Translate("Glossar_Rover", "") + ": " + CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.Name;
					case eMaschine.Excavator:
						return App.Translate("Panel_Baggereinstellungen_BUT_Name", "") + ": " + CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Name;
				}
				return string.Empty;
			}
			set
			{
				_MaschineName = value;
				NotifyPropertyChanged("MaschineName");
			}
		}

		private clGNSSPrecision _GNSSPrecision = new clGNSSPrecision();
		public clGNSSPrecision GNSSPrecision
		{
			get { return _GNSSPrecision; }
			set
			{
				if (value != _GNSSPrecision)
				{
					_GNSSPrecision = value;
					NotifyPropertyChanged("GNSSPrecision");
				}
			}
		}
		/// <summary>
		/// Same in-place pattern as Update_EBM: the horizontal value is written first, then the
		/// vertical, and finally "GNSSPrecision" is raised for whole-object bindings.
		/// </summary>
		public void Update_GNSSPrecision(double _Horizontal, double _Vertical)
		{
			GNSSPrecision.SetValues(_Horizontal, _Vertical);
			NotifyPropertyChanged("GNSSPrecision");
		}

		private Visibility _Textblock_GNSSPrecision_Visibility = Visibility.Visible;
		public Visibility Textblock_GNSSPrecision_Visibility
		{
			get { return _Textblock_GNSSPrecision_Visibility; }
			set
			{
				if (value != _Textblock_GNSSPrecision_Visibility)
				{
					_Textblock_GNSSPrecision_Visibility = value;
					NotifyPropertyChanged("Textblock_GNSSPrecision_Visibility");
				}
			}
		}

		private Visibility _Textblock_ReceiverType_Visibility = Visibility.Visible;
		public Visibility Textblock_ReceiverType_Visibility
		{
			get { return _Textblock_ReceiverType_Visibility; }
			set
			{
				if (value != _Textblock_ReceiverType_Visibility)
				{
					_Textblock_ReceiverType_Visibility = value;
					NotifyPropertyChanged("Textblock_ReceiverType_Visibility");
				}
			}
		}

		/// <summary>
		/// Both battery borders start Collapsed and take no layout space until a caller makes them
		/// visible.
		/// </summary>
		private Visibility _Border_Akku1_Visibility = Visibility.Collapsed;
		public Visibility Border_Akku1_Visibility
		{
			get { return _Border_Akku1_Visibility; }
			set
			{
				if (value != _Border_Akku1_Visibility)
				{
					_Border_Akku1_Visibility = value;
					NotifyPropertyChanged("Border_Akku1_Visibility");
				}
			}
		}

		private Visibility _Border_Akku2_Visibility = Visibility.Collapsed;
		public Visibility Border_Akku2_Visibility
		{
			get { return _Border_Akku2_Visibility; }
			set
			{
				if (value != _Border_Akku2_Visibility)
				{
					_Border_Akku2_Visibility = value;
					NotifyPropertyChanged("Border_Akku2_Visibility");
				}
			}
		}

		/// <summary>
		/// Notifies on every assignment, even when the type is unchanged.
		/// </summary>
		private eReceiverType _ReceiverType = eReceiverType.Unknown;
		public eReceiverType ReceiverType
		{
			get { return _ReceiverType; }
			set
			{
				_ReceiverType = value;
				NotifyPropertyChanged("ReceiverType");
			}
		}

		private clGNSSPositionTypeAndCorrectionAge _PositionType = new clGNSSPositionTypeAndCorrectionAge();
		public clGNSSPositionTypeAndCorrectionAge PositionType
		{
			get { return _PositionType; }
			set
			{
				_PositionType = value;
				NotifyPropertyChanged("PositionType");
			}
		}
		/// <summary>
		/// Writes position type and correction age into the existing child object, then raises
		/// "PositionType" on this model.
		/// </summary>
		public void Update_GNSSPositionTypeAndCorrectionAge(obmeno.Receiver.GNSS.RegEx.Parser.e_POSITION_TYPE _PositionType, double _CorrectionAge)
		{
			PositionType.SetValues(_PositionType, _CorrectionAge);
			NotifyPropertyChanged("PositionType");
		}

		private Visibility _Textblock_PositionType_Visibility = Visibility.Visible;
		public Visibility Textblock_PositionType_Visibility
		{
			get { return _Textblock_PositionType_Visibility; }
			set
			{
				if (value != _Textblock_PositionType_Visibility)
				{
					_Textblock_PositionType_Visibility = value;
					NotifyPropertyChanged("Textblock_PositionType_Visibility");
				}
			}
		}

		public void Set_Rover_Simulator()
		{
			// Hidden keeps each element's layout space while making it invisible. The second
			// PositionType assignment finds the value already Hidden and raises nothing.
			Textblock_GNSSPrecision_Visibility = Visibility.Hidden;
			Textblock_PositionType_Visibility = Visibility.Hidden;
			Textblock_PositionType_Visibility = Visibility.Hidden;
			Textblock_ReceiverType_Visibility = Visibility.Hidden;
			Border_Akku1_Visibility = Visibility.Hidden;
			Border_Akku2_Visibility = Visibility.Hidden;
		}
		/// <summary>
		/// Restores only the three text blocks. The battery borders keep whatever visibility they
		/// had, including Hidden after Set_Rover_Simulator.
		/// </summary>
		public void Set_Rover()
		{
			Textblock_GNSSPrecision_Visibility = Visibility.Visible;
			Textblock_PositionType_Visibility = Visibility.Visible;
			Textblock_PositionType_Visibility = Visibility.Visible;
			Textblock_ReceiverType_Visibility = Visibility.Visible;
		}

		public enum eMenu
		{
			Main,
			Point,
			Line,
			Editor
		}

		/// <summary>
		/// One static invariant culture shared by all instances, for culture-independent number
		/// formatting and parsing.
		/// </summary>
		internal static CultureInfo CultInfo = System.Globalization.CultureInfo.InvariantCulture;
		private eMenu _AktivMenu = eMenu.Main;
		/// <summary>
		/// The setter raises no notification, so bindings do not refresh when the active menu
		/// changes.
		/// </summary>
		public eMenu AktivMenu
		{
			get { return _AktivMenu; }
			set { _AktivMenu = value; }
		}
	}


	/// <summary>
	/// Both values start as NaN, so a view bound to them shows NaN until the first SetValues call.
	/// </summary>
	public class clGNSSPrecision : BrilaZa_ViewmodelBase
	{
		private double _Vertical = Double.NaN;
		public double Vertical
		{
			get { return _Vertical; }
			set
			{
				// Assigning NaN while NaN is stored still passes this check, because NaN never
				// equals itself.
				if (_Vertical != value)
				{
					_Vertical = value;
					NotifyPropertyChanged("Vertical");
				}
			}
		}

		private double _Horizontal = Double.NaN;
		public double Horizontal
		{
			get { return _Horizontal; }
			set
			{
				if (_Horizontal != value)
				{
					_Horizontal = value;
					NotifyPropertyChanged("Horizontal");
				}
			}
		}
		/// <summary>
		/// Horizontal is set before Vertical, so a listener reacting to the Horizontal change still
		/// sees the old vertical value.
		/// </summary>
		public void SetValues(double _dHorizontal, double _dVertical)
		{
			Horizontal = _dHorizontal;
			Vertical = _dVertical;
		}
	}

	/// <summary>
	/// Coordinate pair starting at NaN. Each axis raises its own change notification when it
	/// differs.
	/// </summary>
	public class clEBM : BrilaZa_ViewmodelBase
	{
		private double _X = Double.NaN;
		public double X
		{
			get { return _X; }
			set
			{
				if (_X != value)
				{
					_X = value;
					NotifyPropertyChanged("X");
				}
			}
		}

		private double _Y = Double.NaN;
		public double Y
		{
			get { return _Y; }
			set
			{
				if (_Y != value)
				{
					_Y = value;
					NotifyPropertyChanged("Y");
				}
			}
		}
		/// <summary>
		/// The parameters shadow the fields of the same name, so "this." is needed to reach the
		/// properties. X is written before Y.
		/// </summary>
		public void SetValues(double _X, double _Y)
		{
			this.X = _X;
			this.Y = _Y;
		}
	}

	public class clGNSSPositionTypeAndCorrectionAge : BrilaZa_ViewmodelBase
	{
		private obmeno.Receiver.GNSS.RegEx.Parser.e_POSITION_TYPE _PositionType = obmeno.Receiver.GNSS.RegEx.Parser.e_POSITION_TYPE.None;
		public obmeno.Receiver.GNSS.RegEx.Parser.e_POSITION_TYPE PositionType
		{
			get { return _PositionType; }
			set
			{
				// Delegates comparison, storage and notification to the base class's SetField,
				// passing the property name explicitly.
				SetField(ref _PositionType, value, "PositionType");
			}
		}

		/// <summary>
		/// Starts as NaN, so no age is shown until a parsed value arrives.
		/// </summary>
		private double _CorrectionAge = Double.NaN;
		public double CorrectionAge
		{
			get { return _CorrectionAge; }
			set
			{
				SetField(ref _CorrectionAge, value, "CorrectionAge");
			}
		}
		/// <summary>
		/// Position type is written before correction age, so a handler on the first change may
		/// still read the previous age.
		/// </summary>
		public void SetValues(obmeno.Receiver.GNSS.RegEx.Parser.e_POSITION_TYPE _e_PositionType, double _d_CorrectionAge)
		{
			this.PositionType = _e_PositionType;
			this.CorrectionAge = _d_CorrectionAge;
		}
	}
	#endregion


	/// <summary>
	/// A plain data item for the measuring-time combo box. It raises no change notifications, so
	/// edits to an item after it has been bound are not shown.
	/// </summary>
	public class MeasureTime_Item
	{
		private int _MeasureTime_Sec;
		public int MeasureTime_Sec
		{
			get { return _MeasureTime_Sec; }
			set { _MeasureTime_Sec = value; }
		}

		public int MeasureTime_mSec
		{
			// Derived on each read from the seconds value: 5 seconds gives 5000. Above 2147483
			// seconds the product exceeds int range and, in the default unchecked context, wraps
			// around.
			get { return _MeasureTime_Sec*1000; }
		}

		/// <summary>
		/// The display text is set independently of the seconds value; nothing keeps the two
		/// consistent.
		/// </summary>
		private string _Text;
		public string Text
		{
			get { return _Text; }
			set { _Text = value; }
		}
	}


}
