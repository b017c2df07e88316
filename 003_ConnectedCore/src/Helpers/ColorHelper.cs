namespace Connected.Core.Helpers
{
    public static class ColorHelper
    {
        /// <summary>
        /// Puts "#" in front of a hex colour that lacks it, e.g. "FF8800" gives "#FF8800".
        /// </summary>
        public static string AppendHex(string hex)
        {
            return hex.StartsWith("#") ? hex : "#" + hex;
        }
    }
}
