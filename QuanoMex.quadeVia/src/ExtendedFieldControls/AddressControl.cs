/*
 * Renders a cascading address field of up to three levels (Names and Values indices 0 to 2) in the
 * form picked by the inherited OutputType. The three forms are plain encoded text, HTML select
 * elements whose onchange calls a client-side showChildren function, or JavaScript that declares
 * arr_ arrays and calls showChildren to fill and preselect each level. The constructor reads an
 * AddressType setting from the attribute string. Callers set Provinces, Cities, Counties and
 * FormatHref before calling ToString. Names must be non-null because every branch reads its
 * Length.
 */
using System;
using System.Web;
using QuanoMex.quadeVia;

namespace QuanoMex.quadeVia.ExtendedFieldControls
{
    public class AddressControl : ExtendedFieldControlBase
    {
        private AddressType AddressType { get; set; }

        public bool DisplayText { get; set; }

        /// <summary>
        /// 标签名
        /// </summary>
        public string[] Names { get; set; }

        /// <summary>
        /// 标签值
        /// </summary>
        public string[] Values { get; set; }

        public string[] Provinces { get; set; }
        /// <summary>
        /// Cities and Counties go verbatim inside new Array(...) in the JS output, so they must
        /// already be valid JavaScript array-element text.
        /// </summary>
        public string Cities { get; set; }
        public string Counties { get; set; }

        public AddressControl(string attribute, string[] names, string[] values)
        {
            this.Names = names;

            // A null or empty array becomes one null element, so later Values[0] reads stay in
            // range and the IsNullOrEmpty checks treat it as blank.
            if (values == null || values.Length == 0)
                this.Values = new string[1];
            else
                this.Values = values;

            // Stays DisplayAll unless the attribute string holds a key equal to the enum's type
            // name. The value is parsed case-insensitively, and a value that fails to parse is
            // swallowed, keeping the default.
            AddressType = AddressType.DisplayAll;

            StringTable st = StringTable.Parse(attribute);

            if (st.ContainsKey(typeof(AddressType).Name))
                try
                {
                    AddressType = (AddressType)Enum.Parse(typeof(AddressType), st[typeof(AddressType).Name], true);
                }
                catch { }
        }

