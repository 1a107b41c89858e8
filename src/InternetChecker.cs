/*
 * Polls a server address in an endless coroutine and reports whether it answered with text. A
 * single instance survives scene loads. Each round waits up to maxLoadTime seconds for the
 * request, stores the result in internetState and raises intReach with it. It then pauses
 * updateStatusCooldown seconds before the next round.
 */
using UnityEngine;
using System.Collections;

public class InternetChecker : MonoBehaviour
{
		public delegate void InternetReachability (bool internet);
		public static event InternetReachability intReach;

		public string Server = "http://apple.com";
		
		[System.NonSerialized]
		public float maxLoadTime = 10f;

		[Range(0f, 10f)]
		public float updateStatusCooldown = 5f;
  
		public static bool internetState;
		public static InternetChecker instance = null;  
		bool isConnection;

		void Awake()
		{
				if (instance == null) {
						instance = this;
				} else {
						// The object survives scene loads; a copy from a reloaded scene is removed.
						Destroy (this.gameObject);
						return;
				}
				DontDestroyOnLoad (this.gameObject);
				StartCoroutine ("CheckConnectionToMasterServer");
		}

		private IEnumerator CheckConnectionToMasterServer ()
		{
				while (true) {
						
						//создаем петлю для постоянной проверки соединения
						float timer = 0;
						bool failed = false;
						
						WWW www = new WWW (Server);  
						
						while (!www.isDone) {
								if (timer > maxLoadTime) {
										failed = true;
										break;
								}
								// Unscaled delta time keeps the timeout and cooldown counting
								// while timeScale is 0.
								timer += Time.unscaledDeltaTime;
								yield return null;
				}
			
			// On a timeout internetState keeps its previous value, and that value is reported
			// again below.
			if (failed)
			{
				www.Dispose();
			}				
			else if (string.IsNullOrEmpty(www.text))
			{
						// A finished request with empty text counts as offline.
						internetState = false;
			}
						else
						{
						internetState = true;
						}
						www.Dispose();
						if (internetState) {
								InternetAvailable();
						} else {
								InternetIsNotAvailable();
						}
						float timeCooldown = 0;
						while (timeCooldown < updateStatusCooldown) {
								timeCooldown += Time.unscaledDeltaTime;
								yield return null;
						}
				} 
		}

		void InternetIsNotAvailable ()
		{
				if (intReach != null) {
						intReach (false);
				}
		}

		void InternetAvailable ()
		{
				if (intReach != null) {
						intReach (true);
				}
		}

		IEnumerator WaitForRealSeconds(float delay) {
				float start = Time.realtimeSinceStartup;
				while (Time.realtimeSinceStartup < start + delay) {
						yield return null;
				}
		}
}
