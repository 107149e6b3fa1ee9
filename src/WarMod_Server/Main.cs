/*
 * Receives role requests and roster queries from clients and keeps one TeamData roster for each of
 * two sides. A role request goes to TeamData.AddPlayer on the chosen side, which picks the real
 * role and group, and then the player's entry is dropped from the other side by license
 * identifier. A roster query builds both sides' strings with TeamData.GetPlayers and sends them
 * back together.
 */
using CitizenFX.Core;
using System;

namespace WarMod_Server
{
    public class Main: BaseScript
    {
        TeamData Blackops = new TeamData("Blackops");
        TeamData Marine = new TeamData("Marine");
        public Main()
        {
        }
        [EventHandler("Server:AddRole")]
        public void AddPlayer([FromSource]Player player, int team, int role)
        {
            // Only 1 selects Blackops; 0, 2 or any other number puts the player on Marine.
            if(team == 1)
            {
                Blackops.AddPlayer(player, role);
            }
            else
            {
                Marine.AddPlayer(player, role);
            }
            // A player with a license who got a role on one team leaves the other one; GetRole gives
            // null for a role that adds nobody.
            string identifier = TeamData.GetPlayerIdentifier(player);
            if (identifier != "" && Blackops.GetRole(role) != null)
            {
                (team == 1 ? Marine : Blackops).RemovePlayer(identifier);
            }
        }
        [EventHandler("Server:GetPlayers")]
        public void GetPlayers([FromSource]Player player, bool forAll = false)
        {
            string BopsPlayers = Blackops.GetPlayers();
            string MarinePlayers = Marine.GetPlayers();
            // With forAll set, both rosters go to every connected client; otherwise they go only
            // to the caller.
            if (forAll)
                TriggerClientEvent("Client:GetPlayers", BopsPlayers, MarinePlayers);
            else
                TriggerClientEvent(player, "Client:GetPlayers", BopsPlayers, MarinePlayers);
        }
        [EventHandler("Server:SetBuilding")]
        public void SetBuilding(int team, float X, float Y, float Z, int type)
        {
            switch(type)
            {
                case 0 :
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
            }
        }
    }
}
