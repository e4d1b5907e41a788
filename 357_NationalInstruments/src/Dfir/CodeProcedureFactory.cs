using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Method for creating <see cref="Frame"/> objects.
    /// </summary>
    public static class CodeProcedureFactory
    {
        /// <summary>
        /// Creates a new <see cref="Frame"/> object.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram for the frame.</param>
        /// <param name="procedure">The <see cref="CodeProcedure"/> for the frame.</param>
        public static Frame CreateFrame(Diagram parentDiagram, CodeProcedure procedure)
        {
            var frame = Frame.Create(parentDiagram);
            // Frames with a procedure get it recorded and have debugging disabled on their inner
            // diagram; plain frames are left untouched.
            if (procedure != CodeProcedure.None)
            {
                frame.SetCodeProcedure(procedure);
                frame.Diagram.SetIsDebuggingAllowed(false);
            }
            return frame;
        }
    }

    /// <summary>
    /// Extension methods for working with <see cref="CodeProcedure"/> on <see cref="Frame"/> objects.
    /// </summary>
    public static class CodeProcedureExtensions
    {
        internal static void SetCodeProcedure(this Frame frame, CodeProcedure procedure)
        {
            frame.SetAttribute(GetFrameCodeProcedureAttributeToken(frame.DfirRoot), procedure);
        }

        public static CodeProcedure GetCodeProcedure(this Frame frame)
        {
            return frame.GetAttribute(GetFrameCodeProcedureAttributeToken(frame.DfirRoot));
        }

        private static AttributeToken<CodeProcedure> GetFrameCodeProcedureAttributeToken(DfirRoot root)
        {
            // The token is looked up by name on each call, so all frames in one root share a
            // single attribute token; the descriptor's second argument is passed as true.
            return root.GetOrCreateNamedAttributeToken<CodeProcedure>(new AttributeDescriptor("CodeProcedure", true));
        }
    }
}
