using System.Web;
using QuanoMex.WebEngine;

namespace QuanoMex.quadeVia.Templates
{
    [TemplatePackageAttribute]
	public class ExtendedFieldTemplateMembers
    {
    }
}
