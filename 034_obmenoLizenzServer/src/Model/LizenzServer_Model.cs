/*
 * Decides whether a program may start by checking license entries cached in a local XML file,
 * keyed by hardware-derived IDs (computer, dongle, attached devices), refreshing them from a web
 * service and falling back to demo periods. Each public check stores the caller's language and UI
 * toolkit in shared fields, loads the cached LicenseXML once through Get_All_License, finds an
 * entry with GetLicense and judges it in CheckLizenzInternal, which hands off to a check per
 * contract model. Downloads go through Get_Lizenzdaten_online, which also reports installed
 * program versions to the server. When a check fails, a LizenzDialog_View is shown on a separate
 * STA thread for WindowsForms callers or directly for WPF callers. All state lives in instance
 * fields of one singleton, so m_eParentAssembly and m_eAldenorLanguage must be set before anything
 * that can open a dialog.
 */
namespace obmeno.LizenzServer.Model
{
  #region Using

  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;
  using System.IO;
  using System.Net;
  using obmeno.Util;
  using aldenor.Language;
  using System.Threading;
  using View;
  using System.Management;
  using Microsoft.Win32;
  using System.Text.RegularExpressions;
  using System.Linq;
  using System.Security.Cryptography;
  using System.Text;
  using System.Diagnostics;
  #endregion

  /// <summary>
  /// LizenzServer Model Klasse
  /// </summary>
  public sealed class LizenzServer_Model : ILizenzServer_Model
  {
    #region private Methods

    #endregion
    #region Constructor

    /// <summary>
    /// The single instance is created when the type is first used, and the private constructor
    /// keeps it the only one, so every caller shares the cached IDs, language, toolkit choice and
    /// loaded license file below.
    /// </summary>
    public static readonly LizenzServer_Model Instance = new LizenzServer_Model();
    private LizenzServer_Model()
    {
    }

    #endregion
    #region GetoFromServer

    /// <summary>
    /// Appended as the last part of the input hashed in Get_authHash, so the server can check the
    /// auth parameter of an ID change request.
    /// </summary>
    private const string secret = "<AUTH_SECRET>";
    /// <summary>
    /// The local license cache: read by Get_All_License and written after every download, demo
    /// change or version stamp.
    /// </summary>
    private string m_csLicenseFullFilePath = @"C:\obmeno-pilot-data\OBMENO-LizenzServer\Lizenz.lic";
    /// <summary>
    /// A second file holding only the demo list, written by Save_SaveDemo and read back through
    /// Open_SaveDemo when the cache has no demos; Get_All_License deletes it when the cache belongs
    /// to another computer ID.
    /// </summary>
    private string m_csLicenseSaveFullFilePath = @"C:\Users\Public\prstm32.acme";
    /// <summary>
    /// Caches for Get_Rechner_ID and Get_Rechner_ID_New; once set they are never empty because they
    /// start with "R-", so the WMI queries run once per process.
    /// </summary>
    private string m_csRechner_ID = null;
    private string m_csRechner_ID_New = null;
    /// <summary>
    /// The loaded license file; null until the first Get_All_License call, and replaced whenever
    /// that method reloads or recreates it.
    /// </summary>
    private LicenseXML m_clLicenseXML = null;
    /// <summary>
    /// Language passed to every dialog; each public check overwrites it before doing anything else.
    /// </summary>
    private eAldenorLanguage m_eAldenorLanguage = eAldenorLanguage.DE;
    /// <summary>
    /// The three base addresses end in "?" so that String.Format can append the query parameters
    /// directly.
    /// </summary>
    private string m_csAdressLizenz = @"https://licensing.example/GetLicense.ashx?";
    private string m_csAdressVersion = @"https://licensing.example/SetVersion.ashx?";
    private string m_csAdressUpdateID = @"https://licensing.example/Changekey.ashx?";
    /// <summary>
    /// Chooses how dialogs are shown (own STA thread or calling thread); each public check
    /// overwrites this default before any dialog can open.
    /// </summary>
    private eParentAssembly m_eParentAssembly = eParentAssembly.WPF;

    /// <summary>
    /// Enumaration der LizenzID-Typen
    /// </summary>
    public enum eLizenzIDTyp
    {
      /// <summary>
      /// 0 - unbekannt
      /// </summary>
      Unknown,
      /// <summary>
      /// Anbauverdichter
      /// </summary>
      Anbauverdichter,
      /// <summary>
      /// Rover
      /// </summary>
      Rover,
      /// <summary>
      /// Rechner 
      /// </summary>
      Rechner,
    }

    /// <summary>
    /// LizenzServer-Prüfung für Anbauverdichter
    /// </summary>
    /// <param name="_csSeriennummer">Seriennummer</param>
    /// <param name="_eProgramm">OBMENO Programm</param>
    /// <param name="_Version">Assemblyversion des Programms</param>
    /// <param name="_eAldenorLanguage">Language</param>
    /// <returns>true wenn gültig, false wenn ungültig</returns>
    [Obsolete("This Method ist deprecated, please use this Method with the parameter of eAssembly")]
    public Boolean Check_Lizenz_Verdichter(String _csSeriennummer, eProgram _eProgramm, Version _Version, eAldenorLanguage _eAldenorLanguage)
    {
      // Deprecated overload that always passes WindowsForms, so any dialog runs on its own STA
      // thread and the call blocks until the dialog closes.
      return Check_Lizenz_Verdichter(_csSeriennummer, _eProgramm, _Version, _eAldenorLanguage, eParentAssembly.WindowsForms);
    }
    /// <summary>
    /// LizenzServer-Prüfung für Rover
    /// </summary>
    /// <param name="_csSeriennummer">Seriennummer</param>
    /// <param name="_eProgramm">OBMENO Programm</param>
    /// <param name="_Version">Assemblyversion des Programms</param>
    /// <param name="_eAldenorLanguage">Language</param>
    /// <returns>true wenn gültig, false wenn ungültig</returns>
    [Obsolete("This Method ist deprecated, please use this Method with the parameter of eAssembly")]
    public Boolean Check_Lizenz_Rover_S1(String _csSeriennummer, eProgram _eProgramm, Version _Version, eAldenorLanguage _eAldenorLanguage)
    {
      // Deprecated overload; like the one above it always passes WindowsForms.
      return Check_Lizenz_Rover_S1(_csSeriennummer, _eProgramm, _Version, _eAldenorLanguage, eParentAssembly.WindowsForms);
    }
    /// <summary>
    /// LizenzServerprüfung
    /// </summary>
    /// <param name="_eProgramm">Programm</param>
    /// <param name="_Version">Assemblyversion</param>
    /// <param name="_eAldenorLanguage">Sprache</param>
    /// <returns>true wenn gültig, false wenn ungültig</returns>
    [Obsolete("This Method ist deprecated, please use this Method with the parameter of eAssembly")]
    public Boolean Check_Lizenz(eProgram _eProgramm, Version _Version, eAldenorLanguage _eAldenorLanguage)
    {
      // Deprecated overload; like the ones above it always passes WindowsForms.
      return Check_Lizenz(_eProgramm, _Version, _eAldenorLanguage, eParentAssembly.WindowsForms);
    }

