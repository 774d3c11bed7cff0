using UnityEngine;
using Xunit;

public class GolfTests
{
	[Fact]
	public void G1_LogoLoadsSceneOneAfterThreeSeconds()
	{
		Host.Start(Builds.Golf(), 0);
		Engine.Wait(2.9f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Wait(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}
}
