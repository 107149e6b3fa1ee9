/*
 * A server script that holds two independent Team objects, created when the script instance is
 * constructed.
 */
using CitizenFX.Core;
using CitizenFX.Core.Native;
using static CitizenFX.Core.Native.API;

namespace warMod_Server
{
    public class Main : BaseScript
    {
        Team team1 = new Team();
        Team team2 = new Team();
    }
}
