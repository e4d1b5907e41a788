using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Fluent API for creating command instances for SystemDesigner menus.
    /// </summary>
    /// <remarks>
    /// To create an instance of this builder, chain calls after static
    /// method <see cref="BaseShellCommandBuilder{T}.Create()"/>.
    /// </remarks>
    public sealed class ContentActionCommandBuilder : SystemDesignCommandBuilder<ContentActionCommandBuilder>
    {
        private readonly List<Func<ISystemModelContent, ICommandParameter, bool>> _canExecuteResultSelectors =
            new List<Func<ISystemModelContent, ICommandParameter, bool>>();
        private Action<ISystemModelContent, ICompositionHost, DocumentEditSite> _commandAction;

        /// <summary>
        /// When called the command built is disabled when the specified function returns true.
        /// </summary>
        /// <param name="shouldDisable">A function which returns true when the command should be disabled. Otherwise,
        /// the function returns false.</param>
        /// <returns>The <see cref="ContentActionCommandBuilder"/> itself.</returns>
        public ContentActionCommandBuilder AsDisabledWhen(Func<ISystemModelContent, bool> shouldDisable)
        {
            // Inverts the predicate so that every selector follows one rule: true means the
            // command may run.
            _canExecuteResultSelectors.Add((c, _) => !shouldDisable(c));
            return AsDerived();
        }

        /// <summary>
        /// When called the command built is disabled when there is a local deploy/validate operation in progress.
        /// </summary>
        /// <param name="shouldDisable">When true the command is disabled when there is an active deployment in progress.</param>
        /// <returns>The <see cref="ContentActionCommandBuilder"/> itself.</returns>
        public ContentActionCommandBuilder AsDisabledWhenOperationInProgress(bool shouldDisable = true)
        {
            if (shouldDisable)
            {
                _canExecuteResultSelectors.Add((c, _) =>
                {
                    // Content with no matching discovery content is never disabled by this check;
                    // only discovery content whose deployment operation is blocked turns it off.
                    ISystemModelContent discoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(c);
                    return discoveryContent == null ||
                           DiagramDiscoveryUtilities.CanPerformDeploymentOperationForDiscoveryContent(discoveryContent);
                });
            }

            return AsDerived();
        }

        /// <summary>
        /// When called the command built is hidden when the specified function returns true.
        /// </summary>
        /// <param name="shouldHide">A function which returns true when the command should be hidden.</param>
        /// <returns>The <see cref="ContentActionCommandBuilder"/> itself.</returns>
        public ContentActionCommandBuilder AsHiddenWhen(Func<ISystemModelContent, bool> shouldHide)
        {
            _canExecuteResultSelectors.Add((c, p) =>
            {
                // Hiding also disables the command, since the same value becomes both p.Visible
                // and the can-execute result.
                var visible = !shouldHide(c);
                p.Visible = visible;
                return visible;
            });
            return AsDerived();
        }

        /// <summary>
        /// Specifies an action to be executed when the command is selected in the UI.
        /// </summary>
        /// <param name="commandAction">The action to be executed when the command is selected in the UI.</param>
        /// <returns>The <see cref="ContentActionCommandBuilder"/> itself.</returns>
        public ContentActionCommandBuilder WithCommandAction(Action<ISystemModelContent, DocumentEditSite> commandAction)
        {
            // This overload ignores the composition host and adapts the action to the
            // three-argument form. The last WithCommandAction call wins.
            _commandAction = (c, _, s) => commandAction(c, s);
            return AsDerived();
        }

        /// <summary>
        /// Specifies an action to be executed when the command is selected in the UI.
        /// </summary>
        /// <param name="commandAction">The action to be executed when the command is selected in the UI.</param>
        /// <returns>The <see cref="ContentActionCommandBuilder"/> itself.</returns>
        /// <remarks>
        /// This is a generalized variant of <see cref="WithCommandAction(System.Action{ISystemModelContent,DocumentEditSite})"/>.
        /// In this method, the command action takes an additional argument: the composition host.
        /// </remarks>
        public ContentActionCommandBuilder WithCommandAction(Action<ISystemModelContent, ICompositionHost, DocumentEditSite> commandAction)
        {
            _commandAction = commandAction;
            return AsDerived();
        }

        /// <summary>
        /// Create a <see cref="ShellSelectionRelayCommand.CanExecuteHandler"/> used for this command.
        /// </summary>
        /// <remarks>
        /// Overload implementations should use <see cref="ContentSelector"/> as their content
        /// selector to select the appropriate kind of content for executing the command. Also, implementors should
        /// add any and all custom logic verifications for executing a command to <see cref="AsDisabledWhen"/>, <see cref="AsDisabledWhenOperationInProgress"/>, or <see cref="AsHiddenWhen"/>. If custom logic for determining disabled
        /// state isn't desired, implementors should <c>return true;</c>
        /// </remarks>
        /// <returns>A new <see cref="ShellSelectionRelayCommand.CanExecuteHandler"/> representing disabled state for a command.</returns>
        protected override ShellSelectionRelayCommand.CanExecuteHandler CreateCanExecuteHandler()
        {
            // The selector and list are captured now, so later builder calls that replace
            // ContentSelector do not affect this handler. The list is shared by reference, so
            // selectors added after this call still take part.
            var contentSelector = ContentSelector;
            var canExecuteResultSelectors = _canExecuteResultSelectors;
            return (p, x, _, __) =>
            {
                var content = contentSelector?.Invoke(x);
                // Every selector runs, because s(content, p) comes before && r, so the hidden
                // selector still sets p.Visible after an earlier selector has disabled the
                // command. Reversing the operands would short-circuit the rest once the result
                // turns false. With no selectors the command is enabled.
                return canExecuteResultSelectors.Aggregate(true, (r, s) => s(content, p) && r);
            };
        }

        /// <summary>
        /// Create a <see cref="ShellSelectionRelayCommand.ExecuteHandler"/> used for this command.
        /// </summary>
        /// <remarks>
        /// Overload implementations should use <see cref="ContentSelector"/> as their content
        /// selector to select the appropriate kind of content for executing the command.
        /// </remarks>
        /// <returns>A new <see cref="ShellSelectionRelayCommand.ExecuteHandler"/> enabling dispatching of the command selection event.</returns>
        protected override ShellSelectionRelayCommand.ExecuteHandler CreateExecuteHandler()
        {
            // If no action was set, commandAction is null and executing the command throws. The
            // content passed to it is null when there is no content selector.
            var commandAction = _commandAction;
            var contentSelector = ContentSelector;
            return (p, x, h, s) =>
            {
                // Content can be null here, and the action has to accept that.
                var content = contentSelector?.Invoke(x);
                commandAction(content, h, s);
            };
        }

        /// <summary>
        /// Gets the UIType of this instance.
        /// </summary>
        protected override string UIType => "button";

        /// <summary>
        /// Provides for the ability to easily cast down the builder inheritance hierarchy without
        /// casting. This should be implemented with a single return statement of the type.
        /// </summary>
        /// <returns>The instance cast down to the derived class this.</returns>
        protected override ContentActionCommandBuilder AsDerived()
        {
            return this;
        }
    }
}
