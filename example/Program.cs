// Does the game's part, which has no game here: sets up a campaign, loads the mod, runs story-mode
// character creation and applies the option named on the command line.
using System;
using System.Collections.Generic;
using System.Linq;
using StoryMode.CharacterCreationContent;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.CharacterCreationContent;
using TaleWorlds.MountAndBlade;

namespace KingdomStart.Example
{
    public static class Program
    {
        public static readonly string[] KingdomIds =
            { "empire", "empire_w", "empire_s", "khuzait", "vlandia", "aserai", "battania", "sturgia" };

        public static readonly string[] TownIds =
            { "town_EN4", "town_EW2", "town_ES4", "town_K3", "town_V5", "town_A1", "town_B1", "town_S2" };

        /// <summary>
        /// Sets Hero.MainHero and Campaign.Current as the game does when a campaign starts.
        /// </summary>
        public static void SetUpCampaign(IEnumerable<string> kingdomIds)
        {
            Hero.MainHero = new Hero { Gold = 1000, Clan = new Clan { Renown = 50f, Influence = 200f } };
            Campaign.Current = new Campaign();
            Campaign.Current.Kingdoms.AddRange(kingdomIds.Select(id => new Kingdom { StringId = id }));
            Campaign.Current.Settlements.AddRange(TownIds.Select(id => new Settlement { StringId = id }));
        }

        /// <summary>
        /// Loads the mod as the game does. Call it once: each call applies the patch again.
        /// </summary>
        public static void LoadMod()
        {
            MBSubModuleBase subModule = new SubModule();
            subModule.OnSubModuleLoad();
        }

        public static CharacterCreation StartCharacterCreation()
        {
            var characterCreation = new CharacterCreation();
            new StoryModeCharacterCreationContent().OnInitialized(characterCreation);
            return characterCreation;
        }

        /// <summary>
        /// The options that the game offers in the menu: those whose category's and own conditions hold.
        /// </summary>
        public static IEnumerable<CharacterCreationOption> OfferedOptions(CharacterCreationMenu menu)
        {
            return menu.Categories
                .Where(category => category.Condition == null || category.Condition())
                .SelectMany(category => category.Options)
                .Where(option => option.Condition());
        }

        public static int Main(string[] args)
        {
            SetUpCampaign(KingdomIds);
            LoadMod();
            CharacterCreation characterCreation = StartCharacterCreation();
            var offered = new List<CharacterCreationOption>();
            foreach (CharacterCreationMenu menu in characterCreation.Menus)
            {
                menu.OnInit(characterCreation);
                Console.WriteLine($"{menu.Title}: {menu.Text}");
                foreach (CharacterCreationOption option in OfferedOptions(menu))
                {
                    Console.WriteLine($"  {option.Text}: {option.Description}");
                    offered.Add(option);
                }
            }

            string label = args.Length > 0 ? args[0] : null;
            CharacterCreationOption chosen = offered.FirstOrDefault(option => option.Text.ToString() == label);
            if (chosen == null)
            {
                Console.Error.WriteLine((label == null ? "No option given." : $"No option is named \"{label}\".")
                    + " Choose one of: "
                    + string.Join(", ", offered.Select(option => $"\"{option.Text}\"")));
                return 1;
            }
            chosen.OnSelect(characterCreation);
            chosen.OnApplyFinalEffects(characterCreation);

            Clan clan = Hero.MainHero.Clan;
            Console.WriteLine($"Chose {label}: gold {Hero.MainHero.Gold}, renown {clan.Renown}, influence {clan.Influence}");
            Console.WriteLine(clan.Kingdom == null
                ? "Kingdom: none"
                : $"Kingdom: {clan.Kingdom.StringId}, ruled by the hero's clan: {clan.Kingdom.RulingClan == clan}");
            var towns = Campaign.Current.Settlements.Where(settlement => settlement.Owner == Hero.MainHero);
            Console.WriteLine("Towns: " + string.Join(", ", towns.Select(settlement => settlement.StringId)));
            return 0;
        }
    }
}
