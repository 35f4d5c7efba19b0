using UnityEngine;
using UnityEngine.UI;

public class ArenaUI : MonoBehaviour 
{
	public CanvasGroup killsGroup;
	[SerializeField] Text killsText;

	public void NewKill()
	{
		killsText.text = GetComponent<Arena>().killedEnemys.ToString();
	}
}
