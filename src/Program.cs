using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;
using vMailO365BackupMigration.Upload;

namespace vMailO365BackupMigration
{
    static class Program
    {
        /// <summary>
        /// Connects the service to the mailbox that App.config names and opens the upload wizard on
        /// it. SoftwareAs is not set, so the wizard keeps its limit of items per folder.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ExchangeService service = new ExchangeService();
            service.Url = new Uri(ConfigurationManager.AppSettings["ExchangeServiceUrl"]);
            UploadOSTFile form = new UploadOSTFile();
            form.pd = new Product { pd_title = form.Text };
            form.exservices = service;
            form.source_connecting_thread = true;
            form.sourceFileListData = new List<sourceFileList> { new sourceFileList { FolderList = new List<clsFolderList>() } };
            Application.Run(form);
        }
    }
}
