// A stand-in for the game that loads this mod: only the members that src/ uses, not the game's code.
using System.Collections.Generic;
using TaleWorlds.Core;
using TaleWorlds.Localization;

namespace TaleWorlds.CampaignSystem.CharacterCreationContent
{
    public delegate void CharacterCreationOnInit(CharacterCreation characterCreation);

    public delegate bool CharacterCreationOnCondition();

    public delegate void CharacterCreationOnSelect(CharacterCreation characterCreation);

    public delegate void CharacterCreationApplyFinalEffects(CharacterCreation characterCreation);

    /// <summary>
    /// The menus of character creation, in the order the game shows them.
    /// </summary>
    public class CharacterCreation
    {
        public List<CharacterCreationMenu> Menus { get; } = new List<CharacterCreationMenu>();

        public void AddNewMenu(CharacterCreationMenu menu)
        {
            Menus.Add(menu);
        }
    }

    public class CharacterCreationMenu
    {
        public enum MenuTypes
        {
            MultipleChoice
        }

        public CharacterCreationMenu(TextObject title, TextObject text, CharacterCreationOnInit onInit, MenuTypes menuType)
        {
            Title = title;
            Text = text;
            OnInit = onInit;
        }

        public TextObject Title { get; }

        public TextObject Text { get; }

        /// <summary>
        /// Called when the game opens the menu, before it shows the options.
        /// </summary>
        public CharacterCreationOnInit OnInit { get; }

        public List<CharacterCreationCategory> Categories { get; } = new List<CharacterCreationCategory>();

        /// <summary>
        /// Adds a category whose options are offered while condition holds; a null condition
        /// always holds.
        /// </summary>
        public CharacterCreationCategory AddMenuCategory(CharacterCreationOnCondition condition)
        {
            var category = new CharacterCreationCategory(condition);
            Categories.Add(category);
            return category;
        }
    }

    public class CharacterCreationCategory
    {
        public CharacterCreationCategory(CharacterCreationOnCondition condition)
        {
            Condition = condition;
        }

        public CharacterCreationOnCondition Condition { get; }

        public List<CharacterCreationOption> Options { get; } = new List<CharacterCreationOption>();

        /// <summary>
        /// Adds an option. The skill, attribute and amount arguments are taken but not used by
        /// this stand-in.
        /// </summary>
        public void AddCategoryOption(TextObject text, List<SkillObject> skills, CharacterAttributesEnum attribute,
            int focusToAdd, int skillLevelToAdd, int attributeLevelToAdd, CharacterCreationOnCondition condition,
            CharacterCreationOnSelect onSelect, CharacterCreationApplyFinalEffects onApplyFinalEffects,
            TextObject description, object otherEffects, int otherAmount1, int otherAmount2, int otherAmount3)
        {
            Options.Add(new CharacterCreationOption
            {
                Text = text,
                Description = description,
                Condition = condition,
                OnSelect = onSelect,
                OnApplyFinalEffects = onApplyFinalEffects
            });
        }
    }

    /// <summary>
    /// What the game needs to offer an option and apply it once chosen.
    /// </summary>
    public class CharacterCreationOption
    {
        public TextObject Text { get; set; }

        public TextObject Description { get; set; }

        public CharacterCreationOnCondition Condition { get; set; }

        public CharacterCreationOnSelect OnSelect { get; set; }

        public CharacterCreationApplyFinalEffects OnApplyFinalEffects { get; set; }
    }
}
