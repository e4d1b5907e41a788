/*
 * Serves as a debugger view for a WritableBuffer<T> that arrives only as an IEnumerable. The
 * constructor finds T by reflection and makes a WritableBufferHelper<T> through a shared generic
 * maker. The Unit, Traits and Items properties then read through the non-generic
 * IWritableBufferHelper interface, so the view itself needs no type parameter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    internal sealed class WritableBufferDebugView
    {
        /// <summary>
        /// Hidden from the debugger display, and built once and shared by every view.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static readonly IGenericMaker<Func<IEnumerable, IWritableBufferHelper>> Maker =
            GenericMemberUtility.CreateTypeMaker<IEnumerable, IWritableBufferHelper>(
                typeof (WritableBufferHelper<>));

        private readonly IWritableBufferHelper writableBufferHelper;

        public WritableBufferDebugView(IEnumerable writableBuffer)
        {
            IList<TypeArgumentAssignments> typeArgumentAssignments =
                GenericMemberUtility.GetAssignedTypeArguments(typeof (WritableBuffer<>), writableBuffer.GetType());
            // Takes the first WritableBuffer<> mapping and its single type argument as TData.
            Func<IEnumerable, IWritableBufferHelper> make = Maker.Make(typeArgumentAssignments[0].Assignments[0]);
            this.writableBufferHelper = make(writableBuffer);
        }

        public Unit Unit
        {
            get { return writableBufferHelper.Unit; }
        }

        /// <summary>
        /// Traits and Items start collapsed in the debugger.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Collapsed)]
        public TraitSetBuilder Traits
        {
            get { return writableBufferHelper.Traits; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Collapsed)]
        public Array Items
        {
            get { return writableBufferHelper.Items; }
        }

        private sealed class WritableBufferHelper<TData> : IWritableBufferHelper
        {
            private readonly WritableBuffer<TData> writableBuffer;

            public WritableBufferHelper(WritableBuffer<TData> writableBuffer)
            {
                this.writableBuffer = writableBuffer;
            }

            public Unit Unit
            {
                get { return writableBuffer.Unit; }
            }

            public TraitSetBuilder Traits
            {
                get { return writableBuffer.Traits; }
            }

            public Array Items
            {
                // CollectionDebugView.GetItems builds the element array using the buffer's own
                // TData.
                get { return CollectionDebugView.GetItems<TData>(writableBuffer); }
            }
        }

        private interface IWritableBufferHelper
        {
            Unit Unit { get; }
            TraitSetBuilder Traits { get; }
            Array Items { get; }
        }
    }
}
