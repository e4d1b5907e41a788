/*
 * Defines a data item type for interrupts to listen for and how the visitor pattern reaches it.
 * Create builds a self-sustaining Int32 input item under a fixed name and ensures its call state.
 * AcceptVisitor gives VI visitors a dedicated visit, with the base visit placed before or after
 * it.
 */
using System;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Design;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Data item that represents interrupts to listen for.
    /// </summary>
    public class InterruptsToListenForDataItem : DataItem
    {       
        /// <summary>
        /// Constructor.
        /// </summary> 
        public InterruptsToListenForDataItem() 
            : base()
        {
        }

        /// <summary>
        /// Create data item.
        /// </summary>
        /// <param name="vi">The VI we are creating the data item for.</param>
        /// <returns>An interrupts to listen for data item.</returns>
        public static new InterruptsToListenForDataItem Create(VirtualInstrument vi)
        {
            // Create hides the base DataItem.Create, and the name passed here is fixed, so every
            // item it creates gets the same identifier.
            InterruptsToListenForDataItem interruptsDataItem = DataItem.Create<InterruptsToListenForDataItem>(vi, "InterruptsToListenFor_16B03592_CD76_4D58_8DC3_E3C3091E327A", BuiltinDataType.Int32, true, 0, 0);
            interruptsDataItem.IsSelfSustaining = true;
            interruptsDataItem.CallDirection = ParameterCallDirection.Input;
            // EnsureCallState runs after IsSelfSustaining and CallDirection are set, so it sees
            // both settings.
            interruptsDataItem.EnsureCallState();
            return interruptsDataItem;
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // A BaseCalling of Pre runs the base visit first and Post runs it afterwards; any
                // other value skips the base visit for VI visitors.
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Pre)
                {
                    base.AcceptVisitor(visitor);
                }

                virtualInstrumentVisitor.VisitInterruptsToListenForDataItem(this);

                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Post)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Visitors that are not VI visitors get only the base visit.
                base.AcceptVisitor(visitor);
            }
        }
    }
}
