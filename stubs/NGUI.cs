// Stand-in for NGUI, the UI library: a button's listener, which a tap reaches as the OnClick
// message, and a label.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    public VoidDelegate onClick;
}

public class UILabel : MonoBehaviour
{
    public string text;
}
