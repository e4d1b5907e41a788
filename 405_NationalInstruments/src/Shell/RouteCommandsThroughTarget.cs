using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new: no part declares it. 309's debugging commands and 381's VI editors put the run, pause, abort and
    // stepping commands on tool bars and menus routed through an editor, so that they act on that editor's document
    // wherever the focus is.

    /// <summary>
    /// Routes a command through a target: the command is asked whether it can run, and run, with the target (an edit
    /// control) in place of the focused element.
    /// </summary>
    public static class RouteCommandsThroughTarget
    {
        /// <summary>Routes a command through an edit control (a designer).</summary>
        /// <param name="command">The command.</param>
        /// <param name="target">The edit control.</param>
        /// <returns>The routed command.</returns>
        public static ICommandEx RouteThroughDesigner(this ICommandEx command, DocumentEditControl target)
        {
            return new RoutedThroughTargetCommand(command, () => target);
        }

        /// <summary>Routes a command through the edit control that is active in a document when the command runs.</summary>
        /// <param name="command">The command.</param>
        /// <param name="document">The document.</param>
        /// <returns>The routed command.</returns>
        public static ICommandEx RouteThroughActiveDocumentEditor(this ICommandEx command, Document document)
        {
            return new RoutedThroughTargetCommand(command, () => document?.ActiveEditControl);
        }

        private sealed class RoutedThroughTargetCommand : ICommandEx
        {
            private readonly ICommandEx _command;
            private readonly Func<object> _target;
            private string _labelTitle;
            private ICommandEx _popupMenuParent;
            private bool _popupMenuParentSet;

            public RoutedThroughTargetCommand(ICommandEx command, Func<object> target)
            {
                _command = command;
                _target = target;
            }

            public ImageSource LargeImageSource => _command.LargeImageSource;

            public ImageSource SmallImageSource => _command.SmallImageSource;

            public string LabelTitle
            {
                get { return _labelTitle ?? _command.LabelTitle; }
                set { _labelTitle = value; }
            }

            public string UIType => _command.UIType;

            public ICommandEx MenuParent => _command.MenuParent;

            public ICommandEx PopupMenuParent
            {
                get { return _popupMenuParentSet ? _popupMenuParent : _command.PopupMenuParent; }
                set
                {
                    _popupMenuParent = value;
                    _popupMenuParentSet = true;
                }
            }

            public double Weight => _command.Weight;

            public IEnumerable<BindingKeyword> RequiredKeywords => _command.RequiredKeywords;

            public IEnumerable<BindingKeyword> BindsToKeywords => _command.BindsToKeywords;

            public IEnumerable<BindingKeyword> ExcludedIfKeywords => _command.ExcludedIfKeywords;

            public ShellKeyGesture Shortcut => _command.Shortcut;

            public string UniqueId => _command.UniqueId;

            public event EventHandler CanExecuteChanged
            {
                add { _command.CanExecuteChanged += value; }
                remove { _command.CanExecuteChanged -= value; }
            }

            public void AttachToVisual(ICommandSourceEx visual) => _command.AttachToVisual(visual);

            public void DetachFromVisual(ICommandSourceEx visual) => _command.DetachFromVisual(visual);

            public bool CanExecute(object parameter) => CanExecute(parameter, null);

            public bool CanExecute(object parameter, object target)
            {
                var routedTarget = _target();
                return routedTarget != null && _command.CanExecute(parameter, routedTarget);
            }

            public void Execute(object parameter) => Execute(parameter, null);

            public void Execute(object parameter, object target)
            {
                var routedTarget = _target();
                if (routedTarget != null)
                {
                    _command.Execute(parameter, routedTarget);
                }
            }

            public override string ToString() => _command.ToString();
        }
    }
}
