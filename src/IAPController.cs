using UnityEngine;
using Lean.Localization;

/// <summary>
/// Stand-in for the billing service (not in this repository). It answers unpaid: a purchase or a
/// restore ends the waiting spinner and tells the player nothing was bought or restored. Only a
/// test may make it answer paid, through AnswerPaidForTest.
/// </summary>
public class IAPController : MonoBehaviour
{
    public static IAPController Instance { get; private set; }

    private const string RemoveAdsKey = "RemoveAds";

    private Dialog dialog;

    private bool answerPaid;

    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Keeps the scene's dialog, where the store's answers are shown.
    /// </summary>
    public void UpdateDialogCanvas(Dialog canvas)
    {
        dialog = canvas;
    }

    public void AnswerPaidForTest(bool paid)
    {
        answerPaid = paid;
    }

    public bool IsRemoveAds()
    {
        return PlayerPrefs.GetInt(RemoveAdsKey, 0) == 1;
    }

    /// <summary>
    /// The store answers a moment later, as a real one does.
    /// </summary>
    public void PurchaseRemoveAds()
    {
        Invoke("AnswerPurchase", 1f);
    }

    public void RestorePurchases()
    {
        Invoke("AnswerRestore", 1f);
    }

    private void AnswerPurchase()
    {
        Answer("MSG_IAP_Purchased", "MSG_IAP_NotPurchased");
    }

    private void AnswerRestore()
    {
        Answer("MSG_IAP_Restored", "MSG_IAP_NotRestored");
    }

    private void Answer(string paidMessage, string unpaidMessage)
    {
        if (answerPaid)
        {
            PlayerPrefs.SetInt(RemoveAdsKey, 1);
        }

        string message = LeanLocalization.GetTranslationText(answerPaid ? paidMessage : unpaidMessage);
        Debug.Log("[IAP] " + message);

        if (dialog != null)
        {
            dialog.CloseDialog(() => dialog.ShowDialog(DIALOGTYPE.OK, message, null));
        }
    }
}
