/*
 * Holds two string constants, a parameter file name and an absolute folder path.
 */
namespace ZenlaTo
{
   internal static class Konstante
   {
      public const string ParameterDatei = "Parameter.xml";
      public const string ParameterVerzeichnis = @"C:\obmeno-pilot-data\OBMENO-ChangeLog";
   }
}
