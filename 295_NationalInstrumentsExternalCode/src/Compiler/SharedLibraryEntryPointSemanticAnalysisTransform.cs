using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using System.Threading.Tasks;

namespace NationalInstruments.ExternalCode.Compiler
{
    // Semantic analysis for SharedLibraryEntryPoints: checks Dfir for entrypoint-specific errors.
    internal class SharedLibraryEntryPointSemanticAnalysisTransform : IAsyncDfirTransform
    {
        /// <summary>
        /// Attaches a message to the terminal for the given parameter, trying the input terminal
        /// first and then the output one. If neither exists, the message goes on the MethodCall
        /// itself so it is never dropped.
        /// </summary>
        private void SetDfirMessageOnTerminalFromParameterIndex(MethodCall methodCall, int parameterIndex, DfirMessage message)
        {
            // Since these loops look over directed data inputs and data outputs, there should be no more than
            // one terminal with the corresponding call index. This is not guarded by the type system, however.
            
            var terminal =
                methodCall.GetTerminalFromCallIndex(parameterIndex, Direction.Input) ??
                methodCall.GetTerminalFromCallIndex(parameterIndex, Direction.Output);
            // A null terminal means no input or output carries this call index any more, for
            // example after the diagram changed.
            if (terminal != null)
            {
                terminal.SetDfirMessage(message);
            }
            else
            {
                // The relevant terminal doesn't exist anymore, so show at the methodCall level Dfir message.
                methodCall.SetDfirMessage(message);
            }
        }

        /// <inheritdoc />
        public Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // This is a lazy query. Count() and First() below each walk the diagram nodes again.
            var methodCalls = dfirRoot.BlockDiagram.Nodes.OfType<MethodCall>();

            //Test 1: Every entry point Dfir should have exactly 1 MethodCall
            if (methodCalls.Count() != 1)
            {
                // A graph shape other than one MethodCall is an internal error, not a user error,
                // so it throws instead of adding a message.
                throw new InvalidStateException("Got wrong number of MethodCall's (" + methodCalls.Count() + ") in SharedLibraryEntryPoint Dfir graph: " +
                    dfirRoot.Name.ToNameDisplayString());
            }
            // Test 1 guarantees there is exactly one node here.
            var methodCall = methodCalls.First();

            //Test 2: Too many parameters
            if (methodCall.Terminals.Count > 512)
            {
                // The count is of terminals, not declared parameters, so inputs and outputs are
                // both counted. Analysis carries on after this message so later tests can still
                // report.
                methodCall.SetDfirMessage(ExternalCodeDfirMessages.TooManyParameters);
            }
            var methodSignature = methodCall.MethodSignature;

            //Test 3: Every MethodCall should have a valid method signature
            if (methodSignature.IsUnset())
            {
                throw new InvalidStateException("No MethodSignature on MethodCall in SharedLibraryEntryPoint Dfir graph: " +
                    dfirRoot.Name.ToNameDisplayString());
            }

            //Test 4: Every MethodCall should have a NativeMethodType method signature 
            if (!NationalInstruments.DataTypes.NativeMethodType.IsNativeMethodType(methodSignature))
            {
                throw new InvalidStateException("MethodCall was not a NativeMethodType in SharedLibraryEntryPoint Dfir graph: " +
                    dfirRoot.Name.ToNameDisplayString());
            }
            
            //Test 5: Entry point name only contains valid characters
            var entryPointName = methodSignature.GetName();
            // Rejects null, empty, or any whitespace anywhere in the name. For example, "my func"
            // fails and "my_func" passes.
            if (string.IsNullOrEmpty(entryPointName) || entryPointName.Any(c => char.IsWhiteSpace(c)))
            {
                methodCall.SetDfirMessage(ExternalCodeDfirMessages.InvalidEntryPointName);
            }

            //Test 6: Parameter name is unique. Also performs the other parameter tests while looping.
            var parameters = methodSignature.GetParameters().ToArray();
            // First pass: counts how often each user-defined name occurs. The second pass then
            // flags every occurrence of a duplicate, not only the later ones. For example, names
            // a, b, a give counts a=2 and b=1, so parameters 0 and 2 are flagged.
            Dictionary<string, int> parameterNames = new Dictionary<string, int>();
            for (int i = 0; i < parameters.Length; i += 1)
            {
                string parameterName = parameters[i].GetUserDefinedName();
                if (!parameterNames.ContainsKey(parameterName))
                {
                    parameterNames[parameterName] = 1;
                }
                else
                {
                    parameterNames[parameterName] = parameterNames[parameterName] + 1;
                }               
            }

