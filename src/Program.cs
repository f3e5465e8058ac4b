using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;
using vMailO365BackupMigration.Upload;

namespace vMailO365BackupMigration
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateWizard(ConfigurationManager.AppSettings["ExchangeServiceUrl"]));
        }

        /// <summary>
        /// The upload wizard, connected to the mailbox at exchangeServiceUrl. SoftwareAs is not
        /// set, so the wizard keeps its limit of items per folder.
        /// </summary>
        public static UploadOSTFile CreateWizard(string exchangeServiceUrl)
        {
            ExchangeService service = new ExchangeService();
            service.Url = new Uri(exchangeServiceUrl);
            UploadOSTFile form = new UploadOSTFile();
            form.pd = new Product { pd_title = form.Text };
            form.exservices = service;
            form.source_connecting_thread = true;
            form.sourceFileListData = new List<sourceFileList> { new sourceFileList { FolderList = new List<clsFolderList>() } };
            return form;
        }
    }
}
