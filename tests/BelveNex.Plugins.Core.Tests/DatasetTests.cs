/*
 * Drives dataset steps through the shared test host and checks the summary each step gives and the
 * markup it saves, along with the binder rules behind them. Most tests parse a tag with
 * TestHost.Run and then compare Summary and Saved. Some cast step.Binder to a concrete binder to
 * read one parsed property. Others build a binder directly to probe a single getter or its Save.
 */
using System.Xml.Linq;
using BelveNex.ActionPlugin;
using BelveNex.Exceptions;
using BelveNex.Plugins.Core.Binders.Dataset;
using BelveNex.Plugins.Core.Data;

namespace BelveNex.Plugins.Core.Tests
{
    /// <summary>The dataset action's steps and the binder rules they rest on.</summary>
    public class DatasetTests
    {
        /// <summary>
        /// Each case is a round trip: the saved markup must equal the input exactly, attribute
        /// order and the insert_row COLUMNSETTER child included. So each binder's Save must write
        /// its attributes in the order shown here.
        /// </summary>
        [Theory]
        [InlineData("<AMDATASET ACTIVITY=\"create\" RESULTDATASET=\"ds\" COLUMNS=\"a;b\" DELIMITER=\"semi_colon\" DESCRIPTION=\"Orders\" />",
            "Create dataset ds with columns a;b")]
        [InlineData("<AMDATASET ACTIVITY=\"insert_row\" DATASET=\"ds\" ROWLOCATION=\"index\" INDEX=\"2\"><COLUMNSETTER COLUMNNAME=\"a\" VALUE=\"1\" /></AMDATASET>",
            "Insert a row with data at index 2 in dataset ds")]
        [InlineData("<AMDATASET ACTIVITY=\"move_row\" DATASET=\"ds\" SRCINDEX=\"1\" ROWLOCATION=\"index\" DESTINDEX=\"3\" />",
            "Move row 1 to index 3 in dataset ds")]
        [InlineData("<AMDATASET ACTIVITY=\"delete_row\" DATASET=\"ds\" ROWLOCATION=\"index\" INDEX=\"2\" />",
            "Delete row 2 from dataset ds")]
        [InlineData("<AMDATASET ACTIVITY=\"insert_column\" DATASET=\"ds\" COLUMNLOCATION=\"before_column\" COLUMNNAME=\"b\" NEWCOLUMNNAME=\"d\" />",
            "Insert column d before column b in dataset ds")]
        [InlineData("<AMDATASET ACTIVITY=\"rename_column\" DATASET=\"ds\" COLUMNBY=\"index\" COLUMN=\"1\" NEWCOLUMNNAME=\"total\" />",
            "Rename the column at index 1 to total in dataset ds")]
        [InlineData("<AMDATASET ACTIVITY=\"delete_column\" DATASET=\"ds\" COLUMNBY=\"index\" COLUMN=\"2\" />",
            "Delete the column at index 2 from dataset ds")]
        [InlineData("<AMDATASET ACTIVITY=\"move_column\" DATASET=\"ds\" COLUMNBY=\"name\" COLUMN=\"a\" MOVETO=\"after\" DESTCOLUMN=\"c\" />",
            "Move column a to position after column c in dataset ds")]
        public void Dataset_step_describes_itself_and_saves_as_loaded(string tag, string summary)
        {
            var step = TestHost.Run(tag);
            Assert.Equal(summary, step.Summary);
            Assert.Equal(tag, step.Saved);
        }

        /// <summary>
        /// Unlike the round trips above, clone changes the tag on save: SCHEMA="NO" is dropped and
        /// RESULTDATASET is written before DATASET. The test pins both the omission and the new
        /// order.
        /// </summary>
        [Fact]
        public void Clone_step_describes_copy_and_leaves_out_schema_no()
        {
            var step = TestHost.Run("<AMDATASET ACTIVITY=\"clone\" DATASET=\"ds\" RESULTDATASET=\"copy\" SCHEMA=\"NO\" />");
            Assert.Equal("Copy dataset ds to new dataset copy", step.Summary);
            Assert.Equal("<AMDATASET ACTIVITY=\"clone\" RESULTDATASET=\"copy\" DATASET=\"ds\" />", step.Saved);
        }

