/*
 * Supplies the display name and description of a Call By Reference node. It picks localized
 * strings by the node's CallByReferenceStyle, so the same node class documents itself as a plain
 * call, as the start of an asynchronous call, or as a wait on one. Both properties read the style
 * on every access, so a style change on the node is reflected without rebuilding this object.
 */
using NationalInstruments.Dfir;
using NationalInstruments.VI.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the documentation of the Call By Reference element.
    /// </summary>
    /// <seealso cref="NationalInstruments.SourceModel.IDocumentation" />
    /// <seealso cref="CallByReference" />
    public class CallByReferenceDocumentation : IDocumentation
    {
        /// <summary>
        /// Set once in the constructor and dereferenced on every property read, so it must not be
        /// null.
        /// </summary>
        private readonly CallByReference _node;

        /// <summary>Initializes a new instance of the <see cref="CallByReferenceDocumentation" /> class.</summary>
        /// <param name="node">The node whose properties documentation is being gotten.</param>
        public CallByReferenceDocumentation(CallByReference node)
        {
            _node = node;
        }

        /// <inheritdoc />
        public string Name
        {
            get
            {
                // Stays empty for any style value not listed in the switch.
                string name = string.Empty;

                switch (_node.CallByReferenceStyle)
                {
                    // None uses the plain Call By Reference name; ForkNode maps to the
                    // start-asynchronous text and JoinNode to the wait text.
                    case CallByReferenceStyles.None:
                        name = LocalizedStrings.CallByReferenceDocumentation_CallByReferenceName;
                        break;
                    case CallByReferenceStyles.ForkNode:
                        name = LocalizedStrings.CallByReferenceDocumentation_StartAsycnhronousCallName;
                        break;
                    case CallByReferenceStyles.JoinNode:
                        name = LocalizedStrings.CallByReferenceDocumentation_WaitOnAsycnhronousCallName;
                        break;
                }

                return name;
            }
        }

        /// <inheritdoc />
        public string Description
        {
            get
            {
                // Follows the same style mapping as Name, so the name and description always
                // describe the same variant; unlisted styles give an empty description.
                string description = string.Empty;

                switch (_node.CallByReferenceStyle)
                {
                    case CallByReferenceStyles.None:
                        description = LocalizedStrings.CallByReferenceDocumentation_CallByReferenceDescription;
                        break;
                    case CallByReferenceStyles.ForkNode:
                        description = LocalizedStrings.CallByReferenceDocumentation_StartAsycnhronousCallDescription;
                        break;
                    case CallByReferenceStyles.JoinNode:
                        description = LocalizedStrings.CallByReferenceDocumentation_WaitOnAsycnhronousCallDescription;
                        break;
                }

                return description;
            }
        }

        /// <inheritdoc />
        public string InstanceName
        {
            get
            {
                // No per-instance text is produced; an instance reports the same name as its
                // style.
                return Name;
            }
        }
    }
}