            // The loop index i is used as the call index when finding the terminal, so parameter
            // order must match terminal call indices.
            for (int i = 0; i < parameters.Length; i += 1)
            {
                string parameterName = parameters[i].GetUserDefinedName();
                // Every name was counted in the first pass, so this lookup cannot miss.
                if (parameterNames[parameterName] > 1)
                {
                    SetDfirMessageOnTerminalFromParameterIndex(methodCall, i, ExternalCodeDfirMessages.DuplicateParameterName);
                }

                ValriTor parameterType = parameters[i].GetDataType();

                // All parameters need a name. (NativeMethodParameterType.IsParameter already applied in GetParameters)
                if (string.IsNullOrWhiteSpace(parameterName))
                {
                    SetDfirMessageOnTerminalFromParameterIndex(methodCall, i, ExternalCodeDfirMessages.ParameterNameCannotBeEmpty);
                }

                // Type checks look through the call-library attribution layer when one exists, so
                // void and instance-data-pointer checks see the underlying type.
                ValriTor attributedParameterType;

                if (NativeMethodParameterType.IsCallLibraryAttributedLayerCreated(parameterType))
                {
                    attributedParameterType = parameterType.GetAttributedType();
                }
                else
                {
                    attributedParameterType = parameterType;
                }

                //Logic: If I want void as my parameter, I shouldn't have added it in the first place.
                if (attributedParameterType.IsVoid())
                {
                    // A void parameter skips the size and constant checks, so it gets only this
                    // message.
                    SetDfirMessageOnTerminalFromParameterIndex(methodCall, i, ExternalCodeDfirMessages.VoidParameterType);
                }
                else
                {
                    // The unwrapped parameterType is passed here, not the attributed one.
                    // DoMinimumSizeChecks does its own unwrapping.
                    DoMinimumSizeChecks(parameterType, methodCall, i, parameters);

                    // An instance data pointer parameter cannot be marked constant.
                    if (NativeMethodParameterType.IsConstant(parameterType) && attributedParameterType.EqualsWithoutModifiers(NativeMethodParameterType.InstanceDataPointer))
                    {
                        // Needs both conditions: the constant flag read from the wrapped type, and
                        // the attributed type equal to InstanceDataPointer ignoring modifiers.
                        SetDfirMessageOnTerminalFromParameterIndex(methodCall, i, ExternalCodeDfirMessages.ParameterCannotBeConstant);
                    }
                }
            }

            return Task.FromResult((object)null);
        }

        /// <summary>
        /// Runs only when a parameter carries a non-empty minimum-size attribute. The value is
        /// either a non-negative integer literal or the name of another parameter with a numeric or
        /// pointer-sized integer type, possibly behind a pointer.
        /// </summary>
        private void DoMinimumSizeChecks(ValriTor parameterType, MethodCall methodCall, int parameterIndex, IEnumerable<ValriTor> parameters)
        {
            string minimumSize;
            if (NativeMethodParameterType.IsMinimumSizeType(parameterType, out minimumSize))
            {
                if (!string.IsNullOrEmpty(minimumSize))
                {
                    // Unwrapping here happens without checking
                    // IsCallLibraryAttributedLayerCreated. It relies on minimum-size types always
                    // carrying that layer.
                    parameterType = parameterType.GetAttributedType();
                    //Test 7:
                    //The parameter must be a one-dimensional array data pointer or a CString.
                    if (!NativeMethodParameterType.IsArrayDataPointer(parameterType) ||
                        NativeMethodParameterType.GetArrayTypeFromArrayDataPointer(parameterType).GetRank() != 1)
                    {
                        // A type that is not a rank-1 array data pointer is still accepted if it
                        // is a CString.
                        if (!parameterType.EqualsWithoutModifiers(NativeMethodParameterType.CString))
                        {
                            SetDfirMessageOnTerminalFromParameterIndex(methodCall, parameterIndex, ExternalCodeDfirMessages.InvalidMinimumSize);
                        }
                    }

                    //Test 8: Check the attribute value actually corresponds to a valid parameter.
                    int val;
                    // The literal and parameter-reference branches are exclusive: any string that
                    // parses as an int is never looked up as a parameter name. For example, "0" is
                    // valid, "-1" is flagged, and "len" is looked up.
                    if (int.TryParse(minimumSize, out val))
                    {
                        if (val < 0)
                        {
                            SetDfirMessageOnTerminalFromParameterIndex(methodCall, parameterIndex, ExternalCodeDfirMessages.InvalidMinimumSize);
                        }
                    }
                    else
                    {
                        //If it's not a literal, it needs to be an actual parameter
                        bool foundValriTor = false;
                        // Takes the first parameter with that name. Duplicate names are reported
                        // separately, so only the first is inspected here.
                        var match = parameters.FirstOrDefault(param => param.GetUserDefinedName() == minimumSize);
                        if (!match.IsUnset())
                        {
                            var matchType = match.GetDataType();
                            if (NativeMethodParameterType.IsCallLibraryAttributedLayerCreated(matchType))
                            {
                                matchType = matchType.GetAttributedType();
                            }
                            if (matchType.IsPointer())
                            {
                                // Looks through one level of pointer, so a pointer-to-int size
                                // parameter also qualifies.
                                matchType = matchType.GetDereferenceType();
                            }
                            foundValriTor = matchType.IsNumeric() || matchType.IsIntPointer() || matchType.IsUIntPointer(); 
                        }

                        // Reached when no parameter has the name or its type is not numeric.
                        // Either case gives the same message.
                        if (!foundValriTor)
                        {
                            SetDfirMessageOnTerminalFromParameterIndex(methodCall, parameterIndex, ExternalCodeDfirMessages.InvalidMinimumSize);
                        }
                    }
                }
            }
        }
    }
}
