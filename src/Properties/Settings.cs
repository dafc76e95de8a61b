/*
 * Typed properties over the string-keyed store of ApplicationSettingsBase. Each getter casts
 * this["Key"] and each setter writes it back, and each key is the property's own name, so renaming
 * one without the other breaks the lookup. Setters change only the in-memory value, so anything
 * set but never saved is lost when the process ends. Default hands every caller the same instance.
 */
namespace ObsaTra.Properties
{
    /// <summary>
    /// The user's settings, saved per user by Save(). Each DefaultSettingValue is what the
    /// setting starts at and what LoadSettings' reset goes back to; the addresses point at the
    /// API stand-in (stubs/ApiServer) on this machine.
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Created once, the first time the class is used. Synchronized makes reads and writes of
        /// this shared instance take a lock, so several threads can use Default at the same time.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"http://127.0.0.1:5180/")]
        public string ApiServer
        {
            get { return (string)this["ApiServer"]; }
            set { this["ApiServer"] = value; }
        }

        /// <summary>
        /// Has the same default as ApiServer, so both point at one server until one of them is
        /// changed.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"http://127.0.0.1:5180/")]
        public string ApiFallServer
        {
            get { return (string)this["ApiFallServer"]; }
            set { this["ApiFallServer"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"http://127.0.0.1:5180/se.json")]
        public string SeUrl
        {
            get { return (string)this["SeUrl"]; }
            set { this["SeUrl"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"http://127.0.0.1:5180/support")]
        public string SupportUrl
        {
            get { return (string)this["SupportUrl"]; }
            set { this["SupportUrl"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"http://127.0.0.1:5180/offer")]
        public string OfferUrl
        {
            get { return (string)this["OfferUrl"]; }
            set { this["OfferUrl"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"http://127.0.0.1:5180/profile")]
        public string ProfileUrl
        {
            get { return (string)this["ProfileUrl"]; }
            set { this["ProfileUrl"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"")]
        public string MachineId
        {
            get { return (string)this["MachineId"]; }
            set { this["MachineId"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"")]
        public string UserEmail
        {
            get { return (string)this["UserEmail"]; }
            set { this["UserEmail"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"")]
        public string Password
        {
            get { return (string)this["Password"]; }
            set { this["Password"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"")]
        public string UserName
        {
            get { return (string)this["UserName"]; }
            set { this["UserName"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"")]
        public string UserWhatsapp
        {
            get { return (string)this["UserWhatsapp"]; }
            set { this["UserWhatsapp"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"False")]
        public bool Registered
        {
            // The default text False becomes a bool on first read, so the (bool) unboxing in the
            // getter gets a bool. The int settings work the same way: for example, the default
            // text "0" becomes the int 0.
            get { return (bool)this["Registered"]; }
            set { this["Registered"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"0")]
        public int UserRegistered
        {
            get { return (int)this["UserRegistered"]; }
            set { this["UserRegistered"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"0")]
        public int AppRegistered
        {
            get { return (int)this["AppRegistered"]; }
            set { this["AppRegistered"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"False")]
        public bool AutoLoad
        {
            get { return (bool)this["AutoLoad"]; }
            set { this["AutoLoad"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"Email")]
        public string ExtractCommand
        {
            get { return (string)this["ExtractCommand"]; }
            set { this["ExtractCommand"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"True")]
        public bool ListDupes
        {
            get { return (bool)this["ListDupes"]; }
            set { this["ListDupes"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"False")]
        public bool AutoStart
        {
            get { return (bool)this["AutoStart"]; }
            set { this["AutoStart"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"False")]
        public bool AutoSave
        {
            get { return (bool)this["AutoSave"]; }
            set { this["AutoSave"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"True")]
        public bool SaveAllColumns
        {
            get { return (bool)this["SaveAllColumns"]; }
            set { this["SaveAllColumns"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"False")]
        public bool FilterData
        {
            get { return (bool)this["FilterData"]; }
            set { this["FilterData"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"")]
        public string AutoSaveFolder
        {
            get { return (string)this["AutoSaveFolder"]; }
            set { this["AutoSaveFolder"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"")]
        public string InitialFolder
        {
            get { return (string)this["InitialFolder"]; }
            set { this["InitialFolder"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"(https?://|www\.)([\w-]+\.)+[\w-]+([\w\-\.\/\?\%\&\=\+\;\#\,\!\?]*)")]
        public string CustomRegEx
        {
            get { return (string)this["CustomRegEx"]; }
            set { this["CustomRegEx"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"0")]
        public int InitialFileTypes
        {
            get { return (int)this["InitialFileTypes"]; }
            set { this["InitialFileTypes"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"")]
        public string SkipEmailTerms
        {
            get { return (string)this["SkipEmailTerms"]; }
            set { this["SkipEmailTerms"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"")]
        public string SkipUrlTerms
        {
            get { return (string)this["SkipUrlTerms"]; }
            set { this["SkipUrlTerms"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"2")]
        public int ScanLevel
        {
            get { return (int)this["ScanLevel"]; }
            set { this["ScanLevel"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue(@"5")]
        public int ScanPage
        {
            get { return (int)this["ScanPage"]; }
            set { this["ScanPage"] = value; }
        }
    }
}
