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
    internal class NetworkStreamsWriteMultiplePrimitiveWrapper
    {
        /// <summary>
        /// The resource string
        /// </summary>
        protected static string StaticResourceString
        {
            get
            {
                return @"networkStreamsWriteMultipleElements";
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
        /// Creates the specified diagram.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="refType">Network Stream Ref type.</param>
        /// <param name="dataType">Data type.</param>
        /// <returns>tunnel wrapper containing references to the terminals.</returns>
        public static NetworkStreamsWriteMultiplePrimitiveWrapper Create(Diagram diagram, ValriTor refType, ValriTor dataType)
        {
            NetworkStreamsWriteMultiplePrimitiveWrapper primitive = new NetworkStreamsWriteMultiplePrimitiveWrapper();
            // The layout is fixed at seven terminals with hard-coded positions 0 to 6. There is no
            // optional data type, so no count or index adjustment is needed.
            LegacyNode node = LegacyNode.Create(diagram, @"Write Multiple Elements to Stream", StaticResourceString, true, false, 7);
            primitive.RefIn = node.Terminals[0];
            primitive.RefIn.Direction = Direction.Input;

            primitive.RefIn.DataType = refType;

            primitive.RefOut = node.Terminals[1];
            primitive.RefOut.Direction = Direction.Output;

            // The output reference is specialized from the generic write stream reference, not the
            // read one, using the element type.
            primitive.RefOut.DataType = ReferencesTypeUtilities.SpecializeReferenceType(NetworkStreamsBaseNode.WriteNetworkStreamsGenericReferenceType, dataType);

            primitive.ErrIn = node.Terminals[2];
            primitive.ErrIn.Direction = Direction.Input;

            primitive.ErrIn.DataType = PFTypes.Error;

            primitive.ErrOut = node.Terminals[3];
            primitive.ErrOut.Direction = Direction.Output;

            primitive.ErrOut.DataType = PFTypes.Error;

            // Despite its name, this input carries the data to write, not a type selector as in
            // the read wrappers.
            primitive.DataType = node.Terminals[4];
            primitive.DataType.Direction = Direction.Input;

            // Multiple-element writes take an array of the element type.
            primitive.DataType.DataType = dataType.MakeArray();

            primitive.Timeout = node.Terminals[5];
            primitive.Timeout.Direction = Direction.Input;

            primitive.Timeout.DataType = PFTypes.Int32;

            primitive.TimedOut = node.Terminals[6];
            primitive.TimedOut.Direction = Direction.Output;

            primitive.TimedOut.DataType = PFTypes.Boolean;

            // Only isSingle is recorded here. Write nodes never get a hasDataType attribute,
            // because their layout does not vary.
            node.Attributes.Add("isSingle", false);

            return primitive;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="NetworkStreamsWriteMultiplePrimitiveWrapper" /> class from being created.
        /// </summary>
        private NetworkStreamsWriteMultiplePrimitiveWrapper()
        {
        }
    }
}