    /// <summary>
    /// LizenzServer-Prüfung für Anbauverdichter
    /// </summary>
    /// <param name="_csSeriennummer">Seriennummer</param>
    /// <param name="_eProgramm">OBMENO Programm</param>
    /// <param name="_Version">Assemblyversion des Programms</param>
    /// <param name="_eAldenorLanguage">Language</param>
    /// <param name="_eAssembly">WindowsForms or WPF</param>
    /// <returns>true wenn gültig, false wenn ungültig</returns>
    public Boolean Check_Lizenz_Verdichter(String _csSeriennummer, eProgram _eProgramm, Version _Version, eAldenorLanguage _eAldenorLanguage, eParentAssembly _eAssembly)
    {
      // Stored before anything else so that a download triggered further down shows its dialogs
      // with the caller's toolkit.
      m_eParentAssembly = _eAssembly;
      // The "AV-" prefix makes GetLizenzIDTyp classify the key as Anbauverdichter, so
      // Set_VerionInSL sends no version reports for it. Example: serial "4711" gives key
      // "AV-4711".
      String csAnbauverdichterID = "AV-" + _csSeriennummer;

      m_eAldenorLanguage = _eAldenorLanguage;

      // Only one program value is accepted; any other returns false at once, with no dialog and no
      // file access.
      switch (_eProgramm)
      {
        case eProgram.OBMENO_VA_Assistent:
          break;
        default:
          return false;
      }

      // The first call of the process loads the license file; later calls reuse it.
      if (m_clLicenseXML == null)
        m_clLicenseXML = Get_All_License(false);

      // GetLicense returns null only when the key is missing, the file is not loaded, or the
      // stored value is null; an entry without license data is downloaded again inside GetLicense.
      License clLicenseCheck = GetLicense(csAnbauverdichterID);
      if (clLicenseCheck == null)
      {
        bool bdummy = false;
        // The not-found flag is not used; only a null result matters.
        License clTempLicense = Get_Lizenzdaten_online(csAnbauverdichterID, ref bdummy);
        if (clTempLicense != null)
        {
          // The new device entry is saved at once, so later starts find it locally without another
          // download.
          m_clLicenseXML.License.Add(csAnbauverdichterID, clTempLicense);
          m_clLicenseXML.Save(m_csLicenseFullFilePath);

          clLicenseCheck = GetLicense(csAnbauverdichterID);
        }
      }

      Boolean bContainsKey = false;
      // A valid entry ends the check; any other outcome, including no entry at all, shows the
      // expired dialog and returns false.
      if (CheckLizenzInternal(_eProgramm, _Version, clLicenseCheck, ref bContainsKey))
        return true;
      else
      {
        switch (m_eParentAssembly)
        {
          case eParentAssembly.WindowsForms:
            // The dialog runs on its own thread set to STA, and Join blocks the caller until the
            // user closes it.
            Thread CheckThread = new Thread(() =>
            {
              LizenzDialog_View LizenzNotPayedDialog = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.LizenzExpired, DateTime.Now, m_eAldenorLanguage);
              LizenzNotPayedDialog.ShowDialog();
            });
            CheckThread.SetApartmentState(ApartmentState.STA);
            CheckThread.Start();
            CheckThread.Join();
            break;
          // For WPF callers the dialog opens modally on the calling thread.
          case eParentAssembly.WPF:
            LizenzDialog_View LizenzNotPayedDialogWPF = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.LizenzExpired, DateTime.Now, m_eAldenorLanguage);
            LizenzNotPayedDialogWPF.ShowDialog();
            break;
        }

