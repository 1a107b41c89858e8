/*
 * Makes its Button raise the shared pause event on click; the show and hide helpers toggle the
 * object's active state.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseButton : MonoBehaviour 
{

	void Start ()
	{
		gameObject.GetComponent<Button>().onClick.AddListener(SendPauseEvent);
	}

	private void ShowPauseButton()
	{
		gameObject.SetActive( true );
	}

	private void HidePauseButton()
	{
		gameObject.SetActive( false );
	}

	private void SendPauseEvent()
	{
		MyEventManager.SendPauseEvent();
	}
}
