/*
 * Harmony prefix on the story-mode character-creation content's OnInitialized that adds the
 * kingdom-start menu to the creation being initialized.
 */
using HarmonyLib;
using StoryMode.CharacterCreationContent;
using TaleWorlds.Core;
using TaleWorlds.Localization;

namespace KingdomStart
{
    [HarmonyPatch(typeof(StoryModeCharacterCreationContent), "OnInitialized")]
    class AddCreationMenuPatch
    {
        private static bool Prefix(TaleWorlds.CampaignSystem.CharacterCreationContent.CharacterCreation characterCreation, StoryMode.CharacterCreationContent.StoryModeCharacterCreationContent __instance)
        {
            AddKingdomOptions.AddKingdomMenu(characterCreation, __instance);
            // Returning true lets the original OnInitialized still run after the menu is added.
            return true;
        }

    }
}
