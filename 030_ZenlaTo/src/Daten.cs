using obmeno.Util;

namespace ZenlaTo
{
   /// <summary>Klasse, in der alle Parameter stehen, die man braucht, 
   /// damit das Programm nachher auch wieder so aufgeht, wie man es verlassen hat.</summary>
   public class Daten
   {
      #region Variablen
      /// <summary>
      /// Maps a name to a value as strings; it must stay serializable for the parameter file.
      /// </summary>
      public SerializableDictionary<string, string> DLLListe = new SerializableDictionary<string, string>();
      #endregion

      #region Konstruktoren
      public Daten()
      {
      }

      /// <summary>
      /// Keeps the passed dictionary itself instead of a copy.
      /// </summary>
      public Daten(SerializableDictionary<string, string> Liste)
      {
         DLLListe = Liste;
      }

      #endregion
   }
}
