/*
 * Calls the scripts directly in place of the engine's frame loop and input, and logs their state
 * after each step. Each dressing-room button press is followed by one line with the outfit, the
 * camera position and whether the unlock panel is open. The road objects get Start by message and
 * are then stepped eleven times. The follower is stepped with its target far and then near, and
 * then it receives the trigger enter and exit messages.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

Debug.Log("== Dressing room (outfit: the item shown of Shirts, Pents, Hair, Hats, Shoes1, Shoes2)");
CharacterCustomization room = Scene.DressingRoom();
Press("Start", room.Start);
Press("Shirts", () => room.MainPanelFunction(0));
Press("Shirt 3 (locked)", () => room.ShirtsBtnFun(3));
Press("Yes", room.UnlockYesFunction);
Press("Back", () => {
	room.otherPanels.GetChild(0).gameObject.SetActive(false);
	room.MainPanel.gameObject.SetActive(true);
	room.BackToMainFun();
});
Press("Hats", () => room.MainPanelFunction(3));
Press("Hat 2 (locked)", () => room.HatsBtnFun(2));
Press("No", () => {
	room.UnlockNoBtnFun();
	room.UnlockPanel.gameObject.SetActive(false);
});
// Press reads the variable room, so from here on it reports the new instance; saved choices carry
// over because PlayerPrefs is static for the whole run.
room = Scene.DressingRoom();
Press("Scene loaded again, Start", room.Start);
Press("Next", room.NextBtnFun);
Press("Back to menu", room.BackBtnFun);

Debug.Log("== Road");
GameObject car = Scene.Make("Car");
car.AddComponent<CarMove>();
GameObject smoke = Scene.Make("Smoke");
smoke.AddComponent<DestroyThis>();
GameObject spark = Scene.Make("Spark");
spark.AddComponent<DestroyThisObject>();
GameObject[] road = { car, smoke, spark };
foreach(GameObject obj in road)
{
	// With no frame loop, Start reaches each object only through this message.
	obj.SendMessage("Start");
}
for(int t=1; t<=11; t++)
{
	Scene.Frame(1, road);
	string gone = "";
	foreach(GameObject obj in road)
	{
		// A gone object compares equal to null, yet the reference is still live, so its name can
		// still be read.
		gone += obj == null ? " " + obj.name : "";
	}
	Debug.Log("t=" + Time.time + " car at " + car.transform.position + " gone:" + (gone == "" ? " none" : gone));
}

Debug.Log("== Follower");
GameObject player = Scene.Make("Player");
player.tag = "Player";
Collider playerCollider = player.AddComponent<Collider>();
player.transform.position = new Vector3(0, 0, 10);
FollowAi follower = Scene.Follower(player.transform);
Scene.Frame(1, follower.gameObject);
Follow("Target far");
player.transform.position = new Vector3(0, 0, 1);
Scene.Frame(1, follower.gameObject);
Follow("Target near");
// The collider is passed as OnTriggerEnter's one argument.
follower.gameObject.SendMessage("OnTriggerEnter", playerCollider);
Follow("Player enters trigger");
follower.gameObject.SendMessage("OnTriggerExit", playerCollider);
Follow("Player leaves trigger");

void Press(string button, Action press)
{
	press();
	Debug.Log("[" + button + "] outfit " + Scene.Outfit(room) + "; camera at " + room.Camera.position
		+ "; unlock panel open: " + room.UnlockPanel.gameObject.activeSelf);
}

void Follow(string step)
{
	NavMeshAgent agent = follower.GetComponent<NavMeshAgent>();
	Debug.Log("[" + step + "] destination " + agent.destination + ", Walk "
		+ follower.GetComponent<Animator>().GetBool("Walk") + ", speed " + agent.speed);
}
