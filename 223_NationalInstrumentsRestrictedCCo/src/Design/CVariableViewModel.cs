/*
 * Connects a CVariable to the editor's data type picker, its configuration pane and its context
 * help. SelectedDataType and SelectedDataOption are computed from the variable's DataType and
 * IsTypeFixed. SetDataType writes both of those properties back inside one transaction.
 * ModelPropertyChanged re-announces the two computed properties when IsTypeFixed changes, so the
 * picker can refresh. RegisteredOptions must be assigned before SelectedDataOption is read.
 * CreateContextHelpServices installs two nested services that read the view model's Variable and
 * choose a help id, a C-style display name and a static image path from the variable's direction
 * and type.
 */
namespace NationalInstruments.Restricted.CCode.Design
{
   using NationalInstruments.CommonModel;
   using NationalInstruments.ContextualHelp;
   using NationalInstruments.Core;
   using NationalInstruments.DataTypes;
   using NationalInstruments.Design;
   using NationalInstruments.MocCommon.Design;
   using NationalInstruments.Restricted.CCode.Modeling;
   using NationalInstruments.SourceModel;
   using NationalInstruments.TextCode.Design;
   using NationalInstruments.TextCode.SourceModel;
   using System;
   using System.Collections.Generic;
   using System.Linq;

   /// <summary>
   /// ViewModel for the Variable model element
   /// </summary>
   public class CVariableViewModel : VariableViewModel, IDataTypeGalleryEditor
   {
      /// <summary>
      /// Constructor for the ViewModel
      /// </summary>
      /// <param name="variable">Model element</param>
      public CVariableViewModel(CVariable variable)
         : base(variable)
      {
      }

      /// <summary>
      /// Returns the first CVariable element associated with this view model
      /// </summary>
      public CVariable CVariable
      {
         // Yields null when Element is not a CVariable; the members below use this property
         // without checking for null.
         get { return this.Element as CVariable; }
      }

      /// <summary>
      /// Returns the enumerable of CVariables associated with this view model
      /// </summary>
      public IEnumerable<CVariable> CVariables
      {
         get
         {
            // Filters Elements, so a view model holding several elements yields only those that
            // are CVariables.
            return this.Elements.OfType<CVariable>();
         }
      }

      /// <summary>
      /// Gets the selected data type.
      /// </summary>
      /// <value>The selected data type.</value>
      public ValriTor SelectedDataType
      {
         get
         {
            // For a collection the picker works on the element type, so an array of Int32 reports
            // Int32. SetDataType re-wraps a chosen type as an array when the variable is a
            // collection.
            if (!this.CVariable.DataType.IsCollection())
            {
               return this.CVariable.DataType;
            }
            return this.CVariable.DataType.GetElementType();
         }
      }
      #region Data type picker

      /// <summary>
      /// Determines if the provided data type is compatible with this node
      /// </summary>
      /// <param name="dataTypeOption">The requested data option.</param>
      /// <returns>Type of the property compatibility.</returns>
      public PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption)
      {
         bool isAuto = dataTypeOption is AutoDataTypeOption;
         // An Auto option is Compatible only for a variable that is not an input. For an input
         // variable it falls through to the checks below.
         if (isAuto && !this.IsInputVariable)
         {
            return PropertyTypeCompatibility.Compatible;
         }

         // An option carrying a complex data type is also Compatible. Every other case returns Ok.
         if (dataTypeOption is ValriTorDataTypeOption && dataTypeOption.DataType.IsComplex())
         {
            return PropertyTypeCompatibility.Compatible;
         }
         return PropertyTypeCompatibility.Ok;
      }

      /// <summary>
      /// Gets the registered options found via the DataTypeOption MEF export.
      /// </summary>
      /// <value>The options.</value>
      public IEnumerable<DataTypeOption> RegisteredOptions
      {
         // Set from outside this class. SelectedDataOption enumerates it, so it has to be assigned
         // before that property is read.
         get;
         set;
      }

      /// <summary>
      /// Gets the selected data option based on the type.
      /// </summary>
      /// <value>The selected data option.</value>
      /// <exception cref="System.ArgumentNullException">Thrown when a null reference is passed to a method that does not accept it as a valid argument.</exception>
      public DataTypeOption SelectedDataOption
      {
         get
         {
            // The Auto option is found first so it can be returned for an unfixed type and
            // excluded from the search for a fixed one. It is null if no Auto option is
            // registered.
            var autoOption = this.RegisteredOptions.OfType<AutoDataTypeOption>().FirstOrDefault();
            // A type that is not fixed is shown as Auto, whatever DataType currently holds.
            if (!this.CVariable.IsTypeFixed)
            {
               return autoOption;
            }

            ValriTor selectedDataType = this.SelectedDataType;
            // Returns the first non-Auto option that accepts the element-level type. For example,
            // a fixed array of Int32 matches the option that accepts Int32. The result is null
            // when no option matches.
            return this.RegisteredOptions.FirstOrDefault(option => option != autoOption &&
                                                                   option.IsCompatibleType(selectedDataType));
         }
      }

