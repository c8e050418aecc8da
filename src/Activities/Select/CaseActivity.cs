/*
 * Describes a case inside a select block, either as a match on a constant or as the else case, and
 * declares the error for a case placed outside a select block.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Select;
using BelveNex.Resources.Plugins.Core;
using System.Collections.Generic;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Select
{
    /// <summary>
    /// Registered under the select action as the "case" activity; matches a constant, or any value
    /// as the else case.
    /// </summary>
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelSelectCase), TitleResource = nameof(R.ActivityTitleSelectCase), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsSelectCase), HelpId = 1004902)]
    [ActivityAttribute(Id = "case", Type = ActivityType.Activity, BelongsTo = typeof(SelectAction), BinderType = typeof(CaseBinder))]
    public class CaseActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
            // Declared with SelectError.CaseOutsideSelectBlock and its resource message, after the
            // base entries, so the catalogue lists it under this activity.
            exceptions.Add(new ActivityException(SelectError.CaseOutsideSelectBlock, R.ErrorCaseOutsideSelectBlock));
        }

        public override void DescribeStep(DescribeStepArgs args)
        {
            CaseBinder b = (CaseBinder)args.Binder;
            StringBuilder builder = args.Builder;

            // Only CaseType.Constant shows the Constant value; every other type is described as
            // the else case, so a new CaseType member would also read as else.
            if (b.Type == CaseType.Constant)
                builder.AppendFormat(R.DescribeCase_f, b.Constant);
            else
                builder.Append(R.DescribeCaseElse);
        }
    }
}
