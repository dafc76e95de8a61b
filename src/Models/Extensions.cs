using System;

namespace ObsaTra.Models
{
    public static class Extensions
    {
        /// <summary>The site's host, such as www.example.com; the text itself when it is no absolute URL.</summary>
        public static string WebsiteName(this string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out Uri uri) ? uri.Host : url;
        }
    }
}
