using NationalInstruments.DataTypes;
using NationalInstruments.VI.Designer;
using NationalInstruments.VI.Designer.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Describes <see cref="ValriTor"/> for native method call parameters and native method return, in the call library function wizard.
    /// </summary>
    public sealed class NativeMethodIODescriptor : INotifyPropertyChanged
    {
        /// <summary>
        /// Every return descriptor gets this name in place of the name passed to the constructor,
        /// so the return entry always carries it.
        /// </summary>
        private static readonly string ReturnPseudoParameterName = "return";

        /// <summary>
        /// The default array minimum size to be used.
        /// </summary>
        public static readonly string DefaultArrayMinimumSize = VIMethodCallViewModelStrings.NativeMethodIODescriptor_MinimumArraySizeNotSpecified;

        #region Properties

        /// <summary>
        /// Is the descriptor for a parameter?
        /// If false, the descriptor is for the return type.
        /// </summary>
        [ValidateIfChanged]
        public bool IsParameter
        {
            get => _isParameter;
            set => SetField(ref _isParameter, value);
        }
        private bool _isParameter;

        /// <summary>
        /// Name of the parameter.
        /// </summary>
        [ValidateIfChanged]
        public string Name
        {
            get => _name;
            set => SetField(ref _name, value);
        }
        private string _name;

        /// <summary>
        /// Data type of this IO, without considering it being a pointer and/or an array.
        /// </summary>
        [ValidateIfChanged]
        public NativeParameterDataType DataType
        {
            get => _dataType;
            set => SetField(ref _dataType, value);
        }
        private NativeParameterDataType _dataType;

        /// <summary>
        /// Whether the native code can update this parameter.
        /// </summary>
        [ValidateIfChanged]
        public bool IsConstant
        {
            get => _isConstant;
            set => SetField(ref _isConstant, value);
        }
        private bool _isConstant;

        /// <summary>
        /// Specifies whether this IO should be a pointer or not.
        /// </summary>
        [ValidateIfChanged]
        public NativeParameterPointerType PointerType
        {
            get => _pointerType;
            set => SetField(ref _pointerType, value);
        }
        private NativeParameterPointerType _pointerType;

        /// <summary>
        /// Specifies the number of dimensions. Applies only when the data type is or is pointer to one of string, integer, real or complex number.
        /// When this value is 0, the parameter can receive any number of dimensions.
        /// </summary>
        [ValidateIfChanged]
        public uint NumberOfDimensions
        {
            get => _numberOfDimensions;
            set => SetField(ref _numberOfDimensions, value);
        }
        private uint _numberOfDimensions;

        /// <summary>
        /// Specifies the minimum size of dimensions.
        /// When this value is an empty string, the parameter can receive an array of any size.
        /// </summary>
        [ValidateIfChanged]
        public string ArrayMinimumSize
        {
            get => _arrayMinimumSize;
            set => SetField(ref _arrayMinimumSize, value);
        }
        private string _arrayMinimumSize;

        /// <summary>
        /// Checks if the number of dimensions is fully customizable.
        /// </summary>
        [CalculatedProperty(nameof(DataType), nameof(PointerType))]
        public bool HasCustomizedNumberOfDimensions =>
            DataType.CanBeArray() && PointerType.IsArray();

        /// <summary>
        /// Checks if the array minimum size has some constrains that should be respected when calling the method.
        /// </summary>
        [CalculatedProperty(nameof(DataType), nameof(PointerType), nameof(NumberOfDimensions))]
        public bool HasArrayMinimumSize => (DataType.CanBeArray() && PointerType == NativeParameterPointerType.ArrayDataPointer && NumberOfDimensions == 1) || DataType == NativeParameterDataType.CString;

        /// <summary>
        /// Checks if the data type and pointer type could provide array minimum size for another parameter.
        /// </summary>
        [CalculatedProperty(nameof(IsParameter), nameof(DataType), nameof(PointerType))]
        public bool CanBeUsedAsMinimumSize => IsParameter && DataType.IsNumeric() && !PointerType.IsArray();
        #endregion

        #region 	Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeMethodIODescriptor"/> class.
        /// </summary>
        public NativeMethodIODescriptor()
        {
            _arrayMinimumSize = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of that class from the given name and data type. 
        /// </summary>
        private NativeMethodIODescriptor(string name, ValriTor dataType, bool isParameter)
        {
            // These setters raise PropertyChanged, but nothing can be subscribed to an object
            // still under construction, so no handler hears these changes.
            IsParameter = isParameter;
            Name = isParameter ? name : ReturnPseudoParameterName;

            // Constness and minimum size sit in an attribute layer around the real type. That
            // layer is read and then stripped here because the pointer and array checks below must
            // see the type underneath.
            if (dataType.IsCallLibraryAttributedLayerCreated())
            {
                IsConstant = NativeMethodParameterType.IsConstant(dataType);
                ArrayMinimumSize = NativeMethodParameterType.IsMinimumSizeType(dataType, out string s) ? s : string.Empty;
                dataType = dataType.GetAttributedType();
            }
            else
            {
                IsConstant = false;
                ArrayMinimumSize = string.Empty;
            }
            
            // This is the rank for every branch that does not read one: plain values, PointerTo,
            // and an ArrayDataPointer to an adapt-to type.
            NumberOfDimensions = 1;

            // Analyze the type understand pointer and array pointer kind.
            if (dataType.IsArrayDataPointer())
            {
                PointerType = NativeParameterPointerType.ArrayDataPointer;
                ValriTor arrayType = NativeMethodParameterType.GetArrayTypeFromArrayDataPointer(dataType);

                // If the array type is an adapt to type, then leave it as such.
                if (!arrayType.IsAdaptToType())
                {
                    NumberOfDimensions = (uint)arrayType.GetRank();
                    dataType = arrayType.GetElementType();
                }
                else
                {                
                    // The adapt-to type itself becomes the data type, and NumberOfDimensions stays
                    // 1.
                    dataType = arrayType;
                }
            }
            else if (dataType.IsPointer())
            {
                // A pointer to an array records rank and element type the way an array handle
                // does, unlike a plain pointer.
                if (dataType.GetDereferenceType().IsArray())
                {
                    PointerType = NativeParameterPointerType.PointerToArrayHandle;
                    NumberOfDimensions = (uint)dataType.GetDereferenceType().GetRank();
                    dataType = dataType.GetDereferenceType().GetElementType();
                }
                else
                {
                    PointerType = NativeParameterPointerType.PointerTo;
                    dataType = dataType.GetDereferenceType();
                }
            }
            else if (dataType.IsArray())
            {
                PointerType = NativeParameterPointerType.ArrayHandle;
                NumberOfDimensions = (uint)dataType.GetRank();
                dataType = dataType.GetElementType();
            }
            else
            {
                PointerType = NativeParameterPointerType.Default;
            }

            // Finally get the IO data type.
            DataType = dataType.ToNativeParameterDataType();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="NativeMethodIODescriptor"/> for a return type (cannot have an array-related attribute).
        /// </summary>
        /// <remarks>Cannot be considered a constant, does not have an array minimum size.</remarks>
        public static NativeMethodIODescriptor CreateReturnDescriptor(ValriTor dataType)
        {
            // The null name is never stored; the constructor substitutes the return pseudo-name
            // when isParameter is false.
            return new NativeMethodIODescriptor(null, dataType, false);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="NativeMethodIODescriptor"/> for a parameter.
        /// </summary>
        public static NativeMethodIODescriptor CreateParameterDescriptor(string name, ValriTor dataType)
        {
            return new NativeMethodIODescriptor(name, dataType, true);
        }
        #endregion

        /// <summary>
        /// Returns the <see cref="ValriTor"/> representation of the descriptor.
        /// </summary>
        public ValriTor ToValriTor()
        {
            // Create the native data type.
            ValriTor dataType = DataType.ToValriTor();

            // Create the pointer or array type.
            if (HasCustomizedNumberOfDimensions)
            {
                // Zero dimensions builds no array and no pointer, so the bare element type goes on
                // to the attribute layer.
                if (NumberOfDimensions != 0)
                {
                    // Waveform cannot be array of waveforms.
                    bool isWaveform = dataType.IsAnalogWaveform() || dataType.IsDigitalWaveform(); 
                    // isWaveform is read before this line because afterwards dataType is the
                    // array, not the element. Waveform arrays get no pointer wrapper, whatever
                    // PointerType says. ArrayHandle needs none either, since the array type is the
                    // handle.
                    dataType = dataType.MakeArray((int)NumberOfDimensions);

                    if (!isWaveform)
                    {
                        if (PointerType == NativeParameterPointerType.PointerToArrayHandle)
                        {                            
                            dataType = NativeMethodParameterType.MakeArrayHandlePointer(dataType);                            
                        }
                        else if (PointerType == NativeParameterPointerType.ArrayDataPointer)
                        {                           
                            dataType = NativeMethodParameterType.MakeArrayDataPointer(dataType);
                        }
                    }
                }
            } 
            else if (PointerType.IsPointer() && DataType.CanBePointer())
            {
                // This branch is reached only when the type cannot be an array or PointerType is
                // not an array kind. A pointer request is dropped for data types that cannot be
                // pointers.
                dataType = dataType.MakePointer();
            }                
            // Only one unspecified dim array pointer is supported for adapt to type.
            else if (DataType == NativeParameterDataType.AdaptToType && PointerType == NativeParameterPointerType.ArrayDataPointer)
            {
                // No rank is applied, matching the constructor, which leaves an adapt-to array
                // data pointer unranked.
                dataType = NativeMethodParameterType.MakeArrayDataPointer(dataType);
            }

            // The attribute layer is always added, mirroring what the constructor strips. A
            // minimum size is written only while HasArrayMinimumSize holds. Example: a 1-D
            // ArrayDataPointer keeps "n", while switching it to ArrayHandle writes an empty
            // string.
            dataType = NativeMethodParameterType.CreateCallLibraryAttributedType(dataType, IsConstant, HasArrayMinimumSize ? ArrayMinimumSize : string.Empty);

            return dataType;
        }

        /// <summary>
        /// Sets the data field and raises the PropertyChanged event accordingly if the property is changed. Also
        /// calls the PropertyChanged event for the properties referred to by <see cref="CalculatedPropertyAttribute"/>.
        /// </summary>
        /// <param name="field">Field to set</param>
        /// <param name="value">Value to set</param>
        /// <param name="propertyName">Optional property name, for the error in case the field cannot be set</param>
        private void SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Equal values raise nothing, so reassigning the current value never triggers
            // validation.
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;

                // CallerMemberName fills this from the property setter; passing null explicitly
                // updates the field without any notification.
                if (propertyName != null)
                {
                    // propertyName must name a public property of this type. A failed lookup gives
                    // null, which Attribute.IsDefined rejects with an exception.
                    var propInfo = GetType().GetProperty(propertyName);
                    OnPropertyChanged(propertyName, requiresValidation: Attribute.IsDefined(propInfo, typeof(ValidateIfChangedAttribute)));

                    // Sometimes interdependent properties are not properly updated in the UI, so we manually raise the PropertyChanged event for those.
                    foreach (var dependentProp in GetType().GetProperties().Where(prop => Attribute.IsDefined(prop, typeof(CalculatedPropertyAttribute))))
                    {
                        // Only the first CalculatedProperty attribute on a property is consulted.
                        var attr = dependentProp.GetCustomAttributes<CalculatedPropertyAttribute>().FirstOrDefault();
                        // Dependents are notified after the property itself, even when their
                        // computed value did not change. Example: setting NumberOfDimensions also
                        // raises HasArrayMinimumSize, with validationRequired false because that
                        // property has no ValidateIfChanged.
                        if (attr != null && attr.Dependencies.Contains(propertyName))
                        {
                            OnPropertyChanged(dependentProp.Name, Attribute.IsDefined(dependentProp, typeof(ValidateIfChangedAttribute)));
                        }
                    }
                }
            }
        }

        #region INotifyPropertyChanged Implementation

        /// <summary>
        /// Event raised when a property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName, bool requiresValidation)
        {
            Debug.Assert(propertyName != null, "The propertyName is not set");
            // The subclassed args carry the validation flag, and listeners must test for this type
            // to read it.
            PropertyChanged?.Invoke(this, new NativeMethodIODescriptorPropertyChangedEventArgs(propertyName, requiresValidation));
        }

        #endregion 
    }

    /// <summary>
    /// Specialized event args to indicate whether a change to a property requires the native descriptor to be validated again.
    /// </summary>
    public class NativeMethodIODescriptorPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Backing field for <see cref="ChangeRequiresValidation"/>.
        /// </summary>
        private readonly bool _changeRequiresValidation;

        /// <summary>
        /// Indicates whether a change to this property requires the native descriptor to be validated again.
        /// </summary>
        public bool ChangeRequiresValidation => _changeRequiresValidation;

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeMethodIODescriptorPropertyChangedEventArgs"/> class.
        /// </summary>
        public NativeMethodIODescriptorPropertyChangedEventArgs(string propertyName, bool changeRequiresValidation) : base(propertyName)
        {
            _changeRequiresValidation = changeRequiresValidation;
        }
    }
}
