// Written new (declared in no part of this assembly): the code-analysis category and check named by the SuppressMessage
// attribute of the event structure's event properties editor (CaseEventPropertiesEditor).
namespace NationalInstruments.VI.Design
{
    internal static class FxCopCategories
    {
        public const string Microsoft_Maintainability = "Microsoft.Maintainability";
    }

    internal static class FxCopCheckIds
    {
        public const string AvoidExcessiveClassCoupling = "CA1506:AvoidExcessiveClassCoupling";
    }
}
