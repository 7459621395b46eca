/*
 * Lists stages Zero to Five plus Tutorial, which is 6.
 */
namespace NanoSquad.Stages
{
    public enum NanoSquadStages
    {
        Zero,
        One,
        Two,
        Three,
        Four,
        Five,
        Tutorial
    }
}
