// Stand-in for the NGUI widgets that MainProgram uses: they hold what the game sets; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public Color color;
    public string spriteName = "";
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;

    void OnClick()
    {
        if (onClick != null)
            onClick(gameObject);
    }
}
