using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Ribbon;
using System.Windows.Data;
using ObsaTra.Models;
using ToastNotifications;

namespace ObsaTra
{
    public partial class MainWindow : Window
    {
        /// <summary> notice shown at the end of each keyword while shownotify is set </summary>
        private Notifier notifier = new Notifier();
        private bool shownotify = true;

        /// <summary> pages fetched at the deeper levels of a keyword </summary>
        private List<SearchList> SearchList = new List<SearchList>();
        /// <summary> search result pages of the keyword tasks of a run </summary>
        private List<SearchList> SearchListCollection = new List<SearchList>();

        /// <summary> URL file, log and messages of the file-import start </summary>
        private string fileUrl = "";
        private readonly RichTextBox rtbResultMessage = new RichTextBox();
        private readonly TextBox lbLog = new TextBox();
        private readonly ProgressBar pBar = new ProgressBar();

        public MainWindow()
        {
            // The progress dialog of a field initializer is made first, so it would be the main window.
            Application.Current.MainWindow = this;
            InitializeComponent();
            lstAccounts.ItemsSource = EmailAccounts;
            lstUrlList.ItemsSource = FinishedUrlList;
            lstEmailList.ItemsSource = EmailList;
            EmailView = CollectionViewSource.GetDefaultView(EmailList);
        }

        private string DataUrlLeadToStringVal(LeadDetail lead)
        {
            return lead.LeadId;
        }

        /// <summary> Whether the link is on the same domain as the page it came from. </summary>
        private bool CheckDomainNextOnly(string url, string link)
        {
            return GetBaseDomain(url) == GetBaseDomain(link);
        }

        /// <summary> "true" when the link is a restricted file type, host or term, else "false". </summary>
        private string SkipUnwantedUrlsAndContents(string link)
        {
            string url = link.ToLower();
            bool skip = AppsVariables.lstRestricted1.Any(d => url.EndsWith(d.ToLower()))
                || AppsVariables.lstRestricted2.Any(d => url.Contains(d.ToLower()))
                || AppsVariables.lstRestricted3.Any(d => url.Contains(d.ToLower()));
            return skip ? "true" : "false";
        }

        /// <summary> Copies what was fetched for a page into the entry that asked for it. </summary>
        private void ks_CloneToFrom(SearchList to, SearchList from)
        {
            to.CurrentContent = from.CurrentContent;
            to.CurrentContents = from.CurrentContents;
            to.CurrentLinks = from.CurrentLinks;
            to.CurrentEmails = from.CurrentEmails;
        }

        private void RefreshLists()
        {
            RefreshUrlView();
            Dispatcher.Invoke(() =>
            {
                lstEmailList.ItemsSource = EmailList;
                lblEmailListCount.Text = EmailList.Count.ToString();
            });
        }

        private void StartCrawling()
        {
            Dispatcher.Invoke(() => btnStart.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent)));
        }

        private Task SetupProxy()
        {
            return Task.CompletedTask;
        }

        private void SendMessage(string message)
        {
            lbLog.AppendText(message + Environment.NewLine);
        }
    }
}
