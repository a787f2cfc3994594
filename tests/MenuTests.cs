using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void StartOpensMenuHalfASecondInAndConfigsOutliveTheLoad()
	{
		Boot();
		Assert.DoesNotContain("scene Menu", Do("wait 0.45"));
		Assert.Contains("scene Menu", Do("wait 0.1"));
		Assert.Contains(GameConfigs.mee.gameObject, Engine.objects);
		Assert.Equal(1, PlayerPrefs.GetInt("isFirstTimeLaunch"));
		Assert.True(AdMobAndroid.isInterstitalReady());
	}
}
