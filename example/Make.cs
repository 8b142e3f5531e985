using UnityEngine;

/// <summary>
/// The host's scene-building helpers: objects, widgets and cameras as a scene file would hold them.
/// </summary>
public static class Make
{
    public static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The ads hub, kept across scenes: made by the first scene that finds none.
    /// </summary>
    public static void AdsHub()
    {
        if (!MobileAdsManager.main)
        {
            Go("MobileAdsManager").AddComponent<MobileAdsManager>();
        }
    }

    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Go(name, parent, active).AddComponent<T>();
    }

    public static UILabel Label(string name, Transform parent, string text = "")
    {
        UILabel label = Add<UILabel>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// A camera tagged MainCamera (only the active one counts), 10 units in front of its room.
    /// </summary>
    public static Camera RoomCamera(string name, Transform parent)
    {
        Camera camera = Add<Camera>(name, parent);
        camera.tag = "MainCamera";
        camera.transform.localPosition = new Vector3(0, 0, -10);
        return camera;
    }

    /// <summary>
    /// A HUD bar: a fill sprite with its tween, and the percentage label beside it.
    /// </summary>
    public static Transform StatButton(string name, Transform parent)
    {
        Transform button = Go(name, parent).transform;
        Add<UISprite>("SpriteFront", button);
        Go("SpriteProgressBg", button, false);
        foreach (string bar in new[] { "SpriteProgress", "SpriteProgress1" })
        {
            Add<UISprite>(bar, button).gameObject.AddComponent<TweenFill>().enabled = false;
        }
        TweenAlpha fade = Label("CurrentValue", button).gameObject.AddComponent<TweenAlpha>();
        fade.to = 0f;
        fade.enabled = false;
        button.FindChild("CurrentValue").gameObject.SetActive(false);
        return button;
    }

    public static BoxCollider Box(GameObject go, Vector3 size)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        return box;
    }
}
