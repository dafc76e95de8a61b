/*
 * Holds the main window's static shared state: result lists, filter lists, extraction tasks, URL
 * queues and busy flags. Being static, these lists are shared by every MainWindow; the constructor
 * binds EmailList, EmailAccounts and FinishedUrlList to list controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Linq;
using Microsoft.Win32;
using System.Windows;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using ObsaTra.Models;

namespace ObsaTra
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The constructor builds EmailView over this list object, so assigning a new list would
        /// leave that view on the old one.
        /// </summary>
        internal static List<LeadDetail> EmailList = new List<LeadDetail>() { };
        internal static int taskCtr = 1;
        internal static List<string> EmailsFetched = new List<string>() { };

        /// <summary>
        /// Readonly fixes only the reference; items can still be added or removed.
        /// </summary>
        internal static readonly List<string> EmailsHolder = new List<string>() { };

        /// <summary>list all file extensions to extract from</summary>
        internal static List<FileFilterList> FileExtensions = new List<FileFilterList>() { };

        internal static List<SaveResultList> SaveColumns = new List<SaveResultList>() { };

        internal static List<EmailDomainStats> EmailDomainFilter = new List<EmailDomainStats>() { };

        internal static List<EmailUserStats> EmailUserFilter = new List<EmailUserStats>() { };

        internal static List<LeadDetail> EmailNumberFilter = new List<LeadDetail>() { };

        internal static bool EditAccount = false;

        /// <summary>
        /// Shown in lstAccounts, bound once in the constructor.
        /// </summary>
        internal static List<ExtractionTask> EmailAccounts = new List<ExtractionTask>() { };

        /// <summary>urls to process - include custom and keyword urls</summary>
        private static List<UrlDetail> UrlList = new List<UrlDetail>() { };
        private static List<UrlDetail> FinishedUrlList = new List<UrlDetail>() { };

        /// <summary>
        /// Backing store of the ExtractCommand property; starts as "Data".
        /// </summary>
        internal static string CurrentExtractCommand = "Data";
        /// <summary>
        /// Same path as the instance AutoSaveDir field.
        /// </summary>
        internal static string AutoSaveDirTxt = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            + @"\" + "Dorvivan" + @"\" + AppsVariables.App_Name;

        /// <summary> Check object busy state - Perform Task</summary>
        internal static bool IsProcessing = false;
        internal static string CurrentFile = "";

        /// <summary> Request progress bar to be displayed</summary>
        internal static bool OpenProDialog = false;

        public static List<ErrorLog> err_logs = new List<ErrorLog>() { };
    }
}