      /// <summary>
      /// Sets the data type from the data type picker.
      /// </summary>
      /// <param name="dataTypeOption">The data type option.</param>
      public void SetDataType(DataTypeOption dataTypeOption)
      {
         // Both IsTypeFixed and DataType change inside one transaction, so they are committed
         // together.
         using (var transaction = this.CVariable.TransactionManager.BeginTransaction("Set Variable Type"))
         {
            if (dataTypeOption is AutoDataTypeOption)
            {
               // Switching to Auto unfixes the type and reduces an array type to its element type.
               this.CVariable.IsTypeFixed = false;
               this.CVariable.DataType = PFTypes.GetElementTypeIfArrayUsingEphemeral(this.CVariable.DataType);
            }
            else
            {
               this.CVariable.IsTypeFixed = true;
               // A fixed choice keeps the variable's current shape. An array variable that picks
               // Double becomes an array of Double, while a scalar variable becomes plain Double.
               this.CVariable.DataType = this.CVariable.DataType.IsCollection() ? dataTypeOption.DataType.MakeArray() : dataTypeOption.DataType;
            }
            transaction.Commit();
         }
      }
      #endregion

      #region IDataTypeGalleryEditor Members
      /// <summary>
      /// Gets the terminal to configure.
      /// </summary>
      public Terminal TerminalToConfigure
      {
         get
         {
            // The gallery configures the variable model itself as the terminal.
            return this.CVariable;
         }
      }

      /// <summary>
      /// Gets the property view model.
      /// </summary>
      public IViewModel ViewModel
      {
         get
         {
            return this;
         }
      }

      #endregion

      /// <summary>
      /// Called when the model changes
      /// </summary>
      /// <param name="modelElement">The model element.</param>
      /// <param name="propertyName">Name of the property.</param>
      /// <param name="transactionItem">The transaction item.</param>
      public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
      {
         base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
         // SelectedDataType and SelectedDataOption are computed rather than stored, so they are
         // re-announced here. This override raises nothing for other property names.
         if (propertyName == "IsTypeFixed")
         {
            this.NotifyPropertyChanged("SelectedDataType");
            this.NotifyPropertyChanged("SelectedDataOption");
         }
      }

      /// <summary>
      /// Creates the services defined on this viewmodel
      /// </summary>
      public override void CreateContextHelpServices()
      {
         base.CreateContextHelpServices();
         // Passing true makes the info service report that it provides help.
         this.SetService<IContextHelpInfoService>(new CVariableContextHelpInfoService(this, true));
         this.SetService<NationalInstruments.ContextualHelp.IContextHelpNodeVisualService>(new CVariableContextHelpNodeVisualService(this));
      }

      /// <summary>
      /// Adds the configuration pane commands for the variable.
      /// </summary>
      /// <param name="context">The command presentation context.</param>
      public override void CreateCommandContent(ICommandPresentationContext context)
      {
         base.CreateCommandContent(context);
         // The type picker and the shape command share one group inside the configuration pane
         // content. The nested using scopes close the group first and then the pane content.
         using (ConfigurationPaneExtensions.AddConfigurationPaneContent(context))
         {
            using (context.AddGroup(VariableCommands.TerminalPropertiesCommandsGroup))
            {
               TypePickerHelpers.AddTypePicker(context, VariableCommands.SetDataTypeCommand);
               context.Add(VariableCommands.TerminalDataShapeCommand);
            }
         }
      }

      /// <summary>
      /// GetHelpId returns these ids directly. The visual service uses the input and output ids as
      /// prefixes for its image names.
      /// </summary>
      private const string InputHelpId = "NI.LV.CNode.CNodeFrame:CNode.input";
      private const string OutputHelpId = "NI.LV.CNode.CNodeFrame:CNode.output";
      private const string InputStringHelpId = "NI.LV.CNode.CNodeFrame:CNode.input string";
      private const string OutputStringHelpId = "NI.LV.CNode.CNodeFrame:CNode.output string";
      private const string InputArrayHelpId = "NI.LV.CNode.CNodeFrame:CNode.input array";
      private const string OutputArrayHelpId = "NI.LV.CNode.CNodeFrame:CNode.output array";
      private const string InputStringArrayHelpId = "NI.LV.CNode.CNodeFrame:CNode.input string array";
      private const string OutputStringArrayHelpId = "NI.LV.CNode.CNodeFrame:CNode.output string array";


