/*
 * Holds the settings of a wait on the mouse pointer: a comparison mode and, except in Changes
 * mode, the pointer shape to compare with. Load and Save both skip the pointer when the mode is
 * Changes.
 */
using BelveNex.Utilities.UI.Binding;

namespace BelveNex.Plugins.Core.Binders.Wait
{
    public class WaitPointerBinder : GenericBinder
    {
        #region Constants
        private const string PAction = "WAITMODE";
        private const string PPointer = "POINTER";

        #endregion
        #region Comparison

        private PointerComparison _Comparison;
        public PointerComparison Comparison
        {
            get { return _Comparison; }
            set { _Comparison = value; RaisePropertyChanged(nameof(Comparison)); }
        }

        #endregion
        #region Pointer
        private PointerType _Pointer;
        public PointerType Pointer
        {
            get { return _Pointer; }
            set { _Pointer = value; RaisePropertyChanged(nameof(Pointer)); }
        }
        #endregion
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            // Reset first so a Changes-mode load leaves Pointer at Normal instead of a value from
            // an earlier load.
            this.Pointer = PointerType.Normal;
            this.Comparison = p.GetEnum<PointerComparison>(PAction, false);

            if (this.Comparison != PointerComparison.Changes)
                this.Pointer = p.GetEnum<PointerType>(PPointer, false);


        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PAction, this.Comparison, false);

            // In Changes mode POINTER is not written, which matches Load ignoring it.
            if (this.Comparison != PointerComparison.Changes)
                p.Set(PPointer, this.Pointer, true);
        }

    }
}
