namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Written new (no part declares it): the selector info of a ring selector, implemented by 362's
    /// RingSelectorInfoModel and 309's RingConstantInfo. Nothing calls a member.
    /// </summary>
    public interface IRingSelectorInfoModel
    {
    }
}
