/*
 * Renders a text extended field either as its HTML-encoded value, formatted through FormatHref
 * when one is set, or as a plain text input; MaxLength is taken from a StringTable-parsed
 * attribute string and stays 0 when the key is absent.
 */
using System.Web;
using QuanoMex.quadeVia.Common;

namespace QuanoMex.quadeVia.ExtendedFieldControls
{
    public class TextControl : ExtendedFieldControlBase
    {
        public int MaxLength { get; set; }


        #region ExtendedFieldControlBase 成员

        public TextControl()
        { }

        public TextControl(string attribute)
        {
            StringTable table = StringTable.Parse(attribute);
            if (table.ContainsKey("MaxLength"))
            {
                this.MaxLength = Bbs3Globals.GetInt32(table["MaxLength"], 0);
            }
        }

        public override string ToString()
        {
            StringBuffer output = new StringBuffer();
            // Only RawValue with a non-empty value and OutputHtml produce output; every other case
            // returns an empty string.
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
                // The value is HTML-encoded so quotes inside it cannot end the value attribute
                // early.
                output += string.Format("<input type=\"text\" name=\"{0}\"  value=\"{1}\" />", this.Name, HttpUtility.HtmlEncode(this.Value));
            }
            return output.ToString();
        }

        #endregion
    }
}
