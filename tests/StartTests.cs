/*
 * The splash bumps the launch count from 2 to 3, drives the truck from x -6 to near 2 over five
 * seconds, then loads scene 1.
 */
using UnityEngine;
using Xunit;

public class StartTests : HostTest
{
	[Fact]
	public void SplashCountsTheLaunchMovesTheTruckAndLoadsTheMenuAfterFiveSeconds()
	{
		Host.RegisterScene(0, () =>
		{
			Lay("truck -6 -2 trucktire1 trucktire2");
			O("Splash").AddComponent<Splash>();
		});
		PlayerPrefs.SetInt("rating_dialog", 2);
		Application.LoadLevel(0);
		Host.Run(5f);
		Assert.Equal(3, PlayerPrefs.GetInt("rating_dialog"));
		Assert.InRange(F("truck").transform.position.x, 1.8f, 2f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.1f);
		Assert.Equal(1, Application.loadedLevel);
	}
}
