// Does the host's part: adds the plugin as the loader does, then spawns what the patches change.
using System;
using IxveVik;
using UnityEngine;

new GameObject("BepInEx_Manager").AddComponent<IxveVikBase>();

var crawlers = new[] { Spawn("crawler 1"), Spawn("crawler 2") };
crawlers[1].KillEnemy();
foreach (var crawler in crawlers)
{
    Console.WriteLine($"{crawler.name}: dead {crawler.isEnemyDead}, rotation {crawler.transform.localRotation}, " +
        $"roars {crawler.shortRoar?.name} and {crawler.longRoarSFX?[0].name}");
    foreach (var renderer in crawler.GetComponentsInChildren<Renderer>())
    {
        var (at, parent) = (renderer.transform.localPosition, renderer.transform.parent);
        Console.WriteLine($"  {renderer.name} {(renderer.enabled ? "shown" : "hidden")} at {at}, in {parent.name} at {parent.localPosition} scale {parent.localScale}");
    }
}

var cord = new GameObject("alarm cord").AddComponent<ShipAlarmCord>();
cord.hornClose = cord.gameObject.AddComponent<AudioSource>();
cord.hornFar = cord.gameObject.AddComponent<AudioSource>();
cord.Start();
cord.Update();
foreach (var horn in new[] { cord.hornClose, cord.hornFar })
    Console.WriteLine($"horn {horn.clip?.name} at pitch {horn.pitch}");

// A crawler with one renderer of its own on a child object, started as the engine would.
static CrawlerAI Spawn(string name)
{
    var crawler = new GameObject(name).AddComponent<CrawlerAI>();
    new GameObject("body").AddComponent<MeshRenderer>().transform.parent = crawler.transform;
    crawler.Start();
    return crawler;
}
