namespace ZenlaTo
{
   /// <summary>
   /// Name und Version eines installierten Programms (für die Warnung bei doppelter Installation).
   /// </summary>
   internal class AssInfo
   {
      public string Name { get; set; }
      public string Version { get; set; }

      public AssInfo(string Name, string Version)
      {
         this.Name = Name;
         this.Version = Version;
      }
   }
}
