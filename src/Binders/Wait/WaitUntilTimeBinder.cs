/*
 * Holds the settings of a wait until a clock time, optionally tied to a day of the week or a
 * specific date. Load first fills every value with a default based on the current moment, then
 * overrides them from the TIME, DAY, DAYOFWEEK and DATE parameters. Save writes the time and the
 * day mode, plus only the parameter that mode needs. At run time the time and date come from
 * ExpressionValueTime and ExpressionValueDate, not from WaitUntilTime and WaitUntilDate.
 */
using System;
using BelveNex.Utilities.UI.Binding;

namespace BelveNex.Plugins.Core.Binders.Wait
{
    public class WaitUntilTimeBinder : GenericBinder
    {
        #region Constants
        private const string PAction = "ACTION";
        private const string PDelayUnits = "SCALAR";
        private const string PDelayMeasure = "MEASURE";
        private const string PWaitUntil = "TIME";
        private const string PDay = "DAY";
        private const string PDayOfWeek = "DAYOFWEEK";
        private const string PDate = "DATE";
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

        #region Expression Value Time

        /// <summary>
        /// Time returned by RGetWaitUntilTime; Load seeds it with the current moment.
        /// </summary>
        private DateTime? _ExpressionValueTime;
        public DateTime? ExpressionValueTime
        {
            get { return _ExpressionValueTime; }
            set
            {
                _ExpressionValueTime = value;
                RaisePropertyChanged(nameof(ExpressionValueTime));
            }
        }
        #endregion
        #region Expression Value Date

        /// <summary>
        /// Date returned by RGetWaitUntilDate; Load seeds it with today.
        /// </summary>
        private DateTime? _ExpressionValueDate;
        public DateTime? ExpressionValueDate
        {
            get { return _ExpressionValueDate; }
            set
            {
                _ExpressionValueDate = value;
                RaisePropertyChanged(nameof(ExpressionValueDate));
            }
        }
        #endregion

        #endregion
        #region Runtime Members

        /// <summary>
        /// Same conversion as the timed-wait binder; after Load, DelayUnits is "0", so this gives a
        /// zero span unless the value is changed.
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

        /// <summary>
        /// A null value falls back to the current time; either way only the time part from
        /// GetTimeOnly is returned.
        /// </summary>
        public DateTime RGetWaitUntilTime()
        {
            return (ExpressionValueTime != null)
                    ? ExpressionValueTime.Value.GetTimeOnly() : DateTime.Now.GetTimeOnly();
        }
        /// <summary>
        /// A null date falls back to today, reduced by GetDateOnly in both cases.
        /// </summary>
        public DateTime RGetWaitUntilDate()
        {
            return (ExpressionValueDate != null) ? ExpressionValueDate.Value.GetDateOnly() : DateTime.Today.GetDateOnly();

        }
        /// <summary>
        /// Numeric cast into System.DayOfWeek, the reverse of the cast Load uses to seed today's
        /// day.
        /// </summary>
        public DayOfWeek RGetDayOfWeek() { return (DayOfWeek)WaitUntilDayOfWeek; }

        #endregion

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            // DelayUnits is not read from any parameter; Load always resets it to "0".
            this.DelayUnits = "0";
            // These defaults mean a parameter set without TIME or DATE still yields the current
            // time and today's date.
            ExpressionValueTime = DateTime.Now;
            ExpressionValueDate = DateTime.Today;
            WaitUntilDayOfWeek =  (DelayUntilDayOfWeek)DateTime.Today.DayOfWeek;
            // A missing day of week keeps the today-based default set on the line above it.
            WaitUntilDayOfWeek = p.GetEnum<DelayUntilDayOfWeek>(PDayOfWeek, WaitUntilDayOfWeek);

            this.WaitUntilDay = p.GetEnum<DelayDate>(PDay, false);
            var time = p.GetString(PWaitUntil);
            // Without a TIME key the time stays at the moment Load ran.
            if(p.Has(PWaitUntil))
            {
                ExpressionValueTime = GenericBinder.TryGetTime(p, PWaitUntil);
            }
            // In DayOfWeek mode the day is read again through the other GetEnum overload,
            // replacing the today-based value.
            if (this.WaitUntilDay == DelayDate.DayOfWeek )
            {
                this.WaitUntilDayOfWeek = p.GetEnum<DelayUntilDayOfWeek>(PDayOfWeek, false);
            }
            else if (this.WaitUntilDay == DelayDate.SpecificDate)
            {
                // In SpecificDate mode an absent DATE leaves today's date; the other modes never
                // read DATE.
                if (p.Has(PDate))
                {
                    ExpressionValueDate = GenericBinder.TryGetDate(p, PDate);
                }
            }
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            // The time is saved on every call, whatever the day mode.
            SetTime(p, PWaitUntil, ExpressionValueTime);
            p.Set(PDay, WaitUntilDay, false);
            // Only the parameter the current day mode needs is written, so values entered under
            // another mode are not saved.
            if (this.WaitUntilDay == DelayDate.DayOfWeek)
            {
                p.Set(PDayOfWeek, WaitUntilDayOfWeek);
            }
            if (this.WaitUntilDay == DelayDate.SpecificDate)
            {
                SetDate(p, PDate, ExpressionValueDate);
            }
        }
    }
}
