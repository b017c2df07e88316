// The host's entry point: the device speaks Dutch, as the app's users do. It prints the screen after the
// launch and after each command read from standard input, until quit.
using System;
using System.Globalization;

CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("nl-NL");
var host = new AndroidHost.Host();
Console.Write(host.Start());
string command;
while ((command = Console.ReadLine()) != null && command.Trim() != "quit")
{
    if (command.Trim().Length > 0)
    {
        Console.WriteLine("> " + command);
        Console.Write(host.Run(command));
    }
}
