using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Palette category for a palette that contains elements for a gtype def.
    /// </summary>
    [DebuggerDisplay("GTypeDefinitionVIDiagramPaletteCategory: {Display} - {ElementId}")]
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public class GTypeDefinitionVIDiagramPaletteCategory : PaletteElementCategory, IQualifiedSource, IDependencyTargetExportChanged
    {
        /// <summary>
        /// Type definition this category is built for. Set once in the constructor; the detaching
        /// handler and every rebuild read it.
        /// </summary>
        private Envoy _envoy;
        private DependencyCollection _dependencies;
        private static readonly string _gTypeImagePath = ResourceHelpers.MakeResourceString(typeof(MocCommon.MocCommonResource), "Resources/NewType_40x40.xml");
        private static readonly string _genericConstantImagePath = ResourceHelpers.MakeResourceString(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/GenericGTypeConstant_40x40.xml");
        private static readonly string _genericTerminalImagePath = ResourceHelpers.MakeResourceString(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/GenericGTypeTerminal_40x40.xml");

        /// <summary>
        /// Initializes a new instance of the <see cref="GTypeDefinitionVIDiagramPaletteCategory"/> class.
        /// </summary>
        /// <param name="gTypeEnvoy">The <c>Envoy</c> to create the palette category for.</param>
        /// <param name="uniqueId">The unique id of this palette element.</param>
        public GTypeDefinitionVIDiagramPaletteCategory(Envoy gTypeEnvoy, string uniqueId)
            : base(gTypeEnvoy.Name.Last, _gTypeImagePath, uniqueId, 0.5)
        {
            // Stored before the Detaching subscription and the dependency, because both of those
            // use it.
            _envoy = gTypeEnvoy;

            // When the envoy detaches, this category must stop tracking its dependency. The
            // handler undoes this subscription.
            _envoy.Detaching += HandleEnvoyDetaching;

            // Tracks the type's "ControlDefinition" through a name relative to the envoy. Export
            // changes on it arrive in OnExportsChangedAsync.
            var dependency = new TypeDefinitionDependency(this, _envoy.MakeRelativeDependencyName().Add("ControlDefinition"));
            Dependencies.Add(this, dependency);
        }

        private void HandleEnvoyDetaching(object sender, EventArgs e)
        {
            // Unsubscribes first, so a repeated Detaching raise does not clear the dependencies a
            // second time.
            _envoy.Detaching -= HandleEnvoyDetaching;

            // Removes the dependency registered in the constructor, so no further export-change
            // callbacks reach this category.
            Dependencies.Clear(this);
        }

        /// <summary>
        /// Gets the parent scope of the <c>Envoy</c> for this palette category.
        /// </summary>
        public IQualifiedScope ParentScope => _envoy?.ParentScope;

        /// <summary>
        /// Gets the dependencies of this source.
        /// </summary>
        public DependencyCollection Dependencies
        {
            get
            {
                // Created on first access. Create hands the new collection back through
                // _setDependencyCollection, which fills _dependencies before it is returned below.
                if (_dependencies == null)
                {
                    DependencyCollection.Create(this, _setDependencyCollection);
                }

                return _dependencies;
            }
        }

        /// <summary>
        /// One static setter shared by all instances. The cast holds only because the Dependencies
        /// getter passes this class as the source.
        /// </summary>
        private static readonly Action<IQualifiedSource, DependencyCollection> _setDependencyCollection =
            (s, d) => ((GTypeDefinitionVIDiagramPaletteCategory)s)._dependencies = d;

        /// <summary>
        /// Event handler for the ExportsChanged event.
        /// </summary>
        /// <param name="envoy">Envoy whose exports have changed.</param>
        /// <param name="data">Data relevant to this change.</param>
        /// <returns>A task to can be awaited on for completion of this event handler.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "envoy is provided by the caller")]
        public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // On unresolve the entries are cleared right away and not rebuilt. This runs before
            // the batch deferral, so stale entries never outlive the unresolve.
            if (data.IsForUnresolve)
            {
                ClearElements();
                return AsyncHelpers.CompletedTask;
            }

            // While a batch is in progress the change is deferred and handled again after the
            // batch completes, so nothing is rebuilt here.
            if (DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
            {
                return AsyncHelpers.CompletedTask;
            }

            // Resolve and rename both rebuild. Leaf names start with the envoy's last name
            // segment, so a rename makes the old entries wrong.
            if (data.IsForResolve || data.IsForRename)
            {
                ClearElements();
                return PopulateItemsAsync();
            }

            // Any other change rebuilds only for a control definition whose definition or control
            // type changed. Everything else is ignored.
            var controlDefinition = envoy.ReferenceDefinition as MocCommon.SourceModel.ControlDefinition;
            if (controlDefinition != null)
            {
                if (data.HasChangedProperty("ControlDefinitionChanged") ||
                    data.HasChangedProperty("ControlTypeChanged"))
                {
                    ClearElements();
                    return PopulateItemsAsync();
                }
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Rebuilds the constant and terminal leaves. Callers clear first, so the category stays
        /// empty while the merge scripts load.
        /// </summary>
        private async Task PopulateItemsAsync()
        {
            // Asks for diagram merge scripts of the literal kind. The terminal request below
            // differs only in its type string.
            var constantMergeScriptFilter = new MergeScriptFilter(
                        "Diagram",
                        TypeDefinitionMergeScriptUniqueIds.Constant,
                        true);

            // Only the first matching script is used. This is null when the type offers none.
            var gTypeConstantMergeScriptData = (await GetFilteredMergeScriptsAsync(constantMergeScriptFilter)).FirstOrDefault();

            var terminalMergeScriptFilter = new MergeScriptFilter(
                        "Diagram",
                        TypeDefinitionMergeScriptUniqueIds.Terminal,
                        true);

            var gTypeTerminalMergeScriptData = (await GetFilteredMergeScriptsAsync(terminalMergeScriptFilter)).FirstOrDefault();

            PaletteElementLeaf gTypeConstant = null;
            if (gTypeConstantMergeScriptData != null)
            {
                // The name is the type name, a space, then the kind. For a type whose last name
                // segment is "Point", the name is "Point " followed by LiteralTypeString.
                gTypeConstant = new GTypeDefinitionVIDiagramPaletteLeaf(
                    _envoy.Name.Last + FormattableString.Invariant($" {TypeDefinitionMergeScriptUniqueIds.Constant}"),
                    _genericConstantImagePath,
                    gTypeConstantMergeScriptData,
                    Guid.NewGuid().ToString(),
                    0.5);
            }

            PaletteElementLeaf gTypeTerminal = null;
            if (gTypeTerminalMergeScriptData != null)
            {
                gTypeTerminal = new GTypeDefinitionVIDiagramPaletteLeaf(
                    _envoy.Name.Last + FormattableString.Invariant($" {TypeDefinitionMergeScriptUniqueIds.Terminal}"),
                    _genericTerminalImagePath,
                     gTypeTerminalMergeScriptData,
                     Guid.NewGuid().ToString(),
                     0.5);
            }

            // Nothing is added when the type has neither script. Otherwise the constant comes
            // before the terminal.
            if (!(gTypeConstant == null && gTypeTerminal == null))
            {
                AddElements(new[] { gTypeConstant, gTypeTerminal });
            }
        }

        /// <summary>The scripts the type's merge script services give for a filter.</summary>
        private async Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
        {
            var scripts = await Task.WhenAll(_envoy.QueryService<IProvideMergeScriptData>().Select(service => service.GetFilteredMergeScriptsAsync(filter)));
            return scripts.SelectMany(script => script);
        }
    }

    /// <summary>
    /// Palette entry for a merge script within a palette that contains elements for a gType def.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public class GTypeDefinitionVIDiagramPaletteLeaf : PaletteElementLeaf
    {
        /// <summary>
        /// Source of Target. May be null, in which case Target is empty.
        /// </summary>
        private MergeScriptData _mergeScriptData;

        /// <summary>
        /// Initializes a new instance of the <see cref="GTypeDefinitionVIDiagramPaletteLeaf"/> class.
        /// </summary>
        /// <param name="name">Name of this leaf element.</param>
        /// <param name="image">Image of this leaf element.</param>
        /// <param name="target">The merge script data associated with this leaf element.</param>
        /// <param name="uniqueId">The unique id of this leaf element.</param>
        /// <param name="weight">The weight of this leaf element.</param>
        public GTypeDefinitionVIDiagramPaletteLeaf(string name, string image, MergeScriptData target, string uniqueId, double weight)
            : base(name, image, string.Empty, uniqueId, weight)
        {
            // The base target is given as empty because Target is overridden to read the merge
            // text.
            _mergeScriptData = target;
        }

        /// <summary>
        /// Gets the target of this element, which is the merge text of the associated merge script data,
        /// or an empty string if there is none.
        /// </summary>
        public override string Target
        {
            get
            {
                // Read on each access, so Target follows the merge text of the data held here.
                if (_mergeScriptData != null)
                {
                    return _mergeScriptData.MergeText;
                }

                return string.Empty;
            }
        }
    }
}
