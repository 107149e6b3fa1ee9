/*
 * Keeps one team's roster as a list of PlayerData and decides the role and group each joining
 * player gets. AddPlayer reads the player's license identifier, asks GetRole for a role and group
 * from the current counts, replaces any entry with the same identifier, and appends the new entry.
 * GetRole grants only requests for role 1 or 2, and falls back to role 2 or role 3 when the asked
 * role is taken or full. GetPlayers turns the role 1 and role 2 entries into one colon-separated
 * string.
 */
using CitizenFX.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WarMod_Server
{
    public class TeamData
    {
        public string teamName { get; set; }
        public List<PlayerData> playerDatas { get; set; }

        public TeamData(string name)
        {
            this.teamName = name;
            this.playerDatas = new List<PlayerData>();
        }

        /// <summary>
        /// Returns without adding anything when GetRole gives null, which happens for any requested
        /// role other than 1 or 2.
        /// </summary>
        public void AddPlayer(Player player, int role)
        {
            string name = player.Name;
            string identifier = GetPlayerIdentifier(player);
            int[] roleandGroup = GetRole(role);
            if (roleandGroup == null)
            {
                return;
            }
            // A player already listed under the same license is removed first, and the role is
            // asked for again so their own old entry is not counted. For example, the role 1
            // holder asking for role 1 again would otherwise get role 2, but after removal gets
            // role 1 back. Players without a license identifier skip this check.
            if (identifier != "" && playerDatas.Any(p => p.identifier == identifier))
            {
                RemovePlayer(identifier);
                roleandGroup = GetRole(role);
            }
            int roleNum = roleandGroup[0];
            int groupNum = roleandGroup[1];
            PlayerData playerData = new PlayerData(name, identifier, roleNum, groupNum);
            playerDatas.Add(playerData);
        }

        /// <summary>
        /// Loops over a copy made by ToList so entries can be removed from playerDatas during the
        /// loop; every entry with the id is removed, not just the first.
        /// </summary>
        public void RemovePlayer(string id)
        {
            foreach(PlayerData player in playerDatas.ToList())
            {
                if(player.identifier == id)
                {
                    try
                    {
                        playerDatas.Remove(player);
                    }
                    catch
                    {
                        Debug.WriteLine("Can't remove player " + player.name + " from " + teamName);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the text after the first colon, up to any second one, of the last identifier
        /// containing "license:", e.g. "abc" for "license:abc". When the player has no such
        /// identifier it returns an empty string.
        /// </summary>
        public static string GetPlayerIdentifier(Player player)
        {
            string identifier = "";
            player.Identifiers.ToList().ForEach(i => 
            {
                if (i.Contains("license:"))
                {
                    identifier = i.Split(':')[1];
                }
            });
            return identifier;
        }

        /// <summary>
        /// Works out the {role, group} a request would get from the current roster without changing
        /// it. Role 1 is given when no role 1 entry exists yet, role 2 while fewer than 9 role 2
        /// entries exist, and role 3 after that.
        /// </summary>
        public int[] GetRole(int role)
        {
            bool hasCommander = false;
            int nCpt = 0;
            int nSGt = 0;
            // Counts the role 1, 2 and 3 entries; entries with any other role are ignored.
            foreach (PlayerData player in playerDatas)
            {
                switch (player.role)
                {
                    case 1:
                        hasCommander = true;
                        break;
                    case 2:
                        nCpt++;
                        break;
                    case 3:
                        nSGt++;
                        break;
                }
            }
            // A new leader takes the lowest group number that no leader holds, so the group of a
            // leader who left is given again rather than one that is still held.
            int freeGroup = 1;
            while (playerDatas.Any(p => p.role == 2 && p.group == freeGroup))
            {
                freeGroup++;
            }

            switch (role)
            {
                case 1:
                    if (hasCommander)
                    {
                        // At most 9 role 2 leaders, numbered 1 to 9; with groups 1 to 4 held, the
                        // next one gets group 5.
                        if (nCpt < 9)
                        {
                            return new int[]{2, freeGroup};
                        }
                        else
                        {
                            // Role 3 players fill groups of seven, so with nSGt role 3 entries
                            // already present the group is nSGt / 7 + 1. For example, 15 gives
                            // group 3, and from 63 on every new one goes to group 10.
                            int nGroup = 0;
                            if (nSGt < 7)
                            {
                                nGroup = 1;
                            }
                            else if (nSGt < 14)
                            {
                                nGroup = 2;
                            }
                            else if (nSGt < 21)
                            {
                                nGroup = 3;
                            }
                            else if (nSGt < 28)
                            {
                                nGroup = 4;
                            }
                            else if (nSGt < 35)
                            {
                                nGroup = 5;
                            }
                            else if (nSGt < 42)
                            {
                                nGroup = 6;
                            }
                            else if (nSGt < 49)
                            {
                                nGroup = 7;
                            }
                            else if (nSGt < 56)
                            {
                                nGroup = 8;
                            }
                            else if (nSGt < 63)
                            {
                                nGroup = 9;
                            }
                            else
                            {
                                nGroup = 10;
                            }

                            return new int[] { 3, nGroup };
                        }
                    }
                    else
                    {
                        return new int[] { 1, 0 };
                    }
                // A role 2 request never becomes role 1; it is granted as role 2 or falls to role
                // 3 with the same groups of seven.
                case 2:
                    if (nCpt < 9)
                    {
                        return new int[] { 2, freeGroup };
                    }
                    else
                    {
                        int nGroup = 0;
                        if (nSGt < 7)
                        {
                            nGroup = 1;
                        }
                        else if (nSGt < 14)
                        {
                            nGroup = 2;
                        }
                        else if (nSGt < 21)
                        {
                            nGroup = 3;
                        }
                        else if (nSGt < 28)
                        {
                            nGroup = 4;
                        }
                        else if (nSGt < 35)
                        {
                            nGroup = 5;
                        }
                        else if (nSGt < 42)
                        {
                            nGroup = 6;
                        }
                        else if (nSGt < 49)
                        {
                            nGroup = 7;
                        }
                        else if (nSGt < 56)
                        {
                            nGroup = 8;
                        }
                        else if (nSGt < 63)
                        {
                            nGroup = 9;
                        }
                        else
                        {
                            nGroup = 10;
                        }

                        return new int[] { 3, nGroup };
                    }
            }
            return null;
        }

        /// <summary>
        /// Builds alternating labels and names joined by colons in list order, e.g.
        /// "commander:Ann:Group1Leader:Bob". Role 3 entries are left out, and a team with no role 1
        /// or 2 entries gives an empty string.
        /// </summary>
        public string GetPlayers()
        {
            string players = "";

            foreach (PlayerData player in playerDatas)
            {
                switch (player.role)
                {
                    case 1:
                        if(players == "")
                        {
                            players = "commander:" + player.name;
                        }
                        else
                        {
                            players += ":commander:" + player.name;
                        }
                        
                        break;
                    case 2:
                        // A leader is written with its group number, e.g. "Group3Leader:name", with
                        // a leading colon unless it is the first entry.
                        if (players == "")
                        {
                            players = "Group" + player.group + "Leader:" + player.name;
                        }
                        else
                        {
                            players += ":Group" + player.group + "Leader:" + player.name;
                        }
                        break;
                }
            }
            return players;
        }

    }
}
