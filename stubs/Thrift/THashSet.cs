// Stand-in for the Apache Thrift 0.9.3 C# library: the set collection the generated code names.
using System.Collections.Generic;

namespace Thrift.Collections
{
    public class THashSet<T> : HashSet<T>
    {
    }
}
