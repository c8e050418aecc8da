using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Variable;

namespace BelveNex.Plugins.Core.Tests
{
    /// <summary>The variable action's steps, the old tags, and the create and return binders' rules.</summary>
    public class VariableTests
    {
        private static readonly StepContext Context = new StepContext(TestHost.TaskGuid, new VariableAction().CryptPassphrase);

        /// <summary>
        /// The runtime comparison runs only when member is given, so a null value is never checked
        /// on its own.
        /// </summary>
        private static void Check(string tag, string summary, string saved, string member = null, string value = null)
        {
            var step = TestHost.Run(tag);
            Assert.Equal(summary, step.Summary);
            Assert.Equal(saved, step.Saved);
            if (member != null) Assert.Equal(value, step.Runtime(member));
        }

        /// <summary>
        /// The input omits ACTIVITY and orders its flags differently. The saved form adds
        /// ACTIVITY="create", moves TYPE after NAME and writes SECURE="NO" explicitly, while the
        /// summary lists the flags as parameter, private, read-only.
        /// </summary>
        [Fact]
        public void Create_variable_step_describes_value_and_flags_and_saves_them() =>
            Check("<AMVARIABLE NAME=\"v\" READONLY=\"YES\" PRIVATE=\"YES\" ISPARAMETER=\"YES\" TYPE=\"number\"><![CDATA[42]]></AMVARIABLE>",
                "Create variable v with value 42, as a parameter, private, read-only, of type number",
                "<AMVARIABLE ACTIVITY=\"create\" NAME=\"v\" TYPE=\"number\" READONLY=\"YES\" PRIVATE=\"YES\" ISPARAMETER=\"YES\" SECURE=\"NO\"><![CDATA[42]]></AMVARIABLE>");

        [Fact]
        public void Set_variable_step_describes_value_and_saves_it() =>
            Check("<AMVARIABLE ACTIVITY=\"set\" VARIABLENAME=\"v\"><![CDATA[43]]></AMVARIABLE>", "Set variable v to 43",
                "<AMVARIABLE ACTIVITY=\"set\" VARIABLENAME=\"v\"><![CDATA[43]]></AMVARIABLE>");

        [Fact]
        public void Increment_variable_step_describes_amount_and_saves_it() =>
            Check("<AMVARIABLE ACTIVITY=\"increment\" RESULTVARIABLE=\"v\" AMOUNT=\"2\" />", "Increment variable v by 2",
                "<AMVARIABLE ACTIVITY=\"increment\" RESULTVARIABLE=\"v\" AMOUNT=\"2\" />", "RIncrementBy", "2");

        [Fact]
        public void Decrement_variable_step_describes_amount_and_saves_it() =>
            Check("<AMVARIABLE ACTIVITY=\"decrement\" RESULTVARIABLE=\"v\" AMOUNT=\"3\" />", "Decrement variable v by 3",
                "<AMVARIABLE ACTIVITY=\"decrement\" RESULTVARIABLE=\"v\" AMOUNT=\"3\" />", "RDecrementBy", "3");

        /// <summary>
        /// The RContent runtime member yields the variable name wrapped in quotes, here "v" with
        /// its quotes.
        /// </summary>
        [Fact]
        public void Return_step_describes_variable_and_saves_it() =>
            Check("<AMVARIABLE ACTIVITY=\"return\" TYPE=\"variable\" VARIABLE=\"v\" />", "Return the value of variable v",
                "<AMVARIABLE ACTIVITY=\"return\" TYPE=\"variable\" VARIABLE=\"v\" />", "RContent", "\"v\"");

