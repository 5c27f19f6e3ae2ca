// Stand-in for PoolManager's PoolManager: the scene's spawn pools by name.
using System.Collections.Generic;

public static class PoolManager {
	public static Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
}
