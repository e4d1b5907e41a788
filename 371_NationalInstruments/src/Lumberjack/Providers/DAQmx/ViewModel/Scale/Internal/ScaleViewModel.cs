/*
 * Base class for the scale view models. The constructor wraps each model property in a
 * PropertyViewModel and exposes the results as nested view models. CreateCommandContent opens a
 * scaling group using the subclass's layout and then calls AddContentToContext so the subclass
 * adds its commands inside it. The class also carries the calibration details contract: a fixed
 * set of property names whose changes should update the details, an empty details collection for
 * subclasses to override, and a DetailsChanged event raised through RefreshDetails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    internal abstract class ScaleViewModel : ConfigurationViewModel, INotifyDetailsChanged
    {
        /// <summary>
        /// Filled once in the constructor from a ToList snapshot, so properties added to the model
        /// afterwards do not appear here.
        /// </summary>
        private List<IViewModel> _nestedViewModels;

        /// <summary>
        /// Each subclass returns the layout that fits the commands it adds, and the value is read
        /// every time CreateCommandContent opens the group.
        /// </summary>
        internal abstract ICommandVisualLayoutFactory LayoutFactory { get; }

        /// <inheritdoc />
        public sealed override IEnumerable<IViewModel> NestedViewModels => _nestedViewModels;

        /// <summary>
        /// Initializes a new instance of the ScaleViewModel class.
        /// </summary>
        /// <param name="model">The <see cref="ScaleModel"/> instance.</param>
        protected ScaleViewModel(ScaleModel model) : base(model)
        {
            // model must not be null, because its Properties are read here; each property gets its
            // own PropertyViewModel.
            _nestedViewModels = model.Properties.Select(c => new PropertyViewModel(c)).ToList<IViewModel>();
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The group command is built for this view model; commands added while the using scope
            // is open belong to the group, and the scope is disposed when the block exits.
            using (var scope = context.AddGroup(GroupCommands.GetScalingGroupCommand(this), LayoutFactory))
            {
                // Must run inside the using block; called after it, the subclass's commands would
                // fall outside the scaling group.
                AddContentToContext(context);
            }
        }

        /// <summary>
        /// Adds the content to the command presentation context.
        /// </summary>
        /// <param name="context">The <see cref="ICommandPresentationContext"/>.</param>
        protected abstract void AddContentToContext(ICommandPresentationContext context);

        /// <inheritdoc />
        public event EventHandler DetailsChanged;

        /// <summary>
        /// Raises the <see cref="DetailsChanged"/> event if it has been handled.
        /// </summary>
        protected void RefreshDetails()
        {
            // The null-conditional call makes raising the event with no subscribers do nothing.
            DetailsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A single static set serves every scale view model unless a subclass overrides
        /// PropertiesCausingCalibrationDetailsUpdate. The names are compared as plain strings
        /// against property names.
        /// </summary>
        private static IReadOnlyCollection<string> _propertiesCausingCalibrationDetailsUpdate =
            new HashSet<string> { "LastZeroChannelTimestamp", "YIntercept", "Units" };

        /// <inheritdoc/>
        public virtual IReadOnlyCollection<string> PropertiesCausingCalibrationDetailsUpdate
            => _propertiesCausingCalibrationDetailsUpdate;

        /// <inheritdoc/>
        public virtual IReadOnlyCollection<CalibrationDetails> CalibrationDetailsCollection
            => Array.Empty<CalibrationDetails>();
    }
}
