/*
 * While enabled, answers each pause event by flipping the UFE paused state.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour 
{

	void Start () 
	{
	
	}

	void OnEnable()
	{
		MyEventManager.pauseEvent += Pause;
	}

	void OnDisable()
	{
		MyEventManager.pauseEvent -= Pause;
	}

	void Pause()
	{
		if (UFE.isPaused())
		{
			UFE.PauseGame(false);
		}else
		{
			UFE.PauseGame(true);
		}
	}
}
