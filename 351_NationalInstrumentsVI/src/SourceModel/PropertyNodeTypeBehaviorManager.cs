using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.Dfir;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Manages and stores loaded <see cref="IPropertyNodeTypeBehavior"/>s.
    /// </summary>
    [Export(typeof(IPropertyNodeTypeBehaviorProvider))]
    [Export(typeof(PropertyNodeTypeBehaviorManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class PropertyNodeTypeBehaviorManager : PropertyNodeTypeHelperManager, IPropertyNodeTypeBehaviorProvider
    {
        /// <inheritdoc />
        [ImportingConstructor]
        public PropertyNodeTypeBehaviorManager(ICompositionHost host)
            :base(host)
        {
        }

        /// <inheritdoc />
        public void RegisterTypeBehavior(IPropertyNodeTypeBehavior typeBehavior)
        {
            // Duplicates are not checked, so registering the same behaviour twice keeps two
            // entries.
            Behaviors.Add(typeBehavior);
        }

        /// <inheritdoc />
        public void UnregisterTypeBehavior(IPropertyNodeTypeBehavior typeBehavior)
        {
            // Removes only the first matching entry; a behaviour registered twice stays findable
            // after one removal.
            Behaviors.Remove(typeBehavior);
        }

        /// <inheritdoc />
        public IPropertyNodeTypeBehavior GetTypeBehavior(ValriTor type)
        {
            // Registered native behaviours win over every other source; the first one whose
            // HandlesType accepts the type is used, so registration order decides ties.
            var behavior = Behaviors.FirstOrDefault(typeBehavior => typeBehavior.HandlesType(type));

            //Look through the composite extension points
            behavior ??= StockDiagramUIResources.QueryTypeService<IPropertyNodeTypeBehavior>(null, type).FirstOrDefault();

            //If there is no native node type behavior registered for this type then look for an old behavior
            if (behavior == null)
            {
                // Legacy helpers are consulted only after both native sources come up empty, and
                // are wrapped so callers always get an IPropertyNodeTypeBehavior.
                behavior = Helpers.FirstOrDefault(typeHelper =>
                    typeHelper.HandlesType(type)) is { } helper
                        ? new WrappedPropertyNodeTypeHelper(helper)
                        : null;
            }

            //If there is still no node type behavior registered for this type then look for an old behavior in the composite extension points
            if (behavior == null)
            {
                // Composite legacy helpers are the last real source; a fresh wrapper is built on
                // every call that reaches here.
                behavior = StockDiagramUIResources.QueryTypeService<IPropertyNodeTypeHelper>(null, type).FirstOrDefault() is { } compositeHelper
                    ? new WrappedPropertyNodeTypeHelper(compositeHelper)
                    : null;
            }

            //If there is still no node type behavior registered for this type then just return the DefaultPropertyNodeTypeBehavior
            return behavior ?? DefaultPropertyNodeTypeBehavior.Singleton;
        }
    }
}
