using System;
using System.Globalization;
using NationalInstruments.Conversion.Classic.Reporting;

namespace NationalInstruments.Restricted.Pxi.Platform.Conversion
{
	/// <summary>
	/// Class to produce conversion messages for PXI target conversion.
	/// </summary>
	internal static class PxiConversionMessageFactory
	{
		/// <summary>
		/// Handle generic messages locally instead of having to reference VI Conversion
		/// </summary>
		private class GenericConversionMessageConstructor : ConversionMessage
		{
			/// <summary>
			/// Every message from this factory is captured at the TotalProject scope.
			/// </summary>
			internal GenericConversionMessageConstructor(string messageId, string messageText, MessageLevel level, params MessageTag[] messageTags)
				: base(messageId, messageText, level, messageTags, ConversionInfoCapture.TotalProject)
			{
			}
		}

		/// <summary>
		/// Builds the warning for an RT PXI target that was converted to a fixed controller type.
		/// The target name fills the first placeholder.
		/// </summary>
		public static ConversionMessage PxiTargetNotSupported(string targetName)
		{
			// The message is formatted with the current culture so that the localized text and the
			// number formatting agree.
			return new GenericConversionMessageConstructor(
				PxiConversionMessageId.PxiTargetNotSupported,
				String.Format(CultureInfo.CurrentCulture, PxiConversionMessages.PxiTargetNotSupported, targetName),
				MessageLevel.Warning);
		}
	}
}
