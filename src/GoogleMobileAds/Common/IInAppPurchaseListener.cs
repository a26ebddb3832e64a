/*
 * Forwards purchase-finished notifications and SKU validity checks, the latter returning a bool.
 */
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    interface IInAppPurchaseListener
    {
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        Boolean FireIsValidPurchase(string sku);
    }
}
