using System;
using System.Reflection;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Contains a method for constructing an obsolete member message.
    /// </summary>
    public static class ObsoleteMemberUserMessage
    {
        /// <summary>
        /// Constructs an obsolete member error or warning depending on the given function.
        /// </summary>
        /// <param name="severity">Obsolete member message severity: error or warning</param>
        /// <param name="obsoleteMember">Name of obsolete member or type</param>
        /// <param name="workaround">Suggestion of alternative workaround</param>
        /// <returns>Error message.</returns>
        public static DfirMessage Create(MessageSeverity severity, MemberInfo obsoleteMember, string workaround)
        {
            // The member name is always attached; Name throws if obsoleteMember is null.
            DfirMessage message = new DfirMessage(severity, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.ObsoleteMethodOrProperty);
            message.AddAttribute("Name", obsoleteMember.Name);
            // When the workaround is null or empty the attribute is left out, so the message
            // carries only the name.
            if (!string.IsNullOrEmpty(workaround))
            {
                message.AddAttribute("Workaround", workaround);
            }
            return message;
        }
    }
}
