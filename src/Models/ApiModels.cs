namespace ObsaTra.Models
{
    /// <summary>The API's answer: a title ("Error" on failure), a message and the data.</summary>
    public class Response<T>
    {
        public string title { get; set; }
        public string content { get; set; }
        public T response { get; set; }
    }

    /// <summary>The body of the licence verification request.</summary>
    public class Json
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string AppId { get; set; }
        public string AppCode { get; set; }
        public string AppName { get; set; }
        public string MachineId { get; set; }
        public int AppRelease { get; set; }
    }

    public class License
    {
        public string User_Api { get; set; }
        public bool License_Enabled { get; set; }
        public string License_Type { get; set; }
        public string Custom_Message { get; set; }
    }

    public class LicenseInfo
    {
    }
}
