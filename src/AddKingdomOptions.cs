/*
 * Adds a multiple-choice "Kingdom" step to story-mode character creation, whose options can make
 * the main hero's clan rule a chosen kingdom once the creation's final effects are applied.
 * AddKingdomMenu is the entry point: it stores the content object in a static field, builds one
 * category of nine options and registers the menu. Eight options each point at an effect method.
 * That method adds gold, sets clan renown, joins the clan to the kingdom found by string id, makes
 * it the ruling clan with extra influence, and gives the hero one town found by string id. The
 * default option points at a no-op. The culture-test methods read the stored content object, so
 * AddKingdomMenu must have set it first.
 */
using HarmonyLib;
using StoryMode.CharacterCreationContent;
using System.Collections.Generic;
using TaleWorlds.Core;
using TaleWorlds.Localization;

namespace KingdomStart
{
    class AddKingdomOptions
    {
        /// <summary>
        /// Called from the OnInitialized prefix with the creation being built and the story-mode
        /// content that owns it. It builds the menu, adds one category, adds each option in the
        /// order it should be listed, and only then registers the finished menu with
        /// characterCreation. Each call builds a fresh menu and overwrites the static content
        /// field.
        /// </summary>
        public static void AddKingdomMenu(TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreation characterCreation, StoryMode.CharacterCreationContent.StoryModeCharacterCreationContent storyModeCharacterCreationContent)
        {
            // Keeps the content object so the culture-test methods below, which take no
            // parameters, can ask it for the selected culture later. Before the first call the
            // field is null, and any of those methods would throw a NullReferenceException.
            cc = storyModeCharacterCreationContent;
            // Title "Kingdom" and the shared description text. OnInit does nothing. MultipleChoice
            // lets the player pick among the options added below.
            TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationMenu characterCreationMenu
               = new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationMenu(
                   new TaleWorlds.Localization.TextObject("Kingdom"),
                   new TaleWorlds.Localization.TextObject("Start as the ruler of "),
                   new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnInit(OnInit),
                   TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationMenu.MenuTypes.MultipleChoice);
            // A single category holds all nine options; it is created with a null argument.
            TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationCategory category = characterCreationMenu.AddMenuCategory(null);
            // One list instance, holding only Roguery, is passed to every option below. A change
            // to this list therefore affects all nine options, not just one.
            List<TaleWorlds.Core.SkillObject> skillObjectList = new List<TaleWorlds.Core.SkillObject>();
            skillObjectList.Add(DefaultSkills.Roguery);
            // Default choice. Its final-effects delegate is NoEffect, so picking it leaves gold,
            // renown, kingdom and settlements untouched. Like every option here, it passes zero
            // for each numeric amount. Its condition, AllOnCondition, always returns true, so the
            // option is always offered.
            category.AddCategoryOption(
                new TaleWorlds.Localization.TextObject("Nothing"),
                skillObjectList,
                CharacterAttributesEnum.Cunning,
                0,
                0,
                0,
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnCondition(AllOnCondition),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnSelect(NoConsequence),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationApplyFinalEffects(NoEffect),
                new TaleWorlds.Localization.TextObject("Default Start"),
                null,
                0,
                0,
                0);
            // Northern Empire option. Its effect looks up the kingdom with string id "empire", not
            // a suffixed id like the western and southern ones, and the town "town_EN4".
            category.AddCategoryOption(
                new TaleWorlds.Localization.TextObject("Northern Empire"),
                skillObjectList,
                CharacterAttributesEnum.Cunning,
                0,
                0,
                0,
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnCondition(AllOnCondition),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnSelect(NoConsequence),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationApplyFinalEffects(NorthernEmpireEffect),
                new TaleWorlds.Localization.TextObject("Start as the ruler of the Northern Empire"),
                null,
                0,
                0,
                0);
            // Western Empire option; its effect targets kingdom "empire_w" and town "town_EW2".
            category.AddCategoryOption(
                new TaleWorlds.Localization.TextObject("Western Empire"),
                skillObjectList,
                CharacterAttributesEnum.Cunning,
                0,
                0,
                0,
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnCondition(AllOnCondition),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnSelect(NoConsequence),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationApplyFinalEffects(WesternEmpireEffect),
                new TaleWorlds.Localization.TextObject("Start as the ruler of the Western Empire"),
                null,
                0,
                0,
                0);
            // Southern Empire option; its effect targets kingdom "empire_s" and town "town_ES4".
            category.AddCategoryOption(
                new TaleWorlds.Localization.TextObject("Southern Empire"),
                skillObjectList,
                CharacterAttributesEnum.Cunning,
                0,
                0,
                0,
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnCondition(AllOnCondition),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnSelect(NoConsequence),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationApplyFinalEffects(SouthernEmpireEffect),
                new TaleWorlds.Localization.TextObject("Start as the ruler of the Southern Empire"),
                null,
                0,
                0,
                0);
            // Khuzait option; its effect targets kingdom "khuzait" and town "town_K3".
            category.AddCategoryOption(
                new TaleWorlds.Localization.TextObject("Khuzait"),
                skillObjectList,
                CharacterAttributesEnum.Cunning,
                0,
                0,
                0,
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnCondition(AllOnCondition),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnSelect(NoConsequence),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationApplyFinalEffects(KhuzaitEffect),
                new TaleWorlds.Localization.TextObject("Start as the ruler of the Khuzait"),
                null,
                0,
                0,
                0);
            // Vlandia option; its effect targets kingdom "vlandia" and town "town_V5".
            category.AddCategoryOption(
                new TaleWorlds.Localization.TextObject("Vlandia"),
                skillObjectList,
                CharacterAttributesEnum.Cunning,
                0,
                0,
                0,
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnCondition(AllOnCondition),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnSelect(NoConsequence),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationApplyFinalEffects(VlandiaEffect),
                new TaleWorlds.Localization.TextObject("Start as the ruler of the Vlandia"),
                null,
                0,
                0,
                0);
            // Aserai option; its effect targets kingdom "aserai" and town "town_A1".
            category.AddCategoryOption(
                new TaleWorlds.Localization.TextObject("Aserai"),
                skillObjectList,
                CharacterAttributesEnum.Cunning,
                0,
                0,
                0,
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnCondition(AllOnCondition),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnSelect(NoConsequence),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationApplyFinalEffects(AseraiEffect),
                new TaleWorlds.Localization.TextObject("Start as the ruler of the Aserai"),
                null,
                0,
                0,
                0);
            // Battania option; its effect targets kingdom "battania" and town "town_B1".
            category.AddCategoryOption(
                new TaleWorlds.Localization.TextObject("Battania"),
                skillObjectList,
                CharacterAttributesEnum.Cunning,
                0,
                0,
                0,
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnCondition(AllOnCondition),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnSelect(NoConsequence),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationApplyFinalEffects(BattaniaEffect),
                new TaleWorlds.Localization.TextObject("Start as the ruler of the Battania"),
                null,
                0,
                0,
                0);
            // Sturgia option; its effect targets kingdom "sturgia" and town "town_S2".
            category.AddCategoryOption(
                new TaleWorlds.Localization.TextObject("Sturgia"),
                skillObjectList,
                CharacterAttributesEnum.Cunning,
                0,
                0,
                0,
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnCondition(AllOnCondition),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationOnSelect(NoConsequence),
                new TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreationApplyFinalEffects(SturgiaEffect),
                new TaleWorlds.Localization.TextObject("Start as the ruler of the Northern Sturgia"),
                null,
                0,
                0,
                0);
            // Nothing built above appears in character creation until the menu is handed over
            // here, so every option must be added before this call.
            characterCreation.AddNewMenu(characterCreationMenu);
        }

