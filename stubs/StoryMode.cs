// A stand-in for the game that loads this mod: only the members that src/ uses, not the game's code.
using System.Runtime.CompilerServices;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.CharacterCreationContent;

namespace StoryMode.CharacterCreationContent
{
    /// <summary>
    /// Story-mode character creation. The game calls OnInitialized on a new CharacterCreation;
    /// this stand-in adds no menus of its own.
    /// </summary>
    public class StoryModeCharacterCreationContent
    {
        /// <summary>
        /// The culture the player chose; the game sets it.
        /// </summary>
        public CultureObject SelectedCulture { get; set; }

        public CultureObject GetSelectedCulture()
        {
            return SelectedCulture;
        }

        /// <summary>
        /// Not inlined, so that a Harmony patch on it always takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal void OnInitialized(CharacterCreation characterCreation)
        {
        }
    }
}