      private sealed class CVariableContextHelpInfoService : DefaultContextHelpInfoService
      {
         public CVariableContextHelpInfoService(CVariableViewModel viewModel, bool providesHelp)
            : base(string.Empty, string.Empty, providesHelp)
         {
            _viewmodel = viewModel;
         }

         public override string GetHelpId()
         {
            // A variable that is neither an input nor an output gets an empty help id.
            if (_viewmodel.Variable.Direction != Direction.Input && _viewmodel.Variable.Direction != Direction.Output)
            {
               return string.Empty;
            }

            // The array test comes before the string test, so an array of strings maps to a string
            // array id. Past the check above, any direction other than Input is Output.
            if (_viewmodel.Variable.DataType.IsArray())
            {
               if (_viewmodel.Variable.DataType.GetElementType().IsString())
               {
                  if (_viewmodel.Variable.Direction != Direction.Input)
                  {
                     return OutputStringArrayHelpId;
                  }
                  else
                  {
                     return InputStringArrayHelpId;
                  }
               }
               else
               {
                  if (_viewmodel.Variable.Direction != Direction.Input)
                  {
                     return OutputArrayHelpId;
                  }
                  else
                  {
                     return InputArrayHelpId;
                  }
               }
            }
            else
            {
               if (_viewmodel.Variable.DataType.IsString())
               {
                  if (_viewmodel.Variable.Direction != Direction.Input)
                  {
                     return OutputStringHelpId;
                  }
                  else
                  {
                     return InputStringHelpId;
                  }
               }
               else
               {
                  if (_viewmodel.Variable.Direction != Direction.Input)
                  {
                     return OutputHelpId;
                  }
                  else
                  {
                     return InputHelpId;
                  }
               }
            }
         }

         /// <summary>
         /// Gets the context help display name
         /// </summary>
         public override string ContextHelpDisplayName
         {
            get
            {
               bool isArray = false;
               // Starts from the variable's own type and switches to the element type for arrays,
               // remembering that an array was seen.
               ValriTor type = _viewmodel.Variable.DataType;
               if (_viewmodel.Variable.DataType.IsArray())
               {
                  isArray = true;
                  type = _viewmodel.Variable.DataType.GetElementType();
               }
               // Strings, and arrays of strings, are shown as char * instead of going through
               // CTerminalParameter.GetCTypeString. For example, a string array named names
               // becomes "char * names [ ]".
               string ret = type.IsString() ? "char *" : CTerminalParameter.GetCTypeString(type);

               // When no C type string is produced, only the name is shown and the array suffix is
               // not added.
               if (string.IsNullOrEmpty(ret))
               {
                  ret = _viewmodel.Variable.Name;
               }
               else
               {
                  ret += " " + _viewmodel.Variable.Name;
                  if (isArray)
                  {
                     ret += " [ ]";
                  }
               }
               return ret;
            }
         }

         private readonly CVariableViewModel _viewmodel;
      }

      private sealed class CVariableContextHelpNodeVisualService : DefaultContextHelpVisualService
      {
         public CVariableContextHelpNodeVisualService(IElementViewModel viewModel)
            : base(string.Empty, viewModel)
         {
         }

         public override string ContextHelpStaticImageForDomain
         {
            get
            {
               // The cast relies on the visual service being built with a CVariableViewModel, as
               // CreateContextHelpServices does.
               TerminalVariable var = (this.ViewModelForContextHelpVisual as CVariableViewModel).Variable;
               // Any direction other than Input uses the output prefix.
               string inputString = var.Direction == Direction.Input ? InputHelpId : OutputHelpId;
               // Arrays take their element type's suffix. For example, an output array of Int32
               // becomes the output id followed by .Integer.
               ValriTor t = var.DataType.IsArray() ? var.DataType.GetElementType() : var.DataType;
               // A type that is not Boolean, numeric or string gets no suffix and keeps the bare
               // prefix.
               if (t.IsBoolean())
               {
                  inputString += ".Boolean";
               }
               else if (t.IsNumeric())
               {
                  // Numeric types that are not integers, including Single, use the .Double suffix.
                  if (t.IsInteger())
                     inputString += ".Integer";
                  else
                     inputString += ".Double";
               }
               else if (t.IsString())
               {
                  inputString += ".String";
               }
               // The prefixed name is turned into a path under Resources/Images.
               return "Resources/Images/" + HelpCommonHelpers.ConstructContextHelpStaticImagePath(inputString);
            }
         }
      }
   }
}
