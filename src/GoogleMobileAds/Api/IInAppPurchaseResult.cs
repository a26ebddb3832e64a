/*
 * A completed purchase that exposes its product ID and can be finished.
 */
namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseResult
    {
        void FinishPurchase();

        string ProductId
        {
            get;
        }
    }
}
