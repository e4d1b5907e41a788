/*
 * Orders store items for DeviceKind so that items whose names contain IVI come after the others.
 * The comparer returns the difference of two precedence flags, and the service builder registers
 * it as the DeviceKind store item comparer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
	[Obsolete("2018-12-03: This needs to move to VISA NXG source code and be removed from SD after the Lynx release. It is not 'obsolete' for VISA.")]
	internal static class VisaStoreItemOrdering
	{
		private const string IviName = "IVI";

		private static int CompareStoreItems(StoreItemInfo x, StoreItemInfo y)
		{
			// The match is case-sensitive, so a lowercase "ivi" in a name gets precedence 0.
			int xPrecedence = x.Name.Contains(IviName) ? 1 : 0;
			int yPrecedence = y.Name.Contains(IviName) ? 1 : 0;
			// For example, "IVI Driver" against "VISA" gives 1 − 0 = 1, so the IVI item sorts
			// later. Two items that both contain IVI, or that both lack it, compare as equal.
			return xPrecedence - yPrecedence;
		}

		public static readonly IComparer<StoreItemInfo> Comparer = Comparer<StoreItemInfo>.Create(CompareStoreItems);
	}

	/// <summary>
	/// The VisaStoreItemOrderingServiceBuilder registers the store item ordering
	/// for <see cref="DeviceKind"/> so that store items whose names contain IVI
	/// are ordered after the others.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
	internal class VisaStoreItemOrderingServiceBuilder : IProcessServiceBuilder
	{
		public void Build(IProcessServiceBuilderHelper helper)
		{
			IComparer<StoreItemInfo> comparer = VisaStoreItemOrdering.Comparer;
			// Every DeviceKind process built by this builder shares the same static comparer
			// instance.
			helper.RegisterService<IComparer<StoreItemInfo>, DeviceKind>(comparer);
		}
	}
}
