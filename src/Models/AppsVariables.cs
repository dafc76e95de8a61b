/*
 * Holds the app's shared state as public static fields that any code can read or assign, with no
 * locking. ApiBase is worked out again on each read from ApiMainServer, so assigning ApiMainServer
 * moves every later API address; it uses the main server only, never the fallback.
 */
using System.Collections.Generic;

namespace ObsaTra.Models
{
    /// <summary>Values the whole app shares: its identity, the API addresses, the restricted lists and the filter choices.</summary>
    public static class AppsVariables
    {
        public static string App_Name = "ObsaTra";
        public static string App_Id = "obsatra";
        public static string App_Code = "OBSATRA";
        /// <summary>
        /// It has no initializer, so it is 0 until something assigns it; UpdateDialog sends and
        /// shows this value.
        /// </summary>
        public static int App_Revision;

        /// <summary>
        /// Both server fields copy the settings once, when the class is first used; changing the
        /// settings later does not change them.
        /// </summary>
        public static string ApiMainServer = Properties.Settings.Default.ApiServer;
        public static string ApiFallbackServer = Properties.Settings.Default.ApiFallServer;
        /// <summary>The API's address on the main server.</summary>
        public static string ApiBase => ApiMainServer + "api/";
        public static string UserDashboardUrl = "";
        public static string Custom_Message = "";
        public static int ErrorState;
        public static int OnUserPanel;
        public static string SavedFileName = "";

        /// <summary>
        /// The lists start empty, not null, so they can be read before anything fills them.
        /// </summary>
        public static List<string> Block_Emails = new List<string>();
        public static List<string> lstRestricted1 = new List<string>();
        public static List<string> lstRestricted2 = new List<string>();
        public static List<string> lstRestricted3 = new List<string>();

        public static bool filterDomain;
        public static bool filterUser;
        public static bool filterContent;
        public static string filter = "";

        // The saved filter choices start at the values the clear-filter handlers reset them to.
        public static int defFilter;
        public static int defCount = 7;
        public static int defName;
        public static string strName = "";
        public static string strValue1 = "25";
        public static string strValue2 = "";
        public static int defFilterUser;
        public static int defCountUser = 7;
        public static int defNameUser;
        public static string strNameUser = "";
        public static string strValueUser1 = "25";
        public static string strValueUser2 = "";
        public static int defFilterNumber1;
        public static int defFilterNumber2;
        public static bool defFilterOepratorAnd = true;
        public static string strValueNumber1 = "";
        public static string strValueNumber2 = "";
    }
}