        return false;
      }
    }
    /// <summary>
    /// LizenzServer-Prüfung für Rover
    /// </summary>
    /// <param name="_csSeriennummer">Seriennummer</param>
    /// <param name="_eProgramm">OBMENO Programm</param>
    /// <param name="_Version">Assemblyversion des Programms</param>
    /// <param name="_eAldenorLanguage">Language</param>
    /// <param name="_eAssembly">WindowsForms or WPF</param>
    /// <returns>true wenn gültig, false wenn ungültig</returns>
    public Boolean Check_Lizenz_Rover_S1(String _csSeriennummer, eProgram _eProgramm, Version _Version, eAldenorLanguage _eAldenorLanguage, eParentAssembly _eAssembly)
    {
      // The "RO-S1-" prefix is part of the key; GetLizenzIDTyp reads only "RO", so both Rover
      // variants count as Rover.
      return Check_Lizenz_Rover("RO-S1-" + _csSeriennummer, _eProgramm, _Version, _eAldenorLanguage, _eAssembly);
    }

    /// <summary>
    /// LizenzServer-Prüfung für Rover
    /// </summary>
    /// <param name="_csSeriennummer">Seriennummer</param>
    /// <param name="_eProgramm">OBMENO Programm</param>
    /// <param name="_Version">Assemblyversion des Programms</param>
    /// <param name="_eAldenorLanguage">Language</param>
    /// <param name="_eAssembly">WindowsForms or WPF</param>
    /// <returns>true wenn gültig, false wenn ungültig</returns>
    public Boolean Check_Lizenz_Rover_S2(String _csSeriennummer, eProgram _eProgramm, Version _Version, eAldenorLanguage _eAldenorLanguage, eParentAssembly _eAssembly)
    {
      // Same as the S1 variant with prefix "RO-S2-"; the two serial ranges get separate keys.
      return Check_Lizenz_Rover("RO-S2-" + _csSeriennummer, _eProgramm, _Version, _eAldenorLanguage, _eAssembly);
    }

    /// <summary>
    /// Unlike the Anbauverdichter check, this looks at the cached entry first and goes online only
    /// when no entry with license data exists; it never shows a dialog.
    /// </summary>
    private Boolean Check_Lizenz_Rover(String _csSeriennummer, eProgram _eProgramm, Version _Version, eAldenorLanguage _eAldenorLanguage, eParentAssembly _eAssembly)
    {
      m_eParentAssembly = _eAssembly;
      m_eAldenorLanguage = _eAldenorLanguage;

      switch (_eProgramm)
      {
        case eProgram.OBMENO_Rover_Tilt:
          break;
        default:
          return false;
      }

      // Set to true by CheckLizenzInternal as soon as the entry exists with a license data list,
      // even when no product in it matches.
      Boolean bContainsKey = false;

      if (m_clLicenseXML == null)
        m_clLicenseXML = Get_All_License(false);

      License clLicenseCheck = GetLicense(_csSeriennummer);
      if (CheckLizenzInternal(_eProgramm, _Version, clLicenseCheck, ref bContainsKey))
        return true;
      else
      {
        // Only a device with no usable local entry is looked up online; a known device whose
        // license fails returns false without a download.
        if (!bContainsKey)
        {
          bool bdummy = false;
          clLicenseCheck = Get_Lizenzdaten_online(_csSeriennummer, ref bdummy);

          if (clLicenseCheck != null)
          {
            // The download is cached and saved so the next start can check offline.
            m_clLicenseXML.License.Add(_csSeriennummer, clLicenseCheck);
            m_clLicenseXML.Save(m_csLicenseFullFilePath);
          }
          // A failed download passes null here, which makes CheckLizenzInternal return false.
          return CheckLizenzInternal(_eProgramm, _Version, clLicenseCheck, ref bContainsKey);
        }
        else
          return false;
      }
    }

    /// <summary>
    /// LizenzServerprüfung
    /// </summary>
    /// <param name="_eProgramm">Programm</param>
    /// <param name="_Version">Assemblyversion</param>
    /// <param name="_eAldenorLanguage">Sprache</param>
    /// <param name="_eAssembly">WindowsForms or WPF</param>
    /// <returns>true wenn gültig, false wenn ungültig</returns>
    public Boolean Check_Lizenz(eProgram _eProgramm, Version _Version, eAldenorLanguage _eAldenorLanguage, eParentAssembly _eAssembly)
    {
      m_eParentAssembly = _eAssembly;
      m_eAldenorLanguage = _eAldenorLanguage;

      // The listed programs are checked; every other program value is allowed to start without any
      // check.
      switch (_eProgramm)
      {
        case eProgram.OBMENO_NAVI:
        case eProgram.BRILAZA:
        case eProgram.OBMENO_3D_Planmanager:
        case eProgram.OBMENO_Baugrubenassistent:
        case eProgram.OBMENO_HBA_Assistent:
        case eProgram.OBMENO_VA_Assistent:
        case eProgram.OBMENO_Transdienst:
        case eProgram.OBMENO_AMA:
          break;
        default:
          return true;
      }

      Boolean bContainsKeyLincense = false;
      Boolean bContainsKeyDongle = false;

      if (m_clLicenseXML == null)
        m_clLicenseXML = Get_All_License(false);
      // The computer ID entry is tried first; the dongle entry only when that fails.
      License clLicense = GetLicense(Get_Rechner_ID());

      // Default
      if (CheckLizenzInternal(_eProgramm, _Version, clLicense, ref bContainsKeyLincense))
        return true;
      else
      {
        // Get_Dongle_ID runs the dongle authentication on each call, here twice; a null or empty
        // ID means no dongle and skips this step.
        if (!String.IsNullOrEmpty(Get_Dongle_ID()))
        {
          License clLicenseDongle = GetLicense(Get_Dongle_ID());
          if (CheckLizenzInternal(_eProgramm, _Version, clLicenseDongle, ref bContainsKeyDongle))
            return true;
        }

        // The program in the case below gets neither the expired dialog nor the demo path when
        // both IDs fail.
        switch (_eProgramm)
        {
          case eProgram.OBMENO_Transdienst:
            return false;
          default:
            break;
        }
        // An entry with license data exists for the computer or the dongle but holds no valid
        // license for this program, so the expired dialog is shown and start is refused.
        if (bContainsKeyLincense || bContainsKeyDongle)
        {
          // es exsistiert ein Lineseneintrag
          // Machine or Dongle ist gefunden && licensecontainslincensedata
          // Benutzter nicht vorhandne oder inaktiven Lizenz
          switch (m_eParentAssembly)
          {
            case eParentAssembly.WindowsForms:
              Thread CheckThread = new Thread(() =>
              {
                LizenzDialog_View LizenzNotPayedDialog = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.LizenzExpired, DateTime.Now, m_eAldenorLanguage);
                LizenzNotPayedDialog.ShowDialog();
              });
              CheckThread.SetApartmentState(ApartmentState.STA);
              CheckThread.Start();
              CheckThread.Join();
              break;
            case eParentAssembly.WPF:
              LizenzDialog_View LizenzNotPayedDialogWPF = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.LizenzExpired, DateTime.Now, m_eAldenorLanguage);
              LizenzNotPayedDialogWPF.ShowDialog();
              break;
          }
          return false;
        }
        else
        {
          // Es existiert kein Lineseneintrag
          // es wird geguckt ob eine Dempoinslizenz vorhanden ist und diese noch gültig
          // !=> demo expired -> unfunction
          Boolean bStartCancel = false;
          // No entry has license data: Check_Demo either accepts a running demo, offers to start a
          // new one, or reports it as expired.
          if (Check_Demo(_eProgramm, _Version, ref bStartCancel))
            return true;
          else
          {
            // The user declined to start a demo in the DemoStart dialog, so start is refused
            // without another dialog.
            if (bStartCancel)
              return false;

            // For the program in the case below an expired demo returns false with no dialog.
            switch (_eProgramm)
            {
              case eProgram.OBMENO_3D_Planmanager:
                return false;
            }

            // For other programs the DemoExpired dialog is shown and the method then returns true,
            // so the program still starts after the notice.
            switch (m_eParentAssembly)
            {
              case eParentAssembly.WindowsForms:
                Thread CheckThread = new Thread(() =>
                {
                  LizenzDialog_View LizenzNotPayedDialog = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.DemoExpired, DateTime.Now, m_eAldenorLanguage);
                  LizenzNotPayedDialog.ShowDialog();
                });
                CheckThread.SetApartmentState(ApartmentState.STA);
                CheckThread.Start();
                CheckThread.Join();
                break;
              case eParentAssembly.WPF:
                LizenzDialog_View LizenzNotPayedDialogWPF = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.DemoExpired, DateTime.Now, m_eAldenorLanguage);
                LizenzNotPayedDialogWPF.ShowDialog();
                break;
            }
            return true;
          }
        }
      }
    }

    /// <summary>
    /// Returns the contract model of the first demo entry whose ProduktID equals the program's enum
    /// value, or None when there is none; the backup file fills an empty demo list first. It never
    /// changes a demo's state, so an entry past its end date still reads Demo until the private
    /// Check_Demo marks it expired.
    /// </summary>
    public eLizenz Check_Demo(eProgram _eProgramm, Version _Version)
    {
      // Get_All_License(false) returns the cached file when it holds entries, so this usually
      // costs no disk or network access.
      m_clLicenseXML = Get_All_License(false);

      Logger.writeToLogFile("LizenzServer: Check_Demo");
      if (m_clLicenseXML.Demo.Count == 0 && System.IO.File.Exists(m_csLicenseSaveFullFilePath))
      {
        List<LicenseLizenz> clDemoList = LicenseXML.Open_SaveDemo(m_csLicenseSaveFullFilePath);
        m_clLicenseXML.Demo = clDemoList;
        m_clLicenseXML.Save(m_csLicenseFullFilePath);
      }

      foreach (LicenseLizenz clTempLizenz in m_clLicenseXML.Demo)
      {
        if ((Int32)_eProgramm == clTempLizenz.ProduktID)
        {
          return clTempLizenz.Vertragsmodell;
        }
      }

      return eLizenz.None;
    }
    /// <summary>
    /// True only when the first demo entry for the program still has model Demo; Demo_expired or
    /// any other model gives false, as does having no entry. Dates are not compared here.
    /// </summary>
    public Boolean Check_Demo_bool(eProgram _eProgramm, Version _Version)
    {
      m_clLicenseXML = Get_All_License(false);

      Logger.writeToLogFile("LizenzServer: Check_Demo");
      if (m_clLicenseXML.Demo.Count == 0 && System.IO.File.Exists(m_csLicenseSaveFullFilePath))
      {
        List<LicenseLizenz> clDemoList = LicenseXML.Open_SaveDemo(m_csLicenseSaveFullFilePath);
        m_clLicenseXML.Demo = clDemoList;
        m_clLicenseXML.Save(m_csLicenseFullFilePath);
      }

      foreach (LicenseLizenz clTempLizenz in m_clLicenseXML.Demo)
      {
        if ((Int32)_eProgramm == clTempLizenz.ProduktID)
        {
          if (clTempLizenz.Vertragsmodell == eLizenz.Demo)
            return true;
          else
            return false;
        }
      }

      return false;
    }

    /// <summary>
    /// Get RechnerID
    /// </summary>
    /// <returns>ID als String</returns>
    public String Get_Rechner_ID()
    {
      // Uses the cache; the computed value always starts with "R-", so the WMI queries below run
      // once.
      if (!String.IsNullOrEmpty(m_csRechner_ID))
        return m_csRechner_ID;

      String CPUID = String.Empty;
      String BoardID = String.Empty;

      try
      {
        // Only the first processor returned by WMI is used.
        ManagementClass mangnmt = new ManagementClass("win32_processor");
        ManagementObjectCollection mcol = mangnmt.GetInstances();

        foreach (ManagementObject strt in mcol)
        {
          CPUID = strt.Properties["processorID"].Value.ToString();
          break;
        }
        // Falls manche Hersteller keine CPU-Nummer hinterlegen, bekommt man hier Muell.
        // Lass‘ uns zumindest mit einem konstanten String testen.
        if (CPUID.Contains("fill"))
          CPUID = "NOID";

        // Every board instance is read and the last one wins.
        ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2",
          "SELECT * FROM Win32_BaseBoard");

        foreach (ManagementObject wmi in searcher.Get())
        {
          BoardID = wmi["SerialNumber"].ToString();
        }
      }
      catch (NotImplementedException)
      {
        // Mono has no WMI: both parts stay empty, as when WMI finds no processor or board.
      }
      // This check sits outside the try so that it also runs when the WMI block was left early.
      if (BoardID.Contains("fill"))
        BoardID = "NOID";

      // Example: processor ID "ABC " and board serial "123" give "R-ABC-123"; with no WMI data at
      // all the result is "R--".
      m_csRechner_ID = "R-" + CPUID.TrimEnd() + "-" + BoardID.TrimEnd();
      return m_csRechner_ID;
    }
    /// <summary>
    /// Get RechnerID_New
    /// </summary>
    /// <returns>ID als String</returns>
    public String Get_Rechner_ID_New()
    {
      // Cached after the first call, as with the old-style ID.
      if (!String.IsNullOrEmpty(m_csRechner_ID_New))
        return m_csRechner_ID_New;

      String UUID = String.Empty;

      try
      {
        ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2",
              "SELECT * FROM win32_ComputerSystemProduct");

        foreach (ManagementObject wmi in searcher.Get())
        {
          UUID = wmi["UUID"].ToString();
          // Dashes in the UUID become "*" so the dashes in the ID only separate its parts.
          // Example: "12-34" turns into "12*34".
          UUID = UUID.Replace("-", "*");
        }
      }
      catch (NotImplementedException)
      {
        // Mono has no WMI: the UUID stays empty, as when WMI finds no product entry.
      }

      // The new-style ID extends the old one, so it also starts with "R-" and counts as Rechner.
      // Example: "R-ABC-123" and UUID "12*34" give "R-ABC-123-12*34".
      m_csRechner_ID_New = Get_Rechner_ID() + "-" + UUID.TrimEnd();
      return m_csRechner_ID_New;
    }
    /// <summary>
    /// Get DongleID
    /// </summary>
    /// <returns>ID als String</returns>
    public String Get_Dongle_ID()
    {
      uint[] Production = { 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000 };


      // One-element buffers for the SGLock calls; dwData[0] receives the serial number.
      uint[] Handle = new uint[1];
      uint[] dwData = new uint[1];

      // A status of 0 from the authentication is needed before the serial number is read; any
      // other status ends with a logged failure and null.
      uint dwStatus = SGLock.SglAuthent(Production);
      if (dwStatus == 0)
      {


        // Read from current device
        dwStatus = SGLock.SglReadSerialNumber(Handle[0], dwData);
        // Status 0 yields "D-" plus the decimal serial, e.g. 4711 gives "D-4711"; the listed codes
        // return null after logging, and any other code falls through to the authentication log
        // below and also returns null.
        switch (dwStatus)
        {
          case 0:
            Logger.writeToLogFile("LizenzServer: GetDongle_ID success: D-" + dwData[0].ToString());
            return ("D-" + dwData[0].ToString()).TrimEnd();
          case 1:
          case 5:
          case 6:
          case 7:
          case 8:
          case 9:
          case 10:
            Logger.writeToLogFile("LizenzServer: GetDongle_ID failed:" + dwStatus.ToString());
            return null;
        }

      }
      Logger.writeToLogFile("LizenzServer: GetDongle_ID failed: Authentication");
      return null;
    }
    /// <summary>
    /// Get TeamviewerID
    /// </summary>
    /// <returns>ID als String</returns>
    public String Get_TeamViewerID()
    {
      // The ID from this singleton is sent as the tv parameter of every license download.
      ITeamviewer clTeamviewer = TeamViewer.Instance;
      return clTeamviewer.GetTeamViewerID();
    }

    /// <summary>
    /// Alle Lizenzdaten holen
    /// </summary>
    /// <param name="_bonline">Online oder offline<para>true - Online</para></param>
    /// <returns></returns>
    public LicenseXML Get_All_License(Boolean _bonline)
    {
      // For callers that do not need to know whether a download succeeded.
      Boolean bDummy = false;
      return Get_All_License(_bonline, ref bDummy);
    }
    /// <summary>
    /// Alle Lizenzdaten holen
    /// </summary>
    /// <param name="_bonline">Online oder offline<para>true - Online</para></param>
    /// <param name="_bDownloadSuccesfull">Referenz - Ob die Lizenz noch online erneuert werden kann</param>
    /// <returns></returns>
    public LicenseXML Get_All_License(Boolean _bonline, ref Boolean _bDownloadSuccesfull)
    {
      // Ends with the cached file returned; along the way it may read the file, replace it for
      // another computer, download each known ID, show the update dialog and save.
      Logger.writeToLogFile("LizenzServer: Get_AllLicense");


      // Offline requests are served from memory once a file with at least one entry is loaded; an
      // empty entry list counts as not loaded and forces a reload.
      if (!_bonline && m_clLicenseXML != null && m_clLicenseXML.License.Count != 0)
        return m_clLicenseXML;
      else
      {
        if (System.IO.File.Exists(m_csLicenseFullFilePath))
        {
          Logger.writeToLogFile("LizenzServer: License File Exist");

          m_clLicenseXML = LicenseXML.Open(m_csLicenseFullFilePath);
          Logger.writeToLogFile("LizenzServer: License Opened");

          // A file made for this computer but without the new-style ID is moved to the new ID
          // through Update_Rechner_ID.
          if (m_clLicenseXML.MainID == Get_Rechner_ID())
          {
            if (String.IsNullOrEmpty(m_clLicenseXML.MainID_2))
              Update_Rechner_ID();
          }

          // The file belongs to another computer ID: its entries are dropped, the demo backup file
          // is deleted, a fresh file with this computer's two IDs replaces it, and a download is
          // forced.
          if (m_clLicenseXML.MainID != Get_Rechner_ID())
          {
            Logger.writeToLogFile("LizenzServer: License ID does not match computer_ID. License-File will be deleted.");
            // Lizenzdatei löschen
            try
            {
              _bonline = true;

              System.IO.File.Delete(m_csLicenseSaveFullFilePath);
              Logger.writeToLogFile("LizenzServer: LicenseFile is deleted");

              m_clLicenseXML = new LicenseXML();
              m_clLicenseXML.MainID = Get_Rechner_ID();
              m_clLicenseXML.MainID_2 = Get_Rechner_ID_New();
            }
            catch (Exception ex)
            {
              Logger.writeToLogFile("LizenzServer: LicenseFile Exeption: " + ex.Message);
            }
          }
          try
          {
            // Going offline needs MainID set, NextLizenz not yet passed and the MainID entry
            // holding license data. If the key is missing, FirstOrDefault yields a pair with a
            // null Value, the property access throws, and the catch below forces a download as
            // well.
            if ((!String.IsNullOrEmpty(m_clLicenseXML.MainID) && DateTime.Now <= m_clLicenseXML.NextLizenz)
              && m_clLicenseXML.License.Where(X => X.Key == m_clLicenseXML.MainID).FirstOrDefault().Value.Lizenzdaten.Count != 0)
            { }
            else
              _bonline = true;

            // The same test for MainID_2, so both IDs must be complete for the file to be used
            // offline.
            if ((!String.IsNullOrEmpty(m_clLicenseXML.MainID_2) && DateTime.Now <= m_clLicenseXML.NextLizenz)
            && m_clLicenseXML.License.Where(X => X.Key == m_clLicenseXML.MainID_2).FirstOrDefault().Value.Lizenzdaten.Count != 0)
            { }
            else
              _bonline = true;
          }
          catch
          {
            _bonline = true;
          }

          // A download also happens when the file was last changed more than 7 days ago. Example:
          // Modified 8.5 days back gives TotalDays 8.5 > 7. The single "|" evaluates both sides,
          // with no effect here.
          if ((DateTime.Now - m_clLicenseXML.Modified).TotalDays > 7 | _bonline == true)
          {
            Logger.writeToLogFile("LizenzServer: Download new License");
            // Downloaden bzw updaten der Lizenzdatei

            List<String> clIDList = new List<string>(m_clLicenseXML.License.Keys);
            // With no stored keys the list gets the old-style computer ID; after that the count is
            // one, so the next line adds the new-style ID only when it was already stored.
            if (clIDList.Count == 0 && !clIDList.Contains(Get_Rechner_ID()))
              clIDList.Add(Get_Rechner_ID());

            if (clIDList.Count == 0 && !clIDList.Contains(Get_Rechner_ID_New()))
              clIDList.Add(Get_Rechner_ID_New());

            // A dongle ID, when present and not yet listed, is downloaded too.
            String csDonlgeID = Get_Dongle_ID();
            if (!String.IsNullOrEmpty(csDonlgeID) && !clIDList.Contains(csDonlgeID))
              clIDList.Add(csDonlgeID);

            // Each ID is downloaded on its own; one success is enough to set the success flag,
            // clear the grace deadline in LastStart and move NextLizenz three calendar months
            // ahead.
            foreach (String csLicenseID in clIDList)
            {
              Boolean bTemp = false;
              License clTempLicense = Get_Lizenzdaten_online(csLicenseID, ref bTemp);
              if (clTempLicense != null)
              {
                _bDownloadSuccesfull = true;
                m_clLicenseXML.LastStart = new DateTime();
                m_clLicenseXML.NextLizenz = DateTime.Now.AddMonths(3);

                // A known key gets its entry replaced by the fresh download.
                if (m_clLicenseXML.License.ContainsKey(csLicenseID))
                {
                  m_clLicenseXML.License[csLicenseID] = clTempLicense;

                  // When the new-style computer ID was downloaded, the same license also replaces
                  // the entry under the old-style ID, so both keys stay in step.
                  if (csLicenseID == Get_Rechner_ID_New())
                  {
                    License clNewLicense = Get_Lizenzdaten_online(csLicenseID, ref bTemp);
                    clNewLicense.LizenzID = Get_Rechner_ID();

                    if (m_clLicenseXML.License.ContainsKey(Get_Rechner_ID()))
                      m_clLicenseXML.License[Get_Rechner_ID()] = clTempLicense;
                  }
                }
                else
                {
                  // Keys not yet stored, such as a newly found dongle, are added.
                  m_clLicenseXML.License.Add(csLicenseID, clTempLicense);
                }
              }
              else
              {
                // Keine Gültige Lizenz vorhanden
                // NextLicense kleiner als das heurige Datum

                if (m_clLicenseXML.NextLizenz < DateTime.Now)
                {
                  // The download failed and NextLizenz has passed, so the grace period logic below
                  // runs on every start until a download succeeds.
                  Logger.writeToLogFile("LizenzServer: NextLizenz " + m_clLicenseXML.NextLizenz.ToString("yyyy.MM.dd"));
                  // Wenn die Endlosschleife (LastStart) nicht gesetzt ist, dann wird sie gestartet

                  // Wenn die Endlosschleife (LastStart) gesetzt ist, dann wird die Lizenzdialog angezeigt, welcher Heute endet
                  if (m_clLicenseXML.LastStart == new DateTime())
                  {
                    // LastStart is set once to 14 days from now; later failures keep that date, so
                    // the dialog counts down to the same deadline, and Check_Kauf and Check_Miete
                    // refuse licenses without end date once it has passed.
                    m_clLicenseXML.LastStart = DateTime.Now.AddDays(14);
                    Logger.writeToLogFile("LizenzServer: Set Last Start to " + DateTime.Now.AddDays(14).ToString("yyyy.MM.dd"));
                  }

                  // The LizenzUpdate dialog shows LastStart as its end date, on an STA thread for
                  // WindowsForms and on the calling thread for WPF.
                  switch (m_eParentAssembly)
                  {
                    case eParentAssembly.WindowsForms:
                      Thread CheckThread = new Thread(() =>
                      {
                        LizenzDialog_View LizenzUpdateDialog = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.LizenzUpdate, m_clLicenseXML.LastStart, m_eAldenorLanguage);
                        LizenzUpdateDialog.ShowDialog();
                      });
                      CheckThread.SetApartmentState(ApartmentState.STA);
                      CheckThread.Start();
                      CheckThread.Join();
                      break;
                    case eParentAssembly.WPF:
                      LizenzDialog_View LizenzUpdateDialogWPF = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.LizenzUpdate, m_clLicenseXML.LastStart, m_eAldenorLanguage);
                      LizenzUpdateDialogWPF.ShowDialog();
                      break;
                  }
                }
              }
            }

            // Saved after the download pass whether all, some or no IDs succeeded, which also
            // keeps a new LastStart.
            m_clLicenseXML.Save(m_csLicenseFullFilePath);
          }
        }
        else
        {
          // Erstellung der Lizenzdatei
          Logger.writeToLogFile("LizenzServer: Create new License");
          // No file yet: a new one is built for this computer with both IDs, and both are
          // downloaded.
          m_clLicenseXML = new LicenseXML();
          m_clLicenseXML.MainID = Get_Rechner_ID();
          m_clLicenseXML.MainID_2 = Get_Rechner_ID_New();

          Boolean bTemp = false;
          License clTempLicense = Get_Lizenzdaten_online(m_clLicenseXML.MainID, ref bTemp);
          License clTempLicense2 = Get_Lizenzdaten_online(m_clLicenseXML.MainID_2, ref bTemp);
          // If the old-style ID is known to the server, its license is stored under both keys and
          // the server is asked to register the new-style ID.
          if (clTempLicense != null)
          {
            Logger.writeToLogFile("LizenzServer: 1");
            m_clLicenseXML.License.Add(m_clLicenseXML.MainID, clTempLicense);
            m_clLicenseXML.License.Add(m_clLicenseXML.MainID_2, clTempLicense);
            Update_Rechner_ID();
          }
          else if (clTempLicense2 != null)
          {
            Logger.writeToLogFile("LizenzServer: 2");
            m_clLicenseXML.License.Add(m_clLicenseXML.MainID, clTempLicense2);
            m_clLicenseXML.License.Add(m_clLicenseXML.MainID_2, clTempLicense2);
          }

          // Demo periods survive a lost license file because they are taken back from the backup
          // file here.
          if (System.IO.File.Exists(m_csLicenseSaveFullFilePath))
          {
            List<LicenseLizenz> clDemoList = LicenseXML.Open_SaveDemo(m_csLicenseSaveFullFilePath);
            m_clLicenseXML.Demo = clDemoList;
          }

          // Datei speichern
          m_clLicenseXML.Save(m_csLicenseFullFilePath);
        }
        // Both branches leave the loaded or newly built file in the field and return it.
        return m_clLicenseXML;
      }
    }
    /// <summary>
    /// LicenseDaten der zu prüfenden Lizenz/Gerät
    /// </summary>
    /// <param name="_ID">ID des zu prüfenden Geräts</param>
    /// <returns></returns>
    public License GetLicense(String _ID)
    {
      // Returns null until a file is loaded; the search compares each key with the ID by ordinal
      // string equality.
      if (m_clLicenseXML == null)
        return null;

      foreach (KeyValuePair<String, License> clPairLincese in m_clLicenseXML.License)
      {
        if (_ID == clPairLincese.Key)
        {
          // An entry whose license data list is empty is downloaded again; if that fails, the
          // empty entry is returned unchanged.
          if (clPairLincese.Value != null && clPairLincese.Value.Lizenzdaten.Count == 0)
          {
            bool bTemp = false;
            License tempLicense = Get_Lizenzdaten_online(_ID, ref bTemp);
            if (tempLicense != null)
            {
              // The loop is left by the return right after this write, so changing the dictionary
              // under the running enumerator has no effect.
              if (m_clLicenseXML.License.ContainsKey(_ID))
                m_clLicenseXML.License[_ID] = tempLicense;
              else
                m_clLicenseXML.License.Add(_ID, tempLicense);

              m_clLicenseXML.Save(m_csLicenseFullFilePath);
              return m_clLicenseXML.License[_ID];
            }
          }

          // Returns the stored value as is, which may be null.
          return clPairLincese.Value;
        }
      }

      return null;
    }
    /// <summary>
    /// Gives callers the live demo list, created empty if missing, so their changes go into the
    /// next Save; null when no file is loaded.
    /// </summary>
    public List<LicenseLizenz> GetDemo()
    {
      if (m_clLicenseXML == null)
        return null;

      if (m_clLicenseXML.Demo == null)
        m_clLicenseXML.Demo = new List<LicenseLizenz>();


      return m_clLicenseXML.Demo;
    }
    /// <summary>
    /// Prüft ob zum Programm und der aktuellen Version die Lizenz existiert
    /// </summary>
    /// <param name="_eProgramm">Programm</param>
    /// <param name="_Version">Version</param>
    /// <param name="_License">Lizenz</param>
    /// <param name="_Contains"></param>
    /// <returns></returns>
    private Boolean CheckLizenzInternal(eProgram _eProgramm, Version _Version, License _License, ref Boolean _Contains)
    {
      // The first entry whose ProduktID equals the program's enum value and whose model is Kauf,
      // Miete or Leasing decides the result; Demo and Demo_expired entries are skipped, so demos
      // are only judged by Check_Demo.
      Logger.writeToLogFile("LizenzServer: Check Lizenz");
      if (_License == null || _License.Lizenzdaten == null)
        return false;

      // Set as soon as the license carries a data list, even when no product in it matches;
      // callers use this to tell an unknown device from a refused one.
      _Contains = true;

      foreach (LicenseLizenz clLicenseLizenz in _License.Lizenzdaten)
      {
        if ((Int32)_eProgramm == clLicenseLizenz.ProduktID)
        {
          switch (clLicenseLizenz.Vertragsmodell)
          {
            case eLizenz.Kauf:
              Logger.writeToLogFile("LizenzServer: LizenzModel = Kauf");
              return Check_Kauf(clLicenseLizenz, _Version, ref _Contains);

            case eLizenz.Miete:
              Logger.writeToLogFile("LizenzServer: LizenzModel = Miete");
              return Check_Miete(clLicenseLizenz, _Version, ref _Contains);

            case eLizenz.Leasing:
              Logger.writeToLogFile("LizenzServer: LizenzModel = Leasing");
              return Check_Leasing(clLicenseLizenz, _Version, ref _Contains);

            case eLizenz.Demo:
            case eLizenz.Demo_expired:  
            default:
              break;
          }
        }
      }

      return false;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="_LicenseLizenz"></param>
    /// <param name="_Version"></param>
    /// <param name="_Contains"></param>
    /// <returns></returns>
    private Boolean Check_Kauf(LicenseLizenz _LicenseLizenz, Version _Version, ref Boolean _Contains)
    {
      // With active maintenance (PflegeVon set and PflegeBis empty or in the future) the license
      // holds until LizenzBis; a passed LizenzBis is accepted only when it equals NextLizenz while
      // the grace deadline in LastStart is still ahead. Without maintenance the major-version cap
      // below applies.
      Logger.writeToLogFile("LizenzServer: Check_Kauf");
      /*Lizenzinformationen unvollständig*/
      if (_LicenseLizenz.PflegeVon != null && (_LicenseLizenz.PflegeBis == null || _LicenseLizenz.PflegeBis > DateTime.Now))
      {
        if (_LicenseLizenz.LizenzBis != null && _LicenseLizenz.LizenzBis < DateTime.Now)
        {
          if (_LicenseLizenz.LizenzBis == this.m_clLicenseXML.NextLizenz && this.m_clLicenseXML.LastStart > DateTime.Now)
          {
            return true;
          }
          else
            return false;
        }
        else
          return true;
      }
      else
      {
        // A license without a version is tied to the running major version, and the file is saved
        // with it. Example: Version null and running 5.2 store "5"; a later 6.0 then fails because
        // 5 >= 6 is false.
        if (_LicenseLizenz.Version == null)
        {
          _LicenseLizenz.Version = _Version.Major.ToString();
          m_clLicenseXML.Save(m_csLicenseFullFilePath);
        }

        if (_LicenseLizenz.Version == null ||
            int.Parse(_LicenseLizenz.Version) >= _Version.Major)
        {
          // Testweise, wenn es keinen Zeitlimit der Lizenz gibt
          if (_LicenseLizenz.LizenzBis == null || _LicenseLizenz.LizenzBis == new DateTime())
          {
            // No end date: valid unless a grace deadline in LastStart is set and has passed.
            if (this.m_clLicenseXML.LastStart != new DateTime() && this.m_clLicenseXML.LastStart < DateTime.Now)
            {
              return false;
            }
            else
            {
              // Passiert im Loop wenn Lizenz offline (DemoExpired)
              return true;
            }
          }
          else
          {
            // With an end date the license holds until that moment.
            if (_LicenseLizenz.LizenzBis < DateTime.Now)
            {
              return false;
            }
            else
              return true;
          }

        }
        else
        {
          // Hauptversion der Software höher wie zugelassen
          return false;
        }
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="_LicenseLizenz"></param>
    /// <param name="_Version"></param>
    /// <param name="_Contains"></param>
    /// <returns></returns>
    private Boolean Check_Miete(LicenseLizenz _LicenseLizenz, Version _Version, ref Boolean _Contains)
    {
      // Rental uses the same date rules as purchase without maintenance, but no version cap.
      Logger.writeToLogFile("LizenzServer: Check Miete");

      if (_LicenseLizenz.LizenzBis == null || _LicenseLizenz.LizenzBis == new DateTime())
      {
        if (this.m_clLicenseXML.LastStart != new DateTime() && this.m_clLicenseXML.LastStart < DateTime.Now)
        {
          return false;
        }
        else
        {
          // Passiert im Loop wenn Lizenz offline (DemoExpired)
          return true;
        }
      }
      else
      {
        if (_LicenseLizenz.LizenzBis < DateTime.Now)
        {
          return false;
        }
        else
          return true;
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="_LicenseLizenz"></param>
    /// <param name="_Version"></param>
    /// <param name="_Contains"></param>
    /// <returns></returns>
    private Boolean Check_Leasing(LicenseLizenz _LicenseLizenz, Version _Version, ref Boolean _Contains)
    {
      Logger.writeToLogFile("LizenzServer: Check_Leasing");

      // Since && binds tighter than ||, product ID 27 takes the first branch whatever its
      // maintenance dates; every other product needs PflegeVon set and PflegeBis empty or in the
      // future.
      if (_LicenseLizenz.PflegeVon != null &&
        (_LicenseLizenz.PflegeBis == null || _LicenseLizenz.PflegeBis > DateTime.Now) ||
        (_LicenseLizenz.ProduktID == 27))
      {
        // A passed LizenzBis is accepted only when it equals NextLizenz and the grace deadline is
        // still ahead, as in Check_Kauf.
        if (_LicenseLizenz.LizenzBis != null && _LicenseLizenz.LizenzBis < DateTime.Now)
        {
          if (_LicenseLizenz.LizenzBis == this.m_clLicenseXML.NextLizenz && this.m_clLicenseXML.LastStart > DateTime.Now)
          {
            return true;
          }
          else
            return false;
        }
        else
          return true;
      }
      else
      {
        // Leasing without active maintenance is refused regardless of end date.
        return false;
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="_eProgramm"></param>
    /// <param name="_Version"></param>
    /// <param name="_bStartCancel"></param>
    /// <returns></returns>
    private Boolean Check_Demo(eProgram _eProgramm, Version _Version, ref Boolean _bStartCancel)
    {
      // A matching demo entry decides: it is marked Demo_expired on the first check after its
      // LizenzBis, with both files saved, and then returns false; otherwise it returns true.
      // Without an entry the user is offered a new demo.
      Logger.writeToLogFile("LizenzServer: Check_Demo");

      // 2017-12-06 Hier hole ich aus der Backup-Datei bzw. PUBLIC/PRSTM32.ACME Datei die Demoinformationen falls keine vorhanden
      if (m_clLicenseXML.Demo.Count == 0 && System.IO.File.Exists(m_csLicenseSaveFullFilePath))
      {
        List<LicenseLizenz> clDemoList = LicenseXML.Open_SaveDemo(m_csLicenseSaveFullFilePath);
        m_clLicenseXML.Demo = clDemoList;
        m_clLicenseXML.Save(m_csLicenseFullFilePath);
      }

      foreach (LicenseLizenz clTempLizenz in m_clLicenseXML.Demo)
      {
        if ((Int32)_eProgramm == clTempLizenz.ProduktID)
        {
          // The expired state is written to the cache and the backup file, so deleting the cache
          // alone does not restart the demo.
          if (clTempLizenz.LizenzBis < DateTime.Now && clTempLizenz.Vertragsmodell != eLizenz.Demo_expired)
          {
            clTempLizenz.Vertragsmodell = eLizenz.Demo_expired;
            m_clLicenseXML.Save(m_csLicenseFullFilePath);
            m_clLicenseXML.Save_SaveDemo(m_csLicenseSaveFullFilePath);

            return false;
          }
          else if (clTempLizenz.Vertragsmodell == eLizenz.Demo_expired)
            return false;
          else
            return true;
        }
      }

      Boolean Result = false;
      switch (m_eParentAssembly)
      {
        case eParentAssembly.WindowsForms:
          Thread CheckThread = new Thread(() =>
          {
            LizenzDialog_View DemoStartDialog = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.DemoStart, DateTime.Now.AddDays(24), m_eAldenorLanguage);
            DemoStartDialog.ShowDialog();
            // The result is captured by the lambda and read after Join, when the dialog thread has
            // ended.
            Result = DemoStartDialog.DialogResult.Value;
          });
          CheckThread.SetApartmentState(ApartmentState.STA);
          CheckThread.Start();
          CheckThread.Join();
          break;
        case eParentAssembly.WPF:
          // The offered end date of 24 days matches the demo added below.
          LizenzDialog_View DemoStartDialogWPF = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.DemoStart, DateTime.Now.AddDays(24), m_eAldenorLanguage);
          DemoStartDialogWPF.ShowDialog();
          Result = DemoStartDialogWPF.DialogResult.Value;
          break;
      }

      if (Result)
      {
        List<LicenseLizenz> clDemoList = m_clLicenseXML.Demo;
        // The new demo covers 24 days from now and stores the running major version.
        clDemoList.Add(new LicenseLizenz()
        {
          ProduktID = (Int32)_eProgramm,
          Produkt = _eProgramm.ToString(),
          LizenzVon = DateTime.Now,
          LizenzBis = DateTime.Now.AddDays(24),
          Version = _Version.Major.ToString(),
          Vertragsmodell = eLizenz.Demo
        });
        m_clLicenseXML.Save(m_csLicenseFullFilePath);
        m_clLicenseXML.Save_SaveDemo(m_csLicenseSaveFullFilePath);
        return true;
      }
      else
      {
        // Tells Check_Lizenz that the user declined, so it refuses start without showing the
        // DemoExpired dialog.
        _bStartCancel = true;
        return false;
      }
    }
    /// <summary>
    /// Version der SW in SL schreiben
    /// </summary>
    /// <param name="_csLizenzID">LizenzID des Lizenzeninhabers</param>
    /// <param name="_Programm">die ProgramID der Software</param>
    /// <param name="_csAssemblyVersion">Zu schreibende Desktopversion</param>
    private void Set_VerionInSL(String _csLizenzID, eProgram _Programm, String _csAssemblyVersion)
    {
      // Only IDs classed as Rechner report versions, i.e. those starting with "R" or "D"; device
      // keys with "AV" or "RO" are skipped.
      if (GetLizenzIDTyp(_csLizenzID) == eLizenzIDTyp.Rechner)
      {
        Logger.writeToLogFile("LizenzServer: Write Version in SL");
        String csRequest = String.Format("{0}key={1}&p={2}&v={3}", m_csAdressVersion, _csLizenzID, (Int32)_Programm, _csAssemblyVersion);
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(csRequest);
        // Timeout in milliseconds. Any exception here passes through VersionsToSL into the catch
        // of Get_Lizenzdaten_online, which then returns null for that ID.
        request.Timeout = 1000;


        WebResponse response = request.GetResponse();
        Stream dataStream = response.GetResponseStream();
        StreamReader reader = new StreamReader(dataStream);
        String cs = reader.ReadToEnd();
        Logger.writeToLogFile("LizenzServer: Version in SL: " + _Programm.ToString() + " Version: " + _csAssemblyVersion + " - Request: " + cs);
        response.Close();
        reader.Close();
      }
    }
    /// <summary>
    /// Aktuelle Lizenzdaten vom Server holen
    /// </summary>
    /// <param name="_csLizenzID">LizenzID des Lizenzeninhabers</param>
    /// <param name="_ID_NotFound">ID nicht vorhanden</param>
    /// <returns>Die Lizenzdaten zum Lizenzeninhaber</returns>
    private License Get_Lizenzdaten_online(String _csLizenzID, ref Boolean _ID_NotFound)
    {
      // Reset first so a flag from an earlier call never carries over.
      _ID_NotFound = false;

      try
      {
        Logger.writeToLogFile("LizenzServer: Download ID: " + _csLizenzID);
        String url = String.Format("{0}key={1}&tv={2}", m_csAdressLizenz, _csLizenzID, Get_TeamViewerID());

        // WebClient throws on an HTTP error status, so a missing ID ends in the catch below.
        String responseFromServer = new WebClient().DownloadString(url);

        XmlSerializer serializer = new XmlSerializer(typeof(License));
        // The response body must be XML that XmlSerializer maps onto License; anything else throws
        // and yields null.
        License clResult = (License)serializer.Deserialize(GenerateStreamFromString(responseFromServer));

        Logger.writeToLogFile("LizenzServer: Download ID: " + _csLizenzID + " successfull");

        // The version report runs only after a successful parse and before the license is
        // returned.
        VersionsToSL(_csLizenzID);

        return clResult;
      }
      catch (Exception ex)
      {
        // A 404 is found by its text in the exception message; every caller in this class passes a
        // throwaway flag and ignores it.
        if (ex.Message.Contains("404"))
        {
          _ID_NotFound = true;
        }

        Logger.writeToLogFile("LizenzServer: Download ID: " + _csLizenzID + " failed");
        Logger.writeToLogFile("LizenzServer: EX-Message " + ex.Message);
        return null;
      }
    }
    /// <summary>
    /// Alle Versionen von OBMENO-Software ermitteln und in SL eintragen
    /// </summary>
    /// <param name="_csLizenzID">LizenzID für Upload in SL</param>
    private void VersionsToSL(String _csLizenzID)
    {
      // The operating system version is reported first, then program folders are scanned for known
      // executables.
      Set_VerionInSL(_csLizenzID, eProgram.Windows, GetWinVersion());

      String csDir_x86 = @"C:\Program Files (x86)\OBMENO";
      if (Directory.Exists(csDir_x86))
      {
        foreach (String SubDir in Directory.GetDirectories(csDir_x86))
        {
          foreach (String File in Directory.GetFiles(SubDir))
          {
            if (Path.GetExtension(File) == ".exe")
            {
              // In this folder an executable counts only when its name equals its folder's name,
              // e.g. a folder "X" holding "X.exe".
              if (new DirectoryInfo(Path.GetDirectoryName(File)).Name == Path.GetFileNameWithoutExtension(File))
              {
                eProgram pProg = eProgram.None;
                // ToUpper makes the name match independent of case; unknown names leave None and
                // report nothing.
                switch (Path.GetFileNameWithoutExtension(File).ToUpper())
                {
                  case "OBMENO-PILOT":
                    pProg = eProgram.OBMENO_PILOT;
                    break;
                  case "OBMENO-NAVI":
                    pProg = eProgram.OBMENO_NAVI;
                    break;
                  case "OBMENO-GEO":
                    pProg = eProgram.BRILAZA;
                    break;
                  case "OBMENO-CAD":
                  case "3D-PLANMANAGER":
                    pProg = eProgram.OBMENO_3D_Planmanager;
                    break;
                  case "OBMENO-BASIS":
                    pProg = eProgram.OBMENO_BASIS;
                    break;
                  case "OBMENO-LOKALISIERUNG":
                    pProg = eProgram.OBMENO_LOC;
                    break;
                  case "OBMENO-KONVERTER":
                    pProg = eProgram.OBMENO_CONVERT;
                    break;
                  case "OBMENO-USERSYMBOLS":
                    pProg = eProgram.OBMENO_UserSymbols;
                    break;
                  case "OBMENO-BAUHELFER":
                    pProg = eProgram.OBMENO_CLeverX;
                    break;
                  case "OBMENO-HBA":
                    pProg = eProgram.OBMENO_HBA;
                    break;
                }

                if (pProg != eProgram.None)
                  Set_VerionInSL(_csLizenzID, pProg, FileVersionInfo.GetVersionInfo(File).FileVersion);
              }
            }
          }
        }
      }


      String csDir_x64 = @"C:\Program Files\OBMENO";
      if (Directory.Exists(csDir_x64))
      {
        foreach (String SubDir in Directory.GetDirectories(csDir_x64))
        {
          foreach (String File in Directory.GetFiles(SubDir))
          {
            if (Path.GetExtension(File) == ".exe")
            {
              if (new DirectoryInfo(Path.GetDirectoryName(File)).Name == Path.GetFileNameWithoutExtension(File))
              {
                eProgram pProg = eProgram.None;
                switch (Path.GetFileNameWithoutExtension(File).ToUpper())
                {
                  case "3D-PLANMANAGER":
                    pProg = eProgram.OBMENO_3D_Planmanager;
                    break;
                  // One combined executable reports its version under two program values.
                  case "OBMENO-GEO_NAVI":
                    Set_VerionInSL(_csLizenzID, eProgram.BRILAZA, FileVersionInfo.GetVersionInfo(File).FileVersion);
                    Set_VerionInSL(_csLizenzID, eProgram.OBMENO_NAVI, FileVersionInfo.GetVersionInfo(File).FileVersion);
                    break;

                }

                if (pProg != eProgram.None)
                  Set_VerionInSL(_csLizenzID, pProg, FileVersionInfo.GetVersionInfo(File).FileVersion);

              }
            }
          }
        }
      }

      String csDir_x64_2 = @"C:\Program Files\ISL";
      if (Directory.Exists(csDir_x64_2))
      {
        foreach (String SubDir in Directory.GetDirectories(csDir_x64_2))
        {
          foreach (String File in Directory.GetFiles(SubDir))
          {
            if (Path.GetExtension(File) == ".exe")
            {
              eProgram pProg = eProgram.None;
              // In this folder the name of the containing folder is not compared.
              switch (Path.GetFileNameWithoutExtension(File).ToUpper())
              {
                case "ISL_AUFMASSASSISTENTUI":
                  pProg = eProgram.OBMENO_AMA;
                  break;
              }

              if (pProg != eProgram.None)
                Set_VerionInSL(_csLizenzID, pProg, FileVersionInfo.GetVersionInfo(File).FileVersion);
            }
          }
        }
      }

    }
    /// <summary>
    /// Programmart anagfragen
    /// </summary>
    /// <param name="_csLizenzID"></param>
    /// <returns></returns>
    private eLizenzIDTyp GetLizenzIDTyp(string _csLizenzID)
    {
      // Captures the word characters before the first "-", since "-" is not a word character.
      // Example: "RO-S1-4711" gives "RO", i.e. Rover; "D-4711" gives "D", i.e. Rechner; an empty
      // ID gives "" and ends as Unknown.
      Regex rx = new Regex
        (@"^(?<Typ>(\w*))-*");

      MatchCollection matches = rx.Matches(_csLizenzID);
      foreach (Match match in matches)
      {
        String csTyp = match.Result("${Typ}");
        switch (csTyp)
        {
          case "R":
            return eLizenzIDTyp.Rechner;
          case "D":
            return eLizenzIDTyp.Rechner;
          case "AV":
            return eLizenzIDTyp.Anbauverdichter;
          case "RO":
            return eLizenzIDTyp.Rover;

        }
      }
      return eLizenzIDTyp.Unknown;
    }

    private static Stream GenerateStreamFromString(string s)
    {
      // The writer is not disposed because that would close the returned stream; the position is
      // reset to 0 so the deserializer reads from the start.
      MemoryStream stream = new MemoryStream();
      StreamWriter writer = new StreamWriter(stream);
      writer.Write(s);
      writer.Flush();
      stream.Position = 0;
      return stream;
    }

    private String GetWinVersion()
    {
      // The registry values are only a fallback; WMI below overwrites both when it answers.
      RegistryKey rKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion");
      String Win = rKey.GetValue("ProductName").ToString();
      String Build = rKey.GetValue("ReleaseId").ToString();

      try
      {

        ManagementObjectSearcher searcherWin = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem");

        foreach (ManagementObject wmi in searcherWin.Get())
        {
          Win = wmi["Caption"].ToString();
          break;
        }

        ManagementObjectSearcher searcherBuild = new ManagementObjectSearcher("SELECT Version FROM Win32_OperatingSystem");

        foreach (ManagementObject wmi in searcherBuild.Get())
        {
          Build = wmi["Version"].ToString();
          // Keeps only the part after the last dot. Example: "10.0.19045" becomes "19045".
          Build = Build.Substring(Build.LastIndexOf(".") + 1);
          break;
        }
      }
      catch
      {
        // A WMI failure keeps whatever was read so far and appends " Failed".
        Build += " Failed";
      }
      // Result has the form "name : build", sent as the version text for the Windows program
      // value.
      return Win + " : " + Build;
    }

    /// <summary>
    /// Asks the server to move the license from the old-style to the new-style computer ID; on the
    /// answer "OK" the file stores MainID_2, the old key's entry is copied under the new key, and
    /// the file is saved.
    /// </summary>
    private void Update_Rechner_ID()
    {
      try
      {
        Logger.writeToLogFile("LizenzServer: Update LizenzID " + Get_Rechner_ID() + " To " + Get_Rechner_ID_New());

        // The auth hash covers exactly the two keys sent in the request, in the same order.
        String auth = Get_authHash(Get_Rechner_ID(), Get_Rechner_ID_New());

        String csRequest = String.Format("{0}oldkey={1}&newkey={2}&auth={3}", m_csAdressUpdateID, Get_Rechner_ID(), Get_Rechner_ID_New(), auth);
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(csRequest);


        WebResponse response = request.GetResponse();
        Stream dataStream = response.GetResponseStream();
        StreamReader reader = new StreamReader(dataStream);
        String cs = reader.ReadToEnd();
        response.Close();
        reader.Close();

        // Only the exact body "OK" counts as success; any other answer leaves the file unchanged.
        if (cs == "OK")
        {
          m_clLicenseXML.MainID_2 = Get_Rechner_ID_New();
          m_clLicenseXML.License.Add(Get_Rechner_ID_New(), m_clLicenseXML.License[Get_Rechner_ID()]);
          m_clLicenseXML.Save(m_csLicenseFullFilePath);
        }
      }
      catch (Exception ex)
      {
        try
        {
          Logger.writeToLogFile("LizenzServer: Update LizenzID failed " + ex.Message.ToString());

          // The retry sends the new-style ID as both old and new key, hashed the same way.
          String auth = Get_authHash(Get_Rechner_ID_New(), Get_Rechner_ID_New());

          String csRequest = String.Format("{0}oldkey={1}&newkey={2}&auth={3}", m_csAdressUpdateID, Get_Rechner_ID_New(), Get_Rechner_ID_New(), auth);
          HttpWebRequest request = (HttpWebRequest)WebRequest.Create(csRequest);


          WebResponse response = request.GetResponse();
          Stream dataStream = response.GetResponseStream();
          StreamReader reader = new StreamReader(dataStream);
          String cs = reader.ReadToEnd();
          response.Close();
          reader.Close();

          if (cs == "OK")
          {
            m_clLicenseXML.MainID_2 = Get_Rechner_ID_New();
            m_clLicenseXML.License.Add(Get_Rechner_ID_New(), m_clLicenseXML.License[Get_Rechner_ID()]);
            m_clLicenseXML.Save(m_csLicenseFullFilePath);
          }
        }
        catch (Exception ex2)
        {
          // A second failure is only logged; callers carry on with the file as it was.
          Logger.writeToLogFile("LizenzServer: Update LizenzID_2 failed " + ex2.Message.ToString());
        }
      }

      Logger.writeToLogFile("LizenzServer: Update LizenzID End");
    }

    /// <summary>
    /// SHA-256 over the UTF-8 bytes of "cs1_cs2_" followed by the secret, returned as 64 upper-case
    /// hex digits. Example: cs1 "A" and cs2 "B" hash the text "A_B_" plus the secret.
    /// </summary>
    private String Get_authHash(String cs1, String cs2)
    {
      String csInput = cs1 + @"_" + cs2 + @"_" + secret;

      using (SHA256 sha256Hash = SHA256.Create())
      {
        // Convert the input string to a byte array and compute the hash.
        byte[] data = sha256Hash.ComputeHash(Encoding.UTF8.GetBytes(csInput));

        // Create a new Stringbuilder to collect the bytes
        // and create a string.
        StringBuilder sBuilder = new StringBuilder();

        // Loop through each byte of the hashed data 
        // and format each one as a hexadecimal string.
        for (int i = 0; i < data.Length; i++)
        {
          // Each byte becomes two lower-case hex digits, and the whole string is upper-cased when
          // returned.
          sBuilder.Append(data[i].ToString("x2"));
        }

        // Return the hexadecimal string.
        return sBuilder.ToString().ToUpper();
      }
    }

    #endregion
  }
}
