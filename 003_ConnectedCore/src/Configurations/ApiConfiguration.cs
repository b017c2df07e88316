/*
 * Holds fixed API addresses: two absolute URLs for configuration files and relative REST endpoint
 * paths. The paths carry no scheme or host, so they must be joined to a base address before use.
 * Each path has its own version segment, so services sit on different API versions, from v1 for
 * parameters up to v3 for messages, calendar, push tokens and update checks.
 */
namespace Connected.Core.Configurations
{
    public static class ApiConfiguration
    {
        /// <summary>
        /// These are const, so their values are compiled into the code that uses them, and changing
        /// one requires rebuilding that code as well.
        /// </summary>
        public const string ApiConfigUrlProduction = "http://config.example/ConnectedConfig2.xml";
        public const string ApiConfigUrlTest = "http://config.example/ConnectedConfigTest2.xml";

        /// <summary>
        /// Each property returns a fixed literal and has no setter, so the paths cannot be changed
        /// at runtime.
        /// </summary>
        public static string AuthenticationServiceUrl
        {
            get { return "REST/v2/AuthenticateService/AuthenticateUser"; }
        }

        public static string MessageServiceUrl
        {
            get { return "REST/v3/MessageService/GetMessages"; }
        }

        public static string ContactsServiceUrl
        {
            get { return "REST/v2/DataRetrieveService/GetContacts"; }
        }

        public static string CalendarItemsServiceUrl
        {
            get { return "REST/v3/CalendarItemService/GetCalendarItems"; }
        }

        public static string GetAccountAndDeviceInformationUrl
        {
            get { return "REST/v2/AuthenticateService/GetAccountAndDeviceInformation"; }
        }

        public static string PushTokenUpdateUrl
        {
            get { return "REST/v3/PushTokenService/UpdatePushToken"; }
        }

        public static string ManageAccountUrl
        {
            get { return "REST/v2/AuthenticateService/ManageAccount"; }
        }

        public static string MessageServiceDeleteMessageUrl
        {
            get { return "REST/v3/MessageService/DeleteMessage"; }
        }

        public static string ParameterServiceUrl
        {
            get { return "REST/v1/ParameterService/GetParametersForApplication"; }
        }

        public static string UpdateCheckServiceUrl
        {
            get { return "REST/v3/UpdateCheck/Check"; }
        }
    }
}
