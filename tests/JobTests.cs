using UnityEngine;

public class JobTests
{
	[Fact]
	public void MissileHitOnTheGroundDestroysTheNearCubesOnly()
	{
		Engine.Load("test");
		var m = new GameObject("Missile");
		m.AddComponent<missile>().maxExplosion = new GameObject("Explosion");
		var near = new GameObject("Near") { tag = "cub" };
		var far = new GameObject("Far") { tag = "cub" };
		far.transform.position = new Vector3(40, 0, 0);
		var ground = new GameObject("Ground");
		Engine.Frame();
		Engine.Collide(m, ground);
		for (int i = 0; i < 15; i++)
			Engine.Frame();
		Assert.False(m);
		Assert.False(near);
		Assert.True(far);
	}
}