        /// <summary>
        /// Each old tag is saved in the newer form. AMREDIMARRAY becomes AMARRAY with
        /// ACTIVITY="redim", and increment and decrement without AMOUNT are described as by 1 but
        /// saved with no AMOUNT.
        /// </summary>
        [Theory]
        [InlineData("<AMREDIMARRAY NAME=\"a\" SIZE=\"20\" />", "Resize array a to 20", "<AMARRAY ACTIVITY=\"redim\" NAME=\"a\" SIZE=\"20\" />")]
        [InlineData("<AMSET VARIABLENAME=\"v\"><![CDATA[44]]></AMSET>", "Set variable v to 44", "<AMVARIABLE ACTIVITY=\"set\" VARIABLENAME=\"v\"><![CDATA[44]]></AMVARIABLE>")]
        [InlineData("<AMINCREMENTVARIABLE RESULTVARIABLE=\"v\" />", "Increment variable v by 1", "<AMVARIABLE ACTIVITY=\"increment\" RESULTVARIABLE=\"v\" />")]
        [InlineData("<AMDECREMENTVARIABLE RESULTVARIABLE=\"v\" />", "Decrement variable v by 1", "<AMVARIABLE ACTIVITY=\"decrement\" RESULTVARIABLE=\"v\" />")]
        [InlineData("<AMRETURN />", "Return nothing", "<AMVARIABLE ACTIVITY=\"return\" />")]
        public void Old_tags_load_as_their_activities(string tag, string summary, string saved) => Check(tag, summary, saved);

        [Fact]
        public void Secured_value_is_decrypted_on_load_hidden_and_saved_encrypted()
        {
            // The value goes into the CDATA already encrypted with EncryptByMetaGuid, so
            // InitialValue equals the plain text only if loading decrypts it.
            var step = TestHost.Run($"<AMVARIABLE NAME=\"p\" SECURE=\"YES\"><![CDATA[{Context.EncryptByMetaGuid("hunter2")}]]></AMVARIABLE>");
            Assert.Equal("hunter2", ((CreateVariableBinder)step.Binder).InitialValue);
            Assert.Equal("Create variable p with a secured value", step.Summary);
            // Flags absent from the input are saved as NO, and no TYPE is written when none was
            // given.
            const string head = "<AMVARIABLE ACTIVITY=\"create\" NAME=\"p\" READONLY=\"NO\" PRIVATE=\"NO\" ISPARAMETER=\"NO\" SECURE=\"YES\"><![CDATA[";
            Assert.StartsWith(head, step.Saved);
            // The range cuts head.Length characters from the front and the 16 characters of the
            // closing CDATA and tag from the end, leaving just the stored value.
            string value = step.Saved[head.Length..^"]]></AMVARIABLE>".Length];
            // The saved value is encrypted again rather than written as plain text, and it
            // decrypts back to the original.
            Assert.True(Context.IsEncrypted(value));
            Assert.Equal("hunter2", Context.DecryptByMetaGuid(value));
        }

        [Theory]
        [InlineData("s3cret%%%%value", "s3cret%%value")]
        [InlineData("%a%%%%b%", "%a%%%%b%")]
        public void Obfuscated_value_is_decrypted_and_percent_pairs_collapsed_unless_wrapped(string plain, string loaded)
        {
            // Input encrypted with Encrypt is decrypted on load. As the cases show,
            // "s3cret%%%%value" loads as "s3cret%%value", while "%a%%%%b%", which starts and ends
            // with %, loads unchanged.
            var step = TestHost.Run($"<AMVARIABLE NAME=\"k\"><![CDATA[{Context.Encrypt(plain)}]]></AMVARIABLE>");
            Assert.Equal(loaded, ((CreateVariableBinder)step.Binder).InitialValue);
        }

        [Theory]
        [InlineData("value", "1", null, "<AMVARIABLE ACTIVITY=\"return\" TYPE=\"value\" VALUE=\"1\" />")]
        [InlineData("variable", null, "v", "<AMVARIABLE ACTIVITY=\"return\" TYPE=\"variable\" VARIABLE=\"v\" />")]
        [InlineData("nothing", null, null, "<AMVARIABLE ACTIVITY=\"return\" />")]
        public void Return_reads_only_the_parameter_of_its_type(string type, string value, string content, string saved)
        {
            // Every case puts both VALUE and VARIABLE on the tag. Only the parameter that TYPE
            // names is read and saved, the other stays null, and TYPE="nothing" drops TYPE and
            // both parameters from the saved form.
            var step = TestHost.Run($"<AMVARIABLE ACTIVITY=\"return\" TYPE=\"{type}\" VALUE=\"1\" VARIABLE=\"v\" />");
            var binder = (ReturnBinder)step.Binder;
            Assert.Equal(value, binder.Value);
            Assert.Equal(content, binder.Content);
            Assert.Equal(saved, step.Saved);
        }
    }
}
