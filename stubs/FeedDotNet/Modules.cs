// Stand-in for the FeedDotNet RSS/Atom library (not served by NuGet): the extension-module namespaces.
// The tree imports FeedDotNet.Modules, .Modules.Slash, .Common.Sorting, .Common.Readers and FeedDotNet.Feed without
// using anything from them; an internal type in each lets those namespaces exist.
using System;
using FeedDotNet.Common;

namespace FeedDotNet.Modules.Content
{
    [Serializable]
    public class ModuleItem : IModuleItem
    {
        public string Title { get; set; } = "";
        public string Encoded { get; set; } = "";
    }
}

namespace FeedDotNet.Modules
{
    internal static class ModulesNamespace { }
}

namespace FeedDotNet.Modules.Slash
{
    internal static class SlashNamespace { }
}

namespace FeedDotNet.Common.Sorting
{
    internal static class SortingNamespace { }
}

namespace FeedDotNet.Common.Readers
{
    internal static class ReadersNamespace { }
}

namespace FeedDotNet.Feed
{
    internal static class FeedNamespace { }
}
