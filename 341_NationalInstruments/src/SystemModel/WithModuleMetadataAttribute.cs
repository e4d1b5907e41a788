using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Export attribute that specifies metadata for import purposes on an implementation of type
    /// <see cref="NationalInstruments.SystemModel.HardwareImplementation"/> or interface.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [StableApi]
    public sealed class WithModuleMetadataAttribute : BaseExportMetadataAttribute
    {
        /// <summary>
        /// Construct a new WithModuleMetadataAttribute to be attached to a type representing a SystemDesigner hardware
        /// target module.
        /// </summary>
        /// <param name="connectorItemType">The type of connector that corresponds to this module type.</param>
        public WithModuleMetadataAttribute(Type connectorItemType)
            : this(connectorItemType, 1)
        { }

        /// <summary>
        /// Construct a new WithModuleMetadataAttribute to be attached to a type representing a SystemDesigner hardware
        /// target module.
        /// </summary>
        /// <param name="connectorItemType">The type of connector that corresponds to this module type.</param>
        /// <param name="moduleSlotSpan">The number of module slots the module uses for its internal items.</param>
        public WithModuleMetadataAttribute(Type connectorItemType, int moduleSlotSpan)
            : this(connectorItemType, moduleSlotSpan, 0)
        { }

        /// <summary>
        /// Construct a new WithModuleMetadataAttribute to be attached to a type representing a SystemDesigner hardware
        /// target module.
        /// </summary>
        /// <param name="connectorItemType">The type of connector that corresponds to this module type.</param>
        /// <param name="moduleSlotSpan">The number of module slots the module uses for its internal items.</param>
        /// <param name="moduleConnectorOffset">The offset to the corresponding connector for the module.</param>
        public WithModuleMetadataAttribute(Type connectorItemType, int moduleSlotSpan, int moduleConnectorOffset)
        {
            // Every constructor that takes a connector type ends here, so the defaults given above
            // reach this call.
            this.AddModuleMetadata(connectorItemType, moduleSlotSpan, moduleConnectorOffset);
        }

        /// <summary>
        /// Construct a new WithModuleMetadataAttribute to be attached to a type representing a SystemDesigner hardware
        /// target module.
        /// </summary>
        /// <param name="moduleSlotSpan">The number of module slots the module uses for its internal items.</param>
        /// <remarks>
        /// Do not use this constructor; it is only to be used by homegrown components until MEF supports an
        /// <see cref="ExportAttribute"/> attribute without metadata.  (The component acting as the child of a parent may
        /// not have any particular identifying information that can be determined until the parent has FPGA code from
        /// which to extract such information).
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public WithModuleMetadataAttribute(int moduleSlotSpan)
            : this(moduleSlotSpan, 0)
        { }

        /// <summary>
        /// Construct a new WithModuleMetadataAttribute to be attached to a type representing a SystemDesigner hardware
        /// target module.
        /// </summary>
        /// <param name="moduleSlotSpan">The number of module slots the module uses for its internal items.</param>
        /// <param name="moduleConnectorOffset">The offset to the corresponding connector for the module.</param>
        /// <remarks>
        /// Do not use this constructor; it is only to be used by homegrown components until MEF supports an
        /// <see cref="ExportAttribute"/> attribute without metadata.  (The component acting as the child of a parent may
        /// not have any particular identifying information that can be determined until the parent has FPGA code from
        /// which to extract such information).
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public WithModuleMetadataAttribute(int moduleSlotSpan, int moduleConnectorOffset)
        {
            // This records the slot span and offset without a connector type.
            this.AddModuleMetadata(moduleSlotSpan, moduleConnectorOffset);
        }
    }
}
