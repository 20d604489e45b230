/*
 * A confirmation window shows a formatted price and closes itself after running the confirm or
 * cancel callback, if that callback was set. Callers should set the price and callbacks before the
 * user clicks either button.
 */
using UnityEngine;
using UnityEngine.UI;

public class PremiumConfirmationController : WindowController {
    
    public Text amountText;

    public delegate void ConfirmCallback();
    public delegate void CancelCallback();

    private ConfirmCallback okCallback;
    private CancelCallback cancelCallback;

    public void SetPrice(long price)
    {
        amountText.text = MinoVo.Util.FormatCurrency(price);      
    }

    /// <summary>
    /// Each call replaces both stored callbacks, so omitting the cancel argument clears any earlier
    /// cancel callback.
    /// </summary>
    public void SetCallback(ConfirmCallback okCallback, CancelCallback cancelCallback = null)
    {
        this.okCallback = okCallback;
        this.cancelCallback = cancelCallback;
    }

    public void OnYesClicked()
    {
        // With no confirm callback set, the window still closes.
        if (okCallback != null)
        {
            okCallback();

        }

        Close();
    }

    public void OnCancelClicked()
    {
        if (cancelCallback != null)
        {
            cancelCallback();
        }

        Close();
    }
}
