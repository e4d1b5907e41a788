#region Using Directives

using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

#endregion

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Controller for front panel controls.
    /// </summary>
    [ClassID(ClassID.FrontPanelController)]
    public class FrontPanelController : DataController, INameSource, IEquatable<INameSource>, IRetainBinaryHeapData
    {
        /// <summary>
        /// Gets or sets a value indicating that the data display for this controller is potentially reentrant, so don't
        /// stop drawing within one data display in case someone jumps into that same data display to do some drawing.
        /// </summary>
        public bool BadSubDataDisplayInternal
        {
            get
            {
                // This reuses the CanUseImmediateDraw flag bit, so setting one changes the other.
                return this.GetFlag(BasicObjectFlag.CanUseImmediateDraw);
            }

            set
            {
                this.SetFlag(BasicObjectFlag.CanUseImmediateDraw, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the front panel controller synchronizes its own display and uses glance,
        /// or whether the indicator is user synchronized and uses draw.
        /// </summary>
        public bool SynchronousDisplay
        {
            get
            {
                // Stored in the NoTextEditMask flag bit; reading or writing either affects both.
                return this.GetFlag(BasicObjectFlag.NoTextEditMask);
            }

            set
            {
                this.SetFlag(BasicObjectFlag.NoTextEditMask, value);
            }
        }

        /// <summary>
        /// Gets or sets the data display object for this controller.
        /// </summary>
        [HeapTagName(HeapTagName.DataDisplay)]
        [TagDataType(TagDataType.ScopedObject)]
        public DataDisplay? DataDisplay
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the data space offset.
        /// </summary>
        /// <remarks>
        /// This is a pointer stored in the heap as an Int32.
        /// </remarks>
        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int DataspaceOffset
        {
            // Read but ignored as a pointer value, so it is meaningless after loading.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the data space type index.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(TagDataType.Int32)]
        public int DataspaceTypeIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the connection number for the front panel controller.
        /// </summary>
        [HeapTagName(HeapTagName.ConnectionNumber)]
        [TagDataType(TagDataType.Int16)]
        public short ConnectionNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the terminal count for the front panel controller.
        /// </summary>
        [HeapTagName(HeapTagName.TerminalCount)]
        [TagDataType(TagDataType.Int32)]
        public int TerminalCount
        {
            // Reading gives the real terminal count, but writing only reserves list capacity, so a
            // count set and then read can differ until terminals are added.
            get
            {
                return this.Terminals.Count;
            }

            set
            {
                this.Terminals.Capacity = value;
            }
        }

        /// <summary>
        /// Gets or sets the default value for a front panel control.
        /// </summary>
        [HeapTagName(HeapTagName.DefaultData)]
        [TagDataType(TagDataType.Special0)]
        [SpecialParserType("DDOOrDCOValueTypeParser")]
        public ClassicValue? DefaultValue
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the underlying binary value for the default value of the front control,
        /// provided updated into the heap through <see cref="SetData"/>.
        /// </summary>
        /// <remarks>
        /// This should be <see langword="null"/> except during heap flattening, where this will be set by
        /// <see cref="SetData(byte[])" /> if the original on-disk data needs to be written back out
        /// again, like if the heap data needs to be changed downstream to support older versions of LabVIEW.
        /// </remarks>
        public byte[]? RawDefaultValue
        {
            // Null unless SetData was called.
            get;
            private set;
        }

        /// <summary>
        /// Gets the type of parameter call that this front panel control should be associated with.
        /// </summary>
        public ParameterCallUsage CallUsage
        {
            get
            {
                // Flags are checked in priority order: a floating flag means dynamic dispatch even
                // when the async or non-function flags are also set.
                if (this.GetFlag(BasicObjectFlag.FloatingMask))
                {
                    return ParameterCallUsage.DynamicDispatch;
                }
                else if (this.GetFlag(BasicObjectFlag.AsyncMask))
                {
                    return ParameterCallUsage.Required;
                }
                else if (this.GetFlag(BasicObjectFlag.NonFunctionMask))
                {
                    return ParameterCallUsage.Recommended;
                }
                else
                {
                    // With none of the three flags set, the parameter is optional.
                    return ParameterCallUsage.Optional;
                }
            }
        }

        internal override IEnumerable<BasicObject> Children
        {
            get
            {
                // The DataDisplay is yielded even when it is null, so traversal gets a null child
                // if there is no display.
                yield return this.DataDisplay!;
            }
        }

        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // The controller itself produces nothing; its display is converted as a child.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Gets the name of the control.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                // With no display or no control name, the name is empty rather than null.
                return this.DataDisplay?.ControlName ?? string.Empty;
            }
        }

        /// <summary>
        /// Indicates whether the current INameSource is equal to another INameSource.
        /// </summary>
        /// <param name="other">INameSource to compare with this object.</param>
        /// <returns>Returns <see langword="true"/> if the current object is equal to the other parameter; otherwise, returns <see langword="false"/>.</returns>
        public bool Equals(INameSource? other)
        {
            // Equality is identity only: two controllers with the same name are still unequal.
            return object.ReferenceEquals(other, this);
        }

        /// <summary>
        /// Updates the underlying heap data.
        /// </summary>
        /// <param name="data">The data.</param>
        public void SetData(byte[] data)
        {
            // Keeps the caller's array as given, with no copy; null is allowed.
            this.RawDefaultValue = data;
        }

        /// <summary>
        /// An enumeration of the different types of parameter usages
        /// </summary>
        public enum ParameterCallUsage
        {
            /// <summary>
            /// The parameter is required
            /// </summary>
            Required,

            /// <summary>
            /// The parameter is recommended
            /// </summary>
            Recommended,

            /// <summary>
            /// The parameter is optional
            /// </summary>
            Optional,

            /// <summary>
            /// The parameter's ID is variable
            /// </summary>
            DynamicDispatch
        }
    }
}
