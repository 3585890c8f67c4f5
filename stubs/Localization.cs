// A stand-in for the game that loads this mod: only the members that src/ uses, not the game's code.
namespace TaleWorlds.Localization
{
    /// <summary>
    /// Text shown to the player; ToString gives it.
    /// </summary>
    public class TextObject
    {
        private readonly string _text;

        public TextObject(string text)
        {
            _text = text;
        }

        public override string ToString()
        {
            return _text;
        }
    }
}
