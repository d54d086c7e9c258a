// Stand-in for the AdvancedInspector editor package: its two attributes, which only mark what the
// editor shows, and UDictionary, a dictionary the editor can show.
using System;
using System.Collections.Generic;

namespace AdvancedInspector
{
    public class AdvancedInspectorAttribute : Attribute { }

    public class InspectAttribute : Attribute { }

    public class UDictionary<TKey, TValue> : Dictionary<TKey, TValue> { }
}
