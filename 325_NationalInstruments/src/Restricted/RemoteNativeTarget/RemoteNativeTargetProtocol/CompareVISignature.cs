using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using SpecAndQName = NationalInstruments.Compiler.SpecAndQName;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Class for compare VI signature with powerup signature.
    /// </summary>
    internal class CompareVISignature: ICompareVISignature
    {
        private readonly TargetCompiler _targetCompiler;
        private readonly Func<string, SpecAndQName> _getPackageIdentity;

        /// <summary>
        /// Create a instance for CompareVISignature.
        /// </summary>
        /// <param name="targetCompiler">The TargetCompiler.</param>
        /// <param name="getPackageIdentity">The method returns the SpecAndQName for specific VI.</param>
        public CompareVISignature(TargetCompiler targetCompiler, Func<string, SpecAndQName> getPackageIdentity)
        {
            _targetCompiler = targetCompiler;
            _getPackageIdentity = getPackageIdentity;
        }
        /// <inheritdoc />
        public bool DoVIsMatch(RemoteItemInfo itemInfo)
        {
            // The link identity is turned into a runtime string, then into the editor name for
            // this compiler's target.
            var editorName = GetEditorName(itemInfo.LinkIdentity);

            var builtPackage = GetEditorPackage(editorName);

            // An item with no built package on the editor side never matches, so it counts as
            // different.
            if (builtPackage == null)
            {
                return false;
            }

            var linkobjSignature = GetEditorLinkObjSignature(builtPackage);

            // A match means byte-for-byte equality between the target item's signature and one
            // made from the editor's built binary. Length and order both count.
            return itemInfo.LinkObjSignatureBytes.SequenceEqual(linkobjSignature.SignatureBytes);
        }

        /// <summary>
        /// Get editor name.
        /// </summary>
        /// <param name="linkIdentity">The link identity.</param>
        /// <returns>The editor name.</returns>
        private string GetEditorName(string linkIdentity)
        {
            return ExtendedQualifiedNameHelper.RuntimeNameToEditorName(ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(linkIdentity), _targetCompiler.TargetName);
        }

        /// <summary>
        /// Get the edtior built package for a VI.
        /// </summary>
        /// <param name="runtimeName">The VI runtime name.</param>
        /// <returns>The edtitor BuildPackage.</returns>
        private IBuiltPackage GetEditorPackage(string runtimeName)
        {
            var packageIdentity = _getPackageIdentity(runtimeName);
            return _targetCompiler.GetBuiltPackage(packageIdentity);
        }

        /// <summary>
        /// Get the linkobj signature.
        /// </summary>
        /// <param name="builtPackage">The VI BuildPackage.</param>
        /// <returns>The linkobj signature.</returns>
        private CurrentGenProtocol.Deployment.LinkObjSignature GetEditorLinkObjSignature(IBuiltPackage builtPackage)
        {
            // Get linkobj
            var binary = builtPackage.GetBinary();
            // Built from the package binary on every call; nothing is cached between comparisons.
            return new CurrentGenProtocol.Deployment.LinkObjSignature(binary);
        }
    }
}
