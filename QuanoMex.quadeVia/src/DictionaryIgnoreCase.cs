using System;
using System.Collections.Generic;

namespace QuanoMex.quadeVia
{
    public class DictionaryIgnoreCase : IEqualityComparer<string>
    {
        public bool Equals(string x, string y)
        {

            return String.Equals(x, y, StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(string obj)
        {
            // Keys that differ only in case hash alike under the same ordinal rule that Equals uses.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(obj);
        }
    }
}
