using obmeno.Util;

namespace ZenlaTo
{
   /// <summary>Klasse, in der alle Parameter stehen, die man braucht, 
   /// damit das Programm nachher auch wieder so aufgeht, wie man es verlassen hat.</summary>
   public class Parameter
   {
      #region Variablen
      /// <summary>
      /// One Daten entry per key; the public parameterless constructor is required for XML
      /// serialization.
      /// </summary>
      public SerializableDictionary<string, Daten> Par = new SerializableDictionary<string, Daten>();
      #endregion

      #region Konstruktoren
      public Parameter()
      {
      }
      #endregion
   }
}
