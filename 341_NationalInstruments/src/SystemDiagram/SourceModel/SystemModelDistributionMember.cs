using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using JetBrains.Annotations;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class SystemModelDistributionMember : HardwareDistributionMember, ISystemModelHardwareDistributionMember
    {
        private const string ElementName = "SystemModelDistributionMember";

        private const string DistributionNamespace = "http://www.vendor.example/SystemDesigner/HardwareDistribution";

        private IDictionary<PropertySymbol, object> _values = new Dictionary<PropertySymbol, object>();

        private SystemModelDistributionMember()
        {
        }

        /// <summary>
        /// Creates a new <see cref="SystemModelDistributionMember"/>.
        /// </summary>
        /// <param name="process">The process node.</param>
        /// <remarks>The process node will have the relevant (as specified by the match service) symbols copied from it and saved
        /// on the new <see cref="SystemModelDistributionMember"/> instance.</remarks>
        public SystemModelDistributionMember(IProcess process)
            : this(process, string.Empty)
        {
        }

        /// <summary>
        /// Creates a new <see cref="SystemModelDistributionMember"/>.
        /// </summary>
        /// <param name="process">The process node.</param>
        /// <param name="pathToBuildTarget">The COW path to the build target.</param>
        /// <remarks>The process node will have the relevant (as specified by the match service) symbols copied from it and saved
        /// on the new <see cref="SystemModelDistributionMember"/> instance.</remarks>
        public SystemModelDistributionMember(IProcess process, string pathToBuildTarget)
        {
            CopySymbolValues(process, pathToBuildTarget);
        }

        /// <summary>
        /// Returns whether this <see cref="SystemModelDistributionMember"/> is satisfied by a given hardware node.
        /// </summary>
        public bool MatchesFoundHardware(IProcess process, string pathToBuildTarget)
        {
            // A member saved without a build-target path never matches hardware that was reached
            // through a path.
            if (!_values.ContainsKey(HardwareDistributionSymbols.PathToBuildTarget) && !string.IsNullOrEmpty(pathToBuildTarget))
            {
                return false; // Both the distribution member and the hardware's chassis node are connected build targets
            }

            string hardwareAlias;
            process.TryGetValue(DiscoverySymbols.HardwareAlias, out hardwareAlias);

            // A member saved without an alias rejects hardware that has one. A member saved with
            // an alias is compared in the loop below.
            if (!_values.ContainsKey(DiscoverySymbols.HardwareAlias) && !string.IsNullOrEmpty(hardwareAlias))
            {
                return false; // It's the match's responsibility to check against non-matching hardware alias
            }

            foreach (KeyValuePair<PropertySymbol, object> keyValuePair in _values)
            {
                // The slot number is not read from the process itself; it comes from the process's
                // parent. Hardware without a parent slot fails any member that saved a slot.
                if (keyValuePair.Key == Symbols.SlotNumber)
                {
                    var slotNumber = (int)keyValuePair.Value;
                    int otherSlotNumber;

                    if (TryCalculateSlotNumber(process, out otherSlotNumber) && otherSlotNumber == slotNumber)
                    {
                        continue; // Slot numbers match
                    }

                    return false;
                }

                if (keyValuePair.Key == HardwareDistributionSymbols.PathToBuildTarget)
                {
                    // Ordinal-style invariant comparison; a saved path of "a" against a found path
                    // of "A" does not match.
                    if (string.Equals((string)keyValuePair.Value, pathToBuildTarget, StringComparison.InvariantCulture))
                    {
                        continue;
                    }

                    return false;
                }

                // AliasName can be overridden by the user, so it is not compared.
                if (keyValuePair.Key == Symbols.AliasName) continue;

                object value;
                // Every other saved symbol must also be present on the process; any missing symbol
                // rejects the match.
                if (!process.TryGetValueUnsafe((DynamicPropertySymbol)keyValuePair.Key, out value))
                {
                    // We don't have the symbol, this only verifies symbols that exist on both sides.
                    return false;
                }

                // A null value on the process only satisfies a saved string that is null or empty.
                // For example, a saved "" matches null, but a saved "X" does not.
                if (value == null && keyValuePair.Value is string)
                {
                    if (string.IsNullOrEmpty((string)keyValuePair.Value))
                    {
                        continue; // The symbol itself doesn't exist but the empty string is the default constructed value for strings.
                        // This case seems to happen when we do CatalogItemName since the null value isn't saved at all.
                    }

                    return false;
                }

                if (!ValuesMatch(keyValuePair, value))
                {
                    return false;
                }
            }

            return true;
        }

        private bool ValuesMatch(KeyValuePair<PropertySymbol, object> pair, object otherValue)
        {
            var dynamicPropertySymbol = pair.Key as DynamicPropertySymbol;
            // The symbol's own equality comparer is used when it has one; otherwise object.Equals
            // is used, so boxed values compare by value.
            if (dynamicPropertySymbol?.EqualityComparer is null)
            {
                return Equals(pair.Value, otherValue);
            }
            else
            {
                return dynamicPropertySymbol.EqualityComparer.Equals(pair.Value, otherValue);
            }
        }

        private void CopySymbolValues(IProcess process, string pathToBuildTarget)
        {
            // Throws if no IHardwareMatchComparer service is available. The returned set is
            // changed in place by the two Add calls below.
            ISet<DynamicPropertySymbol> relevantSymbols = process.QueryService<IHardwareMatchComparer>().First().GetRelevantSymbolsForMatching(process);

            // "CatalogItemName" is a special property needed for the merging algorithm to distinguish between generic chassis, devices, etc.
            relevantSymbols.Add(FacadeSymbols.CatalogItemName);

            // Hack to hash the alias and other PnP symbols when there isn't an associated mef
            relevantSymbols.Add(DiscoverySymbols.HardwareAlias);

            // Symbols the process lacks are skipped, so the saved set can be smaller than the
            // relevant set.
            foreach (DynamicPropertySymbol symbol in relevantSymbols)
            {
                CopyValueFromSymbol(process, symbol);
            }

            // Add the slot number if possible
            int slotNumber;
            if (TryCalculateSlotNumber(process, out slotNumber))
            {
                // Add throws if the slot number was already copied as a relevant symbol, because
                // it is added here on top of that.
                _values.Add(Symbols.SlotNumber, slotNumber);
            }

            // An empty path is never stored, which is what the first check in MatchesFoundHardware
            // relies on.
            if (!string.IsNullOrEmpty(pathToBuildTarget))
            {
                _values.Add(HardwareDistributionSymbols.PathToBuildTarget, pathToBuildTarget);
            }

            // The alias is stored for display and sorting, but matching always skips it.
            if (!_values.ContainsKey(Symbols.AliasName))
            {
                string aliasName;
                if (process.TryGetValue(Symbols.AliasName, out aliasName))
                {
                    _values.Add(Symbols.AliasName, aliasName);
                }
            }
        }

        private void CopyValueFromSymbol(IProcess process, DynamicPropertySymbol symbol)
        {
            object symbolValue;
            if (process.TryGetValueUnsafe(symbol, out symbolValue))
            {
                _values[symbol] = symbolValue;
            }
        }

        private bool TryCalculateSlotNumber(IProcess process, out int slotNumber)
        {
            // Set to 0 (no slot) when there is no parent or the parent has no slot number.
            slotNumber = 0;
            IProcess parent = process.Parent;
            return parent != null && parent.TryGetValue(Symbols.SlotNumber, out slotNumber);
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, DistributionNamespace);

        /// <summary>
        /// Parser factory method
        /// </summary>
        /// <param name="createInfo">The parser-provided create info.</param>
        [XmlParserFactoryMethod(ElementName, DistributionNamespace)]
        public static SystemModelDistributionMember Create(IElementCreateInfo createInfo)
        {
            var element = new SystemModelDistributionMember();
            element.Initialize(createInfo);
            return element;
        }

        #region Properties

        /// <summary>
        /// Gets the value of the symbol
        /// </summary>
        public T GetValueOrDefault<T>(DynamicPropertySymbol<T> symbol)
        {
            object value;
            if (_values.TryGetValue(symbol, out value))
            {
                // Throws InvalidCastException if the stored value is not of type T, for example a
                // value set through TrySetValue with another type.
                return (T)value;
            }

            return default(T);
        }

        #endregion

        public bool UpdateStatusRecursive(HardwareToDistributionMemberMap map)
        {
            return UpdateStatusRecursive(member => UpdateStatusFromMap((SystemModelDistributionMember)member, map));
        }

        /// <summary>
        /// The order of checks matters: no mapping gives Missing, then Ambiguous, then
        /// ConnectedToOtherTarget, then any custom warning, and only then NoError.
        /// </summary>
        private static void UpdateStatusFromMap(SystemModelDistributionMember member, HardwareToDistributionMemberMap map)
        {
            HardwareToTargetMapping mapping;
            map.TryGetHardwareToTargetMapping(member, out mapping);
            if (mapping == null)
            {
                member.SetStatus(HardwareDistributionMemberStatus.Missing);
            }
            else if (mapping.ConnectionType == HardwareToTargetConnectionType.Ambiguous)
            {
                member.SetStatus(HardwareDistributionMemberStatus.Ambiguous);
            }
            else if (mapping.ConnectionType == HardwareToTargetConnectionType.ConnectedToOtherTarget)
            {
                member.SetStatus(HardwareDistributionMemberStatus.ConnectedToOtherTarget);
            }
            else
            {
                HardwareDistributionMemberCustomStatus anyCustomWarning = mapping.GetAnyCustomWarning();
                if (anyCustomWarning != null)
                {
                    member.SetStatus(anyCustomWarning);
                }
                else
                {
                    member.SetStatus(HardwareDistributionMemberStatus.NoError);
                }
            }
        }

        /// <summary>
        /// The user-supplied alias in System Explorer.
        /// </summary>
        public string HardwareAlias => GetValueOrDefault(DiscoverySymbols.HardwareAlias);

        /// <summary>
        /// The alias in DAQmx.
        /// </summary>
        public string AliasName => GetValueOrDefault(Symbols.AliasName);

        /// <summary>
        /// The 1-indexed slot position in the chassis the hardware is installed in.
        /// 0 means no slot.
        /// </summary>
        public int SlotNumber => GetValueOrDefault(Symbols.SlotNumber);

        /// <summary>
        /// The catalog item name (namespace denotes version number)
        /// </summary>
        public XName CatalogItemName => GetValueOrDefault(FacadeSymbols.CatalogItemName);

        /// <inheritdoc />
        public string PathToBuildTarget => GetValueOrDefault(HardwareDistributionSymbols.PathToBuildTarget);

        /// <inheritdoc />
        public IEnumerable<SystemModelDistributionMember> SystemModelChildren => Children.OfType<SystemModelDistributionMember>();

        /// <inheritdoc />
        public override IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(ElementGenerationOptions options)
        {
            // The saved symbol values are written after the base properties, so they persist along
            // with the element.
            return base.PropertiesForGenerate(options).Concat(_values);
        }

        /// <inheritdoc />
        public override bool TrySetValue(PropertySymbol symbol, object value)
        {
            var userSymbol = symbol as DynamicPropertySymbol;

            // Specified symbols for distributions are used as filters to only set and show inherit these symbols
            // This is the way we identify the automatically matching symbols from the match service are which needed
            // to match the symbol as well as any symbols added in the property dialog.
            if (userSymbol != null)
            {
                // Setting a dynamic symbol again replaces its stored value.
                _values[userSymbol] = value;
                return true;
            }

            // Only symbols that are not dynamic reach the base element's storage.
            return base.TrySetValue(symbol, value);
        }

        /// <inheritdoc />
        public override bool TryGetValue(PropertySymbol symbol, out object value)
        {
            var userSymbol = symbol as DynamicPropertySymbol;
            if (userSymbol != null)
            {
                return _values.TryGetValue(userSymbol, out value);
            }

            return base.TryGetValue(symbol, out value);
        }

        /// <inheritdoc />
        public override IEnumerable<HardwareDistributionMember> OrderedChildren
            => SortMembers(Children);

        internal static IEnumerable<HardwareDistributionMember> SortMembers(IEnumerable<HardwareDistributionMember> members)
        {
            return members.OfType<SystemModelDistributionMember>()
                          .OrderBy(x => x.SlotNumber)
                          .ThenBy(x => x.HardwareAlias, StringComparer.CurrentCulture);
        }

        /// <inheritdoc />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // CatalogItemName is appended only when it was saved.
                XName catalogItemName = CatalogItemName;
                return _values.Keys.Select(s => s.FullyQualifiedName.NamespaceName)
                    .Concat(catalogItemName == null ? Enumerable.Empty<string>() : new[] { catalogItemName.NamespaceName })
                    .Select(ns => new ParsableNamespaceVersionCompatibility(ns, NamespaceSchema.VersionZero));
            }
        }
    }
}
