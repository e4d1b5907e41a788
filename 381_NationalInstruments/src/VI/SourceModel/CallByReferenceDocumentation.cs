/*
 * Supplies the display name and description for a call-by-reference node, picking localized text
 * from the node's call style. The node is kept and its style is read again on every property get,
 * so the text matches the style at the time of the call. Name and Description branch over the same
 * three styles, and InstanceName reuses Name.
 */
using System;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Implementation of IDocumentation for a CallByReference
    /// </summary>
    public class CallByReferenceDocumentation : IDocumentation
    {
        /// <summary>
        /// Not checked for null here; a null node would make each getter throw when it reads the
        /// style.
        /// </summary>
        readonly CallByReference _node;

        /// <summary>
        /// Constructor of CallByReference documentation
        /// </summary>
        /// <param name="node">CallByReference node</param>
        public CallByReferenceDocumentation(CallByReference node)
        {
            _node = node;
        }

        /// <summary>
        /// Name of the CallByReference node
        /// </summary>
        public string Name
        {
            get
            {
                var retVal = String.Empty;

                switch (_node.CallByReferenceStyle)
                {
                    case Dfir.CallByReferenceStyles.CallByReference:
                        retVal = LocalizedStrings.CallByReferenceDocumentation_CallByReferenceName;
                        break;
                    case Dfir.CallByReferenceStyles.StartAsynchronousCall:
                        retVal = LocalizedStrings.CallByReferenceDocumentation_StartAsycnhronousCallName;
                        break;
                    case Dfir.CallByReferenceStyles.WaitOnAsynchronousCall:
                        retVal = LocalizedStrings.CallByReferenceDocumentation_WaitOnAsycnhronousCallName;
                        break;
                    // Any style other than the three listed leaves the name as an empty string
                    // rather than throwing.
                    default:
                        break;
                }

                return retVal;
            }
        }

        /// <summary>
        /// Description of the CallByReference node.
        /// </summary>
        public string Description
        {
            get
            {
                var retVal = String.Empty;

                switch (_node.CallByReferenceStyle)
                {
                    case Dfir.CallByReferenceStyles.CallByReference:
                        retVal = LocalizedStrings.CallByReferenceDocumentation_CallByReferenceDescription;
                        break;
                    case Dfir.CallByReferenceStyles.StartAsynchronousCall:
                        retVal = LocalizedStrings.CallByReferenceDocumentation_StartAsycnhronousCallDescription;
                        break;
                    case Dfir.CallByReferenceStyles.WaitOnAsynchronousCall:
                        retVal = LocalizedStrings.CallByReferenceDocumentation_WaitOnAsycnhronousCallDescription;
                        break;
                    // This mapping mirrors Name, so an unlisted style gives an empty description;
                    // a new style needs a case in both switches.
                    default:
                        break;
                }

                return retVal;
            }
        }

        /// <summary>
        /// The name of this specific instance of a node.
        /// </summary>
        public string InstanceName
        {
            get
            {
                // No per-instance detail is added: this is the style-based Name, so two nodes with
                // the same style share the same instance name.
                return Name;
            }
        }
    }
}
