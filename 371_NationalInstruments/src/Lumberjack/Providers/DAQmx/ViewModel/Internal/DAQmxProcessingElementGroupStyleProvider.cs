using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Provides styling for the DAQmx Module group in IO Tables
    /// </summary>
    public sealed class DAQmxProcessingElementGroupStyleProvider : CompositeGroupStyleProviderModelObserver<DAQmxProcessingElementModel, DAQmxModuleModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DAQmxProcessingElementGroupStyleProvider"/> class.
        /// </summary>
        /// <param name="model">The model to observe.</param>
        internal DAQmxProcessingElementGroupStyleProvider(DAQmxProcessingElementModel model) : base(model)
        {
            // Chassis are observed so that chassis added later are seen through ComponentAdded;
            // modules present at construction are added directly.
            foreach(var c in model.ChassisModelProxyCollection)
            {
                c.AddObserver(this);
            }

            var modelsToAdd = model.Modules.ToList();
            AddModels(modelsToAdd);
        }

        /// <summary>
        /// Handles the event that a child item has been added to a list within the model
        /// </summary>
        /// <param name="owner">The element whose list has had a child item added to it</param>
        /// <param name="newComponent">The element that was added to the list</param>
        /// <param name="insertedAtIndex">The index at which the newComponent was inserted</param>
        /// <param name="transactionItem">The source model transaction associated with this notification.</param>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

            if(newComponent is DAQmxChassisModelProxy chassis)
            {
                chassis.AddObserver(this);
                // Modules of a newly added chassis are queued for the base class to add; the
                // chassis itself is observed first.
                ChildModelsToAdd.AddRange(chassis.DAQmxModules);
            }            
        }

        /// <summary>
        /// Handles the event that a child item has been removed from a list within the model
        /// </summary>
        /// <param name="owner">The element whose list has had a child item removed from it</param>
        /// <param name="oldComponent">The element that was removed from the list</param>
        /// <param name="transactionItem">The source model transaction associated with this notification.</param>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);

            if (oldComponent is DAQmxChassisModelProxy chassis)
            {
                // Removing a chassis queues all of its modules for removal along with it.
                chassis.RemoveObserver(this);
                ChildModelsToRemove.AddRange(chassis.DAQmxModules);
            }
        }

        /// <summary>
        /// Builds the GroupStyleInfo for the model represented by this group.
        /// </summary>
        /// <param name="groupPath">The path of the group on which to set the style</param>
        /// <returns>The new <see cref="GroupStyleInfo"/> object.</returns>
        public override GroupStyleInfo GetGroupStyleInfo(GroupPathData groupPath)
        {
            // The first managed module whose path is the group path or one of its ancestors owns
            // the group; no match yields null.
            var managedModel = Models.Cast<DAQmxModuleModel>().FirstOrDefault(m => m.Path.IsSelfOrAncestorOf(groupPath));

            if (!TryGetProviderForModel(managedModel, out var provider))
            {
                return null;
            }

            return provider?.GetGroupStyleInfo(groupPath);
        }
    }
}