        /// <summary>
        /// A CUSTOMDELIMITER attribute wins over DELIMITER and is saved with DELIMITER="custom". A
        /// missing or unknown value such as "pipe" falls back to Comma and is then written out
        /// explicitly as comma.
        /// </summary>
        [Theory]
        [InlineData("DELIMITER=\"comma\"", DelimiterType.Comma, "DELIMITER=\"comma\"")]
        [InlineData("DELIMITER=\"new_line\"", DelimiterType.NewLine, "DELIMITER=\"new_line\"")]
        [InlineData("DELIMITER=\"semi_colon\"", DelimiterType.SemiColon, "DELIMITER=\"semi_colon\"")]
        [InlineData("DELIMITER=\"space\"", DelimiterType.Space, "DELIMITER=\"space\"")]
        [InlineData("DELIMITER=\"tabulation\"", DelimiterType.Tabulation, "DELIMITER=\"tabulation\"")]
        [InlineData("CUSTOMDELIMITER=\"|\" DELIMITER=\"space\"", DelimiterType.CustomDelimiter, "CUSTOMDELIMITER=\"|\" DELIMITER=\"custom\"")]
        [InlineData("", DelimiterType.Comma, "DELIMITER=\"comma\"")]
        [InlineData("DELIMITER=\"pipe\"", DelimiterType.Comma, "DELIMITER=\"comma\"")]
        public void Create_dataset_reads_delimiter_kind_and_saves_it(string attributes, DelimiterType kind, string saved)
        {
            var step = TestHost.Run($"<AMDATASET ACTIVITY=\"create\" RESULTDATASET=\"ds\" {attributes} />");
            Assert.Equal(kind, ((CreateDatasetBinder)step.Binder).ColumnDelimiterType);
            Assert.Equal($"<AMDATASET ACTIVITY=\"create\" RESULTDATASET=\"ds\" {saved} />", step.Saved);
        }

        /// <summary>
        /// An empty RESULTDATASET loads without error. The failure comes only when RDatasetName is
        /// read, as an ActivityException with code ErrorMissingDatasetName and this exact message.
        /// </summary>
        [Fact]
        public void Create_dataset_without_name_raises_dataset_error()
        {
            var binder = (CreateDatasetBinder)TestHost.Run("<AMDATASET ACTIVITY=\"create\" RESULTDATASET=\"\" />").Binder;
            var error = Assert.Throws<ActivityException>(() => binder.RDatasetName);
            Assert.Equal(DatasetError.ErrorMissingDatasetName, error.Code);
            Assert.Equal("A dataset name is required.", error.Message);
        }

        /// <summary>
        /// By index, "0" counts as missing and "two" raises EvaluationException. By name, the same
        /// "0" reads back as 0 with no error, so the below-one check applies only when columns are
        /// chosen by index.
        /// </summary>
        [Theory]
        [InlineData(NameOrIndexEnum.Index, "0", typeof(MissingRequiredParameterException))]
        [InlineData(NameOrIndexEnum.Index, "two", typeof(EvaluationException))]
        [InlineData(NameOrIndexEnum.Name, "0", null)]
        public void Delete_column_index_below_one_is_missing_only_by_index(NameOrIndexEnum by, string index, Type error)
        {
            var binder = new DeleteColumnBinder { DataSetDeleteColumnBy = by, ColumnIndex = index };
            if (error == null) Assert.Equal(0, binder.RColumnIndex);
            else Assert.Throws(error, () => binder.RColumnIndex);
        }

        /// <summary>
        /// Each MOVETO value selects its own summary phrase: "end" names no destination, while
        /// index, before and after add DESTCOLUMN after the position word.
        /// </summary>
        [Theory]
        [InlineData("MOVETO=\"index\" DESTCOLUMN=\"3\"", "Move column a to position index 3 in dataset ds")]
        [InlineData("MOVETO=\"end\"", "Move column a to the end of dataset ds")]
        [InlineData("MOVETO=\"before\" DESTCOLUMN=\"c\"", "Move column a to position before column c in dataset ds")]
        [InlineData("MOVETO=\"after\" DESTCOLUMN=\"c\"", "Move column a to position after column c in dataset ds")]
        public void Move_column_puts_lower_cased_destination_in_summary(string destination, string summary)
        {
            var step = TestHost.Run($"<AMDATASET ACTIVITY=\"move_column\" DATASET=\"ds\" COLUMN=\"a\" {destination} />");
            Assert.Equal(summary, step.Summary);
        }

        /// <summary>
        /// Save rewrites the element's children from PropertyList, so the old COLUMNSETTER is gone
        /// in both cases. With an empty list no child is left at all, which means stored setters
        /// are cleared rather than kept when nothing replaces them.
        /// </summary>
        [Theory]
        [InlineData(null, "")]
        [InlineData("new", "<COLUMNSETTER COLUMNNAME=\"new\" VALUE=\"2\" />")]
        public void Insert_row_replaces_stored_setters_even_with_none_left(string column, string children)
        {
            var element = XElement.Parse("<AMDATASET ACTIVITY=\"insert_row\"><COLUMNSETTER COLUMNNAME=\"old\" VALUE=\"1\" /></AMDATASET>");
            var binder = new InsertRowBinder { DatasetName = "ds" };
            if (column != null) binder.PropertyList.Add(new ColumnSetter { ColumnName = column, Value = "2" });
            binder.Save(new AmlParam(element), new StepContext(TestHost.TaskGuid, null));
            Assert.Equal(children, string.Concat(element.Elements().Select(e => e.ToString())));
        }
    }
}
