/*
 * Holds two options for migrating a mapping file: the path of the original file and whether new
 * terminal ids are included.
 */
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
	internal class MigrateMappingSettings
	{
		public LVPath OriginalMappingFilePath
		{
			get;
			set;
		}

		public bool IncludeNewTerminalIds
		{
			get;
			set;
		}
	}
}
