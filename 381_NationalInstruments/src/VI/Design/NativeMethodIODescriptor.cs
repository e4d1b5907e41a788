/*
 * Describes one native call parameter or return value as separately editable fields and converts
 * between that form and a ValriTor. The private constructor peels a ValriTor from the outside in:
 * call-library attributes first, then an array data pointer, pointer or array wrapper, leaving the
 * innermost type as DataType. ToValriTor rebuilds in the reverse order, so the attributes end up
 * outermost. Every stored property setter goes through SetField, which raises PropertyChanged for
 * the property and then for each calculated property whose CalculatedPropertyAttribute lists it.
 * The events use NativeMethodIODescriptorPropertyChangedEventArgs to report whether
 * ValidateIfChanged is present.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.VI.Designer.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Editable description of one native call parameter or the return value. It is built from an
    /// ValriTor and turned back into one by ToValriTor.
    /// </summary>
    public sealed class NativeMethodIODescriptor : INotifyPropertyChanged
    {
        /// <summary>
        /// All seven stored properties carry ValidateIfChanged, so their change events report
        /// ChangeRequiresValidation as true. The calculated properties lack it, so their events
        /// report false.
        /// </summary>
        [ValidateIfChanged]
        public bool IsParameter
        {
            get
            {
                return this._isParameter;
            }
            set
            {
                this.SetField<bool>(ref this._isParameter, value);
            }
        }

        [ValidateIfChanged]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this.SetField<string>(ref this._name, value);
            }
        }

        [ValidateIfChanged]
        public NativeParameterDataType DataType
        {
            get
            {
                return this._dataType;
            }
            set
            {
                this.SetField<NativeParameterDataType>(ref this._dataType, value);
            }
        }

        [ValidateIfChanged]
        public bool Const
        {
            get
            {
                return this._const;
            }
            set
            {
                this.SetField<bool>(ref this._const, value);
            }
        }

        [ValidateIfChanged]
        public NativeParameterPointerType PointerType
        {
            get
            {
                return this._pointerType;
            }
            set
            {
                this.SetField<NativeParameterPointerType>(ref this._pointerType, value);
            }
        }

        /// <summary>
        /// NumberOfDimensions shapes the result only through HasCustomizedNumberOfDimensions. A
        /// value of 0 there leaves the data type unwrapped.
        /// </summary>
        [ValidateIfChanged]
        public uint NumberOfDimensions
        {
            get
            {
                return this._numOfDimensions;
            }
            set
            {
                this.SetField<uint>(ref this._numOfDimensions, value);
            }
        }

        /// <summary>
        /// ArrayMinimumSize is written into the attributes only when HasArrayMinimumSize holds, and
        /// is otherwise replaced by an empty string.
        /// </summary>
        [ValidateIfChanged]
        public string ArrayMinimumSize
        {
            get
            {
                return this._arrayMinimumSize;
            }
            set
            {
                this.SetField<string>(ref this._arrayMinimumSize, value);
            }
        }

        /// <summary>
        /// Only when this holds does NumberOfDimensions shape the array built in ToValriTor.
        /// </summary>
        [CalculatedProperty(new string[]
        {
            "DataType",
            "PointerType"
        })]
        public bool HasCustomizedNumberOfDimensions
        {
            get
            {
                return this.DataType.CanBeArray() && this.PointerType.IsArray();
            }
        }

        [CalculatedProperty(new string[]
        {
            "DataType",
            "PointerType",
            "NumberOfDimensions"
        })]
        public bool HasArrayMinimumSize
        {
            get
            {
                // A CString qualifies whatever its pointer type. Otherwise only a one-dimensional
                // array data pointer qualifies, so a 2-D array data pointer gives false and
                // ToValriTor passes an empty size.
                return NativeParameterDataType.CString == this.DataType || (this.DataType.CanBeArray() && this.PointerType == NativeParameterPointerType.ArrayDataPointer && 1u == this.NumberOfDimensions);
            }
        }

        [CalculatedProperty(new string[]
        {
            "IsParameter",
            "DataType",
            "PointerType"
        })]
        public bool CanBeUsedAsMinimumSize
        {
            get
            {
                // The return descriptor never qualifies, because IsParameter is false for it.
                return this.IsParameter && this.DataType.IsNumeric() && !this.PointerType.IsArray();
            }
        }

        /// <summary>
        /// Bool and enum fields stay at their zero values, and NumberOfDimensions is 0 here, unlike
        /// the private constructor, which starts it at 1. ArrayMinimumSize is set to empty so that
        /// it is never null.
        /// </summary>
        public NativeMethodIODescriptor()
        {
            this._arrayMinimumSize = string.Empty;
        }

        private NativeMethodIODescriptor(string name, ValriTor dataType, bool isParameter)
        {
            this._isParameter = isParameter;
            // A return descriptor always gets the fixed pseudo-name, and the passed name is
            // ignored.
            this._name = (isParameter ? name : NativeMethodIODescriptor.ReturnPseudoParameterName);
            // The attributed layer is removed first, so Const and the minimum size are read from
            // it before the inner type is inspected.
            if (dataType.IsCallLibraryAttributedLayerCreated())
            {
                this._const = dataType.IsConstant();
                string arrayMinimumSize;
                this._arrayMinimumSize = (dataType.IsMinimumSizeType(out arrayMinimumSize) ? arrayMinimumSize : string.Empty);
                dataType = dataType.GetAttributedType();
            }
            else
            {
                this._const = false;
                this._arrayMinimumSize = string.Empty;
            }
            // Types that are not arrays keep 1 as their dimension count.
            this._numOfDimensions = 1U;
            if (dataType.IsArrayDataPointer())
            {
                this._pointerType = NativeParameterPointerType.ArrayDataPointer;
                ValriTor arrayTypeFromArrayDataPointer = dataType.GetArrayTypeFromArrayDataPointer();
                // An adapt-to-type array is kept whole, with dimensions left at 1, which matches
                // the adapt-to-type branch in ToValriTor.
                if (!arrayTypeFromArrayDataPointer.IsAdaptToType())
                {
                    this._numOfDimensions = (uint)arrayTypeFromArrayDataPointer.GetRank();
                    dataType = arrayTypeFromArrayDataPointer.GetElementType();
                }
                else
                {
                    dataType = arrayTypeFromArrayDataPointer;
                }
            }
            else if (dataType.IsPointer())
            {
                // For example, a pointer to a 2-D array of element E gives PointerToArrayHandle
                // with 2 dimensions, and DataType is derived from E.
                if (dataType.GetDereferenceType().IsArray())
                {
                    this._pointerType = NativeParameterPointerType.PointerToArrayHandle;
                    this._numOfDimensions = (uint)dataType.GetDereferenceType().GetRank();
                    dataType = dataType.GetDereferenceType().GetElementType();
                }
                else
                {
                    this._pointerType = NativeParameterPointerType.PointerTo;
                    dataType = dataType.GetDereferenceType();
                }
            }
            else if (dataType.IsArray())
            {
                this._pointerType = NativeParameterPointerType.ArrayHandle;
                this._numOfDimensions = (uint)dataType.GetRank();
                dataType = dataType.GetElementType();
            }
            else
            {
                this._pointerType = NativeParameterPointerType.Default;
            }
            // Only the innermost remaining type is converted, after every wrapper has been
            // removed.
            this._dataType = dataType.ToNativeParameterDataType();
        }

        public static NativeMethodIODescriptor CreateReturnDescriptor(ValriTor dataType)
        {
            return new NativeMethodIODescriptor(null, dataType, false);
        }

        public static NativeMethodIODescriptor CreateParameterDescriptor(string name, ValriTor dataType)
        {
            return new NativeMethodIODescriptor(name, dataType, true);
        }

        public ValriTor ToValriTor()
        {
            ValriTor valritor = this.DataType.ToValriTor();
            // The three branches are exclusive. Pointer and adapt-to-type wrapping apply only when
            // the dimension count is not customized.
            if (this.HasCustomizedNumberOfDimensions)
            {
                if (this.NumberOfDimensions != 0U)
                {
                    // The waveform check is made before MakeArray, while valritor is still the
                    // element type. Waveform arrays then get no handle pointer or data pointer
                    // wrapper.
                    bool flag = valritor.IsAnalogWaveform() || valritor.IsDigitalWaveform();
                    valritor = valritor.MakeArray((int)this.NumberOfDimensions);
                    if (!flag)
                    {
                        // ArrayHandle matches neither case, so it stays a plain array.
                        if (this.PointerType == NativeParameterPointerType.PointerToArrayHandle)
                        {
                            valritor = valritor.MakeArrayHandlePointer();
                        }
                        else if (this.PointerType == NativeParameterPointerType.ArrayDataPointer)
                        {
                            valritor = valritor.MakeArrayDataPointer();
                        }
                    }
                }
            }
            else if (this.PointerType.IsPointer() && this.DataType.CanBePointer())
            {
                // When the data type cannot be a pointer, control falls to the adapt-to-type check
                // and then to the plain type.
                valritor = valritor.MakePointer();
            }
            else if (this.DataType == NativeParameterDataType.AdaptToType && this.PointerType == NativeParameterPointerType.ArrayDataPointer)
            {
                valritor = valritor.MakeArrayDataPointer();
            }
            // Attributes are applied last so that they wrap everything, mirroring the constructor,
            // which removes them first.
            valritor = valritor.CreateCallLibraryAttributedType(this.Const, this.HasArrayMinimumSize ? this.ArrayMinimumSize : string.Empty);
            return valritor;
        }

        /// <summary>
        /// Assigning an equal value changes nothing and raises no event. CallerMemberName supplies
        /// the calling property's name. For example, setting PointerType raises PointerType and
        /// then HasCustomizedNumberOfDimensions, HasArrayMinimumSize and CanBeUsedAsMinimumSize in
        /// the order reflection returns them. Setting NumberOfDimensions raises only
        /// HasArrayMinimumSize.
        /// </summary>
        void SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                if (propertyName != null)
                {
                    PropertyInfo property = base.GetType().GetProperty(propertyName);
                    this.OnPropertyChanged(propertyName, Attribute.IsDefined(property, typeof(ValidateIfChangedAttribute)));
                    using (IEnumerator<PropertyInfo> enumerator = (from prop in base.GetType().GetProperties()
                                                                   where Attribute.IsDefined(prop, typeof(CalculatedPropertyAttribute))
                                                                   select prop).GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            PropertyInfo propertyInfo = enumerator.Current;
                            CalculatedPropertyAttribute calculatedPropertyAttribute = propertyInfo.GetCustomAttributes<CalculatedPropertyAttribute>().FirstOrDefault<CalculatedPropertyAttribute>();
                            if (calculatedPropertyAttribute != null && calculatedPropertyAttribute.Dependencies.Contains(propertyName))
                            {
                                this.OnPropertyChanged(propertyInfo.Name, Attribute.IsDefined(propertyInfo, typeof(ValidateIfChangedAttribute)));
                            }
                        }
                    }
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName, bool requiresValidation)
        {
            // The delegate is copied to a local, so the null check and the invocation use the same
            // reference. With no subscribers, nothing is raised.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged == null)
            {
                return;
            }
            propertyChanged(this, new NativeMethodIODescriptorPropertyChangedEventArgs(propertyName, requiresValidation));
        }

        /// <summary>
        /// The fixed, unlocalized name used for every return descriptor.
        /// </summary>
        static readonly string ReturnPseudoParameterName = "return".NotLocalized();

        /// <summary>
        /// Localized display text from resources; the descriptor itself stores an empty string, not
        /// this text, when no size is given.
        /// </summary>
        public static readonly string DefaultArrayMinimumSize = VIMethodCallViewModelStrings.NativeMethodIODescriptor_MinimumArraySizeNotSpecified;

        private bool _isParameter;
        private string _name;
        private NativeParameterDataType _dataType;
        private bool _const;
        private NativeParameterPointerType _pointerType;
        private uint _numOfDimensions;
        private string _arrayMinimumSize;
    }
}
