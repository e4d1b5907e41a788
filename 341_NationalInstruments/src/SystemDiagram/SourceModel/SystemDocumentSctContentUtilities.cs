using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using SM = NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
	/// <summary>
	/// Provides helper methods for building the SCT for a system diagram
	/// </summary>
	public static class SystemDocumentSctContentUtilities
	{
		/// <summary>
		/// Gets the symbols for the data columns made by all of the content services.
		/// </summary>
		/// <param name="sctContentServices">The SCT content services.</param>
		/// <returns></returns>
		public static IReadOnlyDictionary<SM.DynamicPropertySymbol, SystemDocumentSctColumnProperties> GetSymbolsForDataColumns(
			this IEnumerable<ISystemDocumentSctContentService> sctContentServices)
		{
			// Merges the column settings from every service: the lowest weight wins, and a column
			// is read-only if any service marks it read-only.
			var symbols = new Dictionary<SM.DynamicPropertySymbol, SystemDocumentSctColumnProperties>();
			var excludedSymbols = new HashSet<SM.DynamicPropertySymbol>();
			foreach (var service in sctContentServices)
			{
				foreach (var kvp in service.IncludedSymbols)
				{
					SystemDocumentSctColumnProperties properties;
					// The first service to include a symbol supplies its settings unchanged; later
					// services can only lower the weight or set read-only.
					if (symbols.TryGetValue(kvp.Key, out properties))
					{
						var value = kvp.Value;

						// When the weight is lowered, the read-only flag is carried over from what
						// was merged so far, so an earlier read-only setting survives.
						if (value.Weight < properties.Weight)
						{
							properties = new SystemDocumentSctColumnProperties
							{
								Weight = kvp.Value.Weight,
								IsReadOnly = properties.IsReadOnly,
							};
							symbols[kvp.Key] = properties;
						}

						value = kvp.Value;
						// Checked against the properties just written, so both a lowered weight
						// and a new read-only flag are kept. For example, weights 3 then 1 with
						// read-only false then true give weight 1, read-only true.
						if (value.IsReadOnly && !properties.IsReadOnly)
						{
							symbols[kvp.Key] = new SystemDocumentSctColumnProperties
							{
								Weight = properties.Weight,
								IsReadOnly = true,
							};
						}
					}
					else
					{
						symbols.Add(kvp.Key, kvp.Value);
					}
				}

				// Exclusions are gathered across all services and applied only after merging, so
				// any one service can remove a symbol that another one includes.
				excludedSymbols.AddRange(service.ExcludedSymbols);
			}

			// An excluded symbol is removed no matter how many services include it.
			symbols.RemoveKeysWhere(excludedSymbols.Contains);
			return symbols;
		}

		/// <summary>
		/// Gets the data columns for self and derived kinds by querying ISystemDocumentSctContentService objects.
		/// </summary>
		/// <param name="dataSource">The data source.</param>
		/// <param name="kind">The kind.</param>
		/// <returns></returns>
		public static IEnumerable<IDataColumn> GetDataColumnsForSelfAndDerivedKinds(this SystemDocumentSctDataSource dataSource, SM.KindInfo kind)
		{
			// Deferred query: the services are looked up again each time a column is tested. A
			// column is shown if any service for the kind or a derived kind accepts it.
			var services = SM.KindInfo.SelfAndDerivedKinds(kind).Select(dataSource.GetService);
			return from descriptor in dataSource.AllColumns
				select descriptor.Column into c
				where services.Any(service => service.ShouldShowColumn(c, dataSource.Facade))
				select c;
		}

		/// <summary>
		/// Gets the columns corresponding to properties seen in the row content key/value collection. For example, other element used in the path column are not data columns, so they would be excluded from the returned collection.
		/// </summary>
		/// <param name="rowContent">Content of the row.</param>
		/// <returns></returns>
		public static IEnumerable<IDataColumn> GetDataColumnsForRowContent(IRowContent rowContent)
		{
			// Path column keys are skipped because they label the row rather than hold property
			// data.
			return rowContent.Values.Keys.NotOfType<PathColumn, IDataColumn>();
		}

		/// <summary>
		/// Determines whether the given content should have an SCT row content created for it.
		/// </summary>
		/// <param name="content">The content.</param>
		/// <returns></returns>
		public static bool ShouldCreateSctRowContentFor(SM.ISystemModelContent content)
		{
			return !content.IsHidden() && HasSctRowContent(content);
		}

		internal static bool HasSctRowContent(SM.ISystemModelContent content)
		{
			// Only the first content service is consulted; with no service there is no row.
			return content.QueryService<ISystemDocumentSctContentService>().FirstOrDefault()?.HasRowContent ?? false;
		}
		/// <summary>
		/// Gets the default path data.
		/// </summary>
		/// <param name="content">The content.</param>
		/// <returns></returns>
		public static PathData GetDefaultPathData(this SM.ISystemModelContent content)
		{
			// Content is walked from itself up through its ancestors, so pushing onto a stack
			// leaves the top-most ancestor first in the path.
			var elements = new Stack<PathElement>();
			foreach (var c in content.SelfAndAncestorContent.Where(ShouldCreateSctRowContentFor))
			{
				// Tree roots never contribute a path element.
				if (c is SM.ITree)
				{
					continue;
				}

				var internals = SystemModel.InternalsHelper.GetInternalsIfDefinedOrDesktopHost(c);
				// Content inside an internals or desktop host target is labelled by that target,
				// prefixed with the alias of its parent slot row when there is one.
				if (c != internals && IsInternalsTarget(internals))
				{
					var name = GetLastNameForPath(internals, GetParentSlotRowProcess(c));
					elements.Push(new PathElement(name));
				}
				else if (!IsInternalsTarget(c))
				{
					// Slot ancestors are skipped because their alias already appears as the prefix
					// of the hardware element below them. A slot is still named when it is the
					// content itself.
					if (c == content || !c.IsKind<SystemModel.SlotKind>())
					{
						// Hardware elements carry the content identifier so that two devices with
						// the same label stay distinct.
						var element = NeedsUniqueId(c) ? GetPathElementWithIdentifier(c) : GetPathElement(c);
						elements.Push(element);
					}
				}
			}

			return new PathData(elements, PathData.DefaultPathDataSeparator)
			{
				DisplayName = GetDisplayNameForPath(content),
			};
		}

		private static bool IsInternalsTarget(SM.ISystemModelContent content)
		{
			return content.IsKind<SystemModel.TargetBaseKind>() && SystemModel.InternalsHelper.IsInternalsOrDesktopHost(content);
		}

		private static bool NeedsUniqueId(SM.ISystemModelContent content)
		{
			return content.IsKind<SystemModel.HardwareKind>();
		}

		/// <summary>
		/// Gets the path data for the content using SCT content services provided by the document being displayed.
		/// </summary>
		/// <param name="content">The content.</param>
		public static PathData GetPathData(this SM.ISystemModelContent content)
		{
			PathData pathData = null;
			var service = content.QueryService<ISystemDocumentSctContentService>().FirstOrDefault();
			if (service != null)
			{
				pathData = service.GetPathData(content);
			}
			// Falls back to the default path when there is no service or when the service returns
			// null.
			return pathData ?? GetDefaultPathData(content);
		}

		/// <summary>
		/// Gets the path data from SCT content services provided by the paths of the ancestor content of the content.
		/// </summary>
		/// <param name="content">The content.</param>
		public static PathData GetPathDataFromProvider(SM.ISystemModelContent content)
		{
			PathData pathData = null;
			// Only the nearest ancestor whose kind provides a path service is used; returns null
			// when no ancestor has one.
			foreach (var ancestor in content.AncestorContent)
			{
				var service = ancestor.Kind.QueryService<ISystemDocumentSctPathProviderService>().FirstOrDefault();
				if (service != null)
				{
					pathData = service.GetPathData(content);
					break;
				}
			}

			return pathData;
		}

		/// <summary>
		/// Gets the path element for the content.
		/// </summary>
		/// <param name="content">The content.</param>
		public static PathElement GetPathElement(SM.ISystemModelContent content)
		{
			return new PathElement(GetLastNameForPath(content));
		}

		/// <summary>
		/// Gets the path element for the content with its identifier passed to allow content with same last path elements to be distinguishable.
		/// </summary>
		/// <param name="content">The content to create the path element for.</param>
		/// <returns></returns>
		public static PathElement GetPathElementWithIdentifier(SM.ISystemModelContent content)
		{
			return new PathElement(GetLastNameForPath(content), content.Identifier);
		}

		/// <summary>
		/// Gets the name used to represent the content in a path.
		/// </summary>
		/// <param name="content">The content to get the name for.</param>
		/// <returns></returns>
		public static string GetLastNameForPath(this SM.ISystemModelContent content)
		{
			var parentSlot = GetParentSlotRowProcess(content);
			return GetLastNameForPath(content, parentSlot);
		}

		private static string GetLastNameForPath(this SM.ISystemModelContent content, SM.IProcess parentSlot)
		{
			// A slot that has a row prefixes the name as "alias:label"; otherwise the label stands
			// alone.
			var prefix = parentSlot != null ? parentSlot.AliasName + ":" : string.Empty;
			return prefix + LabelService.GetLabelStringOrDefault(content);
		}

		/// <summary>
		/// Gets the parent slot process of the content when that slot has an SCT row.
		/// </summary>
		/// <param name="content"></param>
		/// <returns></returns>
		public static SM.IProcess GetParentSlotRowProcess(this SM.ISystemModelContent content)
		{
			var parentProcess = content.Parent;
			// Slots without a row of their own are ignored, so their content is named without a
			// prefix.
			if (parentProcess != null && parentProcess.IsKind<SystemModel.SlotKind>() && HasSctRowContent(parentProcess))
			{
				return parentProcess;
			}

			return null;
		}

		/// <summary>
		/// Gets the child slot row processes of a process.
		/// </summary>
		/// <param name="content">The content.</param>
		/// <returns></returns>
		public static IEnumerable<SM.IProcess> GetChildSlotRowProcesses(SM.ISystemModelContent content)
		{
			// Returns null, not an empty sequence, for content that is not a process.
			if (!(content is SM.IProcess process))
			{
				return null;
			}

			return process.Subprocesses.OfKind<SystemModel.SlotKind>().Where(HasSctRowContent);
		}

		/// <summary>
		/// Determines whether a SCT row representing the content can adopt the provided content for child associated with the content.
		/// </summary>
		/// <param name="content">The content.</param>
		/// <returns></returns>
		public static bool CanSlotRowAdoptContent(SM.ISystemModelContent content)
		{
			return content.IsKind<SystemModel.HardwareKind>() || SM.UnknownSystemModelContent.IsUnknown(content);
		}

		/// <summary>
		/// Provides the name for the content to be used 
		/// in a path data given a content item.
		/// </summary>
		/// <param name="content">The content item.</param>
		public static string GetDisplayNameForPath(this SM.ISystemModelContent content)
		{
			if (content.IsKind<SystemModel.SlotKind>())
			{
				return GetDisplayNameForSlot(content);
			}

			string name = GetEditableName(content);
			// An empty name is returned as is, without the slot wrapper.
			if (!string.IsNullOrEmpty(name))
			{
				var slot = GetParentSlotRowProcess(content);
				if (slot != null)
				{
					name = string.Format(
						CultureInfo.InvariantCulture, 
						Restricted.SystemDesigner.Resources.LocalizedStrings.SlotWithHardwareSctRowDisplayName, 
						GetDisplayNameForSlot(slot), 
						name);
				}
			}

			return name;
		}

		/// <summary>
		/// Provides the name for the content to be used 
		/// in the name editor of SCT and Tree.
		/// </summary>
		/// <param name="content">The content item.</param>
		public static string GetEditableName(SM.ISystemModelContent content)
		{
			return SystemDocumentContentUtilities.GetMainLabelString(content);
		}

		/// <summary>
		/// Call this helper when <see cref="NationalInstruments.SourceModel.IProvideSctPathData" /> is also implemented, 
		/// you need to call service.CreateTopLevelPathElement first and then pass in path data
		/// </summary>
		public static void BuildSoftwareCategoryPath(this PathData pathData)
		{
			pathData.AddElement(Restricted.SystemDesigner.Resources.LocalizedStrings.CategoryName_Software);
		}

		internal static string GetDisplayNameForSlot(this SM.ISystemModelContent content)
		{
			string name = Restricted.SystemDesigner.Resources.LocalizedStrings.SlotLabel;
			// An accessory slot uses its alias; other slots use the slot number if it is set, or
			// else the plain slot label.
			if (content.IsKind<SystemModel.AccessorySlotKind>())
			{
				name = content.AliasName;
			}
			else if (content.TryGetValue(SystemModel.Symbols.SlotNumber, out int slotId))
			{
				name = string.Format(CultureInfo.InvariantCulture, Restricted.SystemDesigner.Resources.LocalizedStrings.SlotSctRowDisplayName, Restricted.SystemDesigner.Resources.LocalizedStrings.SlotLabel, slotId);
			}

			return name;
		}

		internal static bool IsNameDataColumn(IDataColumn column)
		{
			return column is TreeColumn;
		}

		/// <summary>
		/// Determines whether a SctDataColumn represents a symbol of a given type.
		/// </summary>
		/// <param name="column">The column.</param>
		/// <param name="symbol">The symbol.</param>
		/// <returns></returns>
		public static bool DoesColumnMatchSymbol(IDataColumn column, SM.DynamicPropertySymbol symbol)
		{
			return (column as SystemDocumentSctDataColumn)?.DynamicPropertySymbol == symbol;
		}
		/// <summary>
		/// Sets whether the row content is hidden and does the same for the descendant content.
		/// </summary>
		/// <param name="rowContent">The row content.</param>
		/// <param name="value">Whether the row content should be hidden.</param>
		public static void SetHidden(this SystemDocumentSctRowContent rowContent, bool value)
		{
			// Does nothing when the state is unchanged, so descendants are left as they are.
			if (rowContent.Hidden != value)
			{
				rowContent.Hidden = value;

				// Uses the tree manager's descendant walk when one is present; otherwise the
				// descendants are found through the system model content.
				var treeManager = rowContent.DataSource.TreeManager;
				if (treeManager != null)
				{
					SetDescendantsHidden(treeManager, rowContent, value);
				}
				else
				{
					SetDescendantsHidden(rowContent, value);
				}
			}
		}

		private static void SetDescendantsHidden(TreeManager<IRowContent> treeManager, SystemDocumentSctRowContent rowContent, bool value)
		{
			foreach (var child in treeManager.GetDescendantsDepthFirst(rowContent).OfType<SystemDocumentSctRowContent>())
			{
				child.Hidden = value;
			}
		}

		private static void SetDescendantsHidden(SystemDocumentSctRowContent rowContent, bool value)
		{
			IfContainerSetChildrenHidden(rowContent, value);
			var systemModelContent = rowContent.Content;
			if (systemModelContent != null)
			{
				// Skip(1) leaves out the content itself, whose row has already been set.
				foreach (var content in systemModelContent.SelfAndDescendantContent.Skip(1).Where(ShouldCreateSctRowContentFor))
				{
					// Content with no matching row is skipped.
					rowContent.DataSource.FindUnderlyingRowForSystemModelContent(content, out var child);
					if (child != null)
					{
						child.Hidden = value;
						IfContainerSetChildrenHidden(child, value);
					}
				}
			}
		}

		private static void IfContainerSetChildrenHidden(SystemDocumentSctRowContent rowContent, bool value)
		{
			// A container row's own children are set directly because they may not map to separate
			// system model content.
			if (rowContent is ContainerSctRowContent containerSctRowContent)
			{
				foreach (var child in containerSctRowContent.Children)
				{
					child.Hidden = value;
				}
			}
		}
	}
}
