// Loads the plugin once, as the loader does, then spawns what the patches change.
using System;
using System.IO;
using System.Linq;
using HarmonyLib;
using IxveVik;
using UnityEngine;
using Xunit;

public class PluginTests
{
    /// <summary>
    /// The static constructor loads the plugin a single time, before the first test in this class
    /// runs, so every test sees the same loaded bundle and patches.
    /// </summary>
    static PluginTests() => new GameObject("plugin").AddComponent<IxveVikBase>();

    static CrawlerAI Spawn()
    {
        var crawler = new GameObject("crawler").AddComponent<CrawlerAI>();
        new GameObject("body").AddComponent<MeshRenderer>().transform.parent = crawler.transform;
        crawler.Start();
        return crawler;
    }

    /// <summary>
    /// InChildren lists a GameObject's own components before its children's, depth first, so the
    /// last mesh renderer is the one under the model added after "body"; its parent transform is
    /// the model's container.
    /// </summary>
    static Transform Model(CrawlerAI crawler) => crawler.GetComponentsInChildren<MeshRenderer>().Last().transform;

    [Fact]
    public void WithoutTheBundleLoadingLogsTheErrorAndPatchesNothingMore()
    {
        // The bundle file is moved aside so AssetBundle.LoadFromFile finds nothing and returns
        // null, and the finally block puts it back so the other tests can still load it.
        var path = Path.Combine(IxveVikBase.uPath, "komar");
        var log = new StringWriter();
        Console.SetOut(log);
        File.Move(path, path + ".away");
        try { new GameObject("plugin").AddComponent<IxveVikBase>(); }
        finally { File.Move(path + ".away", path); }
        Assert.Contains("Error loading assets from bundles!!!", log.ToString());
        Assert.Null(IxveVikBase.bundle);
        // One postfix on Start means the second load added no patch beyond the one from the static
        // constructor.
        Assert.Single(Harmony.GetPatchInfo(AccessTools.Method(typeof(CrawlerAI), "Start")).Postfixes);
    }

    [Fact]
    public void StartGivesTheCrawlerTheNewRoarsAndModel()
    {
        var crawler = Spawn();
        Assert.Equal("IxveVik_wa", crawler.shortRoar.name);
        Assert.Same(IxveVikBase.newLongRoar, crawler.longRoarSFX);
        // Expected order is the crawler's own "body" renderer, now hidden, followed by the bundle
        // model's renderer, shown.
        var renderers = crawler.GetComponentsInChildren<Renderer>().Select(r => $"{r.name}:{r.enabled}");
        Assert.Equal(new[] { "body:False", "komar_model:True" }, renderers);
        var model = Model(crawler).parent;
        Assert.Equal(new Vector3(0f, 1f, -2f), model.localPosition);
        Assert.Equal(new Vector3(2f, 2f, 2f), model.localScale);
    }

    [Fact]
    public void KillEnemyTurnsOverOnlyTheDeadCrawler()
    {
        var (dead, live) = (Spawn(), Spawn());
        dead.KillEnemy();
        // The dead crawler is expected to be turned 180 degrees about both the x and z axes, and
        // its model dropped one unit below its container.
        Assert.Equal(Quaternion.Euler(180f, 0f, 180f), dead.transform.localRotation);
        Assert.Equal(new Vector3(0f, -1f, 0f), Model(dead).localPosition);
        Assert.Equal(Quaternion.identity, live.transform.localRotation);
        // default is Vector3(0, 0, 0), so the live crawler's model keeps its original local
        // position.
        Assert.Equal(default, Model(live).localPosition);
    }

    [Fact]
    public void AlarmCordPlaysTheNewHornsAtNormalPitch()
    {
        var cord = new GameObject("cord").AddComponent<ShipAlarmCord>();
        cord.hornClose = cord.gameObject.AddComponent<AudioSource>();
        cord.hornFar = cord.gameObject.AddComponent<AudioSource>();
        cord.Start();
        Assert.Equal(new[] { "reserve_alarm_close", "reserve_alarm_far" }, new[] { cord.hornClose.clip.name, cord.hornFar.clip.name });
        cord.Update();
        // The stub's Update adds and subtracts 0.1, which would give 1.1 and 0.9, so both pitches
        // staying at 1 is the result expected of the patched Update.
        Assert.Equal(new[] { 1f, 1f }, new[] { cord.hornClose.pitch, cord.hornFar.pitch });
    }
}
