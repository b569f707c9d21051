/*
 * Builds the title screen in code under one root. It sets up the title and loading texts, a
 * spinner turning clockwise, and a swatch whose two colours are picked by index from two buttons.
 * A relay object's enable, pointer and selection events all write a state word into one shared
 * text, and a button switches the relay on and off so its enable and disable events can be seen.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The title and loading screen, with the small UI parts: a turning sprite, a recoloured swatch and
/// an object carrying the enable, pointer and selection relays.
/// </summary>
public static class TitleScreen
{
    public static void Build()
    {
        var root = Scene.Root("Title");

        var title = Scene.Add<MainTitle>("MainTitle", root);
        title.MainTitleText = Scene.Text("MainTitleText", title.gameObject);

        var loading = Scene.Add<LoadingScreen>("LoadingScreen", root);
        loading.LoadingText = Scene.Text("LoadingText", loading.gameObject);
        loading.LoadingText.text = "Loading";

        var spinner = Scene.Add<RotateSprite>("Spinner", root);
        spinner.gameObject.AddComponent<Image>();
        spinner.Speed = 90;
        spinner.Clockwise = true;

        // The colours are added in this order so that index 0 is red and index 1 is blue, matching
        // the two buttons below.
        var swatch = Scene.Add<Image>("Swatch", root).gameObject.AddComponent<SetGraphicColor>();
        swatch.AvailableColors.Add(new Color(1, 0, 0));
        swatch.AvailableColors.Add(new Color(0, 0, 1));
        Scene.Button("ColorRed", root, () => swatch.SetColor(0));
        Scene.Button("ColorBlue", root, () => swatch.SetColor(1));

        var relayState = Scene.Text("RelayState", root);
        var relay = Scene.Add("Relay", root);
        var enableDisable = relay.AddComponent<EnableDisableEvent>();
        enableDisable.OnEnableEvent.AddListener(() => relayState.text = "Enabled");
        enableDisable.OnDisableEvent.AddListener(() => relayState.text = "Disabled");
        var enterExit = relay.AddComponent<MouseEnterExitEvent>();
        enterExit.OnPointerEnterEvent.AddListener(() => relayState.text = "Pointer in");
        enterExit.OnPointerExitEvent.AddListener(() => relayState.text = "Pointer out");
        var selectDeselect = relay.AddComponent<SelectDeselectEvent>();
        selectDeselect.OnSelectEvent.AddListener(() => relayState.text = "Selected");
        selectDeselect.OnDeselectEvent.AddListener(() => relayState.text = "Deselected");
        // Flipping activeSelf turns the relay off and on, which raises its OnDisable and OnEnable
        // relays in turn.
        Scene.Button("ToggleRelay", root, () => relay.SetActive(!relay.activeSelf));

        root.SetActive(true);
    }
}
