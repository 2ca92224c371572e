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
            // Lowercasing makes keys that differ only in case hash alike, as Equals requires.
            return obj.ToLower().GetHashCode();
        }
    }
}
