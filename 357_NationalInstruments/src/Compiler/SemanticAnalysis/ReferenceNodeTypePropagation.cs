using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Common class to do type propagation for various property, methods, event, and invoke nodes
    /// </summary>
    public static class ReferenceNodeTypePropagation
    {
        /// <summary>
        /// Set the types of the run-time in, run-out, and element terminals
        /// </summary>
        /// <param name="referenceInTerminal">Terminal that provides the object to be operated on (other than events)</param>
        /// <param name="referenceOutTerminal">Reference out terminal if one exists</param>
        /// <param name="elementTerminal">A value or error terminal</param>
        /// <param name="referenceType">Function to determine the type of the reference depending on which terminal is connected</param>
        /// <param name="isSpecificType">Function to determine if the reference is of a specific kind</param>
        /// <param name="defaultReferenceType">Default type of reference if there is no element type</param>
        /// <param name="defaultElementType">Default type of element based on reference type</param>
        public static void SetReferenceAndElementTerminalTypes(
            Terminal referenceInTerminal,
            Terminal referenceOutTerminal,
            Terminal elementTerminal,
            GetReferenceTypeFromElementType referenceType,
            IsSpecificType isSpecificType,
            ValriTor defaultReferenceType,
            GetDefaultElementTypeFromReferenceType defaultElementType
            )
        {
            // The input type is pulled first so that the specific-type check below sees the wired
            // reference type, not a stale one.
            SemanticAnalysisTools.PullInputType(referenceInTerminal);
            // An unwired reference terminal, or a reference that is not of the specific kind,
            // falls through, so the element terminal can still drive the type.
            if (referenceInTerminal.IsConnected && isSpecificType(referenceInTerminal.DataType))
            {
                //reference determines the element type
                elementTerminal.DataType = referenceInTerminal.DataType.GetElementType();
            }
            else if (elementTerminal.IsConnected)
            {
                // The element type has to be pulled before it is read, or the reference type would
                // be derived from an old element type.
                SemanticAnalysisTools.PullInputType(elementTerminal);
                //element terminal determines the reference type
                referenceInTerminal.DataType = referenceType(elementTerminal.DataType);
            }
            else
            {
                //neither input terminal determine the type, try a downstream default type
                //could get a type even if the reference in terminal is unwired

                //determine reference type
                if (SemanticAnalysisTools.PullCompatibleDownstreamType(referenceOutTerminal, isSpecificType))
                {
                    // if we have a downstream reference type pull it upstream to the reference in terminal
                    referenceInTerminal.DataType = referenceOutTerminal.DataType;
                }
                else
                {
                    //no downstream type, try a default type
                    referenceInTerminal.DataType = defaultReferenceType;
                }

                //update the element terminal with the default types
                elementTerminal.DataType = defaultElementType(referenceInTerminal.DataType);
            }
            //wire the reference in terminal type through the reference out terminal
            referenceOutTerminal.DataType = referenceInTerminal.DataType;
        }
    }
}
