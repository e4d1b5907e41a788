using NationalInstruments.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Composition;
using System;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A command builder that builds commands that manage the lifetime of utility launchers.
    /// </summary>
    public sealed class UtilityLauncherCommandBuilder : SystemDesignCommandBuilder<UtilityLauncherCommandBuilder>
    {
        private UtilityLauncher _launcher;
        private Func<ISystemModelContent, string> _argumentSelector;
        private readonly UtilityLauncherParameters _utilityLauncherParameters = new UtilityLauncherParameters();
        private readonly IList<Func<UtilityLauncherCanExecuteState, bool>> _canExecuteResultSelectors = new List<Func<UtilityLauncherCanExecuteState, bool>>();
        private Func<UtilityLauncherParameters, UtilityLauncher> _launcherFactory = p => new UtilityLauncher(p);

        /// <summary>
        /// Initializes a new instance of the <see cref="UtilityLauncherCommandBuilder" /> class.
        /// </summary>
        public UtilityLauncherCommandBuilder()
        {
            // Selection defaults to discovery content; callers can add other selection rules
            // afterwards.
            WithDiscoveryContentPreferred();
        }

        /// <summary>
        /// Sets the registry value name.
        /// </summary>
        public UtilityLauncherCommandBuilder WithRegistryValueName(string name)
        {
            _utilityLauncherParameters.RegistryValueName = name;
            return AsDerived();
        }

        /// <summary>
        /// Sets the registry path.
        /// </summary>
        public UtilityLauncherCommandBuilder WithRegistryPath(string path)
        {
            _utilityLauncherParameters.RegistryPath = path;
            return AsDerived();
        }

        /// <summary>
        /// Sets the registry 'hive' and 'view' to use when reading registry keys.
        /// </summary>
        public UtilityLauncherCommandBuilder WithRegistryView(RegistryView view)
        {
            _utilityLauncherParameters.RegistryView = view;
            return AsDerived();
        }

        /// <summary>
        /// Sets the file name of the executeable.
        /// </summary>
        public UtilityLauncherCommandBuilder WithWindowsExecutableName(string name)
        {
            _utilityLauncherParameters.WindowsExecutableName = name;
            return AsDerived();
        }

        /// <summary>
        /// Sets the file path of executable on Linux OS.
        /// </summary>
        public UtilityLauncherCommandBuilder WithLinuxExecutablePath(string path)
        {
            _utilityLauncherParameters.LinuxExecutablePath = path;
            return AsDerived();
        }

        /// <summary>
        /// Sets the shell verb which overrides the default behavior of starting the utility when using the default 'Open' verb.
        /// </summary>
        public UtilityLauncherCommandBuilder WithShellVerb(string verb)
        {
            _utilityLauncherParameters.ShellVerb = verb;
            return AsDerived();
        }

        /// <summary>
        /// Specifies a function delegate which returns a string containing arguments based on the currently selected content.
        /// </summary>
        public UtilityLauncherCommandBuilder WithArgumentSelector(Func<ISystemModelContent, string> argumentSelector)
        {
            _argumentSelector = argumentSelector;
            return AsDerived();
        }

        /// <summary>
        /// Passes a string containing specified arguments.
        /// </summary>
        public UtilityLauncherCommandBuilder WithArguments(string arguments)
        {
            // Fixed arguments do not depend on selection, so the command is also allowed with
            // nothing selected.
            WithSupportForEmptySelection();
            _argumentSelector = _ => arguments;
            return AsDerived();
        }

        /// <summary>
        /// Specifies a predicate that controls if the command should be 'hidden' based on the current selection context.
        /// </summary>
        public UtilityLauncherCommandBuilder AsHiddenWhen(Func<UtilityLauncherCanExecuteState, bool> shouldHide)
        {
            // The hide predicate also sets visibility on the command parameter as a side effect
            // each time it is evaluated.
            _canExecuteResultSelectors.Add(s =>
            {
                var isVisible = !shouldHide(s);
                s.CommandParameter.Visible = isVisible;
                return isVisible;
            });
            return AsDerived();
        }

        /// <summary>
        /// Specifies a predicate that disables the command based on the current selection context.
        /// </summary>
        public UtilityLauncherCommandBuilder AsDisabledWhen(Func<UtilityLauncherCanExecuteState, bool> shouldDisable)
        {
            _canExecuteResultSelectors.Add(s => !shouldDisable(s));
            return AsDerived();
        }

        /// <summary>
        /// Specifies a function that returns a <see cref="UtilityLauncher"/> used with the command.
        /// </summary>
        public UtilityLauncherCommandBuilder WithCustomLauncherFactory(Func<UtilityLauncherParameters, UtilityLauncher> factory)
        {
            _launcherFactory = factory;
            return AsDerived();
        }

        /// <inheritdoc />
        protected override SystemDesignSelectionCommand ToCommandCore()
        {
            // The launcher is created when the command is built, so every builder setting must be
            // applied before this call.
            _launcher = _launcherFactory(_utilityLauncherParameters);
            var launcher = _launcher;
            // The command counts as installed only while the utility executable can be found.
            AsInstalledWhen((_, h) => launcher.ExecutableExists(h));

            if (_argumentSelector == null)
            {
                // Without a selector, the utility is launched with empty arguments and empty
                // selection is supported.
                WithArguments(string.Empty);
            }

            var command = base.ToCommandCore();
            command.AttachService(launcher);
            return command;
        }

        /// <inheritdoc />
        protected override ShellSelectionRelayCommand.CanExecuteHandler CreateCanExecuteHandler()
        {
            var launcher = _launcher;
            var selector = ContentSelector;
            var canExecuteResultSelectors = _canExecuteResultSelectors;
            return (parameter, selection, host, site) =>
            {
                var content = selector?.Invoke(selection);
                var executableExists = launcher.ExecutableExists(host);
                var state = new UtilityLauncherCanExecuteState(content, executableExists, host, parameter);
                // Every selector is always evaluated, even after a false result, so each hide
                // selector updates visibility; the final result also requires the executable to
                // exist.
                return canExecuteResultSelectors.Aggregate(executableExists, (r, s) => s(state) && r);
            };
        }

        /// <inheritdoc />
        protected override ShellSelectionRelayCommand.ExecuteHandler CreateExecuteHandler()
        {
            var launcher = _launcher;
            var uniqueId = UniqueId;
            var selector = ContentSelector;
            var argumentSelector = _argumentSelector;

            return (parameter, selection, host, site) =>
            {
                var content = selector?.Invoke(selection);
                // The selector receives null content when nothing suitable is selected.
                var arguments = argumentSelector(content);
                launcher.Launch(host, arguments);

                if (content != null)
                {
                    UtilityLauncher.LogCeipData(uniqueId, content);
                }
            };
        }

        /// <inheritdoc />
        protected override UtilityLauncherCommandBuilder AsDerived() => this;

        /// <inheritdoc />
        protected override string UIType => "button";
    }
}
