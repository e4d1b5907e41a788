/*
 * Supplies breakpoint condition factories for VI model definitions on native targets. The
 * factories cover Boolean, error, numeric, string, path and reference values. They come from an
 * iterator held in a Lazy, and the base class reads them through the overridden properties.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.NativeTarget.SourceModel
{
    public class NativeTargetBreakpointConditionFactoryProvider : BreakpointConditionFactoryProvider
    {
        /// <summary>
        /// The Lazy caches the iterator object, not a list. Because
        /// CreateSupportedBreakpointConditionFactories uses yield, each enumeration of the value
        /// constructs six new factory instances.
        /// </summary>
        private readonly Lazy<IEnumerable<BreakpointConditionFactory>> _breakpointConditionFactories = new Lazy<IEnumerable<BreakpointConditionFactory>>(CreateSupportedBreakpointConditionFactories);

        protected override IEnumerable<BindingKeyword> SupportedModelDefinitionTypes
        {
            get
            {
                // The only supported model definition type is the VirtualInstrument keyword.
                yield return VirtualInstrument.ModelDefinitionTypeKeyword;
            }
        }

        protected override IEnumerable<BreakpointConditionFactory> BreakpointConditionFactories
        {
            get
            {
                return _breakpointConditionFactories.Value;
            }
        }

        /// <summary>
        /// Consumers enumerate the factories in the order they are yielded here.
        /// </summary>
        private static IEnumerable<BreakpointConditionFactory> CreateSupportedBreakpointConditionFactories()
        {
            yield return new BooleanBreakpointConditionFactory();
            yield return new ErrorBreakpointConditionFactory();
            yield return new NumericBreakpointConditionFactory();
            yield return new StringBreakpointConditionFactory();
            yield return new PathBreakpointConditionFactory();
            yield return new ReferenceBreakpointConditionFactory();
        }
    }
}
