/*
 * Replaces the ship alarm's close and far horn clips when the cord starts, and sets both horns
 * back to pitch 1 after each Update runs.
 */
using UnityEngine;
using HarmonyLib;

namespace IxveVik.patches;

[HarmonyPatch(typeof(ShipAlarmCord))]
class BigHornPatch{
    [HarmonyPatch("Start")]
    [HarmonyPostfix]
    public static void BigHornSFXPatch(ShipAlarmCord __instance){
        __instance.hornClose.clip = IxveVikBase.newCloseHorn[0];
        __instance.hornFar.clip = IxveVikBase.newFarHorn[0];
    }

    [HarmonyPatch("Update")]
    [HarmonyPostfix]
    public static void BigHornUpdatePatch(ShipAlarmCord __instance){
        __instance.hornFar.pitch = 1f;
        __instance.hornClose.pitch = 1f;
    }
}
