// Stand-in for the CitizenFX server API (CitizenFX.Core) that FXServer, the CitizenFX game server,
// hands to the C# scripts it loads. FXServer can't run here, so this holds only the members the
// script calls. There are no clients: what the script sends them is written to standard output.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CitizenFX.Core
{
    public abstract class BaseScript
    {
        /// <summary>Sends an event to every connected client.</summary>
        public static void TriggerClientEvent(string eventName, params object[] args)
        {
            Send("all clients", eventName, args);
        }

        /// <summary>Sends an event to one client.</summary>
        public static void TriggerClientEvent(Player player, string eventName, params object[] args)
        {
            Send(player.Name, eventName, args);
        }

        private static void Send(string target, string eventName, object[] args)
        {
            Console.WriteLine("[to " + target + "] " + eventName + string.Concat(args.Select(a => " \"" + a + "\"")));
        }
    }

    /// <summary>Marks a method that the server calls when a client sends the named event.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class EventHandlerAttribute : Attribute
    {
        public string Name { get; }

        public EventHandlerAttribute(string name)
        {
            Name = name;
        }
    }

    /// <summary>Marks the parameter that receives the player who sent the event.</summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class FromSourceAttribute : Attribute
    {
    }

    /// <summary>A connected player: a name and identifiers such as "license:abc123".</summary>
    public class Player
    {
        public string Name { get; }
        public IEnumerable<string> Identifiers { get; }

        public Player(string name, IEnumerable<string> identifiers)
        {
            Name = name;
            Identifiers = identifiers;
        }
    }

    public static class Debug
    {
        public static void WriteLine(string message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace CitizenFX.Core.Native
{
    /// <summary>The server's native functions; the script calls none of them.</summary>
    public static class API
    {
    }
}
