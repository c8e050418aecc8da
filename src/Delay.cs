/*
 * Holds three enums for delay settings: which day a delay may end on, a weekday, and the time unit
 * of a length. Each value is tied through EnumMarkup to the lowercase word used for it in markup.
 * The numbers are set explicitly, so reordering members does not change stored values.
 */
using BelveNex.Utilities.UI.Attributes;
namespace BelveNex.Plugins.Core
{
    /// <summary>
    /// Five day choices numbered 0 to 4 in the order shown; AnyDay, being zero, is what an unset
    /// field of this type holds.
    /// </summary>
    public enum DelayDate
    {
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter="anyday")]
        AnyDay=0,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "sameday")]
        SameDay=1,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "nextday")]
        NextDay=2,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
           , Parameter = "dayofweek")]
        DayOfWeek = 3,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "specificdate")]
        SpecificDate=4
    }

    /// <summary>
    /// Numbered from Sunday as 0 to Saturday as 6, the same numbering as System.DayOfWeek, so a
    /// cast maps across directly, e.g. Friday, 5, becomes System.DayOfWeek.Friday.
    /// </summary>
    public enum DelayUntilDayOfWeek
    {
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter="sunday")]
        Sunday=0,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
           , Parameter = "monday")]
        Monday = 1,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "tuesday")]
        Tuesday=2,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "wednesday")]
        Wednesday=3,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "thursday")]
        Thursday=4,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "friday")]
        Friday=5,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "saturday")]
        Saturday=6
    }

    /// <summary>
    /// Units from milliseconds up to hours, numbered 0 to 3 in increasing size; there is no day
    /// unit.
    /// </summary>
    public enum DelayUnitMeasure
    {
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "milliseconds")]
        Milliseconds = 0,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "seconds")]
        Seconds = 1,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "minutes")]
        Minutes = 2,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "hours")]
        Hours = 3
    }
}
