using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void StartOpensTheMainMenuOnTheFirstWorldWithItsStoredBests()
	{
		Storage.setInt("PercentWorld1", 40);
		Storage.setInt("PointsWorld1", 2);
		this.Restart();
		Assert.Equal("WORLD 1", Label("LabelWorldName"));
		Assert.Equal("40 %", Label("LabelPercent"));
		Assert.Equal("2/3", Label("LabelPoint"));
		Assert.Same(this.game.worlds[0], this.game.activeWorld);
	}
}
