using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;


namespace GameStateManagement
{
    /// <summary>
    /// This is a helper class so that you do not need to constantly
    /// check if the player has purchased their game
    /// </summary>
    public static class PlayerIndexExtensions
    {
        /// <summary>
        /// Returns false when no gamer is signed in on that index, or the gamer is not signed in to
        /// Live. Otherwise the Live purchase privilege decides.
        /// </summary>
        public static bool CanBuyGame(this PlayerIndex player)
        {
            SignedInGamer gamer = Gamer.SignedInGamers[player];
            if (gamer == null) return false;
            if (!gamer.IsSignedInToLive) return false;
            // Return true if we're allowed to purchase content
            return gamer.Privileges.AllowPurchaseContent;
        }
    }
}
