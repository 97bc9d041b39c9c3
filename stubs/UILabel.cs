// Stand-in for NGUI's text label: it only holds its text.
using UnityEngine;

public class UILabel : MonoBehaviour {
    public string text;
}