        /// <summary>
        /// Sturgia start. The other seven effect methods repeat this exact sequence and differ only
        /// in the kingdom and town string ids. The characterCreation argument is not read; the
        /// method works on the global Hero.MainHero and Campaign.Current, so a campaign and main
        /// hero must already exist when final effects run.
        /// </summary>
        private static void SturgiaEffect(TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreation characterCreation)
        {
            // Adds to existing gold rather than replacing it. For example, a hero holding 1000
            // gold ends with 100000.
            TaleWorlds.CampaignSystem.Hero.MainHero.Gold += 99000;
            // Assigns rather than adds, so any renown gained earlier in creation is replaced by
            // exactly 6150.
            TaleWorlds.CampaignSystem.Hero.MainHero.Clan.Renown = 6150f;
            // Scans every kingdom and compares string ids exactly. If none matches, the clan joins
            // nothing and gets no influence, but the gold and renown above are already applied.
            foreach (var item in TaleWorlds.CampaignSystem.Campaign.Current.Kingdoms)
            {
                if (item.StringId == "sturgia")
                {
                    // The clan first joins the kingdom through the game's action, and is then
                    // named its ruling clan on the next line. Both changes happen for each kingdom
                    // whose id matches.
                    TaleWorlds.CampaignSystem.Actions.ChangeKingdomAction.ApplyByJoinToKingdom(TaleWorlds.CampaignSystem.Hero.MainHero.Clan, item, true);
                    item.RulingClan = TaleWorlds.CampaignSystem.Hero.MainHero.Clan;
                    // Added once per matching kingdom: with one match, influence rises by exactly
                    // 1000; with two matches, by 2000.
                    TaleWorlds.CampaignSystem.Hero.MainHero.Clan.Influence += 1000f;
                }
            }
            // A second pass, run after the kingdom loop, hands every settlement whose id matches
            // to the main hero through the king-decision action. If no id matches, the hero
            // receives no town.
            foreach (var item in TaleWorlds.CampaignSystem.Campaign.Current.Settlements)
            {
                if (item.StringId == "town_S2")
                {
                    TaleWorlds.CampaignSystem.Actions.ChangeOwnerOfSettlementAction.ApplyByKingDecision(TaleWorlds.CampaignSystem.Hero.MainHero, item);
                }
            }
        }

