/*
 * Builds by hand what loading the scene would give: a camera, the GameRoot whose Awake makes the
 * context, and five views parented under the root, with the components and private fields the
 * views read. The screen size is set first because the camera's ScreenToWorldPoint reads it. The
 * views are only woken here. They register and get their mediators at the host's first
 * Engine.RunFrame, when Start walks up to the root.
 */
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the engine's scene loading would make: the main camera, the root that makes the context,
/// and the five views below it, with the components and serialized fields that each reads.
/// </summary>
public class Scene
{
    public readonly Camera camera;
    public readonly GameRoot root;
    public readonly Context context;
    public readonly BackgroundView background;
    public readonly TopPanelView topPanel;
    public readonly Transform topPanelMarker;
    public readonly TouchPanelView touchPanel;
    public readonly UIButtonView uiButton;
    public readonly RewardedLevelIconView rewardedLevelIcon;

    public Scene()
    {
        Screen.width = 768;
        Screen.height = 1024;
        camera = new GameObject().AddComponent<Camera>();
        // Over 1024 pixels of height this spans 16 world units, so a pixel is 1/64 unit and the
        // centre pixel (384, 512) maps to the camera's own position.
        camera.orthographicSize = 8;

        root = new GameObject().AddComponent<GameRoot>();
        context = root.context;

        background = Add<BackgroundView>();
        Engine.SetField(background, "camera", camera);

        topPanel = Add<TopPanelView>();
        topPanel.transform.localPosition = new Vector3(0, 6);
        topPanelMarker = new GameObject().transform;
        topPanelMarker.localPosition = new Vector3(0, 10);
        var topPanelGroup = topPanel.gameObject.AddComponent<CanvasGroup>();
        topPanelGroup.alpha = 0;
        Engine.SetField(topPanel, "startingPositionTransform", topPanelMarker);
        Engine.SetField(topPanel, "canvasGroup", topPanelGroup);

        touchPanel = Add<TouchPanelView>();
        var touchPanelImage = touchPanel.gameObject.AddComponent<Image>();
        touchPanelImage.color = new Color(0, 0, 0, 0);
        Engine.SetField(touchPanel, "image", touchPanelImage);
        Engine.SetField(touchPanel, "menuOpenedAlpha", 0.6f);
        Engine.SetField(touchPanel, "screenshotAlpha", 0.8f);

        uiButton = AddUIButton(false);
        rewardedLevelIcon = Add<RewardedLevelIconView>();
    }

    public UIButtonView AddUIButton(bool lockInteractable)
    {
        var button = Add<UIButtonView>();
        Engine.SetField(button, "image", button.gameObject.AddComponent<Image>());
        Engine.SetField(button, "lockInteractable", lockInteractable);
        return button;
    }

    public T Add<T>() where T : Component
    {
        var component = new GameObject().AddComponent<T>();
        // Setting the parent after AddComponent still works: Awake has already run, but a view
        // looks for its context only at Start.
        component.transform.parent = root.transform;
        return component;
    }
}
