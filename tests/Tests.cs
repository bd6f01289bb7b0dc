/*
 * Checks the dressing room, road and follower scripts by calling them directly, then reads the
 * results from PlayerPrefs, object state and captured console output. Each dressing-room test gets
 * a fresh room and an emptied PlayerPrefs. Debug.Log lines go to a StringWriter, so the tests can
 * assert on the log text. Road and follower tests step game time with Scene.Frame and rely on gone
 * objects comparing equal to null.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DressingRoomTests {
	readonly StringWriter log = new StringWriter();
	readonly CharacterCustomization room = Scene.DressingRoom();

	public DressingRoomTests()
	{
		// PlayerPrefs outlives each test instance, so clearing it here makes every test start with
		// no saved choices.
		PlayerPrefs.DeleteAll();
		Console.SetOut(log);
	}

	[Fact]
	public void StartShowsTheSavedOutfitAndAHatOnlyWhenSaved()
	{
		// Setting this to 0 lets the assertion prove that Start puts it back to 1.
		Time.timeScale = 0;
		room.Start();
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("Analytics screen: Customization", log.ToString());
		Assert.Equal("0 0 0 - 0 0", Scene.Outfit(room));
		PlayerPrefs.SetInt("ShirtNo", 1);
		PlayerPrefs.SetInt("PentNo", 2);
		PlayerPrefs.SetInt("HairNo", 3);
		PlayerPrefs.SetInt("HatNo", 0);
		PlayerPrefs.SetInt("ShoeNo", 4);
		// A fresh room is needed because the saved values are read in Start. A single ShoeNo of 4
		// fills both shoe slots, and a saved HatNo of 0 shows hat 0 instead of the dash seen when
		// no HatNo is saved.
		CharacterCustomization loaded = Scene.DressingRoom();
		loaded.Start();
		Assert.Equal("1 2 3 0 4 4", Scene.Outfit(loaded));
	}

	[Fact]
	public void CategoryOpensItsPanelAndMovesTheCamera()
	{
		room.MainPanelFunction(2);
		Assert.True(room.otherPanels.GetChild(2).gameObject.activeSelf);
		Assert.False(room.MainPanel.gameObject.activeSelf);
		Assert.Equal(room.CamMovePoints.GetChild(2).position, room.Camera.position);
		Assert.Equal(room.CamMovePoints.GetChild(2).rotation, room.Camera.rotation);
	}

	[Fact]
	public void BackReturnsTheCameraAndTheSavedOutfit()
	{
		room.Start();
		room.MainPanelFunction(1);
		room.PentsBtnFun(3);
		room.BackToMainFun();
		Assert.Equal(room.CamInitialPoint.position, room.Camera.position);
		Assert.Equal(room.CamInitialPoint.rotation, room.Camera.rotation);
		// PlayerPrefs was cleared, so the saved outfit is all zero and the previewed Pents 3 is
		// dropped.
		Assert.Equal("0 0 0 - 0 0", Scene.Outfit(room));
	}

	[Fact]
	public void LockedItemsArePreviewedUntilDeclined()
	{
		room.Start();
		room.ShirtsBtnFun(1);
		room.PentsBtnFun(2);
		room.HairBtnFun(3);
		room.HatsBtnFun(4);
		room.ShoesBtnFun(2);
		// Each locked pick is shown at once; Shoes 2 sets both shoe slots.
		Assert.Equal("1 2 3 4 2 2", Scene.Outfit(room));
		Assert.True(room.UnlockPanel.gameObject.activeSelf);
		room.UnlockNoBtnFun();
		Assert.Equal("0 0 0 - 0 0", Scene.Outfit(room));
	}

	[Fact]
	public void FreeAndOwnedItemsAreSavedButHatZeroIsNot()
	{
		// This marks shoe 3 as owned, so picking it saves ShoeNo without opening the unlock panel.
		PlayerPrefs.SetInt("ShoesOwn3", 1);
		room.ShoesBtnFun(3);
		room.HairBtnFun(0);
		Assert.False(room.UnlockPanel.gameObject.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("ShoeNo"));
		Assert.True(PlayerPrefs.HasKey("HairNo"));
		room.HatsBtnFun(0);
		Assert.True(room.UnlockPanel.gameObject.activeSelf);
		Assert.False(PlayerPrefs.HasKey("HatNo"));
	}

	[Theory]
	[InlineData(0, "ShirtOwn1", "ShirtNo", 1, "1 Shirts")]
	[InlineData(3, "HatOwn2", "HatNo", 2, "2 Hats")]
	public void YesUnlocksTheItemOfTheActivePanel(int panel, string own, string key, int item, string screen)
	{
		room.MainPanelFunction(panel);
		room.ShirtsBtnFun(1);
		room.HatsBtnFun(2);
		// Both a shirt and a hat are picked, so Yes must choose by the open panel: panel 0 unlocks
		// shirt 1, and panel 3 unlocks hat 2.
		room.UnlockYesFunction();
		Assert.Equal(1, PlayerPrefs.GetInt(own));
		Assert.Equal(item, PlayerPrefs.GetInt(key));
		// Only the shirt case saves ShirtNo, which shows that the other pick is not unlocked as
		// well.
		Assert.Equal(panel == 0, PlayerPrefs.HasKey("ShirtNo"));
		Assert.False(room.UnlockPanel.gameObject.activeSelf);
		Assert.Contains("Analytics screen: " + screen + "\nRewarded video requested", log.ToString());
	}

	[Theory]
	[InlineData(true, "LevelSelection")]
	[InlineData(false, "Main Menu")]
	public void NextAndBackShowLoadingAndLoadTheirScene(bool next, string scene)
	{
		if(next) room.NextBtnFun(); else room.BackBtnFun();
		Assert.True(room.Loading.gameObject.activeSelf);
		Assert.Contains("Scene loaded: " + scene, log.ToString());
	}
}

public class RoadAndFollowerTests {

	[Theory]
	[InlineData(0, 0, 0, -5)]
	[InlineData(90, -5, 0, 0)]
	public void CarDrivesAlongItsOwnAxisAndIsGoneAfterTenSeconds(float turn, float x, float y, float z)
	{
		GameObject car = Scene.Make("Car");
		car.AddComponent<CarMove>();
		car.transform.rotation = Quaternion.Euler(0, turn, 0);
		car.SendMessage("Start");
		Scene.Frame(1, car);
		// The expected points differ only by the yaw: turning (0, 0, -5) by 90 degrees about y
		// gives (-5, 0, 0).
		Assert.True(Vector3.Distance(new Vector3(x, y, z), car.transform.position) < 0.001f);
		Scene.Frame(8, car);
		// After steps of 1 and 8 the car remains; one more step of 1, ten in all, and it compares
		// equal to null.
		Assert.True(car != null);
		Scene.Frame(1, car);
		Assert.True(car == null);
	}

	[Fact]
	public void EffectsRemoveThemselves()
	{
		GameObject smoke = Scene.Make("Smoke");
		smoke.AddComponent<DestroyThis>();
		GameObject spark = Scene.Make("Spark");
		spark.AddComponent<DestroyThisObject>();
		smoke.SendMessage("Start");
		spark.SendMessage("Start");
		// The spark goes between steps 3 and 4, and the smoke goes between steps 6 and 7.
		Scene.Frame(3);
		Assert.True(spark != null);
		Scene.Frame(1);
		Assert.True(spark == null);
		Scene.Frame(2);
		Assert.True(smoke != null);
		Scene.Frame(1);
		Assert.True(smoke == null);
	}

	[Fact]
	public void FollowerHeadsForItsTargetAndWalksWhileFar()
	{
		Transform target = Scene.Make("Player").transform;
		FollowAi follower = Scene.Follower(target);
		target.position = new Vector3(0, 0, 2.1f);
		Scene.Frame(1, follower.gameObject);
		Assert.Equal(target.position, follower.GetComponent<NavMeshAgent>().destination);
		Assert.True(follower.GetComponent<Animator>().GetBool("Walk"));
		// The Walk flag flips between a target at z 2.1 and one at z 2, so the cut-off lies
		// between them.
		target.position = new Vector3(0, 0, 2);
		Scene.Frame(1, follower.gameObject);
		Assert.False(follower.GetComponent<Animator>().GetBool("Walk"));
	}

	[Fact]
	public void FollowerHaltsOnlyForThePlayerInItsTrigger()
	{
		FollowAi follower = Scene.Follower(Scene.Make("Target").transform);
		NavMeshAgent agent = follower.GetComponent<NavMeshAgent>();
		GameObject wall = Scene.Make("Wall");
		follower.gameObject.SendMessage("OnTriggerEnter", wall.AddComponent<Collider>());
		// An untagged collider leaves the speed at the agent's default of 3.5.
		Assert.Equal(3.5f, agent.speed);
		GameObject player = Scene.Make("Player");
		player.tag = "Player";
		follower.gameObject.SendMessage("OnTriggerEnter", player.AddComponent<Collider>());
		Assert.Equal(0, agent.speed);
		follower.gameObject.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
		// Leaving the trigger does not restore 3.5; it sets 0.75.
		Assert.Equal(0.75f, agent.speed);
	}
}
