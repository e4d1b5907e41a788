using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Matlab.Interop;
using NationalInstruments.SourceModel;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Matlab.Compiler
{
    /// <summary>
    /// This class performs semantic checks pre-creation of DSFIR
    /// </summary>
    public class MatlabEntryPointSemanticAnalysisTransform : IAsyncDfirTransform
    {
        /// <summary>
        /// Performs the checks on the entry point dfir so that any issues can be flagged back to the user before compilation
        /// </summary>
        /// <param name="dfirRoot">The root of the dfir graph that needs to be checked.</param>
        /// <param name="cancellationToken">Cancellation token about triggering the transform.</param>
        /// <returns>A task that completes once the transform has finished executing the semantic analysis checks.</returns>
        public Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Checks cancellation before any messages are attached to the graph.
            cancellationToken.ThrowIfCanceled();
            //file path
            var mFilePath = GetMFilePath(dfirRoot);
            // Null, blank, or relative paths with a directory part are all reported as an invalid
            // file path.
            if (string.IsNullOrWhiteSpace(mFilePath) || IsInvalidFilePath(mFilePath))
            {
                DfirMessageHelper.SetDfirMessage(dfirRoot, MatlabDfirMessages.InvalidMatlabFilePath);
            }
            else if (IsInvalidMatlabName(LongPath.GetFileNameWithoutExtension(mFilePath)))
            {
                // The script name is checked only when the path passed; e.g. "2run.m" gives
                // "2run", which fails because it starts with a digit.
                DfirMessageHelper.SetDfirMessage(dfirRoot, MatlabDfirMessages.InvalidFunctionOrScriptName);
            }
            //for each parameter
            foreach (var dataAccessor in dfirRoot.DataItems.SelectMany(di => di.DataAccessors))
            {
                //get matlab parameter name
                var paramName = dataAccessor.GetMatlabParameterName();
                // Accessors without a MATLAB parameter name are skipped and get no messages.
                if (paramName != null)
                {
                    //is a valid name
                    if (IsInvalidMatlabName(paramName))
                    {
                        // The checks are an else-if chain, so each accessor gets at most one
                        // message, and the name check comes first.
                        DfirMessageHelper.SetDfirMessage(dataAccessor, MatlabDfirMessages.InvalidParameterName);
                    }
                    //if is a valid type - i.e.: is not file, folder, variant, typedef enum, refnum or enum
                    else if (ValriTorChecker.HasUnsupportedType(dataAccessor.Terminal.DataType))
                    {
                        DfirMessageHelper.SetDfirMessage(dataAccessor, MatlabDfirMessages.UnsupportedType);
                    }
                    //if it is a valid field name
                    else if (HasInvalidFieldName(dataAccessor.Terminal.DataType))
                    {
                        DfirMessageHelper.SetDfirMessage(dataAccessor, MatlabDfirMessages.InvalidFieldName);
                    }
                }
            }
            // All checks run synchronously, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Expects exactly one MethodCall on the diagram; Single throws otherwise. The cast throws
        /// if the path terminal's ultimate source is not a Constant.
        /// </summary>
        private string GetMFilePath(DfirRoot dfir)
        {
            return (string)((NationalInstruments.Dfir.Constant)WiringHelpers.GetUltimateSourceTerminal(
                dfir.BlockDiagram.GetAllNodes().OfType<NationalInstruments.Dfir.MethodCall>().Single().GetTerminalByName(MatlabEntryPointMocPlugin.PathTerminalName)).ParentNode).Value;
        }

        /// <summary>
        /// Determines if the path is invalid
        /// </summary>
        /// <param name="path">file path</param>
        /// <returns>true if path is invalid otherwise false</returns>
        private static bool IsInvalidFilePath(string path)
        {
            // A bare file name such as "f.m" has an empty directory part and counts as valid.
            bool empty = string.IsNullOrEmpty(LongPath.GetDirectoryName(path));
            bool isRooted = LongPath.IsPathRooted(path);
            // Invalid only when the path has a directory part and is not rooted. "C:\a\f.m" is
            // valid and "a\f.m" is invalid.
            return !(empty || isRooted);
        }

        /// <summary>
        /// Determines if the Matlab name is not valid
        /// https://www.mathworks.com/help/matlab/ref/matlab.lang.makevalidname.html
        /// </summary>
        /// <param name="name">The Matlab name to check is valid</param>
        /// <returns>true if the name is invalid otherwise false</returns>
        private static bool IsInvalidMatlabName(string name)
        {
            // Matches one letter, then letters, digits or underscores. An empty string does not
            // match and is reported invalid.
            var valididtyChecker = new Regex(@"^[A-Za-z][A-Za-z0-9_]*$"); // equivalent to "^[A-Za-z][a-zA-Z_0-9]*$"
            // IsMatch throws on null, so callers must pass a non-null name.
            return !valididtyChecker.IsMatch(name);
        }

        //valid field name which is a lot easier since it doesn't include '(' and ')' 
        //https://www.mathworks.com/help/matlab/matlab_prog/generate-field-names-from-variables.html
        private static bool HasInvalidFieldName(ValriTor type)
        {
            // Clusters map to MATLAB structures, so their field names must be valid MATLAB names.
            if (type.IsCluster())
            {
                var fields = type.GetFields();
                //check this level for invalid names
                if (fields.Select(t => t.GetUserDefinedName()).Any(IsInvalidMatlabName))
                {
                    // Field names at this level are checked before any nested cluster.
                    return true;
                }
                //then check sub levels
                return fields.Select(t => t.GetDataType()).Any(HasInvalidFieldName);
            } 
            else if (type.IsArray())
            {
                // Arrays are checked through their element type, so clusters inside arrays are
                // checked as well.
                return HasInvalidFieldName(type.GetElementType());
            }
            else
            {
                // Other types have no field names and cannot fail this check.
                return false;
            }
        }
    }
}