        /// <summary>
        /// Battania start, the same sequence as SturgiaEffect with kingdom "battania" and town
        /// "town_B1".
        /// </summary>
        private static void BattaniaEffect(TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreation characterCreation)
        {
            TaleWorlds.CampaignSystem.Hero.MainHero.Gold += 99000;
            TaleWorlds.CampaignSystem.Hero.MainHero.Clan.Renown = 6150f;
            foreach (var item in TaleWorlds.CampaignSystem.Campaign.Current.Kingdoms)
            {
                if (item.StringId == "battania")
                {
                    TaleWorlds.CampaignSystem.Actions.ChangeKingdomAction.ApplyByJoinToKingdom(TaleWorlds.CampaignSystem.Hero.MainHero.Clan, item, true);
                    item.RulingClan = TaleWorlds.CampaignSystem.Hero.MainHero.Clan;
                    TaleWorlds.CampaignSystem.Hero.MainHero.Clan.Influence += 1000f;
                }
            }
            foreach (var item in TaleWorlds.CampaignSystem.Campaign.Current.Settlements)
            {
                if (item.StringId == "town_B1")
                {
                    TaleWorlds.CampaignSystem.Actions.ChangeOwnerOfSettlementAction.ApplyByKingDecision(TaleWorlds.CampaignSystem.Hero.MainHero, item);
                }
            }
        }

        /// <summary>
        /// Aserai start, the same sequence with kingdom "aserai" and town "town_A1".
        /// </summary>
        private static void AseraiEffect(TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreation characterCreation)
        {
            TaleWorlds.CampaignSystem.Hero.MainHero.Gold += 99000;
            TaleWorlds.CampaignSystem.Hero.MainHero.Clan.Renown = 6150f;
            foreach (var item in TaleWorlds.CampaignSystem.Campaign.Current.Kingdoms)
            {
                if (item.StringId == "aserai")
                {
                    TaleWorlds.CampaignSystem.Actions.ChangeKingdomAction.ApplyByJoinToKingdom(TaleWorlds.CampaignSystem.Hero.MainHero.Clan, item, true);
                    item.RulingClan = TaleWorlds.CampaignSystem.Hero.MainHero.Clan;
                    TaleWorlds.CampaignSystem.Hero.MainHero.Clan.Influence += 1000f;
                }
            }
            foreach (var item in TaleWorlds.CampaignSystem.Campaign.Current.Settlements)
            {
                if (item.StringId == "town_A1")
                {
                    TaleWorlds.CampaignSystem.Actions.ChangeOwnerOfSettlementAction.ApplyByKingDecision(TaleWorlds.CampaignSystem.Hero.MainHero, item);
                }
            }
        }

