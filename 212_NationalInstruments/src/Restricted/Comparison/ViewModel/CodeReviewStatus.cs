using System;

namespace NationalInstruments.Restricted.Comparison.ViewModel
{
/// <summary>
/// Represents the status of a code review for a single item.
/// </summary>
public enum CodeReviewStatus
{
    /// <summary>
    /// This item has none of the code review flags on it.
    /// </summary>
    NotReviewed,
    /// <summary>
    /// This item has the 'Needs Work' flag on it.
    /// </summary>
    NeedsWork,
    /// <summary>
    /// This item has the 'Rejected' flag on it.
    /// </summary>
    Rejected,
    /// <summary>
    /// This item has the 'Under Review' flag on it.
    /// </summary>
    UnderReview,
    /// <summary>
    /// This item has the 'Approved' flag on it.
    /// </summary>
    Approved,
}
}
