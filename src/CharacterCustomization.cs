/*
 * Lets the player preview and pick shirts, pants, hair, hats and shoes, and saves each choice in
 * PlayerPrefs. Each category is a parent object, and its one active child is the chosen item.
 * Start shows the saved outfit, and MainPanelFunction opens a category panel and moves the camera.
 * The per-category button methods preview an item, then either save it if it is owned or show the
 * unlock panel. UnlockYesFunction saves the pending index for whichever category panel is open,
 * while UnlockNoBtnFun drops previews by restoring the saved outfit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CharacterCustomization : MonoBehaviour {


	public Transform Camera;
	/// <summary>
	/// Child i is the camera pose for category panel i, the same index that is passed to
	/// MainPanelFunction.
	/// </summary>
	public Transform CamMovePoints;
	public Transform CamInitialPoint;

	public Transform otherPanels,MainPanel;//All Other Panels
	public Transform UnlockPanel;

	public Transform Loading;

	public Transform Shirts,Pents,Hair,Hats, Shoes1,Shoes2;


	/// <summary>
	/// Saved item indices, read once in Start. GetInt returns 0 for a missing key, so a new player
	/// starts on item 0.
	/// </summary>
	int shirtno,pentno,hairno,hatno,shoeno;//No of Items

	/// <summary>
	/// Index of the last item pressed in each category, kept so UnlockYesFunction knows which item
	/// to grant.
	/// </summary>
	int ShirtIndex,PentIndex, HairIndex, HatIndex,ShoeIndex;

	// Use this for initialization
	public void Start () {
		// Restores normal time so time-scaled behaviour in this scene runs even if timeScale was
		// left changed.
		Time.timeScale = 1;
		GoogleAnalyticsV4.instance.LogScreen("Customization");

		shirtno=PlayerPrefs.GetInt("ShirtNo");
		pentno=PlayerPrefs.GetInt("PentNo");
		hairno=PlayerPrefs.GetInt("HairNo");
		// Hats have no default: without a saved HatNo, no hat child is activated.
		if(PlayerPrefs.HasKey("HatNo"))
		{
			hatno=PlayerPrefs.GetInt("HatNo");
		}

		shoeno=PlayerPrefs.GetInt("ShoeNo");

		print("shirt no is :" +shirtno);
		print("pent no is :" +pentno);
		print("hair no is :" +hairno);
		print("hat no is :" +hatno);
		print("shoe no is :" +shoeno);

		Shirts.GetChild(shirtno).gameObject.SetActive(true);
		Pents.GetChild(pentno).gameObject.SetActive(true);
		Hair.GetChild(hairno).gameObject.SetActive(true);
		if(PlayerPrefs.HasKey("HatNo"))
		{
			Hats.GetChild(hatno).gameObject.SetActive(true);
		}

		Shoes1.GetChild(shoeno).gameObject.SetActive(true);
		Shoes2.GetChild(shoeno).gameObject.SetActive(true);
	}
	public void MainPanelFunction(int i)
	{
		otherPanels.GetChild(i).gameObject.SetActive(true);
		MainPanel.gameObject.SetActive(false);
		Camera.position = CamMovePoints.GetChild(i).position;
		Camera.rotation = CamMovePoints.GetChild(i).rotation;
    }

	public void BackToMainFun()
	{
		Camera.position = CamInitialPoint.position;
		Camera.rotation = CamInitialPoint.rotation;
		// Reuses the restore step so any unconfirmed preview is dropped when leaving a category.
		UnlockNoBtnFun();
    }

	public void ShirtsBtnFun(int i)
	{
		ShirtIndex = i;
		
		// Clears a fixed five children, so each category needs at least five or GetChild fails.
		for(int a=0; a<5; a++)
		{
			Shirts.GetChild(a).gameObject.SetActive(false);
		}
		
		// Item 0 is free, and the others need a saved own flag of 1. Example: i=3 with ShirtOwn3
		// unset shows the unlock panel and leaves ShirtNo unchanged.
		if(i>0)
		{
			if(PlayerPrefs.GetInt("ShirtOwn" + i)!=1)
			{
				UnlockPanel.gameObject.SetActive(true);
			}
			else
			{
				PlayerPrefs.SetInt("ShirtOwn" + i, 1);
				PlayerPrefs.SetInt("ShirtNo", i);
				
				print("shirt no is :" +PlayerPrefs.GetInt("ShirtNo"));
				UnlockPanel.gameObject.SetActive(false);
			}
		}
		else if(i==0)
		{
			PlayerPrefs.SetInt("ShirtOwn" + i, 1);
			PlayerPrefs.SetInt("ShirtNo", i);
			
			print("shirt no is :" +PlayerPrefs.GetInt("ShirtNo"));
			UnlockPanel.gameObject.SetActive(false);
		}
		
		// Runs in every branch, so a locked item is still previewed until UnlockNoBtnFun restores
		// the saved one.
		Shirts.GetChild(i).gameObject.SetActive(true);
	}

	public void PentsBtnFun(int i)
	{
		PentIndex = i;

		for(int a=0; a<5; a++)
		{
			Pents.GetChild(a).gameObject.SetActive(false);
		}
		if(i>0)
		{
			if(PlayerPrefs.GetInt("PentOwn" + i)!=1)
			{
				UnlockPanel.gameObject.SetActive(true);
			}
			else
			{
				PlayerPrefs.SetInt("PentOwn" + i, 1);
				PlayerPrefs.SetInt("PentNo", i);
				print("pent no is :" +PlayerPrefs.GetInt("PentNo"));
				UnlockPanel.gameObject.SetActive(false);
			}
		}
		else if(i==0)
		{
			PlayerPrefs.SetInt("PentOwn" + i, 1);
			PlayerPrefs.SetInt("PentNo", i);
			print("pent no is :" +PlayerPrefs.GetInt("PentNo"));
			UnlockPanel.gameObject.SetActive(false);
		}

		Pents.GetChild(i).gameObject.SetActive(true);
	}

	public void HairBtnFun(int i)
	{
		HairIndex = i;

		for(int a=0; a<5; a++)
		{
			Hair.GetChild(a).gameObject.SetActive(false);
		}
		
		if(i>0)
		{
			if(PlayerPrefs.GetInt("HairOwn" + i)!=1)
			{
				UnlockPanel.gameObject.SetActive(true);
			}
			else
			{
				PlayerPrefs.SetInt("HairOwn" + i, 1);
				PlayerPrefs.SetInt("HairNo", i);
				print("hair no is :" +PlayerPrefs.GetInt("HairNo"));
				UnlockPanel.gameObject.SetActive(false);
			}
		}
		else if(i==0)
		{
			PlayerPrefs.SetInt("HairOwn" + i, 1);
			PlayerPrefs.SetInt("HairNo", i);
			print("hair no is :" +PlayerPrefs.GetInt("HairNo"));
			UnlockPanel.gameObject.SetActive(false);
		}

		Hair.GetChild(i).gameObject.SetActive(true);
	}

	public void HatsBtnFun(int i)
	{
		HatIndex = i;

		for(int a=0; a<5; a++)
		{
			Hats.GetChild(a).gameObject.SetActive(false);
		}
		// Unlike the other categories, hats have no free item 0, so HatOwn0 must also be set
		// before hat 0 is saved.
		if(PlayerPrefs.GetInt("HatOwn" + i)!=1)
		{
			UnlockPanel.gameObject.SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt("HatOwn" + i, 1);
			PlayerPrefs.SetInt("HatNo", i);
			print("hat no is :" +PlayerPrefs.GetInt("HatNo"));
			UnlockPanel.gameObject.SetActive(false);
		}
		

		Hats.GetChild(i).gameObject.SetActive(true);
	}

	public void ShoesBtnFun(int i)
	{
		ShoeIndex = i;

		// Both shoe sets are cleared and shown together, always with the same index.
		for(int a=0; a<5; a++)
		{
			Shoes1.GetChild(a).gameObject.SetActive(false);
			Shoes2.GetChild(a).gameObject.SetActive(false);
		}
		if(i>0)
		{
			// The own flag uses the "ShoesOwn" prefix while the selection key is "ShoeNo". Keep
			// both spellings so existing saved data still matches.
			if(PlayerPrefs.GetInt("ShoesOwn" + i)!=1)
			{
				UnlockPanel.gameObject.SetActive(true);
			}
			else
			{
				PlayerPrefs.SetInt("ShoesOwn" + i, 1);
				PlayerPrefs.SetInt("ShoeNo", i);
				print("shoe no is :" +PlayerPrefs.GetInt("ShoeNo"));
				UnlockPanel.gameObject.SetActive(false);
			}
		}
		else if(i==0)
		{
			PlayerPrefs.SetInt("ShoesOwn" + i, 1);
			PlayerPrefs.SetInt("ShoeNo", i);
			print("shoe no is :" +PlayerPrefs.GetInt("ShoeNo"));
			UnlockPanel.gameObject.SetActive(false);
		}
		
		Shoes1.GetChild(i).gameObject.SetActive(true);
		Shoes2.GetChild(i).gameObject.SetActive(true);
	}

	public void UnlockYesFunction()
	{
		// The category is taken from which panel is active, checked in order 0 to 4. The first
		// active panel wins, and if none is active nothing is saved.
		if(otherPanels.GetChild(0).gameObject.activeInHierarchy)
		{
			PlayerPrefs.SetInt("ShirtOwn" + ShirtIndex, 1);
			PlayerPrefs.SetInt("ShirtNo", ShirtIndex);
			GoogleAnalyticsV4.instance.LogScreen(ShirtIndex.ToString() + " Shirts");
        }
		else if(otherPanels.GetChild(1).gameObject.activeInHierarchy)
		{
			PlayerPrefs.SetInt("PentOwn" + PentIndex, 1);
			PlayerPrefs.SetInt("PentNo", PentIndex);
			GoogleAnalyticsV4.instance.LogScreen(PentIndex.ToString() + " Pents");
        }
		else if(otherPanels.GetChild(2).gameObject.activeInHierarchy)
		{
			PlayerPrefs.SetInt("HairOwn" + HairIndex, 1);
			PlayerPrefs.SetInt("HairNo", HairIndex);
			GoogleAnalyticsV4.instance.LogScreen(HairIndex.ToString() + " Hairs");
		}
		else if(otherPanels.GetChild(3).gameObject.activeInHierarchy)
		{
			PlayerPrefs.SetInt("HatOwn" + HatIndex, 1);
			PlayerPrefs.SetInt("HatNo", HatIndex);
			GoogleAnalyticsV4.instance.LogScreen(HatIndex.ToString() + " Hats");
        }
		else if(otherPanels.GetChild(4).gameObject.activeInHierarchy)
		{
			PlayerPrefs.SetInt("ShoesOwn" + ShoeIndex, 1);
			PlayerPrefs.SetInt("ShoeNo", ShoeIndex);
			GoogleAnalyticsV4.instance.LogScreen(ShoeIndex.ToString() + " Shoes");
		}
		UnlockPanel.gameObject.SetActive(false);
		AddsCalling.RewardedVideo();
    }

	public void UnlockNoBtnFun()
	{
		// Clears every child by childCount rather than a fixed five, then re-shows the saved
		// indices so all previews are dropped.
		for(int a=0; a<Shirts.childCount; a++)
		{
			Shirts.GetChild(a).gameObject.SetActive(false);
		}
		for(int a=0; a<Pents.childCount; a++)
		{
			Pents.GetChild(a).gameObject.SetActive(false);
		}
		for(int a=0; a<Hair.childCount; a++)
		{
			Hair.GetChild(a).gameObject.SetActive(false);
		}
		for(int a=0; a<Hats.childCount; a++)
		{
			Hats.GetChild(a).gameObject.SetActive(false);
		}
		for(int a=0; a<Shoes1.childCount; a++)
		{
			Shoes1.GetChild(a).gameObject.SetActive(false);
		}
		for(int a=0; a<Shoes2.childCount; a++)
		{
			Shoes2.GetChild(a).gameObject.SetActive(false);
		}

		Shirts.GetChild(PlayerPrefs.GetInt("ShirtNo")).gameObject.SetActive(true);
		Pents.GetChild(PlayerPrefs.GetInt("PentNo")).gameObject.SetActive(true);
		Hair.GetChild(PlayerPrefs.GetInt("HairNo")).gameObject.SetActive(true);
		if(PlayerPrefs.HasKey("HatNo"))
		{
			Hats.GetChild(PlayerPrefs.GetInt("HatNo")).gameObject.SetActive(true);
		}
		Shoes1.GetChild(PlayerPrefs.GetInt("ShoeNo")).gameObject.SetActive(true);
		Shoes2.GetChild(PlayerPrefs.GetInt("ShoeNo")).gameObject.SetActive(true);
	}

	public void NextBtnFun()
	{
		// Shows the loading overlay before loading by name, so the scene names must match scenes
		// added to the build.
		Loading.gameObject.SetActive(true);
        SceneManager.LoadScene("LevelSelection");
    }

	public void BackBtnFun()
	{
		Loading.gameObject.SetActive(true);
		SceneManager.LoadScene("Main Menu");
    }
}
