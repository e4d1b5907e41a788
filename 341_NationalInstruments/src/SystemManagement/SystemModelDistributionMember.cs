using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// System Model content of a Hardware Distribution.
    /// </summary>
    internal sealed class SystemModelDistributionMember : HardwareDistributionMember, ISystemModelHardwareDistributionMember
    {
        private const string ElementName = "SystemModelDistributionMember";

        /// <summary>
        /// Holds only the symbols captured from the process, or loaded from XML. Matching checks
        /// every recorded key, so recording fewer keys makes a match looser.
        /// </summary>
        private IDictionary<PropertySymbol, object> _values = new Dictionary<PropertySymbol, object>();

        private SystemModelDistributionMember()
        {
        }

        /// <summary>
        /// Creates a new SystemModelDistributionMember with the given values.
        /// </summary>
        public SystemModelDistributionMember(IProcess process) : this(process, string.Empty)
        {
        }

        /// <summary>
        /// Creates a new SystemModelDistributionMember with the given values.
        /// </summary>
        public SystemModelDistributionMember(IProcess process, string pathToBuildTarget)
        {
            CopySymbolValues(process, pathToBuildTarget);
        }

        /// <summary>
        /// Tests the whether given IProcess and optional path to build target (for backplane links) is
        /// equivalent to the values in this instance.
        /// </summary>
        public bool MatchesFoundHardware(IProcess process, string pathToBuildTarget)
        {
            // A member saved without a path never matches a process that has a path, so a saved
            // entry never matches a build that shows up under the server.
            if (!_values.ContainsKey(HardwareDistributionSymbols.PathToBuildTarget) &&
                !string.IsNullOrEmpty(pathToBuildTarget))
            {
                //path to build target recorded for backplane processes only as builds appear under the server
                return false;
            }

            // If the value cannot be read the alias stays null, so the check below does not reject
            // the match.
            process.TryGetValue(DiscoverySymbols.HardwareAlias, out string processHardwareAlias);
            if (!_values.ContainsKey(DiscoverySymbols.HardwareAlias) &&
                !string.IsNullOrEmpty(processHardwareAlias))
            {
                //if this content has no alias recorded and the test process does, this is not a match
                //aliases are recorded for single chassis hardware and mock hardware processes only.
                return false;
            }

            foreach (KeyValuePair<PropertySymbol, object> kvp in _values)
            {
                //slot number is stored on the parent and must be calculated.
                if (ReferenceEquals(kvp.Key, Symbols.SlotNumber))
                {
                    // The slot number is read from the process parent, not the process itself. A
                    // process with no parent slot number never matches a member that recorded one.
                    var thisSlotNumber = (int)kvp.Value;
                    if (!TryCalculateSlotNumber(process, out var processSlotNumber) || processSlotNumber != thisSlotNumber)
                    {
                        return false;
                    }
                }
                else if (ReferenceEquals(kvp.Key, HardwareDistributionSymbols.PathToBuildTarget))
                {
                    // The comparison is case sensitive, so paths that differ only by case do not
                    // match.
                    if (!string.Equals((string) kvp.Value, pathToBuildTarget, StringComparison.InvariantCulture))
                    {
                        return false;
                    }
                }
                else if (!ReferenceEquals(kvp.Key, Symbols.AliasName))
                {
                    //alias processed already as it relies on the previous if statements
                    if (!process.TryGetValueUnsafe((DynamicPropertySymbol)kvp.Key, out object otherValue))
                    {
                        return false;
                    }

                    // A recorded empty string matches a null value, but a recorded non-empty
                    // string never matches null.
                    if (otherValue == null && kvp.Value is string)
                    {
                        //PXI Tester has null for hardware alias and key is missing from dictionary.
                        // mirror its behavior by checking value as an empty string before rejecting it.
                        if (string.IsNullOrEmpty((string) kvp.Value))
                        {
                            continue;
                        }

                        return false;
                    }

                    //fall back to normal reference or value equality
                    if (!ValuesMatch(kvp, otherValue))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private bool ValuesMatch(KeyValuePair<PropertySymbol, object> kvp, object otherValue)
        {
            // A symbol's own comparer, when it has one, takes priority over object.Equals.
            var comparer = (kvp.Key as DynamicPropertySymbol)?.EqualityComparer;
            if (comparer == null)
            {
                return object.Equals(kvp.Value, otherValue);
            }

            return comparer.Equals(kvp.Value, otherValue);
        }

        private void CopySymbolValues(IProcess process, string pathToBuildTarget)
        {
            // First throws if the process offers no IHardwareMatchComparer.
            var match = process.QueryService<IHardwareMatchComparer>().First();
            var symbols = match.GetRelevantSymbolsForMatching(process);
            //While the catalog item name is not a relevant match symbol for PropertiesMatch, we
            //capture it for the distribution now to display the name in the map. Otherwise, the:
            //"Copy values"->"Paste Same Content" command will not have the correct catalog item names.
            //technically, catalog item name is stored on the digitizer, but mock digitizers appear as
            //unbound even if they are actually a 5153 or a 5110 mock, so we need to record it. For mock
            //chassis, while they appear as a single bus and hence are relevant for match, Discovery will
            //find the actual catalog item name and store it.
            symbols.Add(FacadeSymbols.CatalogItemName);
            symbols.Add(DiscoverySymbols.HardwareAlias);
            foreach (var symbol in symbols)
            {
                CopyValueFromSymbol(process, symbol);
            }

            if (TryCalculateSlotNumber(process, out var slotNumber))
            {
                // Add throws if the symbol list already put SlotNumber in the dictionary.
                _values.Add(Symbols.SlotNumber, slotNumber);
            }

            // An empty path is never stored. This is what lets MatchesFoundHardware tell members
            // saved with and without a path apart.
            if (!string.IsNullOrEmpty(pathToBuildTarget))
            {
                _values.Add(HardwareDistributionSymbols.PathToBuildTarget, pathToBuildTarget);
            }

            // The alias is captured only if it is not already there. MatchesFoundHardware never
            // compares it.
            if (!_values.ContainsKey(Symbols.AliasName) && process.TryGetValue(Symbols.AliasName, out string aliasName))
            {
                _values.Add(Symbols.AliasName, aliasName);
            }
        }

        private void CopyValueFromSymbol(IProcess process, DynamicPropertySymbol symbol)
        {
            if (process.TryGetValueUnsafe(symbol, out object value))
            {
                _values[symbol] = value;
            }
        }

        /// <summary>
        /// The out value stays 0 when the method returns false, so callers must check the result.
        /// </summary>
        private bool TryCalculateSlotNumber(IProcess process, out int slotNumber)
        {
            slotNumber = 0;
            if (process.Parent is IProcess parent &&
                parent.TryGetValue(Symbols.SlotNumber, out slotNumber))
            {
                return true;
            }

            return false;
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, HardwareDistributionNamespaceSchema.ParsableNamespaceName); }
        }

        [XmlParserFactoryMethod(ElementName, HardwareDistributionNamespaceSchema.ParsableNamespaceName)]
        public static SystemModelDistributionMember Create(IElementCreateInfo createInfo)
        {
            var instance = new SystemModelDistributionMember();
            instance.Init(createInfo);
            return instance;
        }

        /// <summary>
        /// Gets the value of the symbol, or its default value (usually null) if it is not set.
        /// </summary>
        public T GetValueOrDefault<T>(DynamicPropertySymbol<T> symbol)
        {
            if (_values.TryGetValue(symbol, out object value))
            {
                // The cast throws if the stored value is not of type T, for example a slot number
                // loaded with another type.
                return (T)value;
            }
            return default(T);
        }

        /// <summary>
        /// Updates the <see cref="HardwareDistributionMember.Status"/> of all members in this member's subtree in pre-order.
        /// </summary>
        /// <remarks>
        /// For each member, the map is consulted for the discovery overlay process(IProcess) and the HardwareToTargetMapping
        /// </remarks>
        public bool UpdateStatusRecursive(HardwareToDistributionMemberMap map)
        {
            return this.UpdateStatusRecursive(member => UpdateStatusFromMap((SystemModelDistributionMember)member, map));
        }

        /// <summary>
        /// Updates the <see cref="HardwareDistributionMember.Status"/> of this instance.
        /// </summary>
        /// <remarks>
        /// For each member, the map is consulted for the discovery overlay process(IProcess) and the HardwareToTargetMapping
        /// </remarks>
        private static void UpdateStatusFromMap(SystemModelDistributionMember member, HardwareToDistributionMemberMap map)
        {
            // A member with no mapping is treated as Missing. Ambiguous and
            // connected-to-another-target states take priority over any custom warning.
            map.TryGetHardwareToTargetMapping(member, out HardwareToTargetMapping mapping);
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
                var customWarning = mapping.GetAnyCustomWarning();
                if (customWarning != null)
                {
                    member.SetStatus(customWarning);
                }
                else
                {
                    member.SetStatus(HardwareDistributionMemberStatus.NoError);
                }
            }
        }

        /// <summary>
        /// The value of <see cref="DiscoverySymbols.HardwareAlias"/>.
        /// </summary>
        public string HardwareAlias => GetValueOrDefault(DiscoverySymbols.HardwareAlias);

        /// <summary>
        /// The value of <see cref="Symbols.AliasName"/>.
        /// </summary>
        public string AliasName => GetValueOrDefault(Symbols.AliasName);

        /// <summary>
        /// The value of <see cref="Symbols.SlotNumber"/>.
        /// </summary>
        public int SlotNumber => GetValueOrDefault(Symbols.SlotNumber);

        /// <summary>
        /// The value of <see cref="FacadeSymbols.CatalogItemName"/>.
        /// </summary>
        public XName CatalogItemName => GetValueOrDefault(FacadeSymbols.CatalogItemName);

        /// <summary>
        /// The value of <see cref="HardwareDistributionSymbols.PathToBuildTarget"/>.
        /// </summary>
        public string PathToBuildTarget => GetValueOrDefault(HardwareDistributionSymbols.PathToBuildTarget);

        public IEnumerable<SystemModelDistributionMember> SystemModelChildren => Children.OfType<SystemModelDistributionMember>();

        public override IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(ElementGenerationOptions options)
            => base.PropertiesForGenerate(options)
                .Concat(_values);

        public override bool TrySetValue(PropertySymbol symbol, object value)
        {
            if (symbol is DynamicPropertySymbol dynamicSymbol)
            {
                // Setting a dynamic symbol again replaces its stored value.
                _values[dynamicSymbol] = value;
                return true;
            }
            return base.TrySetValue(symbol, value);
        }

        public override bool TryGetValue(PropertySymbol symbol, out object value)
        {
            if (symbol is DynamicPropertySymbol dynamicSymbol)
            {
                return _values.TryGetValue(dynamicSymbol, out value);
            }
            return base.TryGetValue(symbol, out value);
        }

        /// <inheritdoc />
        public override IEnumerable<HardwareDistributionMember> OrderedChildren
            => SortMembers(Children);

        /// <summary>
        /// Members that are not SystemModelDistributionMember are dropped. Members with no slot
        /// sort as slot 0, then by hardware alias in the current culture, with null aliases first.
        /// </summary>
        internal static IEnumerable<HardwareDistributionMember> SortMembers(IEnumerable<HardwareDistributionMember> members)
            => members.OfType<SystemModelDistributionMember>()
                .OrderBy(x => x.SlotNumber)
                .ThenBy(x => x.HardwareAlias, StringComparer.CurrentCulture);
    }
}
