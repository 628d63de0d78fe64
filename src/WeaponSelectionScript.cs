/*
 * Weapon-selection menu that records the chosen weapon in the shared Constants.currentWeapon and
 * moves to level selection or the main menu. Each of the five buttons maps by index to a weapon
 * id. A value of 0 means no weapon is chosen yet, and in that state the select button stays
 * hidden.
 */
using UnityEngine;
using UnityEngine.UI;
public class WeaponSelectionScript : MonoBehaviour
{
    public Button SelectButton;
    /// <summary>
    /// Tick markers, one per weapon button; they must be assigned in the inspector, because
    /// ChangeWeapon and Start dereference all five.
    /// </summary>
    public Image[] okImage = new Image[5];
    [HideInInspector]
    public int[] weaponIds = new int[5];
    public void Select()
    {
        GetComponent<AudioSource>().Play();
        Application.LoadLevel("Level_Selection");
    }
    public void Back()
    {
        GetComponent<AudioSource>().Play();
        Application.LoadLevel("Main_Menu");
    }
    public void ChangeWeapon(int WeaponButtonNo)
    {
        GetComponent<AudioSource>().Play();
        for (int i = 0; i < 5; i++)
        {
            okImage[i].gameObject.SetActive(false);
        }
        // Only the pressed button's marker stays visible; WeaponButtonNo must be 0–4.
        okImage[WeaponButtonNo].gameObject.SetActive(true);
        Constants.currentWeapon = weaponIds[WeaponButtonNo];
        SelectButton.gameObject.SetActive(true);
    }
    /// <summary>
    /// Reverse lookup from weapon id to button index; it falls back to 0 when no id matches.
    /// </summary>
    private int getWeaponButtonIndex()
    {
        for (int i = 0; i < 5; i++)
        {
            if (Constants.currentWeapon == weaponIds[i])
            {
                return i;
            }
        }
        return 0;
    }
    void Start()
    {
        weaponIds[0] = 1;
        weaponIds[1] = 2;
        weaponIds[2] = 3;
        weaponIds[3] = 4;
        weaponIds[4] = 5;
        // The select button is hidden until a weapon exists; ChangeWeapon shows it again.
        if (Constants.currentWeapon == 0)
        {
            SelectButton.gameObject.SetActive(false);
        }
        for (int i = 0; i < 5; i++)
        {
            okImage[i].gameObject.SetActive(false);
        }
        if (Constants.currentWeapon != 0)
        {
            okImage[getWeaponButtonIndex()].gameObject.SetActive(true);
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("Main_Menu");
        }
    }
}
