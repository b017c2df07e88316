/*
 * A single name and value pair, both kept as text.
 */
namespace Connected.Core.Models.Parameters
{
    public class YouConnectParameter
    {
        public string ParameterName { get; set; }
        public string ParameterValue { get; set; }
    }
}
