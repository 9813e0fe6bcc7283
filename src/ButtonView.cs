/*
 * Exposes the GameObject's Button, looked up once in Awake; RequireComponent makes sure one
 * exists, so button is set from then on.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ButtonView : View
{
    private Button mButton;

    public Button button
    {
        get
        {
            return mButton;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        mButton = GetComponent<Button>();
    }
}
