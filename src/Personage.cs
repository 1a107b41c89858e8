using UnityEngine;

/// <summary>
/// A fighter model; an equipped weapon model is attached under m_WeaponRoot.
/// </summary>
public class Personage : MonoBehaviour {
	public GameObject m_WeaponRoot;
}
