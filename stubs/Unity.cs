// Stand-in for the Unity engine's Unity namespace.
namespace Unity;

public class EngineStandIn { }
