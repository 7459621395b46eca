// Stand-in for XNA's Xbox LIVE sign-in and marketplace service, which MonoGame does not have.
// The game stays a trial, and sign-in gives player one a local profile that is not on LIVE.

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The system guide: trial check, marketplace and sign-in.
    /// </summary>
    public static class Guide
    {
        /// <summary>
        /// True until a test sets it to false. Nothing in the game changes it.
        /// </summary>
        public static bool SimulateTrialMode { get; set; } = true;

        /// <summary>
        /// Whether the game is a trial that has not been bought.
        /// </summary>
        public static bool IsTrialMode
        {
            get { return SimulateTrialMode; }
        }

        /// <summary>
        /// There is no marketplace, so nothing is bought.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        /// <summary>
        /// Signs in a local profile for player one at once, if nobody is signed in there yet.
        /// </summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            if (Gamer.SignedInGamers[PlayerIndex.One] == null)
                Gamer.SignedInGamers[PlayerIndex.One] = new SignedInGamer();
        }
    }

    /// <summary>
    /// Base of the gamer profiles; holds the signed-in ones.
    /// </summary>
    public abstract class Gamer
    {
        static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        /// <summary>
        /// The profiles signed in on each player index.
        /// </summary>
        public static SignedInGamerCollection SignedInGamers
        {
            get { return signedInGamers; }
        }
    }

    /// <summary>
    /// A local profile: not a guest, not on LIVE, so it may not buy content.
    /// </summary>
    public sealed class SignedInGamer : Gamer
    {
        readonly GamerPrivileges privileges = new GamerPrivileges();

        public bool IsGuest
        {
            get { return false; }
        }

        public bool IsSignedInToLive
        {
            get { return false; }
        }

        public GamerPrivileges Privileges
        {
            get { return privileges; }
        }
    }

    /// <summary>
    /// What a profile is allowed to do.
    /// </summary>
    public sealed class GamerPrivileges
    {
        public bool AllowPurchaseContent
        {
            get { return false; }
        }
    }

    /// <summary>
    /// The signed-in profiles by player index; null where nobody is signed in.
    /// </summary>
    public sealed class SignedInGamerCollection
    {
        readonly SignedInGamer[] gamers = new SignedInGamer[4];

        public SignedInGamer this[PlayerIndex index]
        {
            get { return gamers[(int)index]; }
            internal set { gamers[(int)index] = value; }
        }

        /// <summary>
        /// Signs everybody out.
        /// </summary>
        public void Clear()
        {
            System.Array.Clear(gamers, 0, gamers.Length);
        }
    }

    /// <summary>
    /// The component XNA needed before any GamerServices call; here it does nothing.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }
}
