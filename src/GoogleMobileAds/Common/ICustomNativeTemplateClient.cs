/*
 * Declares access to a custom native template ad: list its asset names, read text or image bytes
 * by key, get its template id, and report clicks and impressions.
 */
namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    internal interface ICustomNativeTemplateClient
    {
        // Methods
        List<string> GetAvailableAssetNames();
        byte[] GetImageByteArray(string key);
        string GetTemplateId();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }
}
