using System;
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Defines an context for building new controls, allowing the reentrant-safe creation of other controls.
    /// </summary>
    public interface IScopedControlBuilder : IReentrantControlBuilder, IDisposable
    {
        /// <summary>
        /// The parent control being built in this particular context
        /// </summary>
        UIModel ParentControl { get; }

        /// <summary>
        /// Acquire a write lock to the target store if appropriate.  This method is a no-op is the current builder write lock is already held.
        /// </summary>
        /// <returns>An object to block if the write lock is already held, or a no-op.</returns>
        IDisposable AcquireWriteLock();

        /// <summary>
        /// Add a control as a child of the current <see cref="ParentControl" />. Sets binding on the control if appropriate.
        /// </summary>
        void AddControl(UIModel controlModel);

        /// <summary>
        /// Add controls as children of the current <see cref="ParentControl" />. Sets binding on the control if appropriate.
        /// </summary>
        void AddControls(IEnumerable<UIModel> controlModels);

        /// <summary>
        /// Add a control as a container of the current <see cref="ParentControl" />. Sets binding on the control if appropraite.
        /// Does not change the current <see cref="ParentControl" /> though. New controls are added as children to the container.
        /// </summary>
        IScopedControlBuilder AddControlContainer(UIModel controlContainerModel);

        /// <summary>
        /// Removes any binding associated with the given element.
        /// </summary>
        void RemoveBinding(IPanelBindable bindable, PropertySymbol propertySymbol);
    }
}
