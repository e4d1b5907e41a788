/*
 * Provides the view model for a property node. It only extends the shared base by adding the
 * read/write and error-handling commands to the node's context menu while the diagram is being
 * edited.
 */
using System;
using System.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using PropertyNode = NationalInstruments.MocCommon.SourceModel.PropertyNode;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View Model for the <see cref="PropertyNode"/>
    /// </summary>
    public sealed class PropertyNodeViewModel : BasePropertyNodeViewModel
    {
        /// <summary>
        /// Constructs an instance of <see cref="PropertyNodeViewModel"/>
        /// </summary>
        /// <param name="element">ModelElement bound to this View Model.</param>
        public PropertyNodeViewModel(PropertyNode element)
            : base(element)
        {
        }

        /// <inheritdoc/>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            // Calling the base first puts its menu entries ahead of the ones added below.
            base.OnCreateContextMenu(args);

            // The source check adds these items only when this node is the one the menu was built
            // for, not when the event comes from another view model.
            if (args.CurrentKeywords.Contains(BindingKeyword.Editing) && (args.ViewModelSource == this))
            {
                // The separators set the read/write pair apart as its own group, away from the
                // error option.
                args.Add(CommandHelpers.SeparatorItem);
                args.Add(BasePropertyNodeViewModel.SetAllToReadCommand);
                args.Add(BasePropertyNodeViewModel.SetAllToWriteCommand);
                args.Add(CommandHelpers.SeparatorItem);
                args.Add(BasePropertyNodeViewModel.IgnoreErrorsInsideNodeCommand);
            }
        }
    }
}
