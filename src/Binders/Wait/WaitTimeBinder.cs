/*
 * Holds the settings of a timed wait. Only the delay amount, kept as text, and its unit are loaded
 * and saved, and RGetDelay turns them into a TimeSpan at run time. Load and Save do not touch the
 * wait-until time, date, day and day-of-week properties here. Only the RGet helpers read them,
 * falling back to the current time or date when nothing is set.
 */
using System;
using BelveNex.Utilities.UI.Binding;

namespace BelveNex.Plugins.Core.Binders.Wait
{
    public class WaitTimeBinder : GenericBinder
    {
        #region Constants
        private const string PAction = "ACTION";
        private const string PDelayUnits = "SCALAR";
        private const string PDelayMeasure = "MEASURE";
        private const string PWaitUntil = "TIME";
        private const string PDay = "DAY";
        private const string PDayOfWeek = "DAYOFWEEK";
        private const string PDate = "DAYOFWEEK";
        #endregion
        #region Properties

        #region WaitType

        private WaitTimeType _WaitType;
        public WaitTimeType WaitType
        {
            get { return _WaitType; }
            set { _WaitType = value; RaisePropertyChanged(nameof(WaitType)); }
        }
        #endregion
        #region Delay Units

        private string _DelayUnits;
        public string DelayUnits
        {
            get { return _DelayUnits; }
            set { _DelayUnits = value; RaisePropertyChanged(nameof(DelayUnits)); }
        }
        #endregion
        #region Delay Measure

        private DelayUnitMeasure _DelayMeasure;
        public DelayUnitMeasure DelayMeasure
        {
            get { return _DelayMeasure; }
            set { _DelayMeasure = value; RaisePropertyChanged(nameof(DelayMeasure)); }
        }
        #endregion
        #region Wait Until Time

        private DateTime? _WaitUntilTime;
        public DateTime? WaitUntilTime
        {
            get { return _WaitUntilTime; }
            set { _WaitUntilTime = value; RaisePropertyChanged(nameof(WaitUntilTime)); }
        }
        #endregion

        #region Wait Until Day

        private DelayDate _WaitUntilDay;
        public DelayDate WaitUntilDay
        {
            get { return _WaitUntilDay; }
            set { _WaitUntilDay = value; RaisePropertyChanged(nameof(WaitUntilDay)); }
        }
        #endregion
        #region Wait Until Day of Week

        private DelayUntilDayOfWeek _WaitUntilDayOfWeek;
        public DelayUntilDayOfWeek WaitUntilDayOfWeek
        {
            get { return _WaitUntilDayOfWeek; }
            set { _WaitUntilDayOfWeek = value; RaisePropertyChanged(nameof(WaitUntilDayOfWeek)); }
        }
        #endregion
        #region Wait Until Date

        private DateTime? _WaitUntilDate;
        public DateTime? WaitUntilDate
        {
            get { return _WaitUntilDate; }
            set { _WaitUntilDate = value; RaisePropertyChanged(nameof(WaitUntilDate)); }
        }
        #endregion

        #endregion
        #region Runtime Members

        /// <summary>
        /// GetInt converts the text, then the unit picks the TimeSpan factory: "90" with Minutes
        /// gives 1 hour 30 minutes, and "1500" with Milliseconds gives 1.5 seconds. Seconds and any
        /// unlisted unit share the default branch.
        /// </summary>
        public TimeSpan RGetDelay()
        {
            int delayUnits = GetInt(PDelayUnits, DelayUnits);

            switch (DelayMeasure)
            {
                case DelayUnitMeasure.Hours: return TimeSpan.FromHours(delayUnits);
                case DelayUnitMeasure.Milliseconds: return TimeSpan.FromMilliseconds(delayUnits);
                case DelayUnitMeasure.Minutes: return TimeSpan.FromMinutes(delayUnits);
                default: return TimeSpan.FromSeconds(delayUnits);
            }
        }

        public DateTime RGetWaitUntilTime()
        {
            // A null time falls back to now; GetTimeOnly is applied in both cases.
            return WaitUntilTime != null ? WaitUntilTime.Value.GetTimeOnly() : DateTime.Now.GetTimeOnly();
        }
        public DateTime RGetWaitUntilDate()
        {
            // A null date falls back to today, and GetDateOnly is applied either way.
            return WaitUntilDate != null ? WaitUntilDate.Value.GetDateOnly() : DateTime.Today.GetDateOnly();
        }
        /// <summary>
        /// A plain numeric cast, so each member maps to the System.DayOfWeek with the same number.
        /// </summary>
        public DayOfWeek RGetDayOfWeek() { return (DayOfWeek)WaitUntilDayOfWeek; }

        #endregion

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            // An absent SCALAR gives one unit, and an absent MEASURE gives Seconds.
            this.DelayUnits = p.GetString(PDelayUnits, "1");
            this.DelayMeasure = p.GetEnum<DelayUnitMeasure>(PDelayMeasure, DelayUnitMeasure.Seconds, false);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PDelayUnits, this.DelayUnits);

            // Seconds is the load default, so it is left out on save, and an absent MEASURE reads
            // back as Seconds.
            if (this.DelayMeasure != DelayUnitMeasure.Seconds)
            {
                p.Set(PDelayMeasure, this.DelayMeasure, true);
            }
        }
    }
}
