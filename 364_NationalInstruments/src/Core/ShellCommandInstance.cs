using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// One use of a command: it presents and runs the wrapped command, with its own parameter and
    /// with the labels, weight, identity and menu place it overrides.
    /// </summary>
    public class ShellCommandInstance : ICommandEx, IMenuItemCommandParameter
    {
        private string _labelTitle;
        private double? _weight;
        private string _uniqueId;
        private ICommandEx _menuParent;
        private bool _menuParentSet;
        private ICommandEx _popupMenuParent;
        private bool _popupMenuParentSet;

        public ShellCommandInstance(ICommandEx command)
        {
            Command = command;
        }

        /// <summary>
        /// Creates an instance whose command is set after (267's and 351's object initializers).
        /// </summary>
        public ShellCommandInstance()
        {
        }

        /// <summary>
        /// Creates an instance of a command with the parameter it runs with (264's context menus).
        /// </summary>
        public ShellCommandInstance(ICommandEx command, object commandParameter)
            : this(command)
        {
            CommandParameter = commandParameter;
        }

        /// <summary>
        /// Creates an instance of a command that presents it as it is (the soft front panel's drop-down command).
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>The instance.</returns>
        public static ShellCommandInstance FromCommand(ICommandEx command)
        {
            return new ShellCommandInstance(command);
        }

        /// <summary>
        /// The command this instance presents.
        /// </summary>
        public ICommandEx Command { get; set; }

        /// <summary>
        /// The parameter the command runs with when it is invoked from this instance.
        /// </summary>
        public object CommandParameter { get; set; }

        private ImageSource _largeImageSource;
        private bool _largeImageSourceSet;
        private ImageSource _smallImageSource;
        private bool _smallImageSourceSet;

        /// <summary>
        /// The large image: the command's, unless this instance sets its own (null shows none).
        /// </summary>
        public ImageSource LargeImageSource
        {
            get { return _largeImageSourceSet ? _largeImageSource : Command.LargeImageSource; }
            set
            {
                _largeImageSource = value;
                _largeImageSourceSet = true;
            }
        }

        /// <summary>
        /// The small image: the command's, unless this instance sets its own (null shows none).
        /// </summary>
        public ImageSource SmallImageSource
        {
            get { return _smallImageSourceSet ? _smallImageSource : Command.SmallImageSource; }
            set
            {
                _smallImageSource = value;
                _smallImageSourceSet = true;
            }
        }

        public string LabelTitle
        {
            get { return _labelTitle ?? Command.LabelTitle; }
            set { _labelTitle = value; }
        }

        public string UIType => Command.UIType;

        public ICommandEx MenuParent
        {
            get { return _menuParentSet ? _menuParent : Command.MenuParent; }
            set
            {
                _menuParent = value;
                _menuParentSet = true;
            }
        }

        public ICommandEx PopupMenuParent
        {
            get { return _popupMenuParentSet ? _popupMenuParent : Command.PopupMenuParent; }
            set
            {
                _popupMenuParent = value;
                _popupMenuParentSet = true;
            }
        }

        public double Weight
        {
            get { return _weight ?? Command.Weight; }
            set { _weight = value; }
        }

        /// <summary>
        /// Whether this instance's menu label recognizes access keys (underscored letters); a command parameter made
        /// from it copies the value.
        /// </summary>
        public bool RecognizesAccessKeys { get; set; } = true;

        public IEnumerable<BindingKeyword> RequiredKeywords => Command.RequiredKeywords;

        public IEnumerable<BindingKeyword> BindsToKeywords => Command.BindsToKeywords;

        public IEnumerable<BindingKeyword> ExcludedIfKeywords => Command.ExcludedIfKeywords;

        public ShellKeyGesture Shortcut => Command.Shortcut;

        public string UniqueId
        {
            get { return _uniqueId ?? Command.UniqueId; }
            set { _uniqueId = value; }
        }

        public event EventHandler CanExecuteChanged
        {
            add { Command.CanExecuteChanged += value; }
            remove { Command.CanExecuteChanged -= value; }
        }

        public void AttachToVisual(ICommandSourceEx visual)
        {
            Command.AttachToVisual(visual);
        }

        public void DetachFromVisual(ICommandSourceEx visual)
        {
            Command.DetachFromVisual(visual);
        }

        public bool CanExecute(object parameter)
        {
            return Command.CanExecute(parameter);
        }

        public bool CanExecute(object parameter, object target)
        {
            return Command.CanExecute(parameter, target);
        }

        public void Execute(object parameter)
        {
            Command.Execute(parameter);
        }

        public void Execute(object parameter, object target)
        {
            Command.Execute(parameter, target);
        }

        public override string ToString()
        {
            return LabelTitle ?? Command.ToString();
        }
    }
}
