// Stand-ins for the plug-in namespaces that the scripts import and use nothing of.
namespace UICore { }
namespace GreenerGames { }
namespace VoxelBusters.NativePlugins { }
