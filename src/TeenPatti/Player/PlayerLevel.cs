/*
 * Level information for an experience value, built from the current and next level templates.
 */
using System;
using BranoVex.Player;
using TeenPatti.Network.Packets;

namespace TeenPatti.Player
{
    public class PlayerLevel : IPlayerLevel
    {
        private readonly long experience;
        private readonly LevelTemplatePacketData nextLevel;
        private readonly LevelTemplatePacketData currentLevel;
        
        public PlayerLevel(
            LevelTemplatePacketData currentLevel,
            LevelTemplatePacketData nextLevel,
            long experiecne)
        {
            this.nextLevel = nextLevel;
            this.currentLevel = currentLevel;
            this.experience = experiecne;
        }
        
        public int Level 
        {
            get { return currentLevel.Level; }
        }

        public string Name
        {
            get { return currentLevel.Name; }
        }

        public float Progress
        {
            get { return CalculateProgress(); }
        }

        public int ChipsBonus
        {
            get { return currentLevel.ChipsBonus; }
        }
        
        /// <summary>
        /// Progress is the share of the gap between the two templates' Exp already covered. With
        /// current 100, next 300 and experience 150, that is 50 / 200 = 0.25. Experience above the
        /// next threshold gives more than 1, and equal thresholds give Infinity or NaN instead of
        /// an exception.
        /// </summary>
        private float CalculateProgress()
        {
            float diff = Convert.ToSingle(nextLevel.Exp - currentLevel.Exp);
            float currentExpInLevel = Convert.ToSingle(experience - currentLevel.Exp);

            return  currentExpInLevel / diff;
        }
    }
}
