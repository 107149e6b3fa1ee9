/*
 * Holds integer slots for one commander and ten numbered leaders, each starting at zero.
 */
namespace warMod_Server
{
    public class Team
    {
        /// <summary>
        /// With no access modifier these properties are private, so only code inside Team can read
        /// or set them.
        /// </summary>
        int Commander { get; set; }
        int Team1Leader { get; set; }
        int Team2Leader { get; set; }
        int Team3Leader { get; set; }
        int Team4Leader { get; set; }
        int Team5Leader { get; set; }
        int Team6Leader { get; set; }
        int Team7Leader { get; set; }
        int Team8Leader { get; set; }
        int Team9Leader { get; set; }
        int Team10Leader { get; set; }

    }
}
