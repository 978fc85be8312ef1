// Stand-ins for small outside libraries that are not served here: the WebView2.DevTools.Dom driver
// (it needs the WebView2 runtime, so it is never created here), the host's CarlistApp tools and its
// Obsalin.Shared helpers.
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Serenity.CarlistModels;

namespace WebView2.DevTools.Dom
{
    public class NetworkManager
    {
        public bool CacheDisabled { get; private set; }
        public Task SetCacheDisabledAsync(bool disabled) { CacheDisabled = disabled; return Task.CompletedTask; }
    }

    public class WebView2DevToolsContext
    {
        public NetworkManager NetworkManager { get; } = new();
        public Task DisposeAsync() => Task.CompletedTask;
    }
}

namespace Obsalin.Shared
{
    public static class TextExtensions
    {
        /// <summary>The text's characters, as separators for string.Split (none: split on white space).</summary>
        public static char[] L(this string text) => text.ToCharArray();
    }
}

namespace CarlistApp
{
    public static class Tools
    {
        /// <summary>Fills the tree with the company's lists, each under its parent.</summary>
        public static Task PopulateTreeViewAsync(TreeView tree, int companyId, short flags)
        {
            var terms = Obsalin.App.Ctx.Set<Term>().Where(t => t.CompanyId == companyId && t.Category == Obsalin.DS.WebList).OrderBy(t => t.Title).ToList();
            tree.Nodes.Clear();
            void Add(TreeNodeCollection nodes, int? parentId)
            {
                foreach (var term in terms.Where(t => t.ParentId == parentId))
                {
                    var node = new Obsalin.UnionTreeNode { Text = term.Title, nodeId = term.TermId, Level = term.Level };
                    nodes.Add(node);
                    Add(node.Nodes, term.TermId);
                }
            }
            Add(tree.Nodes, null);
            tree.ExpandAll();
            return Task.CompletedTask;
        }
    }
}
