using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace aldenor.DGM
{
  /// <summary>
  /// Arbeitsumgebung (Name und Datenpfad).
  /// </summary>
  public class CL_melbeVik_EnvItem
  {
    public string Name = string.Empty;
    public string Path = string.Empty;
    public bool IsActual = false;

    public bool PathExist
    {
      get { return !string.IsNullOrEmpty(Path) && Directory.Exists(Path); }
    }

    public bool CreatePath()
    {
      try { Directory.CreateDirectory(Path); return true; }
      catch { return false; }
    }

    /// <summary>
    /// Eine Umgebung ist dieselbe bei gleichem Namen und Pfad; ob sie die aktuelle ist, zählt nicht.
    /// </summary>
    public override bool Equals(object obj)
    {
      CL_melbeVik_EnvItem clItem = obj as CL_melbeVik_EnvItem;
      return clItem != null && clItem.Name == Name && clItem.Path == Path;
    }

    public override int GetHashCode()
    {
      return (Name ?? string.Empty).GetHashCode() ^ (Path ?? string.Empty).GetHashCode();
    }
  }

  /// <summary>
  /// Liste der Arbeitsumgebungen.
  /// </summary>
  public class CL_melbeVik_Enviroment : List<CL_melbeVik_EnvItem>
  {
    public int IndexActEnviroment
    {
      get { return FindIndex(e => e.IsActual); }
    }

    public CL_melbeVik_EnvItem ActEnviroment
    {
      get
      {
        int n = IndexActEnviroment;
        if (n >= 0) return this[n];
        if (Count == 0) Add(new CL_melbeVik_EnvItem { Name = "Standard", Path = System.IO.Path.GetTempPath(), IsActual = true });
        return this[0];
      }
    }

    /// <summary>
    /// Macht die Umgebung nIndex zur aktuellen; Rückgabe: Index der aktuellen Umgebung.
    /// </summary>
    public int SetAktuell(int nIndex)
    {
      for (int i = 0; i < Count; i++)
        this[i].IsActual = i == nIndex;
      return IndexActEnviroment;
    }

    /// <summary>
    /// Fügt eine Umgebung an; Rückgabe: ihr Index.
    /// </summary>
    public new int Add(CL_melbeVik_EnvItem clItem)
    {
      base.Add(clItem);
      return Count - 1;
    }

    public CL_melbeVik_Enviroment Clone()
    {
      CL_melbeVik_Enviroment cl = new CL_melbeVik_Enviroment();
      foreach (CL_melbeVik_EnvItem e in this)
        cl.Add(new CL_melbeVik_EnvItem { Name = e.Name, Path = e.Path, IsActual = e.IsActual });
      return cl;
    }

    public bool Serialize(string csFileName)
    {
      try
      {
        using (StreamWriter clWriter = new StreamWriter(csFileName))
          new XmlSerializer(typeof(CL_melbeVik_Enviroment)).Serialize(clWriter, this);
        return true;
      }
      catch { return false; }
    }
  }
}
