/*
 * Declares the in-app purchase contracts. A custom purchase exposes its product id and records a
 * PurchaseResolutionType. The default processor checks a sku, exposes an Android public key and
 * processes a completed result, which can then be finished.
 */
namespace GoogleMobileAds.Api
{
    public interface ICustomInAppPurchase
    {
        // Properties
        string ProductId { get; }

        // Methods
        void RecordResolution(PurchaseResolutionType resolution);
    }

    public interface ICustomInAppPurchaseProcessor
    {
        // Methods
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    public interface IDefaultInAppPurchaseProcessor
    {
        // Properties
        string AndroidPublicKey { get; }

        // Methods
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);
    }

    public interface IInAppPurchaseResult
    {
        // Properties
        string ProductId { get; }

        // Methods
        void FinishPurchase();
    }
}
