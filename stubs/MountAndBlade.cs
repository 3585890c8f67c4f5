// A stand-in for the game that loads this mod: only the members that src/ uses, not the game's code.
namespace TaleWorlds.MountAndBlade
{
    /// <summary>
    /// The class a mod derives its entry point from. The game calls OnSubModuleLoad when it loads
    /// the mod.
    /// </summary>
    public abstract class MBSubModuleBase
    {
        protected internal virtual void OnSubModuleLoad()
        {
        }

        protected virtual void OnBeforeInitialModuleScreenSetAsRoot()
        {
        }
    }
}
