using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Media;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// ViewModel of the model CExpression
    /// </summary>
    public class CExpressionViewModel : ElementViewModel
    {
        /// <summary>
        /// Constructor with expression.
        /// </summary>
        /// <param name="expression">CExpression.</param>
        public CExpressionViewModel(UserSetting expression) : base(expression)
        {
        }

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public CExpressionViewModel()
        {
        }

        /// <summary>
        /// Gets or sets the CExpression value.
        /// </summary>
        internal CExpression CExpression
        {
            // A null Element gives null. Any other element that is not a CExpression makes the
            // cast throw.
            get { return (CExpression)Element; }
            set { Element = value; }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string Text
        {
            get
            {
                if (CExpression != null)
                {
                    return CExpression.Text;
                }
                return string.Empty;
            }

            // With an expression present the text goes to the expression manager and the pending
            // flag clears. Otherwise the text is held in PendingChanges with HasPendingChanges
            // set.
            set
            {
                if (!CExpression.IsDetachedOrDetaching())
                {
                    if (CExpression != null)
                    {
                        TryChangeExpressionText(value);

                        HasPendingChanges = false;
                    }
                    else
                    {
                        PendingChanges = value;

                        HasPendingChanges = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets pending changes to CExpression.
        /// </summary>
        public string PendingChanges { get; private set; }

        /// <summary>
        /// Gets whether there are any pending changes to CExpression.
        /// </summary>
        public bool HasPendingChanges { get; private set; }

        /// <summary>
        /// Gets or sets the settable text value.
        /// </summary>
        public string EditableTextValue
        {
            get
            {
                // Going through a "{0}" format turns a null Value into an empty string instead of
                // null.
                return string.Format(CultureInfo.CurrentCulture, LocalizationHelpers.NotLocalized("{0}"), CExpression == null ? string.Empty : CExpression.Value);
            }

            set
            {
                TryChangeExpressionValue(value);
            }
        }

        /// <summary>
        /// Gets the text value.
        /// </summary>
        public string TextValue
        {
            get
            {
                if (CExpression == null)
                {
                    return string.Empty;
                }

                // A zero StringAddress shows only the value. Otherwise the address comes first as
                // 16 uppercase hex digits, then the quoted value. For example address 0x1A and
                // value abc give 0x000000000000001A "abc".
                if (CExpression.StringAddress == 0)
                {
                    return string.Format(CultureInfo.CurrentCulture, LocalizationHelpers.NotLocalized("{0}"), CExpression.Value);
                }
                else
                {
                    return string.Format(CultureInfo.CurrentCulture, LocalizationHelpers.NotLocalized("0x{1:X16} \"{0}\""), CExpression.Value, CExpression.StringAddress);
                }
            }
        }

        /// <summary>
        /// Gets the text of the CExpression type.
        /// </summary>
        public string TextDataType
        {
            get
            {
                if (CExpression != null)
                {
                    return CExpression.Type;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the type icon.
        /// </summary>
        public ImageSource TypeIcon
        {
            get 
            {
                // Qualifiers and the array suffix are stripped so the element type can be mapped,
                // and the array flag then wraps it as an array type.
                bool isArray;
                ValriTor type = DebuggerTypes.ToType(PrepareTypeString(TextDataType, out isArray));

                // Incorrect is not wrapped, so an unmapped type keeps its own icon.
                if (isArray && type != SolvaNia.Incorrect)
                {
                    type = type.MakeArray();
                }

                return StockDiagramUIResources.GetSmallWideImage(type);
            }
        }

        /// <summary>
        /// Gets whether the value is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return CExpression == null || CExpression.IsReadOnly; }
        }

        /// <summary>
        /// Gets the maximum length of value text.
        /// </summary>
        public int MaxValueLength
        {
            get { return CExpression == null ? 0 : CExpression.MaxValueLength; }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public override string Name
        {
            get { return CNodeStrings.CNodeDisplayName; }
        }

        /// <summary>
        /// This method is called when a model property has changed. The ViewModel in turn updates itself.
        /// </summary>
        /// <param name="modelElement">The element that was updated.</param>
        /// <param name="propertyName">The property that was updated.</param>
        /// <param name="transactionItem">The model transaction item.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Only changes of the wrapped expression are forwarded. Value and StringAddress both
            // feed TextValue, and Type drives both the type text and the icon.
            if (ReferenceEquals(modelElement, this.CExpression))
            {
                switch (propertyName)
                {
                    case "Value":
                    case "StringAddress":
                        NotifyPropertyChanged("TextValue");
                        break;
                    case "Type":
                        NotifyPropertyChanged("TextDataType");
                        NotifyPropertyChanged("TypeIcon");
                        break;
                    case "IsReadOnly":
                        NotifyPropertyChanged("IsReadOnly");
                        break;
                    case "MaxValueLength":
                        NotifyPropertyChanged("MaxValueLength");
                        break;
                }
            }
        }

        /// <summary>
        /// Try to change expression value.
        /// </summary>
        /// <param name="value">Value to try.</param>
        private void TryChangeExpressionValue(string value)
        {
            // Model changes must run on the host's thread. Calls from other threads are queued
            // there and return at once, so the change is applied asynchronously.
            if (!Host.CheckAccess())
            {
                Host.BeginInvoke(() => { TryChangeExpressionValue(value); }, "TryChangeExpressionValue");
                return;
            }

            CExpressionManager expressionManager = GetExpressionManager();
            if (expressionManager != null)
            {
                expressionManager.TryChangeExpressionValue(CExpression, value);
            }
        }

        /// <summary>
        /// Try to change expression textual representation of the value.
        /// </summary>
        /// <param name="text">The new expression textual representation</param>
        private void TryChangeExpressionText(string text)
        {
            if (!Host.CheckAccess())
            {
                Host.BeginInvoke(() => { TryChangeExpressionText(text); }, "TryChangeExpressionText");
                return;
            }

            GetExpressionManager()?.TryChangeExpressionText(CExpression, text);
        }
        
        /// <summary>
        /// Gets the C expression manager.
        /// </summary>
        /// <returns>The C expression manager related to the project.</returns>
        private CExpressionManager GetExpressionManager()
        {
            // The manager is looked up on every call from the active project. After an assertion,
            // null is returned when there is no active project, no transaction manager or no
            // manager.
            IDocumentManager documentManager = Host.GetSharedExportedValue<IDocumentManager>();

            if (documentManager.ActiveProject == null || documentManager.ActiveProject.TransactionManager == null)
            {
                Log.Assert(1918436235, false, "Error: need active project with transaction manager to get expression manager.");
                return null;
            }
            else
            {
                CExpressionManager expressionManager = CExpressionManager.GetExpressionManager(documentManager.ActiveProject);

                if (expressionManager == null)
                {
                    Log.Assert(3984024159, false, "Error: need CExpressionManager to get expression manager.");
                    return null;
                }

                return expressionManager;
            }
        }

        /// <summary>
        /// Reduces a C type string to what DebuggerTypes.ToType takes: trimmed, with no const
        /// qualifiers and no array descriptor, which is reported through array instead. Null or
        /// whitespace gives an empty string with array false. For example "const int [4]" gives
        /// "int" with array true.
        /// </summary>
        private static string PrepareTypeString(string type, out bool array)
        {
            array = false;

            if (string.IsNullOrWhiteSpace(type))
            {
                return string.Empty;
            }

            type = type.Trim();

            // strip out any "const" qualifiers
            const string cTag = "const ";
            // Only "const" followed by a space matches, so a "const" that ends the string is kept.
            // Each removal re-trims and scans again from the start.
            int pos = type.IndexOf(cTag, StringComparison.Ordinal);
            while (pos >= 0)
            {
                type = type.Remove(pos, cTag.Length).Trim();
                pos = type.IndexOf(cTag, StringComparison.Ordinal);
            }

            // remove array descriptor
            int startArrayPos = type.IndexOf('[');
            if (startArrayPos >= 0)
            {
                // Everything from the first '[' to the last ']' is removed, so "int[2][3]" becomes
                // "int" with a single array flag. An unmatched or reversed bracket leaves the
                // string as it is and array false.
                int endArrayPos = type.LastIndexOf(']');
                if (endArrayPos > startArrayPos)
                {
                    array = true;
                    type = type.Remove(startArrayPos, (endArrayPos - startArrayPos + 1)).Trim();
                }
            }

            return type;
        }
    }
}
