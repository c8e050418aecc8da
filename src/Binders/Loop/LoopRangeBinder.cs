/*
 * Holds the settings for a counted loop: start and end values, an optional step and an optional
 * result variable, all kept as text and parsed only through the R-prefixed getters. Load accepts
 * either a FROM/TO pair or a TOTALLOOPS count, and turns a count into a range that starts at 1.
 * Save always writes FROM and TO and never TOTALLOOPS, so a count-based step is saved back in
 * range form. STEP and RESULTVARIABLE are written only when their flags, derived on Load, are set.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Core;

namespace BelveNex.Plugins.Core.Binders.Loop
{
    public class LoopRangeBinder : GenericBinder
    {
        private const string PFrom = "FROM";
        private const string PTo = "TO";
        private const string PIterations = "TOTALLOOPS";
        private const string PResultVariableName = "RESULTVARIABLE";
        private const string PIncrementValue = "STEP";

        private const string DefaultIterations = "1";
        private const string DefaultIncrementValue = "1";
        private const string DefaultFrom = "1";
        private const string DefaultTo = "1";

        private RangeLoopMode _LoopMode;
        private string _From;
        private string _To;
        private string _Iterations;
        private bool _SetResultVariable;
        private string _ResultVariableName;
        private bool _UseCustomIncrement;
        private string _IncrementValue;

        public RangeLoopMode LoopMode { get => _LoopMode; set { _LoopMode = value; RaisePropertyChanged("LoopMode"); } }
        public string From { get => _From; set { _From = value; RaisePropertyChanged("From"); } }
        public string To { get => _To; set { _To = value; RaisePropertyChanged("To"); } }
        public string Iterations { get => _Iterations; set { _Iterations = value; RaisePropertyChanged("Iterations"); } }
        public bool SetResultVariable { get => _SetResultVariable; set { _SetResultVariable = value; RaisePropertyChanged("SetResultVariable"); } }
        public string ResultVariableName { get => _ResultVariableName; set { _ResultVariableName = value; RaisePropertyChanged("ResultVariableName"); } }
        public bool UseCustomIncrement { get => _UseCustomIncrement; set { _UseCustomIncrement = value; RaisePropertyChanged("UseCustomIncrement"); } }
        public string IncrementValue { get => _IncrementValue; set { _IncrementValue = value; RaisePropertyChanged("IncrementValue"); } }

        /// <summary>
        /// Each getter parses its text with GetInt, given the matching parameter key.
        /// </summary>
        public int RFrom => GetInt(PFrom, From);
        public int RTo => GetInt(PTo, To);
        public int RIterations => GetInt(PIterations, Iterations);
        public int RIncrementValue => GetInt(PIncrementValue, IncrementValue);

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            From = DefaultIterations;
            To = DefaultTo;
            // A count takes precedence over FROM and TO: TOTALLOOPS "5" loads as From "1" and To
            // "5".
            if (p.Has(PIterations))
            {
                From = DefaultFrom;
                To = p.GetString(PIterations);
            }
            else
            {
                From = p.GetString(PFrom, DefaultFrom);
                To = p.GetString(PTo, DefaultTo);
            }
            IncrementValue = p.GetString(PIncrementValue, DefaultIncrementValue);
            // This is a plain string comparison against "1", so "01" or " 1" still counts as a
            // custom step and is saved.
            UseCustomIncrement = !string.Equals(IncrementValue, DefaultIncrementValue);
            ResultVariableName = p.GetString(PResultVariableName, null);
            // A non-empty RESULTVARIABLE switches the flag on, and Save writes the name only while
            // the flag stays on.
            SetResultVariable = !string.IsNullOrEmpty(ResultVariableName);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PFrom, From);
            p.Set(PTo, To);
            if (UseCustomIncrement) p.Set(PIncrementValue, IncrementValue);
            if (SetResultVariable) p.Set(PResultVariableName, ResultVariableName);
        }
    }
}
