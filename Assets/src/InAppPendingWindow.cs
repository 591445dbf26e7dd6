/*
 * Shown while an in-app purchase is pending. OnPurchaseSuccess starts the receipt-validation
 * animation and the window then waits for the server's resolution. A successful resolution closes
 * the window; a failed one plays ValidateReceiptFailed and leaves it open. OnPurchaseFailed closes
 * it at once.
 */
using Assets.Scripts.Scenes.Shared.Windows;
using StormTypes.Messages.FromServer.Shop;
using UnityEngine;
using UnityEngine.EventSystems;

public class InAppPendingWindow : BasicWindow {

    [SerializeField]
    private Animator animator;

    public override bool ShowOneByOneRequired
    {
        get { return false; }
    }

    /// <summary>
    /// Empty override, so clicking this window does nothing.
    /// </summary>
    public override void OnPointerClick(PointerEventData eventData)
    {
    }

    public static InAppPendingWindow Create()
    {
        var window = CreateWindow<InAppPendingWindow>(PrefabName.InAppPendingWindow);

        return window;
    }

    public void OnPurchaseSuccess()
    {
        animator.SetTrigger("ValidatingReceipt");
    }

    public void OnPurchaseFailed()
    {
        CloseWindow();
    }

    public void ProcessResolution(InAppPurchaseResolutionMessage e)
    {
        if (e.IsSuccess)
        {
            CloseWindow();
        }
        else
        {
            animator.SetTrigger("ValidateReceiptFailed");
        }
    }
}
