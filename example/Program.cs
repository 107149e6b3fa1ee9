// Stands in for FXServer's part, which can't run here: creates the script's BaseScript classes as
// the server does when the resource starts, then reads one client event a line from standard
// input, "EVENT PLAYER IDENTIFIERS [ARGS...]" (IDENTIFIERS comma-separated, or - for none), and
// calls the [EventHandler] methods of that name.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CitizenFX.Core;

var scripts = typeof(WarMod_Server.Main).Assembly.GetTypes()
    .Where(type => type.IsSubclassOf(typeof(BaseScript)) && !type.IsAbstract)
    .Select(Activator.CreateInstance).ToList();

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length < 3)
    {
        Console.WriteLine("expected: EVENT PLAYER IDENTIFIERS [ARGS...]");
        continue;
    }
    var sender = new Player(words[1], words[2] == "-" ? new string[0] : words[2].Split(','));
    var handlers = scripts.SelectMany(script => script.GetType().GetMethods()
            .Where(method => method.GetCustomAttribute<EventHandlerAttribute>()?.Name == words[0])
            .Select(method => (script, method)))
        .ToList();
    if (handlers.Count == 0)
    {
        Console.WriteLine("no handler takes " + words[0]);
    }
    foreach (var (script, method) in handlers)
    {
        var given = words.Skip(3).GetEnumerator();
        object[] values = method.GetParameters().Select(parameter =>
            parameter.GetCustomAttribute<FromSourceAttribute>() != null ? sender
            : given.MoveNext() ? Convert.ChangeType(given.Current, parameter.ParameterType, CultureInfo.InvariantCulture)
            : parameter.DefaultValue).ToArray();
        method.Invoke(script, values);
    }
}
