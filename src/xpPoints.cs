using UnityEngine;

public class xpPoints : MonoBehaviour 
{
	float score; //current score
	float xp; //player xp
	int level; //player level
	int currentLevel;//current level xp to increase to next (base value)
	float gotXP; //total earned xp
	int nextLevel = 2000; //next level xp is avrage of the base value + (player experince according to the level)


	void Start ()
	{
		level = PlayerPrefs.GetInt ("xpLevel"); //set level
		xp = PlayerPrefs.GetFloat ("xpPoints"); //set xp
	}
	void Update()
	{
		score = gameObject.GetComponent<csTempleRun>().m_distanceRun * 5; //traveled distance * 5
	}


	/// <summary>
	/// xp is a percentage of the current level's threshold, with gain = score * 100 / threshold.
	/// Above level 1 the threshold is level * 2000 + 2000, for example 8000 at level 3.
	/// </summary>
	public void setXp()
	{
		if (level == 0) 
		{
			PlayerPrefs.SetInt ("xpLevel", 1);
			level = 1;
		}
		
		if (level == 1) 
		{
			currentLevel = 4000;
			gotXP = score * 100 / currentLevel;
			
			// Reaching 100 raises the level and stores xp as 100.
			if (gotXP + xp >= 100)
			{
				PlayerPrefs.SetInt ("xpLevel", level + 1);
				PlayerPrefs.SetFloat ("xpPoints", 100);
			}
			else
			{
				PlayerPrefs.SetFloat ("xpPoints", gotXP + xp);

			}
			
		}
		
		else
		{
			currentLevel = level * nextLevel + 2000;
			gotXP = score * 100 / currentLevel;
			
			if (gotXP + xp >= 100)
			{
				PlayerPrefs.SetInt ("xpLevel", level + 1);
				PlayerPrefs.SetFloat ("xpPoints", 100);
			}
			else
			{
				PlayerPrefs.SetFloat ("xpPoints", gotXP + xp);
			}
		}

		xp = PlayerPrefs.GetFloat ("xpPoints");
	}

}
