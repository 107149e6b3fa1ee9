using System;
using System.IO;
using CitizenFX.Core;
using Xunit;

namespace WarMod_Server.Tests
{
    /// <summary>
    /// The events as the server hands them to a new Main; what it sends is read from the stand-in's
    /// output, which is process-wide, so these tests stay in this one class.
    /// </summary>
    public class MainTests
    {
        static readonly Player Ann = new Player("Ann", new[] { "license:a" });
        static readonly Player Ben = new Player("Ben", new[] { "license:b" });
        static readonly Player Cid = new Player("Cid", new[] { "license:c" });

        /// <summary>
        /// The finally restores the real writer even when an event throws, so later output isn't
        /// lost into this one. Empty entries are dropped so the trailing newline adds no line.
        /// </summary>
        static string[] Sent(Action<Main> events)
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                events(new Main());
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void AddRolePutsTeam1InBlackopsAndTeam2InMarineAndLeavesTheOther()
        {
            // AddPlayer takes the team number, then the role. In the expected lines, the first
            // GetPlayers argument lists team 1 and the second lists team 2, and role 1 shows as
            // commander. Role 3 for Ben changes nothing. Role 2 on team 2 takes Ben out of team 1,
            // which leaves an empty first string, and makes him leader of group 1.
            string[] sent = Sent(main =>
            {
                main.AddPlayer(Ann, 2, 1);
                main.AddPlayer(Ben, 1, 1);
                main.GetPlayers(Cid);
                main.AddPlayer(Ben, 2, 3);
                main.GetPlayers(Cid);
                main.AddPlayer(Ben, 2, 2);
                main.GetPlayers(Cid);
            });
            Assert.Equal(new[]
            {
                "[to Cid] Client:GetPlayers \"commander:Ben\" \"commander:Ann\"",
                "[to Cid] Client:GetPlayers \"commander:Ben\" \"commander:Ann\"",
                "[to Cid] Client:GetPlayers \"\" \"commander:Ann:Group1Leader:Ben\"",
            }, sent);
        }

        [Fact]
        public void GetPlayersGoesToTheSenderOrToAll()
        {
            string[] sent = Sent(main =>
            {
                main.AddPlayer(Ann, 1, 1);
                main.AddPlayer(Ben, 2, 1);
                main.GetPlayers(Cid);
                // The extra true switches the target from the sender to every client, while the
                // lists stay the same.
                main.GetPlayers(Cid, true);
            });
            Assert.Equal(new[]
            {
                "[to Cid] Client:GetPlayers \"commander:Ann\" \"commander:Ben\"",
                "[to all clients] Client:GetPlayers \"commander:Ann\" \"commander:Ben\"",
            }, sent);
        }
    }
}
