using Aspose.Email.Storage.Pst;
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace vMailO365BackupMigration.Upload
{
    public partial class UploadOSTFile : Form
    {
        LoadingProgress alert = null;
        /// <summary>
        /// Set by ReadOSTORPSTFile while the ProgressForm runs, and read and cleared by
        /// button1_Click once the dialog has closed; a non-empty value shows a message box and
        /// keeps the wizard on step 1.
        /// </summary>
        string errormessage = "";
        /// <summary>
        /// Tree root whose key and text are both the source file path; PopulateTreeView hangs one
        /// node per PST folder under it, and LoadData's AppendTreePath adds nodes under it as
        /// folders are uploaded.
        /// </summary>
        private TreeNode RootNode;
        /// <summary>
        /// Flat list of every folder below the store's root, in depth-first order with each parent
        /// before its children (see GetFolderList). PopulateTreeView links each entry to its tree
        /// node, and LoadData walks this list in the same order, uploading only the entries whose
        /// node is checked.
        /// </summary>
        List<pstFolder> pstFolderList = new List<pstFolder>();
        List<TreeNode> ListTreeNode = new List<TreeNode>();
        /// <summary>
        /// The application-data folder plus "IXRENIX", set in UploadOSTFile_Load; snap.db, each
        /// per-file database and each HTML report are created inside it.
        /// </summary>
        string rootFolderPath = "";
        /// <summary>
        /// SERVICEID of the source file's FileInfo row, held as text; it keys the FolderInfo and
        /// LoginInfo rows and names the report file ServiceID + ".html".
        /// </summary>
        string ServiceID = "";
        /// <summary>
        /// Per-source-file database holding FolderTable and MessageTable. ReadOSTORPSTFile opens
        /// it, LoadData closes it at the end of the run, and buttonFinish_Click reopens it just
        /// long enough to rebuild the report.
        /// </summary>
        public SQLiteConnection sqlite_conn;
        /// <summary>
        /// Connection to snap.db, opened in UploadOSTFile_Load and used for FileInfo, FolderInfo
        /// and LoginInfo for as long as the form is open.
        /// </summary>
        public SQLiteConnection sqlite_snap_conn;
        /// <summary>
        /// Source path run through replacePath (backslashes become "||"); this is the form stored
        /// in FileInfo.FilePath and matched when a file is looked up again.
        /// </summary>
        string strpath = "";
        string filename = "";
        /// <summary>
        /// Message entry ids of the folder being uploaded, each with its folder entry id and last
        /// stored status. UploadItems resets it per folder, LoadFolderUploadItems fills it from
        /// MessageTable, checkItemsDB appends ids not yet seen, and the upload loop then iterates
        /// it.
        /// </summary>
        List<UploadItems> _uploaded_items = new List<UploadItems>();
        private PersonalStorage personalStorage;
        /// <summary>
        /// CreateFolder sets ContactCurrentFolder and CalendarCurrentFolder while scanning server
        /// folders for a path that contains "contact" or "calendar".
        /// </summary>
        private Microsoft.Exchange.WebServices.Data.Folder ContactCurrentFolder = null;
        private Microsoft.Exchange.WebServices.Data.Folder CalendarCurrentFolder = null;
        private Microsoft.Exchange.WebServices.Data.Folder TaskCurrentFolder = null;
        private Microsoft.Exchange.WebServices.Data.Folder NotesCurrentFolder = null;
        /// <summary>
        /// Server folder that receives the items of the PST folder being uploaded; LoadData sets it
        /// per folder and ImportOffice365Server imports into it, doing nothing while it is null.
        /// </summary>
        private Microsoft.Exchange.WebServices.Data.Folder CurrentFolder = null;
        /// <summary>
        /// Any value other than "Full" makes UploadItems stop after the first 30 entries of each
        /// folder.
        /// </summary>
        public string SoftwareAs { get; set; }
        string rootFolder = "Inbox";
        /// <summary>
        /// Source file name including its extension, e.g. "mail.pst"; it names the per-file
        /// database ("mail.pst.db") and fills the FileName column of MessageTable.
        /// </summary>
        string dbname = "";

        /// <summary>
        /// Counts up while GetMessageList collects server items and counts down while
        /// CleanServerFolderItems deletes them; both use it for the status-bar text and value.
        /// </summary>
        int message_counter = 0;
        bool create_subfolder = false;
        /// <summary>
        /// Success and fail counters shown in labelSuccess and labelFail; they are added to across
        /// every folder of a run.
        /// </summary>
        long FailItemsCount = 0;
        long SuccessItemsCount = 0;
        /// <summary>
        /// Result channel from the Import* methods: each sets "Success" or "Fail" after trying to
        /// save. UploadItems clears it before each message, so if it is still empty afterwards
        /// nothing was saved (for example when CurrentFolder is null) and the item counts as a
        /// fail.
        /// </summary>
        string _importMail_Status = "";
        public List<string> comboFolderList { get; set; }
        private List<Item> _messageListItems = new List<Item>();
        /// <summary>
        /// Index of the tab the wizard should show; dotNetBarTabControl1_SelectedIndexChanged
        /// forces the tab control back to it, so tab headers cannot be used to jump between steps.
        /// </summary>
        int step = 0;
        public string box_title { get; set; }
        /// <summary>
        /// Checked by GetMessageList and LoadMessagePreview to stop paging through server items
        /// early.
        /// </summary>
        bool cancel_process = false;
        /// <summary>
        /// Cleared at the start of each folder in UploadItems and checked together with
        /// stop_uploading before each message.
        /// </summary>
        bool skipfolder = false;
        string foldername = "";
        public Product pd { get; set; }
        public string SourceOSTPath { get; set; }
        /// <summary>
        /// Written by the upload thread and read every two seconds by the timer in UploadItems,
        /// which copies it to toolStripStatusL1.
        /// </summary>
        private string _refresh_message = "";
        /// <summary>
        /// Store opened by LoadData for the upload and disposed by ReleaseStore; ReadOSTORPSTFile
        /// uses its own short-lived store in a using block.
        /// </summary>
        PersonalStorage pst = null;
        Aspose.Email.Clients.Imap.ImapFolderInfoCollection folderInfoColl = null;
        /// <summary>
        /// Taken from the first entry of sourceFileListData when the form loads; LoadData adds one
        /// entry per uploaded folder, so it has to be non-null before an upload starts.
        /// </summary>
        public List<clsFolderList> FolderList { get; set; }
        public List<sourceFileList> sourceFileListData { get; set; }
        /// <summary>
        /// EWS service used for every server call: binding, finding, creating and saving folders
        /// and items.
        /// </summary>
        public ExchangeService exservices { get; set; }
        public AccessParameters _access_parameter { get; set; }
        public Office365LoginInterface _office365_interface { get; set; }
        public clsFolderList currentFolderInfo { get; set; }
        /// <summary>
        /// Must be true for button2_Click to start the upload.
        /// </summary>
        public bool source_connecting_thread { get; set; }
        /// <summary>
        /// When non-empty, CreateFolder builds folder ids against this mailbox instead of binding
        /// the service's own well-known folders.
        /// </summary>
        public string currentmailbox { get; set; }
        /// <summary>
        /// Set by the Stop, New and close handlers and cleared at the start of LoadData; LoadData
        /// checks it before each folder and UploadItems before each message, so the item in
        /// progress always finishes first.
        /// </summary>
        bool stop_uploading = false;

        public UploadOSTFile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends each non-empty backslash-separated part of AppendPath in turn. Example: ("C:\A",
        /// "\B\\C") gives "C:\A\B\C". Splitting first also keeps a leading backslash from making
        /// Path.Combine treat the second argument as rooted and drop sourcePath; on an exception
        /// the path built so far is returned.
        /// </summary>
        string PathCombine(string sourcePath, string AppendPath)
        {
            string _tempPath = sourcePath;
            try
            {
                foreach (string folderlist in AppendPath.Split('\\'))
                {
                    if (!string.IsNullOrEmpty(folderlist))
                    {
                        _tempPath = Path.Combine(_tempPath, folderlist);
                    }
                }
            }
            catch
            {
            }
            return _tempPath;
        }

        private void UploadOSTFile_Load(object sender, EventArgs e)
        {
            try
            {
                // Per-user application-data folder; the working folder below it must exist before
                // snap.db can be opened there.
                rootFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                rootFolderPath = PathCombine(rootFolderPath, "IXRENIX");
                if (!Directory.Exists(rootFolderPath))
                {
                    Directory.CreateDirectory(rootFolderPath);
                }
                // The connection must be open before the tables are checked, and FileInfo must
                // exist before LoadSnapList reads it, so these calls keep this order.
                snapdatabaseconnection();
                createTableIfNotExist(sqlite_snap_conn, "FileInfo");
                createTableIfNotExist(sqlite_snap_conn, "FolderInfo");
                createTableIfNotExist(sqlite_snap_conn, "LoginInfo");
                LoadSnapList(sqlite_snap_conn);
                // Preselects the first earlier file so that the "load old file" branch of
                // button1_Click has a selection to use.
                if (listView2.Items.Count > 0)
                {
                    checkBoxLoadSnap.Enabled = true;
                    listView2.Items[0].Selected = true;
                }
                // Only the first entry's folder list is used.
                if ((sourceFileListData != null) && (sourceFileListData.Count() > 0))
                {
                    FolderList = sourceFileListData[0].FolderList;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Adds _folder_append to FolderList unless an entry with an equal folderInfo (compared
        /// with ==) is already there. A null argument is ignored, null entries in the list are
        /// skipped, and any exception is swallowed.
        /// </summary>
        void append_imap_folder(clsFolderList _folder_append)
        {
            bool isFound = false;
            try
            {
                if (_folder_append != null)
                {
                    foreach (clsFolderList folderInfo in FolderList)
                    {
                        if (folderInfo != null)
                        {
                            if (folderInfo.folderInfo == _folder_append.folderInfo)
                            {
                                isFound = true;
                                break;
                            }
                        }
                    }
                    if (!isFound)
                    {
                        FolderList.Add(_folder_append);
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Lets the user pick a .pst or .ost file; the path lands in SourceOSTPath and in the
        /// disabled textBoxSource, from which button1_Click reads it back. Cancelling leaves both
        /// unchanged.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.Filter = "Outlook OST/PST File |*.pst;*.ost;";
            OpenFileDialog1.Title = "Please select an Outlook PST File";
            if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                SourceOSTPath = OpenFileDialog1.FileName;
                textBoxSource.Text = SourceOSTPath;
            }
        }

        /// <summary>
        /// Linear search of pstFolderList for the hex entry id; returns the first match or null.
        /// SnapLoadFolderInfo uses it to map saved FolderInfo rows onto the folders of the file
        /// just read.
        /// </summary>
        private pstFolder GetFolderInfo(string FolderEntryID)
        {
            pstFolder ret = null;
            try
            {
                foreach (pstFolder fol in pstFolderList)
                {
                    if (fol.FolderEntryId == FolderEntryID)
                    {

                        ret = fol;
                        break;
                    }
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Recursively adds every folder below the given one, but not the folder itself, in
        /// pre-order, so parents always come before their children. Each entry starts as checked
        /// and carries its entry id as uppercase hex, the same string form stored in FolderInfo,
        /// FolderTable and MessageTable. An exception is caught at the level where it happens:
        /// folders already added stay, and the remaining siblings at that level are dropped.
        /// </summary>
        public void GetFolderList(Aspose.Email.Storage.Pst.FolderInfo folder)
        {
            try
            {

                foreach (Aspose.Email.Storage.Pst.FolderInfo fol in folder.GetSubFolders())
                {
                    pstFolder fi = new pstFolder();
                    fi.folderInfo = fol;
                    fi.Itemchecked = true;
                    fi.FolderEntryId = ByteArrayToHexString(fol.EntryId);
                    pstFolderList.Add(fi);
                    if (fol.HasSubFolders)
                    {
                        GetFolderList(fol);
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes two uppercase hex digits per byte, high four bits first. Example: {0x0A, 0xFF}
        /// gives "0AFF". The builder is sized to exactly twice the byte count, and a null array
        /// throws.
        /// </summary>
        public static string ByteArrayToHexString(byte[] Bytes)
        {
            StringBuilder Result = new StringBuilder(Bytes.Length * 2);
            string HexAlphabet = "0123456789ABCDEF";
            foreach (byte B in Bytes)
            {
                Result.Append(HexAlphabet[B >> 4]);
                Result.Append(HexAlphabet[B & 0xF]);
            }
            return Result.ToString();
        }


        /// <summary>
        /// Inverse of ByteArrayToHexString: each pair of characters becomes one byte. Each
        /// character is uppercased and its offset from '0' indexes HexValue, where '0'-'9' sit at
        /// 0-9 and 'A'-'F' at 17-22. Example: "0aff" gives {0x0A, 0xFF}. The input must be an
        /// even-length string of hex digits.
        /// </summary>
        public static byte[] HexStringToByteArray(String Hex)
        {
            byte[] Bytes = new byte[Hex.Length / 2];
            int[] HexValue = new int[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09,
                               0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x0A, 0x0B, 0x0C, 0x0D,
                               0x0E, 0x0F };
            int x = 0, y = 0;
            for (y = 0; y < Hex.Length; y += 2)
            {
                Bytes[x] = (byte)((HexValue[char.ToUpper(Hex[y + 0]) - '0'] << 4)
                                        | HexValue[char.ToUpper(Hex[y + 1]) - '0']);
                x++;
            }
            return Bytes;
        }

        /// <summary>
        /// Reads every matching row into a DataTable and returns the row count. It serves as an
        /// existence test: callers compare the result with 0. It also returns 0 for a null
        /// connection or on any error.
        /// </summary>
        private int sqlRecordCount(SQLiteConnection conn, string sqlquery, params SQLiteParameter[] parameters)
        {
            int recordCount = 0;
            try
            {
                if (conn != null)
                {
                    DataTable dt = new DataTable();
                    SQLiteCommand cmd = conn.CreateCommand();
                    cmd.CommandText = sqlquery;
                    cmd.Parameters.AddRange(parameters);
                    SQLiteDataReader reader = cmd.ExecuteReader();
                    dt.Load(reader);
                    if (dt.Rows.Count > 0)
                    {
                        recordCount = dt.Rows.Count;
                        dt.Clear();
                    }
                }
            }
            catch (Exception)
            {
                return recordCount;
            }
            return recordCount;
        }

        /// <summary>
        /// True when MessageTable has any row for the entry id, whatever its status.
        /// InsertMessageTable relies on it so that a message gets at most one row.
        /// </summary>
        private bool CheckItemsUploadedUpdate(SQLiteConnection conn, string MessageEntryId)
        {
            bool isFound = false;
            try
            {
                if (conn != null)
                {
                    SQLiteCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "select * from MessageTable where MessageEntryId=@MessageEntryId";
                    cmd.Parameters.AddWithValue("@MessageEntryId", MessageEntryId);
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            isFound = true;
                        }
                    }
                }

            }
            catch (Exception)
            {
                return isFound;
            }
            return isFound;
        }

        /// <summary>
        /// While _uploaded_items is non-null, which it is from the field initialiser and from every
        /// reset here, only the in-memory list is searched and the status is ignored. The database
        /// branch runs only for a null list. There, an entry counts as found only when it has rows
        /// and none of them has a status other than Success; for example, a "Fail" row gives false.
        /// </summary>
        private bool CheckItemsUploaded(SQLiteConnection conn, string MessageEntryId)
        {
            bool isFound = false;
            try
            {
                if (_uploaded_items != null)
                {
                    foreach (UploadItems _citem in _uploaded_items)
                    {
                        if (_citem.MessageEntryId == MessageEntryId)
                        {
                            isFound = true;
                            break;
                        }
                    }
                }
                else if (conn != null)
                {
                    SQLiteCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "select * from MessageTable where MessageEntryId=@MessageEntryId AND Status !='Success'";
                    cmd.Parameters.AddWithValue("@MessageEntryId", MessageEntryId);
                    if (!cmd.ExecuteReader().HasRows)
                    {
                        if (CheckItemsUploadedUpdate(conn, MessageEntryId))
                        {
                            isFound = true;
                        }
                        else
                        {
                            isFound = false;
                        }

                    }
                    else
                    {
                        isFound = false;
                    }
                }
            }
            catch (Exception)
            {
                return isFound;
            }
            return isFound;
        }

        /// <summary>
        /// Opens snap.db inside rootFolderPath, so UploadOSTFile_Load must set that path first. On
        /// failure the error is shown in a message box and sqlite_snap_conn may be left unopened;
        /// the calls that follow then fail inside their own catch blocks.
        /// </summary>
        private void snapdatabaseconnection()
        {
            try
            {
                string snapdbpath = Path.Combine(rootFolderPath, "snap.db");
                sqlite_snap_conn = new SQLiteConnection("Data Source=" + snapdbpath + ";Version=3;New=false;Compress=True;");
                sqlite_snap_conn.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Closes any previous per-file connection before opening the next, so only one is ever
        /// held. The file is rootFolderPath\dbname.db, for example "mail.pst.db" for "mail.pst".
        /// </summary>
        private void opendatabaseconnection(string dbname)
        {
            try
            {
                string outdbpath = Path.Combine(rootFolderPath, dbname + ".db");
                closedatabaseconnection();
                sqlite_conn = new SQLiteConnection("Data Source=" + outdbpath + ";Version=3;New=false;Compress=True;");
                sqlite_conn.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Only SQLite errors are caught and shown; any other exception reaches the caller.
        /// </summary>
        private void ExecuteQuery(SQLiteConnection conn, string sql)
        {

            try
            {
                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void closedatabaseconnection()
        {
            if (sqlite_conn != null)
            {
                sqlite_conn.Close();
            }
        }

        private void closedatabasesnap()
        {
            if (sqlite_snap_conn != null)
            {
                sqlite_snap_conn.Close();
            }
        }

        /// <summary>
        /// Fills listView2 with one row per earlier source file, reading the columns by position:
        /// SERVICEID, FilePath and FileName. "||" is turned back into "\", so SubItems[1] holds a
        /// usable path for button1_Click. Apostrophes that replacePath turned into spaces stay
        /// spaces, and a row that fails to convert is skipped.
        /// </summary>
        public void LoadSnapList(SQLiteConnection conn)
        {
            try
            {
                DataTable dt = new DataTable();
                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT * FROM FileInfo";
                SQLiteDataReader reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    dt.Load(reader);
                    if (dt.Rows.Count > 0)
                    {

                        foreach (DataRow dr in dt.Rows)
                        {
                            try
                            {
                                ListViewItem item = new ListViewItem(dr.ItemArray[0].ToString());
                                string pstoutpath = dr.ItemArray[1].ToString();
                                pstoutpath = pstoutpath.Replace("||", "\\");
                                item.SubItems.Add(pstoutpath);
                                item.SubItems.Add(dr.ItemArray[2].ToString());
                                listView2.Items.Add(item);
                            }
                            catch
                            {

                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Creates the named table only when sqlite_master has no object of that name, so calling
        /// it on every load or file read is harmless. Only FolderTable, FileInfo, FolderInfo,
        /// LoginInfo and MessageTable are known names; any other name does nothing. The
        /// AUTOINCREMENT keys of FileInfo and MessageTable produce the SERVICEID and SNo values
        /// used elsewhere.
        /// </summary>
        public void createTableIfNotExist(SQLiteConnection conn, string tablename)
        {
            try
            {
                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT name FROM sqlite_master WHERE name=@tablename";
                cmd.Parameters.AddWithValue("@tablename", tablename);
                if (cmd.ExecuteScalar() == null)
                {
                    cmd.Parameters.Clear();
                    if (tablename == "FolderTable")
                    {
                        cmd.CommandText = @"CREATE TABLE FolderTable (FolderPath VARCHAR(500),ImapFolderCreateStatus VARCHAR(20),FolderEnteryID VARCHAR(250))";
                        cmd.ExecuteNonQuery();
                    }
                    if (tablename == "FileInfo")
                    {
                        cmd.CommandText = @"CREATE TABLE FileInfo (SERVICEID	INTEGER,FilePath VARCHAR(500),FileName VARCHAR(200),Status VARCHAR(200),PRIMARY KEY(SERVICEID AUTOINCREMENT));";
                        cmd.ExecuteNonQuery();
                    }

                    if (tablename == "FolderInfo")
                    {
                        cmd.CommandText = @"CREATE TABLE FolderInfo(SERVICEID VARCHAR(500),FolderPath VARCHAR(500),FolderEnteryID VARCHAR(200),CheckedStatus VARCHAR(200))";
                        cmd.ExecuteNonQuery();
                    }

                    if (tablename == "LoginInfo")
                    {
                        cmd.CommandText = @"CREATE TABLE LoginInfo(SERVICEID VARCHAR(500),imap_address VARCHAR(150),username VARCHAR(200),password VARCHAR(200),port VARCHAR(200),smd_security VARCHAR(200))";
                        cmd.ExecuteNonQuery();
                    }
                    else if (tablename == "MessageTable")
                    {
                        cmd.CommandText = "CREATE TABLE MessageTable (SNo INTEGER,FileName VARCHAR(200),ItemNo VARCHAR(100),Subject VARCHAR(100),FolderPath VARCHAR(500),Status VARCHAR(20),MessageEntryId VARCHAR(250),FolderEntryId VARCHAR(250),PRIMARY KEY(SNo AUTOINCREMENT))";
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Makes a path storable and comparable as a key. Example: "C:\Data\it's.pst" becomes
        /// "C:||Data||it s.pst". Null or empty input is returned unchanged.
        /// </summary>
        public string replacePath(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                path = path.Replace("\\", "||");
                path = path.Replace("'", " ");
            }
            return path;
        }

        /// <summary>
        /// Inserts a folder row when no row matches either the entry id or the path; otherwise it
        /// rewrites the entry id of the row with this path. A row that matches only by entry id,
        /// under a different path, is left as it is by the update. Errors are swallowed.
        /// </summary>
        public void InsertFolderTable(string folderPath, string Status, string FolderEntryId)
        {
            try
            {
                if (sqlRecordCount(sqlite_conn, "select * from FolderTable where FolderEnteryID =@FolderEntryId or FolderPath=@folderPath", new SQLiteParameter("@FolderEntryId", FolderEntryId), new SQLiteParameter("@folderPath", folderPath)) == 0)
                {
                    SQLiteCommand cmd = sqlite_conn.CreateCommand();
                    cmd.CommandText = "Insert into FolderTable (FolderPath,ImapFolderCreateStatus,FolderEnteryID) Values(@folderPath,@Status,@FolderEntryId)";
                    cmd.Parameters.AddWithValue("@folderPath", folderPath);
                    cmd.Parameters.AddWithValue("@Status", Status);
                    cmd.Parameters.AddWithValue("@FolderEntryId", FolderEntryId);
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    SQLiteCommand cmd = sqlite_conn.CreateCommand();
                    cmd.CommandText = "Update FolderTable set FolderEnteryID =@FolderEntryId where FolderPath=@folderPath";
                    cmd.Parameters.AddWithValue("@FolderEntryId", FolderEntryId);
                    cmd.Parameters.AddWithValue("@folderPath", folderPath);
                    cmd.ExecuteNonQuery();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Replaces _uploaded_items with this folder's MessageTable rows, carrying their stored
        /// status so that the upload loop can skip items already marked success. A folder with no
        /// rows leaves the list empty.
        /// </summary>
        public void LoadFolderUploadItems(string FolderEntryId)
        {
            try
            {
                _uploaded_items = new List<UploadItems>();
                DataTable dt = new DataTable();
                SQLiteCommand cmd = sqlite_conn.CreateCommand();
                cmd.CommandText = "select MessageEntryId, FolderEntryId, Status from  MessageTable where FolderEntryId=@FolderEntryId";
                cmd.Parameters.AddWithValue("@FolderEntryId", FolderEntryId);
                cmd.ExecuteNonQuery();
                SQLiteDataReader reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    dt.Load(reader);
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            try
                            {
                                UploadItems _tempupload = new UploadItems();
                                _tempupload.MessageEntryId = dr.ItemArray[0].ToString();
                                _tempupload.FolderEntryId = dr.ItemArray[1].ToString();
                                _tempupload.Status = dr.ItemArray[2].ToString();
                                _uploaded_items.Add(_tempupload);
                            }
                            catch
                            {

                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Inserts a message row with a placeholder status only when none exists for this entry id,
        /// so running the same folder again adds no duplicates. Subject stays empty until
        /// UpdateMessageTable, and SNo is assigned by the table.
        /// </summary>
        public void InsertMessageTable(string FileName, string ItemNo, string folderPath, string Status, string MessageEntryId, string FolderEntryId)
        {
            if (!CheckItemsUploadedUpdate(sqlite_conn, MessageEntryId))
            {
                try
                {
                    SQLiteCommand cmd = sqlite_conn.CreateCommand();
                    cmd.CommandText = "Insert into MessageTable(FileName,ItemNo,FolderPath,Status,MessageEntryId,FolderEntryId) Values(@FileName,@ItemNo,@folderPath,@Status,@MessageEntryId,@FolderEntryId)";
                    cmd.Parameters.AddWithValue("@FileName", FileName);
                    cmd.Parameters.AddWithValue("@ItemNo", ItemNo);
                    cmd.Parameters.AddWithValue("@folderPath", folderPath);
                    cmd.Parameters.AddWithValue("@Status", Status);
                    cmd.Parameters.AddWithValue("@MessageEntryId", MessageEntryId);
                    cmd.Parameters.AddWithValue("@FolderEntryId", FolderEntryId);
                    cmd.ExecuteNonQuery();
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Status is written filtered through removeSpecialChar, and Subject as the list shows it.
        /// "Success" and "Fail" pass through unchanged, so the "success" test in UploadItems still
        /// matches.
        /// </summary>
        public void UpdateMessageTable(string FileName, string ItemNo, string folderPath, string Status, string MessageEntryId, string FolderEntryId, string Subject)
        {
            // Only Status and Subject change; the row is found by MessageEntryId alone, and the
            // other parameters do not enter the statement.
            try
            {
                SQLiteCommand cmd = sqlite_conn.CreateCommand();
                cmd.CommandText = "Update MessageTable Set Status=@Status, Subject=@Subject where MessageEntryId=@MessageEntryId";
                cmd.Parameters.AddWithValue("@Status", removeSpecialChar(Status));
                cmd.Parameters.AddWithValue("@Subject", Subject);
                cmd.Parameters.AddWithValue("@MessageEntryId", MessageEntryId);
                cmd.ExecuteNonQuery();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Called from the upload thread and from the timer thread, so the label is updated through
        /// button2's Invoke when needed. Refresh repaints at once instead of waiting for the next
        /// paint.
        /// </summary>
        public void printMessageLabel(string message)
        {
            if (button2.InvokeRequired)
            {
                button2.Invoke((MethodInvoker)delegate
                {
                    toolStripStatusL1.Text = message;
                    toolStripStatusL1.Refresh();
                });
            }
            else
            {
                toolStripStatusL1.Text = message;
                toolStripStatusL1.Refresh();
            }
        }

        /// <summary>
        /// Adds one row to the step-3 list and refreshes the counters and progress bar, through
        /// Invoke when called off the UI thread. The argument i is parsed as the progress value;
        /// the Import* methods pass "", so int.Parse throws after the row and labels are already
        /// updated and only the progress step is skipped. A value above progressBar1.Maximum is
        /// skipped the same way.
        /// </summary>
        void AddListMessage(string i, string message, string status)
        {
            if (listView1.InvokeRequired)
            {
                listView1.Invoke((MethodInvoker)delegate
                {

                    try
                    {
                        ListViewItem itemNew = new ListViewItem(i, 0);
                        itemNew.SubItems.Add(message.Replace("\r", "").Replace("\n", ""));
                        itemNew.SubItems.Add(status);
                        // Rows added while the count is even (the 1st, 3rd, 5th, and so on) are
                        // drawn in green to stripe the list.
                        if (listView1.Items.Count % 2 == 0)
                        {
                            itemNew.Font = new Font(itemNew.Font, itemNew.Font.Style | FontStyle.Regular);
                            itemNew.ForeColor = Color.Green;
                        }

                        listView1.Items.Add(itemNew);
                        listView1.EnsureVisible(listView1.Items.Count - 1);
                        listView1.Invalidate();
                        listView1.Update();
                        labelSuccess.Text = SuccessItemsCount.ToString();
                        labelFail.Text = FailItemsCount.ToString();
                        progressBar1.Value = int.Parse(i);
                    }
                    catch
                    {

                    }
                });
            }
            else
            {
                try
                {
                    ListViewItem itemNew = new ListViewItem(i, 0);
                    itemNew.SubItems.Add(message.Replace("\r", "").Replace("\n", ""));
                    itemNew.SubItems.Add(status);
                    if (listView1.Items.Count % 2 == 0)
                    {
                        itemNew.Font = new Font(itemNew.Font, itemNew.Font.Style | FontStyle.Regular);
                        itemNew.ForeColor = Color.Green;
                    }

                    listView1.Items.Add(itemNew);
                    listView1.EnsureVisible(listView1.Items.Count - 1);
                    listView1.Invalidate();
                    listView1.Update();
                    labelSuccess.Text = SuccessItemsCount.ToString();
                    labelFail.Text = FailItemsCount.ToString();
                    progressBar1.Value = int.Parse(i);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Collects one page of results into _messageListItems and shows progress. The bar maximum
        /// is the total plus 5, and the value is set only while it is below that maximum, so
        /// ProgressBar never gets an out-of-range value. message_counter keeps counting across
        /// pages; GetMessageList resets it.
        /// </summary>
        private void LoadMessagePreview(int counter, FindItemsResults<Item> findResults)
        {
            if (buttonMigrate.InvokeRequired)
            {
                buttonMigrate.Invoke((MethodInvoker)delegate
                {
                    toolStripProgressBar1.Maximum = counter + 5;
                });
            }
            else
            {
                toolStripProgressBar1.Maximum = counter + 5;
            }

            // Items with a null Subject are still collected; only the status-bar update is skipped
            // for them.
            foreach (Item item in findResults)
            {
                if (cancel_process)
                {
                    break;
                }
                if (!cancel_process)
                {
                    message_counter++;
                    try
                    {
                        _messageListItems.Add(item);
                        try
                        {
                            if (buttonMigrate.InvokeRequired)
                            {
                                buttonMigrate.Invoke((MethodInvoker)delegate
                                {
                                    if (item.Subject != null)
                                    {
                                        if (toolStripProgressBar1.Maximum > message_counter)
                                        {
                                            toolStripProgressBar1.Value = message_counter;
                                        }
                                        progressStatus.Text = "Loading Message : " + message_counter.ToString() + "/" + counter.ToString() + ": ( " + item.Subject + " )";
                                    }
                                });
                            }
                            else if (item.Subject != null)
                            {
                                if (toolStripProgressBar1.Maximum > message_counter)
                                {
                                    toolStripProgressBar1.Value = message_counter;
                                }
                                progressStatus.Text = "Loading Message : " + message_counter.ToString() + "/" + counter.ToString() + ": ( " + item.Subject + " )";
                            }
                        }
                        catch
                        {
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Collects every item of a server folder into _messageListItems, ten at a time. Update
        /// refreshes the folder's TotalCount, then each FindItems page replaces counter with its
        /// own TotalCount and moves the view offset on. Example: 25 items give pages at offsets 0,
        /// 10 and 20, and the third page reports no more available. An exception ends paging with
        /// the items gathered so far.
        /// </summary>
        void GetMessageList(Folder _selected_folder)
        {
            message_counter = 0;
            _messageListItems = new List<Item>();
            int page = 0;
            FindItemsResults<Item> results = null;
            ItemView view = new ItemView(10);
            _selected_folder.Update();
            int counter = _selected_folder.TotalCount;
            try
            {
                do
                {
                    if (cancel_process)
                    {
                        break;
                    }
                    page += 1;
                    results = exservices.FindItems(_selected_folder.Id, view);
                    if (results != null)
                    {
                        counter = results.TotalCount;
                        LoadMessagePreview(counter, results);
                        if (results != null)
                        {
                            if (results.NextPageOffset.HasValue)
                            {
                                view.Offset = results.NextPageOffset.Value;
                            }
                        }
                    }
                } while (results.MoreAvailable);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Hard-deletes every item of a server folder before new items are uploaded into it. The
        /// first FindItems call is only used to read TotalCount, so an empty folder is left alone
        /// without the progress messages.
        /// </summary>
        public void CleanServerFolderItems(Folder folinfo)
        {
            ItemView view = new ItemView(10);
            int itemcount = exservices.FindItems(folinfo.Id, view).TotalCount;
            if (itemcount > 0)
            {
                try
                {
                    // List rows "0" and "1" mark the start and end of the clean-up in the step-3
                    // list.
                    AddListMessage("0", "Please wait.. clean folder message", "clean");
                    GetMessageList(folinfo);
                    if (_messageListItems != null)
                    {
                        int counter = _messageListItems.Count;
                        // Iterates a copy because each deleted item is removed from
                        // _messageListItems inside the loop. message_counter counts down to show
                        // how many items remain. An item whose delete fails is skipped and stays
                        // on the server.
                        Item[] itemscollection = _messageListItems.ToArray();
                        foreach (Item item in itemscollection)
                        {
                            try
                            {
                                item.Delete(DeleteMode.HardDelete);
                                _messageListItems.Remove(item);
                                message_counter = message_counter - 1;
                                if (buttonMigrate.InvokeRequired)
                                {
                                    buttonMigrate.Invoke((MethodInvoker)delegate
                                    {
                                        if (item.Subject != null)
                                        {
                                            if (toolStripProgressBar1.Maximum > message_counter)
                                            {
                                                toolStripProgressBar1.Value = message_counter;
                                            }
                                            progressStatus.Text = "Delete Message : " + message_counter.ToString() + "/" + counter.ToString() + ": ( " + item.Subject + " )";
                                        }
                                    });
                                }
                                else if (item.Subject != null)
                                {
                                    if (toolStripProgressBar1.Maximum > message_counter)
                                    {
                                        toolStripProgressBar1.Value = message_counter;
                                    }
                                    progressStatus.Text = "Delete Message : " + message_counter.ToString() + "/" + counter.ToString() + ": ( " + item.Subject + " )";
                                }
                            }
                            catch
                            {

                            }
                        }
                    }
                    AddListMessage("1", "clean folder message completed", "clean");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Size in bytes of the message once serialised as EML into memory. Anything that is not an
        /// Aspose MailMessage, and any failure, gives 0.
        /// </summary>
        private int GetObjectSize(object TestObject)
        {
            try
            {
                Aspose.Email.MailMessage mailObject = TestObject as Aspose.Email.MailMessage;
                if (mailObject == null)
                {
                    return 0;
                }
                MemoryStream ms = new MemoryStream();
                mailObject.Save(ms, Aspose.Email.SaveOptions.DefaultEml);
                return ms.ToArray().Length;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Formats a byte count with 1024-based thresholds and "##.##". Example: 1536 gives "1.5
        /// KB" and 2,500,000 gives "2.38 MB"; 0 or a negative value gives "0 Bytes".
        /// </summary>
        private string GetFileSize(double byteCount)
        {
            string size = "0 Bytes";
            if (byteCount >= 1073741824.0)
                size = String.Format("{0:##.##}", byteCount / 1073741824.0) + " GB";
            else if (byteCount >= 1048576.0)
                size = String.Format("{0:##.##}", byteCount / 1048576.0) + " MB";
            else if (byteCount >= 1024.0)
                size = String.Format("{0:##.##}", byteCount / 1024.0) + " KB";
            else if (byteCount > 0 && byteCount < 1024.0)
                size = byteCount.ToString() + " Bytes";

            return size;
        }

        /// <summary>
        /// Both tests and registers: returns true when the message and folder pair is already
        /// listed, and otherwise appends it and returns false. UploadItems inserts a MessageTable
        /// row only on false, so messages already loaded from the database are not inserted twice.
        /// </summary>
        private bool checkItemsDB(UploadItems _tempItem)
        {

            bool isFound = false;
            if (_uploaded_items != null)
            {
                foreach (UploadItems upitems in _uploaded_items)
                {
                    if ((upitems.MessageEntryId == _tempItem.MessageEntryId) && (upitems.FolderEntryId == _tempItem.FolderEntryId))
                    {
                        isFound = true;
                        break;
                    }
                }
            }
            if (!isFound)
            {
                _uploaded_items.Add(_tempItem);
            }
            return isFound;
        }

        /// <summary>
        /// Raised on a thread-pool thread every two seconds by the timer in UploadItems; it only
        /// copies the latest progress text to the status label.
        /// </summary>
        private void OnTimedEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            printMessageLabel(_refresh_message);
        }

        /// <summary>
        /// Uploads one PST folder into o365Folder in two passes. First, every message entry id of
        /// the folder is registered in MessageTable and in _uploaded_items. Then each listed entry
        /// whose stored status is not "success" is extracted, imported and recorded. The import
        /// itself goes through CurrentFolder, which LoadData sets to the same folder it passes
        /// here.
        /// </summary>
        public void UploadItems(PersonalStorage pst, Aspose.Email.Storage.Pst.FolderInfo fol, Folder o365Folder)
        {
            try
            {
                // The step-3 list shows one folder at a time, so it is cleared at the start of
                // each folder.
                if (button2.InvokeRequired)
                {
                    button2.Invoke((MethodInvoker)delegate
                    {
                        listView1.Items.Clear();

                    });
                }
                else
                {
                    listView1.Items.Clear();
                }
                skipfolder = false;
                _uploaded_items = new List<UploadItems>();
                // The hex form of the entry id is the key shared with pstFolderList, FolderInfo
                // and MessageTable.
                string folderEntryId = ByteArrayToHexString(fol.EntryId);
                string folderPath = fol.RetrieveFullPath();
                // Records the folder in FolderTable with status "TRUE" before any message is
                // handled.
                InsertFolderTable(replacePath(folderPath), "TRUE", folderEntryId);
                printMessageLabel("Create Folder : " + folderPath);
                // Loads the rows from earlier runs first, so that checkItemsDB below recognises
                // them and the stored statuses are known.
                LoadFolderUploadItems(folderEntryId);

                List<string> unIdList = new List<string>();
                // Refreshes the status label from _refresh_message every 2000 ms while this method
                // updates that text after each message.
                System.Timers.Timer refreshTimer = new System.Timers.Timer(2000);
                // Hook up the Elapsed event for the timer. 
                refreshTimer.Elapsed += OnTimedEvent;
                refreshTimer.Enabled = true;
                try
                {
                    // With the corrupted-content option, the contents are read with
                    // GetContents(true); otherwise only the entry ids are enumerated. Both paths
                    // register ids the same way, and retindex becomes each row's ItemNo.
                    if (checkBoxCorrupted.Checked)
                    {
                        int retindex = 0;
                        MessageInfoCollection _corrupted_messages = fol.GetContents(checkBoxCorrupted.Checked);
                        if (_corrupted_messages != null)
                        {
                            foreach (MessageInfo _messageInfo in _corrupted_messages)
                            {
                                UploadItems _tempItem = new UploadItems();
                                _tempItem.FolderEntryId = folderEntryId;
                                _tempItem.MessageEntryId = _messageInfo.EntryIdString;
                                if (!checkItemsDB(_tempItem))
                                {
                                    InsertMessageTable(dbname, retindex.ToString(), replacePath(folderPath), "--------", _messageInfo.EntryIdString, folderEntryId);
                                }
                                retindex++;
                                _refresh_message = "(" + retindex.ToString() + ") " + folderPath;

                            }
                        }
                    }
                    else
                    {
                        IEnumerable<string> _currentMessages = fol.EnumerateMessagesEntryId();
                        if (_currentMessages != null)
                        {
                            int retindex = 0;
                            foreach (string _messageEntryId in _currentMessages)
                            {
                                UploadItems _tempItem = new UploadItems();
                                _tempItem.FolderEntryId = folderEntryId;
                                _tempItem.MessageEntryId = _messageEntryId;
                                if (!checkItemsDB(_tempItem))
                                {
                                    InsertMessageTable(dbname, retindex.ToString(), replacePath(folderPath), "--------", _messageEntryId, folderEntryId);
                                }
                                retindex++;
                                _refresh_message = "(" + retindex.ToString() + ") " + folderPath;

                            }
                        }
                    }
                }
                catch
                {

                }
                // By now _uploaded_items holds every entry id of the folder, old and new, in the
                // order they were loaded or found.
                _refresh_message = "Done Folder Create : " + _uploaded_items.Count().ToString() + " (" + fol.ContentCount.ToString() + ") " + folderPath;
                if (button2.InvokeRequired)
                {
                    button2.Invoke((MethodInvoker)delegate
                    {
                        // The bar's maximum is the folder's ContentCount, and AddListMessage sets
                        // its value to the loop index i.
                        progressBar1.Maximum = fol.ContentCount;
                        buttonStop.Enabled = true;
                        buttonStop.Visible = true;

                    });
                }
                else
                {
                    progressBar1.Maximum = fol.ContentCount;
                    buttonStop.Enabled = true;
                    buttonStop.Visible = true;
                }
                int i = 0;
                foreach (UploadItems _pitems in _uploaded_items)
                {
                    // Rows without a status get a placeholder so that the ToLower test below never
                    // runs on null.
                    if (string.IsNullOrEmpty(_pitems.Status))
                    {
                        _pitems.Status = "-------";
                    }
                    // Example: outside "Full" mode, i reaches 30 after thirty entries (0 to 29)
                    // and the loop ends.
                    if ((SoftwareAs != "Full") && (i > 29))
                    {
                        break;
                    }
                    // Entries stored as success, in any letter case, are only counted; this is
                    // what makes a repeated run resume where it stopped.
                    if (_pitems.Status.ToLower() != "success")
                    {
                        string MessageEntryId = _pitems.MessageEntryId;
                        if (skipfolder || stop_uploading)
                        {
                            break;
                        }
                        try
                        {
                            Aspose.Email.MailMessage eMessage = null;
                            try
                            {
                                // Extracts the message again by its entry id from the open store.
                                // The MAPI form goes to the importer, and the MailMessage
                                // conversion serves only for the size text and the subject or
                                // Message-ID label.
                                Aspose.Email.Mapi.MapiMessage _mapiMessageItems = pst.ExtractMessage(MessageEntryId);
                                eMessage = _mapiMessageItems.ToMailMessage(new Aspose.Email.Mapi.MailConversionOptions());
                                string messageSize = GetFileSize(GetObjectSize(eMessage));
                                if (buttonFinish.InvokeRequired)
                                {
                                    buttonFinish.Invoke((MethodInvoker)delegate
                                    {
                                        if (_mapiMessageItems.Subject != null)
                                        {
                                            progressStatus.Text = "Uploading Message :  (" + messageSize + ")  --- " + _mapiMessageItems.Subject;
                                        }
                                        else
                                        {
                                            progressStatus.Text = "Uploading Message :  (" + messageSize + ")";
                                        }
                                    });
                                }
                                else if (_mapiMessageItems.Subject != null)
                                {
                                    progressStatus.Text = "Uploading Message :  (" + messageSize + ")  --- " + _mapiMessageItems.Subject;
                                }
                                else
                                {
                                    progressStatus.Text = "Uploading Message :  (" + messageSize + ")";
                                }
                                // Cleared so that a status left over from the previous message
                                // cannot be counted for this one.
                                _importMail_Status = "";
                                // MessageClass picks the importer; every importer writes its
                                // result into _importMail_Status.
                                ImportOffice365Server(_mapiMessageItems.MessageClass, _mapiMessageItems);
                                try
                                {
                                    // The list and MessageTable use the subject when there is one,
                                    // and otherwise the message's Message-ID.
                                    if (!string.IsNullOrEmpty(eMessage.Subject))
                                    {
                                        if (!string.IsNullOrEmpty(_importMail_Status))
                                        {
                                            if (_importMail_Status == "Success")
                                            {
                                                SuccessItemsCount = SuccessItemsCount + 1;
                                            }
                                            else
                                            {
                                                FailItemsCount = FailItemsCount + 1;
                                            }
                                            AddListMessage(i.ToString(), eMessage.Subject, _importMail_Status);
                                            UpdateMessageTable(dbname, i.ToString(), replacePath(folderPath), _importMail_Status, MessageEntryId, folderEntryId, eMessage.Subject);
                                        }
                                        else
                                        {
                                            // No status means nothing was saved. The failure is
                                            // counted, but MessageTable is not updated, so the row
                                            // keeps its placeholder and the item is tried again on
                                            // the next run.
                                            FailItemsCount = FailItemsCount + 1;
                                            AddListMessage(i.ToString(), eMessage.Subject, "Fail");
                                        }
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(_importMail_Status))
                                        {
                                            if (_importMail_Status == "Success")
                                            {
                                                SuccessItemsCount = SuccessItemsCount + 1;
                                            }
                                            else
                                            {
                                                FailItemsCount = FailItemsCount + 1;
                                            }
                                            AddListMessage(i.ToString(), eMessage.MessageId, _importMail_Status);
                                            UpdateMessageTable(dbname, i.ToString(), replacePath(folderPath), _importMail_Status, MessageEntryId, folderEntryId, eMessage.MessageId);
                                        }
                                        else
                                        {
                                            FailItemsCount = FailItemsCount + 1;
                                            AddListMessage(i.ToString(), eMessage.MessageId, "Fail");
                                        }
                                    }
                                }
                                catch
                                {

                                }
                            }
                            catch (Exception ex)
                            {
                                // Extraction or conversion failed; the exception text takes the
                                // place of the subject in the list.
                                FailItemsCount = FailItemsCount + 1;
                                AddListMessage(i.ToString(), ex.Message, "Fail");

                            }
                            // i advances once for each processed entry, whatever the outcome,
                            // keeping progress and ItemNo in step with the list position.
                            i += 1;
                        }
                        catch
                        { 
                        }
                    }
                    else
                    {
                        i += 1;
                    }
                    // The final folder text uses i, the number of entries gone through, against
                    // the folder's ContentCount.
                    _refresh_message = "Done Folder Create : " + i.ToString() + " (" + fol.ContentCount.ToString() + ") " + folderPath;
                }
                // Stopped and disposed with the folder, so that it no longer overwrites the label.
                refreshTimer.Dispose();
            }
            catch
            {

            }
        }


        /// <summary>
        /// Returns an index into imageList1: 2 INBOX, 3 CALENDAR, 4 CONTACTS, 5 DELETED, 6 DRAFT, 7
        /// JOURNAL, 8 JUNKMAIL, 9 NOTES, 10 OUTBOX, 12 SENTITEM, 13 TASK, and 0 the plain folder.
        /// Exact names are tried before container classes. Example: "Sent Items" gives 12, while an
        /// unnamed folder of class "IPF.Task" gives 13 because its class contains "Task".
        /// FolderClass must be non-null once no earlier name matches.
        /// </summary>
        int GetImageIndex(string FolderName, string FolderClass)
        {
            int ImageIndex = 0;
            if ((FolderName == "Trash") || (FolderName == "Deleted Items"))
            {
                ImageIndex = 5;
            }
            else if ((FolderName == "Sent") || (FolderName == "Sent Items"))
            {
                ImageIndex = 12;
            }
            else if (FolderName == "Meetings By Category")
            {
                ImageIndex = 3;
            }
            else if (FolderName == "JunkMail")
            {
                ImageIndex = 8;
            }
            else if (FolderName == "Inbox")
            {
                ImageIndex = 2;
            }
            else if (FolderName == "Follow-Up")
            {
                ImageIndex = 10;
            }
            else if (FolderName == "Drafts")
            {
                ImageIndex = 6;
            }
            else if (FolderName == "Contacts" || FolderName == "Address Book" || FolderClass.Contains("IPF.Contact") || FolderClass.Contains("IPM.Contact"))
            {
                ImageIndex = 4;
            }
            else if (FolderName == "Calendar" || FolderClass.Contains("IPF.Appointment") || FolderClass.Contains("IPM.Appointment"))
            {
                ImageIndex = 3;
            }
            else if (FolderName == "Notes" || FolderClass.Contains("IPF.StickyNote") || FolderClass.Contains("IPM.StickyNote"))
            {
                ImageIndex = 9;
            }
            else if (FolderName == "Journal" || FolderClass.Contains("IPF.Journal") || FolderClass.Contains("IPM.Journal"))
            {
                ImageIndex = 7;
            }
            else if (FolderName == "All")
            {
                ImageIndex = 0;
            }
            else if (FolderName == "To do's" || FolderName == "Alarms" || FolderName == "Task" || FolderClass.Contains("Task") || FolderClass.Contains("IPM.Task"))
            {
                ImageIndex = 13;
            }
            else if (FolderName == "Personal")
            {
                ImageIndex = 0;

            }
            else if (FolderName == "Incomplete")
            {
                ImageIndex = 0;
            }
            else if (FolderName == "Completed")
            {
                ImageIndex = 0;
            }
            else
            {
                ImageIndex = 0;
            }
            return ImageIndex;
        }

        /// <summary>
        /// Finds or creates the node chain for a folder path under rootParent and returns the
        /// deepest node, or null for a null or empty path. The path is also split at dots, so
        /// "Inbox.Archive" becomes two levels. Keys end in Path.PathSeparator, e.g. "Top;Inbox;"
        /// for "\Top\Inbox", while PopulateTreeView keys end in the directory separator, so Find
        /// matches only nodes this method created. Find searches every depth below rootParent.
        /// </summary>
        TreeNode AppendTreePath(string path, TreeNode rootParent)
        {
            string strPath = string.Empty;
            TreeNode _append = null;
            int idx = 0;
            if (path != null)
            {
                foreach (string folderName in path.Split(new string[] { "\\", "/","."}, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!string.IsNullOrEmpty(folderName))
                    {
                        strPath += folderName + Path.PathSeparator;
                        idx = GetImageIndex(folderName, "");
                        var fi = rootParent.Nodes.Find(strPath, true);
                        if (fi.Length == 0)
                        {
                            if (_append == null)
                            {
                                _append = rootParent.Nodes.Add(strPath, folderName, idx, idx);
                                ListTreeNode.Add(_append);
                            }
                            else
                            {
                                _append = _append.Nodes.Add(strPath, folderName, idx, idx);
                                ListTreeNode.Add(_append);
                            }
                        }
                        else
                        {
                            _append = fi[0];
                        }
                        _append.Expand();
                    }
                }
            }
            return _append;
        }

        /// <summary>
        /// Inclusive at both ends: IsBetween(5, 5, 10) is true.
        /// </summary>
        public bool IsBetween(long value, long Min, long Max)
        {
            if (value >= Min && value <= Max)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Disposes the upload store and sets the field to null, so the later calls from the close
        /// handlers find nothing left to release.
        /// </summary>
        void ReleaseStore()
        {
            try
            {
                if (pst != null)
                {
                    pst.Dispose();
                    pst = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// BackgroundWorker body for step 3. It opens the store, uploads each checked folder of
        /// pstFolderList in order, then releases the store, writes the report, closes the per-file
        /// database and re-enables the buttons. Control updates go through button2.Invoke. If the
        /// file cannot be opened, only the database close and the button reset run.
        /// </summary>
        private void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            if (button2.InvokeRequired)
            {
                button2.Invoke((MethodInvoker)delegate
                {
                    buttonNewProccess.Enabled = false;
                    buttonFinish.Enabled = false;
                    buttonStop.Enabled = true;
                    progressStatus.Text = "Please wait - The uploading process will be start";
                });
            }
            else
            {
                buttonNewProccess.Enabled = false;
                buttonFinish.Enabled = false;
                buttonStop.Enabled = true;
                progressStatus.Text = "Please wait - The uploading process will be start";
            }
            // Cleared here so that an earlier Stop or New does not end this run before it starts.
            stop_uploading = false;
            try
            {
                pst = PersonalStorage.FromFile(SourceOSTPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            if (pst != null)
            {
                try
                {
                    foreach (pstFolder PF in this.pstFolderList)
                    {
                        if (stop_uploading)
                        {
                            break;
                        }
                        try
                        {
                            if (PF.treeNode.Checked == true)
                            {
                                Aspose.Email.Storage.Pst.FolderInfo fol = null;
                                // The folder is looked up by its raw entry id when the Aspose
                                // folder object is available, and otherwise, or when that lookup
                                // gives null, by decoding the stored hex id.
                                if (PF.folderInfo != null)
                                {
                                    fol = pst.GetFolderById(PF.folderInfo.EntryId);
                                }
                                else if (PF.FolderEntryId != null)
                                {
                                    fol = pst.GetFolderById(HexStringToByteArray(PF.FolderEntryId));
                                }
                                if (fol == null)
                                {
                                    fol = pst.GetFolderById(HexStringToByteArray(PF.FolderEntryId));
                                }
                                if (fol != null)
                                {
                                    try
                                    {
                                        // Deleting this folder's MessageTable rows forgets every
                                        // earlier result, so all its messages are registered and
                                        // uploaded again.
                                        if (checkBoxCleanLocal.Checked)
                                        {
                                            SQLiteCommand cmd = sqlite_conn.CreateCommand();
                                            cmd.CommandText = "delete from MessageTable where FolderEntryId=@FolderEntryId";
                                            cmd.Parameters.AddWithValue("@FolderEntryId", PF.FolderEntryId);
                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    catch
                                    {

                                    }
                                    string folderPath = fol.RetrieveFullPath();
                                    // Folders without items get no server folder and no tree
                                    // entry.
                                    if (fol.ContentCount > 0)
                                    {
                                        // Maps the PST path to a server folder, creating missing
                                        // levels; the result is what ImportOffice365Server imports
                                        // into.
                                        CurrentFolder = InitFolderPathID(folderPath, fol.ContainerClass);
                                        if (button2.InvokeRequired)
                                        {
                                            button2.Invoke((MethodInvoker)delegate
                                            {
                                                // The tree is changed on the UI thread; the new
                                                // entry ties the server folder to its node for
                                                // FolderList.
                                                TreeNode folderNode = this.AppendTreePath(folderPath, RootNode);
                                                clsFolderList _tempFolderAdd = new clsFolderList();
                                                _tempFolderAdd._ews_folderInfo = CurrentFolder;
                                                _tempFolderAdd.TreeNode = folderNode;
                                                _tempFolderAdd.FullPath = folderNode.FullPath;
                                                FolderList.Add(_tempFolderAdd);

                                            });
                                        }
                                        else
                                        {
                                            TreeNode folderNode = this.AppendTreePath(folderPath, RootNode);
                                            clsFolderList _tempFolderAdd = new clsFolderList();
                                            _tempFolderAdd._ews_folderInfo = CurrentFolder;
                                            _tempFolderAdd.TreeNode = folderNode;
                                            _tempFolderAdd.FullPath = folderNode.FullPath;
                                            FolderList.Add(_tempFolderAdd);

                                        }
                                        // A null server folder skips both the clean-up and the
                                        // upload of this folder.
                                        if (CurrentFolder != null)
                                        {
                                            if (checkBoxCleanServer.Checked)
                                            {
                                                CleanServerFolderItems(CurrentFolder);
                                            }
                                            this.UploadItems(pst, fol, CurrentFolder);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }

                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                // The store is released before the report is written; the report reads only
                // MessageTable.
                ReleaseStore();
                this.GenerateReport(ServiceID);
            }
            // Runs even when the store could not be opened; buttonFinish_Click reopens this
            // connection for its report.
            this.closedatabaseconnection();
            if (button2.InvokeRequired)
            {
                button2.Invoke((MethodInvoker)delegate
                {
                    toolStripStatusL1.Text = "Saving process has been completed successfully";
                    buttonNewProccess.Enabled = true;
                    buttonFinish.Enabled = true;
                    buttonStop.Enabled = false;
                    buttonStop.Visible = false;
                });
            }
            else
            {
                toolStripStatusL1.Text = "Saving process has been completed successfully";
                buttonNewProccess.Enabled = true;
                buttonFinish.Enabled = true;
                buttonStop.Enabled = false;
                buttonStop.Visible = false;
            }
        }

        /// <summary>
        /// Writes MessageTable as an HTML table to rootFolderPath\JOBNAME.html, replacing any older
        /// report, and opens the file with its default handler. The per-file database must be open.
        /// Example: ServiceID "7" gives "7.html".
        /// </summary>
        private void GenerateReport(string JOBNAME)
        {
            string reportPath = PathCombine(rootFolderPath, JOBNAME + ".html");
            FileStream fs = null;
            try
            {
                if (File.Exists(reportPath))
                {
                    File.Delete(reportPath);
                }
            }
            catch
            {

            }


            fs = new FileStream(reportPath, FileMode.OpenOrCreate);
            using (var file = new StreamWriter(fs, Encoding.UTF8, 512))
            {
                try
                {

                    var s = new StringBuilder();
                    string indent = "\t";
                    string reportHtml = "";
                    s.AppendLine("<html>");
                    s.AppendLine(indent + "<head>");
                    s.AppendLine(indent + "<link rel=\"stylesheet\" href=\"https://maxcdn.bootstrapcdn.com/bootstrap/3.3.7/css/bootstrap.min.css\">");
                    s.AppendLine(indent + "<link rel=\"stylesheet\" href=\"https://cdnjs.cloudflare.com/ajax/libs/bootstrap-table/1.11.0/bootstrap-table.min.css\">");
                    s.AppendLine(indent + "<script src=\"https://ajax.googleapis.com/ajax/libs/jquery/3.2.1/jquery.min.js\"></script>");
                    s.AppendLine(indent + "<script src=\"https://maxcdn.bootstrapcdn.com/bootstrap/3.3.7/js/bootstrap.min.js\"></script>");
                    s.AppendLine(indent + "<script src=\"https://cdnjs.cloudflare.com/ajax/libs/bootstrap-table/1.11.0/bootstrap-table.min.js\"></script>");
                    s.AppendLine(indent + "</head>");
                    s.AppendLine(indent + "<body>");
                    s.AppendLine(indent + "<div class='container'><div class='row'>");
                    // The source path is HTML-encoded before it goes into the heading.
                    s.AppendLine(indent + "<h2>GMail Migration :" + System.Net.WebUtility.HtmlEncode(SourceOSTPath) + "</h2>");
                    s.AppendLine(indent + indent + "<table class=\"table table-striped table-bordered table-striped\" data-sort-order=\"desc\"  data-toggle=\"table\" >");
                    s.Append(indent + indent + indent + "<thead>");
                    s.Append(indent + indent + indent + "<tr>");
                    foreach (var headerText in new[] { "SNo", "FileName", "ItemNo", "Subject", "FolderPath", "Status" })
                        s.AppendFormat("<th data-field=\"{0}\" data-sortable=\"true\">{0}</th>", headerText);
                    s.AppendLine("</tr>");
                    s.AppendLine("</thead>");

                    DataTable dt = new DataTable();
                    SQLiteCommand cmd = sqlite_conn.CreateCommand();
                    cmd.CommandText = "select * from MessageTable";
                    SQLiteDataReader reader = cmd.ExecuteReader();
                    // GetString throws on a NULL column, such as the Subject of a message that was
                    // never updated; such a row is skipped by the catch and does not appear in the
                    // report.
                    while (reader.Read())
                    {
                        try
                        {
                            int SNo = reader.GetInt32(reader.GetOrdinal("SNo"));
                            string s1 = SNo.ToString();
                            string s2 = reader.GetString(reader.GetOrdinal("FileName"));
                            string s3 = reader.GetString(reader.GetOrdinal("ItemNo"));
                            string s4 = reader.GetString(reader.GetOrdinal("Subject"));
                            string s5 = reader.GetString(reader.GetOrdinal("FolderPath"));
                            // Stored paths use "||" for each separator; the report shows them as
                            // "//".
                            s5 = s5.Replace("||", "//");
                            string s6 = reader.GetString(reader.GetOrdinal("Status"));
                            var rowCells = new[]{
                                         s1,
                                       s2,
                                         s3,
                                           s4,
                                         s5,
                                         s6
                             };
                            s.AppendLine("<tr>");
                            foreach (var item in rowCells)
                                s.AppendFormat("<td>{0}</td>", System.Net.WebUtility.HtmlEncode(item));
                            s.AppendLine("</tr>");
                        }
                        catch
                        {

                        }
                    }
                    s.AppendLine(indent + indent + "</table></div></div>");
                    s.AppendLine(indent + "</body>");
                    s.AppendLine("</html>");
                    reportHtml = s.ToString();

                    file.WriteLine(reportHtml);
                    file.Flush();
                    file.Close();
                    // Opens the report with the program associated with .html files.
                    System.Diagnostics.Process.Start(reportPath);
                }
                catch
                {

                }
            }
            fs.Close();

        }

        /// <summary>
        /// LoadFolderInfo saves the check states and moves the tab forward before the worker
        /// starts, so step 3 is shown during the upload.
        /// </summary>
        public void StartUploading()
        {
            ProgressForm save = new ProgressForm();
            save.DoWork += new ProgressForm.DoWorkEventHandler(LoadFolderInfo);
            StartForm(save);
            // ShowDialog in StartForm blocks until LoadFolderInfo has finished, so the worker
            // starts only after the check states are saved; the worker has no completion handler,
            // and LoadData resets the buttons itself.
            var backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += LoadData;
            backgroundWorker.RunWorkerAsync();

        }

        /// <summary>
        /// Maps a PST folder path to a server folder and returns it, or null for an empty path or
        /// on error. Paths containing "contact", "calendar" or "task" anywhere, case-insensitively,
        /// go straight to the matching well-known folder without creating anything; for example
        /// "\Inbox\Multitasking" lands in Tasks. Any other path is walked one part at a time,
        /// matching display names case-insensitively one level below the current root and creating
        /// each missing level.
        /// </summary>
        private Folder CreateFolder(string folderPath, string FolderType)
        {
            try
            {
                bool isContact = false;
                bool isCalendar = false;
                // Drops the store's top-level name and keeps only what follows "IPM_SUBTREE", so
                // the path starts at the mailbox's own folders. Example:
                // "\Root\IPM_SUBTREE\Inbox\Old" becomes "\Inbox\Old".
                folderPath = folderPath.Replace("Top of Personal Folders", "");
                if (folderPath.Contains("IPM_SUBTREE"))
                {
                    folderPath = folderPath.Split(new[] { "IPM_SUBTREE" }, StringSplitOptions.None)[1];

                }
                if (string.IsNullOrEmpty(folderPath))
                {
                    return null;
                }
                string[] foldersList = folderPath.Split(new string[] { @"\", @"/" }, StringSplitOptions.None);
                // Normalises the container class to the EWS folder class used when a level has to
                // be created; an unmatched class such as "IPF.Note" is kept as it is.
                if ((FolderType.ToLower().Contains("appointment")) || (FolderType.ToLower().Contains("calendar")))
                {
                    FolderType = "IPF.Appointment";
                }
                else if ((FolderType.ToLower().Contains("activity")) || (FolderType.ToLower().Contains("journal")))
                {
                    FolderType = "IPF.Activity";
                }
                else if (FolderType.ToLower().Contains("task"))
                {
                    FolderType = "IPF.Task";
                }
                else if (FolderType.ToLower().Contains("stickynote"))
                {
                    FolderType = "IPF.StickyNote";
                }
                else if (FolderType.ToLower().Contains("contact"))
                {
                    FolderType = "IPF.Contact";
                }
                if (folderPath.ToLower().Contains("contact"))
                {
                    isContact = true;
                }
                else if (folderPath.ToLower().Contains("calendar"))
                {
                    isCalendar = true;
                }
                Microsoft.Exchange.WebServices.Data.Folder rootfolder = null;
                Microsoft.Exchange.WebServices.Data.FolderId root = null;
                // With a target mailbox, the root is addressed by id in that mailbox; without one,
                // the service's own message-folder root is bound.
                if (!string.IsNullOrEmpty(currentmailbox))
                {
                    root = new FolderId(WellKnownFolderName.MsgFolderRoot, currentmailbox);
                }
                else
                {
                    rootfolder = Folder.Bind(exservices, WellKnownFolderName.MsgFolderRoot);
                    root = rootfolder.Id;
                }
                if (folderPath.ToLower().Contains("contact"))
                {
                    if (!string.IsNullOrEmpty(currentmailbox))
                    {
                        root = new FolderId(WellKnownFolderName.Contacts, currentmailbox);
                        rootfolder = Folder.Bind(exservices, root);
                        return rootfolder;
                    }
                    rootfolder = Folder.Bind(exservices, WellKnownFolderName.Contacts);
                    return rootfolder;
                }
                else if (folderPath.ToLower().Contains("calendar"))
                {
                    if (!string.IsNullOrEmpty(currentmailbox))
                    {
                        root = new FolderId(WellKnownFolderName.Calendar, currentmailbox);
                        rootfolder = Folder.Bind(exservices, root);
                        return rootfolder;
                    }
                    rootfolder = Folder.Bind(exservices, WellKnownFolderName.Calendar);
                    return rootfolder;
                }
                else if (folderPath.ToLower().Contains("task"))
                {
                    if (!string.IsNullOrEmpty(currentmailbox))
                    {
                        root = new FolderId(WellKnownFolderName.Tasks, currentmailbox);
                        rootfolder = Folder.Bind(exservices, root);
                        return rootfolder;
                    }
                    rootfolder = Folder.Bind(exservices, WellKnownFolderName.Tasks);
                    return rootfolder;
                }
                foreach (string folderName in foldersList)
                {
                    if (!string.IsNullOrEmpty(folderName))
                    {
                        if (exservices != null)
                        {
                            try
                            {
                                // FolderView(int.MaxValue) asks for all direct children of root in
                                // one call.
                                FolderView folderView = new FolderView(int.MaxValue);
                                FindFoldersResults findFolderResults = exservices.FindFolders(root, folderView);
                                bool ffound = false;
                                foreach (Microsoft.Exchange.WebServices.Data.Folder f in findFolderResults)
                                {
                                    if (isContact)
                                    {
                                        if (f.FolderClass == "IPF.Contact")
                                        {
                                            ContactCurrentFolder = f;
                                        }
                                    }
                                    else if (isCalendar)
                                    {
                                        if (f.FolderClass == "IPF.Appointment")
                                        {
                                            CalendarCurrentFolder = f;
                                        }
                                    }
                                    // When several children share a name, the last one returned
                                    // wins.
                                    if (f.DisplayName.ToLower() == folderName.ToLower())
                                    {
                                        ffound = true;
                                        rootfolder = f;
                                        root = f.Id;
                                    }
                                }
                                if (!ffound)
                                {
                                    // An empty class gets a default from the level's name, and
                                    // otherwise IPF.Note. Once set, that class is used for every
                                    // deeper level created.
                                    if (FolderType == "")
                                    {
                                        if (folderName == "Inbox")
                                        {
                                            FolderType = "IPF.Note";
                                        }
                                        else if (folderName == "Contacts")
                                        {
                                            FolderType = "IPF.Contact";
                                        }
                                        else if (folderName == "Calendar")
                                        {
                                            FolderType = "IPF.Appointment";
                                        }
                                        else if (folderName == "Journal")
                                        {
                                            FolderType = "IPF.Activity";
                                        }
                                        else if (folderName == "Tasks")
                                        {
                                            FolderType = "IPF.Task";
                                        }
                                        else
                                        {
                                            FolderType = "IPF.Note";
                                        }
                                    }
                                    Microsoft.Exchange.WebServices.Data.Folder newFolder = new Microsoft.Exchange.WebServices.Data.Folder(this.exservices)
                                    {
                                        DisplayName = folderName,
                                        FolderClass = FolderType,
                                    };
                                    // The new folder is saved under the current root and becomes
                                    // the parent for the next path level.
                                    newFolder.Save(root);
                                    rootfolder = newFolder;
                                    root = newFolder.Id;
                                }
                            }
                            catch (Exception ex)
                            {
                                AddListMessage("0", "Error : " + ex.Message, "");
                                if (buttonMigrate.InvokeRequired)
                                {
                                    buttonMigrate.Invoke((MethodInvoker)delegate
                                    {
                                        progressStatus.Text = "Error : " + ex.Message;
                                    });
                                }
                                else
                                {
                                    progressStatus.Text = "Error : " + ex.Message;
                                }
                                // After an error on one level the walk goes on with root
                                // unchanged, so the remaining levels are looked up and created
                                // under the last good parent.
                                Thread.Sleep(500);
                            }
                        }
                    }
                }
                return rootfolder;
            }
            catch (Exception ex)
            {
                AddListMessage("0", "Error : " + ex.Message, "");
                if (buttonMigrate.InvokeRequired)
                {
                    buttonMigrate.Invoke((MethodInvoker)delegate
                    {
                        progressStatus.Text = "Error : " + ex.Message;
                    });
                }
                else
                {
                    progressStatus.Text = "Error : " + ex.Message;
                }
                Thread.Sleep(500);
            }
            return null;
        }

        private static bool RedirectionCallback(string url)
        {
            return url.ToLower().StartsWith("https://");
        }

        /// <summary>
        /// Returns CreateFolder's result, which may be null. Only if CreateFolder throws does it
        /// show the error and fall back to the service's own Inbox.
        /// </summary>
        private Folder InitFolderPathID(string folderpath, string folderType)
        {
            try
            {
                return CreateFolder(folderpath, folderType);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            return Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Inbox);

        }


        /// <summary>
        /// Chooses the importer by an exact match on the message class, IPM or IPF form. Anything
        /// else, e.g. "IPM.Note.SMIME" or "IPM.Activity", is imported as mail. With CurrentFolder
        /// null nothing runs and _importMail_Status stays empty.
        /// </summary>
        private void ImportOffice365Server(string itemType, Aspose.Email.Mapi.MapiMessage message)
        {
            try
            {
                if (CurrentFolder != null)
                {
                    try
                    {
                        if ((itemType == "IPF.Note") || (itemType == "IPM.Note"))
                        {
                            this.ImportMailItems(CurrentFolder.Id, message);
                        }
                        else if ((itemType == "IPF.Contact") || (itemType == "IPM.Contact"))
                        {
                            this.ImportContactItems(CurrentFolder.Id, message);
                        }
                        else if ((itemType == "IPF.Appointment") || (itemType == "IPM.Appointment"))
                        {
                            this.ImportAppointmentItems(CurrentFolder.Id, message);
                        }
                        else if ((itemType == "IPF.Task") || (itemType == "IPM.Task"))
                        {
                            this.ImportTaskItems(CurrentFolder.Id, message);
                        }
                        else if ((itemType == "IPF.StickyNote") || (itemType == "IPM.StickyNote"))
                        {
                            this.ImportStickyNoteItems(CurrentFolder.Id, message);
                        }
                        else
                        {
                            this.ImportMailItems(CurrentFolder.Id, message);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Imports a mail item through its MIME form: the MAPI message is saved as EML to a
        /// uniquely named temp file, the file is read back into MimeContent, two extended
        /// properties are set, and the item is saved to the folder. The temp file is deleted
        /// whether the save works or not.
        /// </summary>
        private void ImportMailItems(FolderId folder, Aspose.Email.Mapi.MapiMessage message)
        {
            try
            {

                string TempFilePath = PathCombine(Path.GetTempPath(), "temp" + GetFormNumber() + ".eml");
                message.Save(TempFilePath, Aspose.Email.SaveOptions.DefaultEml);
                EmailMessage Email = new EmailMessage(exservices);
                using (FileStream fs = new FileStream(TempFilePath, FileMode.Open, FileAccess.Read))
                {
                    byte[] bytes = new byte[fs.Length];
                    int numBytesToRead = (int)fs.Length;
                    int numBytesRead = 0;
                    // FileStream.Read may return fewer bytes than asked for, so the loop keeps
                    // reading until the whole length is in or the stream returns 0.
                    while (numBytesToRead > 0)
                    {
                        int n = fs.Read(bytes, numBytesRead, numBytesToRead);
                        if (n == 0)
                            break;
                        numBytesRead += n;
                        numBytesToRead -= n;
                    }
                    Email.MimeContent = new MimeContent("UTF-8", bytes);
                    fs.Close();
                }
                // Copies DeliveryTime into the SystemTime property with tag 3590 and writes 1 into
                // the property named PidTagMessageFlags, before the save.
                ExtendedPropertyDefinition PidTagMessageFlags = new ExtendedPropertyDefinition(3591, MapiPropertyType.Integer);
                Email.SetExtendedProperty(new ExtendedPropertyDefinition(3590, MapiPropertyType.SystemTime), message.DeliveryTime);
                Email.SetExtendedProperty(PidTagMessageFlags, 1);
                try
                {
                    Email.Save(folder);
                    _importMail_Status = "Success";
                }
                catch (Exception ex)
                {
                    _importMail_Status = "Fail";
                    AddListMessage("", "Error : " + ex.Message, "");
                }
                finally
                {
                    File.Delete(TempFilePath);
                }
                Email = null;
            }
            catch (Exception ex)
            {
                _importMail_Status = "Fail";
                AddListMessage("", "Error : " + ex.Message, "");
            }
        }

        /// <summary>
        /// XORs the four 32-bit words of a new GUID and formats the result as uppercase hex without
        /// padding, so it is one to eight characters long. Example: words 1, 2, 4 and 8 give 15,
        /// which is "F". It gives ImportMailItems a distinct temp-file name per call.
        /// </summary>
        public string GetFormNumber()
        {
            Guid obj = Guid.NewGuid();
            byte[] myByteArr = obj.ToByteArray();
            uint FormNumber = BitConverter.ToUInt32(myByteArr, 0) ^ BitConverter.ToUInt32(myByteArr, 4) ^ BitConverter.ToUInt32(myByteArr, 8) ^ BitConverter.ToUInt32(myByteArr, 12);
            return FormNumber.ToString("X");
        }

        /// <summary>
        /// Removes every character other than ASCII letters, digits and ": . ( ) ,". Example: "+1
        /// (555) 010-2030" becomes "1(555)0102030". Null passes through, and "Success" and "Fail"
        /// come out unchanged.
        /// </summary>
        public string removeSpecialChar(string s)
        {
            if (s != null)
            {
                s = Regex.Replace(s, @"[^0-9a-zA-Z:.(),]+", "");
            }
            return s;
        }

        /// <summary>
        /// Builds an EWS contact field by field from the MAPI contact and saves it. Names,
        /// professional details, addresses, e-mail addresses and phones plus body each sit in their
        /// own try block, so a failure in one group loses only that group. _importMail_Status is
        /// set only by the save at the end.
        /// </summary>
        private void ImportContactItems(FolderId folder, Aspose.Email.Mapi.MapiContact mContact)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.Contact contact = new Microsoft.Exchange.WebServices.Data.Contact(exservices);
                if (contact != null)
                {
                    Microsoft.Exchange.WebServices.Data.PhysicalAddressEntry _businessAddressEntry = new Microsoft.Exchange.WebServices.Data.PhysicalAddressEntry();
                    Microsoft.Exchange.WebServices.Data.PhysicalAddressEntry _homeAddressEntry = new Microsoft.Exchange.WebServices.Data.PhysicalAddressEntry();
                    Microsoft.Exchange.WebServices.Data.PhysicalAddressEntry _otherAddressEntry = new Microsoft.Exchange.WebServices.Data.PhysicalAddressEntry();
                    Microsoft.Exchange.WebServices.Data.EmailAddress _emailAddress1 = new Microsoft.Exchange.WebServices.Data.EmailAddress();
                    Microsoft.Exchange.WebServices.Data.EmailAddress _emailAddress2 = new Microsoft.Exchange.WebServices.Data.EmailAddress();
                    Microsoft.Exchange.WebServices.Data.EmailAddress _emailAddress3 = new Microsoft.Exchange.WebServices.Data.EmailAddress();
                    string displayName = mContact.NameInfo.DisplayName;
                    if (!string.IsNullOrEmpty(displayName))
                    {
                        try
                        {
                            contact.DisplayName = displayName;
                        }
                        catch
                        {
                        }
                    }
                    try
                    {
                        contact.GivenName = mContact.NameInfo.GivenName;
                        contact.MiddleName = mContact.NameInfo.MiddleName;
                        contact.Surname = mContact.NameInfo.Surname;
                        contact.FileAsMapping = Microsoft.Exchange.WebServices.Data.FileAsMapping.LastCommaFirst;
                    }
                    catch
                    {

                    }
                    try
                    {
                        string CompanyName = mContact.ProfessionalInfo.CompanyName;
                        if (!string.IsNullOrEmpty(CompanyName))
                        {
                            contact.CompanyName = CompanyName;
                        }
                        string DepartmentName = mContact.ProfessionalInfo.DepartmentName;
                        if (!string.IsNullOrEmpty(DepartmentName))
                        {
                            contact.Department = DepartmentName;
                        }
                        string ManagerName = mContact.ProfessionalInfo.ManagerName;
                        if (!string.IsNullOrEmpty(ManagerName))
                        {
                            contact.Manager = ManagerName;
                        }
                        string OfficeLocation = mContact.ProfessionalInfo.OfficeLocation;
                        if (!string.IsNullOrEmpty(OfficeLocation))
                        {
                            contact.OfficeLocation = OfficeLocation;
                        }
                        string Profession = mContact.ProfessionalInfo.Profession;
                        if (!string.IsNullOrEmpty(Profession))
                        {
                            contact.Profession = Profession;
                        }
                        string Title = mContact.ProfessionalInfo.Title;
                        if (!string.IsNullOrEmpty(Title))
                        {
                            contact.JobTitle = Title;
                        }
                        string Assistant = mContact.ProfessionalInfo.Assistant;
                        if (!string.IsNullOrEmpty(Assistant))
                        {
                            contact.AssistantName = Assistant;
                        }
                        string PersonalHomePage = mContact.PersonalInfo.PersonalHomePage;
                        string BusinessHomePage = mContact.PersonalInfo.BusinessHomePage;
                        if (!string.IsNullOrEmpty(BusinessHomePage))
                        {
                            contact.BusinessHomePage = BusinessHomePage;
                        }
                        string SpouseName = mContact.PersonalInfo.SpouseName;
                        if (!string.IsNullOrEmpty(SpouseName))
                        {
                            contact.SpouseName = SpouseName;
                        }
                        // The free-form Address fills Street first, and a separate Street value,
                        // when present, replaces it.
                        string HomeAddress = mContact.PhysicalAddresses.HomeAddress.Address;
                        if (!string.IsNullOrEmpty(HomeAddress))
                        {
                            _homeAddressEntry.Street = HomeAddress;
                        }
                        string HomeCity = mContact.PhysicalAddresses.HomeAddress.City;
                        if (!string.IsNullOrEmpty(HomeCity))
                        {
                            _homeAddressEntry.City = HomeCity;
                        }
                        string HomeCountry = mContact.PhysicalAddresses.HomeAddress.Country;
                        if (!string.IsNullOrEmpty(HomeCountry))
                        {
                            _homeAddressEntry.CountryOrRegion = HomeCountry;
                        }
                        string HomeCountryCode = mContact.PhysicalAddresses.HomeAddress.CountryCode;
                        if (!string.IsNullOrEmpty(HomeCountryCode))
                        {
                            // The country code is appended directly to any country already set,
                            // without a separator.
                            _homeAddressEntry.CountryOrRegion = _homeAddressEntry.CountryOrRegion + HomeCountryCode;
                        }
                        string HomePostalCode = mContact.PhysicalAddresses.HomeAddress.PostalCode;
                        if (!string.IsNullOrEmpty(HomePostalCode))
                        {
                            _homeAddressEntry.PostalCode = HomePostalCode;
                        }
                        string HomePostOfficeBox = mContact.PhysicalAddresses.HomeAddress.PostOfficeBox;
                        string HomeStateOrProvince = mContact.PhysicalAddresses.HomeAddress.StateOrProvince;
                        if (!string.IsNullOrEmpty(HomeStateOrProvince))
                        {
                            _homeAddressEntry.State = HomeStateOrProvince;
                        }
                        string HomeStreet = mContact.PhysicalAddresses.HomeAddress.Street;
                        if (!string.IsNullOrEmpty(HomeStreet))
                        {
                            _homeAddressEntry.Street = HomeStreet;
                        }
                        string WorkAddress = mContact.PhysicalAddresses.WorkAddress.Address;
                        if (!string.IsNullOrEmpty(WorkAddress))
                        {
                            _businessAddressEntry.Street = WorkAddress;
                        }
                        string WorkCity = mContact.PhysicalAddresses.WorkAddress.City;
                        if (!string.IsNullOrEmpty(WorkCity))
                        {
                            _businessAddressEntry.City = WorkCity;
                        }
                        string WorkCountry = mContact.PhysicalAddresses.WorkAddress.Country;
                        if (!string.IsNullOrEmpty(WorkCountry))
                        {
                            _businessAddressEntry.CountryOrRegion = WorkCountry;
                        }
                        string WorkCountryCode = mContact.PhysicalAddresses.WorkAddress.CountryCode;
                        string WorkPostalCode = mContact.PhysicalAddresses.WorkAddress.PostalCode;
                        if (!string.IsNullOrEmpty(WorkPostalCode))
                        {
                            _businessAddressEntry.PostalCode = WorkPostalCode;
                        }
                        string WorkPostOfficeBox = mContact.PhysicalAddresses.WorkAddress.PostOfficeBox;
                        string WorkStateOrProvince = mContact.PhysicalAddresses.WorkAddress.StateOrProvince;
                        if (!string.IsNullOrEmpty(WorkStateOrProvince))
                        {
                            _businessAddressEntry.State = WorkStateOrProvince;
                        }
                        string WorkStreet = mContact.PhysicalAddresses.WorkAddress.Street;
                        if (!string.IsNullOrEmpty(WorkStreet))
                        {
                            _businessAddressEntry.Street = WorkStreet;
                        }
                        string OtherAddress = mContact.PhysicalAddresses.OtherAddress.Address;
                        if (!string.IsNullOrEmpty(OtherAddress))
                        {
                            _otherAddressEntry.Street = OtherAddress;
                        }
                        string OtherCity = mContact.PhysicalAddresses.OtherAddress.City;
                        if (!string.IsNullOrEmpty(OtherCity))
                        {
                            _otherAddressEntry.City = OtherCity;
                        }
                        string OtherCountry = mContact.PhysicalAddresses.OtherAddress.Country;
                        if (!string.IsNullOrEmpty(OtherCountry))
                        {
                            _otherAddressEntry.CountryOrRegion = OtherCountry;
                        }
                        string OtherCountryCode = mContact.PhysicalAddresses.OtherAddress.CountryCode;
                        string OtherPostalCode = mContact.PhysicalAddresses.OtherAddress.PostalCode;
                        if (!string.IsNullOrEmpty(OtherPostalCode))
                        {
                            _otherAddressEntry.PostalCode = OtherPostalCode;
                        }
                        string OtherPostOfficeBox = mContact.PhysicalAddresses.OtherAddress.PostOfficeBox;
                        string OtherStateOrProvince = mContact.PhysicalAddresses.OtherAddress.StateOrProvince;
                        if (!string.IsNullOrEmpty(OtherStateOrProvince))
                        {
                            _otherAddressEntry.State = OtherStateOrProvince;
                        }
                        string OtherStreet = mContact.PhysicalAddresses.OtherAddress.Street;
                        if (!string.IsNullOrEmpty(OtherStreet))
                        {
                            _otherAddressEntry.Street = OtherStreet;
                        }
                        contact.PhysicalAddresses[Microsoft.Exchange.WebServices.Data.PhysicalAddressKey.Home] = _homeAddressEntry;
                        contact.PhysicalAddresses[Microsoft.Exchange.WebServices.Data.PhysicalAddressKey.Business] = _businessAddressEntry;
                        contact.PhysicalAddresses[Microsoft.Exchange.WebServices.Data.PhysicalAddressKey.Other] = _otherAddressEntry;
                    }
                    catch
                    {

                    }
                    try
                    {
                        bool hasEmail1 = false;
                        string Email1DisplayName = mContact.ElectronicAddresses.Email1.DisplayName;
                        if (!string.IsNullOrEmpty(Email1DisplayName))
                        {
                            _emailAddress1.Name = Email1DisplayName;
                            hasEmail1 = true;
                        }
                        string Email1Address = mContact.ElectronicAddresses.Email1.EmailAddress;
                        if (!string.IsNullOrEmpty(Email1Address))
                        {
                            _emailAddress1.Address = Email1Address;
                            hasEmail1 = true;
                        }
                        bool hasEmail2 = false;
                        string Email2DisplayName = mContact.ElectronicAddresses.Email2.DisplayName;
                        if (!string.IsNullOrEmpty(Email2DisplayName))
                        {
                            _emailAddress2.Name = Email2DisplayName;
                            hasEmail2 = true;
                        }
                        string Email2Address = mContact.ElectronicAddresses.Email2.EmailAddress;
                        if (!string.IsNullOrEmpty(Email2Address))
                        {
                            _emailAddress2.Address = Email2Address;
                            hasEmail2 = true;
                        }
                        bool hasEmail3 = false;
                        string Email3DisplayName = mContact.ElectronicAddresses.Email3.DisplayName;
                        if (!string.IsNullOrEmpty(Email3DisplayName))
                        {
                            _emailAddress3.Name = Email3DisplayName;
                            hasEmail3 = true;
                        }
                        string Email3Address = mContact.ElectronicAddresses.Email3.EmailAddress;
                        if (!string.IsNullOrEmpty(Email3Address))
                        {
                            _emailAddress3.Address = Email3Address;
                            hasEmail3 = true;
                        }
                        // An e-mail entry is stored only when its address is set; a display name
                        // alone is dropped.
                        if (hasEmail1)
                        {
                            if (_emailAddress1.Address != null)
                            {
                                contact.EmailAddresses[Microsoft.Exchange.WebServices.Data.EmailAddressKey.EmailAddress1] = _emailAddress1;
                            }
                        }

                        if (hasEmail2)
                        {
                            if (_emailAddress2.Address != null)
                            {
                                contact.EmailAddresses[Microsoft.Exchange.WebServices.Data.EmailAddressKey.EmailAddress2] = _emailAddress2;
                            }
                        }
                        if (hasEmail3)
                        {
                            if (_emailAddress3.Address != null)
                            {
                                contact.EmailAddresses[Microsoft.Exchange.WebServices.Data.EmailAddressKey.EmailAddress3] = _emailAddress3;
                            }
                        }
                    }
                    catch
                    {

                    }
                    try
                    {
                        // Each phone and fax number is stripped by removeSpecialChar first, and
                        // empty results are not stored.
                        string AssistantTelephoneNumber = removeSpecialChar(mContact.Telephones.AssistantTelephoneNumber);
                        if (!string.IsNullOrEmpty(AssistantTelephoneNumber))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.AssistantPhone] = AssistantTelephoneNumber;
                        }
                        string Business2TelephoneNumber = removeSpecialChar(mContact.Telephones.Business2TelephoneNumber);
                        if (!string.IsNullOrEmpty(Business2TelephoneNumber))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.BusinessPhone2] = Business2TelephoneNumber;
                        }
                        string BusinessTelephoneNumber = removeSpecialChar(mContact.Telephones.BusinessTelephoneNumber);
                        if (!string.IsNullOrEmpty(BusinessTelephoneNumber))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.BusinessPhone] = BusinessTelephoneNumber;
                        }
                        string CallbackTelephoneNumber = removeSpecialChar(mContact.Telephones.CallbackTelephoneNumber);
                        if (!string.IsNullOrEmpty(CallbackTelephoneNumber))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.Callback] = CallbackTelephoneNumber;
                        }
                        string HomeFax = removeSpecialChar(mContact.ElectronicAddresses.HomeFax.FaxNumber);
                        if (!string.IsNullOrEmpty(HomeFax))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.HomeFax] = HomeFax;
                        }
                        string BusinessFax = removeSpecialChar(mContact.ElectronicAddresses.BusinessFax.FaxNumber);
                        if (!string.IsNullOrEmpty(BusinessFax))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.BusinessFax] = BusinessFax;
                        }
                        string CarTelephoneNumber = removeSpecialChar(mContact.Telephones.CarTelephoneNumber);
                        if (!string.IsNullOrEmpty(CarTelephoneNumber))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.CarPhone] = CarTelephoneNumber;
                        }
                        string CompanyMainTelephoneNumber = removeSpecialChar(mContact.Telephones.CompanyMainTelephoneNumber);
                        if (!string.IsNullOrEmpty(CompanyMainTelephoneNumber))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.CompanyMainPhone] = CompanyMainTelephoneNumber;
                        }
                        string Home2TelephoneNumber = removeSpecialChar(mContact.Telephones.Home2TelephoneNumber);
                        if (!string.IsNullOrEmpty(Home2TelephoneNumber))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.HomePhone2] = Home2TelephoneNumber;
                        }
                        string HomeTelephoneNumber = removeSpecialChar(mContact.Telephones.HomeTelephoneNumber);
                        if (!string.IsNullOrEmpty(HomeTelephoneNumber))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.HomePhone] = HomeTelephoneNumber;
                        }
                        string IsdnNumber = removeSpecialChar(mContact.Telephones.IsdnNumber);
                        if (!string.IsNullOrEmpty(IsdnNumber))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.Isdn] = IsdnNumber;
                        }
                        string MobileTelephoneNumber = removeSpecialChar(mContact.Telephones.MobileTelephoneNumber);
                        if (!string.IsNullOrEmpty(MobileTelephoneNumber))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.MobilePhone] = MobileTelephoneNumber;
                        }
                        string OtherTelephoneNumber = removeSpecialChar(mContact.Telephones.OtherTelephoneNumber);
                        if (!string.IsNullOrEmpty(OtherTelephoneNumber))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.OtherTelephone] = OtherTelephoneNumber;
                        }
                        string PagerTelephoneNumber = removeSpecialChar(mContact.Telephones.PagerTelephoneNumber);
                        if (!string.IsNullOrEmpty(PagerTelephoneNumber))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.Pager] = PagerTelephoneNumber;
                        }
                        string PrimaryTelephoneNumber = removeSpecialChar(mContact.Telephones.PrimaryTelephoneNumber);
                        if (!string.IsNullOrEmpty(PrimaryTelephoneNumber))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.PrimaryPhone] = PrimaryTelephoneNumber;
                        }
                        string RadioTelephoneNumber = removeSpecialChar(mContact.Telephones.RadioTelephoneNumber);
                        if (!string.IsNullOrEmpty(RadioTelephoneNumber))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.RadioPhone] = RadioTelephoneNumber;
                        }
                        string TelexNumber = removeSpecialChar(mContact.Telephones.TelexNumber);
                        if (!string.IsNullOrEmpty(TelexNumber))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.Telex] = TelexNumber;
                        }
                        string TtyTddPhoneNumber = removeSpecialChar(mContact.Telephones.TtyTddPhoneNumber);
                        if (!string.IsNullOrEmpty(TtyTddPhoneNumber))
                        {
                            contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.TtyTddPhone] = TtyTddPhoneNumber;
                        }
                        string Initials = mContact.NameInfo.Initials;
                        if (!string.IsNullOrEmpty(Initials))
                        {
                            contact.Initials = Initials;
                        }
                        string Nickname = mContact.NameInfo.Nickname;
                        if (!string.IsNullOrEmpty(Nickname))
                        {
                            contact.NickName = Nickname;
                        }
                        string Body = mContact.Body;
                        if (Body != null)
                        {
                            if (Body.Contains("\\u"))
                            {
                                Body = Regex.Replace(Body, "[^\\w\\.@-]", "", RegexOptions.None, TimeSpan.FromSeconds(1.5));
                            }
                        }
                        if (!string.IsNullOrEmpty(Body))
                        {
                            contact.Body = Body;
                        }
                    }
                    catch
                    {

                    }
                    try
                    {
                        contact.Save(folder);
                        _importMail_Status = "Success";
                    }
                    catch (Exception ex)
                    {
                        _importMail_Status = "Fail";
                        AddListMessage("", "Error : " + ex.Message, "");
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Converts the message to a MapiContact and hands it to the other overload. A failed
        /// conversion or cast sets "Fail" and adds an error row.
        /// </summary>
        private void ImportContactItems(FolderId folder, Aspose.Email.Mapi.MapiMessage message)
        {
            try
            {
                Aspose.Email.Mapi.MapiContact mContact = (Aspose.Email.Mapi.MapiContact)message.ToMapiMessageItem();
                if (mContact != null)
                {
                    this.ImportContactItems(folder, mContact);
                }
            }
            catch (Exception ex)
            {
                _importMail_Status = "Fail";
                AddListMessage("", "Error : " + ex.Message, "");
            }
        }


        /// <summary>
        /// Copies body, attachments, start, subject, location and end from the MAPI calendar item.
        /// If the conversion or any copy throws, the properties set up to that point are kept and
        /// the appointment is still saved; only the save decides the status.
        /// </summary>
        private void ImportAppointmentItems(FolderId folder, Aspose.Email.Mapi.MapiMessage message)
        {
            try
            {

                Microsoft.Exchange.WebServices.Data.Appointment appointment = new Microsoft.Exchange.WebServices.Data.Appointment(exservices);
                Aspose.Email.Mapi.MapiCalendar mAppointment = new Aspose.Email.Mapi.MapiCalendar();

                try
                {
                    mAppointment = (Aspose.Email.Mapi.MapiCalendar)message.ToMapiMessageItem();
                    string Body = mAppointment.Body;
                    if (Body != null)
                    {
                        if (Body.Contains("\\u"))
                        {
                            Body = Regex.Replace(Body, "[^\\w\\.@-]", "", RegexOptions.None, TimeSpan.FromSeconds(1.5));
                        }
                    }
                    appointment.Body = Body;
                    // Attachments are added from their file names and binary data; one that fails
                    // is skipped.
                    if (mAppointment.Attachments.Count > 0)
                    {
                        foreach (Aspose.Email.Mapi.MapiAttachment _mapiatt in mAppointment.Attachments)
                        {
                            try
                            {
                                appointment.Attachments.AddFileAttachment(_mapiatt.FileName, _mapiatt.BinaryData);
                            }
                            catch
                            {

                            }
                        }
                    }
                    appointment.Start = mAppointment.StartDate;
                    appointment.Subject = mAppointment.Subject;
                    appointment.Location = mAppointment.Location;
                    appointment.End = mAppointment.EndDate;
                }
                catch
                {

                }
                try
                {
                    if (appointment != null)
                    {
                        appointment.Save(folder);
                        _importMail_Status = "Success";
                    }
                }
                catch (Exception ex)
                {
                    _importMail_Status = "Fail";
                    AddListMessage("", "Error : " + ex.Message, "Fail");
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Saves a sticky note as an EmailMessage with item class IPM.StickyNote and a plain-text
        /// body taken from the message.
        /// </summary>
        private void ImportStickyNoteItems(FolderId folder, Aspose.Email.Mapi.MapiMessage message)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.EmailMessage _eMessage = new Microsoft.Exchange.WebServices.Data.EmailMessage(exservices);
                try
                {
                    _eMessage.Body = new Microsoft.Exchange.WebServices.Data.MessageBody(BodyType.Text, message.Body);
                    _eMessage.ItemClass = "IPM.StickyNote";
                    _eMessage.Subject = message.Subject;
                }
                catch
                {

                }
                try
                {
                    _eMessage.Save(folder);
                    _importMail_Status = "Success";
                }
                catch (Exception ex)
                {
                    _importMail_Status = "Fail";
                    AddListMessage("", "Error : " + ex.Message, "");
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Like ImportTaskItems, builds an EWS task from the message converted to a MapiTask, but
        /// on the service passed in rather than exservices.
        /// </summary>
        private void ImportActivityItems(ExchangeService service, FolderId folder, Aspose.Email.Mapi.MapiMessage message)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.Task task = new Microsoft.Exchange.WebServices.Data.Task(service);
                Aspose.Email.Mapi.MapiTask mTask = (Aspose.Email.Mapi.MapiTask)message.ToMapiMessageItem();
                try
                {
                    task.Body = mTask.Body;
                    if (mTask.Attachments.Count > 0)
                    {
                        foreach (Aspose.Email.Mapi.MapiAttachment _mapiatt in mTask.Attachments)
                        {
                            try
                            {
                                task.Attachments.AddFileAttachment(_mapiatt.FileName, _mapiatt.BinaryData);
                            }
                            catch
                            {

                            }
                        }
                    }
                    task.StartDate = mTask.StartDate;
                    task.Subject = mTask.Subject;
                    task.DueDate = mTask.DueDate;
                }
                catch
                {

                }
                try
                {
                    task.Save(folder);
                    _importMail_Status = "Success";
                }
                catch (Exception ex)
                {
                    _importMail_Status = "Fail";
                    AddListMessage("", "Error : " + ex.Message, "");
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Builds an EWS task from the message converted to a MapiTask. If that cast throws,
        /// nothing is saved and no status is set, so UploadItems counts a fail; if only a property
        /// copy throws, the task is saved with what was set.
        /// </summary>
        private void ImportTaskItems(FolderId folder, Aspose.Email.Mapi.MapiMessage message)
        {
            try
            {

                Microsoft.Exchange.WebServices.Data.Task task = new Microsoft.Exchange.WebServices.Data.Task(exservices);
                Aspose.Email.Mapi.MapiTask mTask = (Aspose.Email.Mapi.MapiTask)message.ToMapiMessageItem();
                try
                {
                    task.Body = mTask.Body;
                    if (mTask.Attachments.Count > 0)
                    {
                        foreach (Aspose.Email.Mapi.MapiAttachment _mapiatt in mTask.Attachments)
                        {
                            try
                            {
                                task.Attachments.AddFileAttachment(_mapiatt.FileName, _mapiatt.BinaryData);
                            }
                            catch
                            {

                            }
                        }
                    }
                    task.StartDate = mTask.StartDate;
                    task.Subject = mTask.Subject;
                    task.DueDate = mTask.DueDate;
                }
                catch
                {

                }
                try
                {
                    task.Save(folder);
                    _importMail_Status = "Success";
                }
                catch (Exception ex)
                {
                    _importMail_Status = "Fail";
                    AddListMessage("", "Error : " + ex.Message, "Fail");
                }
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Step 1 Next. For a new file it records the path in FileInfo when unseen, takes its
        /// ServiceID, and reads the store inside a ProgressForm. For an earlier file it takes
        /// ServiceID, path and file name from the selected row. Either way an error from the read
        /// keeps the wizard on step 1.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            // The tree is cleared first so that pressing Next again does not add a second root.
            if (treeView1.Nodes != null)
            {
                treeView1.Nodes.Clear();
            }
            if (!checkBoxLoadSnap.Checked)
            {
                SourceOSTPath = textBoxSource.Text;
                if (string.IsNullOrEmpty(SourceOSTPath))
                {
                    MessageBox.Show("Please select ost or pst file", pd.pd_title);
                    return;
                }
                strpath = replacePath(SourceOSTPath);
                filename = Path.GetFileName(SourceOSTPath);
                // Inserts a FileInfo row only for a path not yet recorded, so the same file keeps
                // one SERVICEID across runs.
                if (sqlRecordCount(sqlite_snap_conn, "select * from FileInfo where FilePath=@FilePath", new SQLiteParameter("@FilePath", strpath)) == 0)
                {
                    InsertFileInfo(strpath, filename);
                }
                ServiceID = getServiceID(strpath, filename);
                ProgressForm load = new ProgressForm();
                load.DoWork += new ProgressForm.DoWorkEventHandler(ReadOSTORPSTFile);
                StartForm(load);
                // ShowDialog has returned by now, so errormessage holds the reading result.
                if (!string.IsNullOrEmpty(errormessage))
                {
                    MessageBox.Show(errormessage, pd.pd_title);
                    errormessage = "";
                }
                else
                {
                    step = step + 1;
                    dotNetBarTabControl1_SelectedIndexChanged(null, null);
                }
            }
            else
            {
                ListViewItem item = listView2.SelectedItems.Count > 0 ? listView2.SelectedItems[0] : null;
                if (item != null)
                {
                    ServiceID = item.Text;
                    SourceOSTPath = item.SubItems[1].Text;
                    filename = item.SubItems[2].Text;
                    // The stored path is checked before reading, because the file may have moved
                    // since it was recorded.
                    if (File.Exists(SourceOSTPath))
                    {
                        ProgressForm load = new ProgressForm();
                        load.DoWork += new ProgressForm.DoWorkEventHandler(ReadOSTORPSTFile);
                        StartForm(load);
                        if (!string.IsNullOrEmpty(errormessage))
                        {
                            MessageBox.Show(errormessage, pd.pd_title);
                            errormessage = "";

                        }
                        else
                        {
                            step = 1;
                            dotNetBarTabControl1_SelectedIndexChanged(null, null);
                        }

                    }
                    else
                    {
                        MessageBox.Show(SourceOSTPath + " File does not exist this location ", pd.pd_title);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one checked node per folder under treeNode, on the UI thread. Each full path is
        /// split at the directory separator into keys that grow by one part, e.g. "Top\" then
        /// "Top\Inbox\", and Find across the whole subtree reuses nodes that already exist. Parents
        /// come before children in pstFolderList, so each chain is already in place. Setting
        /// Checked raises AfterCheck, which also checks all children.
        /// </summary>
        private void PopulateTreeView(TreeNode treeNode)
        {
            if (button2.InvokeRequired)
            {
                button2.Invoke((MethodInvoker)delegate
                {
                    char pathSeparator = Path.DirectorySeparatorChar;
                    foreach (pstFolder info in this.pstFolderList)
                    {
                        TreeNode new_Parent = null;
                        string strpath = info.folderInfo.RetrieveFullPath();
                        var absolutePath = string.Empty;
                        foreach (var folderName in strpath.Split(pathSeparator))
                        {
                            if (!string.IsNullOrEmpty(folderName))
                            {
                                absolutePath += folderName + pathSeparator;
                                int idx = GetImageIndex(folderName, info.folderInfo.ContainerClass);
                                var fi = treeNode.Nodes.Find(absolutePath, true);
                                if (fi.Length == 0)
                                {
                                    if (new_Parent == null)
                                        new_Parent = treeNode.Nodes.Add(absolutePath, folderName, idx, idx);
                                    else
                                        new_Parent = new_Parent.Nodes.Add(absolutePath, folderName, idx, idx);
                                }
                                else
                                {
                                    new_Parent = fi[0];
                                }
                            }
                        }
                        new_Parent.Checked = true;
                        info.treeNode = new_Parent;
                    }
                    treeNode.ExpandAll();
                });
            }
            else
            {
                char pathSeparator = Path.DirectorySeparatorChar;
                foreach (pstFolder info in this.pstFolderList)
                {
                    TreeNode new_Parent = null;
                    string strpath = info.folderInfo.RetrieveFullPath();
                    var absolutePath = string.Empty;
                    foreach (var folderName in strpath.Split(pathSeparator))
                    {
                        if (!string.IsNullOrEmpty(folderName))
                        {
                            absolutePath += folderName + pathSeparator;
                            int idx = GetImageIndex(folderName, info.folderInfo.ContainerClass);
                            var fi = treeNode.Nodes.Find(absolutePath, true);
                            if (fi.Length == 0)
                            {
                                if (new_Parent == null)
                                    new_Parent = treeNode.Nodes.Add(absolutePath, folderName, idx, idx);
                                else
                                    new_Parent = new_Parent.Nodes.Add(absolutePath, folderName, idx, idx);
                            }
                            else
                            {
                                new_Parent = fi[0];
                            }
                        }
                    }
                    new_Parent.Checked = true;
                    info.treeNode = new_Parent;
                }
                treeNode.ExpandAll();
            }
        }
        /// <summary>
        /// ProgressForm work for step 1. It opens the store only for reading, adds the root node,
        /// opens the per-file database, builds pstFolderList and the tree, and creates FolderTable
        /// and MessageTable. The using block disposes the store afterwards, and LoadData opens it
        /// again for the upload. Any error goes into errormessage for button1_Click.
        /// </summary>
        private void ReadOSTORPSTFile(ProgressForm sender, DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                sender.SetProgress("Please wait - Reading your File");
                try
                {

                    using (Aspose.Email.Storage.Pst.PersonalStorage pst = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(SourceOSTPath))
                    {
                        if (button2.InvokeRequired)
                        {
                            button2.Invoke((MethodInvoker)delegate
                            {
                                RootNode = treeView1.Nodes.Add(SourceOSTPath, SourceOSTPath);

                            });
                        }
                        else
                        {
                            RootNode = treeView1.Nodes.Add(SourceOSTPath, SourceOSTPath);
                        }
                        dbname = Path.GetFileName(SourceOSTPath);
                        opendatabaseconnection(dbname);
                        pstFolderList = new List<pstFolder>();
                        GetFolderList(pst.RootFolder);
                        this.PopulateTreeView(RootNode);
                        createTableIfNotExist(sqlite_conn, "FolderTable");
                        createTableIfNotExist(sqlite_conn, "MessageTable");
                    }
                    // Saved check states are applied after the tree exists, because they are set
                    // on the tree nodes.
                    if (checkBoxLoadSnap.Checked)
                    {
                        SnapLoadFolderInfo(sender);
                    }
                    sender.SetProgress("Please wait - Reading process completed");
                }
                catch (Exception ex)
                {
                    errormessage = ex.Message;
                }
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Restores the check state saved for each folder of this ServiceID and writes it back
        /// through InsertOrUpdateFolderInfo. Rows whose entry id no longer matches a folder of the
        /// file are skipped. CheckedStatus holds "True" or "False", compared in lower case. Each
        /// check change cascades to the node's children, so a later row for a child overrides its
        /// parent's cascade.
        /// </summary>
        private void SnapLoadFolderInfo(ProgressForm sender)
        {
            try
            {
                if (pstFolderList != null)
                {
                    if (pstFolderList.Count > 0)
                    {
                        int idx = 0;
                        SQLiteCommand cmd = sqlite_snap_conn.CreateCommand();
                        cmd.CommandText = "select FolderEnteryID,CheckedStatus from FolderInfo where SERVICEID=@ServiceID";
                        cmd.Parameters.AddWithValue("@ServiceID", ServiceID);
                        SQLiteDataReader reader = cmd.ExecuteReader();
                        if (reader.HasRows)
                        {
                            DataTable tb = new DataTable();
                            tb.Load(reader);
                            if (tb != null)
                            {
                                foreach (DataRow row in tb.Rows)
                                {
                                    string FolderEntryID = row.ItemArray[0].ToString();
                                    string CheckedStatus = row.ItemArray[1].ToString().ToLower();
                                    pstFolder fol = GetFolderInfo(FolderEntryID);
                                    if (fol != null)
                                    {
                                        if (button2.InvokeRequired)
                                        {
                                            button2.Invoke((MethodInvoker)delegate
                                            {
                                                try
                                                {
                                                    if (CheckedStatus == "true")
                                                    {
                                                        if (fol.treeNode != null)
                                                        {
                                                            fol.treeNode.Checked = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (fol.treeNode != null)
                                                        {
                                                            fol.treeNode.Checked = false;
                                                        }
                                                    }
                                                }
                                                catch
                                                {

                                                }
                                                InsertOrUpdateFolderInfo(fol);
                                                sender.SetProgress(idx, fol.treeNode.FullPath);
                                            });
                                        }
                                        else
                                        {
                                            try
                                            {
                                                if (CheckedStatus == "true")
                                                {
                                                    if (fol.treeNode != null)
                                                    {
                                                        fol.treeNode.Checked = true;
                                                    }
                                                }
                                                else
                                                {
                                                    if (fol.treeNode != null)
                                                    {
                                                        fol.treeNode.Checked = false;
                                                    }
                                                }
                                            }
                                            catch
                                            {

                                            }
                                            InsertOrUpdateFolderInfo(fol);
                                            sender.SetProgress(idx, fol.treeNode.FullPath);
                                        }
                                        idx++;
                                    }

                                }
                            }
                        }

                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Saves the check state of every folder to FolderInfo, reporting progress per folder, then
        /// moves the wizard to step 3. The tree nodes are read on the UI thread through
        /// button2.Invoke.
        /// </summary>
        private void LoadFolderInfo(ProgressForm sender, DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                if (pstFolderList != null)
                {
                    if (pstFolderList.Count > 0)
                    {
                        int idx = 0;
                        foreach (pstFolder fol in pstFolderList)
                        {
                            if (button2.InvokeRequired)
                            {
                                button2.Invoke((MethodInvoker)delegate
                                {
                                    InsertOrUpdateFolderInfo(fol);
                                    sender.SetProgress(idx, fol.treeNode.FullPath);
                                });
                            }
                            else
                            {
                                InsertOrUpdateFolderInfo(fol);
                                sender.SetProgress(idx, fol.treeNode.FullPath);
                            }
                            idx += 1;
                        }
                    }
                }
                if (button2.InvokeRequired)
                {
                    button2.Invoke((MethodInvoker)delegate
                    {
                        step = step + 1;
                        dotNetBarTabControl1_SelectedIndexChanged(null, null);
                    });
                }
                else
                {
                    step = step + 1;
                    dotNetBarTabControl1_SelectedIndexChanged(null, null);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Forces the tab control to the page in step. A user click on another tab raises this
        /// handler, which sets the index back; assigning the same index raises no further event.
        /// Out-of-range values are ignored.
        /// </summary>
        private void dotNetBarTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                dotNetBarTabControl1.SelectedIndex = step;
            }
            catch
            {

            }
        }

        /// <summary>
        /// The earlier-file list and the file picker are mutually exclusive; button1_Click reads
        /// whichever this checkbox selects.
        /// </summary>
        private void checkBoxLoadSnap_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxLoadSnap.Checked)
            {
                listView2.Enabled = true;
                groupBox2.Enabled = false;
            }
            else
            {
                listView2.Enabled = false;
                groupBox2.Enabled = true;
            }
        }

        /// <summary>
        /// The second argument receives the file name; SERVICEID is assigned by the table and
        /// Status is left empty.
        /// </summary>
        public void InsertFileInfo(string filepath, string dbname)
        {
            try
            {
                SQLiteCommand cmd = sqlite_snap_conn.CreateCommand();
                cmd.CommandText = "Insert into FileInfo (FilePath,FileName) Values(@FilePath,@FileName)";
                cmd.Parameters.AddWithValue("@FilePath", filepath);
                cmd.Parameters.AddWithValue("@FileName", dbname);
                cmd.ExecuteNonQuery();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Saves a folder's tree check state as "True" or "False". The lookup matches
        /// FolderEnteryID alone, while the update also requires the current ServiceID. fol.treeNode
        /// must be set, since a null node throws here and the catch skips the folder.
        /// </summary>
        public void InsertOrUpdateFolderInfo(pstFolder fol)
        {
            try
            {
                if (sqlRecordCount(sqlite_snap_conn, "select * from FolderInfo where FolderEnteryID=@FolderEntryId", new SQLiteParameter("@FolderEntryId", fol.FolderEntryId)) == 0)
                {
                    SQLiteCommand cmd = sqlite_snap_conn.CreateCommand();
                    cmd.CommandText = "Insert into FolderInfo(SERVICEID,FolderEnteryID,CheckedStatus) Values(@ServiceID,@FolderEntryId,@CheckedStatus)";
                    cmd.Parameters.AddWithValue("@ServiceID", ServiceID);
                    cmd.Parameters.AddWithValue("@FolderEntryId", fol.FolderEntryId);
                    cmd.Parameters.AddWithValue("@CheckedStatus", fol.treeNode.Checked.ToString());
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    SQLiteCommand cmd = sqlite_snap_conn.CreateCommand();
                    cmd.CommandText = "update FolderInfo set CheckedStatus=@CheckedStatus where SERVICEID=@ServiceID AND FolderEnteryID=@FolderEntryId";
                    cmd.Parameters.AddWithValue("@CheckedStatus", fol.treeNode.Checked.ToString());
                    cmd.Parameters.AddWithValue("@ServiceID", ServiceID);
                    cmd.Parameters.AddWithValue("@FolderEntryId", fol.FolderEntryId);
                    cmd.ExecuteNonQuery();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Keeps one LoginInfo row per ServiceID: inserts the values the first time and overwrites
        /// them afterwards.
        /// </summary>
        public void InsertOrUpdateLoginInfo(string imap_address, string username, string password, string port, string smd_security)
        {
            try
            {
                if (sqlRecordCount(sqlite_snap_conn, "select * from LoginInfo where SERVICEID=@ServiceID", new SQLiteParameter("@ServiceID", ServiceID)) == 0)
                {
                    SQLiteCommand cmd = sqlite_snap_conn.CreateCommand();
                    cmd.CommandText = "Insert into LoginInfo(SERVICEID,imap_address,username,password,port,smd_security)";
                    cmd.CommandText = cmd.CommandText + "Values(@ServiceID,@imap_address,@username,@password,@port,@smd_security)";
                    cmd.Parameters.AddWithValue("@ServiceID", ServiceID);
                    cmd.Parameters.AddWithValue("@imap_address", imap_address);
                    cmd.Parameters.AddWithValue("@username", username);
                    cmd.Parameters.AddWithValue("@password", password);
                    cmd.Parameters.AddWithValue("@port", port);
                    cmd.Parameters.AddWithValue("@smd_security", smd_security);
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    SQLiteCommand cmd = sqlite_snap_conn.CreateCommand();
                    cmd.CommandText = "update LoginInfo set imap_address=@imap_address,username=@username, password=@password, port=@port" +
                        ",smd_security=@smd_security where SERVICEID=@ServiceID";
                    cmd.Parameters.AddWithValue("@imap_address", imap_address);
                    cmd.Parameters.AddWithValue("@username", username);
                    cmd.Parameters.AddWithValue("@password", password);
                    cmd.Parameters.AddWithValue("@port", port);
                    cmd.Parameters.AddWithValue("@smd_security", smd_security);
                    cmd.Parameters.AddWithValue("@ServiceID", ServiceID);
                    cmd.ExecuteNonQuery();
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// ShowDialog blocks until the ProgressForm closes; a Cancel result and an Abort result
        /// each show a message, the latter with the error in form.Result.
        /// </summary>
        private void StartForm(ProgressForm form)
        {
            var result = form.ShowDialog();
            if (result == DialogResult.Cancel)
                MessageBox.Show("Operation has been cancelled");
            if (result == DialogResult.Abort)
                MessageBox.Show("Exception:" + Environment.NewLine + form.Result.Error.Message);
        }

        /// <summary>
        /// Returns the SERVICEID of the last row matching both path and file name, or "" when none
        /// matches or the query fails.
        /// </summary>
        public string getServiceID(string filepath, string dbname)
        {
            string ret = "";
            try
            {
                SQLiteCommand cmd = sqlite_snap_conn.CreateCommand();
                cmd.CommandText = "select SERVICEID from FileInfo where FilePath=@FilePath AND FileName=@FileName";
                cmd.Parameters.AddWithValue("@FilePath", filepath);
                cmd.Parameters.AddWithValue("@FileName", dbname);
                SQLiteDataReader reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    DataTable tb = new DataTable();
                    tb.Load(reader);
                    if (tb != null)
                    {
                        foreach (DataRow row in tb.Rows)
                        {
                            ret = row.ItemArray[0].ToString();
                        }
                    }
                }

            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Step 2 Next: starts the upload when folders were read and source_connecting_thread is
        /// set; otherwise it shows a message and steps back one page.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if ((pstFolderList.Count > 0) && (source_connecting_thread))
            {
                this.StartUploading();
            }
            else
            {
                MessageBox.Show("Please select OST/PST File - Not Found Folder List", pd.pd_title);
                step = step - 1;
                dotNetBarTabControl1_SelectedIndexChanged(null, null);
            }
        }

        private void button7_Click(object sender, EventArgs e)
        {
            step = step - 1;
            dotNetBarTabControl1_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Returns to step 1 and sets the stop flag, so an upload still running ends at its next
        /// check.
        /// </summary>
        private void buttonNewProccess_Click(object sender, EventArgs e)
        {
            step = 0;
            stop_uploading = true;
            dotNetBarTabControl1_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// LoadData closed the file's database; the report is built again with it open.
        /// </summary>
        private void buttonFinish_Click(object sender, EventArgs e)
        {
            // opendatabaseconnection uses dbname, so it reopens the database of the file just
            // uploaded.
            opendatabaseconnection(dbname);
            GenerateReport(ServiceID);
            closedatabaseconnection();
            this.Close();
        }

        /// <summary>
        /// Sets Checked on every descendant, depth first. No path returns true, so the result is
        /// always false and the whole subtree is visited; a node without children returns at once.
        /// </summary>
        private bool HasCheckedChildNodes(TreeNode node, bool ischecked)
        {
            if (node.Nodes.Count == 0)
            {
                return false;
            }
            foreach (TreeNode snode in node.Nodes)
            {
                snode.Checked = ischecked;
                if (HasCheckedChildNodes(snode, ischecked))
                {
                    return true;
                }
            }
            return false;
        }

        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // BeginUpdate and EndUpdate wrap the cascade so the tree repaints once at the end;
            // Invoke runs them on the tree's own thread.
            this.treeView1.Invoke((MethodInvoker)delegate
            {
                treeView1.BeginUpdate();
            });
            if (e.Node.Checked == true)
            {
                HasCheckedChildNodes(e.Node, true);
            }
            else
            {
                HasCheckedChildNodes(e.Node, false);
            }
            this.treeView1.Invoke((MethodInvoker)delegate
            {
                treeView1.EndUpdate();
            });
        }

        private void checkBoxCleanServer_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        private void checkBoxCleanLocal_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Only sets the flag; the message in progress finishes, and the loops in UploadItems and
        /// LoadData stop at their next check.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            stop_uploading = true;
        }

        /// <summary>
        /// Stops a running upload at its next check and releases the store as the form closes.
        /// </summary>
        private void UploadOSTFile_FormClosing(object sender, FormClosingEventArgs e)
        {
            step = 0;
            stop_uploading = true;
            ReleaseStore();
            this.Close();
        }

        /// <summary>
        /// The close button in the step-3 group does the same as closing the window: stop flag,
        /// store released, form closed.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            step = 0;
            stop_uploading = true;
            ReleaseStore();
            this.Close();
        }
        private void UploadOSTFile_FormClosed(object sender, FormClosedEventArgs e)
        {
            step = 0;
            stop_uploading = true;
            ReleaseStore();
            this.Close();
        }
    }
}
