/*
 * Declares version strings, a product label and a build year as compile-time constants; no logic.
 */
namespace NationalInstruments.Internal
{
   internal class LansaRel
   {
      public const string Version = "9.0.0.0";
      public const string ReadableFileVersion = "9.9.0f950";
      public const string FileVersion = "9.9.0.50102";
      public const string ProductVersion = "2023 Q3";
      public const int FileBuildYear = 2023;
   }
}
