// Stand-in for the billing plug-in's Purchaser (the store cannot be reached here). It answers
// unpaid: a purchase fails and a restore restores nothing. Only a test's own call to
// OwnRemoveAdsForTest makes the remove-ads product owned.
using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
    public class Purchaser : MonoBehaviour
    {
        public static Purchaser instance;
        static bool removeAdsOwned;
        /// <summary>The coins label inside the shop panel (child 0).</summary>
        public Text coinsText;

        void Awake()
        {
            if (instance == null)
            {
                instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
        }

        public static void OwnRemoveAdsForTest(bool owned) => removeAdsOwned = owned;

        public void BuyNonConsumable()
        {
            Debug.Log("Purchase of remove-ads " + (removeAdsOwned ? "succeeded" : "failed: unpaid"));
            if (Uimanager.instance)
                Uimanager.instance.ADSgameMain(removeAdsOwned);
            else if (removeAdsOwned && UImanagerMain.instance)
                UImanagerMain.instance.BuyRemoveADS();
        }

        public void RestorePurchases()
        {
            Debug.Log(removeAdsOwned ? "Restored remove-ads" : "Nothing to restore");
            if (removeAdsOwned && UImanagerMain.instance)
                UImanagerMain.instance.RestorePurchases();
        }

        public void OnValueUpdat()
        {
            if (coinsText) coinsText.text = PlayerPrefs.GetInt("COIN").ToString();
        }
    }
}
