/*
 * Pins the exact output of the extended field controls for each OutputType. Each test builds a
 * control from an attribute string, sets Name, Value and OutputType, and compares ToString() with
 * literal markup or script, so any change in spacing, quoting or encoding fails a test. The
 * Control helper lets one theory run the same raw-value checks over the three simple kinds.
 */
using QuanoMex.quadeVia;
using QuanoMex.quadeVia.ExtendedFieldControls;
using Xunit;

namespace QuanoMex.Tests
{
    public class ExtendedFieldControlTests
    {
        /// <summary>
        /// Any kind other than "text" or "number" falls through to a SelectControl; the attribute
        /// string goes to the constructor unchanged.
        /// </summary>
        static ExtendedFieldControlBase Control(string kind, string attribute)
        {
            if (kind == "text")
                return new TextControl(attribute);
            if (kind == "number")
                return new NumberControl(attribute);
            return new SelectControl(attribute);
        }

        [Fact]
        public void NumberFieldRendersAnInputLimitedByItsAttributes()
        {
            // The keys use other letter cases than MinValue and MaxValue, yet the expected script
            // still uses 1 and 99, so attribute names are matched without regard to case.
            NumberControl control = new NumberControl(new StringTable { { "minvalue", "1" }, { "MaxValue", "99" } }.ToString());
            control.Name = "age";
            control.Value = "5\"";
            control.OutputType = OutputType.OutputHtml;

            // The value is HTML-encoded inside the attribute. The onkeyup script strips
            // non-digits, raises values below 1 to 1 and, only when the maximum is above 0, lowers
            // values above 99 to 99.
            Assert.Equal("<input type=\"text\" name=\"age\" value=\"5&quot;\" onkeyup=\"value=value.replace(/[^\\d]/g,'');"
                + "value=(value<1?1:value);value=(99>0&&value>99?99:value);\" />", control.ToString());
        }

        [Theory]
        [InlineData("MinValue=7&MaxValue=x", 7, 0)]
        [InlineData("MAXVALUE=%2d3", 0, -3)]
        [InlineData("", 0, 0)]
        [InlineData(null, 0, 0)]
        public void NumberAttributesReadIgnoringCaseAndFallBackToZero(string attribute, int min, int max)
        {
            NumberControl control = new NumberControl(attribute);

            Assert.Equal(min, control.MinValue);
            Assert.Equal(max, control.MaxValue);
        }

        [Theory]
        [InlineData("maxlength=20", 20)]
        [InlineData("MaxLength=abc", 0)]
        public void TextMaxLengthReadsFromTheAttribute(string attribute, int expected)
        {
            Assert.Equal(expected, new TextControl(attribute).MaxLength);
        }

        [Theory]
        [InlineData("text", "MaxLength=10")]
        [InlineData("number", "MinValue=1")]
        [InlineData("select", "a,b")]
        public void RawValueIsEncodedAndLinkedThroughFormatHref(string kind, string attribute)
        {
            ExtendedFieldControlBase control = Control(kind, attribute);
            control.Name = "city";
            // Raw output HTML-encodes the value. With FormatHref, {0} takes Name and {1} the
            // encoded value. An empty value gives "" even with FormatHref set, and Normal output
            // gives "" for these kinds.
            control.Value = "<b>";
            control.OutputType = OutputType.RawValue;
            Assert.Equal("&lt;b&gt;", control.ToString());

            control.FormatHref = "<a href=\"/search?{0}={1}\">{1}</a>";
            Assert.Equal("<a href=\"/search?city=&lt;b&gt;\">&lt;b&gt;</a>", control.ToString());

            control.Value = "";
            Assert.Equal("", control.ToString());

            control.Value = "x";
            control.OutputType = OutputType.Normal;
            Assert.Equal("", control.ToString());
        }

