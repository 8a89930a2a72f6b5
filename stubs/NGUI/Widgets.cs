// Stand-in for the NGUI widgets that the game's screens use: plain components that hold what the
// code sets (text, colours, sprite names, tween ends). Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public float alpha = 1f;
    public int width = 100;
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UISprite : UIWidget
{
    public string spriteName = string.Empty;
    public Color gradientTop = Color.white;
    public Color gradientBottom = Color.white;
}

/// <summary>Lays its active children out in one column, cellHeight apart.</summary>
public class UIGrid : MonoBehaviour
{
    public float cellHeight = 100f;

    public void Reposition()
    {
        int row = 0;
        foreach (Transform child in transform.children)
            if (child.gameObject.activeSelf) child.localPosition = new Vector3(0, -cellHeight * row++, 0);
    }
}

/// <summary>A scroll view: ResetPosition scrolls back to the start.</summary>
public class UIScrollView : MonoBehaviour
{
    public float scroll;

    public void ResetPosition() { scroll = 0; }
}

/// <summary>Centers its scroll view on the row that was clicked; counts the clicks.</summary>
public class UICenterOnClick : MonoBehaviour
{
    public int clicks;

    public void OnClick() { clicks++; }
}

/// <summary>Fades its widget from one alpha to another; factor is how far it has gone.</summary>
public class TweenAlpha : MonoBehaviour
{
    public float from = 1f;
    public float to = 1f;
    public float factor;

    public void ResetToBeginning() { factor = 0; }
}

/// <summary>A bar (HP, MP): value runs from 0 (empty) to 1 (full).</summary>
public class UISlider : UIWidget
{
    public float value = 1f;
}
