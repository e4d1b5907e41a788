/*
 * Holds three settable options for finding instances, with no logic or validation of its own.
 */
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
	public class FindInstanceOptions 
	{
		public bool OnAllTargets { get; set; }

		public string SourceLocation { get; set; }

		public string InstanceType { get; set; }
	}
}
