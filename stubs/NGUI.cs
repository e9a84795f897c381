// Stand-in for NGUI, the UI kit: the panel, label and toggle that the menus set. Nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}
