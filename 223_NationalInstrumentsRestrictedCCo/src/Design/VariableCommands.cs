/*
 * Defines the configuration pane commands that CVariableViewModel adds: a no-op group command, the
 * data type command and a scalar/array shape radio group. CanSetDataType sets up the picker's
 * parameter each time the command is queried. HandleCanChooseShape fills the radio choices once
 * and selects the shape that all selected variables share. HandleChooseShape converts the
 * variables whose shape differs inside one transaction and marks their types fixed.
 * GetArrayOrScalarType performs the shape conversion for both HandleChooseShape and SetIsArray.
 */
namespace NationalInstruments.Restricted.CCode.Design
{
   using NationalInstruments.Compiler;
   using NationalInstruments.Composition;
   using NationalInstruments.ContextualHelp;
   using NationalInstruments.Controls.Shell;
   using NationalInstruments.Core;
   using NationalInstruments.DataTypes;
   using NationalInstruments.Design;
   using NationalInstruments.Restricted.CCode.Modeling;
   using NationalInstruments.Restricted.CCode.Resources;
   using NationalInstruments.Shell;
   using NationalInstruments.SourceModel;
   using System.Collections.Generic;
   using System.Linq;
   /// <summary>
   /// Commands for variables, includes a Set Data Type command.
   /// </summary>
   public static class VariableCommands
   {
      /// <summary>
      /// Terminal Properties Commands Group
      /// </summary>
      public static readonly ICommandEx TerminalPropertiesCommandsGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
      {
         LabelTitle = CNodeStrings.TerminalDataRepresentationGroupName,
         UniqueId = "CNode.TerminalPropertiesCommandsGroup",
      };

      /// <summary>
      /// Command for setting the data type of terminals and resources.
      /// </summary>
      public static readonly DataTypeCommand SetDataTypeCommand = new DataTypeCommand(CanSetDataType);

      /// <summary>
      /// Sets up the picker's parameter as a side effect and always returns true, so the command is
      /// enabled for any selection.
      /// </summary>
      private static bool CanSetDataType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
      {
         var dataTypeParameter = parameter as DataTypeCommandParameter;
         if (dataTypeParameter != null)
         {
            dataTypeParameter.AutoToolTipText = CNodeStrings.WireDataType;

            // Auto is offered if any selected variable is an input.
            dataTypeParameter.ShowAuto = selection.OfType<CVariableViewModel>().Any(editor => editor.IsInputVariable);
            dataTypeParameter.ShowFixedPoint = false;
            dataTypeParameter.ShowOtherTypes = true;
            // The numeric choices are limited to these signed and unsigned integer widths and the
            // two floating-point types.
            dataTypeParameter.CustomNumericTypes = new List<ValriTor>{PFTypes.Int8, PFTypes.Int16, PFTypes.Int32, PFTypes.Int64, 
                                                                    PFTypes.UInt8, PFTypes.UInt16, PFTypes.UInt32, PFTypes.UInt64, 
                                                                    PFTypes.Single, PFTypes.Double};
         }

         return true;
      }

      /// <summary>
      /// Command for setting the shape of an input/output variable
      /// </summary>
      public static readonly ICommandEx TerminalDataShapeCommand = new ShellSelectionRelayCommand(HandleChooseShape, HandleCanChooseShape)
      {
         UniqueId = "CNode.VariableArrayShapeCommand",
         UIType = "radioGroup",
         LabelTitle = CNodeStrings.TerminalDataShapeRadioGroup,
      };

