/*
 * Loads audio clips and a prefab from an asset bundle next to the plugin DLL at startup and keeps
 * them in static fields. The Harmony patches read those fields, so patching happens only after
 * loading succeeds. If the bundle fails to load, Awake logs an error and returns before any patch
 * is applied, and the game keeps its own sounds and visuals.
 */
using System.IO;
using BepInEx;
using HarmonyLib;
using IxveVik.patches;
using UnityEngine;

namespace IxveVik;

[BepInPlugin(PluginInfo.PLUGIN_GUID, PluginInfo.PLUGIN_NAME, PluginInfo.PLUGIN_VERSION)]
public class IxveVikBase : BaseUnityPlugin
{
    private static IxveVikBase instance;
    public static readonly Harmony harmony = new Harmony("renmelio.IxveVik");
    
    
    public static string uPath;
    public static AudioClip[] newShortRoar;
    public static AudioClip[] newLongRoar;
    public static AudioClip[] newCloseHorn;
    public static AudioClip[] newFarHorn;
    public static GameObject visuals;
    public static AssetBundle bundle;

    private void Awake()
    {
        // Only the first plugin object to wake is kept; later ones still load assets and patch.
        if (instance == null)
        {
            instance = this;
        }
        
        // Plugin startup logic
        Logger.LogInfo($"Plugin {PluginInfo.PLUGIN_GUID} is loaded!");
        uPath = Path.GetDirectoryName(Info.Location);
        // The bundle file must sit beside the plugin DLL.
        bundle = AssetBundle.LoadFromFile(Path.Combine(uPath, "komar"));
        if (bundle != null)
        {
            newShortRoar = bundle.LoadAssetWithSubAssets<AudioClip>("IxveVik_wa.mp3");
            // The short and long roars both load the same asset.
            newLongRoar = bundle.LoadAssetWithSubAssets<AudioClip>("IxveVik_wa.mp3");
            newCloseHorn = bundle.LoadAssetWithSubAssets<AudioClip>("reserve_alarm_close.mp3");
            newFarHorn = bundle.LoadAssetWithSubAssets<AudioClip>("reserve_alarm_far.mp3");
            visuals = bundle.LoadAssetWithSubAssets<GameObject>("komar.prefab")[0];
        }
        else {
            Logger.LogError("Error loading assets from bundles!!!");
            return;
        }
        // Patching comes last, so no patched method can run while the clip arrays are still null.
        harmony.PatchAll(typeof(IxveVikBase));
        harmony.PatchAll(typeof(ThumperPatch));
        harmony.PatchAll(typeof(BigHornPatch));
    }
}
