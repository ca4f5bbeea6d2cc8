// Stand-in for the maker's field descriptors: a DtsFields member gives its field id and name.
using System;

namespace MqCenCore
{
    public static class DtsFieldExtensions
    {
        extension(Enum dtsField)
        {
            public int ID => Convert.ToInt32(dtsField);
            public string Name => dtsField.ToString();
        }
    }
}
