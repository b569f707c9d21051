/*
 * Keeps one page tab open at a time. Start links each tab to this manager and opens the first tab.
 * OpenTab closes the previously open tab and shrinks it to ClosedTabSize, then opens the chosen
 * tab and widens it to OpenTabSize.
 */
using System.Collections.Generic;
using UnityEngine;

public class TabManager : MonoBehaviour
{
	public List<ResizableTab> PageTabs;
	public ResizableTab CurrentlyOpenTab;

	[SerializeField] public TabOptions TabOptions;
	private ResizableTab _lastOpenTab;

	public void Awake()
	{
		
	}

	public void Start ()
	{
		foreach (var pageTab in PageTabs)
		{
			pageTab.TheTabManager = this;
		}
		// This runs before CurrentlyOpenTab is assigned, so any tab already held there is treated
		// as the previous tab and closed.
		OpenTab(PageTabs[0]);
		CurrentlyOpenTab = PageTabs[0];
	}

	public void OpenTab(ResizableTab resizableTab)
	{
		// IndexOf gives -1 for a tab not in PageTabs, and indexing with -1 throws, so only listed
		// tabs can be opened.
		var tabNum = PageTabs.IndexOf(resizableTab);
		var theTab = PageTabs[tabNum];

		_lastOpenTab = CurrentlyOpenTab;
		CurrentlyOpenTab = theTab;

		// The previous tab is closed before this one opens, so reopening the current tab leaves it
		// open and wide.
		ClosePreviousTab();
		theTab.InitOpen();

		theTab.TabLayoutElement.preferredWidth = TabOptions.OpenTabSize;
	}

	private void ClosePreviousTab()
	{
		if (_lastOpenTab == null) return;

		_lastOpenTab.InitClosed();
		_lastOpenTab.TabLayoutElement.preferredWidth = TabOptions.ClosedTabSize;
	}
}

/// <summary>
/// Preferred widths for the open tab and for closed tabs.
/// </summary>
[System.Serializable]
public class TabOptions
{
	public int OpenTabSize;
	public int ClosedTabSize;
}
