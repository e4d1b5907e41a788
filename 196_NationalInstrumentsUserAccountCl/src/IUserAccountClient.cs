/*
 * Describes a client application by name, code, routing-service key and required scopes.
 */
namespace NationalInstruments.UserAccount.ClientAdapter
{
    public interface IUserAccountClient
    {
        string ClientName { get; }

        string ClientCode { get; }

        string ClientKeyOfRoutingService { get; }

        string ClientRequiredScopes { get; }
    }
}
