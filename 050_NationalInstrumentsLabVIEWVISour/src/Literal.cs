using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Parsing;
using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Literal which is an encapsulation of data.
    /// </summary>
    public class Literal : Node
    {
        #region Members

        // The data encapsulated by literal
        private object _data;
        // Type of the data. Shortcut for Data.GetType(), taking into
        // account polymorphic literals.
        private IDataType _dataType;
        // The interpretation
        private LiteralInterpretation _interpretation = LiteralInterpretation.Exact;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private ObservableCollection<string> _visibleArrayElements = new ObservableCollection<string>();

        #endregion


        /// <summary>
        /// Constructs a <see cref="Literal"/> instance.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO")]
        public Literal()
        {
            // The output terminal is always the first terminal; OutputTerminal relies on index 0.
            var node = new NodeTerminal(Direction.Output, BuiltinDataType.Void, "Out", string.Empty, new Rect(0, 0, 128, 32), new Point(1, .5));
            Terminals.Add(node);

            // Every literal starts as an empty string, so Data and DataType are never null after
            // construction.
            DoSetData(string.Empty, BuiltinDataType.String, false);
            Width = TunnelConstants.WidthOfTunnelBeyondBase * 2;
            Height = TunnelConstants.WidthOfTunnelBeyondBase;
        }

        /// <summary>
        /// Accesses the output NodeTerminal for this literal.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get { return (NodeTerminal)Terminals[0]; }
        }

        /// <summary>
        /// Returns the string that is shown as the constant.
        /// </summary>
        public string Text
        {
            get
            {
                // Text falls back to the type name only when no data is set.
                return Data != null ? Data.ToString() : DataType.ToString();
            }
        }

        /// <summary>
        /// Gets the undo tag used when changing the data type of a Literal.
        /// </summary>
        public static string DataTypeChangeTag
        {
            get { return "literal change data type"; }
        }

        /// <summary>
        /// Gets the undo tag used when switching this Literal to a terminal.
        /// </summary>
        public static string ChangeToTerminalTag
        {
            get { return "literal change to terminal"; }
        }

        /// <summary>
        /// Returns true if this type can be used to set the data, else false.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <returns>True of the literal can be set to this type, false otherwise.</returns>
        public static bool SupportsType(IDataType type)
        {
            IDataType innerType = type;
            if (type.IsArray)
            {
                innerType = type.GetElementType();
                // Only one-dimensional arrays of Boolean, string or numeric elements are
                // supported.
                if (type.GetArrayRank() > 1)
                {
                    return false; // multidim
                }
            }

            return innerType == BuiltinDataType.Boolean ||
                innerType == BuiltinDataType.String ||
                innerType.IsNumeric();
        }

        /// <summary>
        /// Returns the data represented in a human readable form, or if no data is represented, the type information.
        /// </summary>
        /// <returns>The data represented in a human readable form, or if no data is represented, the type information.</returns>
        public string ToEncodedText()
        {
            if (Data != null)
                return InlineWriter.ToEncodedText(Data);
            else if (DataType != null)
                return InlineWriter.ToEncodedType(DataType);
            else
                return string.Empty;
        }

        /// <summary>
        /// The user data set to the Literal, which can be the user data set to the
        /// DefaultLiteralGenerator, or from a palette.
        /// </summary>
        public object Data
        {
            get { return _data; }
            set
            {
                Debug.Assert(value != null);
                // The assert only catches null in debug builds; the throw keeps release builds
                // from storing null data.
                if (value == null)
                    throw new System.InvalidOperationException("Cannot set literal data to null.");
                DoSetData(value, value.GetDataType(), true);
            }
        }

        /// <summary>
        /// The type of the user data that is set to the Literal.
        /// </summary>
        public IDataType DataType
        {
            get { return _dataType; }
        }

        /// <summary>
        /// Parsing behavior of the literal from its string form
        /// </summary>
        public LiteralInterpretation Interpretation
        {
            get
            {
                return _interpretation;
            }
            set
            {
                LiteralInterpretation oldValue = _interpretation;
                _interpretation = value;
                // The backing field is set before enlisting, and undo writes the field straight
                // back without running this setter again.
                TransactionRecruiter.EnlistPropertyItem(this, "Interpretation", oldValue, _interpretation, (t, _) => _interpretation = t, TransactionHints.MergeWithNext);
            }
        }

        #region Node

        /// <summary>
        /// Gets/Sets whether or not this node supports being resized by users.
        /// </summary>
        public override bool Resizable
        {
            get { return DataType.IsArray && string.Equals(Facade, "ArrayConstantFacade"); }
        }

        private void DoSetData(object data, IDataType type, bool setMinimumSize)
        {
            if (type == null)
                throw new System.InvalidOperationException("Must provide type for literal data.");

            // Type, size and terminal type change only when the type changes; the data is always
            // replaced and enlisted.
            if (_dataType != type)
            {
                IDataType oldDataType = _dataType;
                _dataType = type;
                if (setMinimumSize)
                {
                    // A minimum size is set only for the default, Boolean and array facades: three
                    // tunnel lengths for arrays, one for Boolean and two for other types.
                    if (string.IsNullOrEmpty(Facade) || Facade == "BooleanConstantFacade" 
                        || Facade == "BooleanArrayConstantFacade" || Facade == "ArrayConstantFacade")
                        MinimumSize = new Size(type.IsArray ? 3 * TunnelConstants.LengthOfTunnelBeyondBase :
                                type.TypeCode == TypeCode.Boolean ? TunnelConstants.LengthOfTunnelBeyondBase : 2 * TunnelConstants.LengthOfTunnelBeyondBase,
                                TunnelConstants.WidthOfTunnelBeyondBase);
                }
                if (type.TypeCode == TypeCode.Boolean)
                {
                    Width = Height = TunnelConstants.LengthOfTunnelBeyondBase;
                }
                // Undo brings back the old type field without pushing it to the output terminal
                // again.
                TransactionRecruiter.EnlistPropertyItem(this, "DataType", oldDataType, _dataType = type, (d,_) => _dataType = d, TransactionHints.MergeWithNext);
                OutputTerminal.DataType = _dataType;
            }

            object oldData = _data;
            _data = data;
            TransactionRecruiter.EnlistPropertyItem(this, "Data", oldData, data, (d,_) => _data = d, TransactionHints.MergeWithNext);
        }

        /// <summary>
        /// Ensures that the specified element has the expected view.
        /// </summary>
        /// <remarks>
        /// Note that this method may throw exceptions if the model is temporarily in an invalid state.
        /// If this is a concern, use a try..catch block in a transaction context.
        /// </remarks>
        public override void EnsureView()
        {
            base.EnsureView();

            OutputTerminal.Left = 0;
            OutputTerminal.Top = 0;
            OutputTerminal.Width = this.Width;
            OutputTerminal.Height = this.Height;
        }

        /// <summary>
        /// Returns the data based on a given terminal.  Useful for an
        /// element that by default delivers something to a terminal.  For
        /// example, ConstSources deliver data to any terminal they
        /// are wired up to, but we do not have individual VI Elements for
        /// each possible value that could be delivered.  We return
        /// the specific Const value here.
        /// </summary>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            Debug.Assert(terminal == null || terminal == OutputTerminal);
            return _data;
        }

        /// <summary>
        /// Accepts a visitor to visit the code element.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var vivisitor = visitor as IVirtualInstrumentVisitor;
            if (vivisitor != null)
            {
                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.BeforeLocalVisit)
                {
                    base.AcceptVisitor(visitor);
                }

                vivisitor.VisitLiteral(this);

                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.AfterLocalVisit)
                {   
                    base.AcceptVisitor(visitor);
                }

            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion Node

        #region User data manipulation

        /// <summary>
        /// Sets the type of the literal.  The data for this type is automatically created using the default literal generator, and is the
        /// same data you would get if you dropped this literal on the BDPane.
        /// </summary>
        /// <param name="typeOfData">The type of data you want to set.  This literal now will contain data of the same type.</param>
        /// <remarks>
        /// Since this type setter will set the data to the default for that type, and because these two operations need to be atomic, we provide this function.
        /// Otherwise, we would need to set the dataType to its default value before setting the type, and provide notifications all along the way about
        /// the data change and then the type change.  The notion of a default value for a type is a hard one to pin down, and will clearly depend on table
        /// values and what SMEs say.  For now, I am assuming bools are defaulted to false, and everything else to their ZERO values.
        /// </remarks>
        public void SetDataFromType(IDataType typeOfData)
        {
            DoSetData(typeOfData.CreateDefaultValue(), typeOfData, true);
        }

        /// <summary>
        /// Some inline text was entered.  Verify it and set the data if its correct.
        /// </summary>
        /// <param name="inputText">The text entered by the user</param>
        /// <param name="cultureInfo">The current culture</param>
        public void SetDataFromText(string inputText, CultureInfo cultureInfo)
        {
            bool parsedValue;
            if (Interpretation == LiteralInterpretation.Exact)
            {
                parsedValue = SetDataFromTextCore(inputText, DataType, cultureInfo, true);
            }
            else // evaluated mode
            {
                // In evaluated mode the text is tried as Int32 first, then as Double; the
                // literal's current type is ignored.
                parsedValue = SetDataFromTextCore(inputText, BuiltinDataType.Int32, cultureInfo, true);
                if (!parsedValue)
                {
                    parsedValue = SetDataFromTextCore(inputText, BuiltinDataType.Double, cultureInfo, true);
                }
            }
        }
        /// <summary>
        /// Sets the data and type from the inline text stored on disk
        /// </summary>
        /// <param name="inputText">The text on disk</param>
        public void SetDataFromSerializedText(string inputText, IDataType type)
        {
            // Text on disk is always read with the invariant culture and the inline parser, so it
            // does not depend on the user's locale.
            SetDataFromTextCore(inputText, type, CultureInfo.InvariantCulture, false);
        }

        /// <summary>
        /// returns true if we could parse the value, false if 
        /// the value was invalid and we need put the text into an editing mode, and
        /// let the user fix it.
        /// </summary>
        private bool SetDataFromTextCore(string inputText, IDataType dataType, CultureInfo cultureInfo, bool useScalarParser)
        {
            if (inputText == null)
                throw new ArgumentException("SetDataFromTextCore can't take null.");

            // for strings, just set it as we have already decoded the quotes when we read the inline text
            // or the fontedit box
            if (dataType.TypeCode == TypeCode.String)
            {
                Data = inputText;
                return true;
            }

            // Allow for partial decimals for validation
            InlineConverterModes inlineConverterOptions = (dataType.GetInnerTypeIfExists().IsNumeric() ? InlineConverterModes.IdentifiersAsNumerics : InlineConverterModes.Default);
            inlineConverterOptions |= (Interpretation == LiteralInterpretation.Exact) ? InlineConverterModes.Parse : InlineConverterModes.Default;

            // Make sure we honor the data type
            object data = null;
            if (useScalarParser)
            {
                var converter = new ScalarConverter();
                data = converter.ConvertData(inputText, cultureInfo, dataType != null ? dataType.CompiledType : null, inlineConverterOptions);
            }
            else
            {
                data = inputText.ToData(dataType, inlineConverterOptions);
            }

            Debug.Assert(data == null || data.GetDataType() == dataType);
            // A parser result of some other type is a hard error rather than a silent change to
            // the literal's type.
            if (data != null && data.GetDataType() != dataType)
                throw new System.InvalidOperationException("Unexpected Data Type in Parsing Literal");

            if (data != null)
            {
                Data = data;
                return true;
            }

            // Text that fails to parse as a value may instead name the literal's own type; that
            // resets the data to the type's default value.
            try
            {
                IDataType definedType = MixedInlineConverter.ToDataType(inputText);
                if (definedType != null && definedType == dataType)
                {
                    SetDataFromType(definedType);
                    return true;
                }
            }
            catch (InvalidOperationException)
            { }

            // A false result leaves the data unchanged so the text can go back into editing.
            return false;
        }

        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ArrayLiteral", Justification = "TODO")]
        public bool SetArrayDataFromUserText(string inputText, int index)
        {
            if (inputText == null)
                throw new ArgumentException("SetArrayDataFromUserText can't take null.");

            Array arrayData = Data as Array;

            Debug.Assert(arrayData != null);
            if (arrayData != null)
            {
                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                else if (arrayData.Length <= index)
                {
                    // Writing past the end first grows the array to index + 1; the array is then
                    // fetched again because Data now holds a new array.
                    ExpandArrayToIncludeIndex(index);
                    arrayData = Data as Array;
                }

                arrayData = (Array)arrayData.Clone();
                bool success = false;
                if (DataType.GetElementType().TypeCode == TypeCode.String)
                {
                    arrayData.SetValue(inputText, index);
                    success = true;
                }
                else
                {
                    // Allow for partial decimals for validation
                    InlineConverterModes inlineConverterOptions = (DataType.GetElementType().IsNumeric() ? InlineConverterModes.IdentifiersAsNumerics : InlineConverterModes.Default);
                    // Arrays always parse numbers exactly and use the current culture, whatever
                    // the interpretation setting.
                    inlineConverterOptions |= InlineConverterModes.Parse; // Arrays don't have the evaluate mode.

                    var converter = new ScalarConverter();
                    object inputData = converter.ConvertData(inputText, CultureInfo.CurrentCulture, DataType.GetElementType().CompiledType,
                                                             inlineConverterOptions);
                    if (inputData != null)
                    {
                        arrayData.SetValue(inputData, index);
                        success = true;
                    }
                    else
                    {
                        return false; // can't set this value
                    }
                }

                // The value is written into a copy of the array; assigning Data records the
                // change and raises the change events.
                Data = arrayData;
                return success;

            }
            else
            {
                throw new InvalidCastException("ArrayLiteral without Array as Data?");
            }
        }
        public object GetArrayDataForCell(int index)
        {
            Array arrayData = Data as Array;
            if (arrayData != null)
            {
                // An index out of range gives null instead of an exception, so cells past the end
                // show as empty.
                if (index < 0 || index >= arrayData.Length)
                {
                    return null;
                }
                else
                {
                    return arrayData.GetValue(index);
                }
            }
            else
            {
                Debug.Assert(false); return null;
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ExpandArrayToIncludeIndex", Justification = "TODO")]
        public void ExpandArrayToIncludeIndex(int index)
        {
            if (Data is Array)
            {
                Array arrayData = Data as Array;
                if (arrayData.Length <= index)
                {
                    // The array grows to index + 1 elements, so a length-2 array expanded to index
                    // 4 ends with 5 elements.
                    Array newContents = Array.CreateInstance(arrayData.GetType().GetElementType(), index + 1);
                    Array.Copy(arrayData, newContents, arrayData.Length);
                    // New string slots would hold null, so they are filled with the default
                    // string.
                    CreateNewDefaultObjectsIfNecessary(newContents);
                    Data = newContents;
                }
            }
            else { throw new InvalidOperationException("ExpandArrayToIncludeIndex on non-array?"); }
        }

        public bool SetArrayValue(object newValue, int index)
        {
            Verifier.VerifyArgumentIsNotNull(newValue, "newValue");

            Array array = _data as Array;
            if (array == null)
            {
                return false;
            }
            object oldValue;
            try
            {
                oldValue = array.GetValue(index);
            }
            catch (IndexOutOfRangeException exception)
            {
                throw new ArgumentOutOfRangeException("index was out of range", exception);
            }

            // An equal value is not written, so no undo step is recorded.
            if (oldValue != null && oldValue.Equals(newValue))
            {
                return true;
            }
            try
            {
                array.SetValue(newValue, index);
                TransactionRecruiter.EnlistListItem(this, array, ListChangeTypes.Replace, oldValue, newValue, index, TransactionHints.MergeWithNext);
                // The same array goes in as old and new value so that a Data change is still
                // raised for an update made in place.
                TransactionRecruiter.EnlistPropertyItem(this, "Data", array, array, (x,y) => {}, TransactionHints.MergeWithNext);
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Keeps the output terminal sized to the bounds of this literal.
        /// </summary>
        /// <param name="oldBounds">Previous bounds</param>
        /// <param name="newBounds">New bounds</param>
        protected override void OnBoundsChanged(Rect oldBounds, Rect newBounds)
        {
            base.OnBoundsChanged(oldBounds, newBounds);
            // resize displaybar if needed.
            OutputTerminal.Width = newBounds.Width;
            OutputTerminal.Height = newBounds.Height;
            // This keeps the hotspot half a tunnel width from the top whatever the height: a
            // height of 2 widths puts it at 0.25.
            OutputTerminal.RelativeHotspotY = (TunnelConstants.WidthOfTunnelBeyondBase / 2) / newBounds.Height;
        }

        /// <summary>
        /// Forwards events for <see cref="Data"/> and <see cref="DataType"/> properties.
        /// </summary>
        /// <remarks>
        /// This is used to forward property change events for nested properties.
        /// In this case since it controls the same things as its child object.
        /// </remarks>
        public override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // DataType and Text are derived from the data, so a Data change notifies all three.
            if (propertyName == "Data")
            {
                // for changes to the label (display box) or type
                base.OnPropertyChanged("DataType");
                // For changes to the data (or terminal type)
                base.OnPropertyChanged("Text");
            }
        }

        /// <summary>
        /// Deletes an element from the array literal
        /// </summary>
        /// <param name="index">the position of the element to delete, starting at 0 for the first element</param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "multi", Justification = "TODO")]
        public void DeleteElement(int index)
        {
            if (!DataType.IsArray)
                throw new InvalidOperationException("Can only delete element if we are an array.");

            if (DataType.GetArrayRank() != 1)
                throw new InvalidOperationException("We don't support multi dim arrays yet.");

            Array arrayData = Data as Array;

            // Deleting from an empty array always fails this check, so the length below is always
            // at least 1.
            if (index < 0 || index >= arrayData.GetLength(0))
                throw new ArgumentOutOfRangeException("index", "Index must be >= 0 and < length of array.");

            int length = arrayData.GetLength(0);
            int newLength = Math.Max(0, length - 1);
            Array newValue = Array.CreateInstance(arrayData.GetType().GetElementType(),
                newLength);

            // copy the data up to the desired element
            Array.Copy(arrayData, 0, newValue, 0, index);
            // copy the rest of the data at the end
            Array.Copy(arrayData, index + 1, newValue, index, Math.Max(0, length - index - 1));
            Data = newValue;
        }

        /// <summary>
        /// Adds an element to the array literal
        /// </summary>
        /// <param name="index">the position of the element to add element to</param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "multi", Justification = "TODO")]
        public void AddElement(int index)
        {
            if (!DataType.IsArray)
                throw new InvalidOperationException("Can only delete element if we are an array.");

            if (DataType.GetArrayRank() != 1)
                throw new InvalidOperationException("We don't support multi dim arrays yet.");

            Array arrayData = Data as Array;

            // An index equal to the length appends at the end.
            if (index < 0 || index > arrayData.GetLength(0))
                throw new ArgumentOutOfRangeException("index", "Index must be >= 0 and <= length of array.");

            int length = arrayData.GetLength(0);
            int newLength = length + 1;
            Array newValue = Array.CreateInstance(arrayData.GetType().GetElementType(),
                newLength);

            // copy the data up to the insertion point
            Array.Copy(arrayData, 0, newValue, 0, index);
            // copy the rest of the data at the end
            Array.Copy(arrayData, index, newValue, index + 1, newLength - index - 1);
            CreateNewDefaultObjectsIfNecessary(newValue);

            Data = newValue;
        }

        private void CreateNewDefaultObjectsIfNecessary(Array array)
        {
            if (DataType.GetElementType().TypeCode == TypeCode.String)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    var item = array.GetValue(i);
                    if (item == null)
                    {
                        // default is an Empty string
                        array.SetValue(DataType.GetElementType().CreateDefaultValue(), i);
                    }
                }
            }
        }
    }

}
