using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemManagement
{
	/// <summary>Provides an API for matchmaking related to discovery.</summary>
	[StableApi]
	public static class HardwareMatchmaker
	{
		/// <summary>Name of the matches changed property.</summary>
		public const string MatchesChangedPropertyName = "HardwareMatchesChanged";

		/// <summary>Name of the DiscoveryChanged HardwareMatchReason property.</summary>
		public const string DiscoveryChangeAffectedMatchesPropertyName = "DiscoveryChangeAffectedMatches";

		/// <summary>Name of the DiagramChanged HardwareMatchReason property.</summary>
		public const string DiagramChangeAffectedMatchesPropertyName = "DiagramChangeAffectedMatches";

		/// <summary>Name of the MatchedDiscoveryContentChanged HardwareMatchReason property.</summary>
		public const string MatchedDiscoveryContentChangedPropertyName = "MatchedDiscoveryContentChanged";

		/// <summary>Gets the matchmaker for the specified model content.</summary>
		/// <param name="diagramContent">The model content.</param>
		/// <returns>The matchmaker if one is resolved; else <see langword="null" />.</returns>
		public static IHardwareMatchmaker? GetMatchmaker(ISystemModelContent diagramContent)
		{
			// Unrooted content has no root definition to act as a provider, so it never has a
			// matchmaker.
			if (diagramContent.IsRooted())
			{
				var matchmakerProvider = GetMatchmakerProvider(diagramContent);
				return matchmakerProvider?.Matchmaker;
			}
			return null;
		}

		/// <summary>Gets the matchmaker for the specified model content.</summary>
		/// <param name="definition">The definition.</param>
		/// <returns>The matchmaker if one is resolved; else <see langword="null" />.</returns>
		public static IHardwareMatchmaker? GetMatchmaker(Definition definition)
		{
			var matchmakerProvider = definition as IHardwareMatchmakerProvider;
			return matchmakerProvider?.Matchmaker;
		}

		/// <summary>Gets the matching discovery content for the specified diagram content.</summary>
		/// <typeparam name="T">Type of model content.</typeparam>
		/// <param name="diagramContent">The diagram content.</param>
		/// <returns>The discovery content if exact or partial matches are found; else <see langword="null" />.</returns>
		public static T? GetMatchingDiscoveryContent<T>(this T diagramContent)
			where T : class, ISystemModelContent
		{
			// The match type is discarded; callers that need it use the overload with the out
			// parameter.
			return GetMatchingDiscoveryContent(diagramContent, out _);
		}

		/// <summary>Gets the matching discovery content for the specified diagram content.</summary>
		/// <typeparam name="T">Type of model content.</typeparam>
		/// <param name="diagramContent">The diagram content.</param>
		/// <param name="matchType">The type of matching performed.</param>
		/// <returns>The discovery content if exact or partial matches are found; else <see langword="null" />.</returns>
		public static T? GetMatchingDiscoveryContent<T>(this T diagramContent, out HardwareMatchType matchType)
			where T : class, ISystemModelContent
		{
			// Set before the call because a null matchmaker skips the assignment, and the out
			// value must then read as None.
			matchType = HardwareMatchType.None;
			var matchmaker = GetMatchmaker(diagramContent);
			return matchmaker?.GetMatchingDiscoveryContent(diagramContent, out matchType);
		}

		/// <summary>Gets the discovery content match type for the specified diagram content.</summary>
		/// <param name="diagramContent">The diagram content.</param>
		/// <returns>The discovery content match type.</returns>
		public static HardwareMatchType GetDiscoveryContentMatchType(ISystemModelContent diagramContent)
		{
			// Only the match type is wanted; it stays None when no matchmaker is resolved.
			_ = GetMatchingDiscoveryContent(diagramContent, out var matchType);
			return matchType;
		}

		/// <summary>Gets exact matching discovery content for the specified diagram content.</summary>
		/// <typeparam name="T">Type of model content.</typeparam>
		/// <param name="diagramContent">The diagram content.</param>
		/// <returns>The exact matching discovery content if an exact match is found; else <see langword="null" />.</returns>
		public static T? GetExactlyMatchingDiscoveryContent<T>(T diagramContent)
			where T : class, ISystemModelContent
		{
			var matchingDiscoveryContent = GetMatchingDiscoveryContent(diagramContent, out var matchType);
			// A partial match yields null here even though matching content exists.
			return matchType == HardwareMatchType.Exact ? matchingDiscoveryContent : null;
		}

		/// <summary>Determines whether the specified diagram content has exactly matching discovery content.</summary>
		/// <param name="diagramContent">The diagram content.</param>
		/// <returns><see langword="true" /> the diagram has exact matching discovery content; else <see langword="false" />.</returns>
		public static bool HasExactlyMatchingDiscoveryContent(ISystemModelContent diagramContent)
		{
			return GetExactlyMatchingDiscoveryContent(diagramContent) != null;
		}
		
		/// <summary>Gets partially matching discovery content for the specified diagram content.</summary>
		/// <typeparam name="T">Type of model content.</typeparam>
		/// <param name="diagramContent">The diagram content.</param>
		/// <returns>The partially matching discovery content if a partial match is found; else <see langword="null" />.</returns>
		public static T? GetPartiallyMatchingDiscoveryContent<T>(T diagramContent)
			where T : class, ISystemModelContent
		{
			var matchingDiscoveryContent = GetMatchingDiscoveryContent(diagramContent, out var matchType);
			return matchType == HardwareMatchType.Partial ? matchingDiscoveryContent : null;
		}

		/// <summary>Determines whether the specified diagram content has partially matching discovery content.</summary>
		/// <param name="diagramContent">The diagram content.</param>
		/// <returns><see langword="true" /> the diagram has partial matching discovery content; else <see langword="false" />.</returns>
		public static bool HasPartiallyMatchingDiscoveryContent(this ISystemModelContent diagramContent)
		{
			return GetPartiallyMatchingDiscoveryContent(diagramContent) != null;
		}

		/// <summary>Gets system diagram roots that have partially matching discovery content.</summary>
		/// <param name="systemDiagramFacade">The system diagram facade.</param>
		/// <returns>The roots.</returns>
		public static IEnumerable<ISystemModelContent> GetSystemDiagramRootsWithPartialMatches(IFacade systemDiagramFacade)
		{
			// Only top-level roots are checked; partially matched descendants of a root are not
			// returned.
			return systemDiagramFacade.RootTree.Roots.Where(HasPartiallyMatchingDiscoveryContent);
		}

		/// <summary>Determines whether the specified diagram content match is ambiguous.</summary>
		/// <param name="diagramContent">The target diagram content.</param>
		/// <returns><see langword="true" /> if the diagram content match is ambiguous; else <see langword="false" />.</returns>
		public static bool IsDiagramContentMatchAmbiguous(ISystemModelContent diagramContent)
		{
			// Only a MatchedHardwareCache can report ambiguity; any other matchmaker, or none,
			// reads as not ambiguous.
			return (GetMatchmaker(diagramContent) as MatchedHardwareCache)?.IsDiagramContentMatchAmbiguous(diagramContent) ?? false;
		}

		/// <summary>Gets the state of the hardware match associated with the specified diagram content.</summary>
		/// <param name="diagramContent">The diagram content to check.</param>
		/// <returns>The state of the hardware match.</returns>
		/// <exception cref="ArgumentException">
		/// Thrown when the matchmaker provider of rooted diagram content cannot be resolved.
		/// </exception>
		public static HardwareMatchStates GetMatchState(this ISystemModelContent diagramContent)
		{
			// Unrooted content is reported as None rather than throwing; only rooted content
			// without a provider throws.
			if (!diagramContent.IsRooted()) { return HardwareMatchStates.None; }

			var matchmakerProvider = GetMatchmakerProvider(diagramContent);
			if (matchmakerProvider == null)
			{
				throw new ArgumentException("The matchmaker provider for the specified content could not be found.", nameof(diagramContent));
			}

			// With matching disabled, every item reads as None whatever the matchmaker holds.
			if (!matchmakerProvider.HardwareMatchingEnabled) { return HardwareMatchStates.None; }

			var rootDiagramContent = diagramContent.GetRootAncestorOrSelf();

			var matchingDiscoveryContent = GetMatchingDiscoveryContent(diagramContent, out var matchType);

			// Partial is checked first so a slot with a missing child gets its own state instead
			// of PartiallyMatched.
			if (matchType == HardwareMatchType.Partial)
			{
				// A partial match always comes with discovery content, so the null-forgiving
				// operator holds here.
				if (IsContentSlotWithMissingChild(diagramContent, matchingDiscoveryContent!))
				{
					return HardwareMatchStates.MissingChild;
				}
				return HardwareMatchStates.PartiallyMatched;
			}

			if (matchType == HardwareMatchType.Exact)
			{
				return HardwareMatchStates.ExactlyMatched;
			}

			// A root has no parent to compare against, so only non-root content can be an extra
			// child.
			if (!ReferenceEquals(diagramContent, rootDiagramContent) && IsContentAnExtraChild(diagramContent))
			{
				return HardwareMatchStates.ExtraChild;
			}

			return HardwareMatchStates.None;
		}

		/// <summary>
		/// True only when both sides are slots and the discovered slot holds a catalog item root
		/// that the designed slot lacks.
		/// </summary>
		private static bool IsContentSlotWithMissingChild(ISystemModelContent diagramSlot, ISystemModelContent matchingDiscoverySlot)
		{
			if (!diagramSlot.IsKind<SlotKind>() || !matchingDiscoverySlot.IsKind<SlotKind>())
			{
				return false;
			}

			// Both casts assume slot content is an IProcess; content of SlotKind that is not one
			// would throw here.
			var diagramChildren = GetFirstSubprocessThatIsRootOfCatalogItem((IProcess)diagramSlot);
			var matchingChildren = GetFirstSubprocessThatIsRootOfCatalogItem((IProcess)matchingDiscoverySlot);

			// Slot contents being added/removed changes the slot match state.
			// We don't call this a "mismatch", but they need a distinct visual icon.
			return matchingChildren != null && diagramChildren == null;
		}

		private static IProcess? GetFirstSubprocessThatIsRootOfCatalogItem(IProcess slot)
		{
			return slot.Subprocesses.FirstOrDefault(CatalogItemUtilities.IsContentRootOfCatalogItem);
		}

		/// <summary>
		/// Content counts as extra only when its parent is partially matched: any child of a
		/// partially matched non-slot, or a child of a slot whose discovered match holds no catalog
		/// item root.
		/// </summary>
		private static bool IsContentAnExtraChild(ISystemModelContent diagramContent)
		{
			// The parent must be an IProcess, and callers only reach here for non-root content, so
			// Parent is set.
			var parentMatchingDiscoveryContent = GetMatchingDiscoveryContent((IProcess)diagramContent.Parent!, out var matchType);
			if (matchType != HardwareMatchType.Partial)
			{
				return false;
			}

			if (!parentMatchingDiscoveryContent!.IsKind<SlotKind>())
			{
				return true;
			}

			// This can be an extra child of a slot if the slot does not have a child catalog item content
			// in the discovery tree (which makes the slot a partial match).
			return GetFirstSubprocessThatIsRootOfCatalogItem(parentMatchingDiscoveryContent) == null;
		}

		internal static IHardwareMatchmakerProvider? GetMatchmakerProvider(ISystemModelContent diagramContent)
		{
			if (!diagramContent.IsRooted())
			{
				return null;
			}

			// The cast assumes rooted content is an Element; the provider is whatever its
			// Definition implements.
			var rootDefinition = ((Element)diagramContent).Definition;
			return rootDefinition as IHardwareMatchmakerProvider;
		}

		/// <summary>
		/// Only symbols the first IHardwareMatchComparer service names are copied; with no comparer
		/// nothing is copied.
		/// </summary>
		internal static void CopySymbolsRelevantForMatching(IFacade facade, ISystemModelContent discoverySource, ISystemModelContent diagramDestination)
		{
			var comparer = discoverySource.QueryService<IHardwareMatchComparer>().FirstOrDefault();
			if (comparer == null) { return; }

			var relevantSymbols = comparer.GetRelevantSymbolsForMatching(discoverySource);

			foreach (var symbol in relevantSymbols)
			{
				// Whether the destination already holds the symbol is needed so that a missing
				// value is still written even when the source value would compare equal to the
				// default.
				var valueExistsAtDestination = diagramDestination.TryGetValueUnsafe<object>(symbol, out var destinationValue);
				// Symbols absent on the source are skipped, leaving any destination value in
				// place.
				if (discoverySource.TryGetValueUnsafe<object>(symbol, out var sourceValue))
				{
					// Aliaser symbol needs special treatment to sync with appropriate
					// name fields.
					if (!valueExistsAtDestination || !sourceValue!.Equals(destinationValue))
					{
						// Alias-synchronized string symbols are renamed through the setter, which
						// keeps the linked name fields in step, instead of being set directly.
						if (symbol is DynamicPropertySymbol<string> stringSymbol &&
						 stringSymbol.SupportsAliasNameSynchronization())
						{
							var aliaserSymbolSetter = new HardwareMatchmakerAliasNameSetter(diagramDestination) { Symbol = stringSymbol, };
							aliaserSymbolSetter.RenameWithoutRefactor((string?)sourceValue);
							// Skips the plain SetValueUnsafe so the value is not written twice.
							continue;
						}

						facade.SetValueUnsafe(diagramDestination, symbol, sourceValue);
					}
				}
			}
		}
		
		private sealed class HardwareMatchmakerAliasNameSetter : AliasNameSetter
		{
			public HardwareMatchmakerAliasNameSetter(ISystemModelContent content) : base(content) { }

			/// <summary>
			/// Always permits the rename, so values copied from discovery are applied without a
			/// refactor prompt.
			/// </summary>
			protected override bool CanRenameWithoutRefactor(Envoy envoy, string newName) => true;
		}
	}
}
