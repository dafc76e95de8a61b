/*
 * Exposes se, which opens the embedded se.json and reads all of it as text on every access, with
 * nothing cached.
 */
using System.IO;

namespace ObsaTra.Properties
{
    internal static class Resources
    {
        /// <summary>The search-engine data, Resources/se.json embedded in the assembly.</summary>
        internal static string se
        {
            get
            {
                // If the resource name does not match, the stream is null and the StreamReader
                // constructor throws.
                using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("ObsaTra.Resources.se.json"))
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