        /// <summary>
        /// Vlandia start, the same sequence with kingdom "vlandia" and town "town_V5".
        /// </summary>
        private static void VlandiaEffect(TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreation characterCreation)
        {
            TaleWorlds.CampaignSystem.Hero.MainHero.Gold += 99000;
            TaleWorlds.CampaignSystem.Hero.MainHero.Clan.Renown = 6150f;
            foreach (var item in TaleWorlds.CampaignSystem.Campaign.Current.Kingdoms)
            {
                if (item.StringId == "vlandia")
                {
                    TaleWorlds.CampaignSystem.Actions.ChangeKingdomAction.ApplyByJoinToKingdom(TaleWorlds.CampaignSystem.Hero.MainHero.Clan, item, true);
                    item.RulingClan = TaleWorlds.CampaignSystem.Hero.MainHero.Clan;
                    TaleWorlds.CampaignSystem.Hero.MainHero.Clan.Influence += 1000f;
                }
            }
            foreach (var item in TaleWorlds.CampaignSystem.Campaign.Current.Settlements)
            {
                if (item.StringId == "town_V5")
                {
                    TaleWorlds.CampaignSystem.Actions.ChangeOwnerOfSettlementAction.ApplyByKingDecision(TaleWorlds.CampaignSystem.Hero.MainHero, item);
                }
            }
        }

        /// <summary>
        /// Khuzait start, the same sequence with kingdom "khuzait" and town "town_K3".
        /// </summary>
        private static void KhuzaitEffect(TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreation characterCreation)
        {
            TaleWorlds.CampaignSystem.Hero.MainHero.Gold += 99000;
            TaleWorlds.CampaignSystem.Hero.MainHero.Clan.Renown = 6150f;
            foreach (var item in TaleWorlds.CampaignSystem.Campaign.Current.Kingdoms)
            {
                if (item.StringId == "khuzait")
                {
                    TaleWorlds.CampaignSystem.Actions.ChangeKingdomAction.ApplyByJoinToKingdom(TaleWorlds.CampaignSystem.Hero.MainHero.Clan, item, true);
                    item.RulingClan = TaleWorlds.CampaignSystem.Hero.MainHero.Clan;
                    TaleWorlds.CampaignSystem.Hero.MainHero.Clan.Influence += 1000f;
                }
            }
            foreach (var item in TaleWorlds.CampaignSystem.Campaign.Current.Settlements)
            {
                if (item.StringId == "town_K3")
                {
                    TaleWorlds.CampaignSystem.Actions.ChangeOwnerOfSettlementAction.ApplyByKingDecision(TaleWorlds.CampaignSystem.Hero.MainHero, item);
                }
            }
        }
        
        /// <summary>
        /// Southern Empire start, the same sequence with kingdom "empire_s" and town "town_ES4".
        /// </summary>
        private static void SouthernEmpireEffect(TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreation characterCreation)
        {
            TaleWorlds.CampaignSystem.Hero.MainHero.Gold += 99000;
            TaleWorlds.CampaignSystem.Hero.MainHero.Clan.Renown = 6150f;
            foreach (var item in TaleWorlds.CampaignSystem.Campaign.Current.Kingdoms)
            {
                if (item.StringId == "empire_s")
                {
                    TaleWorlds.CampaignSystem.Actions.ChangeKingdomAction.ApplyByJoinToKingdom(TaleWorlds.CampaignSystem.Hero.MainHero.Clan, item, true);
                    item.RulingClan = TaleWorlds.CampaignSystem.Hero.MainHero.Clan;
                    TaleWorlds.CampaignSystem.Hero.MainHero.Clan.Influence += 1000f;
                }
            }
            foreach (var item in TaleWorlds.CampaignSystem.Campaign.Current.Settlements)
            {
                if (item.StringId == "town_ES4")
                {
                    TaleWorlds.CampaignSystem.Actions.ChangeOwnerOfSettlementAction.ApplyByKingDecision(TaleWorlds.CampaignSystem.Hero.MainHero, item);
                }
            }
        }

