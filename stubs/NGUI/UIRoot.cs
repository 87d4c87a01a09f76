// Stand-in for NGUI's UIRoot: every root joins the list when it wakes.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public static List<UIRoot> list = new List<UIRoot>();

    void Awake()
    {
        list.Add(this);
    }
}
