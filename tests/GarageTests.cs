/*
 * Drives the whole garage through Garage.Do as a player would, and checks the Controller's fields,
 * PlayerLoop.scene and the text that show returns. The constructor wipes the saved values and
 * reloads the scene, so each test starts from the fixed values of Garage.Load. The scene, GUI,
 * input, quitting flag and saved file are all static or shared on disk, which is why parallel runs
 * are turned off. The helpers read PlayerLoop.scene directly, which, unlike GameObject.Find, also
 * sees inactive objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test loads the garage scene afresh from an empty save and drives it with typed commands.</summary>
public class GarageTests
{
	/// <summary>
	/// This is the Controller of the constructor's Load; a test that loads again must look the new
	/// one up, as the autosave test does.
	/// </summary>
	readonly Controller game;

	public GarageTests()
	{
		// This comes before Load, since the autosave test shows that Load picks up a saved state.
		PlayerPrefs.DeleteAll();
		Garage.Load();
		game = Script<Controller>("GameController");
	}

	static T Script<T>(string name) where T : Component
	{
		// First throws if no object has the name; inactive objects are found too.
		return (T) PlayerLoop.scene.First(go => go.name == name).GetComponent(typeof(T));
	}

	static bool Active(string name)
	{
		// Prefabs are outside the scene, so this gives false for them.
		return PlayerLoop.scene.Any(go => go.name == name && go.active);
	}

	static GameObject Car()
	{
		// Single throws unless exactly one car clone is in the scene, so a bare call also serves
		// as a check.
		return PlayerLoop.scene.Single(go => go.GetComponent(typeof(GUIMachine)) != null);
	}

	/// <summary>Waits for the first client to park, opens its wash panel and returns it.</summary>
	static GUIMachine ParkedCar()
	{
		// The drive-in test shows the car parked by 11 s.
		Garage.Do("wait 11");
		Garage.Do("tap " + Car().name);
		return (GUIMachine) Car().GetComponent(typeof(GUIMachine));
	}

	static void Reload()
	{
		// The menu button saves, so the following Load reads this state back.
		Garage.Do("click menu");
		Garage.Load();
	}

	[Fact]
	public void HudShowsLevelSkillPointsReputationMoneyAndChemicals()
	{
		Garage.Do("tap Wall");
		Garage.Do("click Выполнить");
		string screen = Garage.Do("show");
		// The Wall task's 20 of the ExpMax 100 is drawn as 20/100.
		Assert.Contains("texture [rep] width 50\ntexture [inter] width 320\nlabel 1\nlabel 0\nlabel 20/100", screen);
		Assert.Contains("label 50000", screen);
		Assert.Contains("label 3", screen);
	}

	[Fact]
	public void ReputationUpToExpMaxGainsALevelAndKeepsTheSurplus()
	{
		// Pit 60, Yard 40 and Floor 30 add up to 130, past the 100 needed.
		foreach (string dirt in new[] { "Pit", "Yard", "Floor" })
		{
			Garage.Do("tap " + dirt);
			Garage.Do("click Выполнить");
		}
		// One second of frames is run before the level fields are read.
		Garage.Do("wait 1");
		Assert.Equal((2, 1, 200f, 130f), (game.LVL, game.OY, game.ExpMax, game.Exp));
	}

	[Fact]
	public void MenuButtonSavesOpensTheMenuAndClosesItWithTheBuyPanel()
	{
		Garage.Do("click menu");
		Assert.True(PlayerPrefs.HasKey("Exp"));
		Assert.Contains("button [bay]\nbutton [usd]\nbutton [skills]\nbutton [terra]", Garage.Do("show"));
		Garage.Do("click bay");
		Garage.Do("click menu");
		Assert.DoesNotContain("button [usd]", Garage.Do("show"));
		Assert.False(Active("BuyPanel"));
	}

	[Fact]
	public void ShopSellsFoamBrushesAndRags()
	{
		Garage.Do("click menu");
		Garage.Do("click usd");
		// The five prices add up to 2350, and 50000 - 2350 = 47650; an empty return means each
		// button was drawn and clicked.
		foreach (string price in new[] { "750", "450", "250", "350", "550" })
			Assert.Equal("", Garage.Do("click Цена: " + price));
		Assert.Equal((47650, 83, 450f), (game.Rubl, game.chemia, game.Exp));
		Garage.Do("click Выход");
		Assert.DoesNotContain("window", Garage.Do("show"));
	}

	[Fact]
	public void ShopDrawsNoButtonThatTheMoneyDoesNotCoverAndBrushesNeedMoreThanThePrice()
	{
		// With exactly 350, the 250 button is drawn but the 350 one is not.
		game.Rubl = 350;
		Garage.Do("click menu");
		Garage.Do("click usd");
		string screen = Garage.Do("show");
		Assert.Contains("button Цена: 250", screen);
		Assert.DoesNotContain("button Цена: 350", screen);
		Assert.DoesNotContain("button Цена: 450", screen);
	}

	[Fact]
	public void DueRentStopsTheSpawnerUntilPaidAndShortMoneyCannotPay()
	{
		// By 181 s, both the 120 and 180 rent timers have run out.
		Garage.Do("wait 181");
		Garage.Do("click menu");
		Assert.Contains("label Ворота в паркинг откроют когда Вы заплатите за аренду!", Garage.Do("show"));
		Assert.False(Active("Spawn"));
		Garage.Do("click arrow");
		Garage.Do("click Оплатить");
		Assert.Equal((10000, 320000f, false), (game.Rubl, game.timerArenda, game.thisArenda));
		string screen = Garage.Do("show");
		Assert.Contains("button Нех-ает денег", screen);
		Assert.Contains("label Стоим. аренды П/П 44000", screen);
		// The "no button" reply shows that the pay button was not drawn this frame.
		Assert.Contains("no button", Garage.Do("click Оплатить"));
		Assert.True(Active("Spawn"));
	}

	[Fact]
	public void OwnedBoxAndHomeNeedNoRent()
	{
		// 200000 covers the 100000 box and the 30000 room.
		game.Rubl = 200000;
		foreach (string lot in new[] { "BoxLot", "HomeLot" })
		{
			Garage.Do("tap " + lot);
			Garage.Do("click Купить");
		}
		Garage.Do("wait 181");
		Garage.Do("click menu");
		Garage.Do("click usd");
		Garage.Do("click Чеки");
		string screen = Garage.Do("show");
		Assert.DoesNotContain("Ворота в паркинг", screen);
		// Whole lines are matched, so exactly two labels must read this.
		Assert.Equal(2, screen.Split('\n').Count(l => l == "label Бокс куплен, платить не нужно"));
		Assert.DoesNotContain("Оплатить", screen);
		Assert.True(Active("Spawn"));
	}

	[Fact]
	public void OutOfChemicalsStopsTheSpawnerUntilChemicalsAreBought()
	{
		ParkedCar();
		// Three foam steps, each given 5 s, use up the three starting chemicals.
		for (int i = 0; i < 3; i++)
		{
			Garage.Do("click Пенить");
			Garage.Do("wait 5");
		}
		Garage.Do("click menu");
		Assert.Contains("label Химия закончилась, купите в магазине", Garage.Do("show"));
		Assert.False(Active("Spawn"));
		Garage.Do("click arrow");
		Garage.Do("click Цена: 250");
		// This frame lets the scripts react to the new chemicals before Spawn is checked.
		Garage.Do("show");
		Assert.True(Active("Spawn"));
	}

	[Fact]
	public void SkillsWindowOpensAndCloses()
	{
		Garage.Do("click menu");
		Garage.Do("click skills");
		Assert.Contains("window Умения\nlabel Скоро будет доступно...", Garage.Do("show"));
		Garage.Do("click Выход");
		Assert.DoesNotContain("window Умения", Garage.Do("show"));
	}

	[Fact]
	public void BuyPanelAndMapCloseEachOther()
	{
		Garage.Do("click menu");
		Garage.Do("click bay");
		Assert.True(Active("BuyPanel"));
		Garage.Do("click terra");
		Assert.True(Active("Terra"));
		Assert.False(Active("BuyPanel"));
	}

	[Fact]
	public void AutosaveIsLoadedAtTheNextStartAndDeleteWipesIt()
	{
		Garage.Do("tap Trash");
		Garage.Do("click Выполнить");
		// By 60 s, an autosave has stored Exp 10, and the 120 s rent has about 60 left; the range
		// allows for frame rounding.
		Garage.Do("wait 60");
		Assert.Equal(10f, PlayerPrefs.GetFloat("Exp", 0f));
		// This change is never saved, so the reloaded 50000 came from the save, not from this
		// object.
		game.Rubl = 0;
		Garage.Load();
		Controller loaded = Script<Controller>("GameController");
		Assert.Equal((50000, 10f), (loaded.Rubl, loaded.Exp));
		Assert.InRange(loaded.timerArenda, 59f, 61f);
		Garage.Do("key delete");
		Assert.False(PlayerPrefs.HasKey("Exp"));
	}

	[Fact]
	public void CleanedDirtComesBackAfterItsPeriod()
	{
		Garage.Do("tap Trash");
		Garage.Do("click Выполнить");
		Assert.False(Active("Trash"));
		// 250 s is the trash period set in Load.
		Garage.Do("wait 250");
		Assert.True(Active("Trash"));
		Garage.Do("wait 351");
		Garage.Do("tap Parking");
		Garage.Do("click Выполнить");
		Garage.Do("wait 1");
		Assert.False(Active("Parking"));
	}

	[Fact]
	public void BannerBlocksTakeTurns()
	{
		// The tests expect Block2 shown after 60 s and Block1 again 30 s later.
		Garage.Do("wait 60");
		Assert.True(Active("Block2") && !Active("Block1"));
		Garage.Do("wait 30");
		Assert.True(Active("Block1") && !Active("Block2"));
	}

	[Fact]
	public void ClientArrivesAndFurtherSpawnsWaitWhileTheBayIsBusy()
	{
		// 0.6 s is just past the spawner's first 0.5 s timer.
		Garage.Do("wait 0.6");
		Assert.Equal(0.5f, Car().transform.position.y);
		Garage.Do("wait 40");
		Assert.True(game.IsBox);
		// Even after 40 s, more than the 30 s spawn period, there is still only one client.
		Assert.Single(PlayerLoop.scene, go => go.GetComponent(typeof(GUIMachine)) != null);
		Assert.True(Script<Spawner>("Spawn").timerSpawn > 0f);
	}

	[Fact]
	public void CarDrivesIntoTheBayAndParks()
	{
		Garage.Do("wait 5");
		Assert.InRange(Car().transform.position.z, 8f, 10f);
		Garage.Do("wait 6");
		Assert.InRange(Car().transform.position.z, 19.5f, 20.5f);
		Assert.True(((GUIMachine) Car().GetComponent(typeof(GUIMachine))).IsBox);
	}

	[Fact]
	public void WashStepsInOrderReachComboSeven()
	{
		GUIMachine car = ParkedCar();
		// Each step gets 15 s to finish before the next click; the one foam step uses one of the
		// three chemicals.
		foreach (string step in new[] { "Сбить", "Пенить", "Сбить", "Сушить", "Пылесос", "Пластик", "Стекла" })
		{
			Garage.Do("click " + step);
			Garage.Do("wait 15");
		}
		Assert.Equal((7, 650, 2), (car.Combo, car.ValueRubl, game.chemia));
		Assert.Contains("label Отлично! Комплекс готов! Комбо - 7", Garage.Do("show"));
		Garage.Do("click Скрыть");
		Assert.DoesNotContain("button Сбить", Garage.Do("show"));
	}

	[Fact]
	public void WashStepIsRefusedWhileOneRunsAndOutOfOrderDropsTheCombo()
	{
		GUIMachine car = ParkedCar();
		// The second click comes while the first step runs, so it is refused and its chemical is
		// kept.
		Garage.Do("click Сбить");
		Garage.Do("click Пенить");
		Assert.Equal((1, 3), (car.Combo, game.chemia));
		Assert.Contains("label Подождите когда завершится текущее действие", Garage.Do("show"));
		Garage.Do("wait 15");
		Garage.Do("click Сушить");
		Assert.Equal(0, car.Combo);
	}

	[Fact]
	public void BillPaysMoneyAndReputationAndOpensTheExit()
	{
		ParkedCar();
		Garage.Do("click Сбить");
		Garage.Do("wait 15");
		// The bill of 100 adds 100 to both money and Exp.
		Assert.Equal("", Garage.Do("click Счет: 100"));
		Assert.Equal((50100, 100f), (game.Rubl, game.Exp));
		Assert.Contains("label Осталось выгнать машину из бокса!", Garage.Do("show"));
		Assert.True(Active("Joystick") && Active("ExitTrigger(Clone)"));
	}

	[Fact]
	public void CarDrivenOntoTheExitLeavesAndTheNextComes()
	{
		ParkedCar();
		Garage.Do("click Сбить");
		Garage.Do("wait 15");
		Garage.Do("click Счет: 100");
		string car = Car().name;
		// The car is moved onto the exit copy so that the next frame's trigger pass catches it.
		Garage.Do("drive " + car + " -4 2 -14");
		Assert.False(Active(car) || Active("ExitTrigger(Clone)") || game.IsBox);
		Garage.Do("wait 60");
		Assert.True(game.IsBox);
		// Car() throws unless exactly one new client stands in the scene.
		Car();
	}

	[Fact]
	public void CleaningTaskShowsItsRewardAndPaysItOnce()
	{
		Garage.Do("tap Wall");
		Assert.Contains("window Работа\nlabel Отмыть стену\nlabel Увеличение репутации на 20", Garage.Do("show"));
		Garage.Do("click Отмена");
		Assert.DoesNotContain("window", Garage.Do("show"));
		Garage.Do("tap Wall");
		Garage.Do("click Выполнить");
		Assert.Equal(20f, game.Exp);
		Assert.False(Active("Wall"));
	}

	[Fact]
	public void BoughtItemStandsAfterARestartAndAShortItemHasNoBuyButton()
	{
		// The sofa's 60000 price is more than the starting 50000.
		Garage.Do("tap Sofa");
		Assert.DoesNotContain("button Купить", Garage.Do("show"));
		Garage.Do("click Отмена");
		Garage.Do("tap Lamp");
		Assert.Contains("window Покупка", Garage.Do("show"));
		Garage.Do("click Купить");
		// 50000 - 3000 = 47000, and the lamp's reputation is 30.
		Assert.Equal((47000, 30f, 1), (game.Rubl, game.Exp, game.item1));
		Reload();
		Garage.Do("show");
		Assert.True(Active("LampBought") && !Active("Lamp") && Active("Sofa"));
	}

	[Fact]
	public void BoughtLotIsRemovedAlsoAtLaterStartsAndAShortLotHasNoBuyButton()
	{
		Garage.Do("tap BoxLot");
		Assert.DoesNotContain("button Купить", Garage.Do("show"));
		Garage.Do("click Отмена");
		Garage.Do("tap DiskLot");
		Assert.Contains("window Площадь", Garage.Do("show"));
		Garage.Do("click Купить");
		// 50000 - 2000 = 48000, with the disk's reputation of 20.
		Assert.Equal((48000, 20f, 1), (game.Rubl, game.Exp, game.SaveDiskMy));
		Reload();
		Garage.Do("show");
		Assert.False(Active("DiskLot"));
		Assert.True(Active("BoxLot"));
	}

	[Fact]
	public void BoughtLabelRisesAndGoes()
	{
		Assert.Contains("label Куплено", Garage.Do("show"));
		// Load and show each ran one frame, and y is expected to drop 2 a frame from 225.
		Assert.Equal(225f - 2 * 2, Script<baygui>("BoughtLabel").y);
		Garage.Do("wait 2");
		Assert.DoesNotContain("label Куплено", Garage.Do("show"));
	}

	[Fact]
	public void RoadAndGarageViewsSwitchCameras()
	{
		Assert.Contains("label Репутация гаража: 0\ntexture [gold] width 40\nlabel 100", Garage.Do("show"));
		Garage.Do("click Пробег");
		Assert.True(Active("RoadCamera") && !Active("GarageCamera") && !Active("StenaAction"));
		Garage.Do("click В гараж");
		Assert.True(!Active("RoadCamera") && Active("GarageCamera") && Active("StenaAction"));
		Garage.Do("click Трассы");
		// The test looks for a box with an empty caption followed by further lines.
		Assert.Contains("box \n", Garage.Do("show"));
	}

	[Fact]
	public void PauseMenuSetsTheQualityAndQuits()
	{
		Garage.Do("key escape");
		Assert.Contains("box Меню", Garage.Do("show"));
		Garage.Do("click Опции");
		Garage.Do("click Графика");
		Garage.Do("click Очень низкие");
		Assert.Equal(QualityLevel.Fastest, QualitySettings.currentLevel);
		Garage.Do("click Назад");
		Garage.Do("click Назад");
		Garage.Do("click Играть");
		Assert.DoesNotContain("box Меню", Garage.Do("show"));
		Garage.Do("key escape");
		Garage.Do("click Выход");
		Assert.True(Application.quitting);
		// The flag is static: left set, it would stop every later wait and the read loop.
		Application.quitting = false;
	}

	[Fact]
	public void GarageCameraPansWithTheAxes()
	{
		// The axes stay at these values until reset, so the wait runs 50 frames of full right
		// input.
		Garage.Do("axis 1 0");
		Garage.Do("wait 1");
		Garage.Do("axis 0 0");
		// The camera starts at x 0, so one second of full right input moves it 35.
		Assert.Equal(35f, Script<Transform>("GarageCamera").position.x, 3);
	}

	[Fact]
	public void CornersSitAtTheBottomOfTheScreenInFrontOfTheCamera()
	{
		Vector3 left = Script<Transform>("CornerLeft").position, right = Script<Transform>("CornerRight").position;
		// The camera sits at z -30, so the corners stand 8 in front of it.
		Assert.Equal(-22f, left.z, 3);
		Assert.Equal(-left.x, right.x, 3);
		Assert.True(left.x < 0f && left.y < 10f && left.y == right.y);
	}

	[Fact]
	public void RockSkillPlacesNineRocksAndHidesWhenItsTimerEnds()
	{
		// Nine copies exist after Load's single frame; 5 s then matches the skill's timer of 5.
		Assert.Equal(9, PlayerLoop.scene.Count(go => go.name == "Rock(Clone)"));
		Garage.Do("wait 5");
		Assert.False(Active("RockSkill"));
	}
}
