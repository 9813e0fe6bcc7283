/*
 * Shows the top panel when the menu signal carries true and hides it when it carries false,
 * listening only while registered.
 */
using BI.Strange;
using UnityEngine;

public class TopPanelMediator : BIMediator<TopPanelView>
{
    [Inject]
    public ShowHideMenuSignal menuSignal { get; set; }

    public override void OnRegister()
    {
        menuSignal.AddListener(OnMenuSignal);
    }

    private void OnMenuSignal(bool on)
    {
        if (on)
        {
            view.Show();
        }
        else
        {
            view.Hide();
        }
    }

    public override void OnRemove()
    {
        menuSignal.RemoveListener(OnMenuSignal);
    }
}
