using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// A command that uses behaviors to influence its functionality.
    /// </summary>
    public class PropertySymbolCommandWithBehaviors : PropertySymbolCommand
    {
        /// <summary>
        /// One behavior object can sit in several of these lists. Each list runs in the order the
        /// behaviors were added.
        /// </summary>
        private readonly IList<IPropertySymbolAttachBehavior> _attachToVisualBehaviors = new List<IPropertySymbolAttachBehavior>();
        private readonly IList<IPropertySymbolCanExecuteBehavior> _canExecuteBehaviors = new List<IPropertySymbolCanExecuteBehavior>();
        private readonly IList<IPropertySymbolErrorBehavior> _errorBehaviors = new List<IPropertySymbolErrorBehavior>();

        /// <summary>
        /// Sets the creator, and the PropertySymbol to use when getting the data model.
        /// </summary>
        /// <param name="propertySymbol">The PropertySymbol.</param>
        /// <param name="creator">The creator.</param>
        public PropertySymbolCommandWithBehaviors(PropertySymbol propertySymbol, PropertySymbolDataModelCreator creator)
            : base(propertySymbol, creator)
        {
        }

        /// <summary>
        /// Attaches (or detaches, based on the value of the enabled property) this command to and from the visual specified. 
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <param name="parameter">The parameter containing context based enabled and text content.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">This command's <see cref="T:NationalInstruments.Composition.ICompositionHost"/> this command's <see cref="T:NationalInstruments.Composition.ICompositionHost"/>.</param>
        /// <param name="site">This command's <see cref="T:NationalInstruments.Shell.DocumentEditSite"/> this command's <see cref="T:NationalInstruments.Shell.DocumentEditSite"/>.</param>
        public override void AttachToVisual(PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The base attaches first, then each attach behavior runs in order.
            base.AttachToVisual(visual, parameter, selection, host, site);
            foreach (var behavior in _attachToVisualBehaviors)
            {
                behavior.AttachToVisual(this, visual, parameter, selection, host, site);
            }
        }

        /// <summary>
        /// Determines whether this command can be executed in its present state.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The edit site.</param>
        /// <returns>true if this command can be executed; otherwise, false.</returns>
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // &= does not short-circuit, so every CanExecute behavior is called even after one
            // returns false. Any false disables the command.
            bool canExecute = base.CanExecute(parameter, selection, host, site);
            foreach (var behavior in _canExecuteBehaviors)
            {
                canExecute &= behavior.CanExecute(this, parameter, selection, host, site);
            }

            // Errors are shown only when a parameter is present. FirstOrDefault stops at the first
            // behavior with a non-null message, so later error behaviors are not asked. A null
            // result clears an earlier error.
            if (parameter != null)
            {
                var message = _errorBehaviors.Select(b => b.GetErrorMessage(selection, this)).FirstOrDefault(m => m != null);
                SetErrorMessage(message, parameter);
            }

            return canExecute;
        }

        private void SetErrorMessage(IMessage message, ICommandParameter parameter)
        {
            // Only Control visuals can show errors. The search starts from the control's parent,
            // and nothing is shown when no error visual is found.
            var ctrl = parameter.AssociatedVisual as System.Windows.Controls.Control;
            if (ctrl == null)
            {
                return;
            }
            var errorElement = Factories.ErrorVisual.FindParentErrorVisual(ctrl.Parent);
            if (errorElement == null)
            {
                return;
            }
            // A null message clears both the message and the tooltip.
            errorElement.Message = message;
            errorElement.ToolTip = message?.FormattedText;
        }

        /// <summary>
        /// Adds the behaviors contained in <paramref name="behavior"/> to the behavior list.
        /// </summary>
        /// <param name="behavior">The behavior to add.</param>
        protected void AddBehavior(object behavior)
        {
            // An object implementing several behavior interfaces joins each matching list. An
            // object implementing none is ignored. Adding the same object twice makes it run
            // twice.
            var attachBehavior = behavior as IPropertySymbolAttachBehavior;
            if (attachBehavior != null)
            {
                _attachToVisualBehaviors.Add(attachBehavior);
            }

            var symbolCanExecuteBehavior = behavior as IPropertySymbolCanExecuteBehavior;
            if (symbolCanExecuteBehavior != null)
            {
                _canExecuteBehaviors.Add(symbolCanExecuteBehavior);
            }

            var symbolErrorBehavior = behavior as IPropertySymbolErrorBehavior;
            if (symbolErrorBehavior != null)
            {
                _errorBehaviors.Add(symbolErrorBehavior);
            }
        }
    }
}
