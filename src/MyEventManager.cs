/*
 * A static hub for four parameterless game events. Each Send method invokes its event only when it
 * has subscribers, so sending before anything listens does nothing. Listeners such as PauseManager
 * subscribe in OnEnable and unsubscribe in OnDisable.
 */
using UnityEngine;

public class MyEventManager : MonoBehaviour {

	public delegate void Alert();

	public static event Alert pauseEvent;
	public static event Alert startGameEvent;
	public static event Alert showControlsEvent;
	public static event Alert hideControlsEvent;

	public static void SendPauseEvent()
	{
		if (MyEventManager.pauseEvent != null ) 
		{
			MyEventManager.pauseEvent();
		}
	}
	public static void SendStartGameEvent()
	{
		if (MyEventManager.startGameEvent != null ) 
		{
			MyEventManager.startGameEvent();
		}
	}

	public static void SendHideControlsEvent()
	{
		if (MyEventManager.hideControlsEvent != null ) 
		{
			MyEventManager.hideControlsEvent();
		}
	}

	public static void SendShowControlsEvent()
	{
		if (MyEventManager.showControlsEvent != null ) 
		{
			MyEventManager.showControlsEvent();
		}
	}
}
