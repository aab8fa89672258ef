// Stand-in for the BepInEx plugin loader: the attribute, the plugin base class and its console log.
using System;
using System.Reflection;
using UnityEngine;

namespace BepInEx;

public class BepInPlugin : Attribute
{
    public BepInPlugin(string GUID, string Name, string Version) => this.Name = Name;
    public string Name { get; }
}

public record PluginInfo(string Location);

public class ManualLogSource(string source)
{
    public void LogInfo(object data) => Console.WriteLine($"[Info   :{source,10}] {data}");
    public void LogError(object data) => Console.WriteLine($"[Error  :{source,10}] {data}");
}

public class BaseUnityPlugin : MonoBehaviour
{
    protected ManualLogSource Logger => new(GetType().GetCustomAttribute<BepInPlugin>().Name);
    public PluginInfo Info => new(GetType().Assembly.Location);
}
