using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test loads the garage scene afresh from an empty save and drives it with typed commands.</summary>
public class GarageTests
{
	readonly Controller game;

	public GarageTests()
	{
		PlayerPrefs.DeleteAll();
		Garage.Load();
		game = (Controller) GameObject.Find("GameController").GetComponent(typeof(Controller));
	}

	[Fact]
	public void HudShowsLevelSkillPointsReputationMoneyAndChemicals()
	{
		Garage.Do("tap Wall");
		Garage.Do("click Выполнить");
		string screen = Garage.Do("show");
		Assert.Contains("texture [rep] width 50\ntexture [inter] width 320\nlabel 1\nlabel 0\nlabel 20/100", screen);
		Assert.Contains("label 50000", screen);
		Assert.Contains("label 3", screen);
	}
}
