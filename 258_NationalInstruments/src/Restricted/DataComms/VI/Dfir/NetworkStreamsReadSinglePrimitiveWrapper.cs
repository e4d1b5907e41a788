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
    internal class NetworkStreamsReadSinglePrimitiveWrapper
    {
        /// <summary>
        /// The resource string
        /// </summary>
        private static string StaticResourceString
        {
            get
            {
                return @"networkStreamsReadSingleElement";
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
        /// Creates the specified diagram.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="refType">Network Stream Ref type.</param>
        /// <param name="dataType">Data type.</param>
        /// <param name="hasDataType">if set to <c>true</c> [has data type].</param>
        /// <returns>tunnel wrapper containing references to the terminals.</returns>
        public static NetworkStreamsReadSinglePrimitiveWrapper Create(Diagram diagram, ValriTor refType, ValriTor dataType, bool hasDataType)
        {
            NetworkStreamsReadSinglePrimitiveWrapper primitive = new NetworkStreamsReadSinglePrimitiveWrapper();
            // Seven terminals are always created, and the optional data type input makes eight.
            // This count must equal the number of terminals claimed below, or indexing fails or a
            // terminal is left unset.
            int totalTerminals = 7;

            if (hasDataType)
            {
                totalTerminals = 8;
            }

            // The order is ref in, ref out, error in, error out, optional data type, timeout,
            // timed out, data. With a data type, timeout is index 5 instead of 4, and data is
            // index 7 instead of 6.
            int terminalIndex = 0;
            LegacyNode node = LegacyNode.Create(diagram, @"Read Single Element from Stream", StaticResourceString, true, false, totalTerminals);
            primitive.RefIn = node.Terminals[terminalIndex++];
            primitive.RefIn.Direction = Direction.Input;

            primitive.RefIn.DataType = refType;

            primitive.RefOut = node.Terminals[terminalIndex++];
            primitive.RefOut.Direction = Direction.Output;

            // The output reference is the generic read stream reference specialized with the
            // element type, not refType itself.
            primitive.RefOut.DataType = ReferencesTypeUtilities.SpecializeReferenceType(NetworkStreamsBaseNode.ReadNetworkStreamsGenericReferenceType, dataType);

            primitive.ErrIn = node.Terminals[terminalIndex++];
            primitive.ErrIn.Direction = Direction.Input;

            primitive.ErrIn.DataType = PFTypes.Error;

            primitive.ErrOut = node.Terminals[terminalIndex++];
            primitive.ErrOut.Direction = Direction.Output;

            primitive.ErrOut.DataType = PFTypes.Error;

            if (hasDataType)
            {
                // This terminal exists only when hasDataType is true. Otherwise DataType remains
                // null.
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

            // A single-element read outputs the element type itself, unlike the multiple-element
            // read, which outputs an array. No element count terminal follows.
            primitive.Data.DataType = dataType;

            // isSingle true marks this variant. hasDataType records whether the optional input
            // exists, which shifts every later terminal position.
            node.Attributes.Add("isSingle", true);
            node.Attributes.Add("hasDataType", hasDataType);

            return primitive;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="NetworkStreamsReadSinglePrimitiveWrapper" /> class from being created.
        /// </summary>
        private NetworkStreamsReadSinglePrimitiveWrapper()
        {
        }
    }
}
