// Stand-ins for the plug-in namespaces that the scripts import and use nothing of.
namespace P31 { }
namespace UICore { }
namespace GreenerGames { }
namespace VoxelBusters.NativePlugins { }
