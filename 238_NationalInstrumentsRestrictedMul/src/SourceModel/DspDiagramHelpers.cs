using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>A set of helper methods to aid with elements in a diagram.</summary>
    public static class DspDiagramHelpers
    {
        /// <summary>Gets the wire.</summary>
        /// <param name="terminal"> The terminal. </param>
        /// <returns> The wire.</returns>
        public static NationalInstruments.SourceModel.Wire GetWire(this NodeTerminal terminal) =>
            terminal?.Connected == true ? terminal.ConnectedWireTerminal.Wire : null;

        /// <summary>Gets the model.</summary>
        /// <param name="element"> The element. </param>
        /// <returns> The model.</returns>
        public static IDspDiagramModel GetModel(this Element element) =>
            element?.Definition as IDspDiagramModel;

        /// <summary>Query if terminal is a source terminal.</summary>
        /// <param name="terminal"> The terminal. </param>
        /// <returns> true if source terminal, false if not.</returns>
        public static bool IsSourceTerminal(this NodeTerminal terminal)
        {
            // Outputs produce data onto a wire, so they are sources.
            return terminal.Direction == Direction.Output;
        }

        /// <summary>Query if terminal is a sink terminal.</summary>
        /// <param name="terminal"> The terminal. </param>
        /// <returns> true if sink terminal, false if not.</returns>
        public static bool IsSinkTerminal(this NodeTerminal terminal)
        {
            return terminal.Direction == Direction.Input;
        }

        /// <summary> Query if element is a parameter terminal. </summary>
        /// <param name="element"> The element. </param>
        /// <returns> true if parameter terminal, false if not. </returns>
        public static bool IsParameterTerminal(this Element element)
        {
            // A non-NodeTerminal element becomes null here and the overload returns false for it.
            return (element as NodeTerminal).IsParameterTerminal();
        }

        /// <summary> Query if terminal is a parameter terminal. </summary>
        /// <param name="terminal"> The terminal. </param>
        /// <returns> true if parameter terminal, false if not. </returns>
        public static bool IsParameterTerminal(this NodeTerminal terminal)
        {
            if (terminal == null) return false;
            var adornerOptions = terminal.Owner as IAdornerOptions;
            // Only owners implementing IAdornerOptions can mark parameter terminals; any other
            // owner yields false.
            return (adornerOptions != null) && adornerOptions.IsParameterTerminal(terminal);
        }

        /// <summary>Gets comma and characters repeated n times in a string.</summary>
        /// <param name="n"> The number of times to repeat the comma, character combination. </param>
        /// <param name="c"> The character.</param>
        /// <returns> The new string with the commas and characters repeated.</returns>
        private static string CommasAndCharacters(int n, char c)
        {
            var result = string.Empty;
            for (var i = 0; i < n; i++)
            {
                // Each repetition is the delimiter followed by the cell. Example: n = 2 and '0'
                // give two delimiter-plus-'0' pairs.
                result += SharedConstants.DataDelimiter + c;
            }
            return result;
        }

        /// <summary>Extension method for EnsureSufficientManualDataForArray.</summary>
        /// <param name="dataInitialization"> The data initialization. </param>
        ///
        /// <remarks>
        /// Ensures the number of manual data elements is a multiple of the array size for fixed size arrays.
        /// If there are more elements than the array size, those elements will have default values appended.
        /// </remarks>
        public static void EnsureSufficientManualDataForArray(
            this IDataInitialization dataInitialization)
        {
            // Inactive initializations are left untouched.
            if (!dataInitialization.Active)
            {
                return;
            }

            // Padding uses the element type's default: 'F' for Boolean arrays, '0' otherwise.
            char cell = dataInitialization.DataType.GetElementType().IsBoolean() ? 'F' : '0';

            // The fixed size must be nonzero; the modulo below throws for a size of zero.
            var oneDimArraySize = (int)dataInitialization.DataType.GetOneDimFixedSize();
            // Despite its name this holds the remainder past the last full array. Example: 6
            // values with a size of 4 give 2.
            var elementsRequired =
                dataInitialization.Data.Split(',').Length % oneDimArraySize;
            if (elementsRequired == 0)
            {
                return;
            }

            // If the surplus values are exactly trailing defaults, they are trimmed; example: 6
            // values ending in two default cells become 4.
            if (dataInitialization.Data.EndsWith(CommasAndCharacters(elementsRequired, cell), StringComparison.Ordinal))
            {
                dataInitialization.Data = dataInitialization.Data.Substring(0,
                    dataInitialization.Data.Length - CommasAndCharacters(elementsRequired, cell).Length);
            }
            else
            {
                // Otherwise the data is padded up to the next multiple; example: 6 values with a
                // size of 4 get 2 more, giving 8.
                dataInitialization.Data += CommasAndCharacters(oneDimArraySize - elementsRequired, cell);
            }
            // The count is recomputed from the edited text so it matches Data.
            dataInitialization.NumberOfElements = dataInitialization.Data.Split(',').Length;
        }

        /// <summary>An extension method that create array initialization values not size multiple
        /// message.</summary>
        /// <param name="dfirNode">        The dfir node. </param>
        /// <param name="dataInitialization"> The data initialization. </param>
        public static void CreateArrayInitializationValuesNotSizeMultipleMessage(this NationalInstruments.Dfir.Node dfirNode,
            IDataInitialization dataInitialization)
        {
            var wrongSizeMessage = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error,
                DspDiagramMessages.DfirGeneratorTransformCategory,
                DspDiagramErrorMessage.ArrayInitializationValueNotSizeMultiple, DspDiagramMessageAttributeKeys.Details,
                string.Format(CultureInfo.CurrentCulture, "Array Size: {0} , Number of values: {1} , Values: {2}",
                    dataInitialization.DataType.GetOneDimFixedSize(), dataInitialization.NumberOfElements,
                    string.Join(SharedConstants.DataDelimiter, dataInitialization.FormattedData)));
            // Attaches an error-severity message whose details list the fixed size, the value
            // count and the values.
            dfirNode.SetDfirMessage(wrongSizeMessage);
        }

        /// <summary>
        /// Generate a temporary multirate diagram. This is useful for operating on normally hidden
        /// features of DspDiagram.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <returns> The temporary DspDiagram model.</returns>
        public static DspDiagramModel GenerateTemporaryMultirateDiagram(ICompositionHost host)
        {
            var createInfo = new ElementCreateInfo(host);
            // The model needs an owning source file; adding it inside a committed Synchronization
            // transaction makes the definition part of that file.
            var sourceFile = SourceFile.Create(createInfo);
            var mrd = DspDiagramModel.Create(createInfo);
            using (var transaction = sourceFile.TransactionManager.BeginTransaction("Setup MRD for save",
                TransactionPurpose.Synchronization))
            {
                sourceFile.AddDefinition(mrd);
                transaction.Commit();
            }
            return mrd;
        }

    }
}
