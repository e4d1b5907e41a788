using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// Represents the ability to query a <see cref="MappingManager"/> with
    /// a source name and version, look up a matching target, and asynchronously
    /// resolve the target name into an actual <see cref="Envoy"/>.
    /// </summary>
    internal class MappingQuery
    {
        private readonly ICompositionHost _host;
        private readonly QualifiedName _sourceName;
        private readonly LVPath _sourcePseudopath;
        private readonly int _sourceVersionNumber;
        /// <summary>
        /// Filled only for targets when a target name was found; GetEnvoy throws for a target not
        /// in here.
        /// </summary>
        private readonly Dictionary<ITargetScopeService, Envoy> _targetEnvoys = new Dictionary<ITargetScopeService, Envoy>();

        private bool _loaded;
        private QualifiedName _targetName;

        /// <summary>
        /// Initializes a new instance of the <see cref="MappingQuery"/> class
        /// in the normal path-based mode of operation based on a qualified name.
        /// </summary>
        public MappingQuery(ICompositionHost host, QualifiedName sourceName, int sourceVersionNumber)
        {
            _host = host;
            _sourceName = sourceName;
            // A null pseudo-path selects the name-based mode in LoadAsync.
            _sourcePseudopath = null;
            _sourceVersionNumber = sourceVersionNumber;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MappingQuery"/> class
        /// in the pseudo-path-based mode of operation based on a pseudo-path.
        /// </summary>
        public MappingQuery(ICompositionHost host, LVPath sourcePseudopath, int sourceVersionNumber)
        {
            _host = host;
            // In pseudo-path mode the name is empty and only the file mapping is searched.
            _sourceName = QualifiedName.Empty;
            _sourcePseudopath = sourcePseudopath;
            _sourceVersionNumber = sourceVersionNumber;
        }

        /// <summary>
        /// Gets the <see cref="QualifiedName"/> of the target assigned by the
        /// source mapping provider, or <see cref="QualifiedName.Empty"/> if no
        /// target was assigned.
        /// </summary>
        public QualifiedName TargetQualifiedName
        {
            get
            {
                ThrowIfUnloaded();
                return _targetName;
            }
        }

        /// <summary>
        /// Gets the <see cref="Envoy"/> in the specified target
        /// that corresponds to <see cref="TargetQualifiedName"/>,
        /// or null if there is no architecturally valid target.
        /// </summary>
        public Envoy GetEnvoy(ITargetScopeService target)
        {
            ThrowIfUnloaded();
            // Throws if the query was loaded with no target name or without this target; the value
            // itself may be null.
            return _targetEnvoys[target];
        }

        /// <summary>
        /// Queries the mapping manager and asynchronously resolves the target
        /// if one is specified by the provider into an actual <see cref="Envoy"/>.
        /// </summary>
        public async Task LoadAsync(IEnumerable<ITargetScopeService> targets)
        {
            MappingTarget mappingTarget = null;
            var mappingManager = _host.GetSharedExportedValue<MappingManager>();
            if (_sourcePseudopath != null)
            {
                mappingManager.TryFindFileMapping(_sourcePseudopath, QualifiedName.Empty, _sourceVersionNumber, out mappingTarget);
            }
            else
            {
                MappingTarget fileMappingTarget;
                mappingManager.TryFindFileMapping(null, _sourceName, _sourceVersionNumber, out fileMappingTarget);
                MappingTarget typeMappingTarget = mappingManager.FindTypeMappings(_sourceName).FirstOrDefault();

                // A name can't be both a file and a type.
                if ((fileMappingTarget != null) ^ (typeMappingTarget != null))
                {
                    mappingTarget = fileMappingTarget ?? typeMappingTarget;
                }
            }

            // If the source is mapped to another file -and- to a type inside that file, we
            // only want the "type inside that file" portion.
            var fileQualifiedNameTarget = mappingTarget as FileQualifiedNameTarget;
            var typeQualifiedNameTarget = mappingTarget as TypeQualifiedNameTarget;
            if (fileQualifiedNameTarget != null)
            {
                _targetName = fileQualifiedNameTarget.QualifiedName;
            }

            // Checked after the file case so a type target wins when the mapping is both.
            if (typeQualifiedNameTarget != null)
            {
                _targetName = typeQualifiedNameTarget.QualifiedName;
            }

            // If target name is non-empty - then we need to resolve it.
            if (!_targetName.IsEmpty)
            {
                foreach (var target in targets)
                {
                    // Each target is itself a qualified scope (405's ITargetScopeService); names resolve in it.
                    var scopeService = (IQualifiedScopeService)target;
                    // Targets are resolved one after another, each in its own scope.
                    var envoy = await new ReferencedFileEnvoyResolution(_host, _targetName, scopeService.Scope).ResolveAsync();
                    _targetEnvoys[target] = envoy;
                }
            }

            // Set only after all resolutions succeed; a throwing resolution leaves the query
            // unloaded.
            _loaded = true;
        }

        private void ThrowIfUnloaded()
        {
            if (!_loaded)
            {
                throw new System.InvalidOperationException("Cannot access data before this object has loaded.");
            }
        }
    }
}
