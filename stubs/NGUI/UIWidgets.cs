// Stand-in for the NGUI widgets (UILabel, UISprite, UI2DSprite, UITexture, UIButton, UIProgressBar).
using UnityEngine;

/// <summary>A text widget.</summary>
public class UILabel : MonoBehaviour
{
    public string text = "";
    public float alpha = 1f;
}

/// <summary>An atlas sprite widget; fillAmount 0..1 is the filled part.</summary>
public class UISprite : MonoBehaviour
{
    public string spriteName = "";
    public float fillAmount = 1f;
    public int depth;
}

/// <summary>A widget that draws a Unity sprite.</summary>
public class UI2DSprite : MonoBehaviour
{
    public int height = 100;
    public Color color = Color.white;
}

/// <summary>A widget that draws a texture.</summary>
public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
}

/// <summary>A button; its normal sprite is the one the sprite on its object shows while idle.</summary>
public class UIButton : MonoBehaviour
{
    string normal;

    public string normalSprite
    {
        get { return normal; }
        set
        {
            normal = value;
            UISprite sprite = GetComponent<UISprite>();
            if (sprite != null) sprite.spriteName = value;
        }
    }
}

/// <summary>A progress bar whose value stays within 0..1.</summary>
public class UIProgressBar : MonoBehaviour
{
    float current;

    public float value
    {
        get { return current; }
        set { current = Mathf.Clamp01(value); }
    }
}
