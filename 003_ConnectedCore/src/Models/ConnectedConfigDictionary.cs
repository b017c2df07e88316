using System.Collections.Generic;

namespace Connected.Core.Models
{
    /// <summary>
    /// Application name to API base URL, as the config XML lists them.
    /// </summary>
    public class ConnectedConfigDictionary : Dictionary<string, string>
    {
    }
}
