/*
 * Renders an extended field either as its encoded stored value or as an HTML select list built
 * from comma-separated items.
 */
using System;
using System.Web;

namespace QuanoMex.quadeVia.ExtendedFieldControls
{
    public class SelectControl : ExtendedFieldControlBase
    {
        public string[] Items { get; set; }


        #region ExtendedFieldControlBase 成员

        public SelectControl()
        { }

        public SelectControl(string content)
        {
            // "a,b,c" gives three items; spaces stay inside each item, and null content throws.
            this.Items = content.Split(',');
        }

        public override string ToString()
        {
            StringBuffer output = new StringBuffer();
            // Raw output needs a non-empty Value; for any other case that does not ask for HTML,
            // the result is an empty string.
            if (this.OutputType == OutputType.RawValue && !string.IsNullOrEmpty(this.Value))
            {
                if (!string.IsNullOrEmpty(this.FormatHref))
                {
                    // FormatHref gets the field name as {0} and the encoded value as {1}.
                    output += string.Format(this.FormatHref, this.Name, HttpUtility.HtmlEncode(this.Value));
                }
                else
                {
                    output += HttpUtility.HtmlEncode(Value);
                }
            }
            else if (this.OutputType == OutputType.OutputHtml)
            {
                output += string.Format("<select name=\"{0}\">", this.Name);

                // Items is null after the parameterless constructor, which gives an empty select
                // element.
                if (this.Items != null)
                {
                    foreach (string item in this.Items)
                    {
                        // The selected mark compares the unencoded item with Value, so "A" is
                        // selected only when Value is exactly "A".
                        output += string.Format("<option value=\"{0}\"{1}>{0}</option>", HttpUtility.HtmlEncode(item), item == this.Value ? " selected=\"selected\"" : "");
                    }
                }
                output += "</select>";
            }
            return output.ToString();
        }

        #endregion
    }
}
