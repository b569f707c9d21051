/*
 * Pages through the main info panel for a location and shows that location's title and main
 * content. Next and previous wrap around at the ends, and InitPage swaps which page object is
 * active. SetText is subscribed to the location-viewed event while the component is enabled and
 * reads from the PageInfo table built in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Strings;

public class HotSpotMainInfo : MonoBehaviour
{
    public Text HeaderTitle;
    public Text BodyContent;
    public Text CloseButtonText;
    public Text CurrentPageText;
    public Text ContinueButtonText;

    //Index of the last page
    public int PageCount;

    public List<GameObject> Pages;

    public Dictionary<ELocationIds, string[]> PageInfo;

    private int _currentPageNumber;
    private int _lastPageNumber;

    public void OnEnable()
    {
        Events.Location.OnLocationViewed += SetText;
    }

    public void OnDisable()
    {
        Events.Location.OnLocationViewed -= SetText;
    }

    void Awake()
    {
        // With three pages, PageCount is 2; an empty Pages list makes it -1, and InitPage then
        // fails on Pages[0].
        PageCount = Pages.Count - 1; 
        _currentPageNumber = 0;

        // Here _lastPageNumber is still its default 0, the same as current, so page 0 is turned
        // off and then back on.
        InitPage();
        InitDictionary();
    }

    public void NextPage()
    {
        // The old index is kept so InitPage can hide that page.
        _lastPageNumber = _currentPageNumber;

        if (_currentPageNumber < PageCount)
        {
            _currentPageNumber++;
        }
        else
        {
            // Wrap: with PageCount 2, next from page 2 returns to 0.
            _currentPageNumber = 0;
        }
        InitPage();
    }

    public void PreviousPage()
    {
        _lastPageNumber = _currentPageNumber;
        if (_currentPageNumber > 0)
        {
            _currentPageNumber--;
        }
        else
        {
            // Wrap: previous from page 0 jumps to the last index, e.g. 2.
            _currentPageNumber = PageCount;
        }
        InitPage();
    }

    void InitPage()
    {
        // Deactivate comes before activate, so when both indices match the page stays visible.
        Pages[_lastPageNumber].SetActive(false);
        Pages[_currentPageNumber].SetActive(true);

        // Shown 1-based: index 0 displays "PAGE: 1".
        CurrentPageText.text = string.Format("PAGE: {0}", _currentPageNumber + 1);
    }

    public void InitDictionary()
    {
        // Each entry holds the preview title at index 0 and the main content at index 1. Only
        // LocationA–J are included.
        PageInfo = new Dictionary<ELocationIds, string[]>()
        {
            { ELocationIds.LocationA, new string[]{MapHotSpotContent.HotSpotContent[ELocationIds.LocationA].PreviewTitle, MapHotSpotContent.HotSpotContent[ELocationIds.LocationA].MainContent} },
            { ELocationIds.LocationB, new string[]{MapHotSpotContent.HotSpotContent[ELocationIds.LocationB].PreviewTitle, MapHotSpotContent.HotSpotContent[ELocationIds.LocationB].MainContent} },
            { ELocationIds.LocationC, new string[]{MapHotSpotContent.HotSpotContent[ELocationIds.LocationC].PreviewTitle, MapHotSpotContent.HotSpotContent[ELocationIds.LocationC].MainContent} },
            { ELocationIds.LocationD, new string[]{MapHotSpotContent.HotSpotContent[ELocationIds.LocationD].PreviewTitle, MapHotSpotContent.HotSpotContent[ELocationIds.LocationD].MainContent} },
            { ELocationIds.LocationE, new string[]{MapHotSpotContent.HotSpotContent[ELocationIds.LocationE].PreviewTitle, MapHotSpotContent.HotSpotContent[ELocationIds.LocationE].MainContent} },
            { ELocationIds.LocationF, new string[]{MapHotSpotContent.HotSpotContent[ELocationIds.LocationF].PreviewTitle, MapHotSpotContent.HotSpotContent[ELocationIds.LocationF].MainContent} },
            { ELocationIds.LocationG, new string[]{MapHotSpotContent.HotSpotContent[ELocationIds.LocationG].PreviewTitle, MapHotSpotContent.HotSpotContent[ELocationIds.LocationG].MainContent} },
            { ELocationIds.LocationH, new string[]{MapHotSpotContent.HotSpotContent[ELocationIds.LocationH].PreviewTitle, MapHotSpotContent.HotSpotContent[ELocationIds.LocationH].MainContent} },
            { ELocationIds.LocationI, new string[]{MapHotSpotContent.HotSpotContent[ELocationIds.LocationI].PreviewTitle, MapHotSpotContent.HotSpotContent[ELocationIds.LocationI].MainContent} },
            { ELocationIds.LocationJ, new string[]{MapHotSpotContent.HotSpotContent[ELocationIds.LocationJ].PreviewTitle, MapHotSpotContent.HotSpotContent[ELocationIds.LocationJ].MainContent} },

        };
    }

    void SetText(ELocationIds locationId)
    {
        // An id outside the table throws KeyNotFoundException. Unity runs Awake before OnEnable
        // for a component, so the table already exists when this handler is first subscribed.
        HeaderTitle.text = PageInfo[locationId][0];
        BodyContent.text = PageInfo[locationId][1];
    }
}
