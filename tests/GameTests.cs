using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	static GameObject Play()
	{
		Scenes.Register();
		Player.Load("PlayScene");
		return GameObject.Find("Tango");
	}

	[Fact]
	public void WaltzInSpinsRightForThreeSecondsThenHandsOverControlAndThreats()
	{
		var tango = Play();
		var tangoMover = tango.GetComponent<TangoMover>();
		var threatManager = GameObject.Find("ThreatManager").GetComponent<ThreatManager>();
		Scenes.Run(1);
		Assert.InRange(tangoMover.ballroomPosition, -2.03f, -2.01f);
		Scenes.Run(2);
		Assert.InRange(tango.transform.position.x, -0.01f, 0f);
		Assert.False(tangoMover.shouldLetPlayerControl);
		Assert.False(threatManager.shouldEmitThreats);
		Scenes.Run(0.02f);
		Assert.True(tangoMover.shouldLetPlayerControl);
		Assert.True(threatManager.shouldEmitThreats);
	}
}
