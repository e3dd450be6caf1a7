using UnityEngine;

/// <summary>
/// The menu: each child is a screen, and only the active one is drawn. Controls are laid out in a
/// 1280x720 area that is scaled to fit the screen.
/// </summary>
public class Menu : MonoBehaviour
{
    public static Menu Instance;

    public MenuStyle MenuStyle;

    public bool Loading
    {
        get { return Application.isLoadingLevel; }
    }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Inactive screens are included, so every control is ready before its screen is shown.
        foreach (MenuControl control in GetComponentsInChildren<MenuControl>(true))
        {
            control.Init();
        }
    }

    public void Activate(string screen)
    {
        for (int i = 0; i < transform.childCount; ++i)
        {
            GameObject child = transform.GetChild(i).gameObject;
            child.SetActive(child.name == screen);
        }
    }

    void OnGUI()
    {
        SetMiddleCenterMatrix();
        for (int i = 0; i < transform.childCount; ++i)
        {
            foreach (MenuControl control in transform.GetChild(i).GetComponentsInChildren<MenuControl>())
            {
                control.Draw();
            }
        }
    }

    /// <summary>
    /// Scales the 1280x720 area uniformly to fit the screen and centres it.
    /// </summary>
    public static void SetMiddleCenterMatrix()
    {
        float scale = Mathf.Min(Screen.width / 1280f, Screen.height / 720f);
        Vector3 offset = new Vector3((Screen.width - 1280 * scale) / 2, (Screen.height - 720 * scale) / 2, 0);
        GUI.matrix = Matrix4x4.TRS(offset, Quaternion.identity, new Vector3(scale, scale, 1));
    }
}
