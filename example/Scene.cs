using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Plays the engine's part: builds the scene objects and steps the frames.
/// </summary>
public static class Scene {

	public static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject obj = new GameObject(name);
		obj.transform.SetParent(parent);
		obj.SetActive(active);
		return obj;
	}

	// A parent with five children, each at its own position and turn.
	static Transform Group(string name, bool active)
	{
		Transform group = Make(name).transform;
		for(int a=0; a<5; a++)
		{
			Transform child = Make(name + a, group, active).transform;
			child.position = new Vector3(a, 1, -2);
			child.rotation = Quaternion.Euler(0, a * 20, 0);
		}
		return group;
	}

	/// <summary>
	/// The dressing room: panels in order Shirts, Pents, Hair, Hats, Shoes, and every item hidden.
	/// </summary>
	public static CharacterCustomization DressingRoom()
	{
		CharacterCustomization room = Make("Customization").AddComponent<CharacterCustomization>();
		room.Camera = Make("Camera").transform;
		room.CamInitialPoint = Make("CamInitialPoint").transform;
		room.CamInitialPoint.position = new Vector3(0, 1, -5);
		room.CamMovePoints = Group("CamMovePoints", true);
		room.otherPanels = Group("otherPanels", false);
		room.MainPanel = Make("MainPanel").transform;
		room.UnlockPanel = Make("UnlockPanel", null, false).transform;
		room.Loading = Make("Loading", null, false).transform;
		room.Shirts = Group("Shirts", false);
		room.Pents = Group("Pents", false);
		room.Hair = Group("Hair", false);
		room.Hats = Group("Hats", false);
		room.Shoes1 = Group("Shoes1", false);
		room.Shoes2 = Group("Shoes2", false);
		return room;
	}

	public static FollowAi Follower(Transform target)
	{
		GameObject follower = Make("Follower");
		follower.AddComponent<NavMeshAgent>();
		follower.AddComponent<Animator>();
		FollowAi ai = follower.AddComponent<FollowAi>();
		ai.Target = target;
		follower.SendMessage("Start");
		return ai;
	}

	// Game time moves on, then what is not gone gets Update.
	public static void Frame(float seconds, params GameObject[] objects)
	{
		Time.deltaTime = seconds;
		Time.time += seconds;
		foreach(GameObject obj in objects)
		{
			if(obj != null)
			{
				obj.SendMessage("Update");
			}
		}
	}

	/// <summary>
	/// The shown items of Shirts, Pents, Hair, Hats, Shoes1 and Shoes2, "-" where none is shown.
	/// </summary>
	public static string Outfit(CharacterCustomization room)
	{
		string outfit = "";
		foreach(Transform group in new[] { room.Shirts, room.Pents, room.Hair, room.Hats, room.Shoes1, room.Shoes2 })
		{
			string shown = "";
			for(int a=0; a<group.childCount; a++)
			{
				if(group.GetChild(a).gameObject.activeSelf)
				{
					shown += a;
				}
			}
			outfit += shown == "" ? " -" : " " + shown;
		}
		return outfit.Trim();
	}
}
