/*
 * Wraps one WiringTransaction value as an ITag whose TagName is a fixed string chosen from that
 * value. The value is set once in the constructor and read back through a property.
 * WiringBatchRule looks for these tags on the parent transaction and skips wire shaping when a
 * StartWiring tag is present, unless a ForceShapingAlways tag is also present.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// The transaction state used by various auto wiring.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    public class WiringTransactionTag : ITag
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WiringTransactionTag"/> class.
        /// </summary>
        /// <param name="wiringTransaction">The state of the wiring transaction.</param>
        public WiringTransactionTag(WiringTransaction wiringTransaction)
        {
            // The setter is private, so the value cannot change after construction, and TagName
            // stays the same for the whole life of the tag.
            this.WiringTransaction = wiringTransaction;
        }

        /// <summary>
        /// Gets ITag.TagName property.
        /// Since WiringTransactionTag implements ITag it also must return its tag name.
        /// </summary>
        public string TagName  
        {
            get 
            {
                // The name is worked out again on every read rather than stored, but it always
                // gives the same result because WiringTransaction never changes.
                return ConvertTagToString(this.WiringTransaction);
            }
        }
        
        /// <summary>
        /// Gets the current state of the wiring transaction.
        /// </summary>
        public WiringTransaction WiringTransaction
        {
            get;
            private set;
        }
         
        /// <summary>
        /// Each listed enum value maps to its own fixed string; the method reads no instance state
        /// and relies only on its argument.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private string ConvertTagToString(WiringTransaction wiringTransaction)
        {
            // Any value that has no case of its own goes to the default branch and returns this
            // initial value unchanged.
            string tagName = string.Empty;
            switch (wiringTransaction)
            {
                case WiringTransaction.StartWiring:
                    {
                        tagName = "Start_Wiring";
                        break;
                    }
                case WiringTransaction.InitialStubWire:
                    {
                        tagName = "Inital_Stub_Wire";
                        break;
                    }
                case WiringTransaction.ExtendWire:
                    {
                        tagName = "Extend_Wire";
                        break;
                    }
                case WiringTransaction.AutoWiring:
                    {
                        tagName = "Auto_Wire";
                        break;
                    }
                case WiringTransaction.DisconnectSelection:
                    {
                        tagName = "Disconnect_Selection";
                        break;
                    }
                case WiringTransaction.RemoveWires:
                    {
                        tagName = "Remove_Wires";
                        break;
                    }
                case WiringTransaction.TackWire:
                    {
                        tagName = "Tack_Wire";
                        break;
                    }
                // In WiringBatchRule, a tag with this value makes shaping run even when a
                // StartWiring tag is also present.
                case WiringTransaction.ForceShapingAlways:
                    {
                        tagName = "Force_Shaping_Always";
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return tagName;
        }
    }
}
