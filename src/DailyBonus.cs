using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows a streak of up to five days and pays coins for the current day when the panel is closed.
/// </summary>
public class DailyBonus : MonoBehaviour 
{
	[SerializeField] FadeGroup mainGroup;
	[SerializeField] FadeGroup dailyBonus;
	[SerializeField] List<CanvasGroup> days;

	int bonusID = 0;

	// Days since 1 January of the year 1, so that gaps and paid days count across months and years.
	static int Today { get { return (System.DateTime.Today - System.DateTime.MinValue).Days; } }

	void Start () 
	{
		int lastDay = PlayerPrefs.GetInt("LastDay");
		if(lastDay == 0)
		{
			lastDay = Today;
			PlayerPrefs.SetInt("LastDay", lastDay);
		}

		// Streak length is the gap in days, kept in 0..5. For example, LastDay three days before
		// today gives 3, so bonusID is 4.
		int bonusId = Today - lastDay;
		bonusId = Mathf.Abs(bonusId);
		bonusId = Mathf.Clamp(bonusId, 0, 5);

		// A gap of five or more restarts the streak at day one, counted from today.
		if(bonusId > 4)
		{
			bonusId = 0;
			lastDay = Today;
			PlayerPrefs.SetInt("LastDay", lastDay);
		}

		bonusID = bonusId + 1;
		// days needs at least five entries, because bonusID can reach 5.
		for(int i = 0; i < bonusID; i++)
		{
			days[i].alpha = 1;
		}
	}
	
	public void Complete()
	{
		int lastDayGet = PlayerPrefs.GetInt("LastDayGet");
		// Pays at most once per calendar day. The panel closes whether or not coins were paid.
		if(Today != lastDayGet)
		{
			PlayerPrefs.SetInt("LastDayGet", Today);
			switch(bonusID) 
			{
				case 1:
					PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+100);
					break;
				case 2:
					PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+300);
					break;
				case 3:
					PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+500);
					break;
				case 4:
					PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+1000);
					break;
				case 5:
					PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+1000);
					break;
			}
		}

		dailyBonus.Fade();
		mainGroup.UnFade();
	}
}
