using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW.DFIR;
using VirtualMachine.TextCompiler;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation
{
    /// <summary>
    /// Builds DFIR nodes for one expression tree onto a single diagram; each call creates new
    /// nodes, so translating the same tree twice adds duplicate nodes.
    /// </summary>
    public class AstToDFIR
    {
        private Diagram _diagram;
        /// <summary>
        /// Index 0 to 3 hold the terminals for variables A to D; LeafToDFIR assumes at least as
        /// many entries as the highest letter used.
        /// </summary>
        private List<BorderNode> _variables;
        /// <summary>
        /// Converts the text math expression to DFIR nodes
        /// </summary>
        /// <param name="currentDiagram">Diagram object that DFIR conversion to target</param>
        /// <param name="inputList">the borderNode input.</param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public AstToDFIR(Diagram currentDiagram, List<BorderNode> inputList)
        {
            _diagram = currentDiagram;
            _variables = inputList;
        }

        /// <summary>
        /// Find and return the type of nodes according to the string value
        /// </summary>
        /// <param name="nodeType"> the string</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private Terminal StringToDFIRNodeMapper(string nodeType)
        {
            // Creates exactly one primitive on the diagram per call and returns its output
            // terminal; callers find the inputs through the output's parent node.
            Node dummyNode;
            switch (nodeType)
            {
                case "+":  //+
                    dummyNode = AddPrimitive.Create(_diagram);
                    break;
                case "negate":  //negate
                    dummyNode = NegatePrimitive.Create(_diagram);
                    break;
                case "-":  //-
                    dummyNode = SubtractPrimitive.Create(_diagram);
                    break;
                case "*":  //*
                    dummyNode = MultiplyPrimitive.Create(_diagram);
                    break;
                case "/":  // /
                    dummyNode = DividePrimitive.Create(_diagram);
                    break;
                case "^":  // ^
                    dummyNode = PowerOfXPrimitive.Create(_diagram);
                    break;
                case "floor": //floor
                    dummyNode = RoundTowardMinusInfinityPrimitive.Create(_diagram);
                    break;
                case "ceil": //ceil
                    dummyNode = RoundTowardPlusInfinityPrimitive.Create(_diagram);
                    break;
                case "rnd": //rnd
                case "round": 
                    dummyNode = RoundToNearestPrimitive.Create(_diagram);
                    break;
                case "abs": //abs
                    dummyNode = AbsoluteValuePrimitive.Create(_diagram);
                    break;
                case "sin": //sin or sine
                case "sine": 
                    dummyNode = SinePrimitive.Create(_diagram);
                    break;
                case "cos": //cos or cosine
                case "cosine": 
                    dummyNode = CosinePrimitive.Create(_diagram);
                    break;
                case "tan": //tan or tangent
                case "tangent": 
                    dummyNode = TangentPrimitive.Create(_diagram);
                    break;
                case "asin": //asin
                    dummyNode = InverseSinePrimitive.Create(_diagram);
                    break;
                case "acos": //acos
                    dummyNode = InverseCosinePrimitive.Create(_diagram);
                    break;
                case "atan": //atan
                    dummyNode = InverseTangentPrimitive.Create(_diagram);
                    break;
                case "sqrt": //sqrt
                    dummyNode = SquareRootPrimitive.Create(_diagram);
                    break;
                case "log": //log
                    dummyNode = LogarithmBase10Primitive.Create(_diagram);
                    break;
                case "ln": //ln
                    dummyNode = NaturalLogarithmPrimitive.Create(_diagram);
                    break;
                case "%":  //%
                    // QuotientAndRemainder has two outputs, so the generic first-output lookup
                    // below could pick the quotient; returning the remainder here makes "%" behave
                    // as modulo.
                    dummyNode = QuotientAndRemainderPrimitive.Create(_diagram);
                    //since the FunctionMathBlock only output 1 terminal for remainder, overload the return function with the return type of only remainder terminal 
                    return ((QuotientAndRemainderPrimitive)dummyNode).RemainderTerminal;
                default:
                    // Any operator or function name not listed aborts the whole translation,
                    // leaving any nodes already created on the diagram.
                    throw new NotImplementedException("Invalid operand: " + nodeType);
            }

            // Assumes every other primitive here has at least one output terminal; First throws if
            // none is found.
            return (from Terminal t in dummyNode.Terminals where Terminal.IsOutput(t) select t).First();

        }

        /// <summary>
        /// Run the DFIR node function on the ast expression
        /// node with and build the diagram
        /// </summary>
        /// <param name="expression"> Ast tree Node</param>
        /// <returns>Terminal for the output </returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public Terminal BinaryToDFIR(AstNode expression)
        {

            Terminal xTerminal;
            Terminal yTerminal;

            // Children are translated before the operator node is created, so operand nodes are
            // added to the diagram first.
            xTerminal = ToDFIR(expression.Children[0]);
            yTerminal = ToDFIR(expression.Children[1]);

            Terminal output = null;

            output = StringToDFIRNodeMapper(expression.Op.Value);

            // Binary primitives are reached by reflection, so the node made for this operator must
            // expose XTerminal and YTerminal properties; a unary-only name would give a null
            // property and fail on GetValue.
            var xTerminalPropertyInfo = output.ParentNode.GetType().GetProperty("XTerminal");
            var yTerminalPropertyInfo = output.ParentNode.GetType().GetProperty("YTerminal");

            Terminal DFIRmapXTerminal = (Terminal)xTerminalPropertyInfo.GetValue(output.ParentNode, null);
            Terminal DFIRmapYTerminal = (Terminal)yTerminalPropertyInfo.GetValue(output.ParentNode, null);

            // Child 0 is the left operand and goes to X, child 1 to Y; this order matters for "-",
            // "/", "^" and "%".
            xTerminal.WireTo(DFIRmapXTerminal);
            yTerminal.WireTo(DFIRmapYTerminal);

            return output;
        }

        /// <summary>
        /// convert the text to double constant or variable
        /// </summary>
        /// <param name="expression"> Ast tree Node</param>
        /// <returns>Terminal </returns>
        public Terminal LeafToDFIR(AstNode expression)
        {
            if (expression.Op.TokenType == TokenType.Number)
            {
                //replace , to . if a , is found
                expression.Op.Value = expression.Op.Value.Replace(',', '.');
                // Parsed as float, so the constant carries single precision, e.g. 0.1 is stored as
                // about 0.100000001.
                Constant dummyDoubleConst = Constant.Create(_diagram, float.Parse(expression.Op.Value, CultureInfo.InvariantCulture));
                return dummyDoubleConst.OutputTerminal;
            }
            else if (expression.Op.TokenType == TokenType.Name)
            {
                // Variable names are case-insensitive: "a" and "A" both map to the first input.
                switch (expression.Op.Value.ToUpperInvariant())
                {

                    case "A":
                        // Returns an existing inner terminal rather than a new node, so a variable
                        // used several times fans out from the same terminal.
                        return _variables[0].GetInnerTerminal(0,0);
                    case "B":
                        return _variables[1].GetInnerTerminal(0, 0);
                    case "C":
                        return _variables[2].GetInnerTerminal(0, 0);
                    case "D":
                        return _variables[3].GetInnerTerminal(0, 0);
                    default:
                        throw new NotImplementedException("Not a recognized variable: " + expression.Op.Value);
                }
            }
            throw new NotImplementedException("Invalid expression, can't handle: " + expression.Op.Value);
        }


        /// <summary>
        /// Run depending on the expression type
        /// </summary>
        /// <param name="expression">current expresion</param>
        /// <returns>Terminal </returns>
        public Terminal ToDFIR(AstNode expression)
        {
            // Dispatch is by child count only; a node with more than two children is treated as a
            // leaf.
            if (expression.Children.Count == 2)  // binary operator
            {
                return this.BinaryToDFIR(expression);
            }
            else if (expression.Children.Count == 1) //Unary operator
            {
                return this.UnaryToDFIR(expression);
            }
            else  //leaf node
            {
                return this.LeafToDFIR(expression);
            }
        }
        /// <summary>
        /// convert the FunctionMathBlock node to DFIR node
        /// </summary>
        /// <param name="expression">AstNode</param>
        /// <returns></returns>
        private Terminal UnaryToDFIR(AstNode expression)
        {
            Terminal inputTerminal;
            Terminal dummyTerminal;

            inputTerminal = ToDFIR(expression.Children[0]);
            //Replace the "-" (unary -) to "negate" and convert the input to negative value
            if (expression.Op.Value == "-")
            {
                expression.Op.Value = "negate";
            }

            dummyTerminal = StringToDFIRNodeMapper(expression.Op.Value);

            // Wires the operand to the first input terminal of the new node, which assumes the
            // unary primitives have one input.
            inputTerminal.WireTo((from Terminal t in dummyTerminal.ParentNode.Terminals where Terminal.IsInput(t) select t).First());

            return dummyTerminal;
        }
    }
}