      private static void HandleChooseShape(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
      {
         var chosenParam = parameter as ChoiceCommandParameter;
         if (chosenParam == null)
         {
            return;
         }

         // Chosen holds one of the ShapeSelection values placed in Choices by
         // HandleCanChooseShape.
         var selectedShape = (ShapeSelection)chosenParam.Chosen;
         var changedVariables = new List<CVariable>();
         foreach (var vm in selection)
         {
            var variable = vm as CVariableViewModel;
            if (variable != null)
            {
               var currentShape = variable.CVariable.DataType.IsArray()
                                     ? ShapeSelection.Array
                                     : ShapeSelection.Scalar;
               // Only variables whose shape differs are changed, all in one transaction, so
               // re-selecting the current shape adds no undo entry.
               if (selectedShape != currentShape)
               {
                  changedVariables.Add(variable.CVariable);
               }
            }
         }

         if (changedVariables.Count > 0)
         {
            // The first changed variable's transaction manager is used for all of the changed
            // variables.
            using (var activeTransaction = changedVariables[0].TransactionManager.BeginTransaction("Set Variable Shape"))
            {
               foreach (var cVariable in changedVariables)
               {
                  cVariable.DataType = GetArrayOrScalarType(cVariable.DataType, selectedShape == ShapeSelection.Array);
                  // A shape change also fixes the type, so a variable set to Auto stops being
                  // Auto.
                  cVariable.IsTypeFixed = true;
               }
               activeTransaction.Commit();
            }
         }
      }

      private static bool HandleCanChooseShape(
         ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         ICompositionHost host,
         DocumentEditSite site)
      {
         var radioGroupParam = (ChoiceCommandParameter)parameter;

         if (radioGroupParam == null)
            return false;

         // Reuses the selection when it is already a list, so it is not enumerated twice.
         var selectionList = selection as IList<IViewModel> ?? selection.ToList();

         // The choices are created once per parameter and reused on later queries.
         if (radioGroupParam.Choices == null)
         {
            radioGroupParam.Choices = new[]
            {
               new ChoiceCommandParameterChoice(ShapeSelection.Scalar, PlatformImage.NullImage, CNodeStrings.TerminalDataShapeRadioGroup_Scalar),
               new ChoiceCommandParameterChoice(ShapeSelection.Array, PlatformImage.NullImage, CNodeStrings.TerminalDataShapeRadioGroup_Array)
            };
         }

         var variables = selectionList.Select(vm => vm.Model).OfType<CVariable>();
         var cVariableModels = variables as CVariable[] ?? variables.ToArray();

         var shapeSelect = GetShapes(cVariableModels);

         // Mixed shapes give None and leave the selected choice unchanged. For example, one scalar
         // variable and one array variable give None.
         if (shapeSelect != ShapeSelection.None)
         {
            radioGroupParam.SelectedChoice = radioGroupParam.Choices.First(choice => Equals(choice.Value, shapeSelect));
         }

         // The command is enabled only when the selection holds at least one CVariable.
         return cVariableModels.Length > 0;
      }

      /// <summary>
      /// A type that already has the requested shape is returned unchanged. Otherwise Int32 with
      /// isArray true becomes an array of Int32, and an array of Double with isArray false becomes
      /// Double.
      /// </summary>
      private static ValriTor GetArrayOrScalarType(ValriTor type, bool isArray)
      {
         if (type.IsArray() == isArray)
         {
            return type;
         }

         ValriTor elementType = type.IsArray() ? type.GetElementType() : type;

         if (isArray)
         {
            return elementType.MakeArray();
         }

         return elementType;
      }

      private static ShapeSelection GetShapes(IEnumerable<CVariable> variables)
      {
         // Takes the common "is scalar" value; a null result is treated as no common shape.
         var commonValue = variables.GetCommonValue(vm => !vm.DataType.IsArray());

         if (commonValue == null)
         {
            return ShapeSelection.None;
         }
         return commonValue.Value
                   ? ShapeSelection.Scalar
                   : ShapeSelection.Array;
      }

      /// <summary>
      /// Applies the same shape conversion and type fixing as HandleChooseShape, but through
      /// TransactOnElements.
      /// </summary>
      private static void SetIsArray(IEnumerable<CVariable> variables, bool value)
      {
         variables.TransactOnElements("Change whether variables are arrays", var
            =>
         {
            var.DataType = GetArrayOrScalarType(var.DataType, value);
            var.IsTypeFixed = true;
         });
      }
   }
}
