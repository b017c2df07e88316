// Stand-in for the app's REST API and config server: answers the calls of Connected.Core's services with
// the JSON shapes of its request and response models (enums as numbers), from data.json. Sessions, devices,
// push tokens and deletions live in memory, so a restart expires every session. One log line per call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

new ConnectedApi(args).App.Run();

public class ConnectedApi
{
    private class Device
    {
        public string EmailAddress;
        public bool EnablePush = true;
        public string PushToken;
    }

    private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions();
    private readonly JsonNode _data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
    private readonly Dictionary<string, string> _sessions = new Dictionary<string, string>();
    private readonly Dictionary<string, Device> _devices = new Dictionary<string, Device>();
    private readonly HashSet<string> _deletedMessages = new HashSet<string>();

    public readonly List<string> Log = new List<string>();
    public readonly WebApplication App;

    public ConnectedApi(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        App = builder.Build();
        App.Lifetime.ApplicationStarted.Register(() => Console.WriteLine("ConnectedApi listening on " + string.Join(", ", App.Urls)));

        App.MapGet("/ConnectedConfig2.xml", Config);
        App.MapGet("/ConnectedConfigTest2.xml", Config);
        App.MapGet("/REST/v1/ParameterService/GetParametersForApplication/{name}", (string name) =>
            Answer("GetParametersForApplication " + name, "ok", Application(a => (string)a["Name"] == name)?["Parameters"]
                ?.AsObject().Select(p => new { ParameterName = p.Key, ParameterValue = (string)p.Value }).ToArray()));
        App.MapGet("/REST/v3/UpdateCheck/Check", UpdateCheck);
        App.MapPost("/REST/v2/AuthenticateService/AuthenticateUser", (JsonObject r) => Authenticate(r));
        App.MapPost("/REST/v3/MessageService/GetMessages", (JsonObject r) => WithSession("GetMessages", r, 3, account => GetMessages(r, account)));
        App.MapPost("/REST/v3/MessageService/DeleteMessage", (JsonObject r) => WithSession("DeleteMessage", r, 3, account => DeleteMessage(r, account)));
        App.MapPost("/REST/v3/CalendarItemService/GetCalendarItems", (JsonObject r) => WithSession("GetCalendarItems", r, 3, account => GetCalendarItems(r, account)));
        App.MapPost("/REST/v2/AuthenticateService/GetAccountAndDeviceInformation", (JsonObject r) => WithSession("GetAccountAndDeviceInformation", r, 6, account => WithDevice(r, device =>
            new Dictionary<string, object> { { "Response", 5 }, { "EnablePush", device.EnablePush } })));
        App.MapPost("/REST/v2/AuthenticateService/ManageAccount", (JsonObject r) => WithSession("ManageAccount", r, 6, account => WithDevice(r, device => ManageAccount(r, device))));
        App.MapPost("/REST/v3/PushTokenService/UpdatePushToken", (JsonObject r) => WithSession("UpdatePushToken", r, 3, account => WithDevice(r, device =>
        {
            device.PushToken = (string)r["NewPushToken"];
            return new Dictionary<string, object> { { "Success", true }, { "UpdatePushTokenResponseEnum", 2 } };
        })));
    }

    private JsonNode Application(Func<JsonNode, bool> match)
    {
        return _data["Applications"].AsArray().FirstOrDefault(match);
    }

    private IResult Answer(string call, string outcome, object body)
    {
        var line = call + ": " + outcome;
        lock (Log)
        {
            Log.Add(line);
        }
        Console.WriteLine(line);
        return body == null ? Results.NotFound() : Results.Json(body, JsonOptions);
    }

    private IResult Config()
    {
        var xml = "<ConnectedConfig>" + string.Concat(_data["Applications"].AsArray().Select(a =>
            string.Format("<Application Name=\"{0}\" BaseUrl=\"{1}\" />", a["Name"], a["BaseUrl"]))) + "</ConnectedConfig>";
        Answer("Config", "sent", new object());
        return Results.Text(xml, "text/xml");
    }

    private IResult UpdateCheck(HttpRequest request)
    {
        var application = Application(a => a["AppId"].ToString() == request.Query["appId"]);
        Version version;
        var available = application != null && Version.TryParse(request.Query["appVersion"], out version) && version < Version.Parse((string)application["LatestVersion"]);
        return Answer("UpdateCheck " + request.Query["appVersion"], available ? "update available" : "up to date", new
        {
            IsUpdateAvailable = available,
            FeedMessage = available ? (string)application["FeedMessage"] : null,
            UrlMarket = available ? (string)application["UrlMarket"] : null
        });
    }

    private IResult Authenticate(JsonObject request)
    {
        var emailAddress = (string)request["userName"];
        var password = (string)request["password"];
        var account = _data["Accounts"].AsArray().FirstOrDefault(a => (string)a["EmailAddress"] == emailAddress);
        int outcome;
        string sessionId = null;
        if (string.IsNullOrEmpty(emailAddress) || string.IsNullOrEmpty(password))
        {
            outcome = 2;
        }
        else if (account == null || (string)account["Password"] != password)
        {
            outcome = 3;
        }
        else if (!(bool)account["Activated"])
        {
            outcome = 5;
        }
        else
        {
            outcome = 1;
            sessionId = Guid.NewGuid().ToString("N");
            lock (_sessions)
            {
                _sessions[sessionId] = emailAddress;
                Device device;
                if (!_devices.TryGetValue((string)request["deviceID"] ?? "", out device) || device.EmailAddress != emailAddress)
                {
                    _devices[(string)request["deviceID"] ?? ""] = new Device { EmailAddress = emailAddress };
                }
            }
        }
        return Answer("AuthenticateUser " + emailAddress, new[] { "", "AuthenticationSuccesfull", "ParametersIncomplete", "InvalidUsernameOrPassword", "", "AccountNotActivated" }[outcome],
            new Dictionary<string, object> { { "SessionID", sessionId }, { "AuthenticationResponseEnum", outcome }, { "Errors", new string[0] } });
    }

