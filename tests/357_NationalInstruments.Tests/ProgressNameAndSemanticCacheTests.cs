/*
 * Covers three separate behaviours. A ProgressToken wait that is already pending ends with false
 * once the token is canceled. Runtime names mapped back to editor names keep each target's own
 * host even when the targets share their last identifier. A SemanticCacheEntry re-stamped with a
 * newer revision differs from the entry it came from, while both copy constructors give an entry
 * equal to their source.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using Xunit;

namespace NationalInstruments.Compiler.Tests
{
    /// <summary>
    /// A canceled progress token, the runtime-to-editor name cache, and copies of semantic cache
    /// entries.
    /// </summary>
    public class ProgressNameAndSemanticCacheTests
    {
        [Fact]
        public async Task AWaitEndsWithFalseWhenTheTokenIsCanceled()
        {
            var token = new ProgressToken("wait");
            // The wait starts before the cancellation and gets a token that can't cancel, so only
            // MarkCanceled can end it.
            var wait = token.WaitAsync(CompileCancellationToken.NonCancellableToken);
            token.MarkCanceled();
            Assert.False(await wait);
        }

        [Fact]
        public void TargetsThatShareTheirLastIdentifierGetTheirOwnEditorNames()
        {
            var runtimeName = new QualifiedName("SharedRuntime", "lib", "function").DfirRootNameToRuntimeString();
            // Both targets end in Target, so only the host part can keep the two editor names
            // apart.
            var first = ExtendedQualifiedNameHelper.RuntimeNameToEditorName(runtimeName, new QualifiedName("FirstHost", "Target"));
            var second = ExtendedQualifiedNameHelper.RuntimeNameToEditorName(runtimeName, new QualifiedName("SecondHost", "Target"));
            Assert.Contains("FirstHost", first);
            Assert.Contains("SecondHost", second);
        }

        [Fact]
        public void CopiesOfAReStampedEntryKeepItsContentsMismatch()
        {
            var analyzed = new SemanticCacheEntry(SemanticRevisionId.InitialValue);
            // Copying with the next revision id must give an entry unequal to the analyzed one.
            var restamped = new SemanticCacheEntry(analyzed, SemanticRevisionId.InitialValue.CreateNextSemanticRevisionId());
            Assert.NotEqual(analyzed, restamped);
            // Copying with no revision, or with the entry's own revision, must give an entry equal
            // to the re-stamped one rather than one that matches the analyzed entry.
            Assert.Equal(restamped, new SemanticCacheEntry(restamped));
            Assert.Equal(restamped, new SemanticCacheEntry(restamped, restamped.SemanticRevisionId));
        }
    }
}
