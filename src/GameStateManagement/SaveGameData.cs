/*
 * Gathers one savegame's values in a struct of public fields: current stage, level, experience and
 * score for four roles, difficulty, volume, language and six stage-completion flags.
 */
using System.Xml.Serialization;

namespace GameStateManagement
{
    /// <summary>
    /// Custom type holding all the data we want to store for our savegame.
    /// </summary>
    using NanoSquad.Stages;
    public struct SaveGameData
    {
        /// <summary>
        /// A default value starts at stage Zero, every number 0, every flag false and language
        /// null.
        /// </summary>
        public NanoSquadStages currentStage;
        public int AttackerLevel;
        public int AttackerEXP;
        public int AttackerScore;

        public int DefenderLevel;
        public int DefenderEXP;
        public int DefenderScore;

        public int SpeedLevel;
        public int SpeedEXP;
        public int SpeedScore;

        public int HunterLevel;
        public int HunterEXP;
        public int HunterScore;

        public int Difficulity;
        public int Volume;

        public string language;

        public bool stage1Completed;
        public bool stage2Completed;
        public bool stage3Completed;
        public bool stage4Completed;
        public bool stage5Completed;
        public bool stage6Completed;
    }
}
