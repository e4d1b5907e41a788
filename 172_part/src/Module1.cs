/*
 * Connects native callers to the managed licensing client. Native pointers to a client, checkout
 * requests, results blocks and wizard responses come in, and most operations turn them into
 * ClientInteraction objects, call a static CoreClient method, then write the outcome back into
 * native memory or convert it to a native enum. The checkout and checkin methods share one results
 * block whose pointer is stored four bytes into the Client, and they read and fill it through that
 * slot. Every method that takes a Client passes it to afu before doing anything else. Native
 * structs are read at fixed byte offsets, and the To... switches translate enums in both
 * directions, sending unrecognized values to a fallback member.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using NationalInstruments.LicenseManagement.NativeInterop;
using ClientInteraction = NationalInstruments.LicenseManagement.ClientInteraction;

internal partial class Module1
{
    /// <summary>
    /// Implemented in native code; ExitHandler is the managed entry point that forwards to it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void CallExitHandlers();

    /// <summary>
    /// Native constructor that builds a Version in the storage at p0 from three shorts;
    /// ToNativeVersion passes Major, Minor and Tiny in that order.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe extern static Version* ConstructVersion(Version* p0, short p1, short p2, short p3);

    /// <summary>
    /// Runs once per native request against the results block e, then calls vd on e. Checkin and
    /// CheckinForServerProducts call it after their network step, passing the client's shared
    /// results block.
    /// </summary>
    internal unsafe static void CheckinResults(CheckoutResults* e, CheckoutRequest* checkoutRequests, int numberOfCheckoutRequests)
    {
        if (numberOfCheckoutRequests > 0)
        {
            // This address, four bytes into the results, is computed once and passed on every
            // iteration; only the request pointer moves.
            std.cs* ptr = (std.cs*)((byte*)e + 4);
            // Counting down makes exactly numberOfCheckoutRequests calls; a count of zero or less
            // skips the loop entirely.
            for (int i = numberOfCheckoutRequests; i > 0; i--)
            {
                vn(ptr, checkoutRequests);
                // Native CheckoutRequest entries are 20 bytes apart, so for three requests the
                // loop visits byte offsets 0, 20 and 40 from the original pointer.
                checkoutRequests = (CheckoutRequest*)((byte*)checkoutRequests + 20);
            }
        }
        // Runs even when the loop was skipped for a zero or negative count.
        vd(e);
    }

    /// <summary>
    /// The three result flags are single bytes at offsets 12, 13 and 14 of the native results, and
    /// any nonzero byte reads as true; U1 marshals the bool back as one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CheckoutResultsFirstFlag(CheckoutResults* e)
    {
        return *((byte*)e + 12) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CheckoutResultsSecondFlag(CheckoutResults* e)
    {
        return *((byte*)e + 13) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CheckoutResultsThirdFlag(CheckoutResults* e)
    {
        return *((byte*)e + 14) != 0;
    }

    /// <summary>
    /// Converts the native request array with asy, runs the managed checkout into a fresh managed
    /// results object, then has ul copy that outcome into the client's own results block.
    /// </summary>
    internal unsafe static CheckoutResults* Checkout(Client* e, CheckoutRequest* checkoutRequests, int numberOfCheckoutRequests, DemoStartMode demoStartMode)
    {
        afu(e);
        List<ClientInteraction.CheckoutRequest> requests = asy(checkoutRequests, numberOfCheckoutRequests);
        ClientInteraction.CheckoutResults results = new ClientInteraction.CheckoutResults();
        // Any demo start mode other than AskUser or StartAutomatically becomes DoNotStart.
        ClientInteraction.CoreClient.Checkout(requests, ToClientDemoStartMode(demoStartMode), results);
        // ul receives the results pointer held by the client, along with the original native
        // requests, so it can line managed outcomes up with the native entries.
        ul(*(CheckoutResults**)((byte*)e + 4), checkoutRequests, numberOfCheckoutRequests, results);
        // Returns the same client-held block that was just filled, not memory allocated by this
        // call.
        return *(CheckoutResults**)((byte*)e + 4);
    }

    /// <summary>
    /// Same flow as Checkout, but it calls the server-product checkout, which takes no demo start
    /// mode.
    /// </summary>
    internal unsafe static CheckoutResults* CheckoutUsingServerProduct(Client* e, CheckoutRequest* checkoutRequests, int numberOfCheckoutRequests)
    {
        afu(e);
        List<ClientInteraction.CheckoutRequest> requests = asy(checkoutRequests, numberOfCheckoutRequests);
        ClientInteraction.CheckoutResults results = new ClientInteraction.CheckoutResults();
        ClientInteraction.CoreClient.CheckoutUsingServerProduct(requests, results);
        ul(*(CheckoutResults**)((byte*)e + 4), checkoutRequests, numberOfCheckoutRequests, results);
        return *(CheckoutResults**)((byte*)e + 4);
    }

    internal unsafe static void Checkin(Client* e, CheckoutRequest* checkinRequests, int numberOfCheckinRequests)
    {
        afu(e);
        // Unlike asy, afv also receives the client, and it produces each managed request paired
        // with a string.
        List<System.Tuple<ClientInteraction.CheckoutRequest, string>> requests = afv(e, checkinRequests, numberOfCheckinRequests);
        // The network call is skipped when afv yields nothing, but CheckinResults still runs over
        // every native request below.
        if (requests.Count != 0)
        {
            ClientInteraction.CoreClient.NetworkCheckin(requests);
        }
        CheckinResults(*(CheckoutResults**)((byte*)e + 4), checkinRequests, numberOfCheckinRequests);
    }

    /// <summary>
    /// Mirrors Checkin step for step, using the server-product network checkin instead.
    /// </summary>
    internal unsafe static void CheckinForServerProducts(Client* e, CheckoutRequest* checkinRequests, int numberOfCheckinRequests)
    {
        afu(e);
        List<System.Tuple<ClientInteraction.CheckoutRequest, string>> requests = afv(e, checkinRequests, numberOfCheckinRequests);
        if (requests.Count != 0)
        {
            ClientInteraction.CoreClient.NetworkCheckinForServerProducts(requests);
        }
        CheckinResults(*(CheckoutResults**)((byte*)e + 4), checkinRequests, numberOfCheckinRequests);
    }

    internal unsafe static void ReloadLicenseInformation(Client* e)
    {
        afu(e);
        ClientInteraction.CoreClient.ReloadLicenseInformation();
    }

    /// <summary>
    /// Takes no client, so there is no afu step.
    /// </summary>
    internal static void UpdateSerialNumbers()
    {
        ClientInteraction.CoreClient.UpdateSerialNumbers();
    }

    /// <summary>
    /// Reads licenseName as a null-terminated 8-bit string and converts the version with asz. aii
    /// then copies the returned line id into the caller's buffer of bufferSize, and its uint result
    /// is returned unchanged.
    /// </summary>
    internal unsafe static uint GetEntitlementLineId(Client* e, sbyte* licenseName, Version version, sbyte* buffer, uint bufferSize)
    {
        afu(e);
        string lineId;
        ClientInteraction.Version clientVersion = asz(version);
        lineId = ClientInteraction.CoreClient.GetEntitlementLineId(new string(licenseName), clientVersion);
        return aii(buffer, bufferSize, lineId);
    }

    /// <summary>
    /// Same pattern as GetEntitlementLineId, for the activation code.
    /// </summary>
    internal unsafe static uint GetActivationCode(Client* e, sbyte* licenseName, Version version, sbyte* buffer, uint bufferSize)
    {
        afu(e);
        string activationCode;
        ClientInteraction.Version clientVersion = asz(version);
        activationCode = ClientInteraction.CoreClient.GetActivationCode(new string(licenseName), clientVersion);
        return aii(buffer, bufferSize, activationCode);
    }

    /// <summary>
    /// Converts all five native strings and the activation source, where an unrecognized source
    /// becomes Other. It maps the managed result back, where an unrecognized result becomes
    /// UnknownError.
    /// </summary>
    internal unsafe static ActivationResult ActivateFamilySilently(Client* e, sbyte* familyId, sbyte* serialNumber, sbyte* firstName, sbyte* lastName, sbyte* organization, SourceOfActivation sourceOfActivation)
    {
        afu(e);
        return ToNativeActivationResult(ClientInteraction.CoreClient.ActivateFamilySilently(new string(familyId), new string(serialNumber), new string(firstName), new string(lastName), new string(organization), ToClientSourceOfActivation(sourceOfActivation)));
    }

    internal unsafe static UpdateServiceResult IsUpdateServiceAllowed(Client* e, uint timeout, int attribute)
    {
        afu(e);
        // Widening the uint timeout to long keeps its full range; 4294967295 stays positive,
        // whereas reading it as int would give -1.
        return ToNativeUpdateServiceResult(ClientInteraction.CoreClient.IsUpdateServiceAllowed((long)timeout, attribute));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LaunchLicenseManager()
    {
        return ClientInteraction.CoreClient.LaunchLicenseManager();
    }

    /// <summary>
    /// Reads a CoreClient property rather than calling a method, then copies it out through aii
    /// like the other string getters.
    /// </summary>
    internal unsafe static uint GetLicenseManagerCmdLinePath(sbyte* buffer, uint bufferSize)
    {
        return aii(buffer, bufferSize, ClientInteraction.CoreClient.LicenseManagerCmdLinePath);
    }

    internal unsafe static uint GetLegacyExecutablePath(sbyte* buffer, uint bufferSize)
    {
        return aii(buffer, bufferSize, ClientInteraction.CoreClient.LegacyExecutablePath);
    }

    internal unsafe static uint GetComputerId(sbyte* buffer, uint bufferSize)
    {
        return aii(buffer, bufferSize, ClientInteraction.CoreClient.GetComputerId());
    }

    /// <summary>
    /// Has the System.EventHandler signature so it can be subscribed to such an event; it ignores
    /// both arguments.
    /// </summary>
    internal static void ExitHandler(object sender, System.EventArgs e)
    {
        CallExitHandlers();
    }

    /// <summary>
    /// Forwards every argument unchanged, fixing the activation source to LicensingWizard, and
    /// returns the callee's int.
    /// </summary>
    internal unsafe static int ObraZoClient_StartLicensingWizard_Managed(int handle, CheckoutRequest* checkoutRequests, int numberOfCheckoutRequests, CustomWizardInfo* customInfo, sbyte* locale, int* retVal)
    {
        return ObraZoClient_StartLicensingWizardWithSourceOfActivation_Managed(handle, checkoutRequests, numberOfCheckoutRequests, customInfo, locale, SourceOfActivation.LicensingWizard, retVal);
    }

    /// <summary>
    /// There is no default label: every value except AskUser and StartAutomatically, DoNotStart
    /// included, reaches the final return.
    /// </summary>
    internal static ClientInteraction.DemoStartMode ToClientDemoStartMode(DemoStartMode demoStartMode)
    {
        switch (demoStartMode)
        {
        case DemoStartMode.AskUser:
            return ClientInteraction.DemoStartMode.AskUser;
        case DemoStartMode.StartAutomatically:
            return ClientInteraction.DemoStartMode.StartAutomatically;
        }
        return ClientInteraction.DemoStartMode.DoNotStart;
    }

    /// <summary>
    /// Any is both an explicit case and the fallback for unrecognized values.
    /// </summary>
    internal static ClientInteraction.RequestType ToClientRequestType(RequestType requestType)
    {
        switch (requestType)
        {
        case RequestType.Any:
            return ClientInteraction.RequestType.Any;
        case RequestType.Local:
            return ClientInteraction.RequestType.Local;
        case RequestType.Network:
            return ClientInteraction.RequestType.Network;
        default:
            return ClientInteraction.RequestType.Any;
        }
    }

    /// <summary>
    /// Unrecognized modes fall back to Normal.
    /// </summary>
    internal static ClientInteraction.WizardMode ToClientWizardMode(WizardMode wizardMode)
    {
        switch (wizardMode)
        {
        case WizardMode.Normal:
            return ClientInteraction.WizardMode.Normal;
        case WizardMode.ActivationOnly:
            return ClientInteraction.WizardMode.ActivationOnly;
        case WizardMode.EvaluationOnly:
            return ClientInteraction.WizardMode.EvaluationOnly;
        case WizardMode.PurchaseOnly:
            return ClientInteraction.WizardMode.PurchaseOnly;
        default:
            return ClientInteraction.WizardMode.Normal;
        }
    }

    /// <summary>
    /// Unrecognized sources map to the managed Other member.
    /// </summary>
    internal static ClientInteraction.SourceOfActivation ToClientSourceOfActivation(SourceOfActivation sourceOfActivation)
    {
        switch (sourceOfActivation)
        {
        case SourceOfActivation.Installer:
            return ClientInteraction.SourceOfActivation.Installer;
        case SourceOfActivation.Application:
            return ClientInteraction.SourceOfActivation.Application;
        case SourceOfActivation.LicensingWizard:
            return ClientInteraction.SourceOfActivation.LicensingWizard;
        default:
            return ClientInteraction.SourceOfActivation.Other;
        }
    }

    /// <summary>
    /// Statuses other than the three listed map to Unknown.
    /// </summary>
    internal static VlaPolicyStatus ToNativeVlaPolicyStatus(ClientInteraction.VlaPolicyStatus clientInteractionVlaPolicyStatus)
    {
        switch (clientInteractionVlaPolicyStatus)
        {
        case ClientInteraction.VlaPolicyStatus.Compliant:
            return VlaPolicyStatus.Compliant;
        case ClientInteraction.VlaPolicyStatus.Warning:
            return VlaPolicyStatus.Warning;
        case ClientInteraction.VlaPolicyStatus.Violation:
            return VlaPolicyStatus.Violation;
        default:
            return VlaPolicyStatus.Unknown;
        }
    }

    /// <summary>
    /// Unrecognized actions collapse to None, the same as an explicit None.
    /// </summary>
    internal static WizardAction ToNativeWizardAction(ClientInteraction.WizardAction clientInteractionWizardAction)
    {
        switch (clientInteractionWizardAction)
        {
        case ClientInteraction.WizardAction.None:
            return WizardAction.None;
        case ClientInteraction.WizardAction.Activate:
            return WizardAction.Activate;
        case ClientInteraction.WizardAction.Evaluate:
            return WizardAction.Evaluate;
        case ClientInteraction.WizardAction.Purchase:
            return WizardAction.Purchase;
        case ClientInteraction.WizardAction.Cancel:
            return WizardAction.Cancel;
        case ClientInteraction.WizardAction.Exit:
            return WizardAction.Exit;
        default:
            return WizardAction.None;
        }
    }

    /// <summary>
    /// Failed and every unrecognized status both map to Failed.
    /// </summary>
    internal static CheckoutStatus ToNativeCheckoutStatus(ClientInteraction.CheckoutStatus clientInteractionCheckoutStatus)
    {
        switch (clientInteractionCheckoutStatus)
        {
        case ClientInteraction.CheckoutStatus.Licensed:
            return CheckoutStatus.Licensed;
        case ClientInteraction.CheckoutStatus.Expired:
            return CheckoutStatus.Expired;
        case ClientInteraction.CheckoutStatus.Evaluation:
            return CheckoutStatus.Evaluation;
        case ClientInteraction.CheckoutStatus.Failed:
            return CheckoutStatus.Failed;
        default:
            return CheckoutStatus.Failed;
        }
    }

    /// <summary>
    /// Constructs into storage the caller provides and returns that same pointer, so the caller
    /// owns the memory.
    /// </summary>
    internal unsafe static Version* ToNativeVersion(Version* e, ClientInteraction.Version clientInteractionVersion)
    {
        ConstructVersion(e, clientInteractionVersion.Major, clientInteractionVersion.Minor, clientInteractionVersion.Tiny);
        return e;
    }

    /// <summary>
    /// Any managed result outside the six listed becomes UnknownError.
    /// </summary>
    internal static ActivationResult ToNativeActivationResult(ClientInteraction.ActivationResult clientInteractionaActivationResult)
    {
        switch (clientInteractionaActivationResult)
        {
        case ClientInteraction.ActivationResult.Success:
            return ActivationResult.Success;
        case ClientInteraction.ActivationResult.InvalidSerialNumber:
            return ActivationResult.InvalidSerialNumber;
        case ClientInteraction.ActivationResult.NetworkError:
            return ActivationResult.NetworkError;
        case ClientInteraction.ActivationResult.ServerError:
            return ActivationResult.ServerError;
        case ClientInteraction.ActivationResult.AlreadyActivated:
            return ActivationResult.AlreadyActivated;
        case ClientInteraction.ActivationResult.Cancelled:
            return ActivationResult.Cancelled;
        default:
            return ActivationResult.UnknownError;
        }
    }

    /// <summary>
    /// Unrecognized results count as Failure rather than a separate unknown value.
    /// </summary>
    internal static MultipleActivationResult ToNativeMultipleActivationResult(ClientInteraction.MultipleActivationResult clientInteractionMultipleActivationResult)
    {
        switch (clientInteractionMultipleActivationResult)
        {
        case ClientInteraction.MultipleActivationResult.Success:
            return MultipleActivationResult.Success;
        case ClientInteraction.MultipleActivationResult.PartialSuccess:
            return MultipleActivationResult.PartialSuccess;
        case ClientInteraction.MultipleActivationResult.Failure:
            return MultipleActivationResult.Failure;
        case ClientInteraction.MultipleActivationResult.NetworkError:
            return MultipleActivationResult.NetworkError;
        case ClientInteraction.MultipleActivationResult.Cancelled:
            return MultipleActivationResult.Cancelled;
        case ClientInteraction.MultipleActivationResult.NothingToActivate:
            return MultipleActivationResult.NothingToActivate;
        default:
            return MultipleActivationResult.Failure;
        }
    }

    /// <summary>
    /// Unrecognized results fall back to Unknown.
    /// </summary>
    internal static UpdateServiceResult ToNativeUpdateServiceResult(ClientInteraction.UpdateServiceResult clientInteractionUpdateServiceResult)
    {
        switch (clientInteractionUpdateServiceResult)
        {
        case ClientInteraction.UpdateServiceResult.Unknown:
            return UpdateServiceResult.Unknown;
        case ClientInteraction.UpdateServiceResult.Allowed:
            return UpdateServiceResult.Allowed;
        case ClientInteraction.UpdateServiceResult.NotAllowed:
            return UpdateServiceResult.NotAllowed;
        case ClientInteraction.UpdateServiceResult.Expired:
            return UpdateServiceResult.Expired;
        case ClientInteraction.UpdateServiceResult.NotLicensed:
            return UpdateServiceResult.NotLicensed;
        case ClientInteraction.UpdateServiceResult.Timeout:
            return UpdateServiceResult.Timeout;
        case ClientInteraction.UpdateServiceResult.Error:
            return UpdateServiceResult.Error;
        default:
            return UpdateServiceResult.Unknown;
        }
    }

    /// <summary>
    /// The wizard response stores its two flags as single bytes at offsets 8 and 9, after a
    /// four-byte action at offset 4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool WizardResponseSecondFlag(WizardResponse* e)
    {
        return *((byte*)e + 9) != 0;
    }

    internal unsafe static WizardAction WizardResponseAction(WizardResponse* e)
    {
        // The stored int is cast directly, without going through ToNativeWizardAction, so any
        // number in the struct comes back as is.
        return (WizardAction)(*(int*)((byte*)e + 4));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool WizardResponseFirstFlag(WizardResponse* e)
    {
        return *((byte*)e + 8) != 0;
    }
}
