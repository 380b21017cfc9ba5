using System;
using UnityEngine;

public class MButton : MonoBehaviour
{
    public Action<MButton> onClick;

    /// <summary>
    /// Called by the input when the button is clicked.
    /// </summary>
    public void Click()
    {
        if (onClick != null)
            onClick(this);
    }
}
