/*
 * Converts a call-parent-method node, which calls the parent class's implementation of the current
 * class member. Depending on the mapping, CreateClassMemberConversion returns a standard or a
 * built-in conversion. Before creating the call, each conversion looks up the converter of the
 * class that owns the calling VI and resolves that class's converted signature. Each one's nested
 * resolution then creates a CallParentMethod node in place of an ordinary subVI call. The node
 * reports no file dependencies of its own.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.SourceMapping;
using MethodCall = NationalInstruments.SourceModel.MethodCall;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents the call parent method node.
    /// </summary>
    [ClassID(ClassID.CallParentDynamicInstrumentUse)]
    public class CallParentDynamicInstrumentUse : DynamicInstrumentUseCore
    {
        /// <nodoc />
        internal override IEnumerable<FileDependency> Dependencies
        {
            // The parent implementation is not listed as a dependency, so this sequence is always
            // empty.
            get { return Enumerable.Empty<FileDependency>(); }
        }
        /// <inheritdoc />
        protected override InstrumentUseConversion CreateClassMemberConversion(
            LVPath memberPath)
        {
            // A path to the parent member gives the standard conversion, using DefaultDomainName.
            return new StandardCallParentConversion(memberPath, DefaultDomainName);
        }

        /// <inheritdoc />
        protected override InstrumentUseConversion CreateClassMemberConversion(
            FileQualifiedNameTarget fileQualifiedNameTarget, string domainName)
        {
            // A file mapping target gives the built-in conversion, with the caller-supplied domain
            // name.
            return new BuiltInCallParentConversion(fileQualifiedNameTarget, domainName);
        }

        /// <summary>
        /// The calling VI's conversion entry must have a parent entry converted by a
        /// ClassConverter. In other words, the caller must be a class member, or
        /// InvalidStateException is thrown.
        /// </summary>
        private static ClassConverter GetOwningClassConverter(BasicObjectConversionContext context, ConversionEntry callerEntry)
        {
            ConversionEntry owningClassEntry = callerEntry.Parent;
            if (owningClassEntry == null)
            {
                throw new InvalidStateException();
            }

            var classConverter = owningClassEntry.Converter as ClassConverter;
            if (classConverter == null)
            {
                throw new InvalidStateException();
            }
            return classConverter;
        }

        protected class BuiltInCallParentConversion : BuiltInFunctionConversion
        {
            public BuiltInCallParentConversion(FileQualifiedNameTarget fileMapping, string domainName)
                : base(fileMapping, domainName)
            {
            }

            public override Task ConvertAsync(BasicObjectConversionContext context, InstrumentUse instrumentUse)
            {
                ConversionEntry callerEntry = context.ClassicConverter.ConversionEntry;
                ClassConverter owningClassConverter = GetOwningClassConverter(context, callerEntry);
                // The mapping's own NodeMutation is used when it has one. Otherwise an empty new
                // mutation is used, and the terminals are then matched to it by name.
                NodeMutation mutation = FileMapping.Mutation as NodeMutation
                                        ?? NodeMutation.Create(SourceModel.ElementCreateInfo.ForNew);
                var resolution = new CallParentResolution(context, instrumentUse, FileMapping.QualifiedName,
                    new NodeMutationTerminalMapperByName(instrumentUse, mutation));

                // The delegate resolves the owning class's converted signature, not the mapped
                // target's, before the method call is created.
                return resolution.CreateMethodCallAsync(() => context.ClassicConverter.ResolveConversionEntryFileAsync(owningClassConverter, ConversionPhase.ConvertedSignature));
            }

            private class CallParentResolution : VICallResolution
            {
                public CallParentResolution(
                    BasicObjectConversionContext context, Node oldNode, QualifiedName target, INodeTerminalMapper nodeTerminalMapper):
                    base(context, oldNode, target, nodeTerminalMapper)
                {
                }

                /// <summary>
                /// The envoy is not used. A CallParentMethod node is always created.
                /// </summary>
                protected override MethodCall CreateMethodCall(SourceModel.Envoys.Envoy envoy)
                {
                    return Context.VirtualInstrument.CreateNode<NationalInstruments.VI.SourceModel.CallParentMethod>();
                }
            }
        }

        protected class StandardCallParentConversion : StandardSubVIConversion
        {
            public StandardCallParentConversion(LVPath pathToParent, string domainName)
                : base(pathToParent, domainName)
            {
            }

            public override Task ConvertAsync(BasicObjectConversionContext context, InstrumentUse instrumentUse)
            {
                ConversionEntry callerEntry = context.ClassicConverter.ConversionEntry;
                // The parent member's conversion entry must exist. A null entry stops conversion
                // with InvalidStateException.
                ConversionEntry calleeEntry = GetSubVIConversionEntry(callerEntry, instrumentUse);
                if (calleeEntry == null)
                {
                    throw new InvalidStateException();
                }
                var owningClassConverter = GetOwningClassConverter(context, callerEntry);
                var resolution = new CallParentResolution(context, (CallParentDynamicInstrumentUse)instrumentUse,
                    calleeEntry);
                // The domain name is set on the resolution before CreateMethodCallAsync, so the
                // call is resolved in this conversion's domain.
                resolution.DomainName = DomainName;
                return resolution.CreateMethodCallAsync(() => context.ClassicConverter.ResolveConversionEntryFileAsync(owningClassConverter, ConversionPhase.ConvertedSignature));
            }

            private class CallParentResolution : ConversionEntryMethodCallResolution
            {
                public CallParentResolution(BasicObjectConversionContext context, CallParentDynamicInstrumentUse callParent, ConversionEntry parentMethodEntry)
                    : base(context, callParent, parentMethodEntry)
                {
                }

                /// <summary>
                /// As in the built-in case, the envoy is ignored and a CallParentMethod node is
                /// created.
                /// </summary>
                protected override MethodCall CreateMethodCall(SourceModel.Envoys.Envoy envoy)
                {
                    return Context.VirtualInstrument.CreateNode<NationalInstruments.VI.SourceModel.CallParentMethod>();
                }
            }
        }
    }
}
