using NationalInstruments.SourceModel;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SystemManagement;
using System.Collections.Generic;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemManagement
{
	/// <summary>
	/// Hardware match comparer for generic PXI peripheral modules.
	/// It matches items on their model name and vendor name.
	/// </summary>
	internal class PxiGenericModuleMatchComparer : HardwareMatchComparer
	{
		/// <summary>
		/// Adds the basic matching symbols.
		/// </summary>
		/// <param name="content">The content.</param>
		/// <param name="symbolSet">The set of symbols to match.</param>
		protected override void AddBasicMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
		{
			// Only model name and vendor name are used for matching, so two modules with the same
			// model and vendor are interchangeable.
			symbolSet.Add(NationalInstruments.SystemModel.Symbols.ModelName);
			symbolSet.Add(DiscoverySymbols.VendorName);
		}
	}
}