        public override string ToString()
        {
            StringBuffer html = new StringBuffer();

            string arrayNames = "null";
            // Without provinces, arrayNames stays the literal text null and is passed to
            // showChildren that way. With Names {"p","c"} it becomes {arr0:arr_p,arr1:arr_c}.
            if (Provinces != null && Provinces.Length > 0)
            {
                arrayNames = string.Format("{0}{1}{2}",
                    Names.Length > 0 ? "arr0:arr_" + Names[0] : "",
                    Names.Length > 1 ? ",arr1:arr_" + Names[1] : "",
                    Names.Length > 2 ? ",arr2:arr_" + Names[2] : "");

                if (!string.IsNullOrEmpty(arrayNames))
                    arrayNames = "{" + arrayNames + "}";
            }

            // With Names {"p","c","d"} this yields {obj0:'p',obj1:'c',obj2:'d'}. With no names it
            // stays empty and is not wrapped.
            string selectNames = string.Format("{0}{1}{2}",
                Names.Length > 0 ? "obj0:'" + Names[0] + "'" : "",
                Names.Length > 1 ? ",obj1:'" + Names[1] + "'" : "",
                Names.Length > 2 ? ",obj2:'" + Names[2] + "'" : "");

            if (!string.IsNullOrEmpty(selectNames))
                selectNames = "{" + selectNames + "}";

            if (OutputType == OutputType.Normal)
            {
                // Each non-empty value is HTML-encoded and, when FormatHref is set, formatted with
                // {0} as the field name and {1} as the encoded value. Later values get a leading
                // &nbsp; even when earlier ones were blank.
                if (Values.Length > 0 && !string.IsNullOrEmpty(Values[0]))
                    if (!string.IsNullOrEmpty(FormatHref) && Names.Length > 0)
                        html += string.Format(FormatHref, Names[0], HttpUtility.HtmlEncode(Values[0]));
                    else
                        html += HttpUtility.HtmlEncode(Values[0]);
                if (Values.Length > 1 && !string.IsNullOrEmpty(Values[1]))
                    if (!string.IsNullOrEmpty(FormatHref) && Names.Length > 1)
                        html += "&nbsp;" + string.Format(FormatHref, Names[1], HttpUtility.HtmlEncode(Values[1]));
                    else
                        html += "&nbsp;" + HttpUtility.HtmlEncode(Values[1]);
                if (Values.Length > 2 && !string.IsNullOrEmpty(Values[2]))
                    if (!string.IsNullOrEmpty(FormatHref) && Names.Length > 2)
                        html += "&nbsp;" + string.Format(FormatHref, Names[2], HttpUtility.HtmlEncode(Values[2]));
                    else
                        html += "&nbsp;" + HttpUtility.HtmlEncode(Values[2]);

                return html.ToString();
            }

            if (OutputType == OutputType.OutputHtml)
            {
                string onchange = string.Empty;
                // The first select triggers loading of level 1 only when a second level exists.
                if (Names.Length > 1)
                    onchange = string.Format("onchange=\"showChildren({0},1,{1})\"", selectNames, arrayNames);

                // Names[0] is read without a length check, so this form needs at least one name.
                html += string.Format("<select id=\"{0}\" name=\"{0}\" {1}><option value=\"\">---</option>",
                    Names[0], onchange);

                // Only the first level gets server-side options, with the province equal to
                // Values[0] marked selected. Lower selects hold just the --- placeholder and are
                // filled on the client.
                if (Provinces != null)
                    foreach (string name in Provinces)
                        if (Values.Length > 0 && Values[0] == name)
                            html += string.Format("<option value=\"{0}\" selected=\"selected\">{0}</option>", name);
                        else
                            html += string.Format("<option value=\"{0}\">" + name + "</option>", name);

                html += "</select>";

                if (Names.Length > 1)
                {
                    if (Names.Length > 2)
                        onchange = string.Format("onchange=\"showChildren({0},2,{1})\"", selectNames, arrayNames);
                    else
                        onchange = string.Empty;

                    html += string.Format("&nbsp;<select id=\"{0}\" name=\"{0}\" {1}><option value=\"\">---</option></select>",
                        Names[1], onchange);
                }

                if (Names.Length > 2)
                    html += string.Format("&nbsp;<select id=\"{0}\" name=\"{0}\"><option value=\"\">---</option></select>",
                         Names[2]);

                return html.ToString();
            }

            if (OutputType == OutputType.OutputJS)
            {
                if (Provinces != null && Provinces.Length > 0)
                {
                    if (Names.Length > 0)
                        html += string.Format("\r\nvar arr_{0}=new Array();", Names[0]);
                    if (Names.Length > 1)
                        html += string.Format("\r\nvar arr_{0}=new Array({1});", Names[1], Cities);
                    if (Names.Length > 2)
                        html += string.Format("\r\nvar arr_{0}=new Array({1});", Names[2], Counties);
                }

                // Level 0 is filled by script only when Provinces is null, since otherwise the
                // HTML form already rendered its options. Values are JavaScript-string-encoded
                // because they go inside single quotes.
                if (Names.Length > 0 && Provinces == null)
                    html += string.Format("\r\nshowChildren({0},0,{1},'{2}');", selectNames, arrayNames, Values.Length > 0 ? HttpUtility.JavaScriptStringEncode(Values[0]) : "");
                if (Names.Length > 1)
                    html += string.Format("\r\nshowChildren({0},1,{1},'{2}');", selectNames, arrayNames, Values.Length > 1 ? HttpUtility.JavaScriptStringEncode(Values[1]) : "");
                if (Names.Length > 2)
                    html += string.Format("\r\nshowChildren({0},2,{1},'{2}');", selectNames, arrayNames, Values.Length > 2 ? HttpUtility.JavaScriptStringEncode(Values[2]) : "");

                return html.ToString();
            }

            // Any other OutputType returns the buffer with nothing added.
            return html.ToString();
        }
    }
}
