/*
 * Handles finished in-app purchases, validates SKUs, and supplies the Android public key.
 */
using System;

namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseHandler
    {
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        Boolean IsValidPurchase(string sku);

        string AndroidPublicKey
        {
            get;
        }
    }
}
