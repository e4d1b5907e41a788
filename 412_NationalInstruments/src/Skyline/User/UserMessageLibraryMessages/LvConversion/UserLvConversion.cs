/*
 * Exported through MEF as an ILvConversion, this class exposes a list of message-name and
 * conversion pairs.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.Skyline.User.UserMessageLibraryMessages.LvConversion
{
	[Export(typeof(ILvConversion))]
	public class UserLvConversion : ILvConversion
	{
		/// <summary>
		/// Static, so every instance exposes the same list object.
		/// </summary>
		private static readonly List<KeyValuePair<string, MessageConversion>> ConversionList = new List<KeyValuePair<string, MessageConversion>>();
		public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions => ConversionList;

		public UserLvConversion()
		{
		}
	}
}
