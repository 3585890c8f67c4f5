/*
 * Game module whose load step applies the assembly's Harmony patches, which puts the
 * character-creation prefix into effect.
 */
using HarmonyLib;
using TaleWorlds.Core;
using TaleWorlds.Localization;
using TaleWorlds.MountAndBlade;

namespace KingdomStart
{
    public class SubModule : MBSubModuleBase
    {
        protected override void OnBeforeInitialModuleScreenSetAsRoot()
        {

            base.OnBeforeInitialModuleScreenSetAsRoot();
        }

        protected override void OnSubModuleLoad()
        {
            base.OnSubModuleLoad();

            // PatchAll scans this assembly for HarmonyPatch attributes and applies each one it
            // finds.
            new Harmony("KingdomStart").PatchAll();
        }
    }
}
