/*
 * Abstract event tunnel node whose default size is 25 by 20, taken from its two static dimensions.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Compiler;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    public abstract class DynamicEventRegistrationNode : EventTunnel
    {
        /// <summary>
        /// Read by DefaultSize each time it is evaluated, so the width and height are shared by
        /// every subclass.
        /// </summary>
        public static readonly float NodeWidth = 25;
        public static readonly float NodeHeight = 20;

        protected DynamicEventRegistrationNode()
        {
        }

        public override SMSize DefaultSize => new SMSize(NodeWidth, NodeHeight);
    }
}
