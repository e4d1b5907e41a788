/*
 * Holds the editable state of a native method call dialog, taken from a call target or from
 * placeholder defaults, and keeps it validated while the user edits. Edits to properties marked
 * ValidateIfChangedAttribute, any change to MethodIOs and descriptor changes flagged as needing
 * validation all lead to ValidateAndUpdatePrototype. That method rebuilds a call target through
 * ToNativeMethodCallTargetBuilder and records the outcome in IsValid and Prototype. Relay commands
 * add, delete and reorder parameters after the return descriptor, which the constructor places
 * first and the commands never move or delete. OK revalidates, sets Changed and closes the window
 * passed as the command parameter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents the configuration of a Native Method call node.
    /// </summary>
    public sealed class NativeMethodCallConfiguration : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// These placeholders are used only when the constructor gets no call target, and they
        /// become the initial LibraryPath and MethodName that the first validation sees.
        /// </summary>
        private const string DefaultLibraryPath = "NotAPath";
        private const string DefaultMethodName = "NotAMethod";

        private string _libraryPath;
        private string _methodName;
        private bool _specifyPathOnDiagram;
        private CallingConvention _callingConvention;
        private NativeMethodThreadingRestriction _threadingRestriction;
        private string _reserveCallbackMethodName;
        private string _unreserveCallbackMethodName;
        private string _abortCallbackMethodName;
        private NativeMethodErrorCheckingLevel _errorCheckingLevel;
        /// <summary>
        /// Index 0 holds the return descriptor and the parameters follow in the order they are
        /// added to the built target. The field is readonly, so the CollectionChanged subscription
        /// made in the constructor stays on this one collection.
        /// </summary>
        private readonly ObservableCollection<NativeMethodIODescriptor> _methodIOs;
        private string _prototype;
        private bool _isValid;
        private NativeMethodIODescriptor _selectedIODescriptor;

        private IStorageManager _storageManager;

        private ICommand _newParameterCommand;
        private ICommand _deleteParameterCommand;
        private ICommand _moveParameterUpCommand;
        private ICommand _moveParameterDownCommand;

        private ICommand _commitCommand;
        private ICommand _cancelCommand;
        private ICommand _viewKnownIssuesCommand;

        #endregion

        #region Properties

        /// <summary>
        /// The library path of the method, as text.
        /// </summary>
        [ValidateIfChangedAttribute]
        public string LibraryPath
        {
            get
            {
                return _libraryPath;
            }
            set
            {
                // Because the value goes through SetField, a changed path raises PropertyChanged
                // and also revalidates, since the property carries ValidateIfChangedAttribute.
                // Assigning the same string again does nothing.
                SetField(ref _libraryPath, value);
            }
        }

        /// <summary>
        /// The name of the method.
        /// </summary>
        [ValidateIfChangedAttribute]
        public string MethodName
        {
            get
            {
                return _methodName;
            }
            set
            {
                SetField(ref _methodName, value);
            }
        }

        /// <summary>
        /// Control whether to specify the library path on the block diagram.
        /// </summary>
        [ValidateIfChangedAttribute]
        public bool SpecifyPathOnDiagram
        {
            get
            {
                return _specifyPathOnDiagram;
            }
            set
            {
                SetField(ref _specifyPathOnDiagram, value);
            }
        }

        /// <summary>
        /// Determine whether to use standard C-callback or system-
        /// specific convention to call the external method.
        /// </summary>
        public CallingConvention NativeCallingConvention
        {
            get
            {
                return _callingConvention;
            }
            set
            {
                // This setter and the threading, callback and error-checking setters have no
                // ValidateIfChangedAttribute. They notify bindings but do not revalidate, so
                // IsValid and Prototype keep their values until another change or OK runs
                // validation.
                SetField(ref _callingConvention, value);
            }
        }

        /// <summary>
        /// Determines where to execute the external method from.
        /// </summary>
        public NativeMethodThreadingRestriction ThreadingRestriction
        {
            get
            {
                return _threadingRestriction;
            }
            set
            {
                SetField(ref _threadingRestriction, value);
            }
        }

        /// <summary>
        /// The name of user reserve manager callback.
        /// </summary>
        public string ReserveCallbackMethodName
        {
            get
            {
                return _reserveCallbackMethodName;
            }
            set
            {
                SetField(ref _reserveCallbackMethodName, value);
            }
        }

        /// <summary>
        /// The name of user unreserve manager callback.
        /// </summary>
        public string UnreserveCallbackMethodName
        {
            get
            {
                return _unreserveCallbackMethodName;
            }
            set
            {
                SetField(ref _unreserveCallbackMethodName, value);
            }
        }

        /// <summary>
        /// The name of user abort callback.
        /// </summary>
        public string AbortCallbackMethodName
        {
            get
            {
                return _abortCallbackMethodName;
            }
            set
            {
                SetField(ref _abortCallbackMethodName, value);
            }
        }

        /// <summary>
        /// Specifies whether to include error checking code when
        /// calling the external method.
        /// </summary>
        public NativeMethodErrorCheckingLevel ErrorCheckingLevel
        {
            get
            {
                return _errorCheckingLevel;
            }
            set
            {
                SetField(ref _errorCheckingLevel, value);
            }
        }

        /// <summary>
        /// An ObservableCollection of NativeMethodIODescriptors that describe
        /// the signature of the method.
        /// </summary>
        public ObservableCollection<NativeMethodIODescriptor> MethodIOs => _methodIOs;

        /// <summary>
        /// The first line of the validation error message, or empty when the configuration is valid.
        /// </summary>
        public string Prototype
        {
            get
            {
                return _prototype;
            }
            set
            {
                SetField(ref _prototype, value);
            }
        }

        /// <summary>
        /// Indicates if there are any configuration errors.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return _isValid;
            }

            set
            {
                // Prototype and IsValid carry no ValidateIfChangedAttribute, so setting them
                // during validation does not start validation again.
                SetField(ref _isValid, value);
            }
        }

        /// <summary>
        /// A NativeMethodIODescriptor which is currently selected.
        /// </summary>
        public NativeMethodIODescriptor SelectedIODescriptor
        {
            get
            {
                return _selectedIODescriptor;
            }

            set
            {
                // The delete and move commands act on whatever descriptor this holds. Their
                // can-execute checks return false when it is null or not found in MethodIOs.
                SetField(ref _selectedIODescriptor, value);
            }
        }

        /// <summary>
        /// Indicates whether or not any values have been changed via this control.
        /// </summary>
        public bool Changed
        {
            // Only OnOK sets this, and only after a successful validation; Cancel leaves it as it
            // was.
            get;
            private set;
        }

        /// <summary>
        /// Command to create a new parameter.
        /// </summary>
        public ICommand NewParameterCommand
        {
            get
            {
                // Each command is created on first access and the same instance is returned from
                // then on.
                if (_newParameterCommand == null)
                {
                    _newParameterCommand = new RelayCommand(AddNewParameter);
                }
                return _newParameterCommand;
            }
        }

        /// <summary>
        /// Command to delete a parameter.
        /// </summary>
        public ICommand DeleteParameterCommand
        {
            get
            {
                if (_deleteParameterCommand == null)
                {
                    _deleteParameterCommand = new RelayCommand(DeleteParameter, CanDeleteParameter);
                }
                return _deleteParameterCommand;
            }
        }

        /// <summary>
        /// Command to move a parameter up.
        /// </summary>
        public ICommand MoveParameterUpCommand
        {
            get
            {
                if (_moveParameterUpCommand == null)
                {
                    _moveParameterUpCommand = new RelayCommand(MoveParameterUp, CanMoveParameterUp);
                }
                return _moveParameterUpCommand;
            }
        }

        /// <summary>
        /// Command to move a parameter down.
        /// </summary>
        public ICommand MoveParameterDownCommand
        {
            get
            {
                if (_moveParameterDownCommand == null)
                {
                    _moveParameterDownCommand = new RelayCommand(MoveParameterDown, CanMoveParameterDown);
                }
                return _moveParameterDownCommand;
            }
        }

        /// <summary>
        /// Command to handle OK button.
        /// </summary>
        public ICommand OKCommand
        {
            get
            {
                if (_commitCommand == null)
                {
                    // OK is enabled only while the most recent validation passed.
                    _commitCommand = new RelayCommand(OnOK, (arg) => IsValid);
                }
                return _commitCommand;
            }
        }

        /// <summary>
        /// Command to handle Cancel button.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    _cancelCommand = new RelayCommand(OnCancel);
                }
                return _cancelCommand;
            }
        }

        /// <summary>
        /// Command to open the Known Issues page.
        /// </summary>
        public ICommand ViewKnownIssuesCommand
        {
            get
            {
                if (_viewKnownIssuesCommand == null)
                {
                    _viewKnownIssuesCommand = new RelayCommand(o =>
                    {
                        Process.Start(new ProcessStartInfo("https://knownissues.example/docs/DOC-265107"));
                    });
                }
                return _viewKnownIssuesCommand;
            }
        }

        #endregion

        #region Events

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Methods

        /// <summary>
        /// The command parameter must be the hosting BaseWindow; with anything else nothing
        /// happens. Validation runs again before closing, so the result reflects edits made through
        /// setters that do not revalidate.
        /// </summary>
        private void OnOK(object arg)
        {
            var window = arg as BaseWindow;
            if (window != null && ValidateAndUpdatePrototype())
            {
                Changed = true;
                window.Close();
            }
        }

        private void OnCancel(object arg)
        {
            var window = arg as BaseWindow;
            if (window != null)
            {
                window.Close();
            }
        }
        /// <summary>
        /// When the collection is empty, the first item added is a void return descriptor, which
        /// restores the return slot at index 0. Otherwise an Int32 parameter is appended under the
        /// first unused name argN, counting from 1.
        /// </summary>
        private void AddNewParameter(object arg)
        {
            NativeMethodIODescriptor newParameter;
            if (!MethodIOs.Any())
            {
                newParameter = NativeMethodIODescriptor.CreateReturnDescriptor(PFTypes.Void);
            }
            else
            {
                var name = "arg1";
                var index = 1;
                // With arg1 and arg2 present, the loop tries arg1 and arg2 and settles on arg3.
                // With only arg2 present, arg1 is taken at once. The comparison is case-sensitive.
                while (MethodIOs.Any(values => values.Name.Equals(name)))
                {
                    index++;
                    name = "arg" + index;
                }

                newParameter = NativeMethodIODescriptor.CreateParameterDescriptor(name, PFTypes.Int32);
            }

            // Adding raises CollectionChanged, which hooks the new descriptor and revalidates
            // before it becomes selected.
            MethodIOs.Add(newParameter);
            SelectedIODescriptor = MethodIOs.Last();
        }

        private void DeleteParameter(object arg)
        {
            // This relies on CanDeleteParameter having confirmed that the selection is in the
            // list, because an index of -1 would make RemoveAt throw.
            var currentIndex = MethodIOs.IndexOf(SelectedIODescriptor);
            MethodIOs.RemoveAt(currentIndex);
            // The item that slides into the freed index becomes selected. If the last item was
            // removed, the new last item is selected instead, or null if the list is now empty.
            // Example: deleting index 2 of 4 selects the former index 3, while deleting index 3 of
            // 4 selects index 2.
            SelectedIODescriptor = currentIndex < MethodIOs.Count ? MethodIOs[currentIndex] : MethodIOs.LastOrDefault();
        }

        private bool CanDeleteParameter(object arg)
        {
            // Only parameters can be deleted, so the return descriptor stays in the list.
            return SelectedIODescriptor != null &&
                SelectedIODescriptor.IsParameter &&
                MethodIOs.IndexOf(SelectedIODescriptor) != -1;
        }

        private void MoveParameterUp(object arg)
        {
            // Each indexer assignment raises a Replace change, so OnMethodIOsChanged unhooks and
            // rehooks twice and validation runs twice. After both steps, each of the two items
            // holds exactly one subscription again. Reselecting keeps the moved item selected at
            // its new index.
            var currentIndex = MethodIOs.IndexOf(SelectedIODescriptor);
            var tempParameter = MethodIOs[currentIndex];
            MethodIOs[currentIndex] = MethodIOs[currentIndex - 1];
            MethodIOs[currentIndex - 1] = tempParameter;
            SelectedIODescriptor = tempParameter;
        }

        private bool CanMoveParameterUp(object arg)
        {
            // The index must be above 1, not 0, so a parameter at index 1 never swaps with the
            // return descriptor at index 0. An index of -1, meaning not in the list, also fails.
            return
                SelectedIODescriptor != null &&
                SelectedIODescriptor.IsParameter &&
                MethodIOs.IndexOf(SelectedIODescriptor) > 1;
        }

        private void MoveParameterDown(object arg)
        {
            // This mirrors MoveParameterUp by swapping with the next item; CanMoveParameterDown
            // guarantees that index + 1 is in range.
            var currentIndex = MethodIOs.IndexOf(SelectedIODescriptor);
            var tempParameter = MethodIOs[currentIndex];
            MethodIOs[currentIndex] = MethodIOs[currentIndex + 1];
            MethodIOs[currentIndex + 1] = tempParameter;
            SelectedIODescriptor = tempParameter;
        }

        private bool CanMoveParameterDown(object arg)
        {
            // IndexOf runs before the null check and returns -1 for a null selection, so the later
            // checks still reject it. The return descriptor is excluded by IsParameter and never
            // moves down.
            var currentIndex = MethodIOs.IndexOf(SelectedIODescriptor);
            return
                SelectedIODescriptor != null &&
                SelectedIODescriptor.IsParameter &&
                (currentIndex != -1) &&
                (currentIndex < MethodIOs.Count - 1);
        }

        /// <summary>
        /// Unchanged values cause no notification or validation. Notification fires before
        /// validation, so listeners briefly see the new value beside the old IsValid and Prototype.
        /// The attribute is found by reflection on the property name supplied by CallerMemberName.
        /// </summary>
        private void SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value) == false)
            {
                field = value;
                OnPropertyChanged(propertyName);

                // validate if the changed property requests it
                if (propertyName != null && Attribute.IsDefined(GetType().GetProperty(propertyName), typeof(ValidateIfChangedAttribute)))
                {
                    ValidateAndUpdatePrototype();
                }
            }
        }

        /// <summary>
        /// Handler subscriptions follow membership: removed or replaced items are unhooked and new
        /// ones hooked, so a descriptor's edits are heard only while it is in MethodIOs. Every
        /// change, moves included, then revalidates.
        /// </summary>
        private void OnMethodIOsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
        {
            if (args.OldItems != null)
            {
                foreach (var item in args.OldItems)
                {
                    (item as INotifyPropertyChanged).PropertyChanged -= OnIODescriptorChanged;
                }
            }

            if (args.NewItems != null)
            {
                foreach (var item in args.NewItems)
                {
                    (item as INotifyPropertyChanged).PropertyChanged += OnIODescriptorChanged;
                }
            }

            // collection has changed, so validate
            ValidateAndUpdatePrototype();
        }

        /// <summary>
        /// Plain PropertyChangedEventArgs are ignored. Only the derived args type with
        /// ChangeRequiresValidation set causes a rebuild.
        /// </summary>
        private void OnIODescriptorChanged(object sender, PropertyChangedEventArgs args)
        {
            var arg = args as NativeMethodIODescriptorPropertyChangedEventArgs;
            if (arg != null && arg.ChangeRequiresValidation)
            {
                ValidateAndUpdatePrototype();
            }
        }

        /// <summary>
        /// Initializes a new instance of the NativeMethodCallConfiguration.
        /// </summary>
        /// <param name="methodCallTarget">
        /// The Native Method VI Method Call Target that the configuration
        /// will be based upon.
        /// </param>
        public NativeMethodCallConfiguration(NativeMethodCallTarget methodCallTarget)
        {
            // With no target, a default builder supplies the placeholder path and method name,
            // Cdecl, no diagram path and a void return, so the dialog opens with one void return
            // descriptor and no parameters.
            var methodCallTargetBuilder = methodCallTarget == null ?
                new NativeMethodCallTargetBuilder(DefaultLibraryPath, DefaultMethodName, CallingConvention.Cdecl) { SpecifyPathOnDiagram = false, ReturnType = PFTypes.Void } :
                new NativeMethodCallTargetBuilder(methodCallTarget);

            #region Parse MethodCallTarget

            // Fields are written directly rather than through the properties, so no
            // PropertyChanged or validation runs while the object is only partly built.
            _libraryPath = methodCallTargetBuilder.LibraryPath;
            _methodName = methodCallTargetBuilder.MethodName;
            _callingConvention = methodCallTargetBuilder.NativeCallingConvention;
            _threadingRestriction = methodCallTargetBuilder.ThreadingRestriction;
            _specifyPathOnDiagram = methodCallTargetBuilder.SpecifyPathOnDiagram;

            _methodIOs = new ObservableCollection<NativeMethodIODescriptor>();
            var returnDescriptor = NativeMethodIODescriptor.CreateReturnDescriptor(methodCallTargetBuilder.ReturnType);
            // The initial descriptors are hooked by hand because CollectionChanged is attached
            // only after they are added. Attaching it first would make OnMethodIOsChanged hook
            // them too, doubling each subscription and validating once per item.
            returnDescriptor.PropertyChanged += OnIODescriptorChanged;
            _methodIOs.Add(returnDescriptor);

            foreach (var parameter in methodCallTargetBuilder.Parameters)
            {
                var paremterDescriptor = NativeMethodIODescriptor.CreateParameterDescriptor(parameter.Name, parameter.DataTypeBuilder.CreateType());
                paremterDescriptor.PropertyChanged += OnIODescriptorChanged;
                _methodIOs.Add(paremterDescriptor);
            }
            _methodIOs.CollectionChanged += OnMethodIOsChanged;

            _reserveCallbackMethodName = methodCallTargetBuilder.ReserveCallbackMethodName;
            _unreserveCallbackMethodName = methodCallTargetBuilder.UnreserveCallbackMethodName;
            _abortCallbackMethodName = methodCallTargetBuilder.AbortCallbackMethodName;
            _errorCheckingLevel = methodCallTargetBuilder.ErrorCheckingLevel;
            _selectedIODescriptor = _methodIOs.FirstOrDefault();

            #endregion

            // This single validation after setup gives IsValid and Prototype their first values.
            ValidateAndUpdatePrototype();

            _storageManager = new FileStorageManager();
        }

        /// <summary>
        /// Creates a NativeMethodCallTargetBuilder that describes this Native Method Configuration.
        /// </summary>
        public NativeMethodCallTargetBuilder ToNativeMethodCallTargetBuilder()
        {
            // A fresh builder is made on each call. Parameters are added in collection order, and
            // every non-parameter descriptor assigns ReturnType, so if several were present the
            // last one would win.
            var methodBuilder = new NativeMethodCallTargetBuilder(
                LibraryPath,
                MethodName,
                NativeCallingConvention,
                SpecifyPathOnDiagram,
                ThreadingRestriction,
                ReserveCallbackMethodName,
                UnreserveCallbackMethodName,
                AbortCallbackMethodName,
                ErrorCheckingLevel);

            foreach (var descriptor in MethodIOs)
            {
                if (descriptor.IsParameter)
                {
                    methodBuilder.AddParameter(descriptor.ToValriTor(), descriptor.Name);
                }
                else
                {
                    methodBuilder.ReturnType = descriptor.ToValriTor();
                }
            }

            return methodBuilder;
        }

        /// <summary>
        /// Tests to see if the configuration is valid.
        /// </summary>
        public bool ValidateAndUpdatePrototype()
        {
            try
            {
                // Validity is tested by creating the call target and discarding it; any problem
                // surfaces as an exception.
                ToNativeMethodCallTargetBuilder().CreateNativeMethodCallTarget();
                Prototype = string.Empty;
                IsValid = true;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // Only exceptions accepted by ExceptionHelper.ShouldExceptionBeCaught become an
                // invalid state. Others propagate out of setters and collection edits. The
                // multiline regex keeps the text up to the first line feed, so "Library not
                // found\nat path" becomes "Library not found", and a carriage return before the
                // line feed is kept.
                Prototype = Regex.Match(ex.Message, "^(.*)", RegexOptions.Multiline).Groups[0].Value;
                IsValid = false;
            }
            return IsValid;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
