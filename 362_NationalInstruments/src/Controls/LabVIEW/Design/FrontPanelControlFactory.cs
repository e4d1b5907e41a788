/*
 * Maps a data type and a control-or-indicator flag to a front panel palette ID, then looks that ID
 * up in the front panel palette obtained through Host. For numeric types other than double, the
 * palette entry is rewritten into a type-specific numeric text box. CreateXamlElement runs the
 * palette element's merge script at the merge location. For array types, it then creates the
 * element control on the front panel, moves it into the new array control, and sets the array's
 * rank. Host must be imported before any of this runs, because the palette lookup, the merge
 * scripts and the active designer all go through it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.Controls;
using NationalInstruments.Composition;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Implements ICreateControls for front panel controls.
    /// </summary>
    [Export(typeof(ICreateControls))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FrontPanelControlFactory : ICreateControls
    {
        /// <summary>
        /// Palette unique IDs returned by GetFrontPanelControlFromType and used as keys into the
        /// front panel palette.
        /// </summary>
        private const string ArrayControl = "ArrayControl";
        private const string BoolControl = "BoolCtrl5";
        private const string StringControl = "StringCtrl";
        private const string NumericTextControl = "NumericTextControl";
        private const string BoolIndictor = "BoolCtrl";
        private const string StringIndicator = "StringInd";
        private const string NumericTextIndicator = "NumericTextIndicator";

        /// <summary>
        /// Create a new instance of NationalInstruments.Controls.LabVIEW.Design.FrontPanelControlFactory.
        /// </summary>
        public FrontPanelControlFactory()
        {
        }

        /// <summary>
        /// Gets or sets the host instance that contains the interfaces that FrontPanelControlFactory fulfills.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets the controls that can be created for the given terminal.
        /// </summary>
        public System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Designer.PaletteElementLeaf> GetControlsForTerminal(NationalInstruments.SourceModel.Modeling.Terminal terminal, bool indicator)
        {
            // Same result as GetControlsForType for the terminal's data type.
            return GetControlsForType(terminal.DataType, indicator);
        }

        /// <summary>
        /// Returns null when the palette has no leaf with this ID, because the `as` cast yields
        /// null. Example: an Int32 type with NumericTextControl gives a new leaf whose target has
        /// "DoubleNumericTextBox" replaced by "Int32NumericTextBox" and whose unique ID is
        /// "NumericTextControl" + "Int32".
        /// </summary>
        PaletteElementLeaf GetPaletteElementForType(string uniqueID, IDataType type)
        {
            var FrontPanelPalette = VIXamlDocumentEditControl.GetFrontPanelPalette(Host);
            var paletteElement = (FrontPanelPalette.GetPaletteElement(uniqueID) as PaletteElementLeaf);

            if (String.Equals(uniqueID, NumericTextControl, StringComparison.Ordinal) || String.Equals(uniqueID, NumericTextIndicator, StringComparison.Ordinal))
            {
                // Double types keep the palette's own element unchanged.
                if (type.TypeCode != BuiltinDataType.Double.TypeCode)
                {
                    var defaultPaletteEle = paletteElement;
                    string numericTypePiece;
                    // Byte maps to the UInt8 piece and SByte to the Int8 piece. Any other type
                    // code, such as Decimal, falls to the default, so the target text stays the
                    // same but a new leaf is still built.
                    switch (type.TypeCode)
                    {
                            case TypeCode.Single:
                                numericTypePiece = "SingleNumericTextBox";
                                break;
                            case TypeCode.Int16:
                                numericTypePiece = "Int16NumericTextBox";
                                break;
                            case TypeCode.Int32:
                                numericTypePiece = "Int32NumericTextBox";
                                break;
                            case TypeCode.Int64:
                                numericTypePiece = "Int64NumericTextBox";
                                break;
                            case TypeCode.UInt16:
                                numericTypePiece = "UInt16NumericTextBox";
                                break;
                            case TypeCode.UInt32:
                                numericTypePiece = "UInt32NumericTextBox";
                                break;
                            case TypeCode.UInt64:
                                numericTypePiece = "UInt64NumericTextBox";
                                break;
                            case TypeCode.Byte:
                                numericTypePiece = "UInt8NumericTextBox";
                                break;
                            case TypeCode.SByte:
                                numericTypePiece = "Int8NumericTextBox";
                                break;
                            default:
                                numericTypePiece = "DoubleNumericTextBox";
                                break;
                    }

                    // String.Replace swaps every occurrence. A target without the text comes back
                    // unchanged.
                    var newPaletteElement = defaultPaletteEle.Target.Replace("DoubleNumericTextBox", numericTypePiece);

                    // Suffixing the unique ID with the type code name gives each numeric variant
                    // its own ID.
                    paletteElement = new PaletteElementLeaf(defaultPaletteEle.Display, defaultPaletteEle.ImagePath.ToString(), defaultPaletteEle.ToolTip, newPaletteElement, defaultPaletteEle.UniqueId + type.TypeCode.ToString(), defaultPaletteEle.Weight);
                }
            }
            
            return paletteElement;
        }

        /// <summary>
        /// Gets the controls that can be created for the given data type.
        /// </summary>
        public IEnumerable<PaletteElementLeaf> GetControlsForType(IDataType type, bool indicator)
        {
            // Holds at most one element.
            var creatableControls = new List<PaletteElementLeaf>();

            var frontPanelObject = GetFrontPanelControlFromType(type, indicator);
            // An empty ID means the type has no matching control, so an empty list is returned.
            if (!String.IsNullOrEmpty(frontPanelObject))
            {
                var paletteElement = GetPaletteElementForType(frontPanelObject, type);
                if (paletteElement == null)
                {
                    throw new InvalidOperationException("Could not get palette element for given uniqueID and type: " + frontPanelObject + " " + type.ToString());
                }
                creatableControls.Add(paletteElement);
            }
            return creatableControls;
        }

        /// <summary>
        /// Creates the XamlElement for the given palette element and data type.
        /// </summary>
        public XamlElement CreateXamlElement(PaletteElementLeaf element, IDataType type, bool indicator, Element mergeLocation)
        {
            // A null for any of the three arguments throws ArgumentException.
            if (element == null || type == null || mergeLocation == null)
            {
                throw new ArgumentException("Argument must be non-null.");
            }

            var script = MergeScript.FromString(element.Target, Host);
            var resolver = new MergeScriptResolver(script, Host);
            // The merge runs inside one User transaction. The commit happens before
            // initialization, so array setup is recorded in its own AdHoc transactions.
            var transaction = mergeLocation.TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.User);
            var result = resolver.Merge(mergeLocation);
            transaction.Commit();

            // Only the first XamlElement added by the merge is initialized and returned. The
            // result is null if the merge added none.
            var newXamlElement = result.ElementsAdded.OfType<XamlElement>().FirstOrDefault();
            if (newXamlElement != null)
            {
                InitializeCreatedXamlElement(newXamlElement, type, indicator);
            }

            return newXamlElement;
        }

        /// <summary>
        /// Scalar types need no work. Arrays are filled recursively. Example: an array of arrays of
        /// Boolean gets an inner ArrayControl, which in turn gets a BoolCtrl5 (or BoolCtrl for an
        /// indicator) element before being moved into the outer array.
        /// </summary>
        private void InitializeCreatedXamlElement(XamlElement proxy, IDataType type, bool indicator)
        {
            if (type.IsArray)
            {
                IActiveTransaction transaction = null;
                var newXamlElement = proxy;
                var elementType = GetFrontPanelControlFromType(type.GetElementType(), indicator);
                // When the element type has no control, no child is created, but the rank is still
                // set below.
                if (!String.IsNullOrEmpty(elementType))
                {
                    //Create the new XamlElement using the element type.
                    transaction = proxy.TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.AdHoc);
                    var sourceType = type.GetElementType();
                    // The element control is first merged onto the enclosing front panel, then
                    // reparented into the array further down.
                    var frontPanel = proxy.GetFirstAncestorOfType<FrontPanel>();
                    var frontPanelObject = CreateFrontPanelControlFromID(elementType, sourceType, frontPanel);
                    transaction.Commit();

                    //Recurse and initialize children of created frontPanelObject.
                    InitializeCreatedXamlElement(frontPanelObject, type.GetElementType(), indicator);

                    //Move the new XamlElement into the array.
                    transaction = proxy.TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.AdHoc);
                    // Reparenting goes through the active designer's movement helper.
                    DesignerEditControl activeEditor = DesignerEditControl.GetActiveDesigner(Host);
                    MovementHelper helper = new MovementHelper(activeEditor);
                    ReparentingInformation childInfo = new ReparentingInformation(frontPanelObject, helper);
                    (newXamlElement as IDesignerParent).AddChildren(new[] { childInfo });
                    (newXamlElement as IDesignerParent).FinishPlacement(new[] { childInfo });
                    transaction.Commit();
                }

                //We need this to set the rank of the array because the default places the dimension in slot 1.
                transaction = proxy.TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.AdHoc);
                // Sets "ArrayRank" from the data type's rank after any child has been placed.
                newXamlElement.SetValueProperty(new PropertyIdentifier("ArrayRank"), type.GetArrayRank());
                transaction.Commit();
            }
        }

        /// <summary>
        /// Opens no transaction of its own, so the caller must have one active. Throws when the ID
        /// yields no merge target or when the merge adds no XamlElement.
        /// </summary>
        private XamlElement CreateFrontPanelControlFromID(string uniqueID, IDataType type, Element mergeLocation)
        {
            var element = GetPaletteElementForType(uniqueID, type);

            // A missing palette element is treated the same as an empty target.
            var target = (element != null) ? element.Target : string.Empty;
            if (string.IsNullOrEmpty(target))
            {
                throw new InvalidOperationException("Failed to load front panel object from uniqueID and type: " + uniqueID + " " + type.ToString());
            }

            var script = MergeScript.FromString(target, Host);
            var resolver = new MergeScriptResolver(script, Host);
            MergeResult result = resolver.Merge(mergeLocation);

            var xamlElement = result.ElementsAdded.OfType<XamlElement>().FirstOrDefault();
            if (xamlElement == null)
            {
                throw new InvalidOperationException("Failure merging item:" + uniqueID);
            }
            return xamlElement;
        }

        /// <summary>
        /// Returns a palette ID or an empty string for unsupported types. Only Boolean, String,
        /// numeric types and arrays of these (recursively) map to a control. The indicator flag
        /// picks between the control IDs and the indicator IDs.
        /// </summary>
        private string GetFrontPanelControlFromType(IDataType sourceType, bool indicator)
        {
            string controlType = string.Empty;
            // An array qualifies only if its element type maps. An array of an unsupported type
            // therefore returns the empty string.
            if (sourceType.IsArray && !String.IsNullOrEmpty(GetFrontPanelControlFromType(sourceType.GetElementType(), indicator)))
            {
                controlType = ArrayControl;
            }
            else if(!indicator)
            {
                // Boolean and String are matched with == against the built-in type instances.
                if (sourceType == BuiltinDataType.Boolean) 
                {
                    controlType = BoolControl;
                }
                else if (sourceType == BuiltinDataType.String)
                {
                    controlType = StringControl;
                }
                else if(NumericDataTypeHelper.IsNumeric(sourceType))
                {
                    controlType = NumericTextControl;
                }
            }
            else if (sourceType == BuiltinDataType.Boolean)
			{
				controlType = BoolIndictor;
			}
			else if (sourceType == BuiltinDataType.String)
			{
				controlType = StringIndicator;
			}
			else if(NumericDataTypeHelper.IsNumeric(sourceType))
			{
				controlType = NumericTextIndicator;
			}

            return controlType;
        }
    }
}
