/*
 * Renders a numeric extended field either as its HTML-encoded value, passed through FormatHref
 * when one is set, or as a text input whose keyup script strips non-digits and clamps the entry to
 * MinValue and MaxValue. The limits come from an attribute string parsed by StringTable; a missing
 * key leaves that limit at 0.
 */
using System.Web;
using QuanoMex.quadeVia.Common;

namespace QuanoMex.quadeVia.ExtendedFieldControls
{
    public class NumberControl : ExtendedFieldControlBase
    {
        public int MinValue { get; set; }
        public int MaxValue { get; set; }


        #region ExtendedFieldControlBase 成员

        public NumberControl()
        { }

        public NumberControl(string attribute)
        {
            StringTable table = StringTable.Parse(attribute);
            if (table.ContainsKey("MinValue"))
            {
                this.MinValue = Bbs3Globals.GetInt32(table["MinValue"], 0);
            }

            if (table.ContainsKey("MaxValue"))
            {
                this.MaxValue = Bbs3Globals.GetInt32(table["MaxValue"], 0);
            }
        }

        public override string ToString()
        {
            StringBuffer output = new StringBuffer();
            // RawValue with an empty value writes nothing, and Normal and OutputJS also write
            // nothing, so those cases return an empty string.
            if (this.OutputType == OutputType.RawValue && !string.IsNullOrEmpty(this.Value))
            {
                if (!string.IsNullOrEmpty(this.FormatHref))
                {
                    output += string.Format(this.FormatHref, this.Name, HttpUtility.HtmlEncode(this.Value));
                }
                else
                {
                    output += HttpUtility.HtmlEncode(Value);
                }
            }
            else if (this.OutputType == OutputType.OutputHtml)
            {
                // A MaxValue of 0 disables the upper clamp because the script tests {3}>0; with
                // MinValue 5, typing 3 becomes 5.
                output += string.Format("<input type=\"text\" name=\"{0}\" value=\"{1}\" onkeyup=\"value=value.replace(/[^\\d]/g,'');value=(value<{2}?{2}:value);value=({3}>0&&value>{3}?{3}:value);\" />", this.Name, HttpUtility.HtmlEncode(this.Value), this.MinValue, this.MaxValue);
            }
            return output.ToString();
        }

        #endregion
    }
}
