using System;

using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.Design;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// C Expression stores information about expressions the user enters on the debugging panel
    /// </summary>
    public class CExpression : UserSetting
    {
        /// <summary>
        /// Shared by every instance in the process. Ids start at 1, so a zero in _id means no id
        /// has been drawn yet.
        /// </summary>
        private static int _nextId = 1;
        private int _id;
        private string _text;
        private object _value;
        private int _maxValueLength;
        /// <summary>
        /// Zero means the value is not edited as a string in memory. TryChangeExpressionValue then
        /// asks the debugger to change the expression instead of writing bytes at this address.
        /// </summary>
        private ulong _stringAddress;

        /// <inheritdoc/>
        public override System.Xml.Linq.XName XmlElementName
        {
            get { return System.Xml.Linq.XName.Get(ElementName, Modeling.CNodeNamespaceSchema.ParsableNamespaceName); }
        }

        private const string ElementName = "CExpression";

        /// <summary>
        /// Factory method to create <see cref="CExpression"/> from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Property Bag containing initialization parameters for the control</param>
        /// <returns><see cref="CExpression"/> reated from the XML.</returns>
        [XmlParserFactoryMethod(ElementName, Modeling.CNodeNamespaceSchema.ParsableNamespaceName)]
        public static CExpression CreateCExpression(IElementCreateInfo elementCreateInfo)
        {
            // The parameterless constructor skips the text check, so _text stays null until the
            // Text property is set.
            return new CExpression();
        }

        /// <summary>
        /// Creates a CExpression.
        /// </summary>
        /// <param name="text">The expression text.</param>
        /// <returns>The created CExpression.</returns>
        public static CExpression CreateCExpression(string text)
        {
            return new CExpression(text);
        }

        /// <summary>
        /// Opens the Debug pane and selects the expression.
        /// </summary>
        /// <param name="editSite">Document edit site on which to open the debugging panel.</param>
        /// <returns>True to indicate that the expression was selected.</returns>
        public bool Show(DocumentEditSite editSite)
        {
            if (editSite == null)
                return false;

            // The pane is shown asynchronously; the expression is selected once it is there.
            NationalInstruments.Core.AsyncHelpers.IgnoreAwait(ShowInDebuggingPaneAsync(editSite));
            return true;
        }

        private async System.Threading.Tasks.Task ShowInDebuggingPaneAsync(DocumentEditSite editSite)
        {
            IDebuggingPane debuggingPane = await editSite.GetDebuggingPaneAsync(true, true);
            debuggingPane?.FindViewModelForModelElement(this, new FindViewModelOptions { Show = true, SelectItem = true, ClearSelectionFirst = true }, null);
        }

        private string _type = String.Empty;
        /// <summary>
        /// Starts read-only, so the value cannot be edited until something clears this flag.
        /// </summary>
        private bool _isReadOnly = true;

        static readonly public PropertySymbol TextPropertySymbol = Element.ExposeStaticProperty<CExpression>(
            "Text",
            obj => obj.Text,
            (obj, value) => obj.Text = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty
        );

        private CExpression() { }
        private CExpression(string text) : base(null)
        {
            if (string.IsNullOrWhiteSpace(text))
                throw new ArgumentException("Invalid expression text");

            _text = text;
        }
        /// <summary>
        /// Gets or sets the text for the expression.
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                // Null, empty or whitespace-only text throws instead of being ignored. Type, by
                // contrast, turns such input into an empty string.
                if (string.IsNullOrWhiteSpace(value))
                    throw new ArgumentException("Invalid expression text");

                // Only real changes are enlisted, so assigning the same text adds no property
                // change to the transaction.
                if (_text != value)
                {
                    _text = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, "Text");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value for the expression.
        /// </summary>
        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Object.Equals handles null on either side and compares boxed values by value.
                // The new value is stored even when it is equal, so an equal but distinct object
                // replaces the old reference without a notification.
                bool changed = !Object.Equals(value, _value);
                _value = value;

                if (changed)
                    TransactionRecruiter.EnlistPropertyChanged(this, "Value");
            }
        }

        /// <summary>
        /// Gets or sets the type for the expression.
        /// </summary>
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                // Null and whitespace collapse to empty, so Type is never null. Switching between
                // those inputs raises no change.
                if (string.IsNullOrWhiteSpace(value))
                    value = string.Empty;

                if (_type == value)
                    return;

                _type = value;
                TransactionRecruiter.EnlistPropertyChanged(this, "Type");
            }
        }
        
        /// <summary>
        /// Gets or sets whether the expression is read-only. If this is set the user will not be able to edit its value.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }
            set
            {
                if (_isReadOnly == value)
                    return;

                _isReadOnly = value;
                TransactionRecruiter.EnlistPropertyChanged(this, "IsReadOnly");
            }
        }
        /// <summary>
        /// Gets or sets the maximum length that the value can be when it is changed.
        /// </summary>
        public int MaxValueLength
        {
            get
            {
                return _maxValueLength;
            }
            set
            {
                if (_maxValueLength == value)
                    return;

                _maxValueLength = value;
                TransactionRecruiter.EnlistPropertyChanged(this, "MaxValueLength");
            }
        }

        /// <summary>
        /// Gets or sets the address of a string. 
        /// </summary>
        public ulong StringAddress
        {
            get
            {
                return _stringAddress;
            }
            set
            {
                if (_stringAddress == value)
                    return;

                _stringAddress = value;
                TransactionRecruiter.EnlistPropertyChanged(this, "StringAddress");
            }
        }

        /// <summary>
        /// Gets the expression text with the expression id appended. This is primarily used in codegen for the C node.
        /// </summary>
        public string ExpressionIdPath
        {
            get
            {
                // Text "p->x" with Id 3 gives "p->x@3". The id keeps two expressions with the same
                // text apart for the debuggers.
                return Text + "@" + Id;
            }
        }

        /// <summary>
        /// Gets the expression id. This is primarily used in codegen for the C node.
        /// </summary>
        public int Id
        {
            get
            {
                // The id is drawn from the shared counter on first read. Ids therefore follow read
                // order rather than creation order. There is no setter, so an expression loaded
                // from XML gets a fresh id.
                if (_id == 0)
                    _id = _nextId++;
                return _id;
            }
        }
    }
}
