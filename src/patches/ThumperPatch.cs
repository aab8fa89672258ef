/*
 * Reskins each crawler when it starts. Its roar sounds come from the bundle, its own renderers are
 * hidden, and a copy of the bundled prefab is parented under it. When any crawler is killed, every
 * dead crawler in the scene is turned over and its child named komar_model is moved down.
 */
using UnityEngine;
using HarmonyLib;

namespace IxveVik.patches
{
    [HarmonyPatch(typeof(CrawlerAI))]
    class ThumperPatch
    {
        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        public static void ThumperSFXPatch(CrawlerAI __instance){
            
            __instance.shortRoar = IxveVikBase.newShortRoar[0];
            // shortRoar takes one clip, while longRoarSFX takes the whole array.
            __instance.longRoarSFX = IxveVikBase.newLongRoar;

            Transform thumperTransform = __instance.transform;
            // Renderers are gathered before the prefab is added, so the new model's renderers are
            // not hidden.
            Renderer[] renderers = thumperTransform.GetComponentsInChildren<Renderer>();
            foreach( var renderer in renderers)
            {
                renderer.enabled = false;
            }
            GameObject visuals = GameObject.Instantiate(IxveVikBase.visuals);
            visuals.transform.parent = thumperTransform;
            visuals.transform.localPosition = new Vector3(0f, 1f, -2f);
            visuals.transform.localRotation = Quaternion.identity;
            visuals.transform.localScale = new Vector3(2f, 2f, 2f);
            // Only the first MeshRenderer found under the copy is enabled here.
            visuals.GetComponentInChildren<MeshRenderer>().enabled = true;
        }

        [HarmonyPatch("KillEnemy")]
        [HarmonyPostfix]
        public static void DeathPatch(CrawlerAI __instance){

            // All crawlers are scanned, not just the killed one. The rotation and position are
            // absolute, so repeating them for crawlers already dead does not change them.
            CrawlerAI[] crawlers = GameObject.FindObjectsOfType<CrawlerAI>();
            for (int i = 0; i < crawlers.Length; i++)
            {
                if (crawlers[i].isEnemyDead)
                {
                    crawlers[i].transform.localRotation = Quaternion.Euler(180f, 0f, 180f);
                    var comps = crawlers[i].GetComponentsInChildren<Component>();
                    for (int j = 0; j < comps.Length; j++)
                    {
                        if (comps[j].name == "komar_model"){
                            comps[j].transform.localPosition = new Vector3(0f, -1f, 0f);
                            // Only the first child with that name is moved.
                            break;
                        }
                    }
                }
            }
        }
    }
}
