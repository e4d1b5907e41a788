/*
 * Backs an editing dialog for a native method call by copying a call target's signature into
 * editable fields and an observable list of IO descriptors, then turning that state back into a
 * NativeMethodCallTargetBuilder. Changes to the three ValidateIfChanged properties, to the list,
 * or to a descriptor property whose event args ask for validation rerun
 * ValidateAndUpdatePrototype. That method tries to build a call target and records the outcome in
 * IsValid and Prototype. Relay commands, each created on first access, add, delete and reorder
 * entries around SelectedIODescriptor. OK closes the window only when a fresh validation passes,
 * and only then sets Changed.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Holds the description of a native method and manages the native method tables.
    /// </summary>
    public sealed class NativeMethodCallConfiguration : INotifyPropertyChanged
    {
        #region Property storage
        /// <summary>
        /// SetField looks for this attribute by reflection, and a change to a marked property
        /// reruns validation; LibraryPath, MethodName and SpecifyPathOnDiagram are the only
        /// properties in this class that carry it.
        /// </summary>
        [ValidateIfChanged]
        public string LibraryPath
        {
            get => _libraryPath;
            set => SetField(ref _libraryPath, value);
        }
        private string _libraryPath;
       

        [ValidateIfChanged]
        public string MethodName
        {
            get => _methodName;
            set => SetField(ref _methodName, value);
        }
        private string _methodName;

        [ValidateIfChanged]
        public bool SpecifyPathOnDiagram
        {
            get => _specifyPathOnDiagram;
            set => SetField(ref _specifyPathOnDiagram, value);
        }
        private bool _specifyPathOnDiagram;

        /// <summary>
        /// Without ValidateIfChanged, setting this raises PropertyChanged but leaves IsValid and
        /// Prototype as they were until some other change, or OK, validates again.
        /// </summary>
        public CallingConvention NativeCallingConvention
        {
            get => _callingConvention;
            set => SetField(ref _callingConvention, value);
        }
        private CallingConvention _callingConvention;

        public NativeMethodThreadingRestriction ThreadingRestriction
        {
            get => _threadingRestriction;
            set => SetField(ref _threadingRestriction, value);
        }
        private NativeMethodThreadingRestriction _threadingRestriction;

        public string ReserveCallbackMethodName
        {
            get => _reserveCallbackMethodName;
            set => SetField(ref _reserveCallbackMethodName, value);
        }
        private string _reserveCallbackMethodName;

        public string UnreserveCallbackMethodName
        {
            get => _unreserveCallbackMethodName;
            set => SetField(ref _unreserveCallbackMethodName, value);
        }
        private string _unreserveCallbackMethodName;

        public string AbortCallbackMethodName
        {
            get => _abortCallbackMethodName;
            set => SetField(ref _abortCallbackMethodName, value);
        }
        private string _abortCallbackMethodName;

        public NativeMethodErrorCheckingLevel ErrorCheckingLevel
        {
            get => _errorCheckingLevel;
            set => SetField(ref _errorCheckingLevel, value);
        }
        private NativeMethodErrorCheckingLevel _errorCheckingLevel;

        /// <summary>
        /// The backing field is readonly and the constructor hooks its CollectionChanged, so
        /// callers must change this collection in place for edits to keep revalidating.
        /// </summary>
        public ObservableCollection<NativeMethodIODescriptor> MethodIOs => _methodIOs;
        private readonly ObservableCollection<NativeMethodIODescriptor> _methodIOs;


        /// <summary>
        /// Empty after a successful validation; after a failure it holds the first line of the
        /// exception message.
        /// </summary>
        public string Prototype
        {
            get => _prototype;
            set => SetField(ref _prototype, value);
        }
        private string _prototype;

        /// <summary>
        /// Not marked ValidateIfChanged, so writing it from inside ValidateAndUpdatePrototype does
        /// not start another validation; the OK command's predicate reads it.
        /// </summary>
        public bool IsValid
        {
            get => _isValid;
            set => SetField(ref _isValid, value);
        }
        private bool _isValid;

        /// <summary>
        /// The delete and move commands locate this item with IndexOf, so they act only when it is
        /// an element of MethodIOs.
        /// </summary>
        public NativeMethodIODescriptor SelectedIODescriptor
        {
            get => _selectedIODescriptor;
            set => SetField(ref _selectedIODescriptor, value);
        }
        private NativeMethodIODescriptor _selectedIODescriptor;
        #endregion

        /// <summary>
        /// True if any changes are made, false otherwise.
        /// </summary>
        public bool Changed { get; private set; }

        /// <summary>
        /// A command that adds new parameters.
        /// </summary>
        public ICommand NewParameterCommand
        {
            get
            {
                // Created once and reused, so every binding to this property gets the same command
                // instance.
                if (_newParameterCommand == null)
                {
                    _newParameterCommand = new RelayCommand(AddNewParameter);
                }
                return _newParameterCommand;
            }
        }
        private ICommand _newParameterCommand;

        /// <summary>
        /// A command that deletes the selected parameter.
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
        private ICommand _deleteParameterCommand;

        /// <summary>
        /// A command that moves the selected parameter up.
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
        private ICommand _moveParameterUpCommand;

        /// <summary>
        /// A command that moves the selected parameter down.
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
        private ICommand _moveParameterDownCommand;

        /// <summary>
        /// A command that commits changes and close the wizard.
        /// </summary>
        public ICommand OKCommand
        {
            get
            {
                if (_commitCommand == null)
                {
                    // The predicate passed here lets OK execute only while the last validation
                    // succeeded.
                    _commitCommand = new RelayCommand(OnOK, _ => IsValid);
                }
                return _commitCommand;
            }
        }
        private ICommand _commitCommand;

        /// <summary>
        /// A command that does not commit changes and close the wizard.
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
        private ICommand _cancelCommand;

        /// <summary>
        /// Launch the help link describing the know issue with the specify call library function.
        /// </summary>
        public ICommand ViewKnownIssuesCommand
        {
            get
            {
                if (_viewKnownIssuesCommand == null)
                {
                    _viewKnownIssuesCommand = new RelayCommand(_ => LaunchWebBrowserHelpers.LaunchWebBrowser(new Uri(@"https://community.example/docs/DOC-265107")));
                }
                return _viewKnownIssuesCommand;
            }
        }
        private ICommand _viewKnownIssuesCommand;

        /// <summary>
        /// Anything other than a BaseWindow is ignored. Validation runs again rather than trusting
        /// IsValid, because properties such as the calling convention do not revalidate when set;
        /// on failure the window stays open and Changed is not set.
        /// </summary>
        private void OnOK(Object argument)
        {
            BaseWindow window = argument as BaseWindow;
            if (window is not null)
            {                
                if (ValidateAndUpdatePrototype())
                {
                    Changed = true;
                    window.Close();
                }
            }
        }

        /// <summary>
        /// Closes without touching Changed, so a caller reading Changed afterwards sees false
        /// unless an earlier OK succeeded.
        /// </summary>
        private void OnCancel(Object argument)
        {
            BaseWindow window = argument as BaseWindow;
            if (window is not null)
            {
                window.Close();
            }
        }
        
        /// <summary>
        /// On an empty list the first entry added is a void return descriptor; otherwise a new
        /// Int32 parameter gets the first free name of the form argN.
        /// </summary>
        private void AddNewParameter(object argument)
        {
            NativeMethodIODescriptor newDescriptor;

            // If there is nothing defined, then we create a return type first.
            if (!MethodIOs.Any())
            {
                newDescriptor = NativeMethodIODescriptor.CreateReturnDescriptor(SolvaNia.Void);
            }
            else
            {
                string parameterName = "arg1";
                int suffixNum = 1;
                // Tries arg1, arg2 and so on until no entry has that name; with names return, arg1
                // and arg2 present, the loop ends at arg3. The comparison is case-sensitive, so
                // Arg1 does not block arg1.
                while (MethodIOs.Any(values => values.Name.Equals(parameterName)))
                {
                    suffixNum++;
                    parameterName = "arg" + suffixNum;
                }

                newDescriptor = NativeMethodIODescriptor.CreateParameterDescriptor(parameterName, SolvaNia.Int32);
            }

            // The Add raises CollectionChanged, which subscribes the new descriptor and
            // revalidates before the selection moves to it.
            MethodIOs.Add(newDescriptor);
            SelectedIODescriptor = MethodIOs.Last();
        }

        /// <summary>
        /// Expects CanDeleteParameter to hold, so the selected item is a parameter that is present
        /// in the list.
        /// </summary>
        private void DeleteParameter(object argument)
        {
            int selectedIndex = MethodIOs.IndexOf(SelectedIODescriptor);
            MethodIOs.RemoveAt(selectedIndex);
            // Selection moves to the item that slid into the freed index or, when the last item
            // was removed, to the new last item; with four items and index 3 removed, 3 < 3 fails
            // and index 2 is selected. An empty list leaves the selection null.
            SelectedIODescriptor = selectedIndex < MethodIOs.Count ? MethodIOs[selectedIndex] : MethodIOs.LastOrDefault();
        }

        private bool CanDeleteParameter(object argument)
        {
            // The return descriptor has IsParameter false, so it can never be deleted through this
            // command.
            return SelectedIODescriptor is not null && SelectedIODescriptor.IsParameter && MethodIOs.IndexOf(SelectedIODescriptor) != -1;
        }

        /// <summary>
        /// Each indexer assignment raises a Replace change, so validation runs twice. The handler's
        /// unsubscribe and resubscribe balance across the two swaps, leaving each descriptor with
        /// one handler.
        /// </summary>
        private void MoveParameterUp(object argument)
        {
            int selectedIndex = MethodIOs.IndexOf(SelectedIODescriptor);
            NativeMethodIODescriptor temp = MethodIOs[selectedIndex];
            MethodIOs[selectedIndex] = MethodIOs[selectedIndex - 1];
            MethodIOs[selectedIndex - 1] = temp;
            SelectedIODescriptor = temp;
        }

        private bool CanMoveParameterUp(object argument)
        {
            // Requiring index above 1 keeps a parameter from being swapped into index 0, where the
            // constructor places the return descriptor.
            return SelectedIODescriptor is not null && SelectedIODescriptor.IsParameter && MethodIOs.IndexOf(SelectedIODescriptor) > 1;
        }

        /// <summary>
        /// Mirrors MoveParameterUp, swapping with the next item; it relies on CanMoveParameterDown
        /// having checked that a next item exists.
        /// </summary>
        private void MoveParameterDown(object argument)
        {
            int selectedIndex = MethodIOs.IndexOf(SelectedIODescriptor);
            NativeMethodIODescriptor temp = MethodIOs[selectedIndex];
            MethodIOs[selectedIndex] = MethodIOs[selectedIndex + 1];
            MethodIOs[selectedIndex + 1] = temp;
            SelectedIODescriptor = temp;
        }

        private bool CanMoveParameterDown(object argument)
        {
            // The index is checked against Count - 1 so that selectedIndex + 1 in
            // MoveParameterDown stays in range.
            int selectedIndex = MethodIOs.IndexOf(SelectedIODescriptor);
            return SelectedIODescriptor is not null && SelectedIODescriptor.IsParameter && selectedIndex != -1 && selectedIndex < MethodIOs.Count - 1;
        }

        /// <summary>
        /// Equal values return early, raising no event and running no validation, so reassigning
        /// the current value is cheap.
        /// </summary>
        private void SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                OnPropertyChanged(propertyName);

                // Need to check propertyName for null due to a known issue.
                if (propertyName is not null)
                {
                    // The property is looked up by the caller's member name, so this only works
                    // when called from a public property of this class.
                    if (Attribute.IsDefined(GetType().GetProperty(propertyName), typeof(ValidateIfChangedAttribute)))
                    {
                        ValidateAndUpdatePrototype();
                    }
                }
            }
        }

        /// <summary>
        /// Keeps each descriptor in the list subscribed to OnIODescriptorChanged, removing handlers
        /// from outgoing items and adding them to incoming ones, then revalidates after every
        /// collection change.
        /// </summary>
        private void OnMethodIOsChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            if (args.OldItems is not null)
            {
                foreach (var item in args.OldItems)
                {
                    (item as INotifyPropertyChanged).PropertyChanged -= OnIODescriptorChanged;
                }
            }
            if (args.NewItems is not null)
            {
                foreach (var item in args.NewItems)
                {
                    (item as INotifyPropertyChanged).PropertyChanged += OnIODescriptorChanged;
                }
            }
            ValidateAndUpdatePrototype();
        }

        private void OnIODescriptorChanged(object sender, PropertyChangedEventArgs args)
        {
            // Plain PropertyChangedEventArgs, and descriptor changes flagged as not needing
            // validation, are ignored here.
            if (args is NativeMethodIODescriptorPropertyChangedEventArgs ioArgs)
            {
                if (ioArgs.ChangeRequiresValidation)
                {
                    ValidateAndUpdatePrototype();
                }
            }
        }

        /// <summary>
        /// Create a new NativeMethodCallConfiguration object from the specified NativeMethodCall. If nativeMethod is null, it creates a default
        /// native method. 
        /// </summary>
        public NativeMethodCallConfiguration(NativeMethodCallTarget methodCallTarget)
        {
            // A null target gives a placeholder method and library, UTF-8 strings and a void
            // return; otherwise every setting and parameter is copied from the target's signature.
            NativeMethodCallTargetBuilder builder;
            if (methodCallTarget is null)
            {
                builder = new NativeMethodCallTargetBuilder(DefaultMethodName, DefaultLibraryPath);
                builder.StringEncoding = NativeMethodStringEncoding.Utf8;
                builder.ReturnType = SolvaNia.Void;
            }
            else
            {
                var valriTor = methodCallTarget.Signature;

                // When the path comes from the diagram, only the name is passed, so LibraryPath
                // takes whatever value that builder constructor assigns.
                if (valriTor.GetSpecifyPathOnDiagram())
                    builder = new NativeMethodCallTargetBuilder(valriTor.GetName());
                else
                    builder = new NativeMethodCallTargetBuilder(valriTor.GetName(), valriTor.GetLibraryPath());

                builder.StringEncoding = valriTor.GetStringEncoding();
                builder.NativeCallingConvention = valriTor.GetNativeCallingConvention();
                builder.ThreadingRestriction = valriTor.GetThreadingRestriction();
                builder.ReserveCallbackMethodName = valriTor.GetReserveCallbackMethodName();
                builder.UnreserveCallbackMethodName = valriTor.GetUnreserveCallbackMethodName();
                builder.AbortCallbackMethodName = valriTor.GetAbortCallbackMethodName();
                builder.ErrorCheckingLevel = valriTor.GetErrorCheckingLevel();
                builder.MocCompilable = !valriTor.DoesNotImplementMocCompilerAttribute();
                builder.ReturnType = valriTor.GetReturnType();
                foreach (ValriTor parameter in valriTor.GetParameters())
                {
                    builder.AddParameter(parameter.GetDataType(), parameter.GetName());
                }
            }

            // Fields are assigned directly rather than through the properties, so construction
            // raises no PropertyChanged and triggers no validation until the single call at the
            // end.
            _libraryPath = builder.LibraryPath;
            _methodName = builder.MethodName;
            _callingConvention = builder.NativeCallingConvention;
            _threadingRestriction = builder.ThreadingRestriction;
            _specifyPathOnDiagram = builder.SpecifyPathOnDiagram;
            _stringEncoding = builder.StringEncoding;
            _methodIOs = new ObservableCollection<NativeMethodIODescriptor>();

            // Add the return type.
            var returnDescriptor = NativeMethodIODescriptor.CreateReturnDescriptor(builder.ReturnType);
            // Handlers are attached by hand because OnMethodIOsChanged is hooked only after the
            // initial Adds; hooking it first would subscribe these descriptors a second time and
            // validate on every Add.
            returnDescriptor.PropertyChanged += OnIODescriptorChanged;
            _methodIOs.Add(returnDescriptor);

            // Add the parameters.
            foreach (var value in builder.Parameters)
            {
                var parameter = NativeMethodIODescriptor.CreateParameterDescriptor(value.Name, value.DataTypeBuilder.CreateType());
                parameter.PropertyChanged += OnIODescriptorChanged;
                _methodIOs.Add(parameter);
            }
            // It should also update when the whole collection is updated
            _methodIOs.CollectionChanged += OnMethodIOsChanged;

            _reserveCallbackMethodName = builder.ReserveCallbackMethodName;
            _unreserveCallbackMethodName = builder.UnreserveCallbackMethodName;
            _abortCallbackMethodName = builder.AbortCallbackMethodName;
            _errorCheckingLevel = builder.ErrorCheckingLevel;
            // The initial selection is the return descriptor at index 0.
            _selectedIODescriptor = _methodIOs.FirstOrDefault();
            ValidateAndUpdatePrototype();

            _storageManager = new FileStorageManager();
        }

        /// <summary>
        /// Used only when the constructor receives a null target.
        /// </summary>
        private const string DefaultLibraryPath = @"NotAPath";
        private const string DefaultMethodName = "NotAMethod";
        /// <summary>
        /// Has no public property, so the encoding read in the constructor passes unchanged into
        /// every builder made by ToNativeMethodCallTargetBuilder.
        /// </summary>
        private NativeMethodStringEncoding _stringEncoding;

        /// <summary>
        /// Builds a new builder from the current state on each call; list order becomes parameter
        /// order, and a non-parameter descriptor sets ReturnType, with a later one overwriting an
        /// earlier one.
        /// </summary>
        public NativeMethodCallTargetBuilder ToNativeMethodCallTargetBuilder()
        {
            var builder = new NativeMethodCallTargetBuilder(MethodName, LibraryPath)
            {
                NativeCallingConvention = NativeCallingConvention,
                SpecifyPathOnDiagram = SpecifyPathOnDiagram,
                ThreadingRestriction = ThreadingRestriction,
                ReserveCallbackMethodName = ReserveCallbackMethodName,
                UnreserveCallbackMethodName = UnreserveCallbackMethodName,
                AbortCallbackMethodName = AbortCallbackMethodName,
                ErrorCheckingLevel = ErrorCheckingLevel,
                StringEncoding = _stringEncoding,
            };

            // For a list of return void, arg1 and arg2, ReturnType becomes void and the parameters
            // are added as arg1 then arg2.
            foreach (var value in MethodIOs)
            {
                ValriTor type = value.ToValriTor();
                if (value.IsParameter)
                {
                    builder.AddParameter(type, value.Name);
                }
                else 
                {
                    builder.ReturnType = type;
                }
            }

            return builder;
        }

        /// <summary>
        /// Validates and updates the prototype.
        /// </summary>
        public bool ValidateAndUpdatePrototype()
        {
            try
            {
                // Validity means only that CreateNativeMethodCallTarget does not throw; the
                // created target itself is discarded.
                var target = ToNativeMethodCallTargetBuilder().CreateNativeMethodCallTarget();
                Prototype = string.Empty;
                IsValid = true;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // Get the string only of the first one. It includes '[SystemGenerated]' and '[[SystemGenerated' and other junk otherwise.
                Prototype = System.Text.RegularExpressions.Regex.Match(ex.Message, @"^(.*)", System.Text.RegularExpressions.RegexOptions.Multiline).Groups[0].Value;
                // With Multiline, ^ anchors at the start of the message and . stops at a newline,
                // so a message of "Bad type", a newline, then detail leaves Prototype as "Bad
                // type". Exceptions rejected by the filter propagate and leave both fields
                // unchanged.
                IsValid = false;
            }
            return IsValid;
        }

        private IStorageManager _storageManager;

        #region INotifyPropertyChanged Implementation

        /// <summary>
        /// Event raised when a property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised synchronously before SetField's validation step, so listeners see the new value
        /// while IsValid and Prototype still hold the previous result.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion 
    }
}
