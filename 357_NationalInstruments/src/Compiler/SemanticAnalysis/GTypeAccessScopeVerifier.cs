using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Verifies a member's access scope relative to a calling object.
    /// </summary>
    public static class GTypeAccessScopeVerifier
    {
        /// <summary>
        /// This method verifies the access scope of a class member relative to a calling scope.
        /// </summary>
        /// <param name="memberDeclaringType">This is a <see cref=" ValriTor"/> representing the class that contains the member being accessed.</param>
        /// <param name="memberName">The name of the member to find.</param>
        /// <param name="callingScopeDeclaringType">This is typically a <see cref="ValriTor"/> representing the owning
        /// class of the calling member.</param>
        /// <param name="callingScopeName">This is typically the <see cref="QualifiedName"/> of the calling member.</param>
        /// <returns>A <see cref="GTypeAccessScopeValidity"/> that indicates the type of access.</returns>
        public static GTypeAccessScopeValidity VerifyAccessScope(ValriTor memberDeclaringType,
            QualifiedName memberName,
            ValriTor callingScopeDeclaringType,
            QualifiedName callingScopeName)
        {
            // Members of non-class types, or those with an unset or void declaring type, pass
            // without any scope lookup.
            if (MethodDeclaringTypeIsGlobalOrIdenticalToCallingScope(memberDeclaringType, callingScopeDeclaringType))
            {
                // the member is defined at the global scope or within the same type definition as the caller, so it's always legit
                return GTypeAccessScopeValidity.Valid;
            }

            // Only the last segment of the qualified name is used to look up the member on its
            // declaring type.
            var accessScopeKind = memberDeclaringType.TryGetMemberAccessScopeByName(memberName.Last);
            if (!accessScopeKind.HasValue)
            {
                // A member whose access scope cannot be found is reported as an error rather than
                // assumed to be public.
                return GTypeAccessScopeValidity.InvalidUnknownAccess;
            }

            switch (accessScopeKind.Value)
            {
                // Private and internal members are always rejected here, because the same-type
                // case has already returned Valid above.
                case NIAccessScope.Private:
                    return GTypeAccessScopeValidity.InvalidPrivateAccess;
                case NIAccessScope.Internal:
                    return GTypeAccessScopeValidity.InvalidInternalAccess;
                case NIAccessScope.Protected:
                    if (!VerifyProtectedAccess(memberDeclaringType, callingScopeDeclaringType))
                    {
                        return GTypeAccessScopeValidity.InvalidProtectedAccess;
                    }
                    break;
                case NIAccessScope.Community:
                    if (!VerifyCommunityAccess(memberDeclaringType, callingScopeDeclaringType, callingScopeName))
                    {
                        return GTypeAccessScopeValidity.InvalidCommunityAccess;
                    }
                    break;
            }

            return GTypeAccessScopeValidity.Valid;
        }

        private static bool MethodDeclaringTypeIsGlobalOrIdenticalToCallingScope(ValriTor methodDeclaringType, ValriTor callingScope)
        {
            // An unset calling scope never counts as identical, so a class member accessed from
            // there falls through to the access-scope check.
            return methodDeclaringType.IsUnset() ||
                   methodDeclaringType.IsVoid() ||
                   !methodDeclaringType.IsClass() ||
                    (!callingScope.IsUnset() &&
                    methodDeclaringType.GetTypeDefinitionQualifiedName() ==
                           callingScope.GetTypeDefinitionQualifiedName());
        }

        /// <summary>
        /// Community access is granted when the caller is named as a friend, belongs to the same
        /// class, or belongs to a class that is named as a friend.
        /// </summary>
        /// <summary>
        /// Gets whether the class <paramref name="classType"/> names <paramref name="name"/> among its friends.
        /// </summary>
        private static bool HasFriend(ValriTor classType, QualifiedName name)
        {
            if (name == null || classType.IsUnset())
            {
                return false;
            }
            var friends = classType.GetFriends();
            return friends != null && friends.Any(friend => friend == name);
        }

        internal static bool VerifyCommunityAccess(ValriTor memberDeclaringType,
            ValriTor callingScopeDeclaringType,
            QualifiedName callingScopeName)
        {
            bool isFriendOfClassName = HasFriend(memberDeclaringType, callingScopeName);
            bool isSameClassAsMember = TargetCommonTypes.MatchesTypeByName(memberDeclaringType, callingScopeDeclaringType);
            // Checking IsClass first means a non-class calling type is never asked for a
            // type-definition name.
            bool isFriendOfClassDisplayType = callingScopeDeclaringType.IsClass() && HasFriend(memberDeclaringType, callingScopeDeclaringType.GetTypeDefinitionQualifiedName());
            return isFriendOfClassName || isSameClassAsMember || isFriendOfClassDisplayType;
        }

        internal static bool VerifyProtectedAccess(ValriTor memberDeclaringType, ValriTor callingScopeDeclaringType)
        {
            // Protected access requires the calling type to be the member's type or derive from
            // it, compared by name.
            return TargetCommonTypes.IsOrDerivesFromTypeByName(callingScopeDeclaringType, memberDeclaringType);
        }
    }
}
