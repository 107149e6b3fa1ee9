/*
 * Checks how TeamData assigns roles and groups as players join, how a rejoin by the same license
 * replaces the earlier entry, and what GetPlayers lists. Licensed gives each player a shared steam
 * identifier plus a license named after them. RolesAndGroups prints the team list as role/group
 * pairs in list order.
 */
using System.Linq;
using CitizenFX.Core;
using Xunit;

namespace WarMod_Server.Tests
{
    public class TeamDataTests
    {
        /// <summary>
        /// Every player made here has steam:1, so only the license tells two of them apart.
        /// </summary>
        static Player Licensed(string name)
        {
            return new Player(name, new[] { "steam:1", "license:" + name });
        }

        static string RolesAndGroups(TeamData team)
        {
            return string.Join(" ", team.playerDatas.Select(p => p.role + "/" + p.group));
        }

        [Fact]
        public void RolesFillCommanderThenNineLeadersThenGroupsOfSeven()
        {
            // Traced: C becomes commander as 1/0. L1 asks for role 1, but with the commander taken
            // it becomes leader 2/1. L2 to L9 fill the leaders up to group 9, and S1 to S7 become
            // 3/1. S8 asks for role 1 yet opens group 2 as 3/2, since group 1 already holds seven.
            var team = new TeamData("Blackops");
            team.AddPlayer(Licensed("C"), 1);
            team.AddPlayer(Licensed("L1"), 1);
            for (int i = 2; i <= 9; i++)
            {
                team.AddPlayer(Licensed("L" + i), 2);
            }
            for (int i = 1; i <= 7; i++)
            {
                team.AddPlayer(Licensed("S" + i), 2);
            }
            team.AddPlayer(Licensed("S8"), 1);

            Assert.Equal("1/0 2/1 2/2 2/3 2/4 2/5 2/6 2/7 2/8 2/9 3/1 3/1 3/1 3/1 3/1 3/1 3/1 3/2",
                RolesAndGroups(team));
        }

        [Fact]
        public void RoleThreeOrAnUnknownRoleAddsNobody()
        {
            var team = new TeamData("Marine");
            team.AddPlayer(Licensed("Ann"), 3);
            team.AddPlayer(Licensed("Ben"), 4);

            Assert.Empty(team.playerDatas);
        }

        [Fact]
        public void RejoinReplacesTheSameLicenseOnly()
        {
            var team = new TeamData("Marine");
            team.AddPlayer(Licensed("Ann"), 1);
            team.AddPlayer(Licensed("Ben"), 2);
            // Ann's second join removes her first entry and appends a new one, so Ben moves to the
            // front while Ann stays commander as 1/0.
            team.AddPlayer(Licensed("Ann"), 1);
            // Cid has no license identifier, so neither join counts as a rejoin: both entries
            // stay, as leaders 2/2 and 2/3.
            team.AddPlayer(new Player("Cid", new[] { "steam:2" }), 2);
            team.AddPlayer(new Player("Cid", new string[0]), 2);

            Assert.Equal("Ben:Ann:Cid:Cid", string.Join(":", team.playerDatas.Select(p => p.name)));
            Assert.Equal("2/1 1/0 2/2 2/3", RolesAndGroups(team));

            var leaders = new TeamData("Blackops");
            leaders.AddPlayer(Licensed("Ann"), 2);
            leaders.AddPlayer(Licensed("Ben"), 2);
            leaders.AddPlayer(Licensed("Cid"), 2);
            // Ann's rejoin frees group 1, and her new entry, added at the end of the list, takes
            // it back as 2/1.
            leaders.AddPlayer(Licensed("Ann"), 2);
            Assert.Equal("2/2 2/3 2/1", RolesAndGroups(leaders));
        }

        [Fact]
        public void GetPlayersListsCommandersAndLeadersOnly()
        {
            var team = new TeamData("Marine");
            Assert.Equal("", team.GetPlayers());

            team.AddPlayer(Licensed("Ann"), 2);
            team.AddPlayer(Licensed("Ben"), 2);
            // Dan goes straight into the list, bypassing AddPlayer. As role 3 he is left out of
            // GetPlayers.
            team.playerDatas.Add(new PlayerData("Dan", "Dan", 3, 1));
            team.AddPlayer(Licensed("Cid"), 1);

            // Entries follow list order and are joined by colons, so Cid, the commander added
            // last, comes last.
            Assert.Equal("Group1Leader:Ann:Group2Leader:Ben:commander:Cid", team.GetPlayers());
        }
    }
}
