/*
 * Holds an image and a player-or-enemy type for the inspector; Start does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconChanger : MonoBehaviour {

public Image currentImage;
public typePlayer currentTypeIcon;

void Start ()
{
}	

}
public enum typePlayer {Player, Enemy };
