using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI;
using NationalInstruments.VI.Dfir;
using NationalInstruments.MocCommon;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Legacy DFIR node construction pattern.
    /// This class holds the references to the terminals for accessing them easily.
    /// The actual creation of this node in the DFIR occurs as a static API within this class.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "These Primitive Wrappers are a legacy construct leftover from LV"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Suppress violation for FxCop 2010 version only.")]
    internal class NetworkStreamsReadMultiplePrimitiveWrapper
    {
        /// <summary>
        /// The resource string
        /// </summary>
        private static string StaticResourceString
        {
            get
            {
                return @"networkStreamsReadMultipleElements";
            }
        }

        /// <summary>
        /// Gets the ref in.
        /// </summary>
        /// <value>The ref in.</value>
        public Terminal RefIn { get; private set; }

        /// <summary>
        /// Gets the ref out.
        /// </summary>
        /// <value>The ref out.</value>
        public Terminal RefOut { get; private set; }

        /// <summary>
        /// Gets the err in.
        /// </summary>
        /// <value>The err in.</value>
        public Terminal ErrIn { get; private set; }

        /// <summary>
        /// Gets the err out.
        /// </summary>
        /// <value>The err out.</value>
        public Terminal ErrOut { get; private set; }

        /// <summary>
        /// Gets the data type.
        /// </summary>
        /// <value>The data type.</value>
        public Terminal DataType { get; private set; }

        /// <summary>
        /// Gets the timeout.
        /// </summary>
        /// <value>The timeout.</value>
        public Terminal Timeout { get; private set; }

        /// <summary>
        /// Gets the timed out.
        /// </summary>
        /// <value>The timed out.</value>
        public Terminal TimedOut { get; private set; }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>The data.</value>
        public Terminal Data { get; private set; }

        /// <summary>
        /// Gets the number of elements.
        /// </summary>
        /// <value>The number of elements.</value>
        public Terminal ElementsNumber { get; private set; }

        /// <summary>
        /// Creates the specified diagram.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="refType">Network Stream Ref type.</param>
        /// <param name="dataType">Data type.</param>
        /// <param name="hasDataType">if set to <c>true</c> [has data type].</param>
        /// <returns>tunnel wrapper containing references to the terminals.</returns>
        public static NetworkStreamsReadMultiplePrimitiveWrapper Create(Diagram diagram, ValriTor refType, ValriTor dataType, bool hasDataType)
        {
            NetworkStreamsReadMultiplePrimitiveWrapper primitive = new NetworkStreamsReadMultiplePrimitiveWrapper();
            // Eight terminals are always created, and the optional data type input makes nine.
            // This count must equal the number of terminals claimed below, or indexing runs past
            // the end of node.Terminals or leaves a terminal with no direction or type.
            int totalTerminals = 8;

            if (hasDataType)
            {
                totalTerminals = 9;
            }

            // Terminals are claimed in a fixed order: ref in, ref out, error in, error out,
            // optional data type, timeout, timed out, data, element count. Every slot after the
            // error pair moves by one when hasDataType is true. For example, timeout is index 4
            // without a data type and index 5 with one.
            int terminalIndex = 0;
            LegacyNode node = LegacyNode.Create(diagram, @"Read Multiple Elements from Stream", StaticResourceString, true, false, totalTerminals);
            primitive.RefIn = node.Terminals[terminalIndex++];
            primitive.RefIn.Direction = Direction.Input;

            primitive.RefIn.DataType = refType;

            primitive.RefOut = node.Terminals[terminalIndex++];
            primitive.RefOut.Direction = Direction.Output;

            // The output reference is not a copy of refType. It is the generic read stream
            // reference specialized with the element type.
            primitive.RefOut.DataType = ReferencesTypeUtilities.SpecializeReferenceType(NetworkStreamsBaseNode.ReadNetworkStreamsGenericReferenceType, dataType);

            primitive.ErrIn = node.Terminals[terminalIndex++];
            primitive.ErrIn.Direction = Direction.Input;

            primitive.ErrIn.DataType = PFTypes.Error;

            primitive.ErrOut = node.Terminals[terminalIndex++];
            primitive.ErrOut.Direction = Direction.Output;

            primitive.ErrOut.DataType = PFTypes.Error;

            if (hasDataType)
            {
                // DataType stays null when hasDataType is false, so callers must check the same
                // flag before wiring it.
                primitive.DataType = node.Terminals[terminalIndex++];
                primitive.DataType.Direction = Direction.Input;

                primitive.DataType.DataType = dataType;
            }

            primitive.Timeout = node.Terminals[terminalIndex++];
            primitive.Timeout.Direction = Direction.Input;

            primitive.Timeout.DataType = PFTypes.Int32;

            primitive.TimedOut = node.Terminals[terminalIndex++];
            primitive.TimedOut.Direction = Direction.Output;

            primitive.TimedOut.DataType = PFTypes.Boolean;

            primitive.Data = node.Terminals[terminalIndex++];
            primitive.Data.Direction = Direction.Output;

            // A multiple-element read returns an array of the element type, not a single element.
            primitive.Data.DataType = dataType.MakeArray();

            // This is the last slot, so the index is not advanced. It is 7 without a data type and
            // 8 with one.
            primitive.ElementsNumber = node.Terminals[terminalIndex];
            primitive.ElementsNumber.Direction = Direction.Input;

            primitive.ElementsNumber.DataType = PFTypes.Int32;

            // These attributes record which variant the node is. isSingle false marks the
            // multiple-element read, and hasDataType records whether the optional input exists,
            // which determines the terminal positions.
            node.Attributes.Add("isSingle", false);
            node.Attributes.Add("hasDataType", hasDataType);

            return primitive;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="NetworkStreamsReadMultiplePrimitiveWrapper" /> class from being created.
        /// </summary>
        private NetworkStreamsReadMultiplePrimitiveWrapper()
        {
        }
    }
}
