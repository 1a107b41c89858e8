/*
 * Runs the weapon shop and equips every character with the chosen weapon. Awake builds the weapons
 * list from the grid's children in order and gives each entry a price and damage bonus by index.
 * ClickWeapon either toggles equipping for bought entries or opens the askPanel confirmation,
 * whose BuySuccess or BuyCansel handler reads the shared currentWeapon. Equipping spawns a copy of
 * the weapon prefab under each character's weapon root, placed from the per-index position and
 * rotation tables, and adds the weapon's bonus to UFE attack damage. Disarming restores damage to
 * each character's strength and destroys those copies.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WeaponControl : MonoBehaviour
{
    
    public GameObject askPanel, grid;
    public Sprite checkOn;
    public Weapon currentWeapon;

    public List<Weapon> weapons = new List<Weapon>();
    /// <summary>
    /// Spawned weapon copies indexed by character, so at most five characters can be armed.
    /// </summary>
    private GameObject[] armedWeapon = new GameObject[5];
    /// <summary>
    /// Local offsets inside the weapon root, indexed like the weapons list; there are fifteen
    /// entries, so equipping relies on the weapon index staying below fifteen.
    /// </summary>
    public Vector3[] positions = new Vector3[]{
        new Vector3(-0.078f,0.105f,0.037f), 
        new Vector3(-0.0482f,0.105f,0.037f), 
        new Vector3(-0.002f,0.099f,0.037f),
        new Vector3(-0.231f,0.17f,0.037f),
        new Vector3(-0.048f,0.105f,0.037f),
        new Vector3(-0.048f,0.105f,0.037f),
        new Vector3(-0.229f,0.162f,0.037f),
        new Vector3(-0.083f,0.105f,0.037f),
        new Vector3(-0.113f,0.129f,0.037f),
        new Vector3(-0.15f,0.15f,0.037f),
        new Vector3(-0.15f,0.15f,0.037f),
        new Vector3(-0.15f,0.15f,0.037f),
        new Vector3(-0.15f,0.15f,0.037f),
        new Vector3(-0.15f,0.14f,0.037f),
        new Vector3(-0.228f,0.16f,0.037f)
    };
    
    /// <summary>
    /// Euler angles in degrees, paired index for index with positions.
    /// </summary>
    public Vector3[] rotations = new Vector3[]{
        new Vector3(75f,-90f,0f),
        new Vector3(75f,-90f,0f),
        new Vector3(75f,-90f,0f),
        new Vector3(-75f,90f,0f),
        new Vector3(-75f,90f,0f),
        new Vector3(0f,0f,75f),
        new Vector3(75f,-90f,0f),
        new Vector3(75f,-90f,0f),
        new Vector3(0f,180f,-75f),
        new Vector3(75f,-90f,0f),
        new Vector3(75f,-90f,0f),
        new Vector3(0f,180f,-75f),
        new Vector3(75f,-90f,0f),
        new Vector3(75f,-90f,0f),
        new Vector3(-75f,90f,0f)
    };

    void Awake()
    {
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            weapons.Add(grid.transform.GetChild(i).GetComponent<Weapon>());
            // Price and bonus grow linearly with grid position: index 0 costs 200 and adds 10
            // damage, while index 2 costs 600 and adds 30.
            weapons[i].prise = 200 + (i * 200);
            // Each entry takes a fifth of the screen width in the layout.
            weapons[i].GetComponent<LayoutElement>().preferredWidth = Screen.width / 5f;
            weapons[i].statsWeapon = 10 + (i * 10);
        }
        GetComponent<StatsControl>().GetMoney();
    }

    void Start()
    {
        // The scene starts unarmed, which also clears active flags and sets damage back to base
        // strength.
        DisArmedPersons();
    }

    void SetUpWeapons()
    {
       
    }

    public void UpdateWeapons()
    {
        // Loops by grid child count, so it assumes weapons still holds exactly one entry per child
        // as built in Awake.
        for(int i = 0; i < grid.transform.childCount; i++)
        {
            weapons[i].UpdateVisual();
        }
    }

    public void ResetWeapons()
    {
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            weapons[i].isActive = false;
            weapons[i].UpdateVisual();
        }
    }

    /// <summary>
    /// There are four outcomes: a bought, active entry is unequipped; a bought, inactive entry
    /// becomes the only equipped one; an unbought, affordable entry opens the purchase prompt;
    /// anything else opens the shop window.
    /// </summary>
    public void ClickWeapon(Weapon weapon)
    {
        if(weapon.isBuy)
        { 
            if(weapon.isActive)
            {
                weapon.isActive = false;
                weapon.transform.GetChild(1).gameObject.SetActive(false);
                DisArmedPersons();
                currentWeapon = null;
            }
            else
            {
                // Disarming first destroys the previous copies and resets damage to strength.
                // Without it, ArmedPersons' += would stack bonuses from several weapons.
                DisArmedPersons();
                ResetWeapons();
                weapon.isActive = true;
                weapon.transform.GetChild(1).gameObject.SetActive(true);
                weapon.transform.GetChild(1).GetComponent<Image>().sprite = checkOn;
                ArmedPersons(weapon);
                currentWeapon = weapon;
            }
        }
        else
        {
            if(weapon.isAvaliable)
            {
                // The prompt is the localized "buyFor" text followed by the price and a question
                // mark; currentWeapon is remembered for BuySuccess.
                askPanel.transform.GetChild(0).transform.GetChild(2).GetComponent<Text>().text = TextReplace.FirstUpper("buyFor") + weapon.prise.ToString() + "?";
                askPanel.SetActive(true);
                currentWeapon = weapon;
            }        
            else
            {
                ShopWindow.Instance.ShowShop();
            }
        }
    }

    void ArmedPersons(Weapon weapon)
    {
        // The weapon's list index selects its position and rotation entries.
        int weaponIndex = weapons.IndexOf(weapon);
        CharacterControl character = GetComponent<CharacterControl>();
        for (int i = 0; i < character.allCharacters.Count; i++)
        {

            character.allCharacters[i].prefab.GetComponent<Animator>().SetBool("isArmed", true);
            GameObject wp = Instantiate(weapon.pref);
            wp.transform.parent = character.allCharacters[i].prefab.gameObject.GetComponent<Personage>().m_WeaponRoot.transform;
            wp.transform.localScale = Vector3.one;
            wp.transform.localPosition = positions[weaponIndex];
            wp.transform.localRotation = Quaternion.Euler(rotations[weaponIndex].x, rotations[weaponIndex].y, rotations[weaponIndex].z);
            armedWeapon[i] = wp;
            // The character named "pig" hides its first child while armed, and DisArmedPersons
            // shows it again.
            if (character.allCharacters[i].name == "pig")
            {
                character.allCharacters[i].prefab.transform.GetChild(0).gameObject.SetActive(false);
            }          
            // Config character i is assumed to match allCharacters[i]. Only the first hit of each
            // attack move in moves[0] gets the bonus, and moves without hits are skipped; for
            // example, strength 15 with the weapon at index 1 gives damageOnHit 35.
            for(int j = 0; j < UFE.config.characters[i].moves[0].attackMoves.Length; j++)
            {
                if (UFE.config.characters[i].moves[0].attackMoves[j].hits.Length > 0)
                {
                    UFE.config.characters[i].moves[0].attackMoves[j].hits[0].damageOnHit += weapons[weaponIndex].statsWeapon;
                }
            }
        }
    }

    void DisArmedPersons()
    {
        // Clears every entry's active flag before stripping the weapons.
        ResetWeapons();
        currentWeapon = null;
        CharacterControl character = GetComponent<CharacterControl>();
        for(int i = 0; i < character.allCharacters.Count; i++)
        {
            character.allCharacters[i].prefab.GetComponent<Animator>().SetBool("isArmed", false);
            if (character.allCharacters[i].name == "pig")
            {
                character.allCharacters[i].prefab.transform.GetChild(0).gameObject.SetActive(true);
            }
            for (int j = 0; j < UFE.config.characters[i].moves[0].attackMoves.Length; j++)
            {
                if(UFE.config.characters[i].moves[0].attackMoves[j].hits.Length > 0)
                {
                    // This is an assignment rather than a subtraction, so damage returns to
                    // strength however many bonuses were applied.
                    UFE.config.characters[i].moves[0].attackMoves[j].hits[0].damageOnHit = character.allCharacters[i].strength;
                }
            }
            // Base strength is restored from defaultStrenghStats by the same character index.
            character.allCharacters[i].defStrength = character.defaultStrenghStats[i];
        }
        // Removes the copies spawned by the last ArmedPersons call.
        for (int i = 0; i < armedWeapon.Length; i++)
        {
            Destroy(armedWeapon[i]);
        }
    }

    /// <summary>
    /// Relies on currentWeapon having been set by ClickWeapon's prompt branch. It deducts the price
    /// and stores the purchase under "weapon" plus the list index, but it neither redraws the
    /// entries nor equips the weapon.
    /// </summary>
    public void BuySuccess()
    {
        int money = PlayerPrefs.GetInt("money");
        money -= currentWeapon.prise;
        PlayerPrefs.SetInt("money", money);
        currentWeapon.isBuy = true;
        GetComponent<StatsControl>().GetMoney();
        PlayerPrefs.SetInt("weapon" + weapons.IndexOf(currentWeapon), 1);
        askPanel.SetActive(false);
    }

    /// <summary>
    /// Only closes the prompt; currentWeapon keeps the last clicked entry.
    /// </summary>
    public void BuyCansel()
    {
        askPanel.SetActive(false);
    }

    public void UpdateAllVisual()
    {
        foreach (Weapon w in weapons)
        {
            w.UpdateVisual();
        }
    }

   
}
