/*
 * Keeps per-VI connector pane data (pane settings, per-parameter flag words, parameter names,
 * checksum) and answers lookups by VI name, with defaults when nothing is known.
 * NativeConnectorPaneInfo carries one VI's data and decodes the flag bits.
 * NativeConnectorPaneInfoMapping caches one info per VI name in a locked dictionary and fills a
 * missing entry from the compile signature delegate. UpdateConnectorPaneInfoAsync compares new
 * data with what lookups would currently return, then overwrites the entry.
 * NativeExecutableInfoFactory picks an executable info wrapper from the built package's object
 * type.
 */
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget.Compiler
{
    //Proivdes information about the connector pane and parameter passing rules, this info is combined with the VI signature
    //info to determine the final native functiona signature of a VI
    internal struct NativeConnectorPaneInfo : IEquatable<NativeConnectorPaneInfo>
    {
        private readonly ConnectorPaneSettings _connectorPaneSettings;
        /// <summary>
        /// May be shorter than the parameter list; GetParameterSettings falls back to computed
        /// defaults past its end. The constructor stores the reference as given.
        /// </summary>
        private readonly uint[] _parameterSettings;
        private readonly int _connectorPaneChecksum;
        private readonly string[] _parameterNames;

        public NativeConnectorPaneInfo(ConnectorPaneSettings connectorPaneSettings, uint[] parameterSettings, string[] parameterNames, int connectorPaneChecksum)
        {
            _connectorPaneSettings = connectorPaneSettings;
            _parameterSettings = parameterSettings;
            _parameterNames = parameterNames;
            _connectorPaneChecksum = connectorPaneChecksum;
        }
        public ConnectorPaneSettings ConnectorPaneSettings => _connectorPaneSettings;
        public int ConnectorPaneChecksum => _connectorPaneChecksum;

        /// <summary>
        /// Bit 0x100 marks an output parameter, the same bit GetDefaultParameterSettings sets for
        /// outputs.
        /// </summary>
        public static bool IsOutputFromParameterSettings(uint settings)
        {
            return (settings & 0x100u) != 0;
        }

        /// <summary>
        /// Bit 0x8000 selects handle passing; when it is clear the rule is pointer passing.
        /// Example: 0x8100 decodes as an output passed by handle.
        /// </summary>
        public static NIParameterPassingRule GetParameterPassingRuleFromParameterSettings(uint settings)
        {
            return (settings & 0x8000u) != 0 ?
                NIParameterPassingRule.ByLabViewHandle :
                NIParameterPassingRule.ByLabVIEWPointer;
        }

        /// <summary>
        /// Inverse of the two decoders above: an output passed by handle gives 0x100 | 0x8000 =
        /// 0x8100, and an input passed by pointer gives 0.
        /// </summary>
        public static uint GetDefaultParameterSettings(bool isOutput, NIParameterPassingRule parameterPassingRule)
        {
            uint parameterSettings = (uint)(isOutput ? 0x100 : 0);
            if (parameterPassingRule == NIParameterPassingRule.ByLabViewHandle)
            {
                parameterSettings |= 0x8000;
            }
            return parameterSettings;
        }

        /// <summary>
        /// Example: with two stored settings, index 3 does not throw but returns the default built
        /// from isOutput and the rule.
        /// </summary>
        public uint GetParameterSettings(int index, bool isOutput, NIParameterPassingRule parameterPassingRule)
        {
            return index < _parameterSettings.Length ?
                _parameterSettings[index] :
                GetDefaultParameterSettings(isOutput, parameterPassingRule);
        }

        /// <summary>
        /// Unlike GetParameterSettings there is no fallback, so an index past the names array
        /// throws IndexOutOfRangeException.
        /// </summary>
        public string GetParameterName(int index)
        {
            return _parameterNames[index];
        }

        /// <summary>
        /// Arrays are compared element by element, so infos built from different array instances
        /// with equal contents are equal.
        /// </summary>
        public bool Equals(NativeConnectorPaneInfo other)
        {
            return
                _connectorPaneSettings == other._connectorPaneSettings &&
                _parameterSettings.SequenceEqual(other._parameterSettings) &&
                _parameterNames.SequenceEqual(other._parameterNames) &&
                _connectorPaneChecksum == other._connectorPaneChecksum;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }
            return obj is NativeConnectorPaneInfo info && Equals(info);
        }

        /// <summary>
        /// Every array element is hashed in order, so values that Equals treats as equal through
        /// SequenceEqual also hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = _connectorPaneSettings.GetHashCode();
            foreach (uint setting in _parameterSettings)
            {
                hash = HashCodeHelper.CombineHashCodes(hash, setting.GetHashCode());
            }
            foreach (string name in _parameterNames)
            {
                hash = HashCodeHelper.CombineHashCodes(hash, name.GetHashCode());
            }
            hash = HashCodeHelper.CombineHashCodes(hash, _connectorPaneChecksum.GetHashCode());
            return hash;
        }

        public static bool operator ==(NativeConnectorPaneInfo left, NativeConnectorPaneInfo right) => left.Equals(right);

        public static bool operator !=(NativeConnectorPaneInfo left, NativeConnectorPaneInfo right) => !left.Equals(right);
    }

    internal class NativeConnectorPaneInfoMapping : IConnectorPaneInfoMapping
    {
        /// <summary>
        /// Keyed by VI name. Every read and write takes a lock on this dictionary because
        /// concurrent async callers share it.
        /// </summary>
        private readonly Dictionary<CompilableDefinitionName, NativeConnectorPaneInfo> _connectorPaneMap = new Dictionary<CompilableDefinitionName, NativeConnectorPaneInfo>();
        /// <summary>
        /// Called only on a cache miss, to fetch the signature whose connector pane info is then
        /// cached.
        /// </summary>
        private readonly GetCompileSignature _getCompileSignature;

        public NativeConnectorPaneInfoMapping(GetCompileSignature getCompileSignature)
        {
            _getCompileSignature = getCompileSignature;
        }

        /// <summary>
        /// Returns true when the new pane settings or any new parameter setting differ from what a
        /// lookup yields now (stored entry, signature-derived info, or default). Those lookups may
        /// themselves cache an entry, which the write below then replaces.
        /// </summary>
        public async Task<bool> UpdateConnectorPaneInfoAsync(CompilableDefinitionName viName,
            ConnectorPaneSettings connectorPaneSettings,
            uint[] parameterSettings,
            string[] names,
            int checksum)
        {
            bool anyDifferences = false;

            if (connectorPaneSettings != await GetConnectorPaneSettingsAsync(viName, ValriTor.Unset))
            {
                anyDifferences = true;
            }

            // Stops at the first difference. Each index is looked up with the output flag and
            // passing rule decoded from its own new value, so a fallback default matches it.
            // Example: new 0x100 at index 5 against two stored settings yields default 0x100, so
            // there is no difference. Only indices in the new array are checked.
            for (int i = 0; !anyDifferences && i < parameterSettings.Length; ++i)
            {
                if (parameterSettings[i] != await GetParameterSettingsAsync(viName,
                        ValriTor.Unset,
                        i,
                        NativeConnectorPaneInfo.IsOutputFromParameterSettings(parameterSettings[i]),
                        NativeConnectorPaneInfo.GetParameterPassingRuleFromParameterSettings(parameterSettings[i])))
                {
                    anyDifferences = true;
                }
            }

            // The overwrite happens whether or not anything differed.
            lock (_connectorPaneMap)
            {
                _connectorPaneMap[viName] = new NativeConnectorPaneInfo(connectorPaneSettings, parameterSettings, names, checksum);
            }

            return anyDifferences;
        }

        /// <summary>
        /// When the VI is neither cached nor known to the delegate, the flags come from isOutput
        /// and the rule alone.
        /// </summary>
        public Task<uint> GetParameterSettingsAsync(CompilableDefinitionName dfirRootName, ValriTor signature, int connectorPaneIndex,
            bool isOutput, NIParameterPassingRule parameterPassingRule)
        {
            return GetConnectorPaneValueOrDefaultAsync(dfirRootName, signature, x => x.GetParameterSettings(connectorPaneIndex, isOutput, parameterPassingRule),
                NativeConnectorPaneInfo.GetDefaultParameterSettings(isOutput, parameterPassingRule));
        }

        /// <summary>
        /// Reads only the cache and never calls the delegate. When the VI is absent it returns
        /// false, and result holds the default settings built from 512.
        /// </summary>
        public bool TryGetExistingConnectorPaneSettings(CompilableDefinitionName dfirRootName, ValriTor signature, out ConnectorPaneSettings result)
        {
            return TryGetExistingConnectorPaneValueOrDefault(dfirRootName, signature, x => x.ConnectorPaneSettings, new ConnectorPaneSettings(512), out result);
        }

        private bool TryGetExistingConnectorPaneValueOrDefault<T>(
            CompilableDefinitionName dfirRootName,
            ValriTor signature,
            Func<NativeConnectorPaneInfo, T> valueGetter,
            T defaultValue,
            out T result)
        {
            lock (_connectorPaneMap)
            {
                if (_connectorPaneMap.TryGetValue(dfirRootName, out var existingValue))
                {
                    result = valueGetter(existingValue);
                    return true;
                }
            }

            result = defaultValue;
            return false;
        }

        public Task<ConnectorPaneSettings> GetConnectorPaneSettingsAsync(CompilableDefinitionName dfirRootName, ValriTor signature)
        {
            return GetConnectorPaneValueOrDefaultAsync(dfirRootName, signature, x => x.ConnectorPaneSettings, new ConnectorPaneSettings(512));
        }

        /// <summary>
        /// Three outcomes: the cached entry, an entry built from the fetched signature and cached,
        /// or defaultValue when the delegate returns null. The lock is released before the await
        /// because a lock cannot span it, so the map is checked again afterwards.
        /// </summary>
        private async Task<T> GetConnectorPaneValueOrDefaultAsync<T>(CompilableDefinitionName dfirRootName, ValriTor signature, Func<NativeConnectorPaneInfo, T> valueGetter, T defaultValue)
        {
            lock (_connectorPaneMap)
            {
                if (_connectorPaneMap.TryGetValue(dfirRootName, out var existingValue))
                {
                    return valueGetter(existingValue);
                }
            }

            var compileSignature = await _getCompileSignature(dfirRootName, signature);

            if (compileSignature != null)
            {
                lock (_connectorPaneMap)
                {
                    // Another caller may have filled the entry during the await; returning that
                    // value keeps every caller on the one stored info.
                    if (_connectorPaneMap.TryGetValue(dfirRootName, out var storedValue))
                    {
                        return valueGetter(storedValue);
                    }
                    var viInfo = compileSignature.CreateNativeConnectorPaneInfo();
                    // Info already stored by another caller is kept; otherwise the value returned
                    // comes from the info stored by this call.
                    _connectorPaneMap[dfirRootName] = viInfo;
                    // We might have lost in the race to populate the map, in which case we prefer the value transfered in the lock
                    // to avoid a bug where we say someone else won, but then don't actually find the value
                    // This allows for the possibility that the values might not be the same, but they must actually be the exact same
                    // instance in order for our behavior to be insuffecient, this is very unlikely
                    return valueGetter(viInfo);
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// A cache hit with an index past the stored names throws; a VI with no signature yields an
        /// empty string.
        /// </summary>
        public Task<string> GetParameterNameAsync(CompilableDefinitionName dfirRootName, ValriTor signature, int connectorPaneIndex)
        {
            return GetConnectorPaneValueOrDefaultAsync(dfirRootName, signature, x => x.GetParameterName(connectorPaneIndex), string.Empty);
        }
    }

    [System.ComponentModel.Composition.Export(typeof(INativeExecutableInfoFactory))]
    internal class NativeExecutableInfoFactory : INativeExecutableInfoFactory
    {
        /// <summary>
        /// The casts rely on the package's concrete type matching ObjType. Any object type other
        /// than these two yields null.
        /// </summary>
        public Restricted.NativeTarget.Compiler.INativeExecutableInfo CreateExecutableInfo(INativeBuiltPackage sourceBuiltPackage)
        {
            switch (sourceBuiltPackage.ObjType)
            {
                case ObjectTypeInExecutionSystem.VirtualInstrument:
                    return new Restricted.NativeTarget.Compiler.NativeVIExecutableInfo((Compiler.NativeVIBuiltPackage)sourceBuiltPackage);
                case ObjectTypeInExecutionSystem.Class:
                    return new Restricted.NativeTarget.Compiler.NativeTypeExecutableInfo((Compiler.NativeTypeBuiltPackage)sourceBuiltPackage);
            }
            return null;
        }
    }
}
