// Stands in for the EWS Managed API and the Office 365 mailbox it reaches: a mailbox folder is a
// directory on this machine, named by its DisplayName, its FolderClass kept in ".FolderClass".
using System;
using System.IO;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum WellKnownFolderName
    {
        MsgFolderRoot,
        Inbox,
        Contacts,
        Calendar,
        Tasks
    }

    public class FolderId
    {
        readonly WellKnownFolderName folderName;
        readonly string mailbox;

        public FolderId(WellKnownFolderName folderName, string mailbox)
        {
            this.folderName = folderName;
            this.mailbox = mailbox;
        }

        internal FolderId(string path)
        {
            Path = path;
        }

        /// <summary>
        /// The folder's directory; null for a well-known folder not yet resolved.
        /// </summary>
        internal string Path { get; private set; }

        /// <summary>
        /// The directory of this folder. A well-known folder that does not exist yet is created,
        /// as a new mailbox has it.
        /// </summary>
        internal string Resolve(ExchangeService service)
        {
            if (Path != null)
            {
                return Path;
            }
            string path = service.MailboxPath(mailbox);
            if (folderName == WellKnownFolderName.MsgFolderRoot)
            {
                Directory.CreateDirectory(path);
                return path;
            }
            path = System.IO.Path.Combine(path, folderName.ToString());
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
                File.WriteAllText(System.IO.Path.Combine(path, Folder.ClassFile), folderName == WellKnownFolderName.Inbox ? "IPF.Note"
                    : folderName == WellKnownFolderName.Contacts ? "IPF.Contact"
                    : folderName == WellKnownFolderName.Calendar ? "IPF.Appointment" : "IPF.Task");
            }
            return path;
        }
    }

    public class Folder
    {
        internal const string ClassFile = ".FolderClass";
        readonly ExchangeService service;

        public Folder(ExchangeService service)
        {
            this.service = service;
        }

        public FolderId Id { get; private set; }
        public string DisplayName { get; set; }
        public string FolderClass { get; set; }

        /// <summary>
        /// The number of items in the folder now.
        /// </summary>
        public int TotalCount
        {
            get { return service.FindItems(Id, new ItemView(1)).TotalCount; }
        }

        public static Folder Bind(ExchangeService service, WellKnownFolderName name)
        {
            return Bind(service, new FolderId(name, null));
        }

        public static Folder Bind(ExchangeService service, FolderId id)
        {
            string path = id.Resolve(service);
            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException("The specified folder could not be found in the store: " + path);
            }
            string classFile = Path.Combine(path, ClassFile);
            Folder folder = new Folder(service);
            folder.Id = new FolderId(path);
            folder.DisplayName = Path.GetFileName(path);
            folder.FolderClass = File.Exists(classFile) ? File.ReadAllText(classFile) : "";
            return folder;
        }

        /// <summary>
        /// Creates the folder below the parent folder; a folder of the same name there is an error.
        /// </summary>
        public void Save(FolderId parentFolderId)
        {
            string path = Path.Combine(Bind(service, parentFolderId).Id.Path, DisplayName);
            if (Directory.Exists(path))
            {
                throw new IOException("A folder with the specified name already exists: " + path);
            }
            Directory.CreateDirectory(path);
            Id = new FolderId(path);
            Update();
        }

        /// <summary>
        /// Writes a changed DisplayName (the directory is renamed) and the FolderClass.
        /// </summary>
        public void Update()
        {
            string path = Path.Combine(Path.GetDirectoryName(Id.Path), DisplayName);
            if (path != Id.Path)
            {
                Directory.Move(Id.Path, path);
                Id = new FolderId(path);
            }
            File.WriteAllText(Path.Combine(path, ClassFile), FolderClass ?? "");
        }
    }
}
