// Stands in for the EWS Managed API and the Office 365 mailbox it reaches: the mailbox is a folder
// tree on this machine, below the folder that Url names (a file: URL). Each mailbox folder is a
// directory named by its DisplayName, with its FolderClass in a file ".FolderClass"; each item is
// one file in it, <id>.eml or <id>.txt, and an item's attachments lie beside it as <id>_<name>.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Exchange.WebServices.Data
{
    public class ExchangeService
    {
        internal static readonly Regex ItemFileName = new Regex("^[0-9a-f]{32}\\.(eml|txt)$");

        public Uri Url { get; set; }

        /// <summary>
        /// The mailbox's top folder: with a mailbox name, the directory of that name below Url.
        /// </summary>
        internal string MailboxPath(string mailbox)
        {
            if (Url == null || !Url.IsFile)
            {
                throw new InvalidOperationException("The mailbox Url must be a file: URL of a folder on this machine.");
            }
            string top = Url.LocalPath.TrimEnd(Path.DirectorySeparatorChar);
            return string.IsNullOrEmpty(mailbox) ? top : Path.Combine(top, mailbox);
        }

        /// <summary>
        /// One page of the folder's items, in file name order, from view.Offset.
        /// </summary>
        public FindItemsResults<Item> FindItems(FolderId parentFolderId, ItemView view)
        {
            string[] files = Directory.GetFiles(Folder.Bind(this, parentFolderId).Id.Path)
                .Where(file => ItemFileName.IsMatch(Path.GetFileName(file))).OrderBy(file => file, StringComparer.Ordinal).ToArray();
            FindItemsResults<Item> results = new FindItemsResults<Item>();
            results.AddRange(files.Skip(view.Offset).Take(view.PageSize).Select(file => Item.Load(this, file)));
            results.TotalCount = files.Length;
            results.MoreAvailable = view.Offset + results.Count < files.Length;
            results.NextPageOffset = results.MoreAvailable ? view.Offset + results.Count : (int?)null;
            return results;
        }

        /// <summary>
        /// The folder's direct subfolders, in name order.
        /// </summary>
        public FindFoldersResults FindFolders(FolderId parentFolderId, FolderView view)
        {
            FindFoldersResults results = new FindFoldersResults();
            results.AddRange(Directory.GetDirectories(Folder.Bind(this, parentFolderId).Id.Path).OrderBy(dir => dir, StringComparer.Ordinal)
                .Take(view.PageSize).Select(dir => Folder.Bind(this, new FolderId(dir))));
            return results;
        }
    }

    public class FolderView
    {
        public FolderView(int pageSize)
        {
            PageSize = pageSize;
        }

        public int PageSize { get; private set; }
    }

    public class ItemView
    {
        public ItemView(int pageSize)
        {
            PageSize = pageSize;
        }

        public int PageSize { get; private set; }
        public int Offset { get; set; }
    }

    public class FindFoldersResults : System.Collections.Generic.List<Folder>
    {
    }

    public class FindItemsResults<TItem> : System.Collections.Generic.List<TItem>
    {
        public int TotalCount { get; internal set; }
        public bool MoreAvailable { get; internal set; }
        public int? NextPageOffset { get; internal set; }
    }
}
