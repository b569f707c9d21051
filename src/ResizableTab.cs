using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tab whose width TabManager sets; open, it shows its content.
/// </summary>
public class ResizableTab : MonoBehaviour
{
	public TabManager TheTabManager;
	public LayoutElement TabLayoutElement;
	public GameObject TabContent;

	public void InitOpen()
	{
		TabContent.SetActive(true);
	}

	public void InitClosed()
	{
		TabContent.SetActive(false);
	}
}
