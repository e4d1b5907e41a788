using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
	/// <summary>
	/// Class that converts saved documents into a format that this version of Pxi.Platform can load
	/// </summary>
	internal class PxiPlatformMutations_4_0_0d0 : ForwardMutation
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PxiPlatformMutations_4_0_0d0"/> class.
		/// note: don't use <see cref="DateTime.Now" /> as this fails FxCop
		/// </summary>
		public PxiPlatformMutations_4_0_0d0(string version, DateTime dateAdded)
			: base(version, dateAdded)
		{
		}

		// Max number of slots in the backplanes
		private const int MaxSlotsInChassis = 18;

		/// <summary>
		/// Renames legacy chassis names to their current names and drops the old backplane symbols.
		/// Returns true if any step changed the document.
		/// </summary>
		private static bool MutatePxiChassis(XElement rootElement)
		{
			// Each tuple is (old name, new name). The bracketed, fully qualified forms are listed
			// before the bare catalog names that they contain.
			var processNamesToMutate = new List<Tuple<string, string>>
			{
				// Update content symbol kind names for LabVIEW Extensions Chassis Kinds
				new Tuple<string, string>("[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-1082]PXIe-1082", "[{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie1082]Pxie1082"),
				new Tuple<string, string>("[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-1085]PXIe-1085", "[{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie1085]Pxie1085"),
				new Tuple<string, string>("{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-1082", "{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie1082"),
				new Tuple<string, string>("{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-1085", "{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie1085"),

				// Update content kind name for multi-platform Chassis Kinds
				new Tuple<string, string>("ContentKind_{http://www.ni.com/SystemDesigner/Pxi/SystemModel}Process.PxiChassis", "ContentKind_{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiChassis.PxieChassis"),
			};

			// Slots
			// Dynamically generate list of slot names to update because no classic name/mapping per slot in the backplane

			var slotNamesToMutate = new List<Tuple<string, string>>();

			// Slot numbers run from 1 to MaxSlotsInChassis inclusive, so 18 slots produce 36 pairs
			// across the two chassis, for example "Pxie1082/Slot 3" becoming "Pxie1082/Slot3".
			for (var i = 1; i <= MaxSlotsInChassis; i++)
			{
				// The target names use the new namespace, so these renames only work after
				// processNamesToMutate has moved the chassis to that namespace.
				slotNamesToMutate.Add(new Tuple<string, string>($"[{{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}}Pxie1082]Pxie1082/Slot {i}",
					$"[{{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}}Pxie1082]Pxie1082/Slot{i}"));
				slotNamesToMutate.Add(new Tuple<string, string>($"[{{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}}Pxie1085]Pxie1085/Slot {i}",
					$"[{{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}}Pxie1085]Pxie1085/Slot{i}"));
			}

			// The chassis renames run first so that the slot paths built below match what is then
			// in the document.
			var result = MutateUtilities.MutateProcessName(rootElement, processNamesToMutate);

			// The |= operator still runs every step and keeps true if any earlier step changed
			// something.
			result |= MutateUtilities.MutateProcessName(rootElement, slotNamesToMutate);

			// The backplane symbols are deleted by their new-namespace path, so this also has to
			// come after the renames.
			result |= MutateUtilities.DeleteSymbolsAndContentReferences(rootElement, "[{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie1082]Pxie1082/Backplane");
			result |= MutateUtilities.DeleteSymbolsAndContentReferences(rootElement, "[{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie1085]Pxie1085/Backplane");
			return result;
		}

		/// <summary>
		/// Renames legacy controller names to the dual-platform names. The ordering rule is the
		/// same as for the chassis, with longer paths before the names they contain.
		/// </summary>
		private static bool MutatePxiController(XElement rootElement)
		{
			var processNamesToMutate = new List<Tuple<string, string>>
				{
					// Update the subsystem name to new dual-platform version
					new Tuple<string, string>("[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8133]PXIe-8133/PXIe-8133", "[{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie8133]Pxie8133/PxiWindowsHost.Process"),
					new Tuple<string, string>("[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8135]PXIe-8135/PXIe-8135", "[{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie8135]Pxie8135/PxiWindowsHost.Process"),

					new Tuple<string, string>("[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8133]PXIe-8133", "[{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie8133]Pxie8133"),
					new Tuple<string, string>("[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8135]PXIe-8135", "[{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie8135]Pxie8135"),

					// Update the catalog item names to new dual-platform catalog item names
					new Tuple<string, string>("{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8133", "{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie8133"),
					new Tuple<string, string>("{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8135", "{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie8135"),

					// Update the content symbol kind name to new dual-platform processor kind
					new Tuple<string, string>("ContentKind_{http://www.ni.com/SystemDesigner/Pxi/SystemModel}Process.PxiController",
						"ContentKind_{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiModule.PxiEmbeddedController"),
				};

			// Returns true only if at least one name was replaced.
			return MutateUtilities.MutateProcessName(rootElement, processNamesToMutate);
		}

		/// <summary>
		/// Removes the content references under the old PXIe-8374 path, then renames the 8374 from
		/// a processor kind to a module kind.
		/// </summary>
		private static bool MutatePxiMxi(XElement rootElement)
		{
			// we need to remove the universal items that was forced on xe in TW4.0RC1
			var result = MutateUtilities.DeleteContentReferences(rootElement,
				"[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8374]PXIe-8374/PXIe-8374");

			// this not a processor now but a module, so replace its symbol kind name from processor to module
			var processNamesToMutate = new List<Tuple<string, string>>
			{
				new Tuple<string, string>("[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8374]PXIe-8374/PXIe-8374",
					"[{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie8374]Pxie8374"),
				new Tuple<string, string>("[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8374]PXIe-8374",
					"[{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie8374]Pxie8374"),
				new Tuple<string, string>("{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8374",
					"{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie8374"),
				new Tuple<string, string>("ContentKind_{http://www.ni.com/SystemDesigner/Pxi/SystemModel}Process.PxiMxieBoard",
					"ContentKind_{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiModule.PxiModule")
			};

			// The rename call is placed first in the expression so that it always runs. Putting
			// result first would let || skip it.
			result = MutateUtilities.MutateProcessName(rootElement, processNamesToMutate) || result;
			return result;
		}

		/// <summary>
		/// Mutate elements from older system model versions into a format that the current version can understand
		/// </summary>
		/// <param name="rootElement">the root element.</param>
		/// <param name="addedNamespaces">The namespaces to add, or null to remove all added namespaces</param>
		/// <returns>
		/// <c>true</c> if the content was mutated; <c>false</c> if the content is unchanged.
		/// </returns>
		public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			// Null means no namespaces are added. It stays null unless the MXI step changes
			// something.
			addedNamespaces = null;

			// Currently we only mutate System Definition files
			if (!MutationHelpers.IsProjectFile(rootElement))
			{
				// Documents that are not project files are left untouched.
				return false;
			}

			var result = MutatePxiChassis(rootElement);
			// The mutation call comes first in the expression so that || cannot short-circuit it
			// away.
			result = MutatePxiController(rootElement) || result;

			// MXI-PXI FORCE CHANGES
			if (MutatePxiMxi(rootElement))
			{
				// The MXI namespace is only registered when the MXI step actually changed the
				// document.
				result = true;
				addedNamespaces = new Dictionary<string, Version>
				{
					{
						"http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel",
						VersionExtensions.Parse("4.0.0d0")
					}
				};
			}

			return result;
		}
	}
}
