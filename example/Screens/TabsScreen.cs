using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Three tabs under a tab manager, each with its content; one is open and wide at a time.
/// </summary>
public static class TabsScreen
{
    public static void Build()
    {
        var root = Scene.Root("Tabs");

        var manager = Scene.Add<TabManager>("TabManager", root);
        manager.TabOptions.OpenTabSize = 300;
        manager.TabOptions.ClosedTabSize = 100;
        manager.PageTabs = Enumerable.Range(1, 3).Select(i => Tab(manager, i)).ToList();

        root.SetActive(true);
    }

    /// <summary>
    /// A narrow tab whose button opens it, with its hidden content.
    /// </summary>
    private static ResizableTab Tab(TabManager manager, int number)
    {
        var tab = Scene.Add<ResizableTab>(string.Format("Tab{0}", number), manager.gameObject);
        tab.TabLayoutElement = tab.gameObject.AddComponent<LayoutElement>();
        tab.TabLayoutElement.preferredWidth = manager.TabOptions.ClosedTabSize;
        var content = Scene.Text(string.Format("Tab{0}Content", number), tab.gameObject);
        content.text = string.Format("The content of tab {0}.", number);
        content.gameObject.SetActive(false);
        tab.TabContent = content.gameObject;
        tab.gameObject.AddComponent<Button>().onClick.AddListener(() => manager.OpenTab(tab));
        return tab;
    }
}