        /// <summary>
        /// Western Empire start, the same sequence with kingdom "empire_w" and town "town_EW2".
        /// </summary>
        private static void WesternEmpireEffect(TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreation characterCreation)
        {
            TaleWorlds.CampaignSystem.Hero.MainHero.Gold += 99000;
            TaleWorlds.CampaignSystem.Hero.MainHero.Clan.Renown = 6150f;
            foreach (var item in TaleWorlds.CampaignSystem.Campaign.Current.Kingdoms)
            {
                if (item.StringId == "empire_w")
                {
                    TaleWorlds.CampaignSystem.Actions.ChangeKingdomAction.ApplyByJoinToKingdom(TaleWorlds.CampaignSystem.Hero.MainHero.Clan, item, true);
                    item.RulingClan = TaleWorlds.CampaignSystem.Hero.MainHero.Clan;
                    TaleWorlds.CampaignSystem.Hero.MainHero.Clan.Influence += 1000f;
                }
            }
            foreach (var item in TaleWorlds.CampaignSystem.Campaign.Current.Settlements)
            {
                if (item.StringId == "town_EW2")
                {
                    TaleWorlds.CampaignSystem.Actions.ChangeOwnerOfSettlementAction.ApplyByKingDecision(TaleWorlds.CampaignSystem.Hero.MainHero, item);
                }
            }
        }
        /// <summary>
        /// Northern Empire start, the same sequence with kingdom "empire" and town "town_EN4".
        /// </summary>
        private static void NorthernEmpireEffect(TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreation characterCreation)
        {
            TaleWorlds.CampaignSystem.Hero.MainHero.Gold += 99000;
            TaleWorlds.CampaignSystem.Hero.MainHero.Clan.Renown = 6150f;
            foreach (var item in TaleWorlds.CampaignSystem.Campaign.Current.Kingdoms)
            {
                if (item.StringId == "empire")
                {
                    TaleWorlds.CampaignSystem.Actions.ChangeKingdomAction.ApplyByJoinToKingdom(TaleWorlds.CampaignSystem.Hero.MainHero.Clan, item, true);
                    item.RulingClan = TaleWorlds.CampaignSystem.Hero.MainHero.Clan;
                    TaleWorlds.CampaignSystem.Hero.MainHero.Clan.Influence += 1000f;
                }
            }
            foreach (var item in TaleWorlds.CampaignSystem.Campaign.Current.Settlements)
            {
                if (item.StringId == "town_EN4")
                {
                    TaleWorlds.CampaignSystem.Actions.ChangeOwnerOfSettlementAction.ApplyByKingDecision(TaleWorlds.CampaignSystem.Hero.MainHero, item);
                }
            }
        }

        /// <summary>
        /// Select handler shared by every option. Choosing an option changes nothing immediately;
        /// all changes wait for the final-effects delegate.
        /// </summary>
        private static void NoConsequence(TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreation characterCreation) { }

        /// <summary>
        /// Final effect of the default option; leaving it empty is what makes "Nothing" a plain
        /// start.
        /// </summary>
        private static void NoEffect(TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreation characterCreation) { }

        /// <summary>
        /// Condition shared by every option, so all nine are always available whatever culture was
        /// chosen.
        /// </summary>
        private static bool AllOnCondition()
        {
            return true;
        }

        /// <summary>
        /// Set on each AddKingdomMenu call and read by the culture-test methods below; it is null
        /// until the first call.
        /// </summary>
        public static StoryMode.CharacterCreationContent.StoryModeCharacterCreationContent cc;

        /// <summary>
        /// Menu init callback passed to the menu constructor; it performs no setup.
        /// </summary>
        private static void OnInit(TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreation characterCreation) { }
        /// <summary>
        /// True when the culture selected in the stored content has string id "empire". Like the
        /// five tests that follow, it dereferences the static field directly and so requires
        /// AddKingdomMenu to have run.
        /// </summary>
        private static bool EmpireOnCondition()
        {
            return cc.GetSelectedCulture().StringId == "empire";
        }
        /// <summary>
        /// Same test against culture id "aserai".
        /// </summary>
        private static bool AseraiOnCondition()
        {
            return cc.GetSelectedCulture().StringId == "aserai";
        }
        /// <summary>
        /// Same test against culture id "vlandia".
        /// </summary>
        private static bool VlandiaOnCondition()
        {
            return cc.GetSelectedCulture().StringId == "vlandia";
        }
        /// <summary>
        /// Same test against culture id "battania".
        /// </summary>
        private static bool BattaniaOnCondition()
        {
            return cc.GetSelectedCulture().StringId == "battania";
        }
        /// <summary>
        /// Same test against culture id "sturgia".
        /// </summary>
        private static bool SturgiaOnCondition()
        {
            return cc.GetSelectedCulture().StringId == "sturgia";
        }
        /// <summary>
        /// Same test against culture id "khuzait".
        /// </summary>
        private static bool KhuzaitOnCondition()
        {
            return cc.GetSelectedCulture().StringId == "khuzait";
        }
    }
}
