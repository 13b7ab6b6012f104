/*
 * Pins down the behaviour of ButtonInfo through xUnit facts, building buttons with Set from a
 * caption, a kind and its arguments, with the kind matched case-insensitively. The facts then
 * check Kind, Caption, Args and Value, the parsing of combo item lists, equality, and how combo
 * formulas are rewritten.
 */
using System.Collections.Generic;
using Xunit;

namespace Lanralin.SpreadSheet.Tests
{
    public class ButtonInfoTests
    {
        /// <summary>
        /// Fails the test when Set rejects the properties, so each fact can build a button in one
        /// expression.
        /// </summary>
        private static ButtonInfo Set(params object[] props)
        {
            ButtonInfo button = new ButtonInfo();
            Assert.True(button.Set(props));
            return button;
        }

        [Fact]
        public void ExeNeedsAFirstArgumentAndGetsADefaultCaption()
        {
            // An empty or missing first argument makes Set return false.
            Assert.False(new ButtonInfo().Set(new object[] { "Run", "exe", "" }));
            Assert.False(new ButtonInfo().Set(new object[] { "Run", "exe" }));

            // An unknown kind is asserted to become Exe, and the empty caption gets the default.
            // The null argument becomes "" in Args but is left out of Value.
            ButtonInfo button = Set("", "unknown", "calc.exe", null, "x");

            Assert.Equal((ButtonInfoKind.Exe, "לחץ"), (button.Kind, button.Caption));
            Assert.Equal(new[] { "calc.exe", "", "x" }, button.Args);
            Assert.Equal("לחץ Exe calc.exe x", button.Value);
        }

        [Fact]
        public void CheckboxIsCheckedOnlyByARealBool()
        {
            Assert.Equal(true, Set("c", "CheckBox", true).Value);
            // The text "TRUE" leaves the box unchecked.
            Assert.Equal(false, Set("c", "checkbox", "TRUE").Value);
        }

        [Fact]
        public void ComboValueIsTheMarkedItemUnlessACaptionIsGiven()
        {
            // Items are separated by "|" and written as value,label with an optional third part,
            // true, that marks the selected item.
            ButtonInfo combo = Set("", "combo", "a,Alpha|b,Beta,true|c");
            Assert.Equal(("b", ""), (combo.Value, combo.Caption));

            combo.Value = "c";
            Assert.Equal("c", combo.Caption);

            // Without a marked item, the first item is the value. A non-empty caption is the value
            // even when an item is marked.
            Assert.Equal("a", Set("", "combobox", "a", "b").Value);
            Assert.Equal("Pick", Set("Pick", "combo", "a", "b,B,true").Value);
        }

        [Fact]
        public void ComboItemsParse()
        {
            List<KeyValuePair<string, string>> list;
            int selected;

            // Labels are trimmed. With two items marked, selected is the index of the last one, 1.
            Assert.True(ButtonInfo.TryParseComboItems(new[] { "a, Alpha ,true|b,Beta,true" }, out list, out selected));
            Assert.Equal(new[] { new KeyValuePair<string, string>("a", "Alpha"), new KeyValuePair<string, string>("b", "Beta") }, list);
            Assert.Equal(1, selected);
            Assert.False(ButtonInfo.TryParseComboItems(new string[0], out list, out selected));
            Assert.Equal(-1, selected);
        }

        [Fact]
        public void CopyNeedsArgumentPairs()
        {
            // An odd number of cell arguments still lets Set succeed, but Value holds the error
            // text.
            Assert.Equal("Error Params Number", Set("c", "copy", "A1").Value);
            Assert.Equal("c Copy A1 B1", Set("c", "copy", "A1", "B1").Value);
        }

        [Fact]
        public void EqualityFollowsCaptionKindArgsAndRedraw()
        {
            ButtonInfo button = Set("Go", "message", "hi");
            Assert.Equal(Set("Go", "Message", "hi"), button);
            Assert.NotEqual(Set("Go", "message", "ho"), button);

            // NeedRedraw takes part in equality, and calling Set again makes the buttons compare
            // equal once more.
            button.NeedRedraw = false;
            Assert.NotEqual(Set("Go", "message", "hi"), button);

            Assert.True(button.Set(new object[] { "Go", "message", "hi" }));
            Assert.Equal(Set("Go", "message", "hi"), button);
        }

        [Fact]
        public void ComboFormulaGetsTheSelectedValueAsItsFirstArgument()
        {
            // The selected value replaces the first argument and the call comes back lower-cased.
            // Other formulas are returned as they are.
            Assert.Equal("=acebutton(\"b\",\"combo\",\"a|b\")", ButtonInfo.FixComboboxFormulaSelItem("=ACEBUTTON(\"a\",\"combo\",\"a|b\")", "b"));
            Assert.Equal("ACE(\"LAST\")", ButtonInfo.FixComboboxFormulaSelItem("ACE(\"LAST\")", "b"));
        }
    }
}
