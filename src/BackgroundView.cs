/*
 * Exposes the serialized camera and recolours the scene by setting that camera's background
 * colour.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class BackgroundView : View
{
    [SerializeField]
    private Camera camera;

    public Camera cam
    {
        get
        {
            return camera;
        }
    }

    public void SetColor(Color color)
    {
        camera.backgroundColor = color;
    }
}
