using System.Linq;
using KingdomStart.Example;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.CharacterCreationContent;
using Xunit;

// Hero.MainHero, Campaign.Current and the patch are static and shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KingdomStart.Tests
{
    public class KingdomStartTests
    {
        static KingdomStartTests()
        {
            // Once per run: each load applies the patch again, which would add the menu twice.
            Program.LoadMod();
        }

        /// <summary>
        /// Starts character creation, then selects the option and applies its final effects.
        /// </summary>
        private static void Choose(string label)
        {
            CharacterCreation characterCreation = Program.StartCharacterCreation();
            // Single fails if the label matches twice, as it would with the menu added twice.
            CharacterCreationOption option = Program.OfferedOptions(characterCreation.Menus.Single())
                .Single(offered => offered.Text.ToString() == label);
            option.OnSelect(characterCreation);
            option.OnApplyFinalEffects(characterCreation);
        }

        private static void AssertHero(int gold, float renown, float influence, string kingdomId, params string[] townIds)
        {
            Clan clan = Hero.MainHero.Clan;
            Assert.Equal(gold, Hero.MainHero.Gold);
            Assert.Equal(renown, clan.Renown);
            Assert.Equal(influence, clan.Influence);
            Assert.Equal(kingdomId, clan.Kingdom?.StringId);
            // The hero's clan must rule exactly the chosen kingdom, and none when kingdomId is
            // null.
            Assert.Equal(kingdomId == null ? new string[0] : new[] { kingdomId },
                Campaign.Current.Kingdoms.Where(kingdom => kingdom.RulingClan == clan).Select(kingdom => kingdom.StringId));
            Assert.Equal(townIds,
                Campaign.Current.Settlements.Where(town => town.Owner == Hero.MainHero).Select(town => town.StringId));
        }

        [Fact]
        public void CreationShowsTheKingdomMenu()
        {
            Program.SetUpCampaign(Program.KingdomIds);
            // Exactly one menu, so loading the mod twice makes this fail.
            CharacterCreationMenu menu = Assert.Single(Program.StartCharacterCreation().Menus);
            var options = menu.Categories.SelectMany(category => category.Options).ToList();

            Assert.Equal("Kingdom", menu.Title.ToString());
            Assert.Equal(new[]
            {
                "Nothing: Default Start",
                "Northern Empire: Start as the ruler of the Northern Empire",
                "Western Empire: Start as the ruler of the Western Empire",
                "Southern Empire: Start as the ruler of the Southern Empire",
                "Khuzait: Start as the ruler of the Khuzait",
                "Vlandia: Start as the ruler of the Vlandia",
                "Aserai: Start as the ruler of the Aserai",
                "Battania: Start as the ruler of the Battania",
                "Sturgia: Start as the ruler of the Northern Sturgia"
            }, options.Select(option => $"{option.Text}: {option.Description}"));
            // Checks every option, not just the offered ones: each condition holds while all
            // kingdoms exist.
            Assert.All(options, option => Assert.True(option.Condition()));
        }

        [Theory]
        [InlineData("Northern Empire", "empire", "town_EN4")]
        [InlineData("Western Empire", "empire_w", "town_EW2")]
        [InlineData("Southern Empire", "empire_s", "town_ES4")]
        [InlineData("Khuzait", "khuzait", "town_K3")]
        [InlineData("Vlandia", "vlandia", "town_V5")]
        [InlineData("Aserai", "aserai", "town_A1")]
        [InlineData("Battania", "battania", "town_B1")]
        [InlineData("Sturgia", "sturgia", "town_S2")]
        public void KingdomOptionMakesTheHeroItsRuler(string label, string kingdomId, string townId)
        {
            // The campaign is set up again in each test, since its statics outlive the previous
            // test.
            Program.SetUpCampaign(Program.KingdomIds);
            Choose(label);
            // Every kingdom start gives the same gold, renown and influence.
            AssertHero(100000, 6150f, 1200f, kingdomId, townId);
        }

        [Fact]
        public void NothingKeepsTheNormalStart()
        {
            Program.SetUpCampaign(Program.KingdomIds);
            Choose("Nothing");
            AssertHero(1000, 50f, 200f, null);
        }

        [Fact]
        public void MissingKingdomStillGrantsGoldRenownAndTown()
        {
            // Without vlandia the town is still added, so gold, renown and the town are still
            // granted, but influence stays at its baseline of 200 and no kingdom is joined.
            Program.SetUpCampaign(Program.KingdomIds.Where(id => id != "vlandia"));
            Choose("Vlandia");
            AssertHero(100000, 6150f, 200f, null, "town_V5");
        }
    }
}
