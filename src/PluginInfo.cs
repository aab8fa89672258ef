/*
 * Constants for the BepInPlugin attribute; the GUID and name share one value.
 */
namespace IxveVik;

public static class PluginInfo
{
    public const string PLUGIN_GUID = "IxveVik";
    public const string PLUGIN_NAME = "IxveVik";
    public const string PLUGIN_VERSION = "1.0.0";
}
