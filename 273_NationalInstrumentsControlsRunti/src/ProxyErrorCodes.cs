/*
 * Holds the integer error codes that proxy code in this assembly can report, as internal
 * compile-time constants, so each value is copied into the code that uses it when that code is
 * compiled.
 */
namespace NationalInstruments.Controls.Runtime
{
   internal static class ProxyErrorCodes
   {
      /// <summary>
      /// Every code below is distinct, and all but one fall between 0x58C0B and 0x58C2B, so a new
      /// entry should not reuse a listed value.
      /// </summary>
      internal const int MinimumMustBeLessThanMaximum = 0x58C0B;

      internal const int ActivePlotNotValid = 0x58C0C;

      internal const int NoPlotForCurrentActivePlot = 0x58C0D;

      internal const int XScaleNotValid = 0x58C0E;

      internal const int NoXScaleForCurrentActiveValue = 0x58C0F;

      internal const int InvalidActiveYScale = 0x58C10;

      internal const int NoYScaleForCurrentActiveValue = 0x58C11;

      internal const int InvalidActiveCursor = 0x58C12;

      internal const int NoCursorForCurrentActiveCursorValue = 0x58C13;

      internal const int ChartProxyDoesNotSupportValueProperty = 0x58C14;

      internal const int ChartDoesNotSupporteValueSignaling = 0x58C15;

      internal const int NameAndValueCannotBeEmpty = 0x58C16;

      internal const int DuplicateValuesNotAllowed = 0x58C17;

      internal const int DuplicateDisplayNamesNotAllowed = 0x58C18;

      internal const int InvalidActiveBus = 0x58C19;

      internal const int MissingBusForCurrentActiveBus = 0x58C1A;

      /// <summary>
      /// Unlike its neighbours, this value lies far outside the 0x58C0B to 0x58C2B block.
      /// </summary>
      internal const int InvalidPropertyValue = 0x435;

      /// <summary>
      /// The block jumps from 0x58C1A to 0x58C1F here, and again from 0x58C25 to 0x58C2B, so the
      /// codes are not consecutive.
      /// </summary>
      internal const int XAxisIndexOutOfBounds = 0x58C1F;

      internal const int YAxisIndexOutOfBounds = 0x58C20;

      internal const int RadiusAxisDoesNotSupportGrowOnly = 0x58C21;

      internal const int DisplayValuesMustNotBeEmpty = 0x58C22;

      internal const int InvalidActiveTab = 0x58C23;

      internal const int InvalidTab = 0x58C24;

      internal const int InvalidVisibleCell = 0x58C25;

      internal const int CursorYPositionCannotBeSet = 0x58C2B;
   }
}
