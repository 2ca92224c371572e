/*
 * Holds an empty class that carries the TemplatePackage attribute.
 */
using System.Web;
using QuanoMex.WebEngine;

namespace QuanoMex.quadeVia.Templates
{
    [TemplatePackage]
	public class ExtendedFieldTemplateMembers
    {
    }
}
