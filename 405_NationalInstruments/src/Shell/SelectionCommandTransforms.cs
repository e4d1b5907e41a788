using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new: a selection command run on another selection than the edit site's (362's data grid and table run their
    // elements' commands on the selected column or cell instead of the grid).
    public static class SelectionCommandTransforms
    {
        /// <summary>
        /// Gets a command that asks and runs <paramref name="command"/> on a transformed selection, with the command's id, label,
        /// images, keywords and selection rules.
        /// </summary>
        /// <param name="command">The command (a <see cref="ShellSelectionCommand"/>, the selection commands' base).</param>
        /// <param name="transform">Gives the selection the command acts on from the edit site's selection.</param>
        /// <param name="ignoreCommandToolTips">False to keep the command's tool tips (its attach behaviors run for the new command's visuals).</param>
        /// <returns>The command on the transformed selection.</returns>
        public static ISelectionCommand TransformSelection(this ISelectionCommand command, Func<IEnumerable<IViewModel>, IEnumerable<IViewModel>> transform, bool ignoreCommandToolTips)
        {
            return new TransformedSelectionCommand((ShellSelectionCommand)command, transform, ignoreCommandToolTips);
        }

        private sealed class TransformedSelectionCommand : ShellSelectionCommand
        {
            private readonly ShellSelectionCommand _command;
            private readonly Func<IEnumerable<IViewModel>, IEnumerable<IViewModel>> _transform;
            private readonly bool _ignoreCommandToolTips;

            public TransformedSelectionCommand(ShellSelectionCommand command, Func<IEnumerable<IViewModel>, IEnumerable<IViewModel>> transform, bool ignoreCommandToolTips)
            {
                _command = command;
                _transform = transform;
                _ignoreCommandToolTips = ignoreCommandToolTips;
                UniqueId = command.UniqueId;
                LabelTitle = command.LabelTitle;
                LargeImageSource = command.LargeImageSource;
                SmallImageSource = command.SmallImageSource;
                UIType = command.UIType;
                MenuParent = command.MenuParent;
                PopupMenuParent = command.PopupMenuParent;
                Weight = command.Weight;
                RequiredKeywords = command.RequiredKeywords;
                BindsToKeywords = command.BindsToKeywords;
                ExcludedIfKeywords = command.ExcludedIfKeywords;
                Shortcut = command.Shortcut;
                MultipleSelectionBehavior = command.MultipleSelectionBehavior;
                SupportsEmptySelection = command.SupportsEmptySelection;
            }

            public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
            {
                var transformed = _transform(selection).ToList();
                return (transformed.Count > 0 || _command.SupportsEmptySelection) && _command.CanExecute(parameter, transformed, host, site);
            }

            public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
            {
                var transformed = _transform(selection).ToList();
                if (transformed.Count > 0 || _command.SupportsEmptySelection)
                {
                    _command.Execute(parameter, transformed, host, site);
                }
            }

            public override void AttachToVisual(PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
            {
                base.AttachToVisual(visual, parameter, selection, host, site);
                if (!_ignoreCommandToolTips)
                {
                    _command.AttachBehaviorsToVisual(visual, parameter, _transform(selection).ToList(), host, site);
                }
            }

            public override void DetachFromVisual(ICommandSourceEx visual)
            {
                base.DetachFromVisual(visual);
                if (!_ignoreCommandToolTips)
                {
                    _command.DetachBehaviorsFromVisual(PlatformVisual.CastToVisual(visual));
                }
            }
        }
    }
}
