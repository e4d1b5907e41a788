using System;
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Describes the type of a subVI/VI/Primitive
    /// </summary>
    public class FunctionType : MultiContainerType
    {
        /// <summary>
        /// Gets or sets the flags.
        /// </summary>
        /// <value>
        /// The flags.
        /// </value>
        public FunctionTypeFlag Flags { get; set; }

        /// <summary>
        /// Stores the connector pane pattern for VIs and Sub-VIs
        /// </summary>
        public ConnectorPanePattern Pattern { get; set; }

        /// <summary>
        /// Stores the permutation of the connector pane pattern, for VIs and Sub-VIs
        /// </summary>
        public ConnectorPanePatternPermutation Permutation { get; set; }

        /// <summary>
        /// Stores the full list of parameters for this function and their flags.
        /// </summary>
        public List<ParameterFlags> ParameterFlags
        {
            // There is no setter; callers add parameter flags to this list, which is created with
            // the object.
            get { return this._parameterFlags; }
        }

        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        /// <value>
        /// The time stamp.
        /// </value>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Accepts the specified classic type.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see FunctionType rather than MultiContainerType.
            visitor.VisitFunctionType(this);
        }

        /// <summary>
        /// Accepts the specified classic type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns></returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // This is the value-returning form of the same dispatch.
            return visitor.VisitFunctionType(this);
        }
        /// <summary>
        /// The field is readonly and initialized inline, so ParameterFlags is never null.
        /// </summary>
        private readonly List<ParameterFlags> _parameterFlags = new List<ParameterFlags>();
    }
}
