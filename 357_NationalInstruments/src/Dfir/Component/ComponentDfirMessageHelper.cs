using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.Resources;
using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Helpers that build error messages for the component transforms.
    /// </summary>
    internal static class ComponentDfirMessageHelper
    {
        public static string FormatComponentGTypeMembersNames(IEnumerable<QualifiedName> memberNames)
        {
            // An empty list gives an empty string, and CreateFormattedDfirErrorWithMemberFunction
            // then adds no attribute.
            if (!memberNames.Any())
            {
                return string.Empty;
            }

            // Only the last part of each name is used; for example, members a.b and c.d give "{ b,
            // d }".
            var builder = new StringBuilder("{ ");
            builder.Append(string.Join(", ", memberNames.Select(m => m.Last)));
            builder.Append(" }");
            return builder.ToString();
        }

        /// <summary>
        /// This helper method produces the DFIR Message representing that the UI element has an invalid name.
        /// The message itself is a formatted string of the subtype name and it's invalid UI element name.
        /// </summary>
        public static DfirMessage CreateFormattedDfirErrorWithComponentSubtypeName(string transformCategory, MessageDescriptor descriptor, string displayName)
        {
            // The display name is attached under the error annotation title so the localized
            // message can show it.
            var dfirMessage = ComponentModelOfComputationUserMessages.CreateDfirErrorForComponentErrorCode(descriptor, transformCategory);

            dfirMessage.AddAttribute(LocalizedStrings.ComponentMocErrorAnnotation, displayName, true);

            return dfirMessage;
        }

        /// <summary>
        /// This helper method produces a DFIR Message that carries the given member function names as an attribute.
        /// </summary>
        public static DfirMessage CreateFormattedDfirErrorWithMemberFunction(string transformCategory, MessageDescriptor descriptor, string attributeName, string memberFunctions)
        {
            var dfirMessage = ComponentModelOfComputationUserMessages.CreateDfirErrorForComponentErrorCode(descriptor, transformCategory);
            // A null or empty list of names adds no attribute, so the error is reported with no
            // member detail.
            if (!string.IsNullOrEmpty(memberFunctions))
            {
                dfirMessage.AddAttribute(attributeName, memberFunctions, true);
            }
            return dfirMessage;
        }
    }
}
