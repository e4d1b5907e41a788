using System;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types
{
    /// <summary>
    /// An abstract visitor class that provides common structure for visiting each type with 
    /// respect to the InputType hierarchy.
    /// </summary>
    internal abstract class TypeTraverser : IBaseTypeVisitor
    {
        /// <summary>
        /// This overload leaves RecurseIntoMeasureDataType false, so measure-data kinds such as
        /// waveforms, digital tables and express types are reported as single nodes and their
        /// element types are never visited.
        /// </summary>
        protected TypeTraverser(TraverseOrder order)
        {
            this.Order = order;
        }

        /// <summary>
        /// Passing true makes measure-data kinds walk into their ElementType in the same pre- or
        /// post-order used for every other container.
        /// </summary>
        protected TypeTraverser(TraverseOrder order, bool recurseIntoMeasureDataType)
        {
            this.Order = order;
            this.RecurseIntoMeasureDataType = recurseIntoMeasureDataType;
        }

        public bool RecurseIntoMeasureDataType { get; private set; }

        /// <summary>
        /// Only Preorder and Postorder are handled; every method that has children throws
        /// InvalidOperationException for any other value, while leaf methods ignore Order entirely,
        /// so a bad value only shows up once a container is reached.
        /// </summary>
        public TraverseOrder Order { get; private set; }
        /// <summary>
        /// Called exactly once per visited node. In Preorder the parent is reported before any
        /// child; in Postorder after all of them. For a cluster of an Int32 and a string, Preorder
        /// gives cluster, Int32, string and Postorder gives Int32, string, cluster.
        /// </summary>
        public abstract void TraverseFunction(BaseType type);

        /// <summary>
        /// Explicit visitor for AlignedBlockType types.
        /// </summary>
        public void VisitAlignedBlockType(AlignedBlockType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for AnalogWaveformType types.
        /// </summary>
        public void VisitAnalogWaveformType<T>(AnalogWaveformType<T> type) where T : NumberType, new()
        {
            // Generic waveforms share the measure-data path so the RecurseIntoMeasureDataType
            // switch applies to them like the other measure-data kinds.
            VisitMeasureDataDerivedType(type);
        }

        /// <summary>
        /// Shared by analog waveform, digital table, digital waveform and express types. With
        /// recursion off the node is reported alone, whatever Order is, and no exception is thrown
        /// for an unexpected order.
        /// </summary>
        private void VisitMeasureDataDerivedType(MeasureDataType type)
        {
            if (RecurseIntoMeasureDataType)
            {
                if (Order == TraverseOrder.Preorder)
                {
                    TraverseFunction(type);
                    // ElementType is dereferenced without a null check, so a measure-data
                    // description with recursion on must carry an element type.
                    type.ElementType.AcceptVisitor(this);
                }
                else if (Order == TraverseOrder.Postorder)
                {
                    type.ElementType.AcceptVisitor(this);
                    TraverseFunction(type);
                }
                else
                {
                    // Reached only when recursion is on; with recursion off an unknown order
                    // passes silently.
                    throw new InvalidOperationException("Unexpected type traversal order");
                }
            }
            else
            {
                TraverseFunction(type);
            }
        }

        /// <summary>
        /// Explicit visitor for ArrayType types.
        /// </summary>
        public void VisitArrayType(ArrayType type)
        {
            VisitSingleContainerType(type);
        }

        /// <summary>
        /// Explicit visitor for ArrayDataPointerType types.
        /// </summary>
        public void VisitArrayDataPointerType(ArrayDataPointerType type)
        {
            // Data pointers are walked exactly like arrays, so they report themselves and their
            // one element type.
            VisitArrayType(type);
        }

        /// <summary>
        /// Explicit visitor for BlockContainerType types.
        /// </summary>
        public void VisitBlockContainerType(BlockContainerType type)
        {
            VisitSingleContainerType(type);
        }

        /// <summary>
        /// Explicit visitor for BlockType types.
        /// </summary>
        public void VisitBlockType(BlockType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for BooleanType types.
        /// </summary>
        public void VisitBooleanType(BooleanType type)
        {
            TraverseFunction(type);
        }
         
        /// <summary>
        /// Explicit visitor for ClusterType types.
        /// </summary>
        public void VisitClusterType(ClusterType type)
        {
            // Clusters are walked through their Elements list; an empty list reports only the
            // cluster itself.
            VisitMultiContainerType(type);
        }

        /// <summary>
        /// Explicit visitor for ContainerType types.
        /// </summary>
        public void VisitContainerType(ContainerType type)
        {
            // A plain container is treated as a leaf here, unlike its single- and multi-element
            // subclasses that have their own methods.
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for SingleType types.
        /// </summary>
        public void VisitSingleType(SingleType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for DoubleType types
        /// </summary>
        public void VisitDoubleType(DoubleType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for ExtendedType types.
        /// </summary>
        public void VisitExtendedType(ExtendedType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for FunctionType types.
        /// </summary>
        public void VisitFunctionType(FunctionType type)
        {
            // Function types are walked like clusters, visiting each element in list order.
            VisitMultiContainerType(type);
        }

        /// <summary>
        /// Explicit visitor for Int16Type types.
        /// </summary>
        public void VisitInt16Type(Int16Type type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for Int32Type types.
        /// </summary>
        public void VisitInt32Type(Int32Type type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for Int64Type types.
        /// </summary>
        public void VisitInt64Type(Int64Type type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for Int8Type types.
        /// </summary>
        public void VisitInt8Type(Int8Type type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for InterfaceToDataType types.
        /// </summary>
        public void VisitInterfaceToDataType(InterfaceToDataType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for MultiContainerType types.
        /// </summary>
        public void VisitMultiContainerType(MultiContainerType type)
        {
            // Children are visited in the order of Elements, so callers relying on order see the
            // first element first in both modes.
            if (Order == TraverseOrder.Preorder)
            {
                TraverseFunction(type);
                // Elements is enumerated with no null check; a null list throws before any child
                // is visited, after the parent was already reported in Preorder.
                foreach (BaseType element in type.Elements)
                {
                    element.AcceptVisitor(this);
                }
            }
            else if (Order == TraverseOrder.Postorder)
            {
                foreach (BaseType element in type.Elements)
                {
                    element.AcceptVisitor(this);
                }
                TraverseFunction(type);
            }
            else
            {
                throw new InvalidOperationException("Unexpected type traversal order");
            }
        }

        /// <summary>
        /// Explicit visitor for PictureType types.
        /// </summary>
        public void VisitPictureType(PictureType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for PointerToCodeType types.
        /// </summary>
        public void VisitPointerToCodeType(PointerToType type)
        {
            // Despite the method name the parameter is a PointerToType, walked as a single
            // container with one element type.
            VisitSingleContainerType(type);
        }

        /// <summary>
        /// Explicit visitor for PointerType types.
        /// </summary>
        public void VisitPointerType(PointerType type)
        {
            // Plain pointers are leaves and do not walk any pointed-to type.
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for RepeatedBlockType types.
        /// </summary>
        public void VisitRepeatedBlockType(RepeatedBlockType type)
        {
            VisitSingleContainerType(type);
        }

        /// <summary>
        /// Explicit visitor for SingleContainerType types.
        /// </summary>
        public void VisitSingleContainerType(SingleContainerType type)
        {
            if (Order == TraverseOrder.Preorder)
            {
                TraverseFunction(type);
                // ElementType is assumed non-null for every single-element container, including
                // arrays, blocks and sets.
                type.ElementType.AcceptVisitor(this);
            }
            else if (Order == TraverseOrder.Postorder)
            {
                type.ElementType.AcceptVisitor(this);
                TraverseFunction(type);
            }
            else
            {
                throw new InvalidOperationException("Unexpected type traversal order");
            }
        }

        /// <summary>
        /// Explicit visitor for SizedBlockType types.
        /// </summary>
        public void VisitSizedBlockType(SizedBlockType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for StringType types.
        /// </summary>
        public void VisitStringType(StringType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for UInt16Type types.
        /// </summary>
        public void VisitUInt16Type(UInt16Type type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for UInt32Type types.
        /// </summary>
        public void VisitUInt32Type(UInt32Type type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for UInt64Type types.
        /// </summary>
        public void VisitUInt64Type(UInt64Type type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for UInt8Type types.
        /// </summary>
        public void VisitUInt8Type(UInt8Type type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for VoidType types.
        /// </summary>
        public void VisitVoidType(VoidType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for ComplexDoubleType types.
        /// </summary>
        public void VisitComplexDoubleType(ComplexDoubleType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for ComplexSingleType types
        /// </summary>
        public void VisitComplexSingleType(ComplexSingleType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for ComplexExtendedType types
        /// </summary>
        public void VisitComplexExtendedType(ComplexExtendedType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for PathType types
        /// </summary>
        public void VisitPathType(PathType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for VariantType types
        /// </summary>
        public void VisitVariantType(VariantType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for AlignmentMarkerType types
        /// </summary>
        public void VisitAlignmentMarkerType(AlignmentMarkerType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for AutomationRefnumType types
        /// </summary>
        public void VisitAutomationRefnumType(AutomationRefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for BluetoothRefnumType types
        /// </summary>
        public void VisitBluetoothRefnumType(BluetoothRefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for ByteStreamRefnumType types
        /// </summary>
        public void VisitByteStreamRefnumType(ByteStreamRefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for CallbackRefnumType types
        /// </summary>
        public void VisitCallbackRefnumType(CallbackRefnumType type)
        {
            if (Order == TraverseOrder.Preorder)
            {
                TraverseFunction(type);
                // Unlike single containers, TagType is optional here; a null tag just reports the
                // refnum alone.
                if (type.TagType != null)
                {
                    type.TagType.AcceptVisitor(this);
                }
            }
            else if (Order == TraverseOrder.Postorder)
            {
                if (type.TagType != null)
                {
                    type.TagType.AcceptVisitor(this);
                }
                TraverseFunction(type);
            }
            else
            {
                throw new InvalidOperationException("Unexpected type traversal order");
            }
        }

        /// <summary>
        /// Explicit visitor for ContainerRefnumType types
        /// </summary>
        public void VisitContainerRefnumType(ContainerRefnumType type)
        {
            if (Order == TraverseOrder.Preorder)
            {
                TraverseFunction(type);
                // SubType is optional; data log, data value, object, notifier, queue, user event
                // and FIFO refnums all come through here and may lack it.
                if (type.SubType != null)
                {
                    type.SubType.AcceptVisitor(this);
                }
            }
            else if (Order == TraverseOrder.Postorder)
            {
                if (type.SubType != null)
                {
                    type.SubType.AcceptVisitor(this);
                }
                TraverseFunction(type);
            }
            else
            {
                throw new InvalidOperationException("Unexpected type traversal order");
            }
        }

        /// <summary>
        /// Explicit visitor for CStringType types
        /// </summary>
        public void VisitCStringType(CStringType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for DataLogRefnumType types
        /// </summary>
        public void VisitDataLogRefnumType(DataLogRefnumType type)
        {
            VisitContainerRefnumType(type);
        }

        /// <summary>
        /// Explicit visitor for DataSocketRefnumType types
        /// </summary>
        public void VisitDataSocketRefnumType(DataSocketRefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for DataValueRefnumType types
        /// </summary>
        public void VisitDataValueRefnumType(DataValueRefnumType type)
        {
            VisitContainerRefnumType(type);
        }

        /// <summary>
        /// Explicit visitor for DeviceRefnumType types
        /// </summary>
        public void VisitDeviceRefnumType(DeviceRefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for DigitalTableType types
        /// </summary>
        public void VisitDigitalTableType(DigitalTableType type)
        {
            VisitMeasureDataDerivedType(type);
        }

        /// <summary>
        /// Explicit visitor for DigitalWaveformType types
        /// </summary>
        public void VisitDigitalWaveformType(DigitalWaveformType type)
        {
            VisitMeasureDataDerivedType(type);
        }

        /// <summary>
        /// Explicit visitor for DotNetRefnumType types
        /// </summary>
        public void VisitDotNetRefnumType(DotNetRefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for EventRegistrationReferenceType types
        /// </summary>
        public void VisitEventRegistrationReferenceType(EventRegistrationReferenceType type)
        {
            if (Order == TraverseOrder.Preorder)
            {
                TraverseFunction(type);
                // Each entry contributes only its SubType; the entry objects themselves are never
                // reported to TraverseFunction, and SubType is not null-checked.
                foreach (EventRegistrationReferenceIdEntry element in type.Entries)
                {
                    element.SubType.AcceptVisitor(this);
                }
            }
            else if (Order == TraverseOrder.Postorder)
            {
                foreach (EventRegistrationReferenceIdEntry element in type.Entries)
                {
                    element.SubType.AcceptVisitor(this);
                }
                TraverseFunction(type);
            }
            else
            {
                throw new InvalidOperationException("Unexpected type traversal order");
            }
        }

        /// <summary>
        /// Explicit visitor for ExpressType types
        /// </summary>
        public void VisitExpressType(ExpressType type)
        {
            VisitMeasureDataDerivedType(type);
        }

        /// <summary>
        /// Explicit visitor for ExternalDataType types
        /// </summary>
        public void VisitExternalDataType(ExternalDataType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for ExternalRefnumType types
        /// </summary>
        public void VisitExternalRefnumType(ExternalRefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for FixedPointType types
        /// </summary>
        public void VisitFixedPointType(FixedPointType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for GenericRefnumType types
        /// </summary>
        public void VisitGenericRefnumType(GenericRefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for IMAQRefnumType types
        /// </summary>
        public void VisitIMAQRefnumType(IMAQRefnumType type)
        {
            // IMAQ refnums share the IO refnum path, so an optional TagType is walked when
            // present.
            VisitIORefnumType(type);
        }

        /// <summary>
        /// Explicit visitor for IORefnumType types
        /// </summary>
        public void VisitIORefnumType(IORefnumType type)
        {
            if (Order == TraverseOrder.Preorder)
            {
                TraverseFunction(type);
                if (type.TagType != null)
                {
                    type.TagType.AcceptVisitor(this);
                }
            }
            else if (Order == TraverseOrder.Postorder)
            {
                if (type.TagType != null)
                {
                    type.TagType.AcceptVisitor(this);
                }
                TraverseFunction(type);
            }
            else
            {
                throw new InvalidOperationException("Unexpected type traversal order");
            }
        }

        /// <summary>
        /// Explicit visitor for IrDARefnumType types
        /// </summary>
        public void VisitIrDARefnumType(IrDARefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for IVIRefnumType types
        /// </summary>
        public void VisitIVIRefnumType(IVIRefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for LabVIEWObjectRefnumType types
        /// </summary>
        public void VisitLabVIEWObjectRefnumType(LabVIEWObjectRefnumType type)
        {
            VisitContainerRefnumType(type);
        }

        /// <summary>
        /// Explicit visitor for MenuRefnumType types
        /// </summary>
        public void VisitMenuRefnumType(MenuRefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for NotifierRefnumType types
        /// </summary>
        public void VisitNotifierRefnumType(NotifierRefnumType type)
        {
            VisitContainerRefnumType(type);
        }

        /// <summary>
        /// Explicit visitor for OccurrenceRefnumType types
        /// </summary>
        public void VisitOccurrenceRefnumType(OccurrenceRefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for PascalString types
        /// </summary>
        public void VisitPascalString(PascalString type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for PythonSessionRefnumType types
        /// </summary>
        public void VisitPythonSessionRefnumType(PythonSessionRefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for TransportLayerSecurityConfigurationRefnumType types
        /// </summary>
        public void VisitTransportLayerSecurityConfigurationRefnumType(TransportLayerSecurityConfigurationRefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for QueueRefnumType types
        /// </summary>
        public void VisitQueueRefnumType(QueueRefnumType type)
        {
            VisitContainerRefnumType(type);
        }

        /// <summary>
        /// Explicit visitor for SimpleRefnumType types
        /// </summary>
        public void VisitSimpleRefnumType(SimpleRefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for SubArrayType types
        /// </summary>
        public void VisitSubArrayType(SubArrayType type)
        {
            VisitArrayType(type);
        }

        /// <summary>
        /// Explicit visitor for SubstringType types
        /// </summary>
        public void VisitSubstringType(SubstringType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for TagBaseType types
        /// </summary>
        public void VisitTagBaseType(TagBaseType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for TagType types
        /// </summary>
        public void VisitTagType(TagType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for TCPRefnumType types
        /// </summary>
        public void VisitTCPRefnumType(TCPRefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for TDMSFileRefnumType types
        /// </summary>
        public void VisitTDMSFileRefnumType(TDMSFileRefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for TimestampType types
        /// </summary>
        public void VisitTimestampType(TimestampType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for UDPRefnumType types
        /// </summary>
        public void VisitUDPRefnumType(UDPRefnumType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for UserDefinedBaseRefnumType types
        /// </summary>
        public void VisitUserDefinedBaseRefnumType(UserDefinedBaseRefnumType type)
        {
            if (Order == TraverseOrder.Preorder)
            {
                TraverseFunction(type);
                // Shared by the user-defined, tag-flatten and tag refnum kinds; TagType may be
                // null.
                if (type.TagType != null)
                {
                    type.TagType.AcceptVisitor(this);
                }
            }
            else if (Order == TraverseOrder.Postorder)
            {
                if (type.TagType != null)
                {
                    type.TagType.AcceptVisitor(this);
                }
                TraverseFunction(type);
            }
            else
            {
                throw new InvalidOperationException("Unexpected type traversal order");
            }
        }

        /// <summary>
        /// Explicit visitor for UserDefinedClassInstanceRefnumType types
        /// </summary>
        public void VisitUserDefinedClassInstanceRefnumType(UserDefinedClassInstanceRefnumType type)
        {
            // Class instance refnums are leaves even though they derive from the user-defined
            // family name.
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for UserDefinedRefnumType types
        /// </summary>
        public void VisitUserDefinedRefnumType(UserDefinedRefnumType type)
        {
            VisitUserDefinedBaseRefnumType(type);
        }

        /// <summary>
        /// Explicit visitor for UserDefinedTagFlattenRefnumType types
        /// </summary>
        public void VisitUserDefinedTagFlattenRefnumType(UserDefinedTagFlattenRefnumType type)
        {
            VisitUserDefinedBaseRefnumType(type);
        }

        /// <summary>
        /// Explicit visitor for UserDefinedTagRefnumType types
        /// </summary>
        public void VisitUserDefinedTagRefnumType(UserDefinedTagRefnumType type)
        {
            VisitUserDefinedBaseRefnumType(type);
        }

        /// <summary>
        /// Explicit visitor for UserDefinedTagType types
        /// </summary>
        public void VisitUserDefinedTagType(UserDefinedTagType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for UserEventRefnumType types
        /// </summary>
        public void VisitUserEventRefnumType(UserEventRefnumType type)
        {
            VisitContainerRefnumType(type);
        }

        /// <summary>
        /// Explicit visitor for VISARefnumType types
        /// </summary>
        public void VisitVISARefnumType(VISARefnumType type)
        {
            VisitIORefnumType(type);
        }

        /// <summary>
        /// Explicit visitor for FIFORefnumType types
        /// </summary>
        public void VisitFIFORefnumType(FIFORefnumType type)
        {
            VisitContainerRefnumType(type);
        }

        /// <summary>
        /// Explicit visitor for NullType types.
        /// </summary>
        public void VisitNullType(NullType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for VoidBlockType types.
        /// </summary>
        public void VisitVoidBlockType(VoidBlockType type)
        {
            VisitSingleContainerType(type);
        }

        /// <summary>
        /// Explicit visitor for PolyVIType types.
        /// </summary>
        public void VisitPolyVIType(PolyVIType type)
        {
            TraverseFunction(type);
        }

        /// <summary>
        /// Explicit visitor for MapCollectionType types.
        /// </summary>
        public void VisitMapCollectionType(MapCollectionType type)
        {
            // Maps are walked as multi-element containers, so their key and value types come out
            // in Elements order.
            VisitMultiContainerType(type);
        }

        /// <summary>
        /// Explicit visitor for SetCollectionType types.
        /// </summary>
        public void VisitSetCollectionType(SetCollectionType type)
        {
            // Sets have one element type and use the single-container path.
            VisitSingleContainerType(type);
        }
    }

    /// <summary>
    /// Runs a caller-supplied delegate on every node; a null delegate turns the walk into a no-op
    /// that still visits the whole tree.
    /// </summary>
    internal class SimpleTypeTraverser : TypeTraverser
    {
        public Action<BaseType> Action
        {
            get;
            // Protected setter lets subclasses install a delegate that needs the instance, which a
            // base constructor argument cannot refer to.
            protected set;
        }

        public SimpleTypeTraverser(TraverseOrder order, Action<BaseType> action)
            : base(order)
        {
            this.Action = action;
        }

        /// <summary>
        /// Null is checked on each call because Action may be replaced by a subclass after
        /// construction.
        /// </summary>
        public override void TraverseFunction(BaseType type)
        {
            if (this.Action != null)
            {
                this.Action(type);
            }
        }
    }

    /// <summary>
    /// Walks in Preorder and records whether any node, including the root, is an instance of T.
    /// </summary>
    internal class ContainsTypeTraverser<T> : SimpleTypeTraverser
    {
        /// <summary>
        /// Stays true once set; the walk does not stop early, so every node is still visited after
        /// a match.
        /// </summary>
        internal bool FoundType
        {
            get;
            private set;
        }

        internal ContainsTypeTraverser()
            : base(TraverseOrder.Preorder, null)
        {
            // Set here rather than in the base call because a method group bound to this cannot be
            // passed to the base constructor.
            this.Action = CheckIfType;
        }

        private void CheckIfType(BaseType type)
        {
            // Uses the is test, so subclasses of T also count as found.
            if (type is T)
            {
                this.FoundType = true;
            }
        }
    }
}
