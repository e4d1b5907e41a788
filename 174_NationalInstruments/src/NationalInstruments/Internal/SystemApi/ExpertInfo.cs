/*
 * Carries a product's ID, display name, version and programmatic name, which only this assembly
 * can set.
 */
using System;

namespace NationalInstruments.Internal.SystemApi
{
	public sealed class ExpertInfo
	{
		public Guid ProductID { get; internal set; }
		public string ProductDisplayName { get; internal set; }
		public string ProductVersion { get; internal set; }
		public string ProgrammaticName { get; internal set; }
	}
}
