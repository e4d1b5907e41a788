/*
 * Chooses how a distribution member is built: the member's content type picks a strategy, and
 * component members are further split by the subtype of their target's active configuration.
 * Unknown content types and unsupported subtypes throw, so a caller gets either a new strategy or
 * an exception, never null.
 */
using System;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    internal static class DistributionMemberBuildStrategyFactory
    {
        public static IDistributionMemberBuildStrategy Create(DistributionMemberDependencySource member)
        {
            switch (member.MemberContentType)
            {
                case MemberContentType.Component:
                    return CreateMemberBuildStrategyForComponentMember(member);
                case MemberContentType.Eula:
                    return new EulaDistributionMemberBuildStrategy(member);
                // Conversion, support-file and license members all share one strategy.
                case MemberContentType.Conversion:
                case MemberContentType.SupportFile:
                case MemberContentType.License:
                    return new SupportFileDistributionMemberBuildStrategy(member);
                case MemberContentType.Palette:
                    return new PaletteDistributionMemberBuildStrategy(member);
                // Any content type not listed above throws; the exception's message is the enum's
                // type name, not the offending value.
                default:
                    throw new ArgumentException(nameof(MemberContentType));
            }
        }

        private static IDistributionMemberBuildStrategy CreateMemberBuildStrategyForComponentMember(DistributionMemberDependencySource member)
        {
            var configuration = ComponentExtensions.GetActiveComponentConfiguration(member.SelectedQualifiedTarget);
            // The source-library check runs first, so a subtype that is both a source library and
            // buildable gets the source-library strategy.
            if (configuration.ComponentSubtype is SourceLibraryComponentSubtype)
            {
                return new SourceLibraryDistributionMemberBuildStrategy(member);
            }
            if (configuration.ComponentSubtype is IBuildableComponentSubtype)
            {
                return new BuildableComponentDistributionMemberBuildStrategy(member);
            }
            throw new InvalidOperationException("Cannot build a component that is not either buildable or a source library.");
        }
    }
}
