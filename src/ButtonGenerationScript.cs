/*
 * Places totalLevels level buttons on a circle around parentPanel and shows each as playable or
 * locked against LevelLockManager's count of levels crossed. The first enable builds the buttons;
 * later enables re-read each level number from the button's name to refresh its state. The name
 * format and the prefab's child order (label at 0, lock at 1) tie the two passes together.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;
public class ButtonGenerationScript : MonoBehaviour
{


	public GameObject levelButton;
	public GameObject parentPanel;
	public Sprite levelLockSprite;	
	/// <summary>
	/// Each instance builds its buttons on its own first enable.
	/// Later enables only refresh the lock state of myLevels.
	/// </summary>
	public bool once = false;
	
	public int totalLevels = 10 ;

	public float radius = 1f;
	public float levelButtonWidth =1;
	public float levelButtonHeight=1;
	public List<GameObject> myLevels  = new List<GameObject>();
	
	void Start () {
		
	}
	void OnEnable()
    {
		transform.eulerAngles = Vector3.zero;
		if (!once)
		{
			once = true;
			Initialization();
		}
		else 
		{
			// Indexes myLevels up to totalLevels, so totalLevels must not grow after the first
			// build.
			for (int i = 0; i < totalLevels; i++)
			{
				string tempName;
				tempName = myLevels[i].name;

				string tempText;
				// The prefix "Level - Button " is 15 characters, so "Level - Button 7" yields "7";
				// a name in any other form makes int.Parse throw.
				tempText = tempName.Substring(15, (tempName.Length) - 15);

				tempText = tempText.Trim();

				int tempNumber;
				tempNumber = int.Parse(tempText);

				ButtonSetup tempScript;
				tempScript = myLevels[i].GetComponent<ButtonSetup>();

				// A level is playable when its number is at most the levels crossed; with 3
				// crossed, levels 1 to 3 open and 4 upward stay locked.
				if (tempNumber <= LevelLockManager.instance.getNumberOfLevelsCrossed())
				{
                    tempScript.myText.SetActive(true);
                    tempScript.myButton.enabled = true;
                    tempScript.myLock.SetActive(false);
                }
				else 
				{
					tempScript.myButton.enabled = false;
                    tempScript.myText.SetActive(false);
					tempScript.myLock.SetActive(true);
				}
			}
		}
    }
	void Initialization()
	
	{
		parentPanel.transform.rotation = Quaternion.identity ;
		float unitAngle;
		// Example: 10 levels give 36 degrees per step, and button i sits at angle i*36,
		// counter-clockwise from the right, labelled totalLevels - i, so 10 at 0 degrees and 9 at
		// 36.
		unitAngle = 360f / totalLevels;
		
		float tempAngle;
		tempAngle = 0f;
		
		for (int i = 0; i < totalLevels; i++)
		{
			GameObject tempObj = Instantiate(levelButton);
			tempObj.name = "Level - Button " + (totalLevels - i);
			myLevels.Add(tempObj);
			
			if ((totalLevels - i) > LevelLockManager.instance.getNumberOfLevelsCrossed())
			{
				
				Transform myLock;
				myLock = tempObj.transform.GetChild(1);
				myLock.eulerAngles = new Vector3(myLock.eulerAngles.x, myLock.eulerAngles.y, myLock.eulerAngles.z + tempAngle);
				tempObj.transform.GetChild(0).gameObject.SetActive(false);
				tempObj.GetComponent<Button>().enabled = false;
				
				
				
			}
			
			else
			{
				tempObj.transform.GetChild(1).gameObject.SetActive(false);
			}
			
			Transform tempTextTransform;
			tempTextTransform = tempObj.transform.GetChild(0);
			tempTextTransform.eulerAngles = new Vector3(tempTextTransform.eulerAngles.x, tempTextTransform.eulerAngles.y, tempTextTransform.eulerAngles.z + tempAngle);
			
			
			tempTextTransform.GetComponent<Text>().text = string.Empty + (totalLevels - i);
			
			
			
			Vector3 newPos;
			newPos = new Vector3();
			
			
			
			tempObj.GetComponent<RectTransform>().sizeDelta = new Vector2(levelButtonWidth, levelButtonHeight);
			
			
			
			newPos.x = (Mathf.Cos(i * unitAngle * Mathf.Deg2Rad)) * radius;
			newPos.y = Mathf.Sin(i * unitAngle * Mathf.Deg2Rad) * radius;
			newPos.z = 0f;
			
			tempObj.transform.position = newPos + parentPanel.transform.position;
			
			tempObj.transform.SetParent(parentPanel.transform);
			
			
			tempObj.SetActive(true);
			
			tempAngle = tempAngle + unitAngle;
		}
		
		
	}
	
}
