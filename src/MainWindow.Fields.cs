using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using System.Net.Http;
using System.Diagnostics;
using System.Windows.Controls;
using ObsaTra.Models;

namespace ObsaTra
{
    public partial class MainWindow : Window
    {
        internal static bool FilterApplied = false;
        internal static int FilterCount = 0;
        /// <summary>
        /// A tag matches only if every character inside its brackets is in the listed set. So
        /// &lt;br/&gt; matches, but a tag holding '+' or '[' does not.
        /// </summary>
        private string htmlPattern = @"<[\w\=\\\/\ \'\;\-\&\#\@\:\(\)\%\!\,\""\?\~\.]+>";
        /// <summary>
        /// Group 1 takes a quoted value without its quotes, or an unquoted value up to whitespace
        /// or '&gt;'. For example, both &lt;a href='x.htm'&gt; and &lt;a href=x.htm&gt; give x.htm.
        /// A tag matches only when href comes straight after "&lt;a ".
        /// </summary>
        private static string hrefPattern = @"<a href\s*=\s*(?:[""'](?<1>[^""']*)[""']|(?<1>[^>\s]+))";
        private string AutoSaveDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            + @"\" + "Dorvivan" + @"\" + AppsVariables.App_Name;
        public string InitialDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        private readonly Stopwatch Stop_Watch = new Stopwatch();
        private bool list_dupes = true;

        public string CurrentFilePath = "";
        private int ctrSno = 1;

        /// <summary> Crawler setting - current level for recursion </summary>
        private int level = 1;
        /// <summary> Break if request with no response is blocking </summary>
        private double TimeOutSpan = 15;

        /// <summary> list of urls to extract leads </summary>
        private List<string> ExtractedUrls = new List<string>() { };
        private List<string> ExtractedUrlsKeyword = new List<string>() { };

        /// <summary> data holder to export in required format </summary>
        private List<MainContentList> ExtractedEmails = new List<MainContentList>() { };

        /// <summary> crawler settings - root to specified level </summary>
        private double ScanDepth = 3;
        /// <summary> crawler settings - urls from same domain as start url </summary>
        private bool ExtractOnlySameDomain = true;

        /// <summary> keep default icon after extraction is complete </summary>
        private string _imgSource = "/Assets/default/mail.png";
        private string icon_email = "/Assets/default/mail.png";
        private string icon_phone = "/Assets/default/phone.png";
        private string icon_custom = "/Assets/default/urls.png";
        private List<string> SeList = new List<string>() { };

        /// <summary> crawler url keyword options </summary>
        private bool ExtractKeyword = true;
        private string ExtractCommand { get { return CurrentExtractCommand; } set { CurrentExtractCommand = value; } }

        /// <summary> clean list before start of a process STR system use </summary>
        private bool Clear_List = true;

        /// <summary> settings check for extraction interval required by STR </summary>
        private int ScanPage = 5;

        /// <summary>
        /// This instance list of LeadDetail is separate from the static string list EmailsHolder.
        /// </summary>
        private List<LeadDetail> EmailHolder = new List<LeadDetail> { };

        private ProgressDialog proDialog = new ProgressDialog();

    }
}
