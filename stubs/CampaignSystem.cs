// A stand-in for the game that loads this mod: only the members that src/ uses, not the game's code.
using System.Collections.Generic;

namespace TaleWorlds.CampaignSystem
{
    /// <summary>
    /// The running campaign. The game sets Current and fills it.
    /// </summary>
    public class Campaign
    {
        public static Campaign Current { get; set; }

        public List<Kingdom> Kingdoms { get; } = new List<Kingdom>();

        public List<Settlement> Settlements { get; } = new List<Settlement>();
    }

    public class Hero
    {
        /// <summary>
        /// The player's hero. The game sets it when the campaign starts.
        /// </summary>
        public static Hero MainHero { get; set; }

        public int Gold { get; set; }

        public Clan Clan { get; set; }
    }

    public class Clan
    {
        public float Renown { get; set; }

        public float Influence { get; set; }

        /// <summary>
        /// The kingdom the clan is a member of, or null.
        /// </summary>
        public Kingdom Kingdom { get; set; }
    }

    public class Kingdom
    {
        public string StringId { get; set; }

        public Clan RulingClan { get; set; }
    }

    public class Settlement
    {
        public string StringId { get; set; }

        public Hero Owner { get; set; }
    }

    public class CultureObject
    {
        public string StringId { get; set; }
    }
}

namespace TaleWorlds.CampaignSystem.Actions
{
    public static class ChangeKingdomAction
    {
        /// <summary>
        /// Makes the clan a member of the kingdom.
        /// </summary>
        public static void ApplyByJoinToKingdom(Clan clan, Kingdom kingdom, bool showNotification)
        {
            clan.Kingdom = kingdom;
        }
    }

    public static class ChangeOwnerOfSettlementAction
    {
        /// <summary>
        /// Gives the settlement to the hero.
        /// </summary>
        public static void ApplyByKingDecision(Hero hero, Settlement settlement)
        {
            settlement.Owner = hero;
        }
    }
}
