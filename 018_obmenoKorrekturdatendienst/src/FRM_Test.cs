/*
 * A test window that starts and stops the rover link over a serial port or TCP/IP through one
 * Kommunikation instance, and opens the NTRIP parameter dialogs. While a link runs, timer1 polls
 * the shared Connector.Daten and the comm status values and copies them into the text boxes. On
 * Load the combo box is filled from a port list read once at construction; picking an entry stores
 * its key in SERIAL_PORT, which Start COM passes on. Until a port is picked, SERIAL_PORT keeps its
 * initial value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;   // für Rovertests
using System.Collections.Generic;
using OBMENO_COM;
using System.Data;

namespace obmeno.Korrekturdatendienst
{
  public partial class FRM_Test : Form
  {
    public Thread ntripThread;

    /// <summary>
    /// Indexed by the GGA fix-quality field (field 6): 0 shows "Invalid", 4 "Fixed", 5 "Float"; any
    /// number of 10 or more falls back to index 0.
    /// </summary>
    private string[] RoverHinweis = new string[] { "Invalid", "SPS", "DGPS", "PPS", "Fixed", "Float", "estimated", "Manual", "Simulat", "Status" };
    public NetworkStream RoverStream;
    public TcpClient RoverClient;
    private Kommunikation comm = new Kommunikation();

    #region codeintern
    public FRM_Test()
    {
      InitializeComponent();
    }

    private void BTN_Ende_Click(object sender, EventArgs e)
    {
      // The static UebertragungBeenden ends the transfer for the shared connection; the rover
      // socket exists only after Client_start has run.
      Kommunikation.UebertragungBeenden();
      if (RoverStream != null)
      {
        RoverStream.Close();
        RoverClient.Close();
      }
      this.Close();
    }
    #endregion
    #region NTRIP-Server
    private void BTN_Parameter_Click(object sender, EventArgs e)
    {
      NTRIP.Parameter("", new Point(0, 0), "de-DE");
    }
    #endregion

    #region Rover-Test

    private void BTN_Verbindung_Ende_Click(object sender, EventArgs e)
    {
      this.timer1.Stop();
      Kommunikation.UebertragungBeenden();
      if (RoverStream != null)
      {
        RoverStream.Close();
        RoverClient.Close();
      }
    }

    private void BTN_Navi_Click(object sender, EventArgs e)
    {
      NTRIP.Parameter("Navi", new Point(380, 93), "de-DE");
    }

    /// <summary>
    /// The port list is read once, when the form is constructed, so CBO_RoverUpdate shows only the
    /// ports present at that moment.
    /// </summary>
    private Dictionary<string, DeviceInfo> dictComPorts = new OBMENO_COM.OBMENO_COM().ListeAlle();
    private string SERIAL_PORT = "";

    private void BTN_Verbindung_Start_COM_Click(object sender, EventArgs e)
    {
        this.timer1.Start();
        if (CHK_HITARGET.Checked)
            comm.Starten(SERIAL_PORT, 57600, Kommunikation.Verbindungsart.Seriell, eRoverType.HiTarget);
        else
            comm.Starten(SERIAL_PORT, 57600, Kommunikation.Verbindungsart.Seriell);
    }

    private void BTN_Verbindung_Start_IP_Click(object sender, EventArgs e)
    {
      // Both fields must be non-empty before the timer starts; the port text goes through
      // Convert.ToInt32.
      if (!String.IsNullOrEmpty(this.TXT_IPAdresse.Text) & !String.IsNullOrEmpty(this.TXT_IPPort.Text))
      {
        this.timer1.Start();
        comm.Starten(this.TXT_IPAdresse.Text, Convert.ToInt32(this.TXT_IPPort.Text), Kommunikation.Verbindungsart.TcpIp);
      }
    }

    private void timer1_Tick(object sender, EventArgs e)
    {
      this.TXT_GGA.Text = Connector.Daten.GGAvonRover;
      // For "$GPGGA,123519,4807.038,N,01131.000,E,4,08,0.9,545.4,M,46.9,M,,*47" the split yields
      // 15 parts, split[6] is "4" and the label shows "Fixed"; shorter sentences leave the label
      // unchanged.
      var split = Connector.Daten.GGAvonRover.Split(',');
      if (split.Length > 11)
      {
        RoverFixedTextWechsel(split[6]);
      }
      

      this.TXT_Korrekturdaten.Text = Connector.Daten.KorrekturText;

      this.TXT_Rover_Status.Text = comm.RoverStatus.ToString();
      this.TXT_NTRIP_Status.Text = comm.NTRIPStatus.ToString();
      this.TXT_GGA_Status.Text = comm.GGAStatus.ToString();

    }

    public void RoverFixedTextWechsel(string FixedFarbe)
    {
      int ID = 0;
      if (int.TryParse(FixedFarbe, out ID))
      {
        if (ID >= RoverHinweis.Length)
          ID = 0;
        this.LBL_Rover.Text = RoverHinweis[ID];
      }
    }

    public void Client_start()
    {
      RoverClient = new TcpClient("127.0.0.1", 2707);
      System.Text.Encoding.ASCII.GetBytes("a");
      RoverStream = RoverClient.GetStream();
    }

    public void Client_data()
    {
      Byte[] data = new Byte[256];
      String responseData = String.Empty;
      int bytes = RoverStream.Read(data, 0, data.Length);
      responseData = System.Text.Encoding.ASCII.GetString(data, 0, bytes);
    }

    #endregion

    private void FRM_Test_Load(object sender, EventArgs e)
    {
        CBO_RoverUpdate();
    }

    private void CBO_RoverUpdate()
    {
      CBO_Ports.Items.Clear();
      foreach (KeyValuePair<string, DeviceInfo> t in dictComPorts)
      {
        CBO_Ports.Items.Add(t.Key + " : " + t.Value.Bezeichnung);
      }
    }

    private void CBO_Ports_SelectedIndexChanged(object sender, EventArgs e)
    {
      SERIAL_PORT = CBO_Ports.SelectedItem.ToString();
      // An item "COM3 : USB Serial" gives pos 4, so SERIAL_PORT becomes "COM3".
      int pos = SERIAL_PORT.IndexOf(" :");
      SERIAL_PORT = SERIAL_PORT.Substring(0, pos);
    }
  }
}