        [Fact]
        public void TextFieldRendersAnInput()
        {
            TextControl control = new TextControl("MaxLength=10");
            control.Name = "nick";
            control.Value = "a&b";
            control.OutputType = OutputType.OutputHtml;

            Assert.Equal("<input type=\"text\" name=\"nick\"  value=\"a&amp;b\" />", control.ToString());
        }

        [Fact]
        public void SelectFieldMarksTheChosenItem()
        {
            // Items come from the comma-separated attribute; only the one equal to Value gets
            // selected="selected".
            SelectControl control = new SelectControl("男,女");
            control.Name = "sex";
            control.Value = "女";
            control.OutputType = OutputType.OutputHtml;

            Assert.Equal("<select name=\"sex\"><option value=\"男\">男</option><option value=\"女\" selected=\"selected\">女</option></select>",
                control.ToString());
        }

        /// <summary>
        /// Objs names the three levels' element IDs and Arrs the script arrays arr_&lt;id&gt;
        /// holding each level's choices; both go into every showChildren call.
        /// </summary>
        const string Objs = "{obj0:'p',obj1:'c',obj2:'t'}";
        const string Arrs = "{arr0:arr_p,arr1:arr_c,arr2:arr_t}";

        static AddressControl Address(OutputType type, string[] provinces)
        {
            // The second level holds a '<' to check encoding, and the third is empty to check how
            // a blank level is shown.
            AddressControl control = new AddressControl("AddressType=displayall", new[] { "p", "c", "t" }, new[] { "江苏", "南<京", "" });
            control.OutputType = type;
            control.Provinces = provinces;
            return control;
        }

        [Fact]
        public void AddressShowsItsLevelsAsText()
        {
            AddressControl control = Address(OutputType.Normal, null);
            // Non-empty levels are encoded and joined with &nbsp;, so the empty third level adds
            // nothing. With FormatHref, each level's own ID fills {0}.
            Assert.Equal("江苏&nbsp;南&lt;京", control.ToString());

            control.FormatHref = "<a href=\"?{0}={1}\">{1}</a>";
            Assert.Equal("<a href=\"?p=江苏\">江苏</a>&nbsp;<a href=\"?c=南&lt;京\">南&lt;京</a>", control.ToString());
        }

        [Fact]
        public void AddressRendersOneSelectALevel()
        {
            // Every select but the last gets an onchange that passes the next level's index (1,
            // then 2). The first lists Provinces with the stored value selected; the lower ones
            // hold only the placeholder.
            Assert.Equal("<select id=\"p\" name=\"p\" onchange=\"showChildren(" + Objs + ",1," + Arrs + ")\"><option value=\"\">---</option>"
                + "<option value=\"江苏\" selected=\"selected\">江苏</option><option value=\"浙江\">浙江</option></select>"
                + "&nbsp;<select id=\"c\" name=\"c\" onchange=\"showChildren(" + Objs + ",2," + Arrs + ")\"><option value=\"\">---</option></select>"
                + "&nbsp;<select id=\"t\" name=\"t\"><option value=\"\">---</option></select>",
                Address(OutputType.OutputHtml, new[] { "江苏", "浙江" }).ToString());
        }

        [Fact]
        public void AddressScriptFillsTheLevels()
        {
            AddressControl control = Address(OutputType.OutputJS, new[] { "江苏" });
            control.Cities = "'南京'";
            Assert.Equal("\r\nvar arr_p=new Array();\r\nvar arr_c=new Array('南京');\r\nvar arr_t=new Array();"
                + "\r\nshowChildren(" + Objs + ",1," + Arrs + ",'南\\u003c京');\r\nshowChildren(" + Objs + ",2," + Arrs + ",'');",
                control.ToString());

            control.Provinces = null;
            // Without Provinces, no arrays are declared, the arrays argument is null, and the
            // calls start at level 0 with the first level's value.
            Assert.Equal("\r\nshowChildren(" + Objs + ",0,null,'江苏');\r\nshowChildren(" + Objs + ",1,null,'南\\u003c京');"
                + "\r\nshowChildren(" + Objs + ",2,null,'');", control.ToString());
        }
    }
}
