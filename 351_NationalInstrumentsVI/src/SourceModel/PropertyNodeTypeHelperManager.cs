using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Manages and stores loaded <see cref="IPropertyNodeTypeHelper"/>s.
    /// </summary>
    [Export(typeof(IPropertyNodeTypeHelperProvider))]
    [Export(typeof(PropertyNodeTypeHelperManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Obsolete("2020-07-06: PropertyNodeTypeHelperManager is obsolete. Use PropertyNodeTypeBehaviorManager instead.")]
    public class PropertyNodeTypeHelperManager : IPropertyNodeTypeHelperProvider
    {
        /// <summary>
        /// A list of node type helpers registered with this <see cref="PropertyNodeTypeHelperManager"/>.
        /// </summary>
        protected List<IPropertyNodeTypeHelper> Helpers { get; } = new();
        /// <summary>
        /// A list of node type behaviors registered with this <see cref="PropertyNodeTypeHelperManager"/>.
        /// </summary>
        protected List<IPropertyNodeTypeBehavior> Behaviors { get; } = new();

        /// <inheritdoc />
        [ImportingConstructor]
        public PropertyNodeTypeHelperManager(ICompositionHost host)
        {
            // Exports are resolved eagerly here, so every exported helper and behaviour is
            // instantiated when this shared manager is built.
            Helpers.AddRange(host.GetExports<IPropertyNodeTypeHelper>().Select(lazy => lazy.Value));
            Behaviors.AddRange(host.GetExports<IPropertyNodeTypeBehavior>().Select(lazy => lazy.Value));
        }

        /// <inheritdoc />
        public void RegisterTypeHelper(IPropertyNodeTypeHelper typeHelper)
        {
            // No duplicate check; the earliest registered matching helper is the one GetTypeHelper
            // returns.
            Helpers.Add(typeHelper);
        }

        /// <inheritdoc />
        public void UnregisterTypeHelper(IPropertyNodeTypeHelper typeHelper)
        {
            Helpers.Remove(typeHelper);
        }

        /// <summary>
        /// Gets or sets the <see cref="StockDiagramUIResources" /> to use for loading ui extensions.
        /// </summary>
        [Import]
        public StockDiagramUIResources StockDiagramUIResources { get; set; }

        /// <inheritdoc />
        public IPropertyNodeTypeHelper? GetTypeHelper(ValriTor type)
        {
            var helper = Helpers.FirstOrDefault(helpers => helpers.HandlesType(type));
            // Behaviours are tried after all helpers, so a helper that handles the same type takes
            // precedence over a behaviour.
            helper ??= Behaviors.FirstOrDefault(behavior => behavior.HandlesType(type)); //IPropertyNodeTypeBehavior implements IPropertyNodeTypeHelper

            //Look through the composite extension points
            helper ??= StockDiagramUIResources.QueryTypeService<IPropertyNodeTypeHelper>(null, type).FirstOrDefault();
            // StockDiagramUIResources is set by property import, after the constructor runs, so
            // lookups that reach here need composition to have finished.
            helper ??= StockDiagramUIResources.QueryTypeService<IPropertyNodeTypeBehavior>(null, type).FirstOrDefault();
            // Never returns null despite the nullable signature; the default singleton covers
            // unhandled types.
            return helper ?? DefaultPropertyNodeTypeHelper.Singleton;
        }
    }
}
