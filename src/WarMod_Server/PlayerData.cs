/*
 * Holds one roster entry: a display name, the license identifier used to find the entry again, and
 * the role and group number.
 */
namespace WarMod_Server
{
    public class PlayerData
    {
        public string name { get; set; }
        public string identifier { get; set; }
        public int role { get; set; }
        public int group { get; set; }
        public PlayerData(string name, string identifier, int role, int group)
        {
            this.name = name;
            this.identifier = identifier;
            this.role = role;
            this.group = group;
        }
    }
}
