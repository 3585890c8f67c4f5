// A stand-in for the game that loads this mod: only the members that src/ uses, not the game's code.
namespace TaleWorlds.Core
{
    public class SkillObject
    {
    }

    public static class DefaultSkills
    {
        public static SkillObject Roguery { get; } = new SkillObject();
    }

    public enum CharacterAttributesEnum
    {
        Cunning
    }
}