    /// <summary>
    /// Runs the call for the session's account, or answers the API's SessionExpired code under its
    /// response field when the session is unknown.
    /// </summary>
    private IResult WithSession(string call, JsonObject request, int sessionExpired, Func<JsonNode, Dictionary<string, object>> handle)
    {
        string emailAddress;
        lock (_sessions)
        {
            _sessions.TryGetValue((string)request["sessionID"] ?? "", out emailAddress);
        }
        if (emailAddress == null)
        {
            var field = new Dictionary<string, string>
            {
                { "GetMessages", "MessageListResponseEnum" }, { "DeleteMessage", "DeleteMessageResponseEnum" },
                { "GetCalendarItems", "CalendaritemsRespone" }, { "UpdatePushToken", "UpdatePushTokenResponseEnum" }
            };
            return Answer(call + " " + request["userName"], "SessionExpired",
                new Dictionary<string, object> { { field.ContainsKey(call) ? field[call] : "Response", sessionExpired } });
        }
        var answer = handle(_data["Accounts"].AsArray().First(a => (string)a["EmailAddress"] == emailAddress));
        return Answer(call + " " + emailAddress + " device " + request["deviceID"] + (request["NewPushToken"] == null ? "" : " token " + request["NewPushToken"]), string.Join(" ", answer.Select(p => p.Key + "=" + (p.Value is Array ? ((Array)p.Value).Length + " items" : p.Value))), answer);
    }

    private Dictionary<string, object> WithDevice(JsonObject request, Func<Device, Dictionary<string, object>> handle)
    {
        Device device;
        lock (_sessions)
        {
            if (!_devices.TryGetValue((string)request["deviceID"] ?? "", out device))
            {
                return new Dictionary<string, object> { { "Response", 1 } };
            }
            return handle(device);
        }
    }

    private Dictionary<string, object> ManageAccount(JsonObject request, Device device)
    {
        if ((bool)request["RemoveDevice"])
        {
            _devices.Remove((string)request["deviceID"]);
            return new Dictionary<string, object> { { "Response", 3 }, { "EnablePush", false } };
        }
        device.EnablePush = (bool)request["EnablePush"];
        return new Dictionary<string, object> { { "Response", 4 }, { "EnablePush", device.EnablePush } };
    }

    private Dictionary<string, object> GetMessages(JsonObject request, JsonNode account)
    {
        var messages = account["Messages"].AsArray()
            .Where(m => !_deletedMessages.Contains(account["EmailAddress"] + "/" + m["MessageId"]))
            .OrderByDescending(m => (string)m["SendDateTimeType"], StringComparer.Ordinal)
            .Skip(int.Parse((string)request["offset"])).Take(int.Parse((string)request["length"]))
            .Select(m => m.DeepClone()).ToArray();
        return new Dictionary<string, object> { { "MessageListResponseEnum", 1 }, { "MessageListItems", messages } };
    }

    private Dictionary<string, object> DeleteMessage(JsonObject request, JsonNode account)
    {
        var key = account["EmailAddress"] + "/" + request["MessageId"];
        var held = account["Messages"].AsArray().Any(m => (int)m["MessageId"] == (int)request["MessageId"]);
        lock (_deletedMessages)
        {
            return new Dictionary<string, object> { { "DeleteMessageResponseEnum", held && _deletedMessages.Add(key) ? 2 : 4 } };
        }
    }

    /// <summary>
    /// Items are dated relative to this month: Month is an offset in months, Day the day of the month
    /// (0 for today), Days how many days later the item ends.
    /// </summary>
    private Dictionary<string, object> GetCalendarItems(JsonObject request, JsonNode account)
    {
        var from = new DateTime((int)request["FilterFromYear"], (int)request["FilterFromMonth"], (int)request["FilterFromDay"]);
        var until = new DateTime((int)request["FilterUntilYear"], (int)request["FilterUntilMonth"], (int)request["FilterUntilDay"]);
        var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        var items = account["CalendarItems"].AsArray().Select(c =>
        {
            var day = (int)c["Day"] == 0 ? DateTime.Today : month.AddMonths((int)c["Month"]).AddDays((int)c["Day"] - 1);
            var start = day + TimeSpan.Parse((string)c["Start"]);
            var end = day.AddDays((int?)c["Days"] ?? 0) + TimeSpan.Parse((string)c["End"]);
            var item = c.DeepClone().AsObject();
            foreach (var name in new[] { "Month", "Day", "Days", "Start", "End" })
            {
                item.Remove(name);
            }
            item["StartEventDate"] = start.ToString("s");
            item["EndEventDate"] = end.ToString("s");
            return item;
        }).Where(c => DateTime.Parse((string)c["StartEventDate"]) < until && DateTime.Parse((string)c["EndEventDate"]) >= from).ToArray();
        return new Dictionary<string, object> { { "CalendaritemsRespone", 1 }, { "CalendarItems", items } };
    }
}
